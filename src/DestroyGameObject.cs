/*
 * A trigger that removes what enters it. Cloud-tagged and layer 9 objects are destroyed, while
 * layer 10 objects are only deactivated.
 */
using UnityEngine;

public class DestroyGameObject : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Cloud")
        {
            Destroy(other.gameObject);
        }
        if (other.gameObject.layer == 9)
        {
            Destroy(other.gameObject);
        }

        if (other.gameObject.layer == 10)
        {
            other.gameObject.SetActive(false);
        }
    }
}
