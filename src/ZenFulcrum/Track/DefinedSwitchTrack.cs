/*
 * Marks a point where the player's train can switch tracks. When the engine enters the trigger, it
 * hands its current, left and right tracks to the scene's TrainSwitch, raises the static
 * TrainSwitch._buttonOn flag, and shows and animates the left or right turn arrow given by
 * _turnSide. Start hides the object's own mesh and finds the arrow images, the signal image and
 * the track-change message by tag or name, so those objects must already exist and be active then.
 * HideTurnImages hides the arrows again, and the reposition methods place an arrow according to
 * whether the signal image is showing.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;


namespace ZenFulcrum.Track
{
    public class DefinedSwitchTrack : MonoBehaviour
    {
        public Track _currentTrack;
        public Track _leftTrack;
        public Track _rightTrack;

        /// <summary>
        /// Matched with Contains, and "right" is tested first, so text containing both words shows
        /// the right arrow. Text containing neither shows no arrow, but the tracks are still handed
        /// over.
        /// </summary>
        public string _turnSide;
        public Text turningmsg;

        public GameObject _turningSignal;
        public GameObject _leftTurn;
        public GameObject _rightTurn;

        public TrainSwitch _TrainSwitch;

        Image _leftImage;
        Image _rightImage;
        Vector2 _vecRightImage;
        Vector2 _vecLeftImage;
        Image _SignalBaseImage;
        private GameObject _trackChangeMsg;
        // Start is called before the first frame update
        void Start()
        {

            this.GetComponent<MeshRenderer>().enabled = false;
            _TrainSwitch = GameObject.Find("TrainSwitch").GetComponent<TrainSwitch>();

            _leftImage = GameObject.FindWithTag("leftturn_image").GetComponent<Image>();
            _rightImage = GameObject.FindWithTag("rightturn_image").GetComponent<Image>();
            // The track-change message is taken to be the child at index 2 of the right arrow's
            // parent.
            _trackChangeMsg = GameObject.FindWithTag("rightturn_image").transform.parent.GetChild(2).gameObject;
            // These start positions are kept so the reposition methods reuse their y and replace
            // only x.
            _vecRightImage = _rightImage.gameObject.transform.localPosition;
            _vecLeftImage = _leftImage.gameObject.transform.localPosition;
            _SignalBaseImage = GameObject.FindWithTag("signal").GetComponent<Image>();
        }

       

       void OnTriggerEnter(Collider coll)
        {
            if (coll.gameObject.tag == "player_engine")
            {
               
                // The flag is static, so every switch point and reader shares this one value.
                TrainSwitch._buttonOn = true;
              
                // TrainSwitch's tracks are overwritten by whichever switch trigger the engine
                // entered last.
                _TrainSwitch._track = _currentTrack;
                _TrainSwitch._leftTrack = _leftTrack;
                _TrainSwitch._rightTrack = _rightTrack;
                if (_turnSide.Contains("right"))
                {
                   
                    RightImageReposition();
                    _rightImage.enabled = true;
                    _rightImage.gameObject.GetComponent<DOTweenAnimation>().DOPlay();
                }
                else if (_turnSide.Contains("left"))
                {
                    LeftImageReposition();
                    _leftImage.enabled = true;
                    _leftImage.gameObject.GetComponent<DOTweenAnimation>().DOPlay();

                }
                // The message appears only when SELECTED_JOURNEY is 1. HideTurnImages tests the
                // same value before hiding it.
                if (PlayerPrefs.GetInt("SELECTED_JOURNEY") == 1){
                    _trackChangeMsg.SetActive(true);
                }
            }
        }

        void OnTriggerExit(Collider coll)
        {
            if (coll.gameObject.tag == "player_engine")
            {
              
            }
            if (coll.gameObject.tag == "player_last_coach")
            {
               
            }
           
        }
      
      


        public void HideTurnImages()
        {
            // Disables both arrow images whichever one was shown. Their DOTween animations are not
            // stopped here.
            _leftImage.enabled = false;
            _rightImage.enabled = false;

            if (PlayerPrefs.GetInt("SELECTED_JOURNEY") == 1){
                _trackChangeMsg.SetActive(false);
            }
        }

        public void LeftImageReposition(){
            // With the signal image showing, the arrow sits further out at x = -191.5. Otherwise
            // it sits at x = -69. RightImageReposition mirrors these as +191.5 and +69.
            if (_SignalBaseImage.enabled) {
                Vector2 tempLocation = _vecLeftImage;
                tempLocation.x = -191.5f;
                _leftImage.gameObject.transform.localPosition = tempLocation;
            } else if (!_SignalBaseImage.enabled) {
                Vector2 tempLocation = _vecLeftImage;
                tempLocation.x = -69f;
                _leftImage.gameObject.transform.localPosition = tempLocation;
            }
        }

        public void RightImageReposition(){
            if (_SignalBaseImage.enabled) {
                Vector2 tempLocation = _vecRightImage;
                tempLocation.x = 191.5f;
                _rightImage.gameObject.transform.localPosition = tempLocation;
            } else if (!_SignalBaseImage.enabled) {
                Vector2 tempLocation = _vecRightImage;
                tempLocation.x = 69f;
                _rightImage.gameObject.transform.localPosition = tempLocation;
            }
        }
    }
}
