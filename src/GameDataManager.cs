/*
 * Keeps level unlock flags in player prefs, keyed by level number. InitGame unlocks level 1, locks
 * levels 2 to 5 and saves; LevelComplete unlocks one level without saving.
 */
using UnityEngine;

public class GameDataManager
{
    private static int levels = 5;
    public static void InitGame()
    {
        int i = 1;
        PlayerPrefs.SetInt(i.ToString(), 1);
        i++;
        for (; i <= levels; i++)
        {
            PlayerPrefs.SetInt(i.ToString(), 0);
        }
        PlayerPrefs.Save();
    }

    public static void LevelComplete(int level)
    {
        PlayerPrefs.SetInt(level.ToString(), 1);
    }

}
