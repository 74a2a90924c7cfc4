/*
 * Plays the driving scene end to end, one fact per job, through the helpers imported statically
 * from Play. Each test starts a journey with Journey (a journey number, an optional second
 * argument that Job14's checks show as a reverse run, and PlayerPrefs pairs to seed). It then
 * feeds text commands such as "slide", "click", "wait", "key" and "show" to Do, moves the train
 * with DriveTo and Stop or polls with Until, and reads the scene back through Get, Active, Text,
 * Speed, Z and Engine. Objects are found by name, so a renamed object makes a lookup fail before
 * any assertion runs.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenFulcrum.Track;
using static Game.Tests.Play;

namespace Game.Tests
{
    /// <summary>The jobs of the driving scene, one test a job.</summary>
    public class DrivingJobTests
    {
        static Image Picture(string name) => Get<Image>(name);
        /// <summary>
        /// Finds a track by its object name, e.g. Line(500) looks up "Track 500". GameObject.Find
        /// matches only objects active in the hierarchy, so an inactive track gives null and
        /// GetComponent then throws.
        /// </summary>
        static Track Line(float z) => GameObject.Find("Track " + z).GetComponent<Track>();
        static SoundManager Sound => Get<SoundManager>("Sound Manager All Sources");

        [Fact]
        public void Job14_JourneySetup()
        {
            Journey(4, 1, ("SOUND_VOLUME", 0.4f));
            // Where(Active) keeps the names in order, so exactly one of the four sceneries may be
            // active in journey 4.
            Assert.Equal(new[] { "Scenery 2" }, Enumerable.Range(1, 4).Select(i => "Scenery " + i).Where(Active));
            Assert.True(Active("Destination 4") && Active("Stations 4") && Active("Road Crossing Reverse") && Active("Bridge Reverse"));
            Assert.False(Active("Destination 1") || Active("Player AI") || Active("Bridge Forward"));
            var train = GameObject.Find("Coach Train 2").transform;
            Assert.Equal("Engine 3", Engine.name);
            Assert.Equal(train, Engine.transform.parent);
            // In the reverse journey the train starts near z 16001.6; Job25 checks the same z
            // after loading journey 4 reversed.
            Assert.Equal(16001.6f, train.position.z, 0.01f);
            // Every cart of the train is reversed, so each faces backward along its track.
            Assert.All(train.GetComponentsInChildren<TrackCart>(), c => Assert.True(c.cartReversed));
            Assert.Equal(Track.SpeedAndForce.ActDirection.Backward, Line(15600).acceleration.direction);
            var timer = Get<LevelTimer>("Level Time and XP");
            // Comparing a tuple checks all three timer values in one assertion.
            Assert.Equal((540, 2000, 4500), (timer._assignLevelTime, timer._assignLevelXP, timer._rewardMoney));
            Assert.Equal(new[] { "Destination 4" }, timer._CalculateDis.Select(s => s.name));
            Assert.Equal("horn3", Sound._hornSound.clip.name);
            Assert.Equal(new Vector3(-57.7f, 59.4f, 15978.92f), Sound._stationAnnoSound.transform.position);
            Assert.True(Active("GamePlayPanel") && !Active("PausePanel"));
            Assert.Equal(0.4f, Get<GameController>("GameController")._soundSlider.GetComponent<Slider>().value);
        }

        [Fact]
        public void Job15_Drive()
        {
            Journey(2);
            Do("slide Throttle 25", "wait 5");
            // After 5 s at throttle 25, Speed must be within 0.5 of 10.
            Assert.Equal(10, Speed, 0.5f);
            Assert.Matches(@"^\d+ km/h$", Text("Speed"));
            DriveTo(510);
            Assert.Equal(Line(500), Engine.GetComponent<TrackCart>().CurrentTrack);
            float cruising = Speed;
            Do("slide Throttle 5", "wait 1");
            // Lowering the throttle to 5 must cost at least 2 in speed within a second, but must
            // not drop below 5.
            Assert.InRange(Speed, 5, cruising - 2);
            Do("click Speed Controller PowerBreakbuttonDown", "wait 0.1");
            Assert.True(Sound._breakScratch.isPlaying);
            Stop();
            Do("click Speed Controller ReverseButton");
            Assert.Equal(("gear_off", "gear_on"), (Picture("Forward").sprite.name, Picture("Reverse").sprite.name));
            Assert.Equal(3, Get<ZenFulcrum.Track.SpeedController>("Speed Controller").ON);
            float z = Z;
            Do("wait 1", "slide Throttle 10", "wait 3");
            // In reverse, 3 s at throttle 10 must carry the train more than 3 units back along z.
            Assert.True(Z < z - 3);
            Do("click Speed Controller ForwardButton");
            // ForwardButton zeroes the throttle and sets the first track's acceleration back to
            // Forward.
            Assert.Equal(0, Get<Slider>("Throttle").value);
            Assert.Equal(Track.SpeedAndForce.ActDirection.Forward, Line(0).acceleration.direction);
        }

        [Fact]
        public void Job16_SpeedLimits()
        {
            Journey(2);
            DriveTo(510);
            Assert.Equal("60", Text("SpeedLimit"));
            Assert.Equal("100", Text("XP"));
            Do("wait 0.5");
            // Half a second after reaching 510, both labels are red and the speed label's DOTween
            // animation plays. At 1160 the limit reads 80 and the speed label is white again,
            // while XP stays "100" at both points.
            Assert.Equal(Color.red, Get<Text>("Speed").color);
            Assert.Equal(Color.red, Get<Text>("SpeedLimit").color);
            Assert.True(Get<DOTweenAnimation>("Speed").isPlaying);
            DriveTo(1160);
            Assert.Equal("80", Text("SpeedLimit"));
            Assert.Equal("100", Text("XP"));
            Assert.Equal(Color.white, Get<Text>("Speed").color);
        }

        [Fact]
        public void Job17_Junction()
        {
            Journey(1);
            DriveTo(850);
            // On the approach at 850, only the right-turn image shows.
            Assert.True(Picture("rightturn_image").enabled && !Picture("leftturn_image").enabled);
            Assert.True(Active("TrackChangeMessage"));
            var junction = Line(900);
            // A slider value below the middle routes the junction to "Left Branch", and 0.8 routes
            // it to Track 1000. Each "wait 0.1" lets the scene apply the change before NextTrack
            // is read.
            Do("slide TurningSlider 0.2", "wait 0.1");
            Assert.Equal("Left Branch", junction.NextTrack.name);
            Do("slide TurningSlider 0.8", "wait 0.1");
            Assert.Equal(Line(1000), junction.NextTrack);
            Do("click TrainSwitch DefaultPosition", "click Junction HideTurnImages");
            // DefaultPosition returns the slider to its midpoint of 0.5, and HideTurnImages clears
            // the image and the message.
            Assert.Equal(0.5f, Get<Slider>("TurningSlider").value);
            Assert.False(Picture("rightturn_image").enabled || Active("TrackChangeMessage"));
        }

        [Fact]
        public void Job18_AITrainsSignals()
        {
            Journey(1);
            var ai = GameObject.Find("AI Train").transform.GetChild(0);
            var general = GameObject.Find("General AI Train").transform.GetChild(0);
            // The AI train's first child starts kinematic with its cart disabled, so it stays
            // still until the player reaches 110.
            Assert.True(ai.GetComponent<Rigidbody>().isKinematic && !ai.GetComponent<TrackCart>().enabled);
            DriveTo(110);
            Assert.False(ai.GetComponent<Rigidbody>().isKinematic || Picture("redlight").enabled);
            Do("wait 2");
            Assert.True(Picture("redlight").enabled && Active("StopTrainMessage"));
            DriveTo(260);
            Assert.True(general.position.z > 320);
            Assert.True(Picture("signal").enabled);
            DriveTo(320);
            Stop();
            // The player stops at 320, and the test then polls until the green light comes on.
            Until(() => Picture("greenlight").enabled);
            Assert.False(Picture("redlight").enabled || Active("StopTrainMessage"));
            DriveTo(410);
            Assert.Equal("100", Text("XP"));
            // Stopping at the red light counts one RED_LIGHT_STOP.
            Assert.Equal(1, PlayerPrefs.GetInt("RED_LIGHT_STOP"));
        }

        [Fact]
        public void Job19_Stations()
        {
            Journey(1);
            DriveTo(1210);
            Assert.Equal("Slow Down! Stop for passengers!", Text("StationMessage"));
            // StationApproach sits at y 179 on arrival and reaches 490 within 3 s.
            Assert.Equal(179, GameObject.Find("StationApproach").transform.localPosition.y);
            Assert.Equal(new Vector3(69, 59.4f, 3528.4f), Sound._stationAnnoSound.transform.position);
            Do("wait 3");
            Assert.Equal(490, GameObject.Find("StationApproach").transform.localPosition.y);
            DriveTo(1340);
            Stop();
            // After stopping at 1340, 3.5 s of waiting is enough for passengers to board.
            Do("wait 3.5");
            Assert.Equal("Passengers on Board! Go!", Text("StationMessage"));
            Assert.False(Active("Mid Station Not Stop") || Active("Mid Station Wait"));
            DriveTo(1710);
            Assert.Equal("Slow Down! Station Ahead!", Text("StationMessage"));
            Assert.True(Active("GamePlayPanel"));
        }

        [Fact]
        public void Job20_RoadCrossing()
        {
            Journey(2);
            DriveTo(110);
            Stop();
            var last = GameObject.FindWithTag("player_ai_lastcoach").GetComponents<AudioSource>();
            // The last coach's four AudioSources play in turn: source 0, then 1 with 0 already
            // stopped, then 2, and 3 within 1.1 s of 2 starting.
            Until(() => last[0].isPlaying);
            Until(() => last[1].isPlaying);
            Assert.False(last[0].isPlaying);
            Until(() => last[2].isPlaying);
            Do("wait 1.1");
            Assert.True(last[3].isPlaying);
            var crossing = GameObject.FindWithTag("player_ai_lastcoach").GetComponent<CrossingSoundPlay>();
            // Once the crossing distance passes 445, the train reverses at throttle 25 until
            // source 0 plays again, with the distance back under 445.
            Until(() => crossing._dist > 445);
            Do("click Speed Controller ReverseButton", "wait 1", "slide Throttle 25");
            Until(() => last[0].isPlaying, 20);
            Assert.True(last[0].isPlaying && crossing._dist < 445);
            Stop();
            Do("click Speed Controller ForwardButton", "wait 1");
            DriveTo(610);
            Assert.True(GameObject.Find("Road Crossing Entry").GetComponent<AudioSource>().isPlaying);
            Do("click Sound Manager All Sources HornPressedON", "wait 0.1", "click Sound Manager All Sources HornPressedOFF");
            DriveTo(650);
            Assert.True(Sound._crossingSound.isPlaying);
            DriveTo(710);
            // The XP reads "300" after the crossing run with the horn sounded between 610 and 650,
            // and the forward crossing is then inactive.
            Assert.Equal("300", Text("XP"));
            Assert.False(Active("Road Crossing Forward"));
        }

        [Fact]
        public void Job21_CabSound()
        {
            Journey(2);
            var idle = GameObject.FindWithTag("engine_sound_tag").GetComponent<AudioSource>();
            var run = Engine.GetComponent<AudioSource>();
            Assert.True(idle.isPlaying && !run.enabled);
            Do("slide Throttle 25");
            // Waits in 0.02 s steps, at most 600 times (12 s), until Speed reaches 16.
            for (int i = 0; i < 600 && Speed < 16; i++) Do("wait 0.02");
            Do("wait 0.1");
            Assert.True(run.enabled && run.isPlaying);
            Assert.Equal("run2", run.clip.name);
            Assert.True(idle.volume < 1);
            Do("click Sound Manager All Sources HornPressedON", "wait 0.1");
            Assert.True(Sound._hornSound.isPlaying);
            Do("click Sound Manager All Sources HornPressedOFF", "wait 0.3");
            Assert.False(Sound._hornSound.isPlaying);
            Do("click Speed Controller PowerBreakbuttonDown", "wait 0.1");
            // The brake scratch volume follows Speed / 55 capped at 0.4, checked within 0.02. At
            // speed 16 this gives about 0.29, and from 22 upward it is 0.4.
            Assert.Equal(Mathf.Clamp(Speed / 55, 0, 0.4f), Sound._breakScratch.volume, 0.02f);
        }

        [Fact]
        public void Job22_LevelComplete()
        {
            // Seeds 1 completed journey and 50 XP; afterwards they must be 2 and 150, matching the
            // "100" shown as earned.
            Journey(2, 0, ("COMPLETED_JOURNEY", 1), ("TOTAL_EARNED_XP", 50));
            Do("wait 5.6");
            DriveTo(2530);
            Stop();
            Assert.False(Active("CompletePanel"));
            // The complete panel appears only after 3.1 s at the stop, not at once.
            Do("wait 3.1");
            Assert.True(Active("CompletePanel"));
            // The shown distance rounds Z / 15 with a leading space, while the stored total
            // truncates it. For Z of 2530 that is 168.67, so " 169 km" is shown and 168 is stored.
            Assert.Equal($" {Z / 15:0} km", Text("Distance"));
            // 121.77 s of play: the seconds are floored, not rounded up to 02
            Assert.Equal("2.01 min", Text("UsedTime"));
            Assert.Equal("100", Text("EarnedXP"));
            Assert.Equal("3000", Text("Reward"));
            Assert.Equal(150, PlayerPrefs.GetInt("TOTAL_EARNED_XP"));
            Assert.Equal((int)(Z / 15), PlayerPrefs.GetInt("TOTAL_COMPLETED_DISTANCE"));
            Assert.Equal(2, PlayerPrefs.GetInt("COMPLETED_JOURNEY"));
            Assert.True(Sound._levelCompleteSound.isPlaying);
        }

        [Fact]
        public void Job23_Crash()
        {
            Journey(2);
            // Setting the slider to 0.1 before the junction at 860 sends the train onto the left
            // branch. By 1045 it has crashed, with the blast at z 1060.
            DriveTo(860);
            Do("slide TurningSlider 0.1");
            DriveTo(1045);
            Do("wait 0.5");
            Assert.True(Engine.GetComponent<Rigidbody>().isKinematic);
            Assert.Equal(0, Get<Slider>("Throttle").value);
            Assert.True(Get<ParticleSystem>("blast_particle").isPlaying);
            Assert.Equal(1060, GameObject.Find("blast_particle").transform.position.z);
            Assert.True(Sound._crashSound.isPlaying);
            Assert.False(Active("CrashPanel"));
            // The crash panel replaces the gameplay panel only after a further 3 s.
            Do("wait 3");
            Assert.True(Active("CrashPanel") && !Active("GamePlayPanel"));
        }

        [Fact]
        public void Job24_PauseMenu()
        {
            Journey(2);
            Do("slide Throttle 20", "wait 2", "click GameController GamePauseButton");
            float z = Z;
            Do("wait 1");
            // While paused, timeScale is 0, audio is paused and Z does not change over a second of
            // waiting.
            Assert.Equal((0f, true, z), (Time.timeScale, AudioListener.pause, Z));
            Assert.True(Active("PausePanel") && !Active("GamePlayPanel"));
            Do("click GameController MusicButton", "slide MusicSlider 0.3", "click GameController SoundButton", "slide SoundSlider 0.6", "click GameController SoundOkButton");
            // The sound slider's 0.6 is both saved and applied to AudioListener.volume.
            Assert.Equal((0.3f, 0.6f, 0.6f), (PlayerPrefs.GetFloat("MUSIC_VOLUME"), PlayerPrefs.GetFloat("SOUND_VOLUME"), AudioListener.volume));
            Do("click GameController ResumeGameAfterPause", "wait 0.5");
            Assert.True(Time.timeScale == 1 && Active("GamePlayPanel") && Z > z);
            Do("click GameController TimePanelActive");
            var before = Get<GameController>("GameController");
            Assert.True(Active("TimeOutPanel") && before._speedSlider.value == 0);
            Do("click GameController PauseRetry");
            Assert.True(Active("LoadingScreen"));
            Do("wait 3.5");
            // The retry reloads the scene: after 3.5 s, GameController is a new instance in the
            // same scene.
            Assert.NotSame(before, Get<GameController>("GameController"));
            Assert.Contains("scene: Howrah to Lucknow", Do("show"));
            // Each home route leaves for MainMenu, so a fresh journey is started before each one.
            foreach (var home in new[] { "click GameController PauseHomeALL", "click Speed Controller Menu", "click Yard Restart" })
            {
                Journey(2);
                Do(home, "wait 0.02");
                Assert.Contains("scene: MainMenu", Do("show"));
            }
        }

        [Fact]
        public void Job25_NextJourney()
        {
            Journey(3);
            Do("click GameController LoadNextJourney");
            // From journey 3, LoadNextJourney stores journey 4 reversed with engine 2 and coach
            // train 1, and fills the loading screen at once.
            Assert.Equal((4, 1, 2, 1), (PlayerPrefs.GetInt("SELECTED_JOURNEY"), PlayerPrefs.GetInt("REVERSE_JOURNEY"), PlayerPrefs.GetInt("DEFAULT_SELECT_ENGINE"), PlayerPrefs.GetInt("DEFAULT_COACH_TRAIN_SELECT")));
            Assert.Equal(("Upasana Express", "Lucknow", "Patna", "1"), (Text("LoadingTrain"), Text("LoadingSource"), Text("LoadingDestination"), Text("LoadingMidStation")));
            Do("wait 3.5");
            Assert.Equal(("Engine 2", "Coach Train 1"), (Engine.name, Engine.transform.parent.name));
            Assert.Equal(16001.6f, Z, 0.1f);

            // In quick play with no completed journeys, the next journey falls back to 1 and the
            // train name stays empty.
            Journey(2, 0, ("QUICK_PLAY", 1), ("SELECTED_TRAIN", 1), ("SELECTED_COACH", 1), ("COMPLETED_JOURNEY", 0));
            Do("click GameController LoadNextJourney");
            Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_JOURNEY"));
            Assert.Equal("", Text("LoadingTrain"));
            Do("click GameController LoadingScreenFillDataGoToHome");
            // GoToHome fills the three loading labels with "Back", "To" and "Home".
            Assert.Equal(("Back", "To", "Home"), (Text("LoadingSource"), Text("LoadingMidStation"), Text("LoadingDestination")));
        }

        [Fact]
        public void Job26_DoubleCoins()
        {
            Journey(1);
            Do("click GameController DoubleCoinWatchVideo");
            // Watching the video sets REWARD_VIDEO, the rewarded text, hides the button and moves
            // NextButton, all checked against fixed values.
            Assert.Equal(11, PlayerPrefs.GetInt("REWARD_VIDEO"));
            Assert.Equal("4000", Get<GameController>("GameController")._getRewarded.text);
            Assert.False(Active("DoubleCoinButton"));
            Assert.Equal(-100, Get<GameController>("GameController").NextButton.transform.position.x);
        }

        [Fact]
        public void Job27_AchievementsReport()
        {
            // SOCIAL_USER is set only for this test; the finally block clears it even when an
            // assertion fails, so other tests see no user.
            System.Environment.SetEnvironmentVariable("SOCIAL_USER", "Asha");
            try
            {
                Start("MainMenu", ("COMPLETED_JOURNEY", 3), ("TRACK_CHANGES", 10), ("TOTAL_COMPLETED_DISTANCE", 1000), ("RED_LIGHT_STOP", 6), ("TOTAL_EARNED_XP", 15000), ("TOTAL_CRASH_COUNT", 3));
                Do("wait 0.1", "click MenuUIManager LocomotivePanelActive", "click LocomotiveEngineShow PlayNowButton", "click LocomotiveEngineShow PlayNowButton", "wait 0.1");
                Do("click GameController AllAchievementCondition");
                // The seeded progress must report IDs 1 to 8 except 4, in that order, formatted
                // with two digits, e.g. ACHIEVEMENT_ID_05.
                Assert.Equal(new[] { 1, 2, 3, 5, 6, 7, 8 }.Select(i => $"ACHIEVEMENT_ID_{i:00}"), Social.reported);
            }
            finally { System.Environment.SetEnvironmentVariable("SOCIAL_USER", null); }
        }

        [Fact]
        public void Job28_HudTimer()
        {
            Journey(1);
            Assert.Equal("93 km", Text("NextStop"));
            Do("wait 65");
            // After 65 s the timer reads minutes and seconds as "01 : 05".
            Assert.Equal("01 : 05", Text("Time"));
            // The argument after the method name is passed to AddEarningXP, and the XP label then
            // shows 250.
            Do("click Level Time and XP AddEarningXP 250");
            Assert.Equal("250", Text("XP"));
            DriveTo(1385);
            Do("wait 0.02");
            // The next stop is (1900 - Z) / 15 rounded; for Z of 1385 that is 34.33, so "34 km".
            Assert.Equal($"{(1900 - Z) / 15:0} km", Text("NextStop"));
        }

        [Fact]
        public void Job29_CameraSequence()
        {
            Journey(2);
            var main = Get<Camera>("Main Camera");
            // SELECTED_CAMERA goes from 1 to 2 by 260 and to 4 by 1000, then to 0 after
            // DemoClickCamera.
            int Step() => PlayerPrefs.GetInt("SELECTED_CAMERA");
            Assert.Equal(1, Step());
            DriveTo(260);
            Assert.Equal(2, Step());
            // Two offset changes plus 0.2 s switch to the driver view with the main camera off;
            // passing 760 restores the main camera.
            Do("click Main Camera NewPositionOffsetChange", "click Main Camera NewPositionOffsetChange", "wait 0.2");
            Assert.True(Active("Driver Controller") && !main.enabled);
            DriveTo(760);
            Assert.True(main.enabled && !Active("Driver Controller"));
            DriveTo(1000);
            Do("wait 0.2");
            Assert.Equal(4, Step());
            Assert.True(Active("Driver Controller") && !main.enabled);
            // Four more offset changes end on the top camera.
            Do("click Main Camera NewPositionOffsetChange", "click Main Camera NewPositionOffsetChange", "click Main Camera NewPositionOffsetChange", "click Main Camera NewPositionOffsetChange");
            Assert.True(Get<Camera>("Top Camera").enabled && !main.enabled && !Active("Driver Controller"));
            Do("click Camera Active DemoClickCamera");
            Assert.True(Active("Orbit Controller") && !Get<Camera>("Top Camera").enabled);
            Assert.Equal(0, Step());
            Do("slide LerpRateSlider 0.5");
            Assert.Equal("0.5", Text("LerpRate"));
        }

        [Fact]
        public void Job30_CameraCycle()
        {
            Journey(2);
            var target = GameObject.Find("Camera Target").transform;
            Vector3 View(int i) => GameObject.Find("View " + i).transform.position;
            Do("click Camera Active OnActiveCamera");
            Assert.True(Get<Camera>("View 1").enabled && Active("View Rig 1") && !Active("View Rig 3"));
            Do("click Camera Active OnActiveCamera", "wait 0.02");
            Vector3 easing = View(2);
            Do("wait 2.1");
            // Over 2.1 s, View 2 eases by (0, -0.5, +0.5) from where it was one frame after being
            // chosen.
            Assert.Equal(easing - new Vector3(0, 0.5f, -0.5f), View(2));
            Do("click Camera Active OnActiveCamera", "click Camera Active OnActiveCamera", "click Camera Active OnActiveCamera", "wait 0.02");
            Assert.True(Get<Camera>("View 5").enabled);
            // View 5 is placed in the target's local frame, first at (0, 3, -12) and two clicks
            // later at (-6, 2, 0), so the target's rotation counts through TransformPoint.
            Assert.Equal(target.TransformPoint(new Vector3(0, 3, -12)), View(5));
            Do("click Camera Active OnActiveCamera", "click Camera Active OnActiveCamera", "wait 0.02");
            Assert.Equal(target.TransformPoint(new Vector3(-6, 2, 0)), View(5));
            Do("click Camera Active OnActiveCamera");
            // One more click wraps from View 5 back to View 0.
            Assert.True(Get<Camera>("View 0").enabled && !Get<Camera>("View 5").enabled);
            // MyMoreCameraSwitch cycles from the driver camera to the orbit camera (setting the
            // static _OrbitOn) and then to the back camera.
            Do("click Camera Selection MyMoreCameraSwitch");
            Assert.True(Get<Camera>("Driver Camera").enabled);
            Do("click Camera Selection MyMoreCameraSwitch");
            Assert.True(Get<Camera>("Orbit Camera").enabled && CameraSelection._OrbitOn);
            Do("click Camera Selection MyMoreCameraSwitch");
            Assert.True(Get<Camera>("Back Camera").enabled && !Get<Camera>("Orbit Camera").enabled);
            Vector3 gap = GameObject.Find("2D Camera").transform.position - target.position;
            target.position += new Vector3(0, 0, 50);
            Do("wait 0.02");
            // After the target moves 50 along z, one 0.02 s wait must bring the 2D camera back to
            // the same offset.
            Assert.Equal(gap, GameObject.Find("2D Camera").transform.position - target.position);
        }

        [Fact]
        public void Job31_DistanceMeter()
        {
            Journey(2);
            var meter = Engine.GetComponent<CalculateDistance>();
            // The starting distance is the straight line from (-99.12, 50.9, 0) to (0, 50.9,
            // 1900): the square root of 99.12² + 1900², about 1902.58.
            Assert.Equal(Vector3.Distance(new Vector3(-99.12f, 50.9f, 0), new Vector3(0, 50.9f, 1900)), meter._actualDIstance_temp, 0.1f);
            DriveTo(300);
            Assert.Equal(Z, meter.distanceTravelled, 2f);
            Do("key A");
            // Pressing A resets the remaining distance to 1900 - Z.
            Assert.Equal(1900 - Z, meter._actualDIstance_temp, 0.5f);
        }

        [Fact]
        public void Job32_SliderThrottle()
        {
            Journey(2);
            var cart = GameObject.Find("Yard Cart").GetComponent<Rigidbody>();
            var track = GameObject.Find("Yard Track").GetComponent<Track>();
            Do("slide YardThrottle 20", "wait 2");
            // Throttle 20 sets the yard track's target speed to 20 within 0.5, while after 2 s the
            // cart has only reached 8 to 11 along z.
            Assert.Equal(20, track.acceleration.targetSpeed, 0.5f);
            Assert.InRange(cart.velocity.z, 8, 11);
            Do("slide YardThrottle 5", "wait 1");
            // After lowering the throttle to 5, the target speed only falls to 19 to 19.5 within a
            // second, so it eases down rather than jumping.
            Assert.InRange(track.acceleration.targetSpeed, 19, 19.5f);
            Assert.True(cart.velocity.z < 10);
        }

        [Fact]
        public void Job33_SceneUtilities()
        {
            Journey(2);
            var finder = Get<FindInActiveObject>("ACTIVE");
            // With includeInactive true, Component.Collect walks depth first, giving the object's
            // own transform, its active child and then the inactive one.
            Assert.Equal(new[] { "ACTIVE", "ACTIVE", "INACTIVE" }, finder.GetComponentsInChildren<Transform>(true).Select(t => t.name));
            Assert.NotNull(Get<SelectedLevelObject>("Selected Level Object"));
            Assert.Equal(2, Get<ZenFulcrum.Track.CameraWaypoints>("Camera Waypoints")._wayPoints.Count);
        }
    }
}
