/*
 * Provides stateless public methods that load named scenes or quit the application, for UI buttons
 * to call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Zapysk : MonoBehaviour
{
    public void Zap()
    {
        SceneManager.LoadScene("SampleScene");
    }
    public void Exit()
    {
        Debug.Log("Exit");
        Application.Quit();
    }
    public void MainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
    public void Oby()
    {
        SceneManager.LoadScene("Obychenie");
    }
}
