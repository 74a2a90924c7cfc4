/*
 * Handles a crash: when any part of the player train enters this trigger before either level end,
 * it stops the player, freezes this object and, for an AI train, its lead cart, then plays a blast
 * effect and crash sound and opens the crash panel three seconds later. Start looks scene objects
 * up by name and tag.
 */
using UnityEngine;
using System.Collections;

public class LevelFail : MonoBehaviour{
	/// <summary>
	/// Static and shared with LevelComplete; reset in Start because statics survive scene reloads.
	/// </summary>
	public static bool _levelFailed = false;
	GameController _gameController;
	GameObject _temp;
	GameObject _playerEngine;
	SoundManager _soundManager;
	public GameObject _particleObject;
	public ParticleSystem _BlastParticle;
	void Start () {
		_levelFailed = false;
		_gameController = GameObject.Find ("GameController").GetComponent<GameController> ();
		_playerEngine = GameObject.FindWithTag ("player_engine");
		_soundManager = GameObject.Find("Sound Manager All Sources").GetComponent<SoundManager>();
		_particleObject = GameObject.Find ("blast_particle");
		_BlastParticle = _particleObject.GetComponent<ParticleSystem> ();
	}
	void OnTriggerEnter (Collider coll) {
		if (coll.gameObject.tag == "player_engine" || coll.gameObject.tag == "player_coach" || coll.gameObject.tag == "player_last_coach") {
			if (!_levelFailed && !LevelComplete._levelCompleted) {
				_gameController._speedSlider.value= 0;
				coll.gameObject.GetComponent<Rigidbody> ().velocity = Vector3.zero;
				_playerEngine.GetComponent<Rigidbody> ().isKinematic = true;
				if(GetComponent<Rigidbody > () != null)
				{
					GetComponent<Rigidbody > ().isKinematic = true;
				}
				Handheld.Vibrate ();
				// For both AI tags the root's first child is the cart: it is frozen, its current
				// track gets brake force 100, and every box collider under the root is disabled so
				// it triggers nothing more.
				if (transform.root.tag == "ai_train") {
					transform.root.GetChild (0).GetComponent<Rigidbody> ().isKinematic = true;
					transform.root.GetChild (0).GetComponent<ZenFulcrum.Track.TrackCart> ().CurrentTrack.brakes.maxForce = 100;
					foreach (BoxCollider b in transform.root.GetComponentsInChildren<BoxCollider> ()) {
						b.enabled = false;
					}
				} else if (transform.root.tag == "general_ai_train"){
					transform.root.GetChild (0).GetComponent<Rigidbody> ().isKinematic = true;
					transform.root.GetChild (0).GetComponent<ZenFulcrum.Track.TrackCart> ().CurrentTrack.brakes.maxForce = 100;
					foreach (BoxCollider b in transform.root.GetComponentsInChildren<BoxCollider> ()) {
						b.enabled = false;
					}
				}
				_particleObject.transform.position = transform.position;
				_BlastParticle.Play ();
				_soundManager.CrashSound ();
				// The string form passes 3 as the wait in seconds, counted on scaled time.
				StartCoroutine ("FailPanelOn", 3);
			}
		}
	}
	//after 3 sec fail panel can on
	IEnumerator FailPanelOn (int waitTime) {
		yield return new WaitForSeconds (waitTime);
		_gameController.CrashPanelActive ();
	}
	//fail
	public void LevelFailFunction () {
	}
}
