/*
 * A platform that stays for maxAppearTime seconds after the player lands on it. It then moves 1000
 * units up out of play for maxHideTime seconds before returning to its starting position; Update
 * runs both timers.
 */
using UnityEngine;

public class DisappearedPlatform : MonoBehaviour
{
    public float maxAppearTime;
    public float maxHideTime;
    private float HideTime;
    private float AppearTime;
    private Vector3 lastPosition;
    bool isHitted;
    bool islastPosition;
    void Start()
    {
        lastPosition = transform.position;
        isHitted = false;
        AppearTime = maxAppearTime;
        islastPosition = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (isHitted)
        {
            AppearTime -= Time.deltaTime;
            if (AppearTime < 0)
            {
                AppearTime = 0;
                // Moving the platform away instead of deactivating it keeps this script's Update
                // running, so the hide timer can still count down.
                transform.position = new Vector3(transform.position.x, transform.position.y + 1000f, transform.position.z);
                islastPosition = false;
                isHitted = false;
                HideTime = maxHideTime;
            }
        }
        if(!islastPosition)
        {
            HideTime -= Time.deltaTime;
            if (HideTime < 0)
            {
                HideTime = 0;
                transform.position = lastPosition;
                islastPosition = true;
                AppearTime = maxAppearTime;
            }
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.gameObject.tag == "Player")
        {
            isHitted = true;
        }
    }
}
