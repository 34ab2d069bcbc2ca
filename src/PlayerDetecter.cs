/*
 * When a collider tagged Player enters this trigger, it destroys this object if it has no
 * children, or otherwise sets its first child's Rigidbody2D gravity scale to GravityScale.
 */
using UnityEngine;

public class PlayerDetecter : MonoBehaviour {

	public float GravityScale = 8f;

	void OnTriggerEnter2D(Collider2D collision)
	{
		detectPlayer(collision);
	}

	protected virtual void detectPlayer(Collider2D other)
	{
		if(other.tag == "Player")
		{
			if (transform.childCount <= 0)
				Destroy(transform.gameObject);
			else
				transform.GetChild (0).GetComponent <Rigidbody2D>().gravityScale = GravityScale;
		}
	}
}
