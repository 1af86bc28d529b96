/*
 * Follows the player each frame at z -10, then clamps x and y into the serialized limits so the
 * view stops at the level edges.
 */
using UnityEngine;

public class camera : MonoBehaviour
{
    [SerializeField] private float leftLimit;
    [SerializeField] private float rightLimit;
    [SerializeField] private float bottonLimit;
    [SerializeField] private float upLimit;

    public GameObject player;
// Update is called once per frame
void Update() {

        transform.position = new Vector3(player.transform.position.x, player.transform.position.y, -10);
        // Mathf.Clamp needs each lower limit at or below its upper limit for the range to work as
        // intended.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, leftLimit, rightLimit), Mathf.Clamp(transform.position.y, bottonLimit, upLimit), transform.position.z);
    }
}
