using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts a quick play with the engine and coach picked in the locomotive panel.
/// </summary>
public class JourneyLockUnlock : MonoBehaviour {

	public void QuickPlayLevelLoad () {
		PlayerPrefs.SetInt ("QUICK_PLAY", 1);
		PlayerPrefs.SetInt ("SELECTED_TRAIN", LocomotiveEngineShow._selectedEngine);
		PlayerPrefs.SetInt ("SELECTED_COACH", LocomotiveEngineShow._selectedCoach);
		// A random unlocked journey, picked as LoadNextJourney picks one in quick play.
		PlayerPrefs.SetInt ("SELECTED_JOURNEY", Random.Range (1, PlayerPrefs.GetInt ("COMPLETED_JOURNEY") + 1));
		GameController.DetectSelectedJourney ();
		SceneManager.LoadScene ("Howrah to Lucknow");
	}
}
