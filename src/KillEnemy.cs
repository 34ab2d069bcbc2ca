/*
 * A trigger on a child of an enemy. When the player enters, it spawns a death effect at the parent
 * and deactivates the parent.
 */
using UnityEngine;

public class KillEnemy : MonoBehaviour
{
    public GameObject EnemyDeathParticle;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            Instantiate(EnemyDeathParticle, transform.parent.position, transform.parent.rotation);
            transform.parent.gameObject.SetActive(false);
        }
    }
}
