/*
 * Keeps the coach-selection screen's five coach buttons in line with saved PlayerPrefs. The int
 * SELECTED_COACH names the chosen coach (1 to 5), and COACH2 to COACH5 hold 1 once that coach is
 * unlocked. Awake paints the chosen button with _trainSELECTED and each other unlocked button with
 * _trainSELECTnoVideo, and hides the unlock-all button once all four flags are set. Each coach
 * handler either starts a rewarded ad for a locked coach or moves the highlight from the previous
 * coach to the new one and saves it. VideoWatchedSuccess sets the unlock flag for the coach named
 * by COACH_SELECT_VIDEO and reruns that coach's handler, and ResetAllTrain clears the saved state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CoachSelection : MonoBehaviour
{
    /// <summary>
    /// One Image per coach button, whose sprite shows its state: _trainSELECTED for the chosen
    /// coach and _trainSELECTnoVideo for an unlocked one. A locked button is never assigned a
    /// sprite here, so it keeps whatever the scene gives it.
    /// </summary>
    public Image _Ac1SELECT;
    public Image _Rajdhani2SELECT;
    public Image _Shatabdi3SELECT;
    public Image _Coal4SELECT;
    public Image _Fuel5SELECT;

    public Sprite _trainSELECT;
    public Sprite _trainSELECTED;
    public Sprite _trainSELECTnoVideo;
    public GameObject _unlockAlltrainButton;
    /// <summary>
    /// Called only for coaches 2 to 5 while their COACHn flag is 0.
    /// </summary>
    public ObvevelUnityAd _UnityAdInstance;

    void Awake()
    {
        //Showing the selected New train for First Time
        if (PlayerPrefs.GetInt("SELECTED_COACH") == 0)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so on a first run coach 1 becomes
            // the default. Storing 1 makes the switch below take case 1.
            _Ac1SELECT.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_COACH", 1);
        }

        // disable unlock all train button 
        if (PlayerPrefs.GetInt("COACH2") == 1 && PlayerPrefs.GetInt("COACH3") == 1 && PlayerPrefs.GetInt("COACH4") == 1 && PlayerPrefs.GetInt("COACH5") == 1)
        {
            // Coach 1 has no lock flag, so only COACH2 to COACH5 are checked. They are read as
            // saved before this scene started.
            _unlockAlltrainButton.SetActive(false);
        }

        // A value outside 1 to 5 matches no case and leaves every sprite as the scene set it.
        switch (PlayerPrefs.GetInt("SELECTED_COACH"))
        {

            // AC train
            case 1:
                _Ac1SELECT.sprite = _trainSELECTED;

                //change all unlock coach except to new Selected AC train
                if (PlayerPrefs.GetInt("COACH3") == 1)
                {
                    // Another coach only gets the unlocked sprite if its COACHn flag equals 1. For
                    // example, with COACH3 = 1 and COACH4 = 0, Shatabdi shows _trainSELECTnoVideo
                    // while Coal keeps its scene sprite.
                    _Shatabdi3SELECT.sprite = _trainSELECTnoVideo;
                }
               
                if (PlayerPrefs.GetInt("COACH4") == 1)
                {
                    _Coal4SELECT.sprite = _trainSELECTnoVideo;
                }
               
                if (PlayerPrefs.GetInt("COACH2") == 1)
                {
                    _Rajdhani2SELECT.sprite = _trainSELECTnoVideo;
                }
                
                if (PlayerPrefs.GetInt("COACH5") == 1)
                {
                    _Fuel5SELECT.sprite = _trainSELECTnoVideo;
                }
                break;


            case 2:
                _Rajdhani2SELECT.sprite = _trainSELECTED;

                if (PlayerPrefs.GetInt("COACH3") == 1)
                {
                    _Shatabdi3SELECT.sprite = _trainSELECTnoVideo;
                }
              
                if (PlayerPrefs.GetInt("COACH4") == 1)
                {
                    _Coal4SELECT.sprite = _trainSELECTnoVideo;
                }
             
                if (PlayerPrefs.GetInt("COACH5") == 1)
                {
                    _Fuel5SELECT.sprite = _trainSELECTnoVideo;
                }

                // Coach 1 is set to the unlocked sprite with no flag test, because it needs no
                // unlock. Cases 3 to 5 do the same.
                _Ac1SELECT.sprite = _trainSELECTnoVideo;

                break;

            case 3:
                _Shatabdi3SELECT.sprite = _trainSELECTED;

                if (PlayerPrefs.GetInt("COACH2") == 1)
                {
                    _Rajdhani2SELECT.sprite = _trainSELECTnoVideo;
                }
               
                if (PlayerPrefs.GetInt("COACH4") == 1)
                {
                    _Coal4SELECT.sprite = _trainSELECTnoVideo;
                }
                
                if (PlayerPrefs.GetInt("COACH5") == 1)
                {
                    _Fuel5SELECT.sprite = _trainSELECTnoVideo;
                }
                
                _Ac1SELECT.sprite = _trainSELECTnoVideo;
                break;

            case 4:
                _Coal4SELECT.sprite = _trainSELECTED;


                if (PlayerPrefs.GetInt("COACH3") == 1)
                {
                    _Shatabdi3SELECT.sprite = _trainSELECTnoVideo;
                }
              
                if (PlayerPrefs.GetInt("COACH2") == 1)
                {
                    _Rajdhani2SELECT.sprite = _trainSELECTnoVideo;
                }
               
                if (PlayerPrefs.GetInt("COACH5") == 1)
                {
                    _Fuel5SELECT.sprite = _trainSELECTnoVideo;
                }
                
                _Ac1SELECT.sprite = _trainSELECTnoVideo;
                break;

            case 5:
                _Fuel5SELECT.sprite = _trainSELECTED;

                if (PlayerPrefs.GetInt("COACH3") == 1)
                {
                    _Shatabdi3SELECT.sprite = _trainSELECTnoVideo;
                }
                
                if (PlayerPrefs.GetInt("COACH2") == 1)
                {
                    _Rajdhani2SELECT.sprite = _trainSELECTnoVideo;
                }
               
                if (PlayerPrefs.GetInt("COACH4") == 1)
                {
                    _Coal4SELECT.sprite = _trainSELECTnoVideo;
                }
                
                _Ac1SELECT.sprite = _trainSELECTnoVideo;
                break;
        }
    }

    /// <summary>
    /// Coach 1 has no lock check, so this only moves the highlight. It does nothing if coach 1 is
    /// already selected.
    /// </summary>
    public void AcCoach1()
    {
        // The else-if chain resets just the one previously selected button. If SELECTED_COACH is
        // 0, as after ResetAllTrain, no branch matches, so only the new highlight and the saved
        // value change.
        if (PlayerPrefs.GetInt("SELECTED_COACH") != 1)
        {
            //die previous checked coach
            if (PlayerPrefs.GetInt("SELECTED_COACH") == 2)
            {
                _Rajdhani2SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_COACH") == 3)
            {
                _Shatabdi3SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_COACH") == 4)
            {
                _Coal4SELECT.sprite = _trainSELECTnoVideo;
            }

            else if (PlayerPrefs.GetInt("SELECTED_COACH") == 5)
            {
                _Fuel5SELECT.sprite = _trainSELECTnoVideo;
            }

            //making current coach select
            _Ac1SELECT.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_COACH", 1);
        }
    }
    /// <summary>
    /// There are three outcomes. A locked coach that isn't selected starts an ad. An unlocked coach
    /// moves the highlight unless it is already chosen. A coach that is selected while COACH2 is 0
    /// falls through both branches and nothing happens.
    /// </summary>
    public void RajhdhaniCoach2()
    {
        if (PlayerPrefs.GetInt("SELECTED_COACH") != 2 && PlayerPrefs.GetInt("COACH2") == 0)
        {
            // Stores 7 under REWARD_VIDEO before the ad starts. The other coach handlers use 8, 9
            // and 10.
            PlayerPrefs.SetInt("REWARD_VIDEO", 7);
            _UnityAdInstance.ShowRewardedAd();
        }
        else if (PlayerPrefs.GetInt("COACH2") == 1)
        {
            // Pressing the coach that is already selected changes nothing.
            if (PlayerPrefs.GetInt("SELECTED_COACH") != 2)
            {
                //Die previous checked coach
                if (PlayerPrefs.GetInt("SELECTED_COACH") == 1)
                {
                    _Ac1SELECT.sprite = _trainSELECTnoVideo;
                }
                else if (PlayerPrefs.GetInt("SELECTED_COACH") == 3)
                {
                    _Shatabdi3SELECT.sprite = _trainSELECTnoVideo;
                }
                else if (PlayerPrefs.GetInt("SELECTED_COACH") == 4)
                {
                    _Coal4SELECT.sprite = _trainSELECTnoVideo;
                }
                else if (PlayerPrefs.GetInt("SELECTED_COACH") == 5)
                {
                    _Fuel5SELECT.sprite = _trainSELECTnoVideo;
                }

                //making current coach select
                _Rajdhani2SELECT.sprite = _trainSELECTED;
                // Saving 2 here makes the next Awake redraw coach 2 as selected.
                PlayerPrefs.SetInt("SELECTED_COACH", 2);
            }
        }

    }
    /// <summary>
    /// Same flow as RajhdhaniCoach2, for coach 3 with the COACH3 flag and REWARD_VIDEO code 8.
    /// </summary>
    public void ShatabdiCoach3()
    {
        if (PlayerPrefs.GetInt("SELECTED_COACH") != 3 && PlayerPrefs.GetInt("COACH3") == 0)
        {
            PlayerPrefs.SetInt("REWARD_VIDEO", 8);
            _UnityAdInstance.ShowRewardedAd();
        }
        else if (PlayerPrefs.GetInt("COACH3") == 1)
        {
            if (PlayerPrefs.GetInt("SELECTED_COACH") != 3)
            {
                //Die previous checked coach
                if (PlayerPrefs.GetInt("SELECTED_COACH") == 1)
                {
                    _Ac1SELECT.sprite = _trainSELECTnoVideo;
                }
                else if (PlayerPrefs.GetInt("SELECTED_COACH") == 2)
                {
                    _Rajdhani2SELECT.sprite = _trainSELECTnoVideo;
                }
                else if (PlayerPrefs.GetInt("SELECTED_COACH") == 4)
                {
                    _Coal4SELECT.sprite = _trainSELECTnoVideo;
                }
                else if (PlayerPrefs.GetInt("SELECTED_COACH") == 5)
                {
                    _Fuel5SELECT.sprite = _trainSELECTnoVideo;
                }

                //making current coach select
                _Shatabdi3SELECT.sprite = _trainSELECTED;
                PlayerPrefs.SetInt("SELECTED_COACH", 3);
            }
        }

    }
    /// <summary>
    /// Same flow for coach 4, using the COACH4 flag and REWARD_VIDEO code 9.
    /// </summary>
    public void CoalCoach4()
    {
        if (PlayerPrefs.GetInt("SELECTED_COACH") != 4 && PlayerPrefs.GetInt("COACH4") == 0)
        {
            PlayerPrefs.SetInt("REWARD_VIDEO", 9);
            _UnityAdInstance.ShowRewardedAd();
        }
        else if (PlayerPrefs.GetInt("COACH4") == 1)
        {
            if (PlayerPrefs.GetInt("SELECTED_COACH") != 4)
            {
                //Die previous checked coach
                if (PlayerPrefs.GetInt("SELECTED_COACH") == 1)
                {
                    _Ac1SELECT.sprite = _trainSELECTnoVideo;
                }
                else if (PlayerPrefs.GetInt("SELECTED_COACH") == 3)
                {
                    _Shatabdi3SELECT.sprite = _trainSELECTnoVideo;
                }
                else if (PlayerPrefs.GetInt("SELECTED_COACH") == 2)
                {
                    _Rajdhani2SELECT.sprite = _trainSELECTnoVideo;
                }
                else if (PlayerPrefs.GetInt("SELECTED_COACH") == 5)
                {
                    _Fuel5SELECT.sprite = _trainSELECTnoVideo;
                }

                //making current coach select
                _Coal4SELECT.sprite = _trainSELECTED;
                PlayerPrefs.SetInt("SELECTED_COACH", 4);
            }
        }
    }
    /// <summary>
    /// Same flow for coach 5, using the COACH5 flag and REWARD_VIDEO code 10.
    /// </summary>
    public void FuelCoach5()
    {
        if (PlayerPrefs.GetInt("SELECTED_COACH") != 5 && PlayerPrefs.GetInt("COACH5") == 0)
        {
            PlayerPrefs.SetInt("REWARD_VIDEO", 10);
            _UnityAdInstance.ShowRewardedAd();
        }
        else if (PlayerPrefs.GetInt("COACH5") == 1)
        {
            if (PlayerPrefs.GetInt("SELECTED_COACH") != 5)
            {
                //Die previous checked coach
                if (PlayerPrefs.GetInt("SELECTED_COACH") == 1)
                {
                    _Ac1SELECT.sprite = _trainSELECTnoVideo;
                }
                else if (PlayerPrefs.GetInt("SELECTED_COACH") == 3)
                {
                    _Shatabdi3SELECT.sprite = _trainSELECTnoVideo;
                }
                else if (PlayerPrefs.GetInt("SELECTED_COACH") == 2)
                {
                    _Rajdhani2SELECT.sprite = _trainSELECTnoVideo;
                }
                else if (PlayerPrefs.GetInt("SELECTED_COACH") == 4)
                {
                    _Coal4SELECT.sprite = _trainSELECTnoVideo;
                }

                //making current coach select
                _Fuel5SELECT.sprite = _trainSELECTED;
                PlayerPrefs.SetInt("SELECTED_COACH", 5);
            }
        }
    }
    /// <summary>
    /// Only the saved values are written, and no sprite or button changes on screen. The next Awake
    /// sees SELECTED_COACH as 0, selects coach 1 again, and shows the unlock-all button.
    /// </summary>
    public void ResetAllTrain()
    {
        PlayerPrefs.SetInt("SELECTED_COACH", 0);   //Ac
        PlayerPrefs.SetInt("COACH2", 0);
        PlayerPrefs.SetInt("COACH3", 0);
        PlayerPrefs.SetInt("COACH4", 0);
        PlayerPrefs.SetInt("COACH5", 0);
    }
    /// <summary>
    /// Each case sets the unlock flag before calling the handler, so the handler sees COACHn = 1
    /// and takes its select branch. Calling the handler first would start another ad instead. For
    /// example, with COACH_SELECT_VIDEO at 3, COACH3 becomes 1, and ShatabdiCoach3 resets the
    /// previous button, highlights Shatabdi and saves 3.
    /// </summary>
    public void VideoWatchedSuccess()
    {
        switch (PlayerPrefs.GetInt("COACH_SELECT_VIDEO"))
        {
            case (1):
                // Case 1 only writes COACH1 and does not call AcCoach1, so the highlight stays as
                // it is.
                PlayerPrefs.SetInt("COACH1", 1);
                break;

            case (2):
                PlayerPrefs.SetInt("COACH2", 1);
                RajhdhaniCoach2();
                break;

            case (3):
                PlayerPrefs.SetInt("COACH3", 1);
                ShatabdiCoach3();
                break;

            case (4):
                PlayerPrefs.SetInt("COACH4", 1);
                CoalCoach4();
                break;

            case (5):
                PlayerPrefs.SetInt("COACH5", 1);
                FuelCoach5();
                break;
        }
    }

 


}
