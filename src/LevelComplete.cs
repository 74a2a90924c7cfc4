/*
 * Ends a level: while the player engine sits in this trigger almost stopped, a three-second timer
 * runs, and unless movement cancels it the level is marked complete, the complete panel opens and,
 * outside quick play, COMPLETED_JOURNEY rises, capped at 8. Its static flag is checked together
 * with LevelFail's.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelComplete : MonoBehaviour {
	/// <summary>
	/// Static, so it outlives a scene reload; Start resets it.
	/// </summary>
	public static bool _levelCompleted = false;
	GameController _gameController;
	GameObject _playerEngine;
	int repeat = 0;
	SoundManager _soundManager;

	//at start
	void Start () {
		repeat = 0;
		_levelCompleted = false;
		_gameController = GameObject.Find ("GameController").GetComponent<GameController> ();
		_soundManager = GameObject.Find("Sound Manager All Sources").GetComponent<SoundManager>();
	}
	//on trigger enter
	void OnTriggerStay (Collider coll) {
		if (coll.gameObject.tag == "player_engine") {
			bool _checkStarted = false;
			// Speed below 0.2 counts as stopped; a new timer starts on each stay call while
			// stopped, so several may be pending, and repeat lets only the first through.
			if (coll.gameObject.GetComponent<Rigidbody> ().velocity == Vector3.zero || coll.gameObject.GetComponent<Rigidbody>().velocity.magnitude < 0.2f) {
				if (!LevelFail._levelFailed && !_levelCompleted) {
					print ("level completed" + _levelCompleted);
					_playerEngine = coll.gameObject;
					StartCoroutine ("LevelCompleteTrueCheck", 3);
					_checkStarted = true;
				}
			}
			if (!_checkStarted && coll.gameObject.GetComponent<Rigidbody> ().velocity != Vector3.zero && !LevelFail._levelFailed && !_levelCompleted) {
				// Stopping by name ends every pending timer once the engine moves again.
				StopCoroutine("LevelCompleteTrueCheck");
			}
			print ("complete level stay");
		}
	}
	//level complete if the train is not moving
	IEnumerator LevelCompleteTrueCheck (int waitTime) {
		yield return new WaitForSeconds (waitTime);
		_levelCompleted = true;
		LevelCompleted ();
	}
	//level complete function
	public void LevelCompleted () {
		if (_levelCompleted && repeat == 0) {
			repeat++;
			GetComponent<Collider> ().enabled = false;
			_soundManager.LevelCompleteSound ();
			_playerEngine.GetComponent<Rigidbody>().isKinematic = true;
			_gameController.CompletePanelActive ();
			//to save the Journey achievment
			if (PlayerPrefs.GetInt ("COMPLETED_JOURNEY") <= PlayerPrefs.GetInt ("SELECTED_JOURNEY") && PlayerPrefs.GetInt("QUICK_PLAY") == 0){
				// Raised only when not ahead of the selected journey: completed 3 with selected 3
				// becomes 4, while replaying journey 2 leaves it at 3.
				PlayerPrefs.SetInt ("COMPLETED_JOURNEY", PlayerPrefs.GetInt ("COMPLETED_JOURNEY") + 1);
				if (PlayerPrefs.GetInt ("COMPLETED_JOURNEY") > 8) {
					PlayerPrefs.SetInt ("COMPLETED_JOURNEY", 8);
				}
				print ("level completed");
			}
		}
	}
}
