/*
 * Adds no behaviour: both Start and Update are empty.
 */
using UnityEngine;

public class InActiveScriptOnAI : MonoBehaviour {
	void Start () {
	}
	void Update () {
	}
}
