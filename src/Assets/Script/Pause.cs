/*
 * Toggles a pause menu with Escape by setting Time.timeScale to 0 or 1, and keeps the state in a
 * static flag any script can read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Pause : MonoBehaviour
{
    public GameObject pauseMenuUI;
    public static bool GameIsPause = false;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameIsPause)
            {
                Resume();
            }
            else
            {
                PauseM();
            }
        }
    }
    public void Resume()
    {
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPause = false;
    }
    void PauseM()
    {
        pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        GameIsPause = true;
    }
    public void Menu()
    {
        // Resume runs first so timeScale is back to 1 before the menu scene loads.
        Resume();
        SceneManager.LoadScene("MainMenu");
    }
}
