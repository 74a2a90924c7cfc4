/*
 * Drives the garage screen where the player picks an engine and then a coach. enginePanel and
 * coachPanel act as a pair of flags for which panel is shown. The static, 1-based _selectedEngine
 * and _selectedCoach hold the two choices. The arrow buttons change the current choice and call
 * ChangeObject, which shows only the matching model and detail object and hides the arrow at
 * either end of the range. PlayNowButton and BackButtonOnLocomotiveSection step forward from
 * engine to coach to level load, or back from coach to engine to the menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LocomotiveEngineShow : MonoBehaviour
{
	[Header("-------------All Train Engine List-----------")]
	public List<GameObject> EngineList;
	[Header("-------------All Engine Detail List-----------")]
	public List<GameObject> EngineDetailList;

	[Header("-------------All Train Coaches List-----------")]
	public List<GameObject> CoachList;
	[Header("-------------All Engine Detail List-----------")]
	public List<GameObject> CoachDetailList;

	int i;

	public Text 		_engineTxt;
	public Text 		_coachTxt;
	
	public GameObject 	_leftArrowButton;
	public GameObject 	_rightArrowButton;

	public int 			enginePanel;
	public int			coachPanel;

	/// <summary>
	/// 1-based: a value of 3 selects list index 2 in ChangeObject.
	/// </summary>
	public static int 	_selectedEngine;
	public static int	_selectedCoach;

	public GameObject 	_engineObject;
	public GameObject 	_coachObject;
	public GameObject 	_engineDetailsObject;
	public GameObject 	_coachdetailsObject;

	public Image 		_nextButton;
	public Sprite 		_nextImage;
	public Sprite 		_playNowImage;

	public Text 		_selectedLocomotiveSection;

	public MenuUIManager _menuUIManger;
	public JourneyLockUnlock _journeylockUnlock;

	void Start()
	{
		enginePanel = 1;
		coachPanel = 0;

		// Both choices reset to the first item whenever this screen starts, even though the fields
		// are static.
		_selectedEngine = 1;
		_selectedCoach = 1;

		// Opens on the engine panel, which also applies _selectedEngine to the models and arrows.
		EngineActiveButton();
	}

	public void EngineActiveButton()
	{
		enginePanel = 1;
		coachPanel = 0;

		_engineTxt.color = Color.yellow;
		_coachTxt.color = Color.white;

		_engineObject.SetActive(true);
		_coachObject.SetActive(false);

		_engineDetailsObject.SetActive(true);
		_coachdetailsObject.SetActive(false);

		ChangeObject(_selectedEngine);

		// The engine panel shows _nextImage and the coach panel shows _playNowImage, matching what
		// PlayNowButton does on each panel.
		_nextButton.sprite = _nextImage;

		_selectedLocomotiveSection.text = "Engine";
	}

	public void CoachesActiveButton()
	{
		enginePanel = 0;
		coachPanel = 1;

		_engineTxt.color = Color.white;
		_coachTxt.color = Color.yellow;

		_engineObject.SetActive(false);
		_coachObject.SetActive(true);

		_engineDetailsObject.SetActive(false);
		_coachdetailsObject.SetActive(true);

		ChangeObject(_selectedCoach);

		_nextButton.sprite = _playNowImage;

		_selectedLocomotiveSection.text = "Coach";
	}

	public void LeftArrowButtonClk()
	{
		// On the coach panel enginePanel is 0, so the else branch handles coaches. There is no
		// bound check here; the arrow hidden at each end of the range keeps the index inside it.
		if(enginePanel == 1)
		{
			_selectedEngine--;
			ChangeObject(_selectedEngine);
		}
		else if(enginePanel == 0)
		{
			print("selected coach=L="+_selectedCoach);
			_selectedCoach--;
			ChangeObject(_selectedCoach);
			print("selected coach=lL="+_selectedCoach);
		}
	}

	public void RightArrowButtonClk()
	{
		if(enginePanel == 1)
		{
			_selectedEngine++;
			ChangeObject(_selectedEngine);
		}
		else if(enginePanel == 0)
		{
			_selectedCoach++;
			ChangeObject(_selectedCoach);
		}
	}

	public void ChangeObject(int selectedNo)
	{
		if(enginePanel == 1)
		{
			// EngineDetailList is indexed with the same i, so it needs at least as many entries as
			// EngineList. Example: selectedNo 2 activates index 1 of both lists and deactivates
			// the rest.
			for(int i = 0; i < EngineList.Count; i++)
			{
				if(i != selectedNo - 1)
				{
					EngineList[i].SetActive(false);
					EngineDetailList[i].SetActive(false);
				}
				else if(i == selectedNo - 1)
				{
					EngineList[i].SetActive(true);
					EngineDetailList[i].SetActive(true);
				}
			}

			// Engine choices run from 1 to 6: the left arrow hides at 1 and the right arrow hides
			// at 6. Any other value leaves the arrows as they were.
			switch (selectedNo) 
			{
			case 1 :
				_leftArrowButton.SetActive(false);
				_rightArrowButton.SetActive(true);
				break;
			case 2 :
				_leftArrowButton.SetActive(true);
				_rightArrowButton.SetActive(true);
				break;
			case 3 :
				_leftArrowButton.SetActive(true);
				_rightArrowButton.SetActive(true);
				break;

			case 4 :
				_leftArrowButton.SetActive(true);
				_rightArrowButton.SetActive(true);
				break;
			case 5 :
				_leftArrowButton.SetActive(true);
				_rightArrowButton.SetActive(true);
				break;
			case 6 :
				_leftArrowButton.SetActive(true);
				_rightArrowButton.SetActive(false);
				break;
			}
		}
		else if(coachPanel == 1)
		{
			for(int i = 0; i < CoachList.Count; i++)
			{
				if(i != selectedNo - 1)
				{
					CoachList[i].SetActive(false);
					CoachDetailList[i].SetActive(false);
				}
				else if(i == selectedNo - 1)
				{
					CoachList[i].SetActive(true);
					CoachDetailList[i].SetActive(true);
				}
			}

			// Coaches run from 1 to 5, so the right arrow hides at 5 instead of 6.
			switch (selectedNo) 
			{
			case 1 :
				_leftArrowButton.SetActive(false);
				_rightArrowButton.SetActive(true);
				break;
			case 2 :
				_leftArrowButton.SetActive(true);
				_rightArrowButton.SetActive(true);
				break;
			case 3 :
				_leftArrowButton.SetActive(true);
				_rightArrowButton.SetActive(true);
				break;

			case 4 :
				_leftArrowButton.SetActive(true);
				_rightArrowButton.SetActive(true);
				break;
			case 5 :
				_rightArrowButton.SetActive(false);
				_leftArrowButton.SetActive(true);
				break;
			}
		}
	}

	/// <summary>
	/// From the engine panel the first press switches to coaches. On the coach panel it hands off
	/// to JourneyLockUnlock to load the level.
	/// </summary>
	public void PlayNowButton()
	{
		if(enginePanel == 1)
		{
			CoachesActiveButton();
		}
		else if(coachPanel == 1)
		{
			_journeylockUnlock.QuickPlayLevelLoad();
		}
	}

	/// <summary>
	/// Mirrors PlayNowButton: back from coaches returns to engines, and back from engines opens the
	/// menu panel.
	/// </summary>
	public void BackButtonOnLocomotiveSection()
	{
		if(coachPanel == 1)
		{
			EngineActiveButton();
		}
		else if(enginePanel == 1)
		{
			_menuUIManger.MenuPanelActive();
		}
	}

}
