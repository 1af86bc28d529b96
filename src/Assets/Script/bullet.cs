/*
 * Moves along its local right axis at a fixed speed from spawn, so its spawn rotation sets the
 * direction.
 */
using UnityEngine;

public class bullet : MonoBehaviour
{
    public Rigidbody2D rb;
    public float speed = 13f;
    private int damage = 1;
    
    private void Start()
    {
        rb.velocity = transform.right * speed;
    }
    private void OnTriggerEnter2D(Collider2D hit)
    {
        patrool ene = hit.GetComponent<patrool>();
        // Only a patrool takes damage and removes the bullet; other triggers are ignored.
        if(ene != null)
        {
            ene.TakeDamage(damage);
            Destroy(gameObject);
        }
    }
}
