/*
 * A trigger that tints the player's sprite with a random colour from a fixed table of ten entries,
 * keyed 0 to 9.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeColors : MonoBehaviour
{
    Dictionary<int, Color> mycolors = new Dictionary<int, Color>();

    private void Awake()
    {
        mycolors.Add(0, Color.black);
        mycolors.Add(1, Color.red);
        mycolors.Add(2, Color.white);
        mycolors.Add(3, Color.cyan);
        mycolors.Add(4, Color.green);
        mycolors.Add(5, Color.grey);
        mycolors.Add(6, Color.magenta);
        mycolors.Add(7, Color.gray);
        mycolors.Add(8, Color.yellow);
        mycolors.Add(9, Color.blue);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Random.Range with int arguments excludes the upper bound, so keys 0 through Count-1 are
        // chosen, which matches the table.
        if (other.gameObject.tag == "Player")
            other.gameObject.GetComponent<SpriteRenderer>().color = mycolors[Random.Range(0, mycolors.Count)];
    }
}
