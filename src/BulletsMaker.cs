/*
 * Fires flame prefabs in bursts. Within a burst one shot goes out every fireRate seconds; once the
 * burst count reaches zero, a maxfireDelay cooldown runs before the count refills.
 */
using UnityEngine;

public class BulletsMaker : MonoBehaviour
{
    public Transform BulletStartPosition;
    public GameObject flame;
    public AudioSource flameSpawn;
    public float fireRate;
    public float maxfireDelay;
    public float maxBulletsNumberPerTime;
    private float nextfire;
    private float curfireDelay;
    private float curBulletsNumber;

    // Start is called before the first frame update
    void Start()
    {
        curBulletsNumber = maxBulletsNumberPerTime;
        curfireDelay = maxfireDelay;
        nextfire = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time >= nextfire)
        {
            if (curBulletsNumber > 0)
            {
                Instantiate(flame, BulletStartPosition.position, BulletStartPosition.rotation);
                flameSpawn.Play();
                nextfire = fireRate + Time.time;
                curBulletsNumber--;
            }
            else
            {
                // The cooldown only ticks in frames where nextfire has passed, which is every
                // frame once the last shot's fireRate wait is over.
                curfireDelay -= Time.deltaTime;
                if (curfireDelay <= 0)
                {
                    curBulletsNumber = maxBulletsNumberPerTime;
                    curfireDelay = maxfireDelay;
                }
            }
        }
        
    }
}
