/*
 * Deactivates the parent object when the player enters this trigger.
 */
using UnityEngine;

public class EnterStopTrigger : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            transform.parent.gameObject.SetActive(false);
        }
    }
}
