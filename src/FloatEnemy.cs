/*
 * An enemy that always faces the player. It glides straight toward them at moveSpeed units per
 * second, but only while an overlap check finds the player layer within detectRadius.
 */
using UnityEngine;

public class FloatEnemy : MonoBehaviour
{
    private GameObject Player;
    public float moveSpeed;
    public LayerMask PlayerLayer;
    public float detectRadius;
    private bool PlayerInRange;

    // Start is called before the first frame update
    void Start()
    {
       Player = FindObjectOfType<PlayerController>().gameObject;
    }
    private void FixedUpdate()
    {
        // The range check runs in FixedUpdate, and Update reads its last stored result.
        PlayerInRange = Physics2D.OverlapCircle(transform.position, detectRadius, PlayerLayer);
    }
    // Update is called once per frame
    void Update()
    {
        Flip();
        Move();
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.DrawSphere(transform.position, detectRadius);
    }

    private void Flip()
    {
        // A negative x difference means the player is to the left, which gives a negative x scale.
        // Abs forces the sign, so repeated calls don't toggle it.
        if (Player.transform.position.x - transform.position.x < 0)
        {
            transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        else
        {
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
    }

    private void Move()
    {
        if(PlayerInRange)
        {
            transform.position = Vector3.MoveTowards(transform.position, Player.transform.position, moveSpeed * Time.deltaTime);
        }
    }
}
