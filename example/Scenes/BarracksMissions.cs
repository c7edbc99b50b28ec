using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using B = Example.Build;

namespace Example
{
    /// <summary>
    /// Missions in the Barracks: the three action panels, the coin and video boosters, the teleport
    /// that sends a dog (SendMissionAnim), the chest reveal (TreasureAnim with XP_Ad), the reward
    /// sequence (RewardAnim) and the poof where a found collectible appears.
    /// </summary>
    public static partial class BarracksScene
    {
        static GameObject boosterSelector;

        /// <summary>
        /// One panel per running action: tapping it boosts a running mission or opens a finished
        /// one. The running dog's model (child 1 holds its meshes), the time, the finished state,
        /// the booster, the Shibazord whose clip ends the mission. They start active, as the scene
        /// has them, so that their Awake runs at load (UIManager.Start hides the unused ones), even
        /// when a later update shows one while the bottom UI is hidden.
        /// </summary>
        static void ActionPanels(Transform parent)
        {
            ui.actionsPanels = new List<ActionsPanels>();
            for (int n = 1; n <= 3; n++)
            {
                GameObject go = B.Ui("ActionPanel" + n, parent);
                Transform t = go.transform;
                go.AddComponent<Image>();
                Button button = go.AddComponent<Button>();
                ActionsPanels panel = go.AddComponent<ActionsPanels>();
                button.onClick.AddListener(panel.ClickPanel);
                panel.uiManager = ui;
                panel.shibaMaterials = GameAssets.Materials;
                panel.myAnimator = B.Anim(go, B.Clip("Panel_Finished", 0f));
                panel.container = B.Ui("PanelContainer" + n, t).transform;
                Transform c = panel.container;
                panel.background1 = B.Image("PanelBackground" + n, c);
                panel.background2 = B.Image("PanelBackgroundFar" + n, c);
                panel.backSprites = new[] { B.Sprite("Panel_Day"), B.Sprite("Panel_Evening"), B.Sprite("Panel_Night") };
                panel.backgroundAnimator = B.Anim(panel.background1.gameObject, B.Clip("Background_Scroll", 0f));

                panel.myShiba = B.Ui("PanelDog" + n, c);
                B.Ui("PanelDogArmature" + n, panel.myShiba.transform);
                GameObject meshes = B.Ui("PanelDogMeshes" + n, panel.myShiba.transform);
                B.Make<SkinnedMeshRenderer>("PanelDogBody" + n, meshes.transform);
                B.Make<SkinnedMeshRenderer>("PanelDogHead" + n, meshes.transform);
                panel.shibaAnimator = B.Anim(panel.myShiba, B.Clip("Idle_Anim", 0f), B.Clip("Run_Anim", 0f));

                panel.panelTime = B.Ui("PanelTimer" + n, c);
                panel.timeText = B.Label("PanelTime" + n, panel.panelTime.transform);
                panel.panelFinish = B.Ui("PanelFinished" + n, c, false);
                B.Label("PanelFinishedText" + n, panel.panelFinish.transform, "!");

                panel.boosterObject = B.Ui("Booster" + n, c, false);
                panel.coinsBooster = B.Image("BoosterCoins" + n, panel.boosterObject.transform).gameObject;
                panel.coinsTextBooster = B.Label("BoosterCost" + n, panel.boosterObject.transform);
                panel.videoBooster = B.Image("BoosterVideo" + n, panel.boosterObject.transform).gameObject;
                panel.videoBooster.SetActive(false);
                panel.boosterCost = 100;
                panel.tutorialAnim = B.Ui("PanelTutorialHand" + n, t, false);

                GameObject zord = B.Ui("Shibazord" + n, t, false);
                B.Anim(zord, B.Clip("Shibazord_Attack", 1.5f, null, "FinishMission", "Apagar"));
                B.Set(panel, "myShibaZord", zord.AddComponent<Shibazord>());
                if (n == 1)
                {
                    boosterSelector = B.Ui("BoosterSelector", t, false);
                }
                ui.actionsPanels.Add(panel);
            }
        }

