/*
 * Requires the player's engine to stand still inside this trigger for 3 seconds before letting the
 * train leave a mid-route station. On success it shows a departure message, then turns off both
 * this trigger and the linked trigger in _midStationStopFail.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class MidStationWait : MonoBehaviour {

	private Rigidbody _rigidbody;
	public GameObject _midStationStopFail;
	private GameObject	_UIMessagePopUp;
	private Vector2	_vec;
	string _leaveStationMsg;

	private void Start()
	{
		_rigidbody = GameObject.FindGameObjectWithTag("player_engine").GetComponent<Rigidbody>();
		_leaveStationMsg = "Passengers on Board! Go!";
		_UIMessagePopUp = GameObject.FindWithTag("stationapproach");
	}

	private void OnTriggerStay(Collider coll)
	{
		if(coll.gameObject.tag == "player_engine")
		{
			// OnTriggerStay runs each physics step, so a stopped train starts a new 3-second
			// coroutine every step. Any movement calls VelocityNoZero, which stops all of them by
			// name, so only an unbroken 3 seconds at zero velocity reaches WaitSuccess.
			if(_rigidbody.velocity == Vector3.zero)
			{
				StartCoroutine("VelocityZeroYes",3);
			}
			else if(_rigidbody.velocity != Vector3.zero)
			{
				VelocityNoZero();
			}
		}
	}

	IEnumerator VelocityZeroYes(int waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		WaitSuccess();
	}

	public void WaitSuccess()
	{
		StopCoroutine("StationStopSuccess");
		_UIMessagePopUp.transform.GetChild(0).gameObject.GetComponent<Text>().text = _leaveStationMsg;
		_vec.y = 179;
		// _vec never gets an x value, so the popup is placed at local x 0 and y 179; MessageClose
		// later moves it to y 490.
		_UIMessagePopUp.transform.localPosition = _vec;
		GetComponent<Collider>().enabled = false;
		// Deactivating this object also stops the remaining VelocityZeroYes coroutines started by
		// earlier steps.
		gameObject.SetActive(false);
		// Switching off the linked fail trigger lets the train pull out past it without failing
		// the level.
		_midStationStopFail.GetComponent<Collider>().enabled = false;
		_midStationStopFail.SetActive(false);
		Invoke("MessageClose",3);
	}

	public void MessageClose()
	{
		_vec.y = 490;
		_UIMessagePopUp.transform.localPosition = _vec;
	}

	public void VelocityNoZero()
	{
		StopCoroutine("VelocityZeroYes");
	}
}
