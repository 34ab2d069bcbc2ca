using UnityEngine;

public class Door : MonoBehaviour
{
    private LevelController lc;
    // Start is called before the first frame update
    void Start()
    {
        lc = FindObjectOfType<LevelController>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            lc.LevelCompleted();
        }
    }


}
