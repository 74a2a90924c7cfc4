using UnityEngine;
using System.Collections.Generic;

namespace ZenFulcrum.Track {
	/// <summary>
	/// Keeps an AI train frozen in place until the player's engine reaches this trigger, then sends
	/// it off at _AITrainSpeed.
	/// </summary>
	public class GeneralAITrainStart : MonoBehaviour {
		public Track _generalTrainTrack;//Track component
		public float _AITrainSpeed;
		public GameObject _ownTrain;
		public List<TrackCart> _allCart = new List<TrackCart> ();
		public List<Rigidbody> _allRB = new List<Rigidbody> ();
		//at start
		void Awake () {
			int _journeyNo = PlayerPrefs.GetInt ("SELECTED_JOURNEY");
			switch (_journeyNo) {
			case 1://collbkata howrah
			case 2://howrah collkata
			case 3://collkata patna
			case 4://patna collkata
			case 5://collkata ara
			case 6://ara collkata
			case 7://dilli lucknow
			case 8://lucknow dilli
				// The guide body is left dynamic; only the other bodies and the carts are frozen.
				foreach (Rigidbody _rb in _ownTrain.GetComponentsInChildren<Rigidbody>()) {
					if (_rb.name != "TrackCartGuide") {
						_allRB.Add (_rb);
						_rb.isKinematic = true;
					}
				}
				foreach (TrackCart _cart in _ownTrain.GetComponentsInChildren<TrackCart>()) {
					_allCart.Add (_cart);
					_cart.enabled = false;
				}
				break;
			}
		}
		void Start () {
			// The mesh only marks the trigger in the editor and is hidden in play.
			GetComponent <MeshRenderer> ().enabled = false;
		}
		//on trigger enter
		void OnTriggerEnter (Collider coll) {
			if (coll.gameObject.tag == "player_engine") {
				int _journeyNo = PlayerPrefs.GetInt ("SELECTED_JOURNEY");
				switch (_journeyNo) {
				case 1://collbkata howrah
				case 2://howrah collkata
				case 3://collkata patna
				case 4://patna collkata
				case 5://collkata ara
				case 6://ara collkata
				case 7://dilli lucknow
				case 8://lucknow dilli
					AllResetValueActive ();
					break;
				}
				_generalTrainTrack.acceleration.targetSpeed = _AITrainSpeed;
				_generalTrainTrack.acceleration.maxForce = 10f;
				_generalTrainTrack.brakes.maxForce = 0f;
				// Disabling the collider makes the release happen only once.
				GetComponent<Collider> ().enabled = false;
			}
		}
		public void AllResetValueActive () {
			// _allCart is indexed with the body count, so it must hold at least as many entries as
			// _allRB.
			for (int i = 0; i < _allRB.Count; i++) {
				_allRB [i].isKinematic = false;
				_allCart [i].enabled = true;
			}
		}
	}
}
