/*
 * Drives the player train's audio from its rigidbody speed and from flags set by other scripts.
 * Start reads PlayerPrefs, finds the engine objects by tag, and picks the announcement and horn
 * clips. Each LateUpdate then chooses the idle loop and a running clip by speed band, and fades
 * the horn and brake scratch.
 */
using UnityEngine;
using System.Collections.Generic;
using ZenFulcrum.Track;

public class SoundManager : MonoBehaviour
{

	#region
	[Header ("-------------Station Audio Source Clip-----------")]
	#endregion
	public List<AudioClip> _allStationAudioClip;
	#region
	[Header ("-------------Selected Train Engine Rigidbody-----------")]
	#endregion
	public Rigidbody _playerRigidBody;
	#region
	[Header ("-------------Speed Audio Source Clip-----------")]
	#endregion
	public List<AudioClip> _allSpeedSourceClip;
	#region
	[Header ("-------------Engine Audio Source List-----------")]
	#endregion
	public List<AudioSource> _engineAudioSourceList;
	public AudioSource _engineAudioSourceObject;
	#region
	[Header ("-------------Player Sound Source-----------")]
	#endregion
	public List<AudioSource> _PlayerSoundSource;
	#region
	[Header ("-------------Horn Audio Clips -----------")]
	#endregion
	public List<AudioClip> _allHornAudioClip;
	#region
	[Header ("-------------All audio Source Object -----------")]
	#endregion
	public AudioSource _hornSound;
	public AudioSource _crossingSound;
	public AudioSource _crashSound;
	public AudioSource _levelCompleteSound;
	public AudioSource _stationAnnoSound;
	public AudioSource _playerSound;
	public AudioSource _breakSound;
	public AudioSource _breakScratch;
	/*Switcher*/
	int clipNo;
	int train_No;
	float _magnitude;
	/// <summary>
	/// Static brake flag read each LateUpdate; Start resets it to false.
	/// </summary>
	public static bool _playScratch;
	private bool _hornPressed;
	/// <summary>
	/// PlayHornSound sets this to 1 while RoadCrossingEntryPoint's flag is on, and
	/// RoadCrossingExitPoint clears it when it pays the horn XP.
	/// </summary>
	public static int _hornPlayDetact;

	//Private Members
	GameObject _playerTrain;

	// Use this for initialization
	void Start ()
	{
		//Get Sound Preferences
		// Master volume for every sound comes from SOUND_VOLUME.
		AudioListener.volume = PlayerPrefs.GetFloat ("SOUND_VOLUME");

		//Train Number Value
		train_No = PlayerPrefs.GetInt ("DEFAULT_TRAIN_SELECT");

		//Rigidbody
		_playerTrain = GameObject.FindWithTag ("player_engine");
		// These lookups replace any rigidbody or sound source assigned in the Inspector.
		_playerRigidBody = _playerTrain.GetComponent<Rigidbody> ();
		_playerSound = _playerTrain.GetComponent<AudioSource> ();

		//Train engine Move Sound
		_engineAudioSourceObject = GameObject.FindWithTag ("engine_sound_tag").GetComponent<AudioSource> ();
		//Horn Pressed
		_hornPressed = false;
		//Screatch Sound
		_playScratch = false;
		//hornPlayDetact
		_hornPlayDetact = 0;

		// These calls need _stationAnnoSound, _hornSound and the clip lists already assigned,
		// since Start does not look them up.
		StationAudioSourcePositionChange ();
		AnnoucementClipChange ();

		ChangeHornClip ();
	}

