/*
 * Keeps the camera at a fixed offset from the player's x and y, leaving its own z untouched. It
 * updates in LateUpdate, which runs after every Update call of the frame.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    private PlayerController Player;
    private Transform playerTransform;
    public float xoffset;
    public float yoffset;
    public float ySpeed;
    public float xSpeed;
    public float HmarginMax;
    public float VmarginMax;


    // Start is called before the first frame update
    void Start()
    {
        Player = FindObjectOfType<PlayerController>();
    }

    private void Track()
    {
        transform.position = new Vector3(Player.transform.position.x + xoffset, Player.transform.position.y + yoffset, transform.position.z);
    }

    void LateUpdate()
    {
        Track();
    }
}
