/*
 * Drives the in-level UI: it switches between the gameplay, pause, crash, time-out and complete
 * panels, pauses and resumes through Time.timeScale and AudioListener.pause, and saves volume
 * settings to PlayerPrefs. The player engine's position is taken in Start and again when a crash,
 * time-out or complete panel opens, and that span feeds the score board and the running totals in
 * PlayerPrefs. Scene changes run through a coroutine that fills a loading bar first. Journey
 * choice, train defaults and achievements use PlayerPrefs keys shared with other scripts, such as
 * LevelComplete, which calls CompletePanelActive before it raises COMPLETED_JOURNEY.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class GameController : MonoBehaviour {

	//general button functions
	public GameObject _gamePlayPanel, _pausePanel, _crashPanel, _timeOutPanel, _completePanel;
	public Slider _speedSlider;

	//pause buttons initialize
	[Header("-------------Pause Panel-----------")]
	public Sprite _radioButtonSelect, _radioButtonDeselect;
	public Image _musicRadionButton, _soundRadioButton;
	public GameObject _musicSlider,_soundSlider, _musicSymbole, _soundSymbole;
	public Sprite soundSymboleOff, SoundSymboleON;

	//loading screen objects
	[Header("-------------Pause Panel-----------")]
	public GameObject _loadingScreen;
	public Image _fillImage;
	AsyncOperation ao;
	//loading screen panel
	[Header("-------------Loading Screen Data-----------")]
	public Text _loadingTrainName;
	public Text _loadingSourceName,_loadingDestinationName,_loadingMidStation, _tips;

	//complete panel score board
	[Header("-------------Complete Panel Score Board Data-----------")]
	public LevelTimer _leveltimer;
	public Text _distanceCovered, _usedTime, _earnedXP, _getRewarded;
	GameObject _playerEngine;
	/// <summary>
	/// The start position is taken once in Start; the last position is overwritten whenever a
	/// crash, time-out or complete panel opens, and CompletePanelDetails measures the straight line
	/// between them.
	/// </summary>
	Vector3 _playerStartPos, _playerLastPos;
    public GameObject DoubleCoinButton;
    public GameObject NextButton;
    public float _coveredDistance;

    //Obvevel Broker
    public ObvevelUnityAd _obvevelVideoAd;

    void Start () {
		AudioListener.pause = false;
		GamePlayPanelActive ();
		SoundButton ();
		// GetFloat returns 0 for a key never saved, so on a first run both sliders start at zero.
		_soundSlider.GetComponent<Slider> ().value = PlayerPrefs.GetFloat ("SOUND_VOLUME");
		_musicSlider.GetComponent<Slider> ().value = PlayerPrefs.GetFloat ("MUSIC_VOLUME");
		// The engine must carry the player_engine tag when the scene starts, or the position read
		// below fails.
		_playerEngine = GameObject.FindWithTag ("player_engine");
		_playerStartPos = _playerEngine.transform.position;
	}
	//------------------------------------------- Function Button----------------------------------------------------

	//pause button active
	public void GamePauseButton () {
		// Pausing only happens from the running state, so extra presses while paused do nothing;
		// coroutines waiting with WaitForSeconds stop advancing while timeScale is 0.
		if (Time.timeScale == 1) {
			AudioListener.pause = true;
			Time.timeScale = 0;
			PausePanelActive ();
		}
	}
	//resume button
	public void ResumeGameAfterPause () {
		// Resumes only from the paused state, but the volume settings are saved either way.
		if (Time.timeScale == 0) {
			AudioListener.pause = false;
			Time.timeScale = 1;
			GamePlayPanelActive ();
		} 
		SoundOkButton ();
	}
	//retry button
	public void PauseRetry () {
		AudioListener.pause = true;
		// timeScale goes back to 1 before the load coroutine starts, because its WaitForSeconds
		// calls use scaled time and would never finish at 0; audio stays paused during loading.
		Time.timeScale = 1;
		LoadingScreenFillData ();
		_loadingScreen.SetActive (true);
		StartCoroutine (LoadAsynchronously (SceneManager.GetActiveScene().name));
		SoundOkButton ();
	}
	//home button
	public void PauseHomeALL () {
		AudioListener.pause = false;
		// Time.timeScale and AudioListener.pause are global and survive a scene change, so both
		// are reset before leaving for the main menu.
		Time.timeScale = 1;
		SceneManager.LoadScene ("MainMenu");
		SoundOkButton ();
	}

	//on Slider of Music
	public void OnValueChangedOfMusicSlider () {
		// A value of exactly 0 shows the muted symbol and anything else the on symbol; the value
		// is saved on every change.
		if (_musicSlider.GetComponent<Slider> ().value == 0) {
			_musicSymbole.GetComponent<Image> ().sprite = soundSymboleOff;
		} else {
			_musicSymbole.GetComponent<Image> ().sprite = SoundSymboleON;
		}

		PlayerPrefs.SetFloat ("MUSIC_VOLUME", _musicSlider.GetComponent<Slider>().value);
	}

	//on Slider of Sound
	public void OnValueChangedOfSoundSlider () {
		// Same rule as the music slider, stored under SOUND_VOLUME.
		if (_soundSlider.GetComponent<Slider> ().value == 0) {
			_soundSymbole.GetComponent<Image> ().sprite = soundSymboleOff;
		} else {
			_soundSymbole.GetComponent<Image> ().sprite = SoundSymboleON; 
		}

		PlayerPrefs.SetFloat ("SOUND_VOLUME", _soundSlider.GetComponent<Slider>().value);
	}

	//Music button 
	public void MusicButton () {
		// The pause panel shows one slider at a time; this selects the music tab, and SoundButton
		// does the reverse.
		_musicRadionButton.sprite = _radioButtonSelect;
		_soundRadioButton.sprite = _radioButtonDeselect;
		_musicSlider.SetActive(true);
		_musicSymbole.SetActive (true);
		_soundSlider.SetActive(false);
		_soundSymbole.SetActive (false);
	}
	//sound button
	public void SoundButton () {
		_soundRadioButton.sprite = _radioButtonSelect;
		_musicRadionButton.sprite = _radioButtonDeselect;
		_soundSlider.SetActive(true);
		_soundSymbole.SetActive (true);
		_musicSlider.SetActive(false);
		_musicSymbole.SetActive (false);
	}
	//ok button
	public void SoundOkButton () {
		PlayerPrefs.SetFloat ("SOUND_VOLUME", _soundSlider.GetComponent<Slider> ().value);
		PlayerPrefs.SetFloat ("MUSIC_VOLUME", _musicSlider.GetComponent<Slider> ().value);
		// Only the sound value is applied to the global listener volume; the music value is only
		// stored.
		AudioListener.volume = PlayerPrefs.GetFloat ("SOUND_VOLUME");
	}
	//--------------------. panel on\off ----------------------------
	public void GamePlayPanelActive () {
		_gamePlayPanel.SetActive (true);
		_pausePanel.SetActive (false);
		_crashPanel.SetActive (false);
		_timeOutPanel.SetActive (false);
		_completePanel.SetActive (false);
	}
	//pause panel on
	public void PausePanelActive () {
		_gamePlayPanel.SetActive (false);
		_pausePanel.SetActive (true);
		_crashPanel.SetActive (false);
		_timeOutPanel.SetActive (false);
		_completePanel.SetActive (false);
	}
	//fail panel
	public void CrashPanelActive () {
		_playerLastPos = _playerEngine.transform.position;
		AudioListener.pause = true;
		_gamePlayPanel.SetActive (false);
		_pausePanel.SetActive (false);
		_crashPanel.SetActive (true);
		_timeOutPanel.SetActive (false);
		_completePanel.SetActive (false);
		// The counter is zeroed on every crash and raised by one in CompletePanelDetails, so it
		// counts completions since the last crash; AllAchievementCondition reports the eighth
		// achievement once it reaches 3.
		PlayerPrefs.SetInt ("TOTAL_CRASH_COUNT", 0);
	}
	//time out panel on
	public void TimePanelActive () {
		_playerLastPos = _playerEngine.transform.position;
		// A time-out also drops the speed slider to zero.
		_speedSlider.value = 0;
		AudioListener.pause = true;
		_gamePlayPanel.SetActive (false);
		_pausePanel.SetActive (false);
		_crashPanel.SetActive (false);
		_timeOutPanel.SetActive (true);
		_completePanel.SetActive (false);
	}
	//complete panel on
	public void CompletePanelActive () {
		_playerLastPos = _playerEngine.transform.position;
		AudioListener.pause = true;
		_gamePlayPanel.SetActive (false);
		_pausePanel.SetActive (false);
		_crashPanel.SetActive (false);
		_timeOutPanel.SetActive (false);
		_completePanel.SetActive (true);
		// Runs after _playerLastPos is set, since the distance shown depends on it.
		CompletePanelDetails ();
	}
	//complete panel details
	public void CompletePanelDetails () {
		// Distance is the straight line divided by 15, truncated for the saved total and rounded
		// for the label: 3010 units gives 200.67, so 200 is added below and " 201 km" is shown.
		int _distance = (int)(Vector3.Distance (_playerStartPos, _playerLastPos) / 15f);
		_distanceCovered.text = " "+ (Vector3.Distance (_playerStartPos, _playerLastPos) / 15f).ToString ("0")+" km";

		////Time
		float _playedTime = _leveltimer._tempTime - _leveltimer._assignLevelTime;
		// Used time is _tempTime minus _assignLevelTime, shown as whole minutes, a dot and
		// two-digit seconds: 125 s gives "2.05 min".
		_usedTime.text = string.Empty + (Mathf.Floor(_playedTime/60)).ToString ("0") +"."+ Mathf.Floor(_playedTime%60).ToString ("00")+" min";

		//xp
		if (PlayerPrefs.GetInt ("SELECTED_JOURNEY") == PlayerPrefs.GetInt ("COMPLETED_JOURNEY") && PlayerPrefs.GetInt("QUICK_PLAY") == 0){
			// This run's XP is added only outside quick play and when the selected journey equals
			// COMPLETED_JOURNEY; LevelComplete raises that counter after this method runs, so the
			// check sees the count from before this completion.
			LevelTimer.earningXP = LevelTimer.earningXP + _leveltimer._tempXP;
		} 
		_earnedXP.text = string.Empty + LevelTimer.earningXP;
		// The whole static earningXP is added to the saved total, whether or not this run's XP was
		// added above.
		PlayerPrefs.SetInt ("TOTAL_EARNED_XP", PlayerPrefs.GetInt ("TOTAL_EARNED_XP")+(int)LevelTimer.earningXP);

		////Reward Money
		_getRewarded.text = string.Empty + _leveltimer._rewardMoney;

		// The truncated distance feeds the lifetime total that the fifth achievement checks
		// against 1000.
		PlayerPrefs.SetInt ("TOTAL_COMPLETED_DISTANCE", PlayerPrefs.GetInt ("TOTAL_COMPLETED_DISTANCE") + _distance);

		PlayerPrefs.SetInt ("TOTAL_CRASH_COUNT", PlayerPrefs.GetInt ("TOTAL_CRASH_COUNT") + 1);
		print ("complete panel");
	}
	//player horm sound on
	public void PlayeHornsound () {
	}
	//--------------------------- Load Screen Function---------------
	IEnumerator LoadAsynchronously (string levelName) {
		//Start Operation
		yield return new WaitForSeconds (1f);
		// Unity clamps fillAmount to 0..1, so the bar stops at exactly 1 and the loop ends; at 60
		// fps each step adds about 0.05 every 0.1 s, about two seconds after the first one-second
		// wait.
		while (_fillImage.fillAmount != 1) {
			_fillImage.fillAmount += Time.deltaTime * 3;
			yield return new WaitForSeconds (0.1f);
		}
		while (_fillImage.fillAmount == 1) {
			// LoadScene takes effect at the end of the frame and destroys this object, which ends
			// the coroutine.
			SceneManager.LoadScene (levelName);
			yield return null;
		}
	}

	//fill load screen data
	public void LoadingScreenFillData () {
		LoadingScreenData._loadingScreenData.ShowLoadingData ();
			// Quick play 1 blanks the train name; a value other than 0 or 1 leaves that label as
			// it was.
			if (PlayerPrefs.GetInt ("QUICK_PLAY") == 0) {
				_loadingTrainName.text = PlayerPrefs.GetString ("JOURNEY_TRAIN_NAME");
			} else if (PlayerPrefs.GetInt ("QUICK_PLAY") == 1) {
				_loadingTrainName.text = string.Empty;
			}
			_loadingSourceName.text = PlayerPrefs.GetString ("SOURCE_JOURNEY_NAME");
			_loadingDestinationName.text = PlayerPrefs.GetString ("DESTINATION_JOURNEY_NAME");
			_loadingMidStation.text = PlayerPrefs.GetString ("MIDDLE_STATION");
            LoadingScreenData._loadingScreenData.ShowTips ();
            _tips.text = LoadingScreenData._loadingScreenData._tipsLine;
        }
	public void LoadingScreenFillDataGoToHome () {
		_loadingTrainName.text = PlayerPrefs.GetString ("JOURNEY_TRAIN_NAME");
		_loadingSourceName.text = "Back";
		_loadingDestinationName.text = "Home";
		_loadingMidStation.text = "To";
		LoadingScreenData._loadingScreenData.ShowTips ();
		_tips.text = LoadingScreenData._loadingScreenData._tipsLine;
	}
	//next button on complete panel
	public void LoadNextJourney () {
		if (PlayerPrefs.GetInt ("QUICK_PLAY") == 0){
			// Story mode moves up one journey until journey 8; at 8 or above it returns to the
			// main menu instead.
			if (PlayerPrefs.GetInt ("SELECTED_JOURNEY") < 8) {
				PlayerPrefs.SetInt ("SELECTED_JOURNEY", (PlayerPrefs.GetInt ("SELECTED_JOURNEY") + 1));
			}
			else {
				_loadingScreen.SetActive (true);
				StartCoroutine (LoadAsynchronously ("MainMenu"));
				return;
			}

			_loadingScreen.SetActive (true);
			// These two read SELECTED_JOURNEY, so they run after it has been raised.
			DefaultTrainAccordingToJourney ();
			DetectSelectedJourney ();
			LoadingScreenFillData ();
			// Every journey loads this same scene name.
			StartCoroutine (LoadAsynchronously ("Howrah to Lucknow"));
		} else if (PlayerPrefs.GetInt ("QUICK_PLAY") == 1) {

            PlayerPrefs.SetInt ("QUICK_PLAY", 1);
			// Int Random.Range excludes its upper bound, so this picks 1 to COMPLETED_JOURNEY
			// inclusive: with 3 completed it gives 1, 2 or 3; with 0 both bounds are 1 and it
			// gives 1. Quick play does not reset the default train.
			int _randomJourney = Random.Range (1, PlayerPrefs.GetInt ("COMPLETED_JOURNEY") + 1);
			PlayerPrefs.SetInt ("SELECTED_JOURNEY", _randomJourney);
			_loadingScreen.SetActive (true);
			DetectSelectedJourney ();
			LoadingScreenFillData ();
			StartCoroutine (LoadAsynchronously ("Howrah to Lucknow"));
		}
	}

	//assign default train according to selected journey
	public void DefaultTrainAccordingToJourney () {
		// Journeys 1 to 8 each get a default engine and coach index; any other value leaves both
		// keys unchanged.
		switch (PlayerPrefs.GetInt ("SELECTED_JOURNEY")) {
		case 1://collbkata howrah
			PlayerPrefs.SetInt ("DEFAULT_SELECT_ENGINE", 3);
			PlayerPrefs.SetInt ("DEFAULT_COACH_TRAIN_SELECT", 2);
			break;
		case 2://howrah collkata
			PlayerPrefs.SetInt ("DEFAULT_SELECT_ENGINE", 2);
			PlayerPrefs.SetInt ("DEFAULT_COACH_TRAIN_SELECT", 1);
			break;
		case 3://collkata patna
			PlayerPrefs.SetInt ("DEFAULT_SELECT_ENGINE", 1);
			PlayerPrefs.SetInt ("DEFAULT_COACH_TRAIN_SELECT", 1);
			break;
		case 4://patna collkata
			PlayerPrefs.SetInt ("DEFAULT_SELECT_ENGINE", 2);
			PlayerPrefs.SetInt ("DEFAULT_COACH_TRAIN_SELECT", 1);
			break;
		case 5://collkata ara
			PlayerPrefs.SetInt ("DEFAULT_SELECT_ENGINE", 3);
			PlayerPrefs.SetInt ("DEFAULT_COACH_TRAIN_SELECT", 2);
			break;
		case 6://ara collkata
			PlayerPrefs.SetInt ("DEFAULT_SELECT_ENGINE", 1);
			PlayerPrefs.SetInt ("DEFAULT_COACH_TRAIN_SELECT", 1);
			break;
		case 7://dilli lucknow
			PlayerPrefs.SetInt ("DEFAULT_SELECT_ENGINE", 3);
			PlayerPrefs.SetInt ("DEFAULT_COACH_TRAIN_SELECT", 3);
			break;
		case 8://lucknow dilli
			PlayerPrefs.SetInt ("DEFAULT_SELECT_ENGINE", 5);
			PlayerPrefs.SetInt ("DEFAULT_COACH_TRAIN_SELECT", 3);
			break;
		}
	}

	//detect the selected journey train type
	public static void DetectSelectedJourney () {
		// Journeys 4, 6 and 7 are stored as reverse (1), the others as 0; values outside 1 to 8
		// leave the key unchanged.
		switch (PlayerPrefs.GetInt ("SELECTED_JOURNEY")) {
		case 1://collbkata howrah
			PlayerPrefs.SetInt ("REVERSE_JOURNEY", 0);
			break;
		case 2://howrah collkata
			PlayerPrefs.SetInt ("REVERSE_JOURNEY", 0);
			break;
		case 3://collkata patna
			PlayerPrefs.SetInt ("REVERSE_JOURNEY", 0);
			break;
		case 4://patna collkata
			PlayerPrefs.SetInt ("REVERSE_JOURNEY", 1);
			break;
		case 5://collkata ara
			PlayerPrefs.SetInt ("REVERSE_JOURNEY", 0);
			break;
		case 6://ara collkata
			PlayerPrefs.SetInt ("REVERSE_JOURNEY", 1);
			break;
		case 7://dilli lucknow
			PlayerPrefs.SetInt ("REVERSE_JOURNEY", 1);
			break;
		case 8://lucknow dilli
			PlayerPrefs.SetInt ("REVERSE_JOURNEY", 0);
			break;
		}
	}

    //double coin floatting button
    public void DoubleCoinWatchVideo () {
        PlayerPrefs.SetInt("REWARD_VIDEO", 11);
        _obvevelVideoAd.ShowRewardedAd();

    }

    //After watch video double coin gain
    public void AfterWatchVideoDoubleCoin() {
        // The Next button takes the hidden double-coin button's place, and the label shows twice
        // _rewardMoney.
        NextButton.transform.position = DoubleCoinButton.transform.position;
        DoubleCoinButton.SetActive(false);
        _getRewarded.text = string.Empty + (_leveltimer._rewardMoney * 2);
    }

    //for all achievement
    public void AllAchievementCondition () {
        // Each of the ten checks needs a signed-in local user and reports full progress for one
        // achievement once a saved counter reaches its threshold; the callbacks ignore the result,
        // and met conditions are reported again on every call.
        if (PlayerPrefs.GetInt ("COMPLETED_JOURNEY") >= 2 && Social.localUser.authenticated)
        {
            Social.ReportProgress ("ACHIEVEMENT_ID_01", 100.0f, (bool success) =>
            {
                return;
            });
        }
        if (PlayerPrefs.GetInt ("TRACK_CHANGES") >= 10 && Social.localUser.authenticated)
        {
            Social.ReportProgress ("ACHIEVEMENT_ID_02", 100.0f, (bool success) =>
            {
                return;
            });
        }
        if (PlayerPrefs.GetInt ("COMPLETED_JOURNEY") >= 3 && Social.localUser.authenticated)
        {
            Social.ReportProgress ("ACHIEVEMENT_ID_03", 100.0f, (bool success) =>
            {
                return;
            });
        }
        if (PlayerPrefs.GetInt ("COMPLETED_JOURNEY") >= 7 && Social.localUser.authenticated)
        {
            Social.ReportProgress ("ACHIEVEMENT_ID_04", 100.0f, (bool success) =>
            {
                return;
            });
        }
        if (PlayerPrefs.GetInt ("TOTAL_COMPLETED_DISTANCE") >= 1000 && Social.localUser.authenticated)
        {
            Social.ReportProgress ("ACHIEVEMENT_ID_05", 100.0f, (bool success) =>
            {
                return;
            });
        }
        if (PlayerPrefs.GetInt ("RED_LIGHT_STOP") >= 6 && Social.localUser.authenticated)
        {
            Social.ReportProgress ("ACHIEVEMENT_ID_06", 100.0f, (bool success) =>
            {
                return;
            });
        }
        if (PlayerPrefs.GetInt ("TOTAL_EARNED_XP") >= 15000 && Social.localUser.authenticated)
        {
            Social.ReportProgress ("ACHIEVEMENT_ID_07", 100.0f, (bool success) =>
            {
                return;
            });
        }
        if (PlayerPrefs.GetInt ("TOTAL_CRASH_COUNT") >= 3 && Social.localUser.authenticated)
        {
            Social.ReportProgress ("ACHIEVEMENT_ID_08", 100.0f, (bool success) =>
            {
                return;
            });
        }
        if (PlayerPrefs.GetInt ("COMPLETED_JOURNEY") >= 5 && Social.localUser.authenticated)
        {
            Social.ReportProgress ("ACHIEVEMENT_ID_09", 100.0f, (bool success) =>
            {
                return;
            });
        }
        if (PlayerPrefs.GetInt ("COMPLETED_JOURNEY") >= 8 && Social.localUser.authenticated)
        {
            Social.ReportProgress ("ACHIEVEMENT_ID_10", 100.0f, (bool success) =>
            {
                return;
            });
        }
    }
}
