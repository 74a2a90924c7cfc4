using UnityEngine;

public class CameraTestingScript : MonoBehaviour {

	public Transform lookAt;

	Vector3 startOffset;
	Vector3 MoveVector;

	float transistion=0.0f;
	float animationDuration = 2.0f;
	Vector3 animationOffset = new Vector3 (0, 0.5f, -0.5f);
   
	// Use this for initialization
	void Start () {
		// The offset is taken relative to lookAt, so the camera follows it without inheriting its
		// rotation.
		startOffset = transform.position - lookAt.position;
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKeyDown(KeyCode.A))
        {
            LastCoachOuterValue();
        }
			MoveVector = lookAt.position + startOffset;

		if (transistion > 1.0f) {
			transform.position = MoveVector;
		} else if (transistion < 1.0f) {
			// Eases in from 0.5 up and 0.5 back. With animationDuration at 2, each frame adds
			// deltaTime/2, so the ease takes about 120 frames at 60 fps.
			transform.position = Vector3.Lerp (MoveVector + animationOffset, MoveVector, transistion);
			transistion += Time.deltaTime*1/animationDuration;
			transform.LookAt (lookAt.position + Vector3.forward);
		}
	}

   
    //This Function Reset Value After Switching The Last Coach Outer Camera
    public void ResetValue()
    {
       
        animationOffset = new Vector3(0, 0.5f, -0.5f);
        // The offset is re-captured from the current position, so the follow starts from where the
        // camera is now.
        startOffset = transform.position - lookAt.position;
        transistion = 0.0f;
    }

    //This function Change Initial Camera Position
    public void LastCoachOuterValue()
    {
        animationOffset = new Vector3(0, 0.5f, -0.5f);
        startOffset = transform.position - lookAt.position;
        transistion = 0.0f;

    }
}
