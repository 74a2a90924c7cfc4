/*
 * Builds the menu scene: a MenuUIManager with six panels on one canvas, then the settings, XP and
 * profile widgets, the locomotive pick, and the garage and shop. Each object it makes is written
 * into the fields of the component that uses it. One ad component and one set of select sprites
 * are shared by the train and coach selections, and the ad is linked back to both. Panels and most
 * widgets start active; only the train detail entries start inactive.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    /// <summary>The "MainMenu" scene (build index 0), built in code as the editor would lay it out.</summary>
    static class MainMenu
    {
        public static void Build()
        {
            var canvas = Obj("Canvas").transform;
            var ui = Obj("MenuUIManager").Add<MenuUIManager>();
            // The tap sound is a 0.2-second clip on the manager's own object.
            ui._buttonTapSource = ui.gameObject.Sound("tap", 0.2f);
            // All six panels start active, in the order the tuple below assigns them.
            var panels = new[] { "MenuPanel", "InfoPanel", "SettingPanel", "ExitPanel", "LocomotivePanel", "CarearPanel" }.Select(n => Obj(n, canvas)).ToArray();
            (ui.menuPanel, ui.infoPanel, ui.settingPanel, ui.exitPanel, ui.locomotivePanel, ui.carearPanel) = (panels[0], panels[1], panels[2], panels[3], panels[4], panels[5]);

            // settings
            Transform settings = ui.settingPanel.transform;
            (ui._radioButtonSelect, ui._radioButtonDeselect, ui.soundSymboleOff, ui.SoundSymboleON) = (Art("radio_on"), Art("radio_off"), Art("sound_off"), Art("sound_on"));
            (ui._musicRadionButton, ui._soundRadioButton, ui._musicSlider, ui._soundSlider, ui._musicSymbole, ui._soundSymbole) =
                SoundSettings(settings, ui.SoundSymboleON, ui.OnValueChangedOfMusicSlider, ui.OnValueChangedOfSoundSlider);

            // XP and profile
            Transform menu = ui.menuPanel.transform, garage = ui.carearPanel.transform;
            // The menu and the garage each get their own XP label, bar and profile widgets; both
            // bars start empty through the chained assignment below.
            ui._XPBASE = Obj("XPBase", menu);
            ui._TotalEarnedXP = Label("TotalXP", menu);
            ui.FillXpBar = Picture("XPBar", menu);
            ui._TotalEarnedXPGarage = Label("GarageTotalXP", garage);
            ui.FillXpBarGarage = Picture("GarageXPBar", garage);
            ui.FillXpBar.fillAmount = ui.FillXpBarGarage.fillAmount = 0;
            ui.menuProfilePic = Picture("ProfilePic", menu);
            ui.menuprofileName = Label("ProfileName", menu);
            ui.garageProfilePic = Picture("GarageProfilePic", garage);
            ui.garageProfileName = Label("GarageProfileName", garage);

            // train details with their arrows
            ui.trainDetailList = Many("TrainDetail", 5, garage, false).ToList();
            // The five train detail entries start inactive; these arrows sit beside them on the
            // garage panel.
            ui.LeftArrow = Obj("TrainDetailLeftArrow", garage);
            ui.RightArrow = Obj("TrainDetailRightArrow", garage);

            // engine and coach pick
            Transform loco = ui.locomotivePanel.transform;
            // The pick component links back to the manager and gets its own journey lock object on
            // the locomotive panel.
            var pick = Obj("LocomotiveEngineShow", loco).Add<LocomotiveEngineShow>();
            pick._menuUIManger = ui;
            pick._journeylockUnlock = Obj("JourneyLockUnlock", loco).Add<JourneyLockUnlock>();
            pick._engineObject = Obj("Engines", loco);
            pick._coachObject = Obj("Coaches", loco);
            pick._engineDetailsObject = Obj("EngineDetails", loco);
            pick._coachdetailsObject = Obj("CoachDetails", loco);
            // Engines and their details are made in matching counts of six, and coaches and their
            // details in matching counts of five, so each pair of lists lines up index for index.
            pick.EngineList = Many("Engine", 6, pick._engineObject.transform).ToList();
            pick.EngineDetailList = Many("EngineDetail", 6, pick._engineDetailsObject.transform).ToList();
            pick.CoachList = Many("Coach", 5, pick._coachObject.transform).ToList();
            pick.CoachDetailList = Many("CoachDetail", 5, pick._coachdetailsObject.transform).ToList();
            pick._engineTxt = Label("EngineTab", loco, "Engine");
            pick._coachTxt = Label("CoachTab", loco, "Coach");
            pick._leftArrowButton = Obj("LeftArrow", loco);
            pick._rightArrowButton = Obj("RightArrow", loco);
            // The next button is a single image; next and play_now are the two sprites handed to
            // the pick for it.
            pick._nextButton = Picture("NextButton", loco);
            (pick._nextImage, pick._playNowImage) = (Art("next"), Art("play_now"));
            pick._selectedLocomotiveSection = Label("Section", loco);

            // garage and shop
            var ad = Obj("ObvevelUnityAd").Add<ObvevelUnityAd>();
            // One set of select, selected and no-video sprites is shared by trains, coaches and
            // the shop, and every picture starts on select.
            Sprite select = Art("select"), selected = Art("selected"), video = Art("select_no_video");
            // Six train pictures, Train1 to Train6, map in order to the six select fields.
            var trains = Obj("TrainSelection", garage).Add<TrainSelection>();
            var t = Enumerable.Range(1, 6).Select(i => Picture("Train" + i, trains.transform, select)).ToArray();
            (trains._train1SELECT, trains._train2SELECT, trains._train3SELECT, trains._train4SELECT, trains._train5SELECT, trains._train6SELECT) = (t[0], t[1], t[2], t[3], t[4], t[5]);
            (trains._trainSELECT, trains._trainSELECTED, trains._trainSELECTnoVideo, trains._UnityAdInstance) = (select, selected, video, ad);
            trains._unlockAlltrainButton = Obj("UnlockAllTrains", trains.transform);
            var coaches = Obj("CoachSelection", garage).Add<CoachSelection>();
            // Five coach pictures, Coach1 to Coach5, map in order to the five named coach fields.
            var c = Enumerable.Range(1, 5).Select(i => Picture("Coach" + i, coaches.transform, select)).ToArray();
            (coaches._Ac1SELECT, coaches._Rajdhani2SELECT, coaches._Shatabdi3SELECT, coaches._Coal4SELECT, coaches._Fuel5SELECT) = (c[0], c[1], c[2], c[3], c[4]);
            (coaches._trainSELECT, coaches._trainSELECTED, coaches._trainSELECTnoVideo, coaches._UnityAdInstance) = (select, selected, video, ad);
            coaches._unlockAlltrainButton = Obj("UnlockAllCoaches", coaches.transform);
            (ad._trainSelection, ad._coachSelection) = (trains, coaches);
            // There are four shop pictures. Prices are set only for trains 2 to 4, at 5000, 10000
            // and 20000, and each of those has its own price object.
            var shop = Obj("TrainShop", garage).Add<TrainShop>();
            var b = Enumerable.Range(1, 4).Select(i => Picture("ShopTrain" + i, shop.transform, select)).ToArray();
            (shop._train1BUY, shop._train2BUY, shop._train3BUY, shop._train4BUY) = (b[0], b[1], b[2], b[3]);
            (shop._trainSELECT, shop._trainSELECTED) = (select, selected);
            (shop._train2Price, shop._train3Price, shop._train4Price) = (5000, 10000, 20000);
            (shop._train2CashImg, shop._train3CashImg, shop._train4CashImg) = (Obj("Price2", shop.transform), Obj("Price3", shop.transform), Obj("Price4", shop.transform));
            shop._unlockAlltrainButton = Obj("ShopUnlockAll", shop.transform);
            shop._totalCoins = Label("Coins", shop.transform);

            // LoadingScreenData is created here too, as in the driving scene.
            Obj("LoadingScreenData").Add<LoadingScreenData>();
        }
    }
}
