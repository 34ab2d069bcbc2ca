/*
 * Mirrors this object horizontally each time the player leaves its trigger, so successive exits
 * alternate its facing.
 */
using UnityEngine;

public class FlipFlower : MonoBehaviour
{
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Vector3 scale = transform.localScale;
            scale.x *= -1;
            transform.localScale = scale;
        }    
    }
}
