/*
 * Marks, through a static flag, that the player's engine has entered a road crossing, and plays
 * this object's crossing sound.
 */
using UnityEngine;

public class RoadCrossingEntryPoint : MonoBehaviour
{
	/// <summary>
	/// SoundManager reads this flag and RoadCrossingExitPoint clears it.
	/// </summary>
	public static bool _roadEntryPoint;

	// Use this for initialization
	void Start ()
	{
		_roadEntryPoint = false;
	}

	void OnTriggerEnter (Collider coll)
	{
		if (coll.gameObject.tag == "player_engine" && _roadEntryPoint == false) {
			_roadEntryPoint = true;
			GetComponent<Collider> ().enabled = false;
			GetComponent<AudioSource> ().enabled = true;
			GetComponent<AudioSource> ().Play ();
		}
	}
}
