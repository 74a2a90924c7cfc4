using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Steps through a sequence of views whose step number is stored in the "SELECTED_CAMERA"
/// preference. Each NewPositionOffsetChange call applies one step and moves to the next.
/// </summary>
public class CameraTransition : MonoBehaviour {


    [SerializeField]
    private Transform target;
    [SerializeField]
    private Vector3 offsetPosition;
    private Vector3 _tempOffset;

    public List<Transform> _targetTransitionTransformListTrain1;
    public List<Transform> _targetTransitionTransformListTrain2;
    public List<Transform> _targetTransitionTransformListTrain3;
    public List<Transform> _targetTransitionTransformListTrain4;
    public List<Transform> _ActiveTrainTargetList;

    //This List is Used For Enable And Disable the Driver GameObject
    public List<GameObject> _DriverCameraController;
    //THis list is used for top view Camera Controller.
    public List<Camera> _TopCamera;
    //This List is used for Enable and Disbale Orbit View.
    public List<GameObject> _OrbitCameraController;

    //This slider is for set the value of Lerp rate
    public Slider _lerpRateSlider;
    //This Text is for change the value of the Lerp rate
    public Text _lerpRateValueText;

    [SerializeField]
    private Space offsetPositionSpace = Space.Self;

    [SerializeField]
    private bool lookAt = true;
    [SerializeField]
    [Range(0.0f, 1.0f)]
    private float _lerpRate;

    private int _stopCamFollow;
    //This variable check The Journey complete or not
    private int LastCamDetact;

    public float _dis;
    //This Variable is hold the Distance of the train to the end of the 
    //Bridge-Top Camera View
    public float _bridgeDis;

    // Use this for initialization
    void Start() {

        _lerpRate = 0.12f;
        _bridgeDis = 200f;
        //For DRiver Camera
        _ActiveTrainTargetList.Add(GameObject.FindWithTag("engine_top_target").transform);
        //For Middle Bridge Camera
        _ActiveTrainTargetList.Add(GameObject.FindWithTag("driver_outer_target").transform);
        //for back Bridge camera
        _ActiveTrainTargetList.Add(GameObject.FindWithTag("back_target").transform);
        //For Driver Camera
        _DriverCameraController.Add(GameObject.FindWithTag("driver_controller_tag"));
        //For Orbit Camera Controller
        _OrbitCameraController.Add(GameObject.FindWithTag("orbit_camera_controller_tag"));
        //Disable Driver Controller Of TAg Driver Camera
        _DriverCameraController[0].SetActive(false);
        //Disbale Orbit View
        _OrbitCameraController[0].SetActive(false);
        //For Top Camera
        _TopCamera.Add(GameObject.FindWithTag("top_camera_view").GetComponent<Camera>());

        // Resets the sequence so that the call below takes step 0.
        PlayerPrefs.SetInt("SELECTED_CAMERA", 0);

       

       NewPositionOffsetChange();
        _stopCamFollow = 0;
        target = _ActiveTrainTargetList[0];
        LastCamDetact = 0;
    }
	
	// Update is called once per frame
	void LateUpdate () {
        Refresh();
        
        // In fixed mode (0) the camera stays in place and only turns toward the train. Once the
        // engine target is more than _bridgeDis away (200 by default), the view from before the
        // bridge is applied again; from the trackside view at the start that is step 1.
        if (_stopCamFollow == 0)
        {
            _dis = Vector3.Distance(_ActiveTrainTargetList[0].position, transform.position);
            if (_dis > _bridgeDis)
            {
                print("_dis==" + _dis);
               
                SetPreviousCameraPositionExitBridge();
                _dis = 0;
               
            }
        }
        
        if (Input.GetKeyDown(KeyCode.A))
        {
        }
    }

    public void Refresh()
    {
        if (target == null)
        {
            Debug.LogWarning("Missing target ref !", this);
            return;
        }

        // compute position
        if (_stopCamFollow == 1)
        {
            print("_stopCamFollow Value===" + _stopCamFollow);
            if (offsetPositionSpace == Space.Self)
            {
                _tempOffset = Vector3.Lerp(_tempOffset, offsetPosition, _lerpRate);
                transform.position = target.TransformPoint(_tempOffset);
               
            }

            else
            {
                // The world-space branch uses offsetPosition directly, without easing.
                transform.position = target.position + offsetPosition;
            }
        }
        else if (_stopCamFollow == 0)
        {
            print("_stopCamFollow Value===" + _stopCamFollow);
        }
        // compute rotatiotn
        if (lookAt)
        {
            transform.LookAt(target);
        }
        else
        {
            transform.rotation = target.rotation;
        }

    }


