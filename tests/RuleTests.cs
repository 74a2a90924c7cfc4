/*
 * Checks the rules that the menu and journey behaviours rest on. Each test starts a scene through
 * Play, using Start for the menu and Journey for a run, and drives it with typed commands or
 * DriveTo and Stop. It then asserts on the GameController, static flags and PlayerPrefs. Tests
 * that loop over cases restart the scene on each pass, so the prefs of one case do not carry into
 * the next.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using ZenFulcrum.Track;
using static Game.Tests.Play;

namespace Game.Tests
{
    /// <summary>The rules, branches and error paths that the jobs rest on.</summary>
    public class RuleTests
    {
        /// <summary>
        /// The controller is looked up on every access, so it always belongs to the scene started
        /// last.
        /// </summary>
        static GameController Game => Get<GameController>("GameController");

        [Fact]
        public void XpBarClampsAndShowsItsBaseFromNineThousandths()
        {
            // The fill is XP divided by 40000: 100 gives 0.0025 and 400 gives 0.01, while 80000 is
            // clamped to 1. The base shows at 400 but not at 100.
            foreach (var (xp, fill, shown) in new[] { (0, 0f, false), (100, 0.0025f, false), (400, 0.01f, true), (80000, 1f, true) })
            {
                Start("MainMenu", ("TOTAL_EARNED_XP", xp));
                Do("wait 0.02");
                Assert.Equal(fill, Get<Image>("XPBar").fillAmount);
                Assert.Equal(shown, Active("XPBase"));
            }
        }

        [Fact]
        public void VideoNotWatchedToTheEndGrantsNothing()
        {
            Start("MainMenu");
            // A skipped video leaves trains and coaches locked, and both selections stay at 1.
            Advertisement.result = ShowResult.Skipped;
            Do("wait 0.02", "click MenuUIManager CarearPanelActive", "click TrainSelection Train2", "click CoachSelection RajhdhaniCoach2", "click TrainShop Train2");
            Assert.Equal((0, 1, 0, 1), (PlayerPrefs.GetInt("TRAIN2"), PlayerPrefs.GetInt("SELECTED_TRAIN"), PlayerPrefs.GetInt("COACH2"), PlayerPrefs.GetInt("SELECTED_COACH")));
            Journey(1);
            // A failed video leaves the reward text empty and keeps the double-coin button shown.
            Advertisement.result = ShowResult.Failed;
            Do("click GameController DoubleCoinWatchVideo");
            Assert.Equal("", Game._getRewarded.text);
            Assert.True(Game.DoubleCoinButton.activeSelf);
        }

        [Fact]
        public void EachJourneyStartsOnItsRouteFacingItsDestination()
        {
            // Values at index j - 1 hold the start z and a point near the end of journey j, for
            // example journey 1 runs from 0 towards 1900.
            float[] starts = { 0, 0, 7426.8f, 16001.6f, 0, 16001.6f, 15960.9f, 7421.1f }, ends = { 1900, 2600, 8200, 15200, 3200, 15000, 15300, 8300 };
            for (int j = 1; j <= 8; j++)
            {
                PlayerPrefs.SetInt("SELECTED_JOURNEY", j);
                // DetectSelectedJourney works out REVERSE_JOURNEY from the selected journey, and
                // that value is passed into Journey, which writes it back into the fresh prefs.
                GameController.DetectSelectedJourney();
                int reversed = PlayerPrefs.GetInt("REVERSE_JOURNEY");
                Journey(j, reversed);
                Assert.Equal(j == 4 || j == 6 || j == 7 ? 1 : 0, reversed);
                Assert.Equal(starts[j - 1], Engine.transform.parent.position.z, 0.1f);
                Assert.Equal("Scenery " + (j == 4 || j == 6 ? 2 : j == 7 ? 3 : j == 8 ? 4 : 1), Enumerable.Range(1, 4).Select(i => "Scenery " + i).Single(Active));
                Assert.Equal(j, Assert.Single(Enumerable.Range(1, 8), i => Active("Destination " + i)));
                Assert.Equal(reversed == 1, Engine.GetComponent<TrackCart>().cartReversed);
                float before = System.Math.Abs(ends[j - 1] - Z);
                Do("slide Throttle 20", "wait 3");
                // Three seconds at throttle 20 must shorten the distance to the end by more than
                // 5, which shows the train faces its destination.
                Assert.True(System.Math.Abs(ends[j - 1] - Z) < before - 5, "journey " + j);
            }
        }

        [Fact]
        public void XpNeedsTheWaitAtTheRedSignalAndTheHornAtTheCrossing()
        {
            // Journey 2 driven to z 720 with no stop and no horn shows 100 XP, and both counters
            // stay 0.
            Journey(2);
            DriveTo(720);
            Assert.Equal("100", Text("XP"));
            Assert.Equal(0, PlayerPrefs.GetInt("RED_LIGHT_STOP"));
            Assert.Equal(0, SoundManager._hornPlayDetact);
        }

        [Fact]
        public void PassingTheMiddleStationWithoutTheStopFailsTheRun()
        {
            // Running past z 1462 without the middle-station stop makes the engine kinematic and
            // raises the fail flag and crash panel.
            Journey(1);
            DriveTo(1462);
            Do("wait 0.1");
            Assert.True(Engine.GetComponent<Rigidbody>().isKinematic);
            Assert.True(LevelFail._levelFailed);
            Assert.True(Active("CrashPanel"));
        }

        [Fact]
        public void CompletionWaitsForThreeStillSecondsInTheDestination()
        {
            Journey(2);
            DriveTo(2510);
            Stop();
            // A light throttle after 2 s of standing moves the train, so the next 2 s do not
            // complete the run. Only 3.1 s of standing after the second Stop does.
            Do("wait 2", "slide Throttle 3", "wait 2");
            Assert.False(Active("CompletePanel"));
            Stop();
            Do("wait 3.1");
            Assert.True(Active("CompletePanel"));
        }

        [Fact]
        public void CareerCountStopsAtEightAndQuickPlayLeavesIt()
        {
            // In career mode the count stays at 8 and the run earns 7200, while quick play leaves
            // a count of 3 unchanged and earns 0.
            foreach (var (quick, completed, after, xp) in new[] { (0, 8, 8, "7200"), (1, 3, 3, "0") })
            {
                Journey(8, 0, ("COMPLETED_JOURNEY", completed), ("QUICK_PLAY", quick), ("SELECTED_TRAIN", 1), ("SELECTED_COACH", 1));
                DriveTo(8220, 30);
                Stop();
                Do("wait 3.1");
                Assert.Equal(after, PlayerPrefs.GetInt("COMPLETED_JOURNEY"));
                Assert.Equal(xp, Game._earnedXP.text);
            }
        }

        [Fact]
        public void PauseHoldsTimeUntilResumed()
        {
            Journey(2);
            // The second pause press does not resume play: after 5 s the clock still reads two
            // seconds and the time scale is 0.
            Do("wait 2", "click GameController GamePauseButton", "click GameController GamePauseButton", "wait 5");
            var clock = Get<LevelTimer>("Level Time and XP")._LevelShowTimeValue;
            Assert.Equal(("00 : 02", 0f), (clock.text, Time.timeScale));
            // Resume is pressed twice, then one second runs, and the clock advances to three
            // seconds with the audio unpaused.
            Do("click GameController ResumeGameAfterPause", "click GameController ResumeGameAfterPause", "wait 1");
            Assert.Equal(("00 : 03", 1f, false), (clock.text, Time.timeScale, AudioListener.pause));
        }

        [Fact]
        public void NextJourneyAfterTheEighthGoesHome()
        {
            Journey(8);
            // From journey 8, LoadNextJourney keeps SELECTED_JOURNEY at 8 and returns to MainMenu
            // within 3.5 s.
            Do("click GameController LoadNextJourney", "wait 3.5");
            Assert.Equal(8, PlayerPrefs.GetInt("SELECTED_JOURNEY"));
            Assert.Contains("scene: MainMenu", Do("show"));
        }

        [Fact]
        public void NoAchievementIsReportedWithoutSignIn()
        {
            // The completed count and XP are both high, yet with no social sign-in nothing reaches
            // Social.reported.
            Journey(1, 0, ("COMPLETED_JOURNEY", 8), ("TOTAL_EARNED_XP", 20000));
            Do("click GameController AllAchievementCondition");
            Assert.Empty(Social.reported);
        }
    }
}
