using UnityEngine;

public class AngelCaculation : MonoBehaviour
{
    public Transform first;
    public Transform two;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Logs the angle in degrees between the two rotations, every frame.
        Debug.Log(Quaternion.Angle(first.rotation,two.rotation));
    }
}
