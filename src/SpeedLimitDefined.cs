using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Speed limit checker script which helps to deposit  experience point 
/// when player reached in particular speed limit check point.
/// Score Measurement logic are not part of this scripts  
/// </summary>
public class SpeedLimitDefined : MonoBehaviour
{
    public Text _speedLimitValue; 

    public static int _previousSpeedLimit;             
    public static int _currentSpeedLimit;
    
    LevelTimer _levelTimerAndXp;
    ZenFulcrum.Track.SpeedController _mySpeedController;
    /// <summary>
    /// Initiation phase when scene start 
    /// </summary>
    void Start()
    {
        // These are static and shared by every sign in the scene. Only the last Start to run
        // matters, and all of them write the same starting values.
        _previousSpeedLimit = 0;
        _currentSpeedLimit = 80;

        _speedLimitValue = GameObject.FindGameObjectWithTag("speed_limit_value").GetComponent<Text>();

        _speedLimitValue.text = string.Empty + _currentSpeedLimit.ToString();

        _levelTimerAndXp = GameObject.Find("Level Time and XP").GetComponent<LevelTimer>();
        _mySpeedController = GameObject.Find("Speed Controller").GetComponent<ZenFulcrum.Track.SpeedController>();
    }
    /// <summary>
    /// Trigger while entering the collision box. If player speed stayed within the speed limit then player will gain experience 
    /// according to given logic here 
    /// </summary>
    /// <param name="coll">type collider and called when collision box  enters</param>
    private void OnTriggerEnter(Collider coll)
    {
        // Comparing the sign's limit with the current one ignores a sign whose limit is already
        // in force, and the collider is turned off so it fires only once.
        if (coll.gameObject.tag == "player_engine" && int.Parse(gameObject.name) != _currentSpeedLimit)
        {
            GetComponent<Collider>().enabled = false;
            _previousSpeedLimit = _currentSpeedLimit;
            // The limit is read from the object's name, so each sign must be named with a plain
            // integer, or int.Parse throws.
            _currentSpeedLimit = int.Parse(gameObject.name);
            _speedLimitValue.text = string.Empty + _currentSpeedLimit;

            // XP is given only if the speed stayed within the previous limit since the last sign.
            // The flag is then reset for the next stretch.
            if (ZenFulcrum.Track.SpeedController._speedCheckPointCount == 0)
            {
                print("Add 100 xp");
                _levelTimerAndXp.AddEarningXP(100);
            }
            ZenFulcrum.Track.SpeedController._speedCheckPointCount = 0; 

            print("speed manager _previousSpeedLimit value ==="+_previousSpeedLimit);
            print("speed manager _currentSpeedLimit value ==="+_currentSpeedLimit);
            print("speed manager _speedCheckPointCount value ==="+ ZenFulcrum.Track.SpeedController._speedCheckPointCount);
        }
    }
}
