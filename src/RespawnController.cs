/*
 * Respawns the PlayerController found at Start. The coroutine spawns a death effect at the player,
 * then disables and resets it. After RespawnDelay seconds it moves the player to curCheckPoint,
 * re-enables it and spawns a respawn effect there.
 */
using UnityEngine;
using System.Collections;

public class RespawnController : MonoBehaviour {

	public GameObject curCheckPoint;
	public GameObject DeathParticle;
	public GameObject RespawnParticle;

	public float RespawnDelay;

	private PlayerController player;
	private float gravitytemp;

	void Start()
	{
		player = Object.FindObjectOfType<PlayerController> ();
	}

	public void RespawnPlayer()
	{
		StartCoroutine ("RespawnPlayerCo");
	}

	public IEnumerator RespawnPlayerCo()
	{
		Instantiate (DeathParticle, player.transform.position, player.transform.rotation);
		// The coroutine runs on this object, so disabling the player does not stop it. The
		// velocity is cleared so the player does not carry its old motion after respawning.
		player.gameObject.SetActive (false);
		player.GetComponent <Rigidbody2D> ().velocity = Vector2.zero;
		player.Initialize ();
        
		yield return new WaitForSeconds (RespawnDelay);

		player.transform.position = curCheckPoint.transform.position;
		player.gameObject.SetActive (true);
		Instantiate (RespawnParticle, player.transform.position, player.transform.rotation);
	}
}
