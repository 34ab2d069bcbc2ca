using UnityEngine;

/// <summary>
/// Keeps the level's time in whole seconds on a label, and whether the player is in water.
/// </summary>
public class TimeCounter : MonoBehaviour
{
    public UILabel timeText;
    public bool InWater;
    private float curTime;

    // Update is called once per frame
    void Update()
    {
        curTime += Time.deltaTime;
        timeText.text = ((int)curTime).ToString();
    }

    public void resetTime()
    {
        curTime = 0;
    }
}
