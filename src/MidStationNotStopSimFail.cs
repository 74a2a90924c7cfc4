/*
 * Acts as an invisible trigger that fails the level when the engine or a coach of the player's
 * train enters it. The first qualifying entry stops the train, disables this trigger and shows the
 * crash panel through GameController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MidStationNotStopSimFail : MonoBehaviour {
	private GameController _gameController;
	GameObject _playerEngine;

	private void Start()
	{
		GetComponent<MeshRenderer>().enabled = false;
		_gameController = GameObject.Find("GameController").GetComponent<GameController>();
		_playerEngine = GameObject.FindWithTag("player_engine");
	}

	private void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag == "player_engine" || coll.gameObject.tag == "player_coach" || coll.gameObject.tag == "player_last_coach")
		{
			// The static flags prevent a second fail, or a fail after completion. _levelFailed is
			// set before the panel coroutine starts, so later entries skip this block.
			if(!LevelFail._levelFailed && !LevelComplete._levelCompleted)
			{
				_gameController._speedSlider.value = 0;
				// A kinematic rigidbody no longer responds to physics forces, which holds the
				// engine in place.
				_playerEngine.GetComponent<Rigidbody>().isKinematic = true;
				GetComponent<Collider>().enabled = false;
				Handheld.Vibrate();
				LevelFail._levelFailed = true;
				StartCoroutine ("FailPanelOn", 0);
			}
		}
	}

	IEnumerator FailPanelOn(int waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		_gameController.CrashPanelActive();
	}

}
