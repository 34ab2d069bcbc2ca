/*
 * A projectile that flies left at flySpeed. On touching the player it costs a life and respawns
 * them, and it destroys itself on touching a layer 8 object.
 */
using UnityEngine;

public class BulletController : MonoBehaviour
{
    private RespawnController rc;
    public float flySpeed;
    private Rigidbody2D rb2d;
    private LevelController lc;

    // Start is called before the first frame update
    void Start()
    {
        rc = FindObjectOfType<RespawnController>();
        rb2d = GetComponent<Rigidbody2D>();
        lc = FindObjectOfType<LevelController>();
        // Velocity is set once at spawn, and nothing here changes it afterwards.
        rb2d.velocity = Vector2.left * flySpeed;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            lc.reduceLife();
            rc.RespawnPlayer();
        }
    
        if(other.gameObject.layer == 8)
        { 
            Destroy(gameObject);
        }
    }
}
