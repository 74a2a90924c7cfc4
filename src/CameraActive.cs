/*
 * Fills one camera list from the train chosen in the DEFAULT_TRAIN_SELECT setting, then moves
 * through eight view states, one per OnActiveCamera call. States 0 to 4 and 7 enable a single
 * camera by its list index and disable the rest. States 4, 5 and 6 also ask camera 5's
 * CameraFollowRotate to move to offset 4, 5 or 6. Start must fill ActivateCamera first, because
 * later calls reach up to index 5.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraActive : MonoBehaviour {

    public List<Camera> Train_1_Camera, Train_2_Camera, Train_3_Camera, Train_4_Camera;
    /// <summary>
    /// Cameras are added in the order they appear in the chosen train list, and that order sets the
    /// index each view state uses.
    /// </summary>
    public List<Camera> ActivateCamera;

    public GameObject _demo;
    private int selectedCamera;
	// Use this for initialization
	void Start () {
        selectedCamera = 0;
        print("value ==" + PlayerPrefs.GetInt("DEFAULT_TRAIN_SELECT"));
        SelectedTrainCameraActive();
        
    }

    //This Function will selected Camera Active
    public void SelectedTrainCameraActive()
    {
        // A value other than 1 to 4 adds nothing, so ActivateCamera keeps whatever the Inspector
        // gave it.
        switch (PlayerPrefs.GetInt("DEFAULT_TRAIN_SELECT"))
        {
            case 1:
                AddCameraActivateList(Train_1_Camera);
                break;
            case 2:
                AddCameraActivateList(Train_2_Camera);
                break;
            case 3:
                AddCameraActivateList(Train_3_Camera);
                break;
            case 4:
                AddCameraActivateList(Train_4_Camera);
                break;
        }
    }


    public void AddCameraActivateList(List<Camera> trainCameraList)
    {
        for (int i = 0; i < trainCameraList.Count; i++)
        {
            // Cameras are added on top of what is already there, so a second call adds the same
            // cameras again.
            ActivateCamera.Add(trainCameraList[i]);
        }
    }

    public void OnActiveCamera()
    {
        // As an example of the loop: from 0 the view goes to camera 1, then 2, 3 and 4. From 4,
        // camera 5 gets offset 4 and is enabled. States 5 and 6 only move camera 5 to offsets 5
        // and 6. State 7 returns to camera 0.
        switch (selectedCamera)
        {
            case 0:
                selectedCamera = 1;
                CameraActiveFalse(selectedCamera);
                break;
            case 1:
                selectedCamera = 2;
                // Camera 2's intro move is restarted before the camera is shown.
                ActivateCamera[2].GetComponent<CameraTestingScript>().ResetValue();
                CameraActiveFalse(selectedCamera);
                break;
            case 2:
                selectedCamera = 3;
                CameraActiveFalse(selectedCamera);
                break;
            case 3:
                selectedCamera = 4;
                CameraActiveFalse(selectedCamera);
                break;
            case 4:
                BackFrontCameraPositionChange(selectedCamera);
                selectedCamera = 5;
                CameraActiveFalse(selectedCamera);
                break;
            case 5:
                BackFrontCameraPositionChange(selectedCamera);
                selectedCamera = 6;
                break;
            case 6:
                BackFrontCameraPositionChange(selectedCamera);
                selectedCamera = 7;
                break;
            case 7:
                selectedCamera = 0;
                CameraActiveFalse(selectedCamera);
                break;
        }
    }

    public void CameraActiveFalse(int activeCameraNo)
    {
        for (int i = 0; i < ActivateCamera.Count; i++)
        {
            if (i == activeCameraNo)
            {
                ActivateCamera[i].enabled = true;
                // Cameras 1 and 3 also switch their parent object. The shown index is saved as
                // CAMERA_BOUND.
                if (i == 1 || i == 3)
                {
                    PlayerPrefs.SetInt("CAMERA_BOUND", i);
                    ActivateCamera[i].transform.parent.gameObject.SetActive(true);
                }
            }
            else if (i != activeCameraNo)
            {
                ActivateCamera[i].enabled = false;
                if (i == 1 || i == 3)
                {
                    ActivateCamera[i].transform.parent.gameObject.SetActive(false);
                }
            }
        }
    }

    public void BackFrontCameraPositionChange(int cameraNo)
    {
        switch (cameraNo)
        {
            case 4:
                // Every case moves camera 5. Only the offset number passed in changes.
                ActivateCamera[5].GetComponent<CameraFollowRotate>().NewPositionOffsetChange(4);
                break;
            case 5:
                ActivateCamera[5].GetComponent<CameraFollowRotate>().NewPositionOffsetChange(5);
                break;
            case 6:
                ActivateCamera[5].GetComponent<CameraFollowRotate>().NewPositionOffsetChange(6);
                break;
        }
    }

    void LateUpdate()
    {
        print("camera=="+selectedCamera);
    }

    public void DemoClickCamera()
    {
        _demo.GetComponent<CameraTransition>().NewPositionOffsetChange();
    }
}
