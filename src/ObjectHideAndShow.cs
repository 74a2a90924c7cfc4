/*
 * Turns on the scene content for the journey stored under SELECTED_JOURNEY when the level starts.
 * Each helper reads the same key and activates one entry of its list, grouping journeys into four
 * routes: 1, 2, 3 and 5 use index 0, 4 and 6 use index 1, 7 uses index 2 and 8 uses index 3. The
 * level-complete and next-station lists are indexed directly by journey id minus one.
 * REVERSE_JOURNEY picks the camera and road objects for the direction of travel. Nothing is
 * deactivated here, so anything meant to stay hidden must start inactive in the scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectHideAndShow : MonoBehaviour 
{
	[Header("----------Station Object List----------")]
	public List<GameObject> _stationObjectList;
	[Header("----------Building Object List----------")]
	public List<GameObject> _buildingObjectList;
	[Header("----------Track Turns Object List----------")]
	[Space(20)]
	public List<GameObject> _TurnObjectList;
	[Header("----------General AI Object List----------")]
	public List<GameObject> _GeneralAIObjectList;
	[Header("----------General AI Train Object List----------")]
	public List<GameObject> _GeneralAITrainObjectList;
	[Header("----------Player AI Object List----------")]
	public List<GameObject> _PlayerObjectList;
	[Header("----------Player AI Train Object List----------")]
	public List<GameObject> _PlayerAITrainsObjectList;
	[Header("----------Default Train Object List----------")]
	public List<GameObject> _DefaultTrainsObjectList;
	[Header("----------Green Light Object List----------")]
	public List<GameObject> _GreenLightObjectList;
	[Header("----------Track Blocker Object List----------")]
	public List<GameObject> _TrackerBlockerObjectList;
	[Header("----------Fail AI Object List----------")]
	public List<GameObject> _FailObjectList;
	[Header("----------Level Complete Object List----------")]
	public List<GameObject> _LevelCompleteObjectList;
	[Header("----------Next Stop Object List----------")]
	public List<GameObject> _NextStationObjectList;
	[Header("----------Speed Limit Object List----------")]
	public List<GameObject> _SpeedLimitObjectList;
	[Header("----------Bridge CAmera Object----------")]
	public GameObject 		_forwardJourneyObj;
	public GameObject 		_reverseJourneyObj;
    [Header("----------Road Object List----------")]
    public GameObject       _HLADRoadObject;
    public GameObject       _LHDARoadObject;


    void Start () 
	{
		// Journeys 1 to 6 share station set 0 and journeys 7 and 8 use set 1; any other id
		// activates no station.
		switch (PlayerPrefs.GetInt("SELECTED_JOURNEY")) 
		{
		case 1 : 
		case 2 : 
		case 3 : 
		case 4 : 
		case 5 : 
		case 6 :
			_stationObjectList[0].SetActive(true);
			break;
		case 7 :
		case 8 :
			_stationObjectList[1].SetActive(true);
			break;
		}

		// Each helper touches only its own lists, so their order here does not change the result.
		TrackChangeObject();
		GeneralAIObject();
		GeneralAITrainObject();
		PlayerAIObject();
		PlayerAITrainObject();
		TrackBlockerObject();
		// Indexed by journey id minus one, so journey 3 enables element 2; both lists need one
		// entry per journey.
		_LevelCompleteObjectList[PlayerPrefs.GetInt("SELECTED_JOURNEY")-1].SetActive(true);
		_NextStationObjectList[PlayerPrefs.GetInt("SELECTED_JOURNEY")-1].SetActive(true);
		
		GreenSignalObject();
		DefaultTrainsActive();

        // REVERSE_JOURNEY 1 selects the reverse camera object and _LHDARoadObject, and 0 selects
        // the forward one with _HLADRoadObject. Any other value changes none of them.
        if(PlayerPrefs.GetInt("REVERSE_JOURNEY") == 1)
        {
            _reverseJourneyObj.SetActive(true);
            _forwardJourneyObj.SetActive(false);
            _LHDARoadObject.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("REVERSE_JOURNEY") == 0)
        {
            _reverseJourneyObj.SetActive(false);
            _forwardJourneyObj.SetActive(true);
            _HLADRoadObject.SetActive(true);
        }
	}

	public void TrackChangeObject()
	{
		switch (PlayerPrefs.GetInt("SELECTED_JOURNEY")) 
		{
		// Journeys 1, 2, 3 and 5 share the index-0 track set, and 4 and 6 share index 1. The same
		// grouping repeats in every helper below.
		case 1 : case 2 : case 3 : case 5 :
			_TurnObjectList[0].SetActive(true);
			break;	

		case 4 : case 6 :
			_TurnObjectList[1].SetActive(true);
			break;

		case 7 :
			_TurnObjectList[2].SetActive(true);
			break;

		case 8 :
			_TurnObjectList[3].SetActive(true);
			break;
		}
	}

	public void GeneralAIObject()
	{
		switch (PlayerPrefs.GetInt("SELECTED_JOURNEY")) 
		{
		// Journey 8 reads index 3, so each route list needs at least four entries.
		case 1 : case 2 : case 3 : case 5 :
			_GeneralAIObjectList[0].SetActive(true);
			break;	

		case 4 : case 6 :
			_GeneralAIObjectList[1].SetActive(true);
			break;

		case 7 :
			_GeneralAIObjectList[2].SetActive(true);
			break;

		case 8 :
			_GeneralAIObjectList[3].SetActive(true);
			break;
		}
	}

	public void GeneralAITrainObject()
	{
		switch (PlayerPrefs.GetInt("SELECTED_JOURNEY")) 
		{
		// Also enables the speed-limit set at the same index, so _SpeedLimitObjectList follows the
		// four-route grouping too.
		case 1 : case 2 : case 3 : case 5 :
			_GeneralAITrainObjectList[0].SetActive(true);
			_SpeedLimitObjectList[0].SetActive(true);
			break;	

		case 4 : case 6 :
			_GeneralAITrainObjectList[1].SetActive(true);
			_SpeedLimitObjectList[1].SetActive(true);
			break;

		case 7 :
			_GeneralAITrainObjectList[2].SetActive(true);
			_SpeedLimitObjectList[2].SetActive(true);
			break;

		case 8 :
			_GeneralAITrainObjectList[3].SetActive(true);
			_SpeedLimitObjectList[3].SetActive(true);
			break;
		}
	}

	public void PlayerAIObject()
	{
		switch (PlayerPrefs.GetInt("SELECTED_JOURNEY")) 
		{
		case 1 : case 2 : case 3 : case 5 :
			_PlayerObjectList[0].SetActive(true);
			break;	

		case 4 : case 6 :
			_PlayerObjectList[1].SetActive(true);
			break;

		case 7 :
			_PlayerObjectList[2].SetActive(true);
			break;

		case 8 :
			_PlayerObjectList[3].SetActive(true);
			break;
		}
	}

	public void PlayerAITrainObject()
	{
		switch (PlayerPrefs.GetInt("SELECTED_JOURNEY")) 
		{
		case 1 : case 2 : case 3 : case 5 :
			_PlayerAITrainsObjectList[0].SetActive(true);
			break;	

		case 4 : case 6 :
			_PlayerAITrainsObjectList[1].SetActive(true);
			break;

		case 7 :
			_PlayerAITrainsObjectList[2].SetActive(true);
			break;

		case 8 :
			_PlayerAITrainsObjectList[3].SetActive(true);
			break;
		}
	}

	public void CrashObject()
	{
		switch (PlayerPrefs.GetInt("SELECTED_JOURNEY")) 
		{
		case 1 :
			break;	
		}
	}

	public void TrackBlockerObject()
	{
		switch (PlayerPrefs.GetInt("SELECTED_JOURNEY")) 
		{
		case 1 : case 2 : case 3 : case 5 :
			_TrackerBlockerObjectList[0].SetActive(true);
			break;	

		case 4 : case 6 :
			_TrackerBlockerObjectList[1].SetActive(true);
			break;

		case 7 :
			_TrackerBlockerObjectList[2].SetActive(true);
			break;

		case 8 :
			_TrackerBlockerObjectList[3].SetActive(true);
			break;
		}
	}

	public void GreenSignalObject()
	{
		switch (PlayerPrefs.GetInt("SELECTED_JOURNEY")) 
		{
		case 1 : case 2 : case 3 : case 5 :
			_GreenLightObjectList[0].SetActive(true);
			break;	

		case 4 : case 6 :
			_GreenLightObjectList[1].SetActive(true);
			break;

		case 7 :
			_GreenLightObjectList[2].SetActive(true);
			break;

		case 8 :
			_GreenLightObjectList[3].SetActive(true);
			break;
		}
	}

	public void DefaultTrainsActive()
	{
		switch (PlayerPrefs.GetInt("SELECTED_JOURNEY")) 
		{
		case 1 : case 2 : case 3 : case 5 :
			_DefaultTrainsObjectList[0].SetActive(true);
			break;	

		case 4 : case 6 :
			_DefaultTrainsObjectList[1].SetActive(true);
			break;

		case 7 :
			_DefaultTrainsObjectList[2].SetActive(true);
			break;

		case 8 :
			_DefaultTrainsObjectList[3].SetActive(true);
			break;
		}
	}

	public void SpeedLimitObject()
	{
		switch (PlayerPrefs.GetInt("SELECTED_JOURNEY")) 
		{
		case 1 :
			break;	
		}
	}
}
