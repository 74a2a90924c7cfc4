/*
 * Maps a UI slider to the target speed of every Track under _AllPlayerTracks. OnValueChanged
 * records in ON whether the slider last moved up or down. FixedUpdate then ramps all speeds up
 * toward the slider, or ramps them down while braking the cart.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ZenFulcrum.Track
{
	public class SliderValue : MonoBehaviour
	{
		public UnityEngine.UI.Slider _slider;
		private float _lastValue;
		private float _currentValue;
		public GameObject _AllPlayerTracks;
		public List<Track> _allTrack;
		public TrackCart _myCart;
		public int ON;
		#region
		/*
		 * 0-OFF
		 * 1-ON
		*/
		#endregion

		// Use this for initialization
		void Start ()
		{
			_slider.maxValue = 50;
			ON = 0;
			foreach (Track tra in _AllPlayerTracks.GetComponentsInChildren<Track>()) {
				tra.acceleration.maxForce = 5;
				_allTrack.Add (tra);
			}
		}
	
		void FixedUpdate ()
		{
			switch (ON) {
			case 1:
				// The first track stands in for all of them, so the list must not be empty. At 15
				// per second, a 0.02 s step adds 0.3.
				if (_allTrack [0].acceleration.targetSpeed < _slider.value && _slider.value > 0) {
					foreach (Track item in _allTrack) {
						item.acceleration.targetSpeed += Time.deltaTime * 15;
					}
				}
				break;
			case 0:
				if (_slider.value < _allTrack [0].acceleration.targetSpeed && _allTrack [0].acceleration.targetSpeed > 0) {
					foreach (Track item in _allTrack) {
						item.acceleration.targetSpeed -= Time.deltaTime * 0.80f;
					}
					DecreaseVelocity ();
				}
				break;
			}
		}

		public void OnValueChanged ()
		{
			// An unchanged value leaves ON as it was.
			if (_lastValue > _slider.value) {
				#region
				/*
				 * 0-OFF
				 * 1-ON
				*/
				#endregion
				ON = 0;
				print ("slider down");
			} else if (_slider.value > _lastValue) {
				ON = 1;
				print ("slider up");
			}
			_lastValue = _slider.value;
		}

		public void DecreaseVelocity ()
		{
			// The force opposes motion at 0.8 times the velocity, so at velocity 10 it is 8.
			_myCart.GetComponent<Rigidbody> ().AddForce (-1f * _myCart.GetComponent<Rigidbody> ().velocity * 0.80f);
		}

		public void Restart ()
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene (0);
		}
	}
}
