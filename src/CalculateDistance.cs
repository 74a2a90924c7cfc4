/*
 * Tracks how far a Rigidbody object has moved and how far it is from a target. Each frame Update
 * adds the distance moved when the object is going forward faster than 1 unit per second and
 * subtracts it otherwise, never going below zero. Distance runs once in Start and again on every
 * frame the A key is held.
 */
using UnityEngine;
using UnityEngine.UI;

public class CalculateDistance : MonoBehaviour {


    public float distanceTravelled;
    Vector3 lastPosition;
    private Rigidbody _rigidbody;

    public int convert;

    public float Tempdis1;
    public float total_dis_temp;
    public float _actualDIstance_temp;
    private float startTime, currentTime;

    public GameObject _target;
	// Use this for initialization
	void Start () {
        distanceTravelled = 0f;
        _rigidbody = GetComponent<Rigidbody>();
        lastPosition = transform.position;
        convert = 0;
        Tempdis1 = 0f;
       
        total_dis_temp=0f;
        _actualDIstance_temp = 300f;
        startTime = Time.time;
        //Get The distance Of the Two Object
        Distance(this.transform.position, _target.transform.position);
    }
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKey(KeyCode.A))
        {
            Distance(this.transform.position, _target.transform.position);
        }
        
        // Velocity is turned into local space, so z is speed along the object's own forward axis.
        // Reversing at 3 units per second gives z = -3, so that frame's step is subtracted.
        if (transform.InverseTransformDirection(_rigidbody.velocity).z > 1)
        {
             distanceTravelled += Vector3.Distance(transform.position, lastPosition);
        }
        else
        {
            distanceTravelled -= Vector3.Distance(transform.position, lastPosition);
            // Reversing past the start point stops at zero instead of going negative.
            if (distanceTravelled < 0) distanceTravelled = 0;
        }
        lastPosition = transform.position;
        // The cast cuts off the fraction, so 12.9 becomes 12.
        convert =(int) distanceTravelled;
    }
    //This function Calculate the Distance between the Two Object.
    public void Distance(Vector3 a, Vector3 b)
    {
        Vector3 c = new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        // This is the straight-line length of the gap: an offset of (3, 4, 0) gives 5.
        _actualDIstance_temp = Mathf.Sqrt(c.x * c.x + c.y * c.y + c.z * c.z);
    }
}
