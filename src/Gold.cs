/*
 * A pickup that, when the player touches it, destroys itself, plays its pickup sound and adds one
 * gold to the level count.
 */
using UnityEngine;

public class Gold : MonoBehaviour
{
    public float dropspeed;
    public AudioSource pickAudio;
    private LevelController Score;
    // Start is called before the first frame update
    void Start()
    {
        Score = FindObjectOfType<LevelController>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            Destroy(gameObject);
            pickAudio.Play();
            Score.addGolds();
        }
    }
}
