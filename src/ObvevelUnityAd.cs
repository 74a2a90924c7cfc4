using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows a rewarded video and, when it is watched to the end, grants the reward that REWARD_VIDEO
/// names: 2..6 a train, 7..10 coaches 2..5, 11 the double coins.
/// </summary>
public class ObvevelUnityAd : MonoBehaviour {
	public TrainSelection _trainSelection;
	public CoachSelection _coachSelection;
	public GameController _gameController;

	public void ShowRewardedAd () {
		ShowOptions options = new ShowOptions ();
		options.resultCallback = HandleShowResult;
		Advertisement.Show ("rewardedVideo", options);
	}

	//a skipped or failed video grants nothing
	void HandleShowResult (ShowResult result) {
		if (result == ShowResult.Finished) {
			int reward = PlayerPrefs.GetInt ("REWARD_VIDEO");
			if (reward >= 2 && reward <= 6) {
				PlayerPrefs.SetInt ("TRAIN_SELECT_VIDEO", reward);
				_trainSelection.VideoWatchedSuccess ();
			} else if (reward >= 7 && reward <= 10) {
				PlayerPrefs.SetInt ("COACH_SELECT_VIDEO", reward - 5);
				_coachSelection.VideoWatchedSuccess ();
			} else if (reward == 11) {
				_gameController.AfterWatchVideoDoubleCoin ();
			}
		}
	}
}
