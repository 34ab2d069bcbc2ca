/*
 * Pushes the object with ObliqueForce each time it is enabled and snaps it back to its starting
 * position when disabled, so every activation starts from the same place.
 */
using UnityEngine;

public class JumpEnemy : MonoBehaviour
{
    public Vector2 ObliqueForce;
    private Vector2 StartPosition;
    private Rigidbody2D rb2d;
    private void Awake()
    {
        StartPosition = transform.position;
        rb2d = GetComponent<Rigidbody2D>();
    }

    private void OnEnable()
    {
        rb2d.AddForce(ObliqueForce);
    }

    private void OnDisable()
    {
        transform.position = StartPosition;
    }
}
