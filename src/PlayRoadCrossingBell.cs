/*
 * Plays the road-crossing sound when the player's engine enters this trigger, then disables the
 * collider so later entries stay silent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayRoadCrossingBell : MonoBehaviour {

	private SoundManager _soundManager;

	private void Start ()
	{
		_soundManager = GameObject.Find ("Sound Manager All Sources").GetComponent<SoundManager> ();
	}

	private void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag == "player_engine")
		{
			_soundManager.PlayCrossingSound();
			GetComponent<Collider> ().enabled = false;
		}
	}
}
