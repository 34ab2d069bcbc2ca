/*
 * Drops random items in endless waves after an initial startWait. Each wave spawns itemAmount
 * items one every singleWait seconds, at a random x within plus or minus spawnAreas.x and a fixed
 * height of spawnAreas.y, then pauses waveWait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameController : MonoBehaviour
{
    public GameObject[] dropItems;
    public int itemAmount;
    public float startWait;
    public float waveWait;
    public float singleWait;
    public Vector2 spawnAreas;
    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Dropping());
    }

    IEnumerator Dropping()
    {
        yield return new WaitForSeconds(startWait);
        while (true)
        {
            for (int i = 0; i < itemAmount; i++)
            {
                GameObject item = dropItems[Random.Range(0, dropItems.Length)];
                Vector2 position = new Vector2(Random.Range(-spawnAreas.x, spawnAreas.x), spawnAreas.y);
                Quaternion rotation = Quaternion.Euler(0, 0, 0);
                Instantiate(item, position, rotation);
                yield return new WaitForSeconds(singleWait);
            }
            yield return new WaitForSeconds(waveWait);
        }
    }

    /// <summary>
    /// Loads a scene by name synchronously, replacing the current one.
    /// </summary>
    public void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
        



    // Update is called once per frame
    void Update()
    {
        
    }
}
