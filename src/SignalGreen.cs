/*
 * Handles the green phase of a signal. When the AI train's last coach leaves the trigger, the
 * green light shows, and six seconds later the panel hides. If the player's engine arrives while
 * AITrainStartPoint.signalFine is 0, it awards 100 XP and counts a red-light stop, unless a
 * red-signal fine is set.
 */
using UnityEngine;
using ZenFulcrum.Track;

public class SignalGreen : MonoBehaviour
{

	//Public Members
	public GameObject _Signal;
	public GameObject _redLight;
	public GameObject _greenLight;

	//Private Members
	LevelTimer _levelTimerClass;
	GameObject _stopTrainMsg;

	void Start ()
	{
		// Only the collider acts; the mesh stays hidden.
		GetComponent<MeshRenderer> ().enabled = false;
		_Signal = GameObject.FindWithTag ("signal");
		_redLight = GameObject.FindWithTag ("redlight");
		_greenLight = GameObject.FindWithTag ("greenlight");
		// The stop message is the fourth child of the green light's parent, so that hierarchy
		// order must stay fixed.
		_stopTrainMsg = GameObject.FindWithTag ("greenlight").transform.parent.GetChild (3).gameObject;
		_levelTimerClass = GameObject.Find ("Level Time and XP").GetComponent<LevelTimer> ();
	}

	private void OnTriggerEnter (Collider coll)
	{
		if (coll.gameObject.tag == "player_engine" && AITrainStartPoint.signalFine == 0) {
			// Setting this to 1 limits the reward to one entry and blocks the fine reset in
			// OnTriggerExit.
			AITrainStartPoint.signalFine = 1;
			if (AITrainStartPoint._RedSignalFine == false) {
				_levelTimerClass.AddEarningXP (100);
				PlayerPrefs.SetInt ("RED_LIGHT_STOP", (PlayerPrefs.GetInt ("RED_LIGHT_STOP") + 1));
			}
		}
	}

	private void OnTriggerExit (Collider coll)
	{
		if (coll.gameObject.tag == "player_ai_lastcoach") {
			SignalGreenON ();
			if (AITrainStartPoint.signalFine == 0) {
				AITrainStartPoint._RedSignalFine = false;
			}
		}
	}

	public void SignalGreenON ()
	{
		_greenLight.GetComponent<UnityEngine.UI.Image> ().enabled = true;
		_greenLight.GetComponent<DG.Tweening.DOTweenAnimation> ().DOPlay ();
		_redLight.GetComponent<UnityEngine.UI.Image> ().enabled = false;
		_stopTrainMsg.SetActive (false);
		// Invoke finds SignalOFF by name, so renaming that method silently breaks the timeout.
		Invoke ("SignalOFF", 6);
	}

	public void SignalOFF ()
	{
		_Signal.GetComponent<UnityEngine.UI.Image> ().enabled = false;
		_greenLight.GetComponent<UnityEngine.UI.Image> ().enabled = false;
		_redLight.GetComponent<UnityEngine.UI.Image> ().enabled = false;
		_greenLight.GetComponent<DG.Tweening.DOTweenAnimation> ().DOPause ();
		_redLight.GetComponent<DG.Tweening.DOTweenAnimation> ().DOPause ();

	}
}
