/*
 * When the player's engine leaves a road crossing, the entry flag is cleared, the crossing is
 * deactivated, and 100 XP is given if the horn sounded inside.
 */
using UnityEngine;

public class RoadCrossingExitPoint : MonoBehaviour
{
	LevelTimer _levelTimerClass;
	public UnityEngine.UI.Text _LevelShowXPValue;

	// Use this for initialization
	void Start ()
	{
		_levelTimerClass = GameObject.Find ("Level Time and XP").GetComponent<LevelTimer> ();
	}

	void OnTriggerEnter (Collider coll)
	{
		if (coll.gameObject.tag == "player_engine") {
			RoadCrossingEntryPoint._roadEntryPoint = false;
			transform.parent.gameObject.SetActive (false);
			if (SoundManager._hornPlayDetact == 1) {
				// Resetting this keeps the award to one per crossing.
				SoundManager._hornPlayDetact = 0;
				print ("Add 100 xp");
				_levelTimerClass.AddEarningXP (100);
			}
		}
	}
}
