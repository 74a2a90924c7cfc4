/*
 * Drives the main menu scene. It switches between six panels by turning one on and the rest off,
 * and keeps sound and music volumes in PlayerPrefs. It shows the saved XP total as text and as
 * fill bars, and shows the player's name and picture from Google Play Games sign-in. Start
 * restores saved volumes, defaulting both to 1, and applies the sound volume to the AudioListener
 * and the tap AudioSource. It then sets up the XP bars and starts sign-in. The left and right
 * arrow handlers share the static _trainselect counter and pass it to ActiveTrainDetails to show
 * one train detail object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
public class MenuUIManager : MonoBehaviour
{
		[Header ("--------------All Panel---------------")]
		public GameObject menuPanel;
		public GameObject infoPanel;
		public GameObject settingPanel;
		public GameObject exitPanel;
		public GameObject locomotivePanel;
		public GameObject carearPanel;


		[Space (10)]
		[Header ("-------------Settings Panel-----------")]
		public Sprite _radioButtonSelect;
		public Sprite _radioButtonDeselect;
		public Image _musicRadionButton;
		public Image _soundRadioButton;
		public GameObject _musicSlider;
		public GameObject _soundSlider;
		public GameObject _musicSymbole;
		public GameObject _soundSymbole;
		public Sprite soundSymboleOff;
		public Sprite SoundSymboleON;

		[Header ("-------------All Train Detail List-----------")]
		public List<GameObject> trainDetailList;

		[Header ("-------------All Train Engine List-----------")]
		public List<GameObject> EngineList;

		[Header ("-------------All Train Coaches List-----------")]
		public List<GameObject> CoachList;

		[Header ("--------------Locomotive Arrows Buttons---------------")]
		public GameObject RightArrow;
		public GameObject LeftArrow;
		[Header ("--------------Audio Sources---------------")]
		public AudioSource _buttonTapSource;

		[Header ("--------------TotalEarned XP Text---------------")]




		public GameObject _XPBASE;
		public Text _TotalEarnedXP;
		public Image FillXpBar;
		public Text _TotalEarnedXPGarage;
		public Image FillXpBarGarage;

		/// <summary>
		/// This is a 1-based index: value n makes ActiveTrainDetails show trainDetailList[n - 1].
		/// Being static, it keeps its value when the menu scene is loaded again in the same run.
		/// </summary>
		public static int _trainselect;
		[Header ("--------------Achuievement---------------")]
		public Image menuProfilePic;
		public Text menuprofileName;
		public Image garageProfilePic;
		public Text garageProfileName;

		private Text profileName;
		string _userName;

		public Sprite _myImage;
		void Start ()
		{

				// Clears any global audio pause so that the menu's sounds can play.
				AudioListener.pause = false;
				// This shows the menu panel and then switches the settings view to the sound
				// slider. Both calls ask for the tap sound, but the second is skipped while the
				// first is still playing.
				MenuPanelActive ();
				SoundButton ();
				// On first run the default of 1 is written through the slider, so the slider and
				// the stored value start out equal.
				if (!PlayerPrefs.HasKey ("SOUND_VOLUME")) {
						_soundSlider.GetComponent<Slider> ().value = 1.0f;
						PlayerPrefs.SetFloat ("SOUND_VOLUME", _soundSlider.GetComponent<Slider> ().value);
				}

				if (!PlayerPrefs.HasKey ("MUSIC_VOLUME")) {
						_musicSlider.GetComponent<Slider> ().value = 1.0f;
						PlayerPrefs.SetFloat ("MUSIC_VOLUME", _musicSlider.GetComponent<Slider> ().value);
				}
			
				// The stored values are read back here, so on first run the sliders get the 1.0
				// just written.
				_soundSlider.GetComponent<Slider> ().value = PlayerPrefs.GetFloat ("SOUND_VOLUME");
				_musicSlider.GetComponent<Slider> ().value = PlayerPrefs.GetFloat ("MUSIC_VOLUME");

				// Only the off icon is set here, and only for sound. Otherwise the icons keep
				// whatever sprite the scene gave them.
				if (_soundSlider.GetComponent<Slider> ().value == 0) {
						_soundSymbole.GetComponent<Image> ().sprite = soundSymboleOff;
				} 
				// The chained assignment puts the saved sound volume on the global AudioListener
				// and the same value on the tap source. The music volume is not applied here.
				_buttonTapSource.volume = AudioListener.volume = PlayerPrefs.GetFloat ("SOUND_VOLUME");

				// A missing key reads as 0, which gives "0 Pts".
				_TotalEarnedXP.text = string.Empty + PlayerPrefs.GetInt ("TOTAL_EARNED_XP") + " Pts";
				_TotalEarnedXPGarage.text = string.Empty + PlayerPrefs.GetInt ("TOTAL_EARNED_XP") + " Pts";
				// The fill is XP / 40000, clamped to [0.001, 1]. For example, 10000 XP gives 0.25,
				// 20 XP gives 0.0005 and is raised to 0.001, and 50000 XP gives 1. With 0 XP this
				// block is skipped and both bars keep their scene fill amounts.
				if (PlayerPrefs.GetInt ("TOTAL_EARNED_XP") != 0) {
						print ("value==" + (PlayerPrefs.GetInt ("TOTAL_EARNED_XP") / 40000.0f));
						float _xpFill = (PlayerPrefs.GetInt ("TOTAL_EARNED_XP") / 40000.0f);
						_xpFill = Mathf.Clamp (_xpFill, 0.001f, 1.0f);
						FillXpBar.fillAmount = _xpFill;
						FillXpBarGarage.fillAmount = _xpFill;
				}

				// The XP base shows only once the fill reaches 0.009, which is about 360 XP. For
				// example, 300 XP gives 0.0075 and hides it. The two branches cover every value,
				// so exactly one runs.
				if (FillXpBar.fillAmount >= 0.009f)
						_XPBASE.SetActive (true);
		else if (FillXpBar.fillAmount < 0.009f)
						_XPBASE.SetActive (false);
			
		
				// Sign-in runs last, after the cached name has been replaced by nothing else in
				// Start.
				AchievementDataFetch ();
		}

		void LateUpdate ()
		{
				// Escape works only while the main menu is showing. ExitPanelActive turns the menu
				// off, so holding the key does not fire this again on the next frame.
				if (Input.GetKey (KeyCode.Escape) && menuPanel.activeInHierarchy) {
						ExitPanelActive ();
				}

		}

		#region ButtonClickMethod
		/// <summary>
		/// This method will be active menu panel
		/// </summary>
		public void MenuPanelActive ()
		{

				// Every panel method uses the same pattern: one panel on, the other five off, then
				// the tap sound.
				menuPanel.SetActive (true);
				infoPanel.SetActive (false);
				settingPanel.SetActive (false);
				exitPanel.SetActive (false);
				locomotivePanel.SetActive (false);
				carearPanel.SetActive (false);
				PlayButtonTapSound ();
		}

		/// <summary>
		/// This method will active info panel
		/// </summary>
		public void InfoPanelActive ()
		{

				infoPanel.SetActive (true);
				menuPanel.SetActive (false);
				settingPanel.SetActive (false);
				exitPanel.SetActive (false);
				locomotivePanel.SetActive (false);
				carearPanel.SetActive (false);
				PlayButtonTapSound ();
		}

		/// <summary>
		/// This method will be active setting panel
		/// </summary>
		public void SettingPanelActive ()
		{

				settingPanel.SetActive (true);
				menuPanel.SetActive (false);
				infoPanel.SetActive (false);
				exitPanel.SetActive (false);
				locomotivePanel.SetActive (false);
				carearPanel.SetActive (false);
				PlayButtonTapSound ();
		}

		/// <summary>
		/// This method will be active exit panel
		/// </summary>
		public void ExitPanelActive ()
		{
				// This is reached both from a button and from the Escape key in LateUpdate.
				exitPanel.SetActive (true);
				menuPanel.SetActive (false);
				infoPanel.SetActive (false);
				settingPanel.SetActive (false);
				locomotivePanel.SetActive (false);
				carearPanel.SetActive (false);
				PlayButtonTapSound ();
		}

		public void LocomotivePanelActive ()
		{

				locomotivePanel.SetActive (true);
				menuPanel.SetActive (false);
				infoPanel.SetActive (false);
				settingPanel.SetActive (false);
				exitPanel.SetActive (false);
				carearPanel.SetActive (false);
				PlayButtonTapSound ();
		}

		public void CarearPanelActive ()
		{

				carearPanel.SetActive (true);
				menuPanel.SetActive (false);
				infoPanel.SetActive (false);
				settingPanel.SetActive (false);
				exitPanel.SetActive (false);
				locomotivePanel.SetActive (false);
				PlayButtonTapSound ();
		}

		/// <summary>
		/// This method will be movie more app of our comapny
		/// </summary>
		public void MoreApps ()
		{
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample%20Publisher&hl=en");
				PlayButtonTapSound ();
		}

		/// <summary>
		/// This method will be PrivacyPolicy
		/// </summary>


		public void PrivacyPolicy ()
		{
				Application.OpenURL ("http://samplepublisher.example/privacy-policy.html");
				PlayButtonTapSound ();
		}
	
		/// <summary>
		/// This method will be quit the application
		/// </summary>
		public void ApplicationExit ()
		{
				// The stored train and coach selections are zeroed before quitting, so the next
				// launch starts from those zero values.
				PlayButtonTapSound ();
				ResetAllTrain ();
				Application.Quit ();
		}
		public void Game1Link ()
		{
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.samplepublisher.bus_simulator.city_driving&hl=en");
				PlayButtonTapSound ();
		}
		public void Game2Link ()
		{
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.samplepublisher.oil.tanker_truck.simulator&hl=en");
				PlayButtonTapSound ();
		}
		public void FaceBookLink ()
		{
				PlayButtonTapSound ();
				Application.OpenURL ("https://www.facebook.com/SampleRailGamePage/");
		}

		public void MenuWatchVideoTest ()
		{
				// Adds one to the completed journey count. A missing key counts as 0, so the first
				// call stores 1.
				PlayerPrefs.SetInt ("COMPLETED_JOURNEY", PlayerPrefs.GetInt ("COMPLETED_JOURNEY") + 1);

		}
		#endregion

		#region SettingPanelMethod
		/// <summary>
		/// This method will be adjust the music volume as per slider
		/// </summary>
		public void OnValueChangedOfMusicSlider ()
		{

				// A value of 0 shows the off icon. The value is saved on every change, so
				// SoundOkButton saves it again only as a repeat.
				if (_musicSlider.GetComponent<Slider> ().value == 0) {
						_musicSymbole.GetComponent<Image> ().sprite = soundSymboleOff;
				} else {
						_musicSymbole.GetComponent<Image> ().sprite = SoundSymboleON;
				}

				PlayerPrefs.SetFloat ("MUSIC_VOLUME", _musicSlider.GetComponent<Slider> ().value);
		}

		/// <summary>
		/// This method will be adjust the sound volume as per slider
		/// </summary>
		public void OnValueChangedOfSoundSlider ()
		{
				// The sound value is saved here but not applied to any audio. The volume changes
				// only in SoundOkButton or the next Start.
				if (_soundSlider.GetComponent<Slider> ().value == 0) {
						_soundSymbole.GetComponent<Image> ().sprite = soundSymboleOff;
				} else {
						_soundSymbole.GetComponent<Image> ().sprite = SoundSymboleON;
				}
				PlayerPrefs.SetFloat ("SOUND_VOLUME", _soundSlider.GetComponent<Slider> ().value);
		}

		/// <summary>
		/// This method will be on when music button is selected
		/// </summary>
		public void MusicButton ()
		{

				// The two buttons act as a radio pair: only the selected slider and its icon stay
				// visible.
				_musicRadionButton.sprite = _radioButtonSelect;
				_soundRadioButton.sprite = _radioButtonDeselect;

				_musicSlider.SetActive (true);
				_musicSymbole.SetActive (true);

				_soundSlider.SetActive (false);
				_soundSymbole.SetActive (false);
				PlayButtonTapSound ();

		}

		/// <summary>
		/// This method will be on when sound button is selected.
		/// </summary>
		public void SoundButton ()
		{
				_soundRadioButton.sprite = _radioButtonSelect;
				_musicRadionButton.sprite = _radioButtonDeselect;

				_soundSlider.SetActive (true);
				_soundSymbole.SetActive (true);

				_musicSlider.SetActive (false);
				_musicSymbole.SetActive (false);
				PlayButtonTapSound ();
		}

		/// <summary>
		/// This method will be save the value of sound and music slider in playerprefs and close the setting panel
		/// </summary>
		public void SoundOkButton ()
		{
				// Both values are saved, but only the sound volume is applied, to the listener and
				// the tap source. Music is stored only.
				PlayerPrefs.SetFloat ("SOUND_VOLUME", _soundSlider.GetComponent<Slider> ().value);
				PlayerPrefs.SetFloat ("MUSIC_VOLUME", _musicSlider.GetComponent<Slider> ().value);

				_buttonTapSource.volume = AudioListener.volume = PlayerPrefs.GetFloat ("SOUND_VOLUME");
				PlayButtonTapSound ();
				MenuPanelActive ();
		}

		#endregion

		#region LocomotiveMethod
		/// <summary>
		/// This method will be on locomotive arrow when user click
		/// </summary>
		public void LocomotiveLeftArrow ()
		{
				// This method has no bound. At 0 or below, no index matches in ActiveTrainDetails,
				// so every detail object is hidden.
				_trainselect--;
				ActiveTrainDetails (_trainselect);
		}

		/// <summary>
		/// This method will be off locomotive arrow when user click
		/// </summary>
		public void LocomotiveRightArrow ()
		{
				
				_trainselect++;
				ActiveTrainDetails (_trainselect);
		}

		/// <summary>
		/// This method will called when user select the train
		/// </summary>
		/// <param name="train_no">Train no.</param>
		public void ActiveTrainDetails (int train_no)
		{
				// Only index train_no - 1 is turned on and every other index is turned off. For
				// example, train_no 3 shows element 2.
				for (int i = 0; i < trainDetailList.Count; i++) {
						if (i != train_no - 1) {
								
								trainDetailList [i].SetActive (false);
								
						} else if (i == train_no - 1) {
								trainDetailList [i].SetActive (true);
						}
				}
				// Arrow visibility changes only at these values. At 1 the left arrow hides, at 2
				// it shows again, at 4 the right arrow shows, and at 5 it hides. At 3 or any other
				// value the arrows stay as they were.
				switch (train_no) {
				case 1:
						
						LeftArrow.SetActive (false);
						break;
				case 2:
						LeftArrow.SetActive (true);
						break;
				case 3:
						break;
				case 4:
						RightArrow.SetActive (true);
						break;
				case 5:
						RightArrow.SetActive (false);
						break;
				}

		}

		public void ResetAllTrain ()
		{
				// These keys are set to 0 rather than deleted, so later reads get 0 either way.
				PlayerPrefs.SetInt ("SELECTED_TRAIN", 0);
				PlayerPrefs.SetInt ("TRAIN2", 0);
				PlayerPrefs.SetInt ("TRAIN3", 0);
				PlayerPrefs.SetInt ("TRAIN4", 0);
				PlayerPrefs.SetInt ("TRAIN5", 0);
				PlayerPrefs.SetInt ("TRAIN6", 0);
				PlayerPrefs.SetInt ("SELECTED_COACH", 0);
				PlayerPrefs.SetInt ("COACH2", 0);
				PlayerPrefs.SetInt ("COACH3", 0);
				PlayerPrefs.SetInt ("COACH4", 0);
				PlayerPrefs.SetInt ("COACH5", 0);
		}
		#endregion
		#region BtnSound
		/// <summary>
		/// This method will called when user tap on any button
		/// </summary>
		public void PlayButtonTapSound ()
		{
				// While the clip is still playing, a new tap does not restart it, so quick taps
				// give one sound.
				if (!_buttonTapSource.isPlaying) {
						_buttonTapSource.Play ();
				}
		}

		public void AchievementDataFetch ()
		{
				#region AndrioidAchievement
				// This sets Play Games as the Social platform, which must happen before
				// Social.localUser.Authenticate is used.
				GooglePlayGames.PlayGamesPlatform.Activate ();
				// The callback runs after sign-in finishes, and it writes the user name only when
				// sign-in succeeded, so a failed sign-in keeps the name stored before.
				Social.localUser.Authenticate ((bool success) => {
						if (!success) {
								return;
						}
						menuprofileName.text = Social.localUser.userName;
						garageProfileName.text = Social.localUser.userName;
						PlayerPrefs.SetString ("PROFILE_NAME", menuprofileName.text);
						_userName = PlayerPrefs.GetString ("PROFILE_NAME");
						StartCoroutine (downloadImg ());
				});
				// This runs right after sign-in is started, without waiting for it. It shows the
				// cached name, or the guest text when none is stored, and a successful sign-in
				// later replaces it.
				if (PlayerPrefs.GetString ("PROFILE_NAME") == string.Empty) {
						menuprofileName.text = "Welcome Guest";
						garageProfileName.text = "Welcome Guest";
						_userName = "Welcome Guest";
				} else {
						menuprofileName.text = PlayerPrefs.GetString ("PROFILE_NAME");
						garageProfileName.text = PlayerPrefs.GetString ("PROFILE_NAME");
						_userName = PlayerPrefs.GetString ("PROFILE_NAME");
				}
				// If sign-in has not finished yet, downloadImg does nothing. A successful sign-in
				// starts it again from the callback.
				StartCoroutine (downloadImg ());
				#endregion
		
		}

		private IEnumerator downloadImg ()
		{
				
				// Nothing is downloaded unless the user is signed in.
				if (Social.localUser.authenticated) {
						// This is a 1x1 placeholder; LoadImageIntoTexture resizes it to the
						// downloaded image.
						var texture = new Texture2D (1, 1);    // <-- Create new texture, size will be change after the image is downloaded
						// Activate is called again here to get the platform instance whose user
						// image URL is requested.
						var www = new WWW (GooglePlayGames.PlayGamesPlatform.Activate ().GetUserImageUrl ());                                         // <-- Create new HTTP reqeust
				
						yield return www;                 //<-- Wait until we finished downloading
						// A failed download leaves the picture as it was.
						if (!string.IsNullOrEmpty (www.error)) {
								yield break;
						}
				
						if (www != null&&Social.localUser.authenticated) {
								Debug.Log ("Downloading12345...");
								www.LoadImageIntoTexture (texture); 
						} else {
								Debug.Log ("Downloading5555555...");
						}
						if (texture != null) {
								// The sprite spans the whole texture with its pivot at the centre.
								_myImage = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
						}
						if (_myImage != null&&Social.localUser.authenticated) {
								menuProfilePic.sprite = _myImage;//from URL

								garageProfilePic.sprite = _myImage;

						} else {
								menuProfilePic.sprite = _myImage;//from URL

								garageProfilePic.sprite	= _myImage;
					
							
						}
				}
				
		}
		/// <summary>
		/// /To Show the Achievement board of user
		/// </summary>

		public void MenuAchievementButton ()
		{
				// When signed in, this shows the achievements board. Otherwise it only signs in
				// and refreshes the name and picture, so the board opens on a later tap.
				if (Social.localUser.authenticated) {
						Social.ShowAchievementsUI ();
				} else {
						Social.localUser.Authenticate ((bool success) => {
								if (!success) {
										return;
								}
								menuprofileName.text = Social.localUser.userName;
								garageProfileName.text = Social.localUser.userName;
								PlayerPrefs.SetString ("PROFILE_NAME", Social.localUser.userName);
								_userName = PlayerPrefs.GetString ("PROFILE_NAME");
								StartCoroutine (downloadImg ());
						});

				}


		}
    #endregion
}
