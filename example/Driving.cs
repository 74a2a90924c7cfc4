/*
 * Builds the whole driving scene in one pass: controllers, HUD and panels, sounds, a chain of
 * tracks, the player and AI trains, the trigger boxes each journey meets, and the cameras. Each
 * object it makes is written into the fields of the components that use it. Per-journey data lives
 * in three parallel arrays indexed by journey number minus one. Objects made earlier are handed to
 * later steps, so order matters: destinations exist before the engines that target them, and
 * tracks exist before the trains and triggers that refer to them. Most route objects start
 * inactive, grouped under roots that are handed to ObjectHideAndShow in lists.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.Track;
using static Example.Build;

namespace Example
{
    /// <summary>
    /// The driving scene "Howrah to Lucknow" (build index 1) that plays journeys 1 to 8. The route is
    /// one straight line of tracks along z; journeys 4, 6 and 7 run it the other way. Journey 1 meets,
    /// in order: the held AI train, the general AI train, a red signal, the green signal, speed limits,
    /// a road crossing, a bridge, a junction, a middle station, the final station message and its
    /// destination; every other journey its final station message and destination.
    /// </summary>
    static class Driving
    {
        /// <summary>
        /// Height of every track, trigger box and placed train on the route; it matches the y used
        /// by Build.Box, so triggers line up with the tracks.
        /// </summary>
        const float Y = 50.9f;
        /// <summary>
        /// Start, Destination and Reversed are indexed by journey number minus one. Start is a z on
        /// the main line that picks each journey's first track in the lookup below.
        /// </summary>
        static readonly float[] Start = { 0, 0, 7426.8f, 16001.6f, 0, 16001.6f, 15960.9f, 7421.1f };
        /// <summary>
        /// This is the z of each journey's destination box. The final station message box sits 200
        /// before it in the direction of travel: journey 1 at 1900 gets its message at 1700, and
        /// reversed journey 4 at 15200 gets it at 15400.
        /// </summary>
        static readonly float[] Destination = { 1900, 2600, 8200, 15200, 3200, 15000, 15300, 8300 };
        /// <summary>
        /// Reversed journeys travel toward lower z, so offsets that lie ahead of the train are
        /// added rather than subtracted.
        /// </summary>
        static readonly bool[] Reversed = { false, false, false, true, false, true, true, false };

        public static void Build()
        {
            // Each controller sits on its own root object. The ones kept in variables are wired
            // below; LoadingScreenData and the particle object are only created.
            var canvas = Obj("Canvas").transform;
            var game = Obj("GameController").Add<GameController>();
            var timer = Obj("Level Time and XP").Add<LevelTimer>();
            var sound = Obj("Sound Manager All Sources").Add<SoundManager>();
            var speed = Obj("Speed Controller").Add<SpeedController>();
            var generation = Obj("Train Generation").Add<TrainGeneration>();
            var trainSwitch = Obj("TrainSwitch").Add<TrainSwitch>();
            var show = Obj("Object Hide And Show").Add<ObjectHideAndShow>();
            var scenery = Obj("Scenery").Add<ActiveObjectAccordingJourney>();
            Obj("LoadingScreenData").Add<LoadingScreenData>();
            Obj("blast_particle").Add<ParticleSystem>();

            // panels and HUD
            var p = new[] { "GamePlayPanel", "PausePanel", "CrashPanel", "TimeOutPanel", "CompletePanel" }.Select(n => Obj(n, canvas)).ToArray();
            (game._gamePlayPanel, game._pausePanel, game._crashPanel, game._timeOutPanel, game._completePanel) = (p[0], p[1], p[2], p[3], p[4]);
            // Only the HUD, pause and complete panels get children; the crash and time-out panels
            // stay empty.
            Transform hud = p[0].transform, pause = p[1].transform, complete = p[4].transform;
            // One throttle slider, running 0 to 55 from 0, is shared by GameController and
            // SpeedController. Moving it calls SpeedController.OnValueChanged.
            game._speedSlider = speed._mySpeedSlider = Bar("Throttle", hud, 55, speed.OnValueChanged);
            (game._radioButtonSelect, game._radioButtonDeselect, game.soundSymboleOff, game.SoundSymboleON) = (Art("radio_on"), Art("radio_off"), Art("sound_off"), Art("sound_on"));
            (game._musicRadionButton, game._soundRadioButton, game._musicSlider, game._soundSlider, game._musicSymbole, game._soundSymbole) =
                SoundSettings(pause, game.SoundSymboleON, game.OnValueChangedOfMusicSlider, game.OnValueChangedOfSoundSlider);
            // The loading screen starts inactive. Its fill starts at 0, so the show command
            // reports it with a fill figure.
            game._loadingScreen = Obj("LoadingScreen", canvas, false);
            Transform loading = game._loadingScreen.transform;
            game._fillImage = Picture("LoadingFill", loading);
            game._fillImage.fillAmount = 0;
            (game._loadingTrainName, game._loadingSourceName, game._loadingDestinationName, game._loadingMidStation, game._tips) =
                (Label("LoadingTrain", loading), Label("LoadingSource", loading), Label("LoadingDestination", loading), Label("LoadingMidStation", loading), Label("Tips", loading));
            (game._distanceCovered, game._usedTime, game._earnedXP, game._getRewarded) = (Label("Distance", complete), Label("UsedTime", complete), Label("EarnedXP", complete), Label("Reward", complete));
            // The two complete-panel buttons sit 100 either side of the panel centre.
            game.DoubleCoinButton = Obj("DoubleCoinButton", complete).At(-100, 0, 0);
            game.NextButton = Obj("NextButton", complete).At(100, 0, 0);
            game._leveltimer = timer;
            // The ad component and GameController refer to each other, so the back link is set
            // right after creation.
            game._obvevelVideoAd = Obj("ObvevelUnityAd").Add<ObvevelUnityAd>();
            game._obvevelVideoAd._gameController = game;

            var signals = Obj("Signals", hud).transform;
            // Each signal image uses one string as its name, tag and sprite name. It starts
            // disabled and has its own tween component; the message below starts inactive.
            foreach (var tag in new[] { "signal", "redlight", "greenlight" })
            {
                var light = Picture(tag, signals, Art(tag), tag);
                light.enabled = false;
                light.gameObject.Add<DOTweenAnimation>();
            }
            Label("StopTrainMessage", signals, "Stop the train!").gameObject.SetActive(false);
            var turns = Obj("Turns", hud).transform;
            // The turn arrows follow the same pattern as the signal images: tag equals name,
            // hidden, each with a tween.
            foreach (var tag in new[] { "leftturn_image", "rightturn_image" })
            {
                var arrow = Picture(tag, turns, Art(tag), tag);
                arrow.enabled = false;
                arrow.gameObject.Add<DOTweenAnimation>();
            }
            Label("TrackChangeMessage", turns, "Change the track!").gameObject.SetActive(false);
            // The station message label sits under an object tagged stationapproach, which At
            // places at y 490 in world space.
            Label("StationMessage", Obj("StationApproach", hud, tag: "stationapproach").At(0, 490, 0).transform);
            speed._speedLimitText = Label("SpeedLimit", hud);
            // The speed limit label carries its own tag as well as being held by SpeedController.
            speed._speedLimitText.tag = "speed_limit_value";
            speed._speed = Label("Speed", hud);
            speed._speedLimitText.gameObject.Add<DOTweenAnimation>();
            speed._speed.gameObject.Add<DOTweenAnimation>();
            (speed._forwardImage, speed._reverseImage, speed._fwdON, speed._fwdOFF) = (Picture("Forward", hud), Picture("Reverse", hud), Art("gear_on"), Art("gear_off"));
            (timer._LevelShowTimeValue, timer._LevelShowXPValue, timer._levelShowNextStop, timer._gameController) = (Label("Time", hud), Label("XP", hud), Label("NextStop", hud), game);
            // The turning slider runs 0 to 1, and its change callback does nothing.
            trainSwitch._MyTurningSlider = Bar("TurningSlider", hud, 1, () => { });

            // sound
            Transform sources = sound.transform;
            // The clip lists are numbered from 1: five station clips of 5 seconds, then four run
            // clips and three horn clips at the default 2 seconds.
            sound._allStationAudioClip = Enumerable.Range(1, 5).Select(i => Clip("station" + i, 5)).ToList();
            sound._allSpeedSourceClip = Enumerable.Range(1, 4).Select(i => Clip("run" + i)).ToList();
            sound._allHornAudioClip = Enumerable.Range(1, 3).Select(i => Clip("horn" + i)).ToList();
            (sound._hornSound, sound._crossingSound, sound._crashSound, sound._levelCompleteSound) =
                (Obj("Horn", sources).Sound("horn1"), Obj("Crossing", sources).Sound("crossing_bell", 4), Obj("Crash", sources).Sound("crash", 3), Obj("Complete", sources).Sound("complete", 3));
            (sound._stationAnnoSound, sound._breakSound, sound._breakScratch) =
                (Obj("Station Announcement", sources).Sound("station1", 5), Obj("Brake", sources).Sound("brake"), Obj("Brake Scratch", sources).Sound("scratch", 1));
            // The idle sound is not stored in any field; its object carries the engine_sound_tag
            // tag.
            Obj("Engine Idle", sources, tag: "engine_sound_tag").Sound("idle", 3);

            // the route
            var line = Obj("Main Line").transform;
            // These are the track boundaries along z. A 400 piece and two 100-long pieces sit
            // around 900 to 1100 for the junction; after that every piece is 500 long. The loop
            // extends 1100 by 500 until it reaches at least 16500, ending at 16600, which gives 37
            // boundaries and 36 tracks.
            var ends = new List<float> { -500, 0, 500, 900, 1000, 1100 };
            while (ends.Last() < 16500) ends.Add(ends.Last() + 500);
            var tracks = new List<Track>();
            // Each track runs from one boundary to the next and is linked to the previous one in
            // both directions; the first track has no previous one.
            for (int i = 0; i + 1 < ends.Count; i++)
                tracks.Add(Lay("Track " + ends[i], line, 0, ends[i], ends[i + 1] - ends[i], tracks.LastOrDefault()));
            // tracks[3] spans 900 to 1000 and tracks[4] spans 1000 to 1100, so the junction's
            // NextTrack is the right branch.
            Track junction = tracks[3], right = tracks[4];
            // The left branch runs beside the right one, at x -4 from 1000 to 1100. Only its
            // previous link is set, so the junction's NextTrack stays the right branch.
            Track left = Lay("Left Branch", line, -4, 1000, 100, null);
            left.PrevTrack = junction;
            // All eight journeys share the one main line object.
            speed._allJourneyTrackObject = Enumerable.Repeat(line.gameObject, 8).ToList();
            // For each journey, this takes the first track whose range holds its start, open at
            // the low end and closed at the high end. A start of 0 lands on the -500 to 0 track,
            // not on 0 to 500. Starts of 7426.8 and 7421.1 land on 7100 to 7600, and 16001.6 and
            // 15960.9 on 15600 to 16100. A start outside every range makes First throw.
            generation._CurrentTrackList = Start.Select(z => tracks.First(t => t.transform.position.z < z && z <= t.transform.position.z + t.length)).ToList();
            (speed._speedIncreaseRate, speed._speedDecreaseRate, speed._breakDecreaseRate, speed._ReverseDecreaseRate, speed.divederInterval) = (2, 4, 5, 4.5f, 3);

            // the five coach trains, each with its six engines
            var cameraTarget = Obj("Camera Target").At(20, Y, 0).transform;
            // Destination boxes are made before the trains because every engine's distance target
            // is the first one. They are 100 deep and are deactivated only after all the wiring.
            var destinations = Enumerable.Range(1, 8).Select(j => Box("Destination " + j, null, 0, Destination[j - 1], depth: 100)).ToList();
            // The five trains are built the same way; each starts inactive and is added to both
            // SpeedController's and TrainGeneration's lists.
            for (int n = 1; n <= 5; n++)
            {
                var train = Obj("Coach Train " + n, null, false).transform;
                for (int e = 1; e <= 6; e++)
                {
                    // Engines stack at local z 0 and start inactive. Each has its own run sound, a
                    // distance tracker and two tagged camera targets above and in front of it.
                    var engine = Car("Engine " + e, train, 0, "player_engine", false);
                    engine.Sound("run1");
                    engine.Add<CalculateDistance>()._target = destinations[0];
                    Obj("Engine Top Target", engine.transform, tag: "engine_top_target").transform.localPosition = new Vector3(0, 4, 3);
                    Obj("Driver Outer Target", engine.transform, tag: "driver_outer_target").transform.localPosition = new Vector3(0, 3, 8);
                }
                // Coaches follow at -16, -32 and -48 and start active, with the third tagged as
                // the last coach. A 14-long collider every 16 leaves a gap of 2.
                for (int k = 1; k <= 3; k++)
                    Car("Coach " + k, train, -16 * k, k == 3 ? "player_last_coach" : "player_coach", true);
                // Children 0 to 5 are the engines and 6 to 8 the coaches, so child 8 is the last
                // coach, which gets the rear camera target.
                Obj("Back Target", train.GetChild(8), tag: "back_target").transform.localPosition = new Vector3(0, 3, -7);
                speed._allQuickPlayTrainsObject.Add(train.gameObject);
                generation._allQuickPlayTrainList.Add(train.gameObject);
            }

            // the AI trains: one held until the player passes, one that runs ahead on its own line
            var aiLine = Lay("AI Line", null, 8, -1500, 2500, null);
            // The AI line runs at x 8 from -1500 to 1000, and its acceleration is set to act
            // backward.
            aiLine.acceleration.direction = Track.SpeedAndForce.ActDirection.Backward;
            // The held train starts at z 700, turned 180 degrees with its carts reversed; AITrain
            // gives each of its cars a trigger and LevelFail.
            var aiTrain = AITrain("AI Train", "ai_train", aiLine, 700, true);
            aiTrain.Add<InActiveScriptOnAI>();
            // Child 3 is the fourth and last car. It is tagged, and it carries the crossing sounds
            // as four separate 30-second AudioSources on the same object.
            var last = aiTrain.transform.GetChild(3).gameObject;
            last.tag = "player_ai_lastcoach";
            var crossing = last.Add<CrossingSoundPlay>();
            (crossing._sound1_1, crossing._sound1_2, crossing._sound1_3, crossing._sound1_4) = (last.Sound("far", 30), last.Sound("near", 30), last.Sound("passing", 30), last.Sound("wheels", 30));
            // The general train runs forward on its own line at x -8 from 0 to 3000, starting at z
            // 300.
            var generalLine = Lay("General AI Line", null, -8, 0, 3000, null);
            var generalTrain = AITrain("General AI Train", "general_ai_train", generalLine, 300, false);

            // what journey 1 meets, in the lists that ObjectHideAndShow turns on by route
            var playerAI = Obj("Player AI", null, false).transform;
            // Journey 1's triggers along z: AI start at 100, general start at 150, red signal at
            // 250, green signal at 400, limits at 450, 500 and 1150, junction at 850 and blocker
            // at 1060. Each group sits under an inactive root.
            var startPoint = Box("AI Train Start Point", playerAI, 4, 100).Add<AITrainStartPoint>();
            (startPoint.aiTrainTrack, startPoint._AITrainSpeed, startPoint._ownTrain, startPoint._signalWaitTime) = (aiLine, 15, aiTrain, 2);
            var generalAI = Obj("General AI", null, false).transform;
            var generalStart = Box("General AI Train Start", generalAI, -4, 150).Add<GeneralAITrainStart>();
            (generalStart._generalTrainTrack, generalStart._AITrainSpeed, generalStart._ownTrain) = (generalLine, 20, generalTrain);
            var lights = Obj("Signal Lights", null, false).transform;
            Box("Red Signal Point", lights, 0, 250).Add<RedSignalPoint>();
            // The green signal box is 14 wide and offset to x 4, instead of the default 12 wide
            // centred on the line.
            Box("Signal Green", lights, 4, 400, 14).Add<SignalGreen>();
            var limits = Obj("Speed Limits", null, false).transform;
            // Each limit box carries its number only as its name; the first and third both read
            // 80.
            Box("80", limits, 0, 450).Add<SpeedLimitDefined>();
            Box("60", limits, 0, 500).Add<SpeedLimitDefined>();
            Box("80", limits, 0, 1150).Add<SpeedLimitDefined>();
            var blocker = Obj("Track Blocker", null, false).transform;
            // The blocker sits at x -4, z 1060, inside the left branch's span of 1000 to 1100. At
            // 3 wide it covers x -5.5 to -2.5, clear of the main line at x 0.
            Box("Blocker", blocker, -4, 1060, 3).Add<LevelFail>();
            var turn = Obj("Track Turns", null, false).transform;
            // The junction trigger at 850 lies on the 500 to 900 track, before the junction track
            // it names as current. The turn side is right, the main-line continuation.
            var switchTrack = Box("Junction", turn, 0, 850).Add<DefinedSwitchTrack>();
            (switchTrack._currentTrack, switchTrack._leftTrack, switchTrack._rightTrack, switchTrack._turnSide) = (junction, left, right, "right");
            // The bridge roots hold only the bridge camera triggers added in the camera section.
            show._forwardJourneyObj = Obj("Bridge Forward", null, false);
            show._reverseJourneyObj = Obj("Bridge Reverse", null, false);
            // Road crossings are built at 600 going forward and at 15650 going in reverse, each
            // laid out toward its own direction of travel.
            show._HLADRoadObject = Road("Road Crossing Forward", 600, 1);
            show._LHDARoadObject = Road("Road Crossing Reverse", 15650, -1);

            // There are eight inactive station roots, one per journey. Only the first holds a
            // middle station; every one gets a final station message.
            var stations = Enumerable.Range(1, 8).Select(j => Obj("Stations " + j, null, false)).ToList();
            Transform middle = stations[0].transform;
            // The middle station of journey 1 has its signal at 1200 as station number 2 and a
            // wait zone at 1400, 60 deep. The not-stop box at 1470 is handed directly to the wait
            // zone.
            Box("Station Signal", middle, 0, 1200).Add<StationSignalLights>()._comingStationNo = 2;
            var wait = Box("Mid Station Wait", middle, 0, 1400, depth: 60);
            wait.Add<MidStationWait>()._midStationStopFail = Box("Mid Station Not Stop", middle, 0, 1470).Add<MidStationNotStopSimFail>().gameObject;
            // The final message boxes carry station number 3 for all eight journeys and are placed
            // as worked out for Destination.
            for (int j = 1; j <= 8; j++)
                Box("final_station_msg", stations[j - 1].transform, 0, Destination[j - 1] + (Reversed[j - 1] ? 200 : -200)).Add<StationSignalLights>()._comingStationNo = 3;
            // Destinations are deactivated only now, after every engine has taken the first one as
            // its target.
            foreach (var d in destinations)
            {
                d.Add<LevelComplete>();
                d.SetActive(false);
            }
            (timer._nextLevelObjectHP, timer._nextLevelObjectHM, timer._nextLevelObjectPL, timer._nextLevelObjectLP) = (new List<GameObject> { wait, destinations[0] }, Stop(destinations[1]), Stop(destinations[2]), Stop(destinations[3]));
            (timer._nextLevelObjectHL, timer._nextLevelObjectLH, timer._nextLevelObjectDA, timer._nextLevelObjectAD) = (Stop(destinations[4]), Stop(destinations[5]), Stop(destinations[6]), Stop(destinations[7]));

            // Each route list puts the real journey-1 root first, followed by three inactive empty
            // roots numbered 1 to 3, making four entries in all.
            GameObject[] Route(string name, GameObject first) => new[] { first }.Concat(Many(name, 3, null, false)).ToArray();
            // Only two station sets are made. The other lists hold four entries, and the
            // destination and station lists hold eight.
            show._stationObjectList = Many("Station Set", 2, null, false).ToList();
            show._TurnObjectList = Route("Track Turns", turn.gameObject).ToList();
            show._GeneralAIObjectList = Route("General AI", generalAI.gameObject).ToList();
            show._GeneralAITrainObjectList = Many("General AI Trains", 4, null, false).ToList();
            show._SpeedLimitObjectList = Route("Speed Limits", limits.gameObject).ToList();
            show._PlayerObjectList = Route("Player AI", playerAI.gameObject).ToList();
            show._PlayerAITrainsObjectList = Many("Player AI Trains", 4, null, false).ToList();
            show._DefaultTrainsObjectList = Many("Default Trains", 4, null, false).ToList();
            show._GreenLightObjectList = Route("Signal Lights", lights.gameObject).ToList();
            show._TrackerBlockerObjectList = Route("Track Blocker", blocker.gameObject).ToList();
            show._LevelCompleteObjectList = destinations;
            show._NextStationObjectList = stations;
            // These are four inactive scenery roots, assigned to the four route fields in order.
            var roots = Many("Scenery", 4, null, false);
            (scenery._howarahToLucknow, scenery._LucknowTohowarah, scenery._DelhiToAgra, scenery._AgraToDelhi) = (roots[0], roots[1], roots[2], roots[3]);

            // cameras
            var main = Obj("Main Camera");
            main.Add<Camera>();
            var transition = main.Add<CameraTransition>();
            // The lerp rate slider runs 0 to 1 from 0 and calls CameraTransition when moved.
            transition._lerpRateSlider = Bar("LerpRateSlider", hud, 1, transition.CameraLerpRateChangeValueChanged);
            transition._lerpRateValueText = Label("LerpRate", hud);
            // There are two bridge triggers, at 750 under the forward root and at 15400 under the
            // reverse root. Both share the camera transition and the same camera offset, and each
            // has its own bridge sound.
            var bridge = Box("Bridge", show._forwardJourneyObj.transform, 0, 750).Add<BridgeCameraON>();
            (bridge._cameraTransition, bridge._bridgeCamPos) = (transition, new Vector3(12, 6, -20));
            bridge.gameObject.Sound("bridge", 3);
            var back = Box("Bridge", show._reverseJourneyObj.transform, 0, 15400).Add<BridgeCameraON>();
            (back._cameraTransition, back._bridgeCamPos) = (transition, new Vector3(12, 6, -20));
            back.gameObject.Sound("bridge", 3);
            // The driver seat is a child of the camera target with no offset, so both selection
            // transforms start at the same spot.
            var selection = Obj("Camera Selection").Add<CameraSelection>();
            (selection.cubeTransform, selection.DrivercamTransform) = (cameraTarget, Obj("Driver Seat", cameraTarget).transform);
            // These four tagged cameras start disabled. The two controller objects below are bare
            // objects that carry only a tag.
            foreach (var (name, tag) in new[] { ("Back Camera", "bck_cam"), ("Driver Camera", "driver_cam"), ("Orbit Camera", "orbit_cam"), ("Top Camera", "top_camera_view") })
                Obj(name, tag: tag).Add<Camera>().enabled = false;
            Obj("Driver Controller", tag: "driver_controller_tag");
            Obj("Orbit Controller", tag: "orbit_camera_controller_tag");
            var views = Obj("Camera Active").Add<CameraActive>();
            views._demo = main;
            // Eight views are made in index order and placed at (20, Y + 5, -30) in world space.
            // Views 1 and 3 get their own rig parents, which At does not move, and every view
            // starts disabled.
            for (int i = 0; i < 8; i++)
            {
                var view = Obj("View " + i, i == 1 || i == 3 ? Obj("View Rig " + i).transform : null).At(20, Y + 5, -30);
                views.ActivateCamera.Add(view.Add<Camera>());
                view.GetComponent<Camera>().enabled = false;
            }
            // View 2 looks at the camera target; view 5 follows it with three offsets: behind,
            // ahead and to the left.
            views.ActivateCamera[2].gameObject.Add<CameraTestingScript>().lookAt = cameraTarget;
            var follow = views.ActivateCamera[5].gameObject.Add<CameraFollowRotate>();
            (follow.target, follow._offsetStep4, follow._offsetStep5, follow._offsetStep6) = (cameraTarget, new Vector3(0, 3, -12), new Vector3(0, 3, 12), new Vector3(-6, 2, 0));
            // The 2D camera sits 40 above the track height, in line with the camera target.
            Obj("2D Camera").At(20, Y + 40, 0).Add<Camera2DView>().player = cameraTarget.gameObject;

            // the rest of the scene's scripts
            var yard = Obj("Yard").Add<SliderValue>();
            // The yard has its own track at x 40 from 0 to 2000, not linked to the main line, and
            // its own 0 to 1 throttle that calls SliderValue.OnValueChanged.
            var yardTrack = Lay("Yard Track", yard.transform, 40, 0, 2000, null);
            (yard._slider, yard._AllPlayerTracks) = (Bar("YardThrottle", hud, 1, yard.OnValueChanged), yard.gameObject);
            // Car places the cart at local 0, and At then moves it to world (40, Y, 10), on the
            // yard track.
            yard._myCart = Car("Yard Cart", null, 0, "Untagged", true).At(40, Y, 10).GetComponent<TrackCart>();
            yard._myCart.CurrentTrack = yardTrack;
            // FindInActiveObject is added after its shown and hidden children exist.
            var finder = Obj("Inactive Finder");
            Obj("Shown", finder.transform);
            Obj("Hidden", finder.transform, false);
            finder.Add<FindInActiveObject>();
            Obj("Selected Level Object").Add<SelectedLevelObject>();
            var waypoints = Obj("Camera Waypoints").Add<CameraWaypoints>();
            // Two waypoints, numbered 1 and 2, are made under the waypoint object and added in
            // that order.
            waypoints._wayPoints.AddRange(Many("Waypoint", 2, waypoints.transform).Select(w => w.transform));
        }

        /// <summary>
        /// Wraps one destination as a single-entry list for a journey's next-level field; journey
        /// 1's list is built directly and also holds the middle station wait zone.
        /// </summary>
        static List<GameObject> Stop(GameObject destination) => new List<GameObject> { destination };

        /// <summary>
        /// Places a track at (x, Y, z) facing +z with the given length. The two-way link is set
        /// only when a previous track is passed, so a null previous starts a new chain.
        /// </summary>
        static Track Lay(string name, Transform parent, float x, float z, float length, Track previous)
        {
            var track = Obj(name, parent).At(x, Y, z).Add<Track>();
            track.length = length;
            track.PrevTrack = previous;
            if (previous != null) previous.NextTrack = track;
            return track;
        }

        /// <summary>
        /// Sets a car's offset along its train in local z and gives it a track cart, a rigid body
        /// and a 3 by 4 by 14 box collider; active chooses whether it starts shown.
        /// </summary>
        static GameObject Car(string name, Transform train, float z, string tag, bool active)
        {
            var car = Obj(name, train, active, tag);
            car.transform.localPosition = new Vector3(0, 0, z);
            car.Add<TrackCart>();
            car.Add<Rigidbody>();
            car.Add<BoxCollider>().size = new Vector3(3, 4, 14);
            return car;
        }

        static GameObject AITrain(string name, string tag, Track track, float z, bool reversed)
        {
            // The train root takes the track's x at the given z; reversed turns it 180 degrees.
            var train = Obj(name, tag: tag).At(track.transform.position.x, Y, z, reversed ? 180 : 0);
            // Four cars are made: the locomotive, then coaches 1 to 3, each 16 further back in the
            // train's local space. All sit on the same track with trigger colliders and LevelFail.
            for (int k = 0; k < 4; k++)
            {
                var car = Car(k == 0 ? "Locomotive" : "Coach " + k, train.transform, -16 * k, "Untagged", true);
                car.GetComponent<BoxCollider>().isTrigger = true;
                var cart = car.GetComponent<TrackCart>();
                (cart.CurrentTrack, cart.cartReversed) = (track, reversed);
                car.Add<LevelFail>();
            }
            return train;
        }

        // entry, bell and exit under one parent, in the order the driver meets them
        static GameObject Road(string name, float z, int direction)
        {
            var road = Obj(name, null, false);
            var entry = Box("Road Crossing Entry", road.transform, 0, z);
            entry.Sound("crossing_horn", 3);
            entry.Add<RoadCrossingEntryPoint>();
            // Forward at 600 gives entry 600, bell 640 and exit 700; reverse at 15650 with
            // direction -1 gives 15650, 15610 and 15550.
            Box("Road Crossing Bell", road.transform, 0, z + 40 * direction).Add<PlayRoadCrossingBell>();
            Box("Road Crossing Exit", road.transform, 0, z + 100 * direction).Add<RoadCrossingExitPoint>();
            return road;
        }
    }
}