	void LateUpdate ()
	{
		//Get player Train rigidbody magnitude
		_magnitude = _playerRigidBody.velocity.magnitude;

		//Engine Movement Sound Enable
		if (_playerSound.isPlaying == false && _playerSound.enabled == true) {
			_playerSound.Play ();
		}

		//----------------Engine Sound------------------
		if (_magnitude >= 0.0f && _magnitude < 5.0f) {
			if (_engineAudioSourceObject.isPlaying == false) {
				_engineAudioSourceObject.volume = 1f;
				_engineAudioSourceObject.Play ();
			}
		} else if (_magnitude > 5.0f) {
			if (_engineAudioSourceObject.isPlaying == true) {
				_engineAudioSourceObject.volume -= 0.01f;
				if (_engineAudioSourceObject.volume <= 0.0f) {
					_engineAudioSourceObject.volume = 0.0f;
					_engineAudioSourceObject.Stop ();
				}
			}
		}

		// Under speed 3 the running sound is disabled, and only the 3 to 15 band enables it again.
		// At 55 or more nothing changes, so the last clip and volume stay.
		if (_magnitude >= 0.0f && _magnitude < 3.0f) {
			_playerSound.enabled = false;
		}
		// The band index goes to SpeedClipChange, so _allSpeedSourceClip needs four clips. For
		// example, speed 20 uses index 1.
		if (_magnitude >= 3.0f && _magnitude < 15.0f) {
			_playerSound.volume = 0.4f;
			_playerSound.enabled = true;
			SpeedClipChange (0);
		} else if (_magnitude >= 15.0f && _magnitude < 25.0f) {
			_playerSound.volume = 0.4f;
			SpeedClipChange (1);
		} else if (_magnitude >= 25.0f && _magnitude < 35.0f) {
			_playerSound.volume = 0.4f;
			SpeedClipChange (2);
		} else if (_magnitude >= 35.0f && _magnitude < 55.0f) {
			_playerSound.volume = 0.5f;
			SpeedClipChange (3);
		}

		//----------------Horn Sound------------------
		if (_hornPressed) {
			PlayHornSound ();
		} else if (_hornPressed == false && _hornSound.volume > 0.0f) {
			_hornSound.volume -= 0.1f;
		} else if (_hornSound.volume <= 0.0f) {
			_hornSound.volume = 0.0f;
			_hornSound.Stop ();
		}

		//--------------------Break Scrcatch Sound------------------
		if (_playScratch) {
			if (_breakScratch.isPlaying == false) {
				_breakScratch.Play ();
			}
			// Volume follows speed up to a cap: speed 11 gives 0.2, and any speed from 22 up is
			// clamped to 0.4.
			float scrachVolume = _magnitude / 55.0f;
			scrachVolume = Mathf.Clamp (scrachVolume, 0.0f, 0.4f);
			_breakScratch.volume = scrachVolume;
		} else if (_playScratch == false) {
			if (_breakScratch.isPlaying == true) {
				if (_breakScratch.volume > 0.0f) {
					// Without the flag, the scratch fades 0.015 per frame and stops at zero.
					_breakScratch.volume -= 0.015f;
				} else if (_breakScratch.volume <= 0.0f) {
					_breakScratch.Stop ();
				}
			}
		}
	}

	public void PlayHornSound ()
	{
		if (_hornSound.isPlaying == false) {
			_hornSound.Play ();
		}
		if (RoadCrossingEntryPoint._roadEntryPoint) {
			_hornPlayDetact = 1;
		}
	}

	public void HornPressedON ()
	{
		// The volume is reset here because LateUpdate fades it to zero after each release.
		_hornSound.volume = 0.6f;
		_hornPressed = true;
	}

	public void HornPressedOFF ()
	{
		_hornPressed = false;
	}


	public void PlayCrossingSound ()
	{
		if (_crossingSound.isPlaying == false) {
			_crossingSound.Play ();
		}
	}

	public void CrashSound ()
	{
		if (_crashSound.isPlaying == false) {
			_crashSound.Play ();
		}
	}

	public void LevelCompleteSound ()
	{
		if (_levelCompleteSound.isPlaying == false) {
			_levelCompleteSound.Play ();
		}
	}

	public void AnnoucementClipChange ()
	{
		// Integer Random.Range excludes 5, so indices 0 to 4 are drawn and the list needs at least
		// five clips.
		_stationAnnoSound.clip = _allStationAudioClip [Random.Range (0, 5)];
		if (_stationAnnoSound.isPlaying == false) {
			_stationAnnoSound.Play ();
		}
	}

