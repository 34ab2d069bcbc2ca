using UnityEngine;

public class EnemyPatrol : MonoBehaviour
{
    public float moveSpeed;
    public Transform wallCheck;
    public float wallCheckRadius;
    public LayerMask groundLayer;
    private bool hittingWall;
    public Transform edgeCheck;
    public float edgeCheckRadius;
    private bool notOutEdge;
    private bool movingRight;

    // Start is called before the first frame update
    void Start()
    {
        movingRight = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Turns around at a wall or when edgeCheck finds no ground ahead.
        if (hittingWall || !notOutEdge)
        {
            movingRight = !movingRight;
            // The probes run once per physics step; clear them so one hit turns the enemy only once.
            hittingWall = false;
            notOutEdge = true;
        }

        if (movingRight)
        {
            Flip();
            GetComponent<Rigidbody2D>().velocity = new Vector2(moveSpeed, GetComponent<Rigidbody2D>().velocity.y);
        }
        else
        {
            Flip();
            GetComponent<Rigidbody2D>().velocity = new Vector2(-moveSpeed, GetComponent<Rigidbody2D>().velocity.y);
        }

    }

    /// <summary>
    /// Both probes see only groundLayer; if edgeCheck finds nothing, the next step has no ground.
    /// </summary>
    private void FixedUpdate()
    {
        hittingWall = Physics2D.OverlapCircle(wallCheck.position, wallCheckRadius, groundLayer);
        notOutEdge = Physics2D.OverlapCircle(edgeCheck.position, edgeCheckRadius, groundLayer);
    }

    private void Flip()
    {
        Vector3 scale = transform.localScale;
        if (movingRight)
        {
            // Moving right uses negative x scale, so the sprite art must face left.
            scale.x = -Mathf.Abs(transform.localScale.x);
        }
        else
        {
            scale.x = Mathf.Abs(transform.localScale.x);
        }

        transform.localScale = scale;
    }
}
