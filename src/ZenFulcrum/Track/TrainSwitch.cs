using UnityEngine;
using UnityEngine.UI;

namespace ZenFulcrum.Track
{
    /// <summary>
    /// This script to help to switch to proper map track if there is more than one.
    /// In yard we have some of this condition and that is why this script exist.
    /// </summary>
    public class TrainSwitch : MonoBehaviour {

        public Track _track;    
        public Track _rightTrack;   
        public Track _leftTrack;    
        /// <summary>
        /// These flags are static, so every switch shares them, and each Start resets them.
        /// Switching also requires _buttonOn, which nothing here sets to true.
        /// </summary>
        public static bool _switcherOn; 
        public static bool _buttonOn;   
        public Slider _MyTurningSlider;
        /// <summary>
        /// initilization phases.
        /// </summary>
        void Start () {
            _switcherOn = true;
            _buttonOn = false;

            _MyTurningSlider.value = 0.5f;
        }
        /// <summary>
        /// when turn slider value increase more then value 0.7f and decrease more then 0.3f, is used to switch
        /// left and right turn to proper track
        /// </summary>
        void Update()
        {
            // Values between 0.3 and 0.7 form a dead zone. Past either edge, the switch is set
            // again every frame while the slider stays there.
            if(_MyTurningSlider.value > 0.7f)
            {
                TrainRightSwitch();
            }else if(_MyTurningSlider.value<0.3f)
            {
                TrainLefttSwitch();
            }
        }
        /// <summary>
        /// link the switch track to the right track
        /// </summary>
        public void TrainRightSwitch()
        {
            if(_buttonOn && _switcherOn)
            {
                print("Right press");
                if (PlayerPrefs.GetInt("REVERSE_JOURNEY") == 0)
                {
                    // On a forward journey the train leaves this track through NextTrack. On a
                    // reversed journey it leaves through PrevTrack, so that link is the one
                    // changed.
                    _track.NextTrack = _rightTrack;
                }
                else if (PlayerPrefs.GetInt("REVERSE_JOURNEY") == 1)
                {
                    _track.PrevTrack = _rightTrack;
                }
            }
        }
        /// <summary>
        /// link the switch track to the left track
        /// </summary>
        public void TrainLefttSwitch()
        {
            if (_buttonOn && _switcherOn)
            {
                print("Left Press");
                if(PlayerPrefs.GetInt("REVERSE_JOURNEY") == 0)
                {
                    _track.NextTrack = _leftTrack;
                }
                else if(PlayerPrefs.GetInt("REVERSE_JOURNEY") == 1)
                {
                    _track.PrevTrack = _leftTrack;
                }
            }
        }
        /// <summary>
        /// default position is on center
        /// </summary>
        public void DefaultPosition()
        {
            _MyTurningSlider.value = 0.5f;
        }
    }
}
