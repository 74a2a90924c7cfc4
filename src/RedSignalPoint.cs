/*
 * When the player's engine enters this trigger, the shared signal panel and its red light UI
 * images are switched on.
 */
using UnityEngine;

public class RedSignalPoint : MonoBehaviour
{
	public GameObject _Signal;
	public GameObject _redLight;
	public GameObject _greenLight;

	void Start ()
	{
		_Signal = GameObject.FindWithTag ("signal");
		_redLight = GameObject.FindWithTag ("redlight");
		_greenLight = GameObject.FindWithTag ("greenlight");
	}

	private void OnTriggerEnter (Collider coll)
	{
		if (coll.gameObject.tag == "player_engine") {
			SignalRed ();
			// Disabling the collider makes this trigger fire only once.
			GetComponent<Collider>().enabled = false;
		}
	}

	public void SignalRed ()
	{
		_Signal.GetComponent<UnityEngine.UI.Image> ().enabled = true;
		_redLight.GetComponent<UnityEngine.UI.Image> ().enabled = true;
	}
}
