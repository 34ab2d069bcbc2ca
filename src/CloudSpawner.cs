/*
 * Spawns clouds forever in waves. Each wave waits startDelay, spawns random cloud prefabs at
 * random heights within SpawnRange spaced spawnDelayPerCloud apart, then waits spawnDelay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CloudSpawner : MonoBehaviour
{
    public Vector2 SpawnRange;
    public GameObject[] Clouds;
    public Transform spawnPosition;
    public float startDelay;
    public float spawnDelay;
    public float spawnDelayPerCloud;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(spawnClouds());
    }

    IEnumerator spawnClouds()
    {
        while(true)
        {
            yield return new WaitForSeconds(startDelay);
            // The loop runs from Clouds.Length down to 1, so an array of 3 gives three spawns per
            // wave, and prefabs may repeat.
            for (int i = Clouds.Length; i > 0; i--)
            {
                Instantiate(Clouds[Random.Range(0, Clouds.Length)], new Vector3(spawnPosition.position.x, Random.Range(SpawnRange.x, SpawnRange.y), 0f),
                    spawnPosition.rotation);
                yield return new WaitForSeconds(spawnDelayPerCloud);
            }
            yield return new WaitForSeconds(spawnDelay);
        }   
    }
}
