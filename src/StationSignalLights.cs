using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Attach script with station list game object and detect the collider to notify station approach.
/// Logic not include for station approach. Its just notification game object which is
/// dragged and dropped onto station list game object.
/// </summary>
public class StationSignalLights : MonoBehaviour {

    GameObject _UIMessagePopUp; 
    Vector2 _vec;        
    string _stationApproachMsg;                 
    Text _msgText;       
    public int _comingStationNo;                
    SoundManager _soundManager;                 
    
    /// <summary>
    /// Initiation phase when start the scene
    /// </summary>
    void Start () {

        // The trigger mesh is hidden at runtime, but its collider still detects the engine.
        gameObject.GetComponent<MeshRenderer>().enabled = false;

        _UIMessagePopUp = GameObject.FindWithTag("stationapproach"); 
        
        // Only the y value of the popup's position changes: 179 shows it and 490 hides it. The
        // starting x and z are kept.
        _vec = _UIMessagePopUp.transform.localPosition;
        _stationApproachMsg = "Slow Down! Stop for passengers!";

       _msgText = _UIMessagePopUp.transform.GetChild(0).gameObject.GetComponent<Text>();

        _soundManager = GameObject.Find("Sound Manager All Sources").GetComponent<SoundManager>();
    }
    /// <summary>
    /// If player enter the collision box then this function called, what ever functionality should be checked in this function
    /// </summary>
    /// <param name="coll">type collider </param>
    private void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "player_engine")
        {
            if (gameObject.name != "final_station_msg")
            {
                _msgText.text = _stationApproachMsg;

            }else if(gameObject.name == "final_station_msg")
            {
                _msgText.text = "Slow Down! Station Ahead!";
            }

            _vec.y = 179f;

            _UIMessagePopUp.transform.localPosition = _vec;

            // Each station trigger fires once per run. The popup hides itself after 3 seconds
            // through MessageClose.
            GetComponent<Collider>().enabled = false;

            // _comingStationNo is passed to the sound manager so the next-station audio moves to
            // that station.
            _soundManager.NextStationAudioSourcePositionChange(_comingStationNo);

            Invoke("MessageClose", 3f);
        }
    }
    /// <summary>
    /// After 3 seconds we need to close the display to user, 
    /// otherwise it will show message to user its hanging, so its called after some time 
    /// invoke in OnTriggerEnter.
    /// </summary>
    public void MessageClose()
    {
        _vec.y = 490f;
        _UIMessagePopUp.transform.localPosition = _vec;
    }
}
