/*
 * Drives the player's train from the speed slider and buttons. Start picks the train, engine and
 * route from saved player preferences. FixedUpdate then moves every track's acceleration target
 * speed and brake force according to the mode held in ON, and LateUpdate eases a displayed speed
 * toward the engine's real speed and checks it against the current speed limit. The slider
 * handler, direction buttons and power brake buttons only switch ON and reset the slider; the
 * per-physics-step code does the actual change. The static _speedCheckPointCount is shared with
 * SpeedLimitDefined, which reads and clears it at each speed limit sign.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace ZenFulcrum.Track
{
    /// <summary>
    /// Speed Controller script to control the acceleration, braking and gear direction of the selected train 
    /// Also, this script have functions to displays speed limit check, train game objects references,
    ///  selected journey routes object and train selection.
    /// </summary>
    public class SpeedController : MonoBehaviour
    {
        #region Data Container
        
        /// <summary>
        /// Indexed by the saved SELECTED_JOURNEY value minus one, so journey 1 uses element 0; the
        /// Track components under the chosen object become the active route.
        /// </summary>
        public List<GameObject> _allJourneyTrackObject;
        /// <summary>
        /// Filled in Start with every Track under the chosen route. All entries are changed
        /// together, and element 0 stands for the whole list whenever target speed or brake force
        /// is checked.
        /// </summary>
        public List<Track> _selectedJourneyTracks;

        /// <summary>
        /// The throttle: its value is the target speed the tracks are pushed toward, and its
        /// maxValue is set per train by the selection methods.
        /// </summary>
        public Slider _mySpeedSlider;
        public int _sliderMaxValue;

        public List<GameObject> _allTrainsObject;
        
        public List<GameObject> _allQuickPlayTrainsObject;

        /// <summary>
        /// Built in Start from the selected train's TrackCart children in GetComponentsInChildren
        /// order; the Rigidbody of the first one is read as the engine.
        /// </summary>
        public List<TrackCart> _selectedTrainCart;

        /// <summary>
        /// Per-second rates. _speedIncreaseRate raises the target speed while accelerating, and the
        /// other three lower it while coasting, power braking or after a direction change.
        /// LateUpdate reuses the same rates, scaled by divederInterval, to move the displayed
        /// speed.
        /// </summary>
        public float _speedIncreaseRate;
        public float _speedDecreaseRate;
        public float _breakDecreaseRate;
        public float _ReverseDecreaseRate;
        
        public float _valueSlider;
        public float _lastValueSlider;
        public float _currentValueSlider;

        /// <summary>
        /// Engine speed sampled in each FixedUpdate and read in LateUpdate to drive the displayed
        /// value.
        /// </summary>
        public float EngineMagnitude;
        
        /// <summary>
        /// Mode switch read by FixedUpdate and LateUpdate: 1 accelerates, 0 coasts down, 2 is the
        /// power brake and 3 follows a direction change. Start sets 5, which neither switch
        /// handles, so nothing changes until the slider or a button sets a mode.
        /// </summary>
        public int ON;

        
        public Image _forwardImage;
        public Image _reverseImage;
        public Sprite _fwdOFF;
        public Sprite _fwdON;

        GameObject _selectedTrain;
        GameObject _selectedTrackRoute;

        /// <summary>
        /// True while the power brake is held; it makes repeated down or up events do nothing and
        /// gates mode 2 in FixedUpdate.
        /// </summary>
        public bool _BreakON;

        public Text _speed;

        Rigidbody _engineRigidbody;
        public float _maxSpeedLimitSelectedTrain;
        /// <summary>
        /// Ratio of the train's top displayed speed to the slider maximum. 165 / 55 gives 3, so the
        /// displayed value moves three times as fast as the target speed.
        /// </summary>
        public float divederInterval;
        public float _tempMagnitude;
        /// <summary>
        /// The eased value shown on screen. It only rises in mode 1 and only falls in the other
        /// modes, stepping toward three times the engine speed.
        /// </summary>
        public float _storeMagnitude;

        /// <summary>
        /// Every Rigidbody under the train except those named TrackCartGuide; these receive the
        /// braking forces.
        /// </summary>
        public List<Rigidbody> _trackCartRigidbody;

        DOTweenAnimation _speedLimitDoTween;
        DOTweenAnimation _speedDoTween;

        /// <summary>
        /// Shared with SpeedLimitDefined. LateUpdate sets it to 1 when the shown speed exceeds the
        /// current limit. The next speed sign awards 100 XP only if it is still 0, then clears it.
        /// </summary>
        public static int _speedCheckPointCount;
        public Text _speedLimitText;


        #endregion

        #region Unity Functions
        /// <summary>
        /// Awake function to setup frame limit
        /// </summary>
        private void Awake()
        {
            // With vSync off, a targetFrameRate of -1 leaves the frame rate to the platform
            // default instead of the display refresh.
            QualitySettings.vSyncCount = 0;
            Application.targetFrameRate = -1;
        }

        /// <summary>
        /// Start function to call all initial function and sets all initial variables
        /// </summary>
        void Start()
        {
            // Both branches call MaximumSpeedQuickPlayTrainSelection, which reads SELECTED_TRAIN.
            // The rates therefore come from that key even when QUICK_PLAY is 0 and the engine is
            // chosen by DEFAULT_SELECT_ENGINE.
            if (PlayerPrefs.GetInt("QUICK_PLAY") == 0)
            {
                /// train selector
                MaximumSpeedQuickPlayTrainSelection();
                // Saved selections are 1-based, hence the minus one; a saved 0 would index -1 and
                // throw.
                _selectedTrain = _allQuickPlayTrainsObject[PlayerPrefs.GetInt("DEFAULT_COACH_TRAIN_SELECT") - 1];
                _selectedTrain.transform.GetChild(PlayerPrefs.GetInt("DEFAULT_SELECT_ENGINE") - 1).gameObject.SetActive(true);

                foreach (TrackCart trackCart in _selectedTrain.GetComponentsInChildren<TrackCart>())
                {
                    _selectedTrainCart.Add(trackCart);
                }
            }
            else if (PlayerPrefs.GetInt("QUICK_PLAY") == 1)
            {
                /// train selector
                MaximumSpeedQuickPlayTrainSelection();
                _selectedTrain = _allQuickPlayTrainsObject[PlayerPrefs.GetInt("SELECTED_COACH") - 1];
                _selectedTrain.transform.GetChild(PlayerPrefs.GetInt("SELECTED_TRAIN") - 1).gameObject.SetActive(true);

                foreach (TrackCart trackCart in _selectedTrain.GetComponentsInChildren<TrackCart>())
                {
                    _selectedTrainCart.Add(trackCart);
                }
            }

            #region Track Initiate

            // The route is chosen before directions are set, so every Track on it starts with a
            // max force of 5 and the direction that matches a forward or reverse journey.
            _selectedTrackRoute = _allJourneyTrackObject[PlayerPrefs.GetInt("SELECTED_JOURNEY") - 1];

            foreach (Track track in _selectedTrackRoute.GetComponentsInChildren<Track>())
            {
                track.acceleration.maxForce = 5.0f;

                if (PlayerPrefs.GetInt("REVERSE_JOURNEY") == 0)
                {
                    track.acceleration.direction = Track.SpeedAndForce.ActDirection.Forward;
                }
                else if (PlayerPrefs.GetInt("REVERSE_JOURNEY") == 1)
                {
                    track.acceleration.direction = Track.SpeedAndForce.ActDirection.Backward;
                }

                _selectedJourneyTracks.Add(track);
            }
            #endregion

            #region All Rigidbody And Speedometer Initiation
            //track cart rigidbody add to check rigidbody speed
            foreach (Rigidbody rigidbody in _selectedTrain.GetComponentsInChildren<Rigidbody>())
            {
                if (rigidbody.name != "TrackCartGuide")
                {
                    _trackCartRigidbody.Add(rigidbody);
                }
            }

            _valueSlider = _mySpeedSlider.value;

            ON = 5; // set ON to off initially
            _BreakON = false;

            // Element 0 of the cart list is taken as the engine; its velocity drives both the
            // braking checks and the speed display.
            _engineRigidbody = _selectedTrainCart[0].GetComponent<Rigidbody>();

            _forwardImage.sprite = _fwdON;
            _reverseImage.sprite = _fwdOFF;

            // Cleared at each scene start so the first speed sign can award XP if the limit is
            // kept until then.
            _speedCheckPointCount = 0;


            _speedLimitDoTween = _speedLimitText.gameObject.GetComponent<DOTweenAnimation>();
            _speedDoTween = _speed.gameObject.GetComponent<DOTweenAnimation>();
            #endregion
        }

        /// <summary>
        /// FixedUpdate function to call all the acceleration formula and function implementation according to  ON Off status for train speed control
        /// </summary>
        void FixedUpdate()
        {
            // Refreshed each physics step, but the decrease branches below read the slider
            // directly.
            _valueSlider = _mySpeedSlider.value;

            EngineMagnitude = _engineRigidbody.velocity.magnitude;
            // Each case changes every Track by the same amount so they stay equal, and tests only
            // element 0. Inside FixedUpdate, Time.deltaTime is the fixed step: with a 0.02 s step
            // and _speedIncreaseRate 2, the target rises 0.04 per step, or 2 per second.
            switch (ON)
            {
                case 1:
                    // Acceleration stops as soon as the target reaches the slider, and never
                    // starts while the slider is at 0.
                    if (_selectedJourneyTracks[0].acceleration.targetSpeed < _valueSlider && _valueSlider > 0)
                    {
                        foreach (Track track in _selectedJourneyTracks)
                        {
                            track.acceleration.targetSpeed += Time.deltaTime * _speedIncreaseRate;
                        }
                    }
                    break;

                case 0:
                    {
                        #region forward non break acceleration

                        // Coasting down: the target falls toward the slider at _speedDecreaseRate,
                        // but is not lowered once it is at or below 0.
                        if (_mySpeedSlider.value < _selectedJourneyTracks[0].acceleration.targetSpeed)
                        {
                            if (_selectedJourneyTracks[0].acceleration.targetSpeed > 0)
                            {
                                foreach (Track track in _selectedJourneyTracks)
                                {
                                    track.acceleration.targetSpeed -= Time.deltaTime * _speedDecreaseRate;
                                }
                            }
                        }
                        #endregion

                        #region backward non break acceleration

                        else if (_selectedJourneyTracks[0].acceleration.targetSpeed < 0)
                        {
                            // With a negative target, brake force grows by 10 per second until it
                            // reaches 10. At a 0.02 s step it passes 8 after about 0.8 s, which is
                            // when the block below re-enables the slider.
                            if (_selectedJourneyTracks[0].brakes.maxForce < 10f)
                            {
                                foreach (Track track in _selectedJourneyTracks)
                                {
                                    track.brakes.maxForce += 10f * Time.deltaTime;

                                }
                            }



                            print("b");
                        }
                        #endregion


                        // While the engine moves faster than the target, each cart gets an
                        // opposing force. The zero check skips this at rest, which matters when
                        // the target is negative and 0 would still count as faster.
                        if (_engineRigidbody.velocity.magnitude > _selectedJourneyTracks[0].acceleration.targetSpeed)
                        {
                            if (_engineRigidbody.velocity.magnitude != 0)
                            {
                                DecreaseVelocity();
                            }
                        }

                        #region add break force to slider
                        // A direction change disables the slider; in this mode it comes back only
                        // once brake force has built past 8.
                        if (_selectedJourneyTracks[0].brakes.maxForce > 8)
                        {
                            _mySpeedSlider.enabled = true;
                        }
                        #endregion
                        break;
                    }
                case 2:
                    {
                        #region forward break acceleration
                        // Mode 2 acts only while the brake is held; PowerBreakbuttonUp switches to
                        // mode 0 on release.
                        if (_BreakON)
                        {
                            // PowerBreakbuttonDown zeroed the slider, so while the target is
                            // positive it falls at _breakDecreaseRate.
                            if (_mySpeedSlider.value < _selectedJourneyTracks[0].acceleration.targetSpeed)
                            {
                                if (_selectedJourneyTracks[0].acceleration.targetSpeed > 0)
                                {
                                    foreach (Track track in _selectedJourneyTracks)
                                    {
                                        track.acceleration.targetSpeed -= Time.deltaTime * _breakDecreaseRate;
                                    }
                                }

                            }
                            #endregion

                            #region backward break acceleration
                            else if (_selectedJourneyTracks[0].acceleration.targetSpeed < 0)
                            {
                                if (_selectedJourneyTracks[0].brakes.maxForce < 10f)
                                {
                                    foreach (Track track in _selectedJourneyTracks)
                                    {
                                        track.brakes.maxForce += 10f * Time.deltaTime;

                                    }
                                }
                            }
                            #endregion


                            // Power braking applies an opposing force of 0.8 times each cart's
                            // velocity, stronger than the 0.5 used when coasting.
                            if (_engineRigidbody.velocity.magnitude > _selectedJourneyTracks[0].acceleration.targetSpeed)
                            {
                                if (_engineRigidbody.velocity.magnitude != 0)
                                {
                                    PowerBreakDecreaseVelocity();
                                }
                            }

                            print("break decrease");
                        }
                    }
                    break;

                case 3:
                    {
                        // Mode 3 follows a direction change, where the slider was set to 0. The
                        // old target is run down at _ReverseDecreaseRate, then brake force builds
                        // once the target is 0 or below.
                        if (_mySpeedSlider.value < _selectedJourneyTracks[0].acceleration.targetSpeed)
                        {
                            if (_selectedJourneyTracks[0].acceleration.targetSpeed > 0)
                            {
                                foreach (Track track in _selectedJourneyTracks)
                                {
                                    track.acceleration.targetSpeed -= Time.deltaTime * _ReverseDecreaseRate;
                                }
                            }
                        }
                        #region forward blocking train app decrease speed
                        else if (_selectedJourneyTracks[0].acceleration.targetSpeed < 0 || _selectedJourneyTracks[0].acceleration.targetSpeed == 0)
                        {
                            if (_selectedJourneyTracks[0].brakes.maxForce < 10f)
                            {
                                foreach (Track track in _selectedJourneyTracks)
                                {
                                    track.brakes.maxForce += 10f * Time.deltaTime;

                                }
                            }
                            #region add break force to slider while reverse
                            // The threshold here is 7 rather than 8, so after a direction change
                            // the slider returns slightly sooner than in mode 0.
                            if (_selectedJourneyTracks[0].brakes.maxForce > 7)
                            {
                                _mySpeedSlider.enabled = true;
                            }

                            #endregion
                        }
                        #endregion


                        // The train is slowed with the same 0.8 opposing force as the power brake.
                        if (_engineRigidbody.velocity.magnitude > _selectedJourneyTracks[0].acceleration.targetSpeed)
                        {
                            if (_engineRigidbody.velocity.magnitude != 0)
                            {
                                PowerBreakDecreaseVelocity();
                            }
                        }

                        print("On reverse pressed");
                    }
                    break;
            }
        }
        /// <summary>
        /// Late Update to display the speed in km/h and check it against the current speed limit.
        /// </summary>
        private void LateUpdate()
        {
            // The display target is three times the engine speed, so an engine speed of 20 gives
            // 60.
            _tempMagnitude = EngineMagnitude * 3f;

            // The displayed value steps by deltaTime × divederInterval × rate each frame. With
            // divederInterval 3 and _speedIncreaseRate 2 it rises 6 per second, three times the 2
            // per second growth of the target speed.
            switch (ON)
            {
                case 1:
                    if (_tempMagnitude > _storeMagnitude)
                    {
                        _storeMagnitude += Time.deltaTime * divederInterval * _speedIncreaseRate;
                    }
                    break;
                case 0:
                    if (_tempMagnitude < _storeMagnitude)
                    {
                        _storeMagnitude -= Time.deltaTime * divederInterval * _speedDecreaseRate;
                    }
                    break;
                case 2:
                    if (_tempMagnitude < _storeMagnitude)
                    {
                        _storeMagnitude -= Time.deltaTime * divederInterval * _breakDecreaseRate;
                    }
                    break;
                case 3:
                    if (_tempMagnitude < _storeMagnitude)
                    {
                        _storeMagnitude -= Time.deltaTime * divederInterval * _ReverseDecreaseRate;
                    }
                    break;
            }

            // A falling step can pass below 0 when the engine is at rest; such values are shown as
            // 0 km/h.
            if (_storeMagnitude > 0)
            {
                // Format "0" rounds for display, while the limit check below truncates. So 80.6
                // shows as 81 but counts as 80, which is not over an 80 limit.
                _speed.text = string.Empty + _storeMagnitude.ToString("0") + " km/h";
            }
            else if (_storeMagnitude <= 0)
            {
                _speed.text = "0 km/h";
            }

            int displayedSpeed = (int)_storeMagnitude;

            // SpeedLimitDefined sets its static limits at start (0 and 80) and at each sign it
            // accepts, so this compares against the most recent sign.
            if (SpeedLimitDefined._currentSpeedLimit < displayedSpeed)
            {
                Debug.Log("Speed out of Limit");
                _speedLimitDoTween.DOPlay();
                _speedDoTween.DOPlay();

                _speedLimitText.color = Color.red;
                _speed.color = Color.red;

                // The count is raised once per stretch between signs. Previous and current limits
                // differ from the first frame, because SpeedLimitDefined starts them at 0 and 80
                // and each sign it accepts changes the current one.
                if (SpeedLimitDefined._previousSpeedLimit != SpeedLimitDefined._currentSpeedLimit && _speedCheckPointCount == 0)
                {
                    _speedCheckPointCount = 1;
                }
            }
            else if (SpeedLimitDefined._currentSpeedLimit >= displayedSpeed)
            {
                // Stops the flashing tweens and turns both texts back to white while the speed is
                // within the limit.
                _speedLimitDoTween.DOPause();
                _speedDoTween.DOPause();

                _speedLimitText.color = Color.white;
                _speed.color = Color.white;
                print("speed under Limit");
            }
        }
        #endregion

        #region Departure Journey UI Button
        /// <summary>
        /// Forward button pressed and set train into forward map track
        /// </summary>
        public void ForwardButton()
        {
            #region forward describing image and speed action

            _forwardImage.sprite = _fwdON;
            _reverseImage.sprite = _fwdOFF;

            #endregion

            // Track directions are relative to the journey. On a forward journey (0) this button
            // restores Forward, and on a reverse journey (1) it restores Backward; nothing changes
            // if the tracks already point that way.
            switch (PlayerPrefs.GetInt("REVERSE_JOURNEY"))
            {
                case 0:
                    if (_selectedJourneyTracks[0].acceleration.direction == Track.SpeedAndForce.ActDirection.Backward)
                    {
                        foreach (Track track in _selectedJourneyTracks)
                        {
                            track.acceleration.direction = Track.SpeedAndForce.ActDirection.Forward;
                        }
                        // The slider is zeroed before ON is set, so mode 3 stands even if a slider
                        // value-change handler set another mode.
                        _mySpeedSlider.value = 0;
                        ON = 3;
                        // The slider stays off until the brakes re-enable it, also after a second
                        // direction change.
                        _mySpeedSlider.enabled = false;
                    }
                    break;

                case 1:
                    if (_selectedJourneyTracks[0].acceleration.direction == Track.SpeedAndForce.ActDirection.Forward)
                    {
                        foreach (Track track in _selectedJourneyTracks)
                        {
                            track.acceleration.direction = Track.SpeedAndForce.ActDirection.Backward;
                        }
                        _mySpeedSlider.value = 0;
                        ON = 3;
                        _mySpeedSlider.enabled = false;
                    }
                    break;
            }

        }
        /// <summary>
        /// Reverse button pressed and set train into backward map track
        /// </summary>
        public void ReverseButton()
        {
            #region reverse describing image and speed action

            _forwardImage.sprite = _fwdOFF;
            _reverseImage.sprite = _fwdON;

            #endregion

            // Mirror of ForwardButton: this points the tracks against the journey, which is
            // Backward on a forward journey and Forward on a reverse one.
            switch (PlayerPrefs.GetInt("REVERSE_JOURNEY"))
            {
                case 1:
                    if (_selectedJourneyTracks[0].acceleration.direction == Track.SpeedAndForce.ActDirection.Backward)
                    {
                        foreach (Track track in _selectedJourneyTracks)
                        {
                            track.acceleration.direction = Track.SpeedAndForce.ActDirection.Forward;
                        }
                        _mySpeedSlider.value = 0;
                        ON = 3;
                        _mySpeedSlider.enabled = false;
                    }
                    break;

                case 0:
                    if (_selectedJourneyTracks[0].acceleration.direction == Track.SpeedAndForce.ActDirection.Forward)
                    {
                        foreach (Track track in _selectedJourneyTracks)
                        {
                            track.acceleration.direction = Track.SpeedAndForce.ActDirection.Backward;
                        }
                        _mySpeedSlider.value = 0;
                        ON = 3;
                        _mySpeedSlider.enabled = false;
                    }
                    break;
            }
        }
        /// <summary>
        /// Decrease train rigidbody velocity according to stop 
        /// </summary>
        public void DecreaseVelocity()
        {
            // The force opposes each cart's own velocity and grows with it, so a cart moving at 10
            // gets a force of 5 against its motion. FixedUpdate calls this every step while the
            // engine is above the target.
            foreach (Rigidbody tracRigidbody in _trackCartRigidbody)
            {
                tracRigidbody.AddForce(-1.0f * tracRigidbody.velocity * 0.5f);
            }
        }
        /// <summary>
        /// Decrease train rigidbody velocity according to break stop 
        /// </summary>
        public void PowerBreakDecreaseVelocity()
        {
            foreach (Rigidbody tracRigidbody in _trackCartRigidbody)
            {
                tracRigidbody.AddForce(-1.0f * tracRigidbody.velocity * 0.8f);
            }
        }

        #endregion

        #region Departure Journery Slider

        /// <summary>
        /// Slider on value change and check it is increasing or decreasing to set according to ON OFF status
        /// </summary>
        public void OnValueChanged()
        {
            // A lower slider value switches to coasting only if the target is already at or above
            // it; if the slider drops but stays above the target, the current mode is kept. Any
            // rise or unchanged value switches to accelerating and releases all brakes.
            if (_lastValueSlider > _mySpeedSlider.value)
            {
                if (_selectedJourneyTracks[0].acceleration.targetSpeed >= _mySpeedSlider.value)
                {
                    ON = 0;
                }
            }
            else if (_mySpeedSlider.value >= _lastValueSlider)
            {
                ON = 1;
                if (_selectedJourneyTracks[0].brakes.maxForce > 0f)
                {
                    foreach (Track track in _selectedJourneyTracks)
                    {
                        track.brakes.maxForce = 0f;
                    }
                }
            }
            // Remembered so the next change can be classed as a rise or a drop.
            _lastValueSlider = _mySpeedSlider.value;
        }

        #endregion

        #region Selected Train Variables

        /// <summary>
        /// Sets the slider range, display ratio and rates from DEFAULT_TRAIN_SELECT. Cases 3 to 5
        /// change only the slider maximum and leave the other fields as they were.
        /// </summary>
        public void MaximumSpeedAccordingToTrainSelection()
        {
            switch (PlayerPrefs.GetInt("DEFAULT_TRAIN_SELECT"))
            {
                case 1:
                    _mySpeedSlider.maxValue = 55;
                    _maxSpeedLimitSelectedTrain = 165;
                    // 165 / 55 = 3, so a full slider corresponds to a displayed 165.
                    divederInterval = _maxSpeedLimitSelectedTrain / _mySpeedSlider.maxValue;
                    _speedIncreaseRate = 2f;
                    _speedDecreaseRate = 4f;
                    _breakDecreaseRate = 5f;
                    _ReverseDecreaseRate = 4.5f;
                    break;
                case 2:
                    _mySpeedSlider.maxValue = 55;
                    _maxSpeedLimitSelectedTrain = 165;
                    divederInterval = _maxSpeedLimitSelectedTrain / _mySpeedSlider.maxValue;
                    _speedIncreaseRate = 2f;
                    _speedDecreaseRate = 4f;
                    _breakDecreaseRate = 5f;
                    _ReverseDecreaseRate = 4.5f;
                    break;
                case 3:
                    _mySpeedSlider.maxValue = 65;
                    break;

                case 4:
                    _mySpeedSlider.maxValue = 70;
                    break;

                case 5:
                    _mySpeedSlider.maxValue = 75;
                    break;
            }
        }

        /// <summary>
        /// Gives trains 1 to 6 the same values; any other SELECTED_TRAIN leaves the fields at their
        /// inspector values. Start calls this before anything reads divederInterval or the rates.
        /// </summary>
        public void MaximumSpeedQuickPlayTrainSelection()
        {
            switch (PlayerPrefs.GetInt("SELECTED_TRAIN"))
            {
                case 1:
                    _mySpeedSlider.maxValue = 55;
                    _maxSpeedLimitSelectedTrain = 165;
                    divederInterval = _maxSpeedLimitSelectedTrain / _mySpeedSlider.maxValue;
                    _speedIncreaseRate = 2f;
                    _speedDecreaseRate = 4f;
                    _breakDecreaseRate = 5f;
                    _ReverseDecreaseRate = 4.5f;
                    break;
                case 2:
                    _mySpeedSlider.maxValue = 55;
                    _maxSpeedLimitSelectedTrain = 165;
                    divederInterval = _maxSpeedLimitSelectedTrain / _mySpeedSlider.maxValue;
                    _speedIncreaseRate = 2f;
                    _speedDecreaseRate = 4f;
                    _breakDecreaseRate = 5f;
                    _ReverseDecreaseRate = 4.5f;
                    break;

                case 3:
                    _mySpeedSlider.maxValue = 55;
                    _maxSpeedLimitSelectedTrain = 165;
                    divederInterval = _maxSpeedLimitSelectedTrain / _mySpeedSlider.maxValue;
                    _speedIncreaseRate = 2f;
                    _speedDecreaseRate = 4f;
                    _breakDecreaseRate = 5f;
                    _ReverseDecreaseRate = 4.5f;
                    break;

                case 4:
                    _mySpeedSlider.maxValue = 55;
                    _maxSpeedLimitSelectedTrain = 165;
                    divederInterval = _maxSpeedLimitSelectedTrain / _mySpeedSlider.maxValue;
                    _speedIncreaseRate = 2f;
                    _speedDecreaseRate = 4f;
                    _breakDecreaseRate = 5f;
                    _ReverseDecreaseRate = 4.5f;
                    break;

                case 5:
                    _mySpeedSlider.maxValue = 55;
                    _maxSpeedLimitSelectedTrain = 165;
                    divederInterval = _maxSpeedLimitSelectedTrain / _mySpeedSlider.maxValue;
                    _speedIncreaseRate = 2f;
                    _speedDecreaseRate = 4f;
                    _breakDecreaseRate = 5f;
                    _ReverseDecreaseRate = 4.5f;
                    break;

                case 6:
                    _mySpeedSlider.maxValue = 55;
                    _maxSpeedLimitSelectedTrain = 165;
                    divederInterval = _maxSpeedLimitSelectedTrain / _mySpeedSlider.maxValue;
                    _speedIncreaseRate = 2f;
                    _speedDecreaseRate = 4f;
                    _breakDecreaseRate = 5f;
                    _ReverseDecreaseRate = 4.5f;
                    break;
            }
        }
        #endregion

        #region Power Break
        /// <summary>
        /// Power Break button down function
        /// </summary>
        public void PowerBreakbuttonDown()
        {
            // Repeated down events do nothing while the brake is held. Zeroing the slider makes
            // mode 2 run the target speed down to 0.
            if (!_BreakON)
            {
                _mySpeedSlider.value = 0;
                ON = 2;
                // Static flag on SoundManager, set while the brake is held and cleared on release.
                SoundManager._playScratch = true;
                _BreakON = true;
            }
        }
        /// <summary>
        /// Power Break button up function
        /// </summary>
        public void PowerBreakbuttonUp()
        {
            if (_BreakON)
            {
                // Release drops to coasting, so any remaining excess speed keeps being shed at the
                // gentler mode 0 rates.
                ON = 0;
                SoundManager._playScratch = false;
                _BreakON = false;
            }
        }
        #endregion
        /// <summary>
        /// Menu button pressed to redirect to scene with index 0
        /// </summary>
        public void Menu()
        {
            // Loads the scene at build index 0.
            SceneManager.LoadScene(0);
        }
    }
}
