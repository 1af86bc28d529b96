using UnityEngine;

public class weapon : MonoBehaviour
{
    public Transform firePoint;
    public Transform bullet;
    player owner;
    // Start is called before the first frame update
    void Start()
    {
        // Expects a player component on the same GameObject.
        owner = GetComponent<player>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            // Mana is spent only when a shot fires; at 0, E still triggers the player's "b"
            // animation.
            if (owner.mana > 0)
            {
                Shoot();
                owner.mana -= 1;
            }
        }
    }
    void Shoot()
    {
        Instantiate(bullet, firePoint.position, firePoint.rotation);
    }
}
