/*
 * Controls the player: it reads input for running, jumping and facing, sets animator parameters,
 * and tracks hp and mana, which pickups raise and enemy contact lowers. Update handles ground
 * detection and jumping, FixedUpdate writes the horizontal velocity, and trigger tags decide
 * pickups, level changes and restarts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class player : MonoBehaviour
{
    Rigidbody2D rb;
    Animator anim;
    public int hp = 3;
    public int mana = 3;
    public bool IsGround;
    Transform ground;
    public LayerMask layerMask;
    public float move;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        // Finds a child named ground by a path under this object's name; Update draws a line to
        // it, so it should sit below the feet.
        ground = GameObject.Find(name + "/ground").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Linecast tests only layers in layerMask, and its hit result converts to true when
        // something lies between the two points.
        IsGround = Physics2D.Linecast(transform.position, ground.position, layerMask);
        if (hp <= 0)
        {
            anim.SetTrigger("a");
            // Rel reloads the active scene by build index after 3 seconds.
            Invoke("Rel", 3);
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            anim.SetTrigger("b");
        }
        if (Input.GetKeyDown(KeyCode.Space)) Jump();
        // animPlayer 3 is set when idle and 1 when running; the airborne check below runs last, so
        // 2 overrides both.
        if (Input.GetAxis("Horizontal") == 0) anim.SetInteger("animPlayer", 3);
        else if (!(Input.GetAxis("Horizontal") == 0))
        {
            Flip();
            anim.SetInteger("animPlayer", 1);
        }
        if (IsGround == false) anim.SetInteger("animPlayer", 2);
    }

    void Flip()
    {
        if (Input.GetAxis("Horizontal") > 0) transform.localRotation = Quaternion.Euler(0, 0, 0);
        if (Input.GetAxis("Horizontal") < 0) transform.localRotation = Quaternion.Euler(0, 180, 0);
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            hp -= 1;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Pickups cap at 3: at full hp or mana, the object is left in place.
        if (other.gameObject.tag == "life" && hp < 3)
        {
            hp += 1;
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "mana" && mana < 3)
        {
            mana += 1;
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "Finish")
        {
            SceneManager.LoadScene("2Scene");
        }
        if (other.gameObject.tag == "Deth")
        {
            Rel();
        }
        if (other.gameObject.tag == "Finish2")
        {
            SceneManager.LoadScene("Final");
        }

    }
    public void Rel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    void FixedUpdate()
    {
        // Multiplies the horizontal axis by 12 to get x velocity and keeps y, so gravity and jumps
        // still act.
        rb.velocity = new Vector2(Input.GetAxis("Horizontal") * 12, rb.velocity.y);
    }
    void Jump()
    {
        if (IsGround)
        {
            rb.AddForce(transform.up * 8, ForceMode2D.Impulse);
        }
    }

    void OnGUI()
    {
        GUI.Box(new Rect(0, 0, 100, 50), "Life = " + hp + "\nEnegry = " + mana);
    }
    /// <summary>
    /// Uses the same ground check as Jump with a smaller impulse of 7.3, for a UI button to call.
    /// </summary>
    public void OnClikJump()
    {
        if (IsGround)
        {
            rb.AddForce(transform.up * 7.3f, ForceMode2D.Impulse);
        }
    }
}
