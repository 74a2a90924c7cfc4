/*
 * Drives a four-train shop screen that uses the same SELECTED_TRAIN and TRAIN2 to TRAIN4
 * PlayerPrefs keys as TrainSelection. Awake draws the buttons from those keys and hides the cash
 * icon of each unlocked train. The Train1 to Train4 handlers switch the selection when a train is
 * unlocked. For a locked train, Train2 only logs, while Train3 and Train4 set their unlock flag
 * directly, so a second call selects them.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainShop : MonoBehaviour
{

    public int _train2Price, _train3Price, _train4Price;
    /// <summary>
    /// _trainSELECTED marks the chosen train and _trainSELECT an unlocked train that is not chosen.
    /// Locked trains keep their editor sprite.
    /// </summary>
    public Image _train1BUY, _train2BUY, _train3BUY, _train4BUY;
    public Sprite _trainSELECT, _trainSELECTED;
    /// <summary>
    /// Price icons, hidden in Awake for each train whose flag is 1.
    /// </summary>
    public GameObject _train2CashImg, _train3CashImg, _train4CashImg;

    public GameObject _storepanel, _garagePanel, _allTrain;

    public Text _totalCoins;

    public GameObject _unlockAlltrainButton;


    private void Awake()
    {
        // A missing SELECTED_TRAIN key reads as 0, so the shop also defaults the selection to
        // train 1.
        if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 0)
        {
            _train1BUY.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_TRAIN", 1);
        }

        // Only TRAIN2 to TRAIN4 are checked here, whereas the six-train screen also requires
        // TRAIN5 and TRAIN6.
        if (PlayerPrefs.GetInt("TRAIN2") == 1 && PlayerPrefs.GetInt("TRAIN3") == 1 && PlayerPrefs.GetInt("TRAIN4") == 1)
        {
            _unlockAlltrainButton.SetActive(false);
        }


        // The selected train gets _trainSELECTED and the other unlocked trains get _trainSELECT.
        // SELECTED_TRAIN values 5 and 6, which TrainSelection can store, match no case, so every
        // button keeps its editor sprite.
        switch (PlayerPrefs.GetInt("SELECTED_TRAIN"))
        {
            case 1:
                _train1BUY.sprite = _trainSELECTED;

                if (PlayerPrefs.GetInt("TRAIN3") == 1)
                {
                    _train3BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN4") == 1)
                {
                    _train4BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN2") == 1)
                {
                    _train2BUY.sprite = _trainSELECT;
                }

                break;

            case 2:
                _train2BUY.sprite = _trainSELECTED;

                if (PlayerPrefs.GetInt("TRAIN3") == 1)
                {
                    _train3BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN4") == 1)
                {
                    _train4BUY.sprite = _trainSELECT;
                }

                _train1BUY.sprite = _trainSELECT;

                break;

            case 3:
                _train3BUY.sprite = _trainSELECTED;

                if (PlayerPrefs.GetInt("TRAIN2") == 1)
                {
                    _train2BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN4") == 1)
                {
                    _train4BUY.sprite = _trainSELECT;
                }

                _train1BUY.sprite = _trainSELECT;

                break;

            case 4:
                _train4BUY.sprite = _trainSELECTED;

                if (PlayerPrefs.GetInt("TRAIN3") == 1)
                {
                    _train3BUY.sprite = _trainSELECT;
                }
                if (PlayerPrefs.GetInt("TRAIN2") == 1)
                {
                    _train2BUY.sprite = _trainSELECT;
                }
                _train1BUY.sprite = _trainSELECT;

                break;
        }
        // Cash icons are hidden only here, so a train unlocked later by Train3 or Train4 keeps its
        // icon until Awake runs again.
        if (PlayerPrefs.GetInt("TRAIN2") == 1)
        {
            _train2CashImg.SetActive(false);
        }
        if (PlayerPrefs.GetInt("TRAIN3") == 1)
        {
            _train3CashImg.SetActive(false);
        }
        if (PlayerPrefs.GetInt("TRAIN4") == 1)
        {
            _train4CashImg.SetActive(false);
        }
    }

    /// <summary>
    /// Clears the old selection's sprite only when that selection is 2, 3 or 4, then marks train 1.
    /// From a stored 5 or 6, no other sprite changes.
    /// </summary>
    public void Train1()
    {
        if (PlayerPrefs.GetInt("SELECTED_TRAIN") != 1)
        {
            if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
            {
                _train2BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
            {
                _train3BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
            {
                _train4BUY.sprite = _trainSELECT;
            }
            _train1BUY.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_TRAIN", 1);
            Debug.Log("Train 1 Selected");
        }
    }

    public void Train2()
    {
        if (PlayerPrefs.GetInt("SELECTED_TRAIN") != 2 && PlayerPrefs.GetInt("TRAIN2") == 0)
        {
            // For locked train 2 this only logs; no flag or selection changes.
            print("playe Video ad");
        } else if (PlayerPrefs.GetInt("TRAIN2") == 1 && PlayerPrefs.GetInt("SELECTED_TRAIN") != 2)
        {
            if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
            {
                _train1BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
            {
                _train3BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
            {
                _train4BUY.sprite = _trainSELECT;
            }
            _train2BUY.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_TRAIN", 2);
        }
    }

    public void Train3()
    {
        // A locked, unselected train 3 gets its flag set to 1 without being selected. The next
        // call takes the branch below and selects it.
        if (PlayerPrefs.GetInt("SELECTED_TRAIN") != 3 && PlayerPrefs.GetInt("TRAIN3") == 0)
        {

            PlayerPrefs.SetInt("TRAIN3", 1);
        }
        else if (PlayerPrefs.GetInt("TRAIN3") == 1 && PlayerPrefs.GetInt("SELECTED_TRAIN") != 3)
        {
            if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
            {
                _train1BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
            {
                _train2BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
            {
                _train4BUY.sprite = _trainSELECT;
            }
            _train3BUY.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_TRAIN", 3);
        }
    }

    public void Train4()
    {
        // Same as Train3 for train 4: the first call on a locked train unlocks it, and a second
        // call selects it.
        if (PlayerPrefs.GetInt("SELECTED_TRAIN") != 4 && PlayerPrefs.GetInt("TRAIN4") == 0)
        {

            PlayerPrefs.SetInt("TRAIN4", 1);
        }
        else if (PlayerPrefs.GetInt("TRAIN4") == 1 && PlayerPrefs.GetInt("SELECTED_TRAIN") != 4)
        {
            if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
            {
                _train1BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
            {
                _train3BUY.sprite = _trainSELECT;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
            {
                _train2BUY.sprite = _trainSELECT;
            }
            _train4BUY.sprite = _trainSELECTED;
            PlayerPrefs.SetInt("SELECTED_TRAIN", 4);
        }
    }
}