	public void SpeedClipChange (int SelectedClip)
	{
		_playerSound.clip = _allSpeedSourceClip [SelectedClip];
	}

	public void StationAudioSourcePositionChange ()
	{
		// Journey values 1 to 8 each place the announcement source at a fixed point; any other
		// value leaves its position unchanged.
		switch (PlayerPrefs.GetInt ("SELECTED_JOURNEY")) {
		case 1:
			_stationAnnoSound.gameObject.transform.position = new Vector3 (-57.7f, 59.4f, -68f);
			break;
		case 3:
			_stationAnnoSound.gameObject.transform.position = new Vector3 (133.2f, 59.4f, 7276.9f);
			break;
		case 4:
			_stationAnnoSound.gameObject.transform.position = new Vector3 (-57.7f, 59.4f, 15978.92f);
			break;
		case 2:
			_stationAnnoSound.gameObject.transform.position = new Vector3 (-57.7f, 59.4f, -68f);
			break;
		case 6:
			_stationAnnoSound.gameObject.transform.position = new Vector3 (-57.7f, 59.4f, 15978.92f);
			break;
		case 7:
			_stationAnnoSound.gameObject.transform.position = new Vector3 (-57.7f, 59.4f, 15978.92f);
			break;
		case 8:
			_stationAnnoSound.gameObject.transform.position = new Vector3 (133.2f, 59.4f, 7276.9f);
			break;
		case 5:
			_stationAnnoSound.gameObject.transform.position = new Vector3 (-57.7f, 59.4f, -68f);
			break;
		}
	}

	public void NextStationAudioSourcePositionChange (int stationNumber)
	{
		// The new clip plays even for stations outside 1 to 7, which keep the old position.
		_stationAnnoSound.gameObject.GetComponents<AudioSource> () [0].Stop ();
		_stationAnnoSound.clip = _allStationAudioClip [Random.Range (0, 5)];
		_stationAnnoSound.Play ();
		switch (stationNumber) {
		case 1:
			_stationAnnoSound.gameObject.transform.position = new Vector3 (-57.7f, 59.4f, -68f);
			break;
		case 3:
			_stationAnnoSound.gameObject.transform.position = new Vector3 (133.2f, 59.4f, 7276.9f);
			break;
		case 4:
			_stationAnnoSound.gameObject.transform.position = new Vector3 (-563f, 59.4f, 10873f);
			break;
		case 2:
			_stationAnnoSound.gameObject.transform.position = new Vector3 (69f, 59.4f, 3528.4f);
			break;
		case 6:
			_stationAnnoSound.gameObject.transform.position = new Vector3 (133.2f, 59.4f, 7276.9f);
			break;
		case 7:
			_stationAnnoSound.gameObject.transform.position = new Vector3 (-57.7f, 59.4f, 15978.92f);
			break;
		case 5:
			_stationAnnoSound.gameObject.transform.position = new Vector3 (-57.7f, 59.4f, 15978.92f);
			break;
		}
	}

	public void PlayScreatchSound ()
	{
		if (_breakScratch.isPlaying == false) {
			_breakScratch.Play ();
		}
	}

	public void ChangeHornClip ()
	{
		//Quick Play Selected
		if (PlayerPrefs.GetInt ("QUICK_PLAY") == 1) {
			clipNo = PlayerPrefs.GetInt ("SELECTED_TRAIN");
		} 
		//Normal Play Selected
		else if (PlayerPrefs.GetInt ("QUICK_PLAY") == 0) {
			clipNo = PlayerPrefs.GetInt ("DEFAULT_SELECT_ENGINE");
		}
		// Values 3 to 6 share the third clip, so DEFAULT_SELECT_ENGINE 4 in normal play gives
		// index 2; other values keep the current clip.
		switch (clipNo) {
		case 1:
			_hornSound.clip = _allHornAudioClip [0];
			break;
		case 2:
			_hornSound.clip = _allHornAudioClip [1];
			break;
		case 3:
		case 4:
		case 5:
		case 6:
			_hornSound.clip = _allHornAudioClip [2];
			break;
		}
	}
}
