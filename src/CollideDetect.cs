using UnityEngine;

public class CollideDetect : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Removes any object tagged Gold that enters this trigger, without scoring it.
        if(other.tag == "Gold")
        {
            Destroy(other.gameObject);
        }
    }
}
