/*
 * Keeps a single persistent instance across scene loads and supplies loading-screen content:
 * journey details written to PlayerPrefs and a random tip line. Awake destroys any later copy, so
 * the static _loadingScreenData points to the instance that woke first. ShowLoadingData reads
 * SELECTED_JOURNEY and stores source, destination, MIDDLE_STATION and train name under string
 * keys. ShowTips fills _tipsLine, which is read after the call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class LoadingScreenData : MonoBehaviour {
	public static LoadingScreenData _loadingScreenData;
	public string _tipsLine;
	void Awake()
	{
		// Unity's bool conversion treats a destroyed instance as false, so a new copy takes over
		// only once the earlier one is gone.
		if (_loadingScreenData) {
			// Removes the duplicate at once, so a scene that brings in another copy never ends up
			// with two.
			DestroyImmediate (gameObject);		
		} else {
			// Keeps this object alive when scenes change; DontDestroyOnLoad applies to root
			// objects.
			DontDestroyOnLoad (gameObject);
			_loadingScreenData = this;
		}
	}

    public void ShowLoadingData()
    {
        // Journey ids outside 1 to 8 write nothing, so the keys keep whatever an earlier selection
        // stored.
        switch (PlayerPrefs.GetInt("SELECTED_JOURNEY"))
        {
            case 1:
            PlayerPrefs.SetString("SOURCE_JOURNEY_NAME","Howarah");
            PlayerPrefs.SetString("DESTINATION_JOURNEY_NAME","Patna");
            // MIDDLE_STATION is stored as a string digit rather than with SetInt, so readers must
            // use GetString and parse it.
            PlayerPrefs.SetString("MIDDLE_STATION","1");
            PlayerPrefs.SetString("JOURNEY_TRAIN_NAME","Rajdhani Express");
            break;

            case 2:
            PlayerPrefs.SetString("SOURCE_JOURNEY_NAME","Howarah");
            PlayerPrefs.SetString("DESTINATION_JOURNEY_NAME","MughalSarai");
            PlayerPrefs.SetString("MIDDLE_STATION","2");
            PlayerPrefs.SetString("JOURNEY_TRAIN_NAME","Upasana Express");
            break;

            case 3:
            PlayerPrefs.SetString("SOURCE_JOURNEY_NAME","Patna");
            PlayerPrefs.SetString("DESTINATION_JOURNEY_NAME","Lucknow");
            PlayerPrefs.SetString("MIDDLE_STATION","1");
            PlayerPrefs.SetString("JOURNEY_TRAIN_NAME","PNBE INDB Weekly Spcl Express");
            break;

            case 4:
            PlayerPrefs.SetString("SOURCE_JOURNEY_NAME","Lucknow");
            PlayerPrefs.SetString("DESTINATION_JOURNEY_NAME","Patna");
            PlayerPrefs.SetString("MIDDLE_STATION","1");
            PlayerPrefs.SetString("JOURNEY_TRAIN_NAME","Upasana Express");
            break;

            case 5:
            PlayerPrefs.SetString("SOURCE_JOURNEY_NAME","Howarah");
            PlayerPrefs.SetString("DESTINATION_JOURNEY_NAME","Lucknow");
            PlayerPrefs.SetString("MIDDLE_STATION","3");
            PlayerPrefs.SetString("JOURNEY_TRAIN_NAME","Rajdhani Express");
            break;

            case 6:
            PlayerPrefs.SetString("SOURCE_JOURNEY_NAME","Lucknow");
            PlayerPrefs.SetString("DESTINATION_JOURNEY_NAME","Howarah");
            PlayerPrefs.SetString("MIDDLE_STATION","3");
            PlayerPrefs.SetString("JOURNEY_TRAIN_NAME","HWH LKU Express");
            break;

            case 7:
            PlayerPrefs.SetString("SOURCE_JOURNEY_NAME","Delhi");
            PlayerPrefs.SetString("DESTINATION_JOURNEY_NAME","Agra");
            PlayerPrefs.SetString("MIDDLE_STATION","0");
            PlayerPrefs.SetString("JOURNEY_TRAIN_NAME","Gatiman Express");
            break;

            case 8:
            PlayerPrefs.SetString("SOURCE_JOURNEY_NAME","Agra");
            PlayerPrefs.SetString("DESTINATION_JOURNEY_NAME","Delhi");
            PlayerPrefs.SetString("MIDDLE_STATION","0");
            PlayerPrefs.SetString("JOURNEY_TRAIN_NAME","Gatiman Express");
            break;
        }
    }

	public void ShowTips()
	{
		// The int overload of Random.Range excludes its upper bound, so slideNo runs from 1 to 8
		// and every value has a case below.
		int slideNo = Random.Range(1, 9);
		switch (slideNo) 
		{
		case 1 :
			_tipsLine = "Blow the Horn on Signals to Gain XP!";
			break;
		case 2 :
			_tipsLine = "Stop the Train on the Red Light to Avoid Accidents.";
			break;
		case 3 :
			_tipsLine = "Drive the Train within the Recommended Speed Limit to Gain XP!";
			break;
		case 4 :
			_tipsLine = "Train No 347812 is arriving shortly on Platform No 3!";
			break;
		case 5 :
			_tipsLine = "Gain XP to Unlock More Train Routes.";
			break;
		case 6 	:
			_tipsLine = "You can Buy Exciting New Train Engines and Coaches from the Train Garage.";
			break;
		case 7 :
			_tipsLine = "May I Have Your Attention Please? Train No 564764 is delayed by 2 hours and 10 mins. ";
			break;
		case 8 :
			_tipsLine = "Train No 123023 will now arrive on Platform No 5 instead of Platform No 1. Inconvenience caused is deeply regretted.";
			break;
		}
	}
}
