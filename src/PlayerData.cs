/*
 * Holds a player's gold count and life count as two integers behind get/set properties that store
 * any value as given, negative included. The constructor sets both values through those
 * properties.
 */
using UnityEngine;

[System.Serializable]
public class PlayerData{

    private int goldnumber;
    private int PlayerLifes;

    public PlayerData(int _GoldNumber,int _lifes)
    {
        Golds = _GoldNumber;
        Lifes = _lifes;
    }

    public int Golds
    {
        get
        {
            return goldnumber;
        }

        set
        {
            goldnumber = value;
        }
    }

    public int Lifes
    {
        get
        {
            return PlayerLifes;
        }

        set
        {
            PlayerLifes = value;
        }
    }

    public void SaveData()
    {

    }

}
