using UnityEngine;

public class Clouds : MonoBehaviour
{
    public float moveSpeed;
    // Start is called before the first frame update
    void Start()
    {
        // Sets the horizontal drift once and keeps the current vertical velocity.
        GetComponent<Rigidbody2D>().velocity = new Vector2(moveSpeed, GetComponent<Rigidbody2D>().velocity.y);
        
    }
}
