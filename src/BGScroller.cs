using UnityEngine;

public class BGScroller : MonoBehaviour
{
    public float xoffset;
    public float yoffset;
    public float ScrollSpeed;
    public GameObject background;
    public Camera cam;
    public float bgSize;
    private Vector3 startPosition;
    private float newPosition;

    // Start is called before the first frame update
    void Start()
    {
        startPosition = background.transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // Repeat wraps the offset into [0, bgSize), so the background jumps back after one tile;
        // e.g. speed 2, size 10 at time 6 gives 2.
        newPosition = Mathf.Repeat(ScrollSpeed * Time.time, bgSize);
        background.transform.localPosition = startPosition + Vector3.left * newPosition;
    }
}
