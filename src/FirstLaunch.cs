/*
 * On a first run, detected by a missing or zero FirstLaunch pref, turns the volume on, initialises
 * level unlock flags and records the launch.
 */
using UnityEngine;

public class FirstLaunch : MonoBehaviour
{
    private int firstLaunch;
    // Start is called before the first frame update
    void Start()
    {
        firstLaunch = PlayerPrefs.GetInt("FirstLaunch");
        if (firstLaunch == 0)
        {
            PlayerPrefs.SetInt("Volume", 1);
            Debug.Log("INIT");
            GameDataManager.InitGame();
            PlayerPrefs.SetInt("FirstLaunch", 1);
            PlayerPrefs.Save();
        }
    }

}
