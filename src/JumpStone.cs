/*
 * Keeps an object bouncing vertically. Each frame it zeroes horizontal speed and lowers vertical
 * speed by accelerattion, and after touching a Floor-tagged object it is relaunched upward at
 * startSpeed.
 */
using UnityEngine;

public class JumpStone : MonoBehaviour
{
    public float startSpeed;
    public float accelerattion;
    private float moveSpeed;
    private Rigidbody2D rb2d;
    private bool isGrounded;
    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        isGrounded = false;
    }

    // Update is called once per frame
    void Update()
    {
        rb2d.velocity = new Vector2(0, rb2d.velocity.y - accelerattion);
        if(isGrounded)
        {
            // Replacing the whole velocity discards any downward speed left from the fall.
            rb2d.velocity = Vector2.up * startSpeed;
            isGrounded = false;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Floor")
        {
            isGrounded = true;
        }
    }
}