    //This function is for New Position Offset When Journey is Start.
    public void NewPositionOffsetChange()
    {
        // Step 0 is a fixed trackside view, steps 1–6 are eased follows with different targets and
        // offsets, 7 is the top camera, and 8 is orbit, which wraps back to 0.
        switch (PlayerPrefs.GetInt("SELECTED_CAMERA"))
        {
            case 0:
                _bridgeDis = 200f;
                  
                    _stopCamFollow = 0;
                    target = _ActiveTrainTargetList[0];
                    OrbitControllerOFF();
                    OffsetValueAccordinToJourney();
                    // The camera is placed once in the target's frame. With _stopCamFollow at 0 it
                    // then stays put.
                    transform.position = target.TransformPoint(offsetPosition);
                    GetComponent<Camera>().enabled = true;
                    PlayerPrefs.SetInt("SELECTED_CAMERA", PlayerPrefs.GetInt("SELECTED_CAMERA") + 1);
                    LastCamDetact = 0;
               
                
                break;
            case 1:
                GetComponent<Camera>().enabled = true;
                 // _tempOffset starts from the previous offset, so the ease begins at the old
                 // placement.
                 _tempOffset = offsetPosition;
                target = _ActiveTrainTargetList[0];
                offsetPosition = new Vector3(-3.29f, 1.49f, -12.6f);
                PlayerPrefs.SetInt("SELECTED_CAMERA", PlayerPrefs.GetInt("SELECTED_CAMERA") + 1);
                // When steps run in order, steps 2–6 keep this follow mode because they don't
                // reset it.
                _stopCamFollow = 1;
                break;
            case 2:
                GetComponent<Camera>().enabled = true;
                target = _ActiveTrainTargetList[0];
                PlayerPrefs.SetInt("CAMERA_BOUND", 0);
                _tempOffset = offsetPosition;
                offsetPosition = new Vector3(-3.29f, 1.49f, 23.7f);
                PlayerPrefs.SetInt("SELECTED_CAMERA", PlayerPrefs.GetInt("SELECTED_CAMERA") + 1);
                break;
            case 3:
                GetComponent<Camera>().enabled = true;
                target = _ActiveTrainTargetList[1];
                _tempOffset = offsetPosition;
                offsetPosition = new Vector3(-0.02f, 1.4f, 7.63f);
                PlayerPrefs.SetInt("CAMERA_BOUND", 1);
                // The hand-over to the driver controller is delayed by 0.1 s. That call also
                // disables this camera.
                Invoke("DriverControllerActive", 0.1f);
                PlayerPrefs.SetInt("SELECTED_CAMERA", PlayerPrefs.GetInt("SELECTED_CAMERA") + 1);
                break;
            case 4:
                GetComponent<Camera>().enabled = true;
                target = _ActiveTrainTargetList[1];
                PlayerPrefs.SetInt("CAMERA_BOUND", 0);
                DriverControllerOFF();
                _tempOffset = offsetPosition;
                offsetPosition = new Vector3(0, 0, 0.68f);
                PlayerPrefs.SetInt("SELECTED_CAMERA", PlayerPrefs.GetInt("SELECTED_CAMERA") + 1);
                break;
            case 5:
                GetComponent<Camera>().enabled = true;
                target = _ActiveTrainTargetList[2];
                _tempOffset = offsetPosition;
                offsetPosition = new Vector3(0, 0, -2);
                PlayerPrefs.SetInt("SELECTED_CAMERA", PlayerPrefs.GetInt("SELECTED_CAMERA") + 1);
                break;
            case 6:
                GetComponent<Camera>().enabled = true;
                target = _ActiveTrainTargetList[2];
                _tempOffset = offsetPosition;
                offsetPosition = new Vector3(0, 3.6f, 25.03f);
                PlayerPrefs.SetInt("SELECTED_CAMERA", PlayerPrefs.GetInt("SELECTED_CAMERA") + 1);
                break;
            case 7:
                TopCameraActive();
                PlayerPrefs.SetInt("SELECTED_CAMERA", PlayerPrefs.GetInt("SELECTED_CAMERA") + 1);
                break;
            case 8:
                OrbitControllerActive();
                // Marks that the orbit view was reached, because the step counter wraps to 0 here.
                LastCamDetact = 1;
                PlayerPrefs.SetInt("SELECTED_CAMERA", 0);
                break;
        }
    }

    //This function basically Add the Active Target For Camera follow.
    public void SetTargetInActiveTargetList()
    {
        //For Driver Camera
        _ActiveTrainTargetList.Add(GameObject.FindWithTag("engine_top_target").transform);
        //For Middle Bridge Camera
        _ActiveTrainTargetList.Add(GameObject.FindWithTag("driver_outer_target").transform);
        //for back Bridge camera
        _ActiveTrainTargetList.Add(GameObject.FindWithTag("back_target").transform);
        
    }
    #region "Enable And Disable Driver Controller"

