using UnityEngine;

public class weapon : MonoBehaviour
{
    public Transform firePoint;
    public Transform bullet;
    player MAGIA;
    // Start is called before the first frame update
    void Start()
    {
        MAGIA = GetComponent<player>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            if (MAGIA.mana > 0)
            {
                Shoot();
                MAGIA.mana -= 1;
            }
        }
    }
    void Shoot()
    {
        Instantiate(bullet, firePoint.position, firePoint.rotation);
    }
}
