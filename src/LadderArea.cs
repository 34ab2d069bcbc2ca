/*
 * Turns a trigger zone into a ladder. Entering stops the player, removes gravity and shows a climb
 * button. Pressing the button sends the player vertically at climbSpeed and hides the button, and
 * leaving restores gravity 2 and stops the player.
 */
using UnityEngine;

public class LadderArea : MonoBehaviour
{
    public Transform Top;
    public Transform Bottom;
    public GameObject ClimbBtn;
    public float climbSpeed;
    private Rigidbody2D rb2d;
    private PlayerController player;
    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<PlayerController>();
        UIEventListener.Get(ClimbBtn).onClick += MoveOnLadder;
        rb2d = player.GetComponent<Rigidbody2D>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            rb2d.velocity = Vector2.zero;
            ClimbBtn.SetActive(true);
            player.GetComponent<Rigidbody2D>().gravityScale = 0f;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            ClimbBtn.SetActive(false);
            player.GetComponent<Rigidbody2D>().gravityScale = 2f;
            rb2d.velocity = Vector2.zero;
        }
    }

    void MoveOnLadder(GameObject go)
    {
        Debug.Log(go.name);
        // Direction is chosen against this object's y: a player above it is pushed down, and one
        // at or below it is pushed up.
        if (player.transform.position.y > transform.position.y)
        {
            rb2d.velocity = new Vector2(rb2d.velocity.x, -climbSpeed);
        }
        else
        {
            rb2d.velocity = new Vector2(rb2d.velocity.x, climbSpeed);
        }
        go.SetActive(false);
    }
}
