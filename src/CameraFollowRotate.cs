using UnityEngine;

/// <summary>
/// Follows the target at an offset in the target's frame and turns with it. CameraActive picks the
/// offset of its steps 4, 5 and 6.
/// </summary>
public class CameraFollowRotate : MonoBehaviour {

	public Transform target;
	public Vector3 _offsetStep4, _offsetStep5, _offsetStep6;
	Vector3 offset;

	void LateUpdate () {
		transform.position = target.TransformPoint (offset);
		transform.rotation = target.rotation;
	}

	public void NewPositionOffsetChange (int cameraNo) {
		switch (cameraNo) {
		case 4:
			offset = _offsetStep4;
			break;
		case 5:
			offset = _offsetStep5;
			break;
		case 6:
			offset = _offsetStep6;
			break;
		}
	}
}
