/*
 * Drives a six-train selection screen whose state lives in PlayerPrefs: SELECTED_TRAIN holds the
 * chosen train number (1 to 6, with 0 read as none yet) and TRAIN2 to TRAIN6 hold unlock flags,
 * where 1 means unlocked. Awake rebuilds the button sprites from those keys. Each Train1 to Train6
 * handler either switches the selection or, for a locked train, stores its number under
 * REWARD_VIDEO and starts a rewarded ad. VideoWatchedSuccess unlocks a train and then selects it.
 * Train 1 is never checked against an unlock flag, so it is treated as always available.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainSelection : MonoBehaviour
{
    /// <summary>
    /// Each train has one button image. It shows _trainSELECTED when that train is chosen and
    /// _trainSELECTnoVideo when it is unlocked but not chosen. While the train is locked, the image
    /// keeps its editor-assigned sprite.
    /// </summary>
    public Image _train1SELECT, _train2SELECT, _train3SELECT, _train4SELECT, _train5SELECT , _train6SELECT;
    public Sprite _trainSELECT, _trainSELECTED, _trainSELECTnoVideo;
    /// <summary>
    /// Hidden in Awake once TRAIN2 through TRAIN6 all equal 1.
    /// </summary>
    public GameObject _unlockAlltrainButton;
    /// <summary>
    /// Asked to show a rewarded ad when a locked, unselected train's button is used.
    /// </summary>
    public ObvevelUnityAd _UnityAdInstance;



    /// <summary>
    /// Runs once on load and sets the button sprites from saved state. Later, the handlers change
    /// only the old and the new selection's sprites.
    /// </summary>
    private void Awake()
    {
        // GetInt returns 0 for a missing key. A first run, or a run after ResetAllTrain, therefore
        // lands here and defaults the selection to train 1 before the switch reads it.
        if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 0)
        {
            _train1SELECT.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_TRAIN", 1);
        }

        // All five flags must be exactly 1. Any flag still at 0 keeps the unlock-all button
        // visible.
        if (PlayerPrefs.GetInt("TRAIN2") == 1 && PlayerPrefs.GetInt("TRAIN3") == 1 && PlayerPrefs.GetInt("TRAIN4") == 1 && PlayerPrefs.GetInt("TRAIN5") == 1 && PlayerPrefs.GetInt("TRAIN6") == 1)
        {
            _unlockAlltrainButton.SetActive(false);
        }


        // Each case marks the selected train, then gives every other unlocked train the unselected
        // sprite; trains whose flag is not 1 are left untouched. Example: with SELECTED_TRAIN 3,
        // TRAIN2 = 1 and TRAIN5 = 0, train 3 gets the selected sprite, trains 1 and 2 the
        // unselected one, and train 5 keeps its editor sprite. A value outside 1 to 6 matches no
        // case and changes nothing.
        switch (PlayerPrefs.GetInt("SELECTED_TRAIN"))
        {
            case 1:
                // Already set if the default branch above ran; repeated for a saved value of 1.
                _train1SELECT.sprite = _trainSELECTED; 

                if (PlayerPrefs.GetInt("TRAIN3") == 1)
                {
                    _train3SELECT.sprite = _trainSELECTnoVideo; 
                }
                if (PlayerPrefs.GetInt("TRAIN4") == 1)
                {
                    _train4SELECT.sprite = _trainSELECTnoVideo; 
                }
                if (PlayerPrefs.GetInt("TRAIN2") == 1)
                {
                    _train2SELECT.sprite = _trainSELECTnoVideo; 
                }
                if (PlayerPrefs.GetInt("TRAIN5") == 1)
                {
                    _train5SELECT.sprite = _trainSELECTnoVideo; 
                }
                if (PlayerPrefs.GetInt("TRAIN6") == 1)
                {
                    _train6SELECT.sprite = _trainSELECTnoVideo; 
                }

                break;

            case 2:
                _train2SELECT.sprite = _trainSELECTED;

                if (PlayerPrefs.GetInt("TRAIN3") == 1)
                {
                    _train3SELECT.sprite = _trainSELECTnoVideo; 
                }
                if (PlayerPrefs.GetInt("TRAIN4") == 1)
                {
                    _train4SELECT.sprite = _trainSELECTnoVideo; 
                }
                if (PlayerPrefs.GetInt("TRAIN5") == 1)
                {
                    _train5SELECT.sprite = _trainSELECTnoVideo; 
                }

                if (PlayerPrefs.GetInt("TRAIN6") == 1)
                {
                    _train6SELECT.sprite = _trainSELECTnoVideo; 
                }

                // Train 1 has no unlock check, so it always gets the unselected sprite when
                // another train is chosen.
                _train1SELECT.sprite = _trainSELECTnoVideo;

                break;

            case 3:
                _train3SELECT.sprite = _trainSELECTED;

                if (PlayerPrefs.GetInt("TRAIN2") == 1)
                {
                    _train2SELECT.sprite = _trainSELECTnoVideo; 
                }

                if (PlayerPrefs.GetInt("TRAIN4") == 1)
                {
                    _train4SELECT.sprite = _trainSELECTnoVideo;  
                }

                if (PlayerPrefs.GetInt("TRAIN5") == 1)
                {
                    _train5SELECT.sprite = _trainSELECTnoVideo; 
                }
                if (PlayerPrefs.GetInt("TRAIN6") == 1)
                {
                    _train6SELECT.sprite = _trainSELECTnoVideo; 
                }

                _train1SELECT.sprite = _trainSELECTnoVideo;

                break;

            case 4:
                _train4SELECT.sprite = _trainSELECTED;

                if (PlayerPrefs.GetInt("TRAIN3") == 1)
                {
                    _train3SELECT.sprite = _trainSELECTnoVideo; 
                }

                if (PlayerPrefs.GetInt("TRAIN2") == 1)
                {
                    _train2SELECT.sprite = _trainSELECTnoVideo;
                }

                if (PlayerPrefs.GetInt("TRAIN5") == 1)
                {
                    _train5SELECT.sprite = _trainSELECTnoVideo; 
                }

                if (PlayerPrefs.GetInt("TRAIN6") == 1)
                {
                    _train6SELECT.sprite = _trainSELECTnoVideo; 
                }

                _train1SELECT.sprite = _trainSELECTnoVideo;

                break;
            case 5:

                _train5SELECT.sprite = _trainSELECTED;

                if (PlayerPrefs.GetInt("TRAIN3") == 1)
                {
                    _train3SELECT.sprite = _trainSELECTnoVideo;
                }

                if (PlayerPrefs.GetInt("TRAIN2") == 1)
                {
                    _train2SELECT.sprite = _trainSELECTnoVideo;
                }

                if (PlayerPrefs.GetInt("TRAIN4") == 1)
                {
                    _train4SELECT.sprite = _trainSELECTnoVideo;
                }


                if (PlayerPrefs.GetInt("TRAIN6") == 1)
                {
                    _train6SELECT.sprite = _trainSELECTnoVideo;
                }


                _train1SELECT.sprite = _trainSELECTnoVideo;


                break;

            case 6:

                _train6SELECT.sprite = _trainSELECTED;

                if (PlayerPrefs.GetInt("TRAIN3") == 1)
                {
                    _train3SELECT.sprite = _trainSELECTnoVideo;
                }

                if (PlayerPrefs.GetInt("TRAIN2") == 1)
                {
                    _train2SELECT.sprite = _trainSELECTnoVideo;
                }

                if (PlayerPrefs.GetInt("TRAIN4") == 1)
                {
                    _train4SELECT.sprite = _trainSELECTnoVideo;
                }

                if (PlayerPrefs.GetInt("TRAIN5") == 1)
                {
                    _train5SELECT.sprite = _trainSELECTnoVideo; 
                }

                _train1SELECT.sprite = _trainSELECTnoVideo;

                break;
        }

    }

    /// <summary>
    /// Switches the selection to train 1 unless it is already selected. Only the previously
    /// selected train's sprite is reset, so the other buttons keep what Awake gave them. A stored 0
    /// clears no sprite.
    /// </summary>
    public void Train1()
    {
        if (PlayerPrefs.GetInt("SELECTED_TRAIN") != 1)
        {
            if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
            {
                _train2SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
            {
                _train3SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
            {
                _train4SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 5)
            {
                _train5SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 6)
            {
                _train6SELECT.sprite = _trainSELECTnoVideo;
            }

            _train1SELECT.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_TRAIN", 1);
        }
    }

    /// <summary>
    /// Has three outcomes. A locked, unselected train requests a rewarded ad, and an unlocked,
    /// unselected train becomes the selection. If train 2 is already selected, nothing happens, and
    /// the same is true for a TRAIN2 value other than 0 or 1.
    /// </summary>
    public void Train2()
    {
        if (PlayerPrefs.GetInt("SELECTED_TRAIN") != 2 && PlayerPrefs.GetInt("TRAIN2") == 0)
        {
            print("one Train 2");
            // The train number is saved before ShowRewardedAd is called, so it is already stored
            // when the ad starts.
            PlayerPrefs.SetInt("REWARD_VIDEO", 2);
            _UnityAdInstance.ShowRewardedAd();
        } 
        else if (PlayerPrefs.GetInt("TRAIN2") == 1 && PlayerPrefs.GetInt("SELECTED_TRAIN") != 2)
        {
            // This chain clears only the sprite of the train SELECTED_TRAIN currently names,
            // before train 2 takes the selected sprite.
            if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
            {
                _train1SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
            {
                _train3SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
            {
                _train4SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 5)
            {
                _train5SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 6)
            {
                _train6SELECT.sprite = _trainSELECTnoVideo;
            }
            _train2SELECT.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_TRAIN", 2);
        }
    }

    /// <summary>
    /// Same three-way logic as Train2, keyed on TRAIN3 and train number 3.
    /// </summary>
    public void Train3()
    {
        if (PlayerPrefs.GetInt("SELECTED_TRAIN") != 3 && PlayerPrefs.GetInt("TRAIN3") == 0)
        {
            PlayerPrefs.SetInt("REWARD_VIDEO", 3);
            _UnityAdInstance.ShowRewardedAd();
        }
        else if (PlayerPrefs.GetInt("TRAIN3") == 1 && PlayerPrefs.GetInt("SELECTED_TRAIN") != 3)
        {
            if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
            {
                _train1SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
            {
                _train2SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
            {
                _train4SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 5)
            {
                _train5SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 6)
            {
                _train6SELECT.sprite = _trainSELECTnoVideo;
            }
            _train3SELECT.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_TRAIN", 3);
        }
    }

    /// <summary>
    /// Same three-way logic as Train2, keyed on TRAIN4 and train number 4.
    /// </summary>
    public void Train4()
    {
        if (PlayerPrefs.GetInt("SELECTED_TRAIN") != 4 && PlayerPrefs.GetInt("TRAIN4") == 0)
        {
            PlayerPrefs.SetInt("REWARD_VIDEO", 4);
            _UnityAdInstance.ShowRewardedAd();
        }
        else if (PlayerPrefs.GetInt("TRAIN4") == 1 && PlayerPrefs.GetInt("SELECTED_TRAIN") != 4)
        {
            if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
            {
                _train1SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
            {
                _train3SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
            {
                _train2SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 5)
            {
                _train5SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 6)
            {
                _train6SELECT.sprite = _trainSELECTnoVideo;
            }
            _train4SELECT.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_TRAIN", 4);
        }
    }
    /// <summary>
    /// Same three-way logic as Train2, keyed on TRAIN5 and train number 5.
    /// </summary>
    public void Train5()
    {
        if (PlayerPrefs.GetInt("SELECTED_TRAIN") != 5 && PlayerPrefs.GetInt("TRAIN5") == 0)
        {
            PlayerPrefs.SetInt("REWARD_VIDEO", 5);
            _UnityAdInstance.ShowRewardedAd();
        }
        else if (PlayerPrefs.GetInt("TRAIN5") == 1 && PlayerPrefs.GetInt("SELECTED_TRAIN") != 5)
        {
            if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
            {
                _train1SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
            {
                _train3SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
            {
                _train2SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
            {
                _train4SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 6)
            {
                _train6SELECT.sprite = _trainSELECTnoVideo;
            }
            _train5SELECT.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_TRAIN", 5);
        }
    }

    /// <summary>
    /// Same three-way logic as Train2, keyed on TRAIN6 and train number 6.
    /// </summary>
    public void Train6()
    {
        if (PlayerPrefs.GetInt("SELECTED_TRAIN") != 6 && PlayerPrefs.GetInt("TRAIN6") == 0)
        {
            PlayerPrefs.SetInt("REWARD_VIDEO", 6);
            _UnityAdInstance.ShowRewardedAd();
        }
        else if (PlayerPrefs.GetInt("TRAIN6") == 1 && PlayerPrefs.GetInt("SELECTED_TRAIN") != 6)
        {
            if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
            {
                _train1SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
            {
                _train3SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
            {
                _train2SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
            {
                _train4SELECT.sprite = _trainSELECTnoVideo;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 5)
            {
                _train5SELECT.sprite = _trainSELECTnoVideo;
            }
            _train6SELECT.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_TRAIN", 6);
        }
    }

    /// <summary>
    /// Writes 0 to the selection and to the TRAIN2 to TRAIN6 flags. Sprites on screen are not
    /// touched, so the reset appears only after Awake runs again, which then reselects train 1.
    /// </summary>
    public void ResetAllTrain()
    {
        PlayerPrefs.SetInt("SELECTED_TRAIN", 0);
        PlayerPrefs.SetInt("TRAIN2", 0);
        PlayerPrefs.SetInt("TRAIN3", 0);
        PlayerPrefs.SetInt("TRAIN4", 0);
        PlayerPrefs.SetInt("TRAIN5", 0);
        PlayerPrefs.SetInt("TRAIN6", 0);
    }


    /// <summary>
    /// Unlocks a train after a rewarded ad and selects it at once. The flag must be written before
    /// the matching TrainN call, because that handler then sees the train as unlocked and selects
    /// it instead of requesting another ad. Example: with TRAIN_SELECT_VIDEO = 4 and train 1
    /// selected, TRAIN4 becomes 1. Train4 then gives train 1 the unselected sprite and train 4 the
    /// selected one, and stores 4 in SELECTED_TRAIN.
    /// </summary>
    public void VideoWatchedSuccess()
    {
        // The train number comes from TRAIN_SELECT_VIDEO; values outside 1 to 6 do nothing.
        switch (PlayerPrefs.GetInt("TRAIN_SELECT_VIDEO"))
        {
            case 1:
                // Train 1 is only flagged here, not selected, and TRAIN1 is not read elsewhere in
                // this class.
                PlayerPrefs.SetInt("TRAIN1", 1);
                break;
            case 2:
                PlayerPrefs.SetInt("TRAIN2", 1);
                Train2();
                break;
            case 3:
                PlayerPrefs.SetInt("TRAIN3", 1);
                Train3();
                break;
            case 4:
                PlayerPrefs.SetInt("TRAIN4", 1);
                Train4();
                break;
            case 5:
                PlayerPrefs.SetInt("TRAIN5", 1);
                Train5();
                break;
            case 6:
                PlayerPrefs.SetInt("TRAIN6", 1);
                Train6();
                break;
        }
    }
}