    //This Function is for enable the Driver Controller
    public void DriverControllerActive()
    {
        GetComponent<Camera>().enabled=false;
        _DriverCameraController[0].SetActive(true);
    }

    //This Function is for disable the Driver Controller
    public void DriverControllerOFF()
    {
        GetComponent<Camera>().enabled = true;
        _DriverCameraController[0].SetActive(false);
    }
    #endregion
    #region "Orbit View"

    public void OrbitControllerActive()
    {
        // The top camera from step 7 is still on, so it is switched off here.
        _TopCamera[0].enabled = false;
        GetComponent<Camera>().enabled = false;
        _OrbitCameraController[0].SetActive(true);
    }

    public void OrbitControllerOFF()
    {
        GetComponent<Camera>().enabled = true;
        _OrbitCameraController[0].SetActive(false);
    }

    public void TopCameraActive()
    {
        _TopCamera[0].enabled = true;
        GetComponent<Camera>().enabled = false;
    }

    public void TopCameraOFF()
    {
        _TopCamera[0].enabled = false;
        GetComponent<Camera>().enabled = true;
    }
    #endregion

    #region "journey wise camera position change"
    //This Function Changing the Offset position of the Driver Camera(Follow).
    public void OffsetValueAccordinToJourney()
    {
        // Journeys outside 1–8 keep the current offsetPosition. Journeys 3 and 7 differ only in
        // the sign of x.
        switch (PlayerPrefs.GetInt("SELECTED_JOURNEY"))
        {
            case 1:
            case 2:
            case 5:
               offsetPosition = new Vector3(-7.4f, 3.44f, 21.92f);
                break;
            case 3:
                offsetPosition = new Vector3(15.68f, 1.49f, 12.9f);
                break;
            case 4:
            case 6:
                offsetPosition = new Vector3(-21.4f, 1.49f, 21.64f);
                break;
            case 7:
                offsetPosition = new Vector3(-15.68f, 1.49f, 12.9f);
                break;
            case 8:
                offsetPosition = new Vector3(-21.4f, 1.49f, 21.64f);
                break;
        }
    }
    #endregion

    #region "Set camera follow From Top To Straight By Bridge And Reverse Position On Bridge Enter And Exit"

    //This function is for camera position when Train Enter the Bridge
    public void CameraPositionForEnterBridge(Vector3 _newOffsetPos)
    {
        // Returns to fixed mode for the bridge. The counter is stepped back one, so the view that
        // was active is re-applied on exit. For example, 4 becomes 3, and exit re-runs the driver
        // step.
        GetComponent<Camera>().enabled = true;
        _stopCamFollow = 0;
        _bridgeDis = 200f;
        target = _ActiveTrainTargetList[0];
        offsetPosition = _newOffsetPos;
        transform.position = target.TransformPoint(offsetPosition);
        print("Get Active Camera Details befor minus" + PlayerPrefs.GetInt("SELECTED_CAMERA"));
        if (PlayerPrefs.GetInt("SELECTED_CAMERA") != 0)
        {
            PlayerPrefs.SetInt("SELECTED_CAMERA", PlayerPrefs.GetInt("SELECTED_CAMERA") - 1);
        }
        if (PlayerPrefs.GetInt("SELECTED_CAMERA") != 0)
        {
            // Turns off the special view that the stepped-back value names: 3 is driver, 7 is top.
            switch (PlayerPrefs.GetInt("SELECTED_CAMERA"))
            {
                // Every Time camera Turn off sperate by its condition-wise.
                case 0:
                    OrbitControllerOFF();
                    break;
                case 8:
                    OrbitControllerOFF();
                    break;
                case 7:
                    TopCameraOFF();
                    break;
                case 3:
                   DriverControllerOFF();
                    break;
            }
        }
        // After orbit the counter has wrapped to 0, so the switch above cannot catch it and this
        // flag is used instead.
        if (LastCamDetact == 1)
        {
            OrbitControllerOFF();
        }
        
            print("Get Active Camera Details" + PlayerPrefs.GetInt("SELECTED_CAMERA"));
    }

    //This Function is for camera position when train Exit the Bridge
    public void SetPreviousCameraPositionExitBridge()
    {
        
        
            _stopCamFollow = 1;
            GetComponent<Camera>().enabled=false;
            if (LastCamDetact == 1)
            {
                // Resumes orbit instead of starting the sequence again at step 0.
                PlayerPrefs.SetInt("SELECTED_CAMERA",8);
            }
            NewPositionOffsetChange();
    }
    #endregion

    #region "Lerp Rate Change"

    public void CameraLerpRateChangeValueChanged()
    {
        // The slider value is copied as it is. The Range attribute only bounds edits made in the
        // inspector.
        _lerpRate = _lerpRateSlider.value;
        _lerpRateValueText.text = string.Empty + _lerpRateSlider.value;
    }

    #endregion

}
