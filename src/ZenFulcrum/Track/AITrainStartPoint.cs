/*
 * A trigger, with its mesh hidden, that starts an AI train and a red-signal sequence when the
 * player engine reaches it. Awake freezes the train under _ownTrain by making its rigidbodies
 * kinematic and disabling its track carts. OnTriggerEnter releases them, sets the AI track's speed
 * and forces, and schedules SignalRed after _signalWaitTime seconds. Start finds the signal and
 * turn-arrow UI by tag and resets the shared fine values.
 */
using ZenFulcrum.Track;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ZenFulcrum.Track
{
    public class AITrainStartPoint : MonoBehaviour
    {
        public Track aiTrainTrack;
        public float _AITrainSpeed;

        public GameObject _Signal, _redLight, _greenLight;
        /// <summary>
        /// These two statics are shared by all instances and kept across scene loads; Start and
        /// each trigger reset them.
        /// </summary>
        public static bool _RedSignalFine;
        public static int signalFine;
        private GameObject _leftTurn, _rightTurn;
        private Vector2 _vecRightImage, _vecLeftImage;
        private GameObject _stopTrainMsg;

        public GameObject _ownTrain;
        /// <summary>
        /// Filled in Awake and read by index in AllResetValueActive1. Awake appends, so entries set
        /// in the inspector come before the found ones.
        /// </summary>
        public List<TrackCart> _allCart;
        public List<Rigidbody> _allRB;

        public float _signalWaitTime;



        private void Awake()
        {
            switch (PlayerPrefs.GetInt("SELECTED_JOURNEY"))
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                    // Journeys 1 to 8 all take this branch; any other value leaves both lists
                    // unfilled and the train unfrozen.
                    foreach (Rigidbody rb in _ownTrain.GetComponentsInChildren<Rigidbody>())
                    {
                        // Rigidbodies named TrackCartGuide are skipped and left as they are.
                        if (rb.name != "TrackCartGuide")
                        {
                            _allRB.Add(rb);
                            rb.isKinematic = true;
                        }
                    }
                    foreach (TrackCart tc in _ownTrain.GetComponentsInChildren<TrackCart>())
                    {
                        _allCart.Add(tc);
                        tc.enabled = false;
                    }
                    break;
            }
        }

        private void Start()
        {
            GetComponent<MeshRenderer>().enabled = false;
            _Signal = GameObject.FindWithTag("signal");
            _redLight = GameObject.FindWithTag("redlight");
            _greenLight = GameObject.FindWithTag("greenlight");
            // Relies on the stop message being the fourth child of the green light's parent.
            _stopTrainMsg = _greenLight.transform.parent.GetChild(3).gameObject;
            _RedSignalFine = true;
            signalFine = 0;
            _leftTurn = GameObject.FindWithTag("leftturn_image");
            _rightTurn = GameObject.FindWithTag("rightturn_image");
            _vecRightImage = _rightTurn.transform.localPosition;
            _vecLeftImage = _leftTurn.transform.localPosition;
        }

        private void OnTriggerEnter(Collider coll)
        {
            if (coll.gameObject.tag == "player_engine")
            {
                switch (PlayerPrefs.GetInt("SELECTED_JOURNEY"))
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                        AllResetValueActive1();
                        break;
                }
                _RedSignalFine = true;
                signalFine = 0;
                // Invoke finds the method by name, so this string must match SignalRed.
                Invoke("SignalRed", _signalWaitTime);
                aiTrainTrack.acceleration.targetSpeed = _AITrainSpeed;
                aiTrainTrack.acceleration.maxForce = 10f;
                aiTrainTrack.brakes.maxForce = 0f;
                GetComponent<Collider>().enabled = false;
            }
        }

        public void SignalRed()
        {
            LeftRightImageReposition();
            _Signal.GetComponent<Image>().enabled = true;
            _redLight.GetComponent<Image>().enabled = true;
            _redLight.GetComponent<DOTweenAnimation>().DOPlay();
            if (PlayerPrefs.GetInt("SELECTED_JOURNEY") == 1)
            {
                _stopTrainMsg.SetActive(true);
            }
        }

        /// <summary>
        /// If either turn image is visible, both move to x = ±191.5. When both are hidden, the else
        /// branch runs and its condition is then always true, giving x = ±69. Assigning the Vector2
        /// sets z to 0, and y keeps the value cached in Start.
        /// </summary>
        public void LeftRightImageReposition()
        {
            if (_leftTurn.GetComponent<Image>().enabled || _rightTurn.GetComponent<Image>().enabled)
            {
                _vecLeftImage.x = -191.5f;
                _leftTurn.transform.localPosition = _vecLeftImage;
                _vecRightImage.x = 191.5f;
                _rightTurn.transform.localPosition = _vecRightImage;
            }
            else if (!_leftTurn.GetComponent<Image>().enabled || !_rightTurn.GetComponent<Image>().enabled)
            {
                _vecLeftImage.x = -69f;
                _leftTurn.transform.localPosition = _vecLeftImage;
                _vecRightImage.x = 69f;
                _rightTurn.transform.localPosition = _vecRightImage;

            }
        }

        public void AllResetValueActive1()
        {
            // Pairs the lists by index, so _allCart needs at least _allRB.Count entries; carts
            // past that count stay disabled.
            for (int i = 0; i < _allRB.Count; i++)
            {
                _allRB[i].isKinematic = false;
                _allCart[i].enabled = true;
            }
        }
    }
}
