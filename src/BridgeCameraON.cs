/*
 * When the player engine enters this trigger, plays the attached audio and hands the bridge camera
 * position to the camera transition.
 */
using UnityEngine;

public class BridgeCameraON : MonoBehaviour
{
    public CameraTransition _cameraTransition;
    public Vector3 _bridgeCamPos;
    
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "player_engine")
        {
            GetComponent<AudioSource>().Play();
            _cameraTransition.CameraPositionForEnterBridge(_bridgeCamPos);
            // Disabling the collider stops later entries from firing this again.
            GetComponent<Collider>().enabled = false;
        }
    }
}
