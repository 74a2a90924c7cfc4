/*
 * Places the chosen train at the start of the chosen journey before the scene begins. Awake reads
 * the saved coach and journey numbers, and TrainPositionAndRotation activates that train and picks
 * a hard-coded start position and heading for the journey. setPositionAndRotation moves the train
 * there and calls DefaultTrackSelect, which activates the chosen engine child and points each
 * TrackCart at the journey's starting Track, marking carts reversed on a reverse journey. Running
 * in Awake puts this ahead of any Start method, including SpeedController's, which reads the same
 * saved values.
 */
using System.Collections.Generic;
using UnityEngine;
namespace ZenFulcrum.Track
{
    /// <summary>
    /// Script to place the selected train at the start of the selected journey
    /// </summary>
    public class TrainGeneration : MonoBehaviour {

        public List<GameObject> _allTrainList;          
        public List<GameObject> _allQuickPlayTrainList; 
        /// <summary>
        /// Indexed by SELECTED_JOURNEY minus one to give the Track the carts start on.
        /// </summary>
        public List<Track> _CurrentTrackList;          

        public GameObject _generatedTrain;              
        public Track _defaultTrack;                    

        /// <summary>
        /// Zero-based index into _allQuickPlayTrainList, taken from the 1-based saved coach number.
        /// </summary>
        int selected_train_No;                          

        private void Awake()
        {         
            // A QUICK_PLAY value other than 0 or 1 leaves the index at its default of 0, the first
            // train.
            if (PlayerPrefs.GetInt("QUICK_PLAY") == 0)
            {
                selected_train_No = PlayerPrefs.GetInt("DEFAULT_COACH_TRAIN_SELECT") - 1;
            }
            else if (PlayerPrefs.GetInt("QUICK_PLAY") == 1)
            {
                selected_train_No = PlayerPrefs.GetInt("SELECTED_COACH") - 1;
            }

            int selectjourney = PlayerPrefs.GetInt("SELECTED_JOURNEY");

            TrainPositionAndRotation(selected_train_No, selectjourney);
        }

        public void DefaultTrackSelect(int train_no)
        {
            if (PlayerPrefs.GetInt("QUICK_PLAY") == 0)
            {
                // The engine child is activated before the carts are gathered, because
                // GetComponentsInChildren skips inactive objects by default.
                _allQuickPlayTrainList[train_no].transform.GetChild(PlayerPrefs.GetInt("DEFAULT_SELECT_ENGINE") - 1).gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("QUICK_PLAY") == 1)
            {
                _allQuickPlayTrainList[train_no].transform.GetChild(PlayerPrefs.GetInt("SELECTED_TRAIN") - 1).gameObject.SetActive(true);
            }

            foreach (TrackCart trackCart in _allQuickPlayTrainList[train_no].GetComponentsInChildren<TrackCart>())
            {
                trackCart.CurrentTrack = _CurrentTrackList[PlayerPrefs.GetInt("SELECTED_JOURNEY") - 1];

                // cartReversed is set only for a reverse journey; otherwise it keeps the value it
                // already has.
                if (PlayerPrefs.GetInt("REVERSE_JOURNEY") == 1)
                {
                    trackCart.cartReversed = true;
                }
            }
        }

        public void TrainPositionAndRotation(int train_no, int start_position_Point)
        {
            // The train is activated even when the journey number matches no case below. In that
            // case it stays at its current position and DefaultTrackSelect is never reached.
            _allQuickPlayTrainList[train_no].SetActive(true);
            //each train start position and rotation is set here
            switch (start_position_Point)
            {
                // Journeys 1, 2 and 5 share a start point, as do 4 and 6; a y rotation of 180
                // turns the train to face the other way.
                case 1:
                case 2:
                case 5:
                    Vector3 _startPosition = new Vector3(-99.12f, 50.9f, 0f);
                    Quaternion _startRotation = Quaternion.Euler(new Vector3(0.0f, 0f, -0f));
                    setPositionAndRotation(train_no, _startPosition, _startRotation);
                    break;

                case 3:
                    Vector3 _startPosition3 = new Vector3(132.7f, 50.9f, 7426.8f);
                    Quaternion _startRotation3 = Quaternion.Euler(new Vector3(0.0f, 9.74f, -0f));
                    setPositionAndRotation(train_no, _startPosition3, _startRotation3);
                    break;

                case 4:
                case 6:
                    Vector3 _startPosition4 = new Vector3(-37.9f, 50.9f, 16001.6f);
                    Quaternion _startRotation4 = Quaternion.Euler(new Vector3(0.0f, 180f, -0f));
                    setPositionAndRotation(train_no, _startPosition4, _startRotation4);
                    break;

                case 7:
                    Vector3 _startPosition7 = new Vector3(2.71f, 50.9f, 15960.9f);
                    Quaternion _startRotation7 = Quaternion.Euler(new Vector3(0.0f, 180f, -0f));
                    setPositionAndRotation(train_no, _startPosition7, _startRotation7);
                    break;
                case 8:
                    Vector3 _startPosition8 = new Vector3(148.21f, 50.9f, 7421.1f);
                    Quaternion _startRotation8 = Quaternion.Euler(new Vector3(0.0f, 10.248f, -0f));
                    setPositionAndRotation(train_no, _startPosition8, _startRotation8);
                    break;
            }
        }
        /// <summary>
        /// after getting the position and rotation place the train in its positon and call DefaultTrackSelect() function to activate the selected engine and set its track.
        /// </summary>
        public void setPositionAndRotation(int train_no, Vector3 pos, Quaternion rot)
        {
         
            // Position and rotation are applied before DefaultTrackSelect, so the carts are
            // already placed when their track is assigned.
            _allQuickPlayTrainList[train_no].transform.position = pos;
            _allQuickPlayTrainList[train_no].transform.rotation = rot;
            DefaultTrackSelect(train_no);
        }
    }
}
