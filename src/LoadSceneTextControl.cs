using UnityEngine;

public class LoadSceneTextControl : MonoBehaviour
{
    private TypewriterEffect twe;
    public float resetDelay;

    private float nextType;

    // Start is called before the first frame update
    void Start()
    {
        twe = GetComponent<TypewriterEffect>();
        nextType = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        // Restarts the typewriter text every resetDelay seconds; nextType starting at 0 makes the
        // first reset immediate.
        if(Time.time >= nextType)
        {
            nextType = Time.time + resetDelay;
            twe.ResetToBeginning();
        }
        
    }
}
