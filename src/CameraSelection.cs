/*
 * Finds the back, driver and orbit cameras by tag and switches between them. The static _OrbitOn
 * is true only while the orbit camera is chosen. While Flag is on, LateUpdate swings the driver
 * camera along a curve from DrivercamTransform to cubeTransform over journeyTime seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraSelection : MonoBehaviour {

    public static bool _OrbitOn;
    public List<Camera> AllCam;
   
    private int _selectedCamera;
    public float journeyTime = 1f;
    public Transform cubeTransform;
    public Transform DrivercamTransform;
    private float startTime;
    public bool Flag;
    public float speed;

    public GameObject _t;
	// Use this for initialization
	void Start () {
        // The switch code reads indices 0 to 2, so it expects AllCam to be empty before these
        // three are added.
        AllCam.Add(GameObject.FindWithTag("bck_cam").GetComponent<Camera>());
        AllCam.Add(GameObject.FindWithTag("driver_cam").GetComponent<Camera>());
        AllCam.Add(GameObject.FindWithTag("orbit_cam").GetComponent<Camera>());
        _OrbitOn = false;
        _selectedCamera = 0;
        Flag = false;
	}
	
	// Update is called once per frame

    private void LateUpdate()
    {
        if (Flag)
        {
            print("t");
            Vector3 centerPoint = (DrivercamTransform.position + cubeTransform.position) * 0.5f;
            // Lowering the midpoint by 1 makes the two endpoint vectors point in different
            // directions. Slerp then follows an arc instead of a straight line.
            centerPoint -= new Vector3(0, 1, 0);
            Vector3 rem_AB = DrivercamTransform.position - centerPoint;
            Vector3 rem_BA = cubeTransform.position - centerPoint;

            // Fraction of journey completed, equals zero at the start and 1 at the end
            float fractionOfJourney = (Time.time - startTime) / journeyTime;
            // Slerp limits the fraction to 0 to 1. With journeyTime 1, half a second gives the
            // halfway point, and after one second the camera stays at the end.
            AllCam[1].transform.position = Vector3.Slerp(rem_AB, rem_BA, fractionOfJourney);
            // Slerp works on vectors measured from the midpoint, so adding the midpoint back gives
            // a world position.
            AllCam[1].transform.position += centerPoint;
        }
        else
        {
            // While Flag is off the start time follows the clock, so the arc starts when Flag is
            // switched on.
            startTime = Time.time;
        }
    }

    public void MyMoreCameraSwitch()
    {
        // The order is 0, 1, 2, then back to 0. The first call shows the driver camera, the next
        // the orbit camera, and the third the back camera.
        switch (_selectedCamera)
        {
            case 0:
                _selectedCamera = 1;
                _OrbitOn = false;
                AllCam[1].enabled = true;
                AllCam[2].enabled = false;
                AllCam[0].enabled = false;
                break;
            case 1:
                _selectedCamera = 2;
                _OrbitOn = true;
                AllCam[2].enabled = true;
                AllCam[0].enabled = false;
                AllCam[1].enabled = false;
                break;
            case 2:
                _selectedCamera = 0;
                _OrbitOn = false;
                AllCam[0].enabled = true;
                AllCam[1].enabled =false;
                AllCam[2].enabled = false;
                break;
        }
    }
}
