/*
 * A hazard trigger that, on player contact, takes a life, resets the timer when the scene has a
 * TimeCounter, and respawns the player.
 */
using UnityEngine;

public class KillPlayer : MonoBehaviour
{
    private RespawnController rc;
    private TimeCounter tc;
    private LevelController lc;
    // Start is called before the first frame update
    void Start()
    {
        tc = FindObjectOfType<TimeCounter>();
        rc = FindObjectOfType<RespawnController>();
        lc = FindObjectOfType<LevelController>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            lc.reduceLife();
            // The null check lets this hazard work in scenes without a TimeCounter.
            if (tc != null)
            {
                tc.resetTime();
            }
            rc.RespawnPlayer();
        }
    }
}
