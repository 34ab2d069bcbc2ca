/*
 * Treats the global listener volume as an on/off switch stored under the "Volume" pref. Start
 * restores it, and SetVolume flips it and saves the new value.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       AudioListener.volume = PlayerPrefs.GetInt("Volume");
    }

    public static void SetVolume()
    {
        // A volume that is neither exactly 0 nor exactly 1 matches neither branch and stays
        // unchanged.
        if(AudioListener.volume == 1)
        {
            PlayerPrefs.SetInt("Volume", 0);
            AudioListener.volume = 0;
        }
        else if(AudioListener.volume == 0)
        {
            PlayerPrefs.SetInt("Volume", 1);
            AudioListener.volume = 1;
        }
        PlayerPrefs.Save();
    }

    public static void PlayAudio(AudioSource audio)
    {
        audio.Play();
    }
}
