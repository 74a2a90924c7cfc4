/*
 * Tracks one journey's in-level progress: a running clock, earned XP and the distance to the next
 * stop. Start reads the selected journey from PlayerPrefs, loads that journey's time, XP and
 * reward targets, fills _CalculateDis with its stop objects and aims at the first one. The list
 * must be filled before it is indexed. Each LateUpdate then advances the clock, measures the
 * engine's distance to the current stop and moves on to the next stop once within 20 units. XP
 * arrives through AddEarningXP, which adds to the static earningXP total.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelTimer : MonoBehaviour {

	public Text _LevelShowTimeValue;
	public Text _LevelShowXPValue;
	public Text _levelShowNextStop;

	public float _assignLevelTime;
	public float _assignLevelXP;
	public float _tempTime;
	public float _tempXP;
	/// <summary>
	/// Static, so its value outlives a scene reload; Start sets it back to 0 at the beginning of
	/// every level.
	/// </summary>
	public static float earningXP;
	public GameController _gameController;
	GameObject _playerEngine;
	public int _rewardMoney;

	public List<GameObject> _nextLevelObject;
	/// <summary>
	/// Stops in travel order for the current journey. SelectedNextStopList appends to it, so
	/// anything assigned in the Inspector stays ahead of the appended stops.
	/// </summary>
	public List<GameObject> _CalculateDis;

	public GameObject	_targetStop;
	public float 		_nextStop;

    public List<GameObject> _nextLevelObjectHP;
    public List<GameObject> _nextLevelObjectHM;
    public List<GameObject> _nextLevelObjectPL;
    public List<GameObject> _nextLevelObjectLP;
    
    public List<GameObject> _nextLevelObjectHL;
    public List<GameObject> _nextLevelObjectLH;
    public List<GameObject> _nextLevelObjectDA;
    public List<GameObject> _nextLevelObjectAD;

	/// <summary>
	/// Index into _CalculateDis of the stop being approached; it equals Count once the last stop
	/// has been reached.
	/// </summary>
	int selectedStop;
	float _elapsedTime;

	void Start () {
		_elapsedTime = 0;
		selectedStop = 0;
		earningXP = 0;
		_LevelShowXPValue.text = string.Empty + 0;

		GivenLevelTime();
		_playerEngine = GameObject.FindWithTag("player_engine");
		SelectedNextStopList();

		// Requires at least one stop in _CalculateDis, which SelectedNextStopList fills just
		// above.
		_targetStop = _CalculateDis[selectedStop];

	}

	/// <summary>
	/// The clock counts up from zero; _tempTime counts up from the assigned level time, so the
	/// complete panel reads the time played as their difference.
	/// </summary>
	void LateUpdate () {
		_elapsedTime += Time.deltaTime;
		_tempTime += Time.deltaTime;
		// Example: _elapsedTime 125.4 gives minutes Floor(2.09) = 2 and seconds Floor(5.4) = 5,
		// shown as "02 : 05".
		string minutes = Mathf.Floor(_elapsedTime / 60).ToString("00");
		string seconds = Mathf.Floor(_elapsedTime % 60).ToString("00");
		_LevelShowTimeValue.text = minutes + " : " + seconds;

		// Past the last stop selectedStop equals Count, so the distance is set to 0 instead of
		// being measured to the last _targetStop.
		if (selectedStop < _CalculateDis.Count)
		{
			_nextStop = Vector3.Distance	(	_playerEngine.transform.position, _targetStop.transform.position	);
		}
		else
		{
			_nextStop = 0;
		}

		// Coming within 20 units of the stop advances the index, and _targetStop moves only when
		// another stop exists. Example with 3 stops: arriving at the third makes selectedStop 3
		// and _targetStop stays on the third. From the next frame the else branch above keeps
		// _nextStop at 0, and this check no longer passes.
		if(_nextStop <= 20 && selectedStop <= _CalculateDis.Count-1)
		{
			selectedStop++;
			if(selectedStop <= _CalculateDis.Count-1)
			{
				_targetStop = _CalculateDis[selectedStop];
			}
		}
		// Scene distance is divided by 15 for the readout, so 300 units shows as "20 km". The "0"
		// format rounds rather than floors.
		_levelShowNextStop.text = string.Empty + (_nextStop/15).ToString("0") + " km";
	}

	public void GivenLevelTime()
	{
		// Each journey id sets its time limit, XP target and money reward, and seeds _tempTime and
		// _tempXP from them. An id without a case leaves these fields at their Inspector values.
		switch(PlayerPrefs.GetInt("SELECTED_JOURNEY"))
		{
		case 1 :
			_assignLevelTime = 420;
			_assignLevelXP = 500;
            _tempXP = _assignLevelXP;
			_tempTime = _assignLevelTime;
			_rewardMoney = 2000;
			break;
		
		case 2 :
			_assignLevelTime = 480;
			_assignLevelXP = 600;
            _tempXP = _assignLevelXP;
			_tempTime = _assignLevelTime;
			_rewardMoney = 3000;
			break;

		case 3 :
			_assignLevelTime = 540;
			_assignLevelXP = 1200;
            _tempXP = _assignLevelXP;
			_tempTime = _assignLevelTime;
			_rewardMoney = 4000;
			break;
            
		case 4 :
			_assignLevelTime = 540;
			_assignLevelXP = 2000;
            _tempXP = _assignLevelXP;
			_tempTime = _assignLevelTime;
			_rewardMoney = 4500;
			break;
        
		case 5 :
			_assignLevelTime = 900;
			_assignLevelXP = 3000;
            _tempXP = _assignLevelXP;
			_tempTime = _assignLevelTime;
			_rewardMoney = 5000;
			break;
        
		case 6 :
			_assignLevelTime = 900;
			_assignLevelXP = 4200;
            _tempXP = _assignLevelXP;
			_tempTime = _assignLevelTime;
			_rewardMoney = 5500;
			break;

		case 7 :
			_assignLevelTime = 540;
			_assignLevelXP = 5600;
            _tempXP = _assignLevelXP;
			_tempTime = _assignLevelTime;
			_rewardMoney = 6000;
			break;
            
		case 8 :
			_assignLevelTime = 540;
			_assignLevelXP = 7200;
            _tempXP = _assignLevelXP;
			_tempTime = _assignLevelTime;
			_rewardMoney = 7000;
			break;
        
		case 9 :
			_assignLevelTime = 800;
			_assignLevelXP = 9000;
            _tempXP = _assignLevelXP;
			_tempTime = _assignLevelTime;
			_rewardMoney = 8000;
			break;
        
		case 10 :
			_assignLevelTime = 800;
			_assignLevelXP = 9000;
            _tempXP = _assignLevelXP;
			_tempTime = _assignLevelTime;
			_rewardMoney = 9000;
			break;
		}
	}

	/// <summary>
	/// Adds to the static total and refreshes the on-screen XP; a negative amount lowers it.
	/// </summary>
	public void AddEarningXP(int earnXP)
	{
		earningXP += earnXP;
		_LevelShowXPValue.text = string.Empty + earningXP;
	}
	
	public void SelectedNextStopList()
	{
		// Journeys 1 through 8 each copy one route list into _CalculateDis in order. The list is
		// appended to, not cleared, so calling this twice would list every stop twice.
		int selectedLevel = PlayerPrefs.GetInt("SELECTED_JOURNEY");
        switch (selectedLevel)
        {
            case 1:
            for(int i = 0;i < _nextLevelObjectHP.Count;i++)
            {
                _CalculateDis.Add(_nextLevelObjectHP[i]);
            }
                break;

            case 2:
            for(int i = 0;i < _nextLevelObjectHM.Count;i++)
            {
                _CalculateDis.Add(_nextLevelObjectHM[i]);
            }
                break;

            case 3:
            for(int i = 0;i < _nextLevelObjectPL.Count;i++)
            {
                _CalculateDis.Add(_nextLevelObjectPL[i]);
            }
                break;

            case 4:
            for(int i = 0;i < _nextLevelObjectLP.Count;i++)
            {
                _CalculateDis.Add(_nextLevelObjectLP[i]);
            }
                break;

            case 5:
            for(int i = 0;i < _nextLevelObjectHL.Count;i++)
            {
                _CalculateDis.Add(_nextLevelObjectHL[i]);
            }
                break;

            case 6:
            for(int i = 0;i < _nextLevelObjectLH.Count;i++)
            {
                _CalculateDis.Add(_nextLevelObjectLH[i]);
            }
                break;

            case 7:
            for(int i = 0;i < _nextLevelObjectDA.Count;i++)
            {
                _CalculateDis.Add(_nextLevelObjectDA[i]);
            }
                break;

            case 8:
            for(int i = 0;i < _nextLevelObjectAD.Count;i++)
            {
                _CalculateDis.Add(_nextLevelObjectAD[i]);
            }
                break;
        }
	}
}
