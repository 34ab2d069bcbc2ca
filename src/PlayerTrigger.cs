/*
 * Activates the child named Boss each time a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class PlayerTrigger : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D collision)
	{
		TriggerHandler(collision);
	}

	protected virtual void TriggerHandler(Collider2D go)
	{
		if(go.gameObject.CompareTag("Player"))
		{
			transform.FindChild ("Boss").gameObject.SetActive (true);
		}
	}
}
