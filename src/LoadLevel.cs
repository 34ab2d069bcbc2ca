/*
 * After a two-second pause, asynchronously loads the scene whose build index is
 * WhichLevelToLoad.curloadLevel, and the coroutine waits until loading finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour
{
    void Start()
    {
            Debug.Log("start");
            StartCoroutine(loadScene());
    }

    public IEnumerator loadScene()
    {
        yield return new WaitForSeconds(2);
        Debug.Log("LoadLevel:"+WhichLevelToLoad.curloadLevel);
        AsyncOperation async = SceneManager.LoadSceneAsync(WhichLevelToLoad.curloadLevel);
        yield return async;
    }
}
