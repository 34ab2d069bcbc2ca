/*
 * Each time the object is enabled, it deactivates itself 3.5 seconds later, so it can be enabled
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Explosion : MonoBehaviour
{
   private void OnEnable()
    {
        StartCoroutine(Exploding());
    }

    IEnumerator Exploding()
    {
        yield return new WaitForSeconds(3.5f);
        gameObject.SetActive(false);
    }
}
