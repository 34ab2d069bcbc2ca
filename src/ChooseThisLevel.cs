/*
 * Stores the level to load as one plus the digit that opens this object's name.
 */
using UnityEngine;

public class ChooseThisLevel : MonoBehaviour
{
    public void selectLevel()
    {
        WhichLevelToLoad.curloadLevel = 1 + int.Parse(transform.gameObject.name.Substring(0, 1));
    }
}
