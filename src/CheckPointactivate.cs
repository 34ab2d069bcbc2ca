/*
 * When the player enters, makes this object the respawn controller's current checkpoint and sets
 * its child animator's fireon flag to true. It clears that flag on the checkpoint it replaces.
 */
using UnityEngine;

public class CheckPointactivate : MonoBehaviour
{
    private RespawnController rc;

    // Start is called before the first frame update
    void Start()
    {
        rc = FindObjectOfType<RespawnController>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Re-entering the active checkpoint skips the stop, so its flame stays on.
            if (rc.curCheckPoint != null && rc.curCheckPoint != gameObject)
            {
                StopAnim(rc.curCheckPoint);
            }
            rc.curCheckPoint = gameObject;
            PlayAnim(gameObject);
        }

    }

    private void PlayAnim(GameObject obj)
    {
        obj.GetComponentInChildren<Animator>().SetBool("fireon", true);
    }

    private void StopAnim(GameObject obj)
    {
        obj.GetComponentInChildren<Animator>().SetBool("fireon", false);
    }
}
