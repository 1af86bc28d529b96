/*
 * Drives an enemy that paces around a patrol point, chases the player within stopDis and walks
 * back otherwise. Update sets three flags from distances, then runs one behaviour, with chill
 * taking priority over angry and angry over goback. Each behaviour moves the transform directly
 * and calls Flip to face the direction of travel. Bullets reduce hp through TakeDamage.
 */
using UnityEngine;

public class patrool : MonoBehaviour
{

    Rigidbody2D rb;
    public float speed;
    public float stopDis;
    public int PatroolSize;
    public Transform point;
    public Transform player;
    bool chill = false;
    bool angry = false;
    bool goback = false;
    bool Mooving;
    float lastX = float.NaN;
    Animator anim;
    public int hp = 2;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
    }
    void Update()
    {
        // chill stays set once reached and is cleared only when the player comes within stopDis;
        // at a distance exactly equal to stopDis, neither branch below runs.
        if (Vector2.Distance(transform.position, point.position) < PatroolSize && angry == false)
        {
            chill = true;
        }
        if (Vector2.Distance(transform.position, player.position) < stopDis)
        {
            angry = true;
            chill = false;
            goback = false;
        }
        if (Vector2.Distance(transform.position, player.position) > stopDis)
        {
            goback = true;
            angry = false;
        }

        if (chill == true)
        {
            Chill();
            anim.SetBool("ogr_anim", true);
        }
        else if (angry == true)
        {
            Angry();
            anim.SetBool("ogr_anim", false);
        }
        else if (goback == true)
        {
            GoBack();
            anim.SetBool("ogr_anim", true);
        }

    }

    void Chill()
    {
        // Direction reverses once x passes PatroolSize units beyond point on either side, so the
        // enemy swings between point.x - PatroolSize and point.x + PatroolSize.
        if (transform.position.x > point.position.x + PatroolSize)
        {
            Mooving = false;
        }
        else if (transform.position.x < point.position.x - PatroolSize)
        {
            Mooving = true;
        }

        if (Mooving == true)
        {
            transform.position = new Vector2(transform.position.x + speed * Time.deltaTime, transform.position.y);
        }
        else if (Mooving == false)
        {
            transform.position = new Vector2(transform.position.x - speed * Time.deltaTime, transform.position.y);
        }

        Flip();
        // speed is assigned after moving, so a new value takes effect from the next frame's
        // movement.
        speed = 4;
    }

    void Angry()
    {
        transform.position = Vector2.MoveTowards(transform.position, player.position, speed * Time.deltaTime);
        speed = 9;
        Flip();
    }

    void GoBack()
    {
        speed = 4;
        transform.position = Vector2.MoveTowards(transform.position, point.position, speed * Time.deltaTime);
        Flip();
    }

    void Flip()
    {
        // lastX starts as NaN, so both comparisons are false on the first call and the rotation
        // stays unchanged.
        if (transform.position.x < lastX) transform.localRotation = Quaternion.Euler(0, 0, 0);
        if (transform.position.x > lastX) transform.localRotation = Quaternion.Euler(0, 180, 0);
        lastX = transform.position.x;
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            anim.SetTrigger("a");
        }
    }
    public void TakeDamage(int damage)
    {
        hp -= damage;
        // With hp 2 and damage 1, hp goes to 1, then 0, then -1, so Die runs on the third hit.
        if (hp < 0)
        {
            Die();
        }
    }
    void Die()
    {
        Destroy(gameObject);
    }
}