        /// <summary>The coin booster's confirm and the video booster's ad.</summary>
        static void Boosters()
        {
            PopUpBoost boost = Popup<PopUpBoost>("BoostPopup");
            boost.costText = B.Label("BoostCost", boost.transform);
            B.Button("BoostConfirm", boost.transform, boost.TapConfirm);
            TextButton("BoostClose", boost.transform, "Menu_Cancel", boost.HidePop);
            ui.popBoostCoins = boost;

            PopUpAd ad = Popup<PopUpAd>("AdPopup");
            B.Button("AdWatch", ad.transform, ad.TapVideo);
            TextButton("AdClose", ad.transform, "Menu_Cancel", ad.HidePop);
            ui.popAd = ad;
        }

        /// <summary>
        /// The teleport (its platform clip ends in FinishPlatform, then "Next" plays the beam, whose
        /// end sends the dog away), the chest reveal with the extra-power offer, the reward sequence
        /// and the poof.
        /// </summary>
        static void MissionEffects()
        {
            GameObject send = B.Go("SendMissionAnim", null, false);
            SendMissionAnim missionAnim = send.AddComponent<SendMissionAnim>();
            missionAnim.uiManager = ui;
            B.Anim(send, B.Clip("Platform_In", 0.5f, null, "FinishPlatform"),
                B.Clip("Beam", 1f, "Next", "PlayBeamSound", "DogGone", "FinishBeam"));
            ui.missionAnim = missionAnim;

            GameObject reveal = B.Ui("TreasureAnim", canvas, false);
            Transform t = reveal.transform;
            TreasureAnim treasure = reveal.AddComponent<TreasureAnim>();
            treasure.uiManager = ui;
            treasure.coinsText = B.Label("RewardCoins", t);
            treasure.diamondsText = B.Label("RewardDiamonds", t);
            treasure.collectibleImage = B.Image("RewardCollectible", t);
            treasure.collectibleName = B.Label("RewardCollectibleName", t);
            treasure.dogName = B.Label("RewardDogName", t);
            treasure.powerBar = B.Image("RewardPowerBar", t);
            treasure.powerText = B.Label("RewardPower", t);
            Button xpButton = B.Button("XP_Ad", t, null);
            xpButton.gameObject.SetActive(false);
            XP_Ad xpAd = xpButton.gameObject.AddComponent<XP_Ad>();
            xpButton.onClick.AddListener(xpAd.TapButton);
            B.Set(xpAd, "myTreasureAnim", treasure);
            B.Set(xpAd, "timerText", B.Label("XP_AdTimer", xpButton.transform));
            B.Set(xpAd, "videoIcon", B.Ui("XP_AdVideoIcon", xpButton.transform));
            treasure.xpAd = xpAd;
            ui.treasureAnim = treasure;

            GameObject rewardGo = B.Go("RewardAnim", null, false);
            RewardAnim reward = rewardGo.AddComponent<RewardAnim>();
            reward.uiManager = ui;
            reward.myCamera = ui.myCamera;
            reward.myAnim = B.Anim(rewardGo, B.Clip("Reward_InAnim", 0f), B.Clip("Reward_Out", 0.5f, "Next", "Finish"));
            reward.numCoins = B.Make<TextMeshPro>("RewardAnimCoins", rewardGo.transform);
            reward.numDiamonds = B.Make<TextMeshPro>("RewardAnimDiamonds", rewardGo.transform);
            reward.collectibleImage = B.Make<SpriteRenderer>("RewardAnimCollectible", rewardGo.transform);
            GameObject panel = B.Ui("CollectibleRewardPanel", canvas, false);
            reward.title = B.Label("CollectibleRewardTitle", panel.transform);
            reward.description = B.Label("CollectibleRewardDescription", panel.transform);
            reward.rewardPanel = panel.AddComponent<PopUpColletibleReward>();
            ui.rewardAnim = reward;

            ui.poofParticle = B.Go("PoofParticle", null, false);
        }
    }
}
