using UnityEngine;
using UnityEngine.UI;
using B = Example.Build;

namespace Example
{
    /// <summary>
    /// The tutorial: Shibordon (its intro and hide clips), the text box whose "Text_Out" ends by
    /// hiding it (TextTutorial.Finish), the next buttons, the selectors over the teleporter, the dog,
    /// the booster, the trophy case button and the gashapon, and the tutorial's own dig minigame.
    /// </summary>
    public static partial class BarracksScene
    {
        static GameObject tutorialMinigame;

        static void Tutorial(bool room)
        {
            GameObject go = B.Ui("Tutorial", canvas, false);
            Transform t = go.transform;
            Tutorial tutorial = go.AddComponent<Tutorial>();
            tutorial.uiManager = ui;
            B.Anim(go, B.Clip("Shibordon_Intro", 0.3f, null, "UnlockTutorial"), B.Clip("Shibordon_Hide", 0.3f));
            B.Set(tutorial, "g_data", GameAssets.General);
            B.Set(tutorial, "shibazordImage", B.Image("ShibordonPortrait", t));
            B.Set(tutorial, "shibazordSrites", Sprites("Shibordon_", 3));

            GameObject box = B.Ui("TutorialTextBox", t, false);
            box.AddComponent<TextTutorial>();
            tutorial.textAnimator = B.Anim(box, B.Clip("Text_Intro", 0.3f), B.Clip("Text_Out", 0.2f, null, "Finish"));
            tutorial.fillText = B.Label("TutorialText", box.transform);
            tutorial.nextButton = B.Button("TutorialNext", box.transform, tutorial.TapNext);
            tutorial.nextButton2 = B.Button("TutorialScreen", t, tutorial.TapNext);

            tutorial.teleporter = room ? teleporter : B.Go("Teleporter");
            tutorial.selector1 = room ? recruitSelector : B.Go("RecruitSelector", null, false);
            tutorial.gashaponTutSelector = room ? gashaHint : B.Go("GashaHint", null, false);
            tutorial.shibaTutSelector = B.Go("ShibaSelector", null, false);
            tutorial.shibaTutOffset = new Vector3(0f, 4f, 0f);
            tutorial.shibazordZelector = boosterSelector;
            tutorial.trophySelector = B.Ui("TrophySelector", ui.menuG.menuButton.transform, false);
            ui.myTutorial = tutorial;

            if (tutorialMinigame == null)
            {
                tutorialMinigame = B.Prefab(DigScene.Minigame(false).gameObject);
            }
            ui.tutorialMinigamePrefab = tutorialMinigame;
        }
    }
}
