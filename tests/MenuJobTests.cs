/*
 * Drives the main menu scene one behaviour per test. Each test seeds PlayerPrefs and starts the
 * scene through Menu, then sends typed click, slide, key and wait commands with Do. It then checks
 * which objects are active, the UI values, and the prefs the scene wrote. OnlyPanel and Panels
 * together check that exactly one of the six menu panels shows at a time. Tests that read opened
 * links or achievement output redirect Console.Out and put it back in a finally block, so later
 * tests keep the real console.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.Play;

namespace Game.Tests
{
    /// <summary>The jobs of the main menu, one test a job.</summary>
    public class MenuJobTests
    {
        /// <summary>
        /// Active counts a panel as shown when GameObject.Find returns it, so each name must match
        /// the scene object exactly.
        /// </summary>
        static readonly string[] Panels = { "MenuPanel", "InfoPanel", "SettingPanel", "ExitPanel", "LocomotivePanel", "CarearPanel" };

        /// <summary>
        /// Assert.Single with a predicate fails when no panel or more than one panel is active, and
        /// otherwise returns the one active name for the caller to compare.
        /// </summary>
        static string OnlyPanel() => Assert.Single(Panels, Active);

        /// <summary>
        /// Start rewrites PlayerPrefs with only the given pairs, so each test begins from a known
        /// state, and the 0.1 s wait lets the scene's start-up code run before any assertion.
        /// </summary>
        static void Menu(params (string, object)[] prefs)
        {
            // Job07 sets SOCIAL_USER, so clearing it here makes every menu start signed out and
            // showing the guest name.
            Environment.SetEnvironmentVariable("SOCIAL_USER", null);
            Start("MainMenu", prefs);
            Do("wait 0.1");
        }

        [Fact]
        public void Job01_MenuStart()
        {
            // 10000 XP gives a fill of 0.25, the same scale as in RuleTests, where 400 XP gives
            // 0.01.
            Menu(("TOTAL_EARNED_XP", 10000));
            Assert.Equal("MenuPanel", OnlyPanel());
            // The seeded prefs hold no volume keys, so these reads show the scene itself stored 1
            // for both and applied that to the listener and the manager's AudioSource.
            Assert.Equal(1, PlayerPrefs.GetFloat("SOUND_VOLUME"));
            Assert.Equal(1, PlayerPrefs.GetFloat("MUSIC_VOLUME"));
            Assert.Equal(1, AudioListener.volume);
            Assert.Equal(1, Get<AudioSource>("MenuUIManager").volume);
            Assert.Equal("10000 Pts", Text("TotalXP"));
            Assert.Equal(0.25f, Get<Image>("XPBar").fillAmount);
            Assert.True(Active("XPBase"));
            Assert.Equal("Welcome Guest", Text("ProfileName"));
            // The career panel has its own XP label and bar, which must show the same 10000 and
            // 0.25 as the main menu.
            Do("click MenuUIManager CarearPanelActive");
            Assert.Equal("10000 Pts", Text("GarageTotalXP"));
            Assert.Equal(0.25f, Get<Image>("GarageXPBar").fillAmount);
        }

        [Fact]
        public void Job02_MenuPanels()
        {
            Menu();
            // Reversed, the loop ends on MenuPanel, so the Escape key below is pressed from the
            // main menu.
            foreach (var panel in Panels.Reverse())
            {
                // The button name comes from the panel name, for example "CarearPanel" becomes
                // "CarearPanelActive". The 0.3 s wait runs before each click, and the isPlaying
                // check shows each switch plays the menu sound.
                Do("wait 0.3", "click MenuUIManager " + panel.Replace("Panel", "") + "PanelActive");
                Assert.Equal(panel, OnlyPanel());
                Assert.True(Get<AudioSource>("MenuUIManager").isPlaying);
            }
            Do("key Escape");
            Assert.Equal("ExitPanel", OnlyPanel());
        }

        [Fact]
        public void Job03_MenuSettings()
        {
            Menu();
            // MusicButton opens only the music slider, so SoundSlider stays absent. Sliding to 0
            // stores MUSIC_VOLUME 0 and swaps both sprites.
            Do("click MenuUIManager SettingPanelActive", "click MenuUIManager MusicButton", "slide MusicSlider 0");
            Assert.False(Active("SoundSlider"));
            Assert.Equal("radio_on", Get<Image>("MusicButton").sprite.name);
            Assert.Equal("sound_off", Get<Image>("MusicSymbol").sprite.name);
            Assert.Equal(0, PlayerPrefs.GetFloat("MUSIC_VOLUME"));
            // The sound slider stores 0.5 at once, but the listener keeps 1 until SoundOkButton
            // applies the value and returns to the menu panel.
            Do("click MenuUIManager SoundButton", "slide SoundSlider 0.5");
            Assert.Equal(0.5f, PlayerPrefs.GetFloat("SOUND_VOLUME"));
            Assert.Equal(1, AudioListener.volume);
            Do("click MenuUIManager SoundOkButton");
            Assert.Equal(0.5f, AudioListener.volume);
            Assert.Equal(0.5f, Get<AudioSource>("MenuUIManager").volume);
            Assert.Equal("MenuPanel", OnlyPanel());
        }

        [Fact]
        public void Job04_MenuLinks()
        {
            Menu();
            // Each link click writes its target to the console on its own line, so the captured
            // text holds one line per click, in click order.
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try { Do("click MenuUIManager MoreApps", "click MenuUIManager PrivacyPolicy", "click MenuUIManager Game1Link", "click MenuUIManager Game2Link", "click MenuUIManager FaceBookLink"); }
            finally { Console.SetOut(console); }
            // RemoveEmptyEntries drops the piece after the trailing newline, so five clicks give
            // exactly five entries, which the indexes below rely on.
            var opened = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(5, opened.Length);
            Assert.Contains("developer?id=Sample%20Publisher", opened[0]);
            Assert.Contains("privacy-policy.html", opened[1]);
            Assert.Contains("bus_simulator", opened[2]);
            Assert.Contains("tanker_truck", opened[3]);
            Assert.Contains("facebook.com/SampleRailGamePage", opened[4]);
        }

        [Fact]
        public void Job05_MenuExit()
        {
            // Seeding an unlocked train 4 and coach 3 as selected lets the exit check that
            // ApplicationExit resets all four keys to 0 before it quits.
            Menu(("TRAIN4", 1), ("COACH3", 1), ("SELECTED_TRAIN", 4), ("SELECTED_COACH", 3));
            Do("click MenuUIManager ApplicationExit");
            foreach (var key in new[] { "SELECTED_TRAIN", "TRAIN4", "SELECTED_COACH", "COACH3" })
                Assert.Equal(0, PlayerPrefs.GetInt(key));
            Assert.True(Host.quit);
        }

        [Fact]
        public void Job06_MenuTrainDetails()
        {
            Menu();
            // _trainselect is static and outlives scene starts, so it is reset here to make the
            // arrow count start from the first detail.
            MenuUIManager._trainselect = 0;
            Do("click MenuUIManager CarearPanelActive", "click MenuUIManager LocomotiveRightArrow");
            // One right arrow shows detail 1 alone, and the left arrow stays hidden at the first
            // position.
            Assert.Equal("TrainDetail 1", Assert.Single(Enumerable.Range(1, 5).Select(i => "TrainDetail " + i), Active));
            Assert.False(Active("TrainDetailLeftArrow"));
            // Four more clicks reach detail 5, the last one, where the right arrow hides. One left
            // click then shows detail 4 with both arrows.
            Do("click MenuUIManager LocomotiveRightArrow", "click MenuUIManager LocomotiveRightArrow", "click MenuUIManager LocomotiveRightArrow", "click MenuUIManager LocomotiveRightArrow");
            Assert.True(Active("TrainDetail 5") && !Active("TrainDetail 4"));
            Assert.False(Active("TrainDetailRightArrow"));
            Do("click MenuUIManager LocomotiveLeftArrow");
            Assert.True(Active("TrainDetail 4") && Active("TrainDetailRightArrow") && Active("TrainDetailLeftArrow"));
        }

        [Fact]
        public void Job07_MenuAchievements()
        {
            // Without SOCIAL_USER, the achievement button leaves the stored profile name in both
            // the label and the prefs.
            Menu(("PROFILE_NAME", "Asha"));
            Do("click MenuUIManager MenuAchievementButton");
            Assert.Equal(("Asha", "Asha"), (Text("ProfileName"), PlayerPrefs.GetString("PROFILE_NAME")));
            // A fresh Menu rewrites the prefs without a profile name, so the greeting falls back
            // to the guest text.
            Menu();
            Assert.Equal("Welcome Guest", Text("ProfileName"));
            Environment.SetEnvironmentVariable("SOCIAL_USER", "Asha");
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // With SOCIAL_USER set, the first click only signs in: it copies the user name
                // into the prefs and both profile labels and prints nothing.
                Do("click MenuUIManager MenuAchievementButton");
                Assert.Equal("Asha", PlayerPrefs.GetString("PROFILE_NAME"));
                Assert.Equal(("Asha", "Asha"), (Text("ProfileName"), Get<MenuUIManager>("MenuUIManager").garageProfileName.text));
                Assert.Equal("", output.ToString());
                // Once signed in, the same button shows achievements, which print a line starting
                // "achievements:".
                Do("click MenuUIManager MenuAchievementButton");
                Assert.StartsWith("achievements:", output.ToString());
                // Start is called directly rather than through Menu, because Menu would clear
                // SOCIAL_USER. The name still shows after the prefs are emptied, so it comes from
                // the sign-in.
                Start("MainMenu");
                Do("wait 0.1");
                Assert.Equal("Asha", Text("ProfileName"));
            }
            finally
            {
                Console.SetOut(console);
                Environment.SetEnvironmentVariable("SOCIAL_USER", null);
            }
        }

        [Fact]
        public void Job08_MenuWatchVideoTest()
        {
            // The watch-video button adds one to COMPLETED_JOURNEY, so 2 becomes 3.
            Menu(("COMPLETED_JOURNEY", 2));
            Do("click MenuUIManager MenuWatchVideoTest");
            Assert.Equal(3, PlayerPrefs.GetInt("COMPLETED_JOURNEY"));
        }

        [Fact]
        public void Job09_LocomotivePickAndPlay()
        {
            Menu();
            // The locomotive panel opens on the engine section, with the engine tab yellow, the
            // "next" sprite and Engine 1 as the first choice.
            Do("click MenuUIManager LocomotivePanelActive", "wait 0.1");
            Assert.Equal("Engine", Text("Section"));
            Assert.Equal(Color.yellow, Get<Text>("EngineTab").color);
            Assert.Equal("next", Get<Image>("NextButton").sprite.name);
            Assert.True(Active("Engine 1") && !Active("LeftArrow"));
            // Five right clicks go from Engine 1 to Engine 6, the last one, which hides the right
            // arrow.
            Do(Enumerable.Repeat("click LocomotiveEngineShow RightArrowButtonClk", 5).ToArray());
            Assert.True(Active("Engine 6") && !Active("Engine 1") && !Active("RightArrow"));
            // Stepping back to Engine 5 and pressing PlayNowButton moves to the coach section,
            // where the button turns to "play_now".
            Do("click LocomotiveEngineShow LeftArrowButtonClk", "click LocomotiveEngineShow PlayNowButton");
            Assert.Equal("Coach", Text("Section"));
            Assert.Equal(Color.yellow, Get<Text>("CoachTab").color);
            Assert.Equal("play_now", Get<Image>("NextButton").sprite.name);
            Do(Enumerable.Repeat("click LocomotiveEngineShow RightArrowButtonClk", 4).ToArray());
            Assert.True(Active("Coach 5") && !Active("Engine 5") && !Active("RightArrow"));
            // The first back click returns to the engine section with Engine 5 still chosen, and
            // the second back click leaves the panel for the main menu.
            Do("click LocomotiveEngineShow BackButtonOnLocomotiveSection");
            Assert.True(Active("Engine 5"));
            Do("click LocomotiveEngineShow BackButtonOnLocomotiveSection");
            Assert.Equal("MenuPanel", OnlyPanel());
            // After reopening, two PlayNowButton presses pass the engine and coach sections and
            // load the journey. The asserts show the earlier picks of Engine 5 and coach train 5
            // carried into the game as quick play of journey 1.
            Do("click MenuUIManager LocomotivePanelActive", "click LocomotiveEngineShow PlayNowButton", "click LocomotiveEngineShow PlayNowButton", "wait 0.1");
            Assert.Contains("scene: Howrah to Lucknow", Do("show"));
            Assert.Equal(1, PlayerPrefs.GetInt("QUICK_PLAY"));
            Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_JOURNEY"));
            Assert.Equal("Engine 5", Engine.name);
            Assert.Equal("Coach Train 5", Engine.transform.parent.name);
        }

        [Fact]
        public void Job10_GarageTrains()
        {
            // With trains 2 to 6 unlocked, UnlockAllTrains is hidden. Train 2 shows as selected,
            // and train 1 carries the no-video select sprite.
            Menu(("TRAIN2", 1), ("TRAIN3", 1), ("TRAIN4", 1), ("TRAIN5", 1), ("TRAIN6", 1), ("SELECTED_TRAIN", 2));
            Do("click MenuUIManager CarearPanelActive");
            Assert.False(Active("UnlockAllTrains"));
            Assert.Equal("selected", Get<Image>("Train2").sprite.name);
            Assert.Equal("select_no_video", Get<Image>("Train1").sprite.name);
            Do("click TrainSelection Train1");
            Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_TRAIN"));

            // Train 3 starts locked here, so clicking it stores 3 in TRAIN_SELECT_VIDEO before the
            // reward unlocks and selects it.
            Menu();
            Do("click MenuUIManager CarearPanelActive", "click TrainSelection Train3");
            Assert.Equal(3, PlayerPrefs.GetInt("TRAIN_SELECT_VIDEO"));
            Assert.Equal(1, PlayerPrefs.GetInt("TRAIN3"));
            Assert.Equal(3, PlayerPrefs.GetInt("SELECTED_TRAIN"));
            Assert.Equal("selected", Get<Image>("Train3").sprite.name);
            Assert.Equal("select_no_video", Get<Image>("Train1").sprite.name);
            // ResetAllTrain sets TRAIN3 and SELECTED_TRAIN back to 0.
            Do("click TrainSelection ResetAllTrain");
            Assert.Equal(0, PlayerPrefs.GetInt("TRAIN3"));
            Assert.Equal(0, PlayerPrefs.GetInt("SELECTED_TRAIN"));
        }

        [Fact]
        public void Job11_GarageCoaches()
        {
            // With coaches 2 to 5 unlocked, UnlockAllCoaches is hidden.
            Menu(("COACH2", 1), ("COACH3", 1), ("COACH4", 1), ("COACH5", 1));
            Do("click MenuUIManager CarearPanelActive");
            Assert.False(Active("UnlockAllCoaches"));

            Menu();
            // Coal coach 4 is locked, so the click records the reward video values, then unlocks
            // and selects coach 4. The AC coach 1 click below selects without those steps.
            Do("click MenuUIManager CarearPanelActive", "click CoachSelection CoalCoach4");
            Assert.Equal(9, PlayerPrefs.GetInt("REWARD_VIDEO"));
            Assert.Equal(4, PlayerPrefs.GetInt("COACH_SELECT_VIDEO"));
            Assert.Equal(1, PlayerPrefs.GetInt("COACH4"));
            Assert.Equal(4, PlayerPrefs.GetInt("SELECTED_COACH"));
            Assert.Equal("selected", Get<Image>("Coach4").sprite.name);
            Do("click CoachSelection AcCoach1");
            Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_COACH"));
            Assert.Equal("selected", Get<Image>("Coach1").sprite.name);
        }

        [Fact]
        public void Job12_TrainShop()
        {
            // Owning train 2 hides its price, while train 3 still shows one.
            Menu(("TRAIN2", 1));
            Do("click MenuUIManager CarearPanelActive");
            Assert.False(Active("Price2"));
            Assert.True(Active("Price3"));
            // On a train not yet owned, the first click only buys it: TRAIN3 becomes 1 while the
            // selection stays at train 1. The second click selects the owned train.
            Do("click TrainShop Train3");
            Assert.Equal(1, PlayerPrefs.GetInt("TRAIN3"));
            Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_TRAIN"));
            Do("click TrainShop Train3");
            Assert.Equal(3, PlayerPrefs.GetInt("SELECTED_TRAIN"));
            Assert.Equal("selected", Get<Image>("ShopTrain3").sprite.name);
            Assert.Equal("select", Get<Image>("ShopTrain1").sprite.name);
        }

        [Fact]
        public void Job13_LoadingData()
        {
            Menu(("SELECTED_JOURNEY", 7));
            var kept = Get<LoadingScreenData>("LoadingScreenData");
            // ShowLoadingData reads SELECTED_JOURNEY 7 and writes that journey's station and train
            // names into the prefs.
            Do("click LoadingScreenData ShowLoadingData");
            Assert.Equal("Delhi", PlayerPrefs.GetString("SOURCE_JOURNEY_NAME"));
            Assert.Equal("Agra", PlayerPrefs.GetString("DESTINATION_JOURNEY_NAME"));
            Assert.Equal("0", PlayerPrefs.GetString("MIDDLE_STATION"));
            Assert.Equal("Gatiman Express", PlayerPrefs.GetString("JOURNEY_TRAIN_NAME"));
            // Sixty ShowTips calls on the kept instance must produce between 5 and 8 distinct tip
            // lines.
            var tips = Enumerable.Range(0, 60).Select(i => { Do("click LoadingScreenData ShowTips"); return kept._tipsLine; }).Distinct().ToList();
            Assert.InRange(tips.Count, 5, 8);
            // After loading into a journey, exactly one LoadingScreenData exists, and both it and
            // the static reference are the menu's original object, so the scene load carried it
            // over without making a copy.
            Do("click MenuUIManager LocomotivePanelActive", "click LocomotiveEngineShow PlayNowButton", "click LocomotiveEngineShow PlayNowButton", "wait 0.1");
            Assert.Same(kept, Assert.Single(Host.All<LoadingScreenData>()));
            Assert.Same(kept, LoadingScreenData._loadingScreenData);
        }
    }
}
