/*
 * Drives recruiting, tapping a dog in the room and the Shibindex through the running game with
 * Commands and TestGame, then checks the GameAssets models and the UIManager widgets. Most tests
 * start with Barracks, which writes the General, Currency and Shibas save files into the
 * persistent data folder before loading scene 0, so the game opens on that state. Dog builds each
 * saved dog, and Owned reads the live list that later assertions index by position. All tests
 * share the "Game" xUnit collection, so they run one after another rather than in parallel.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using C = ShibaClasses.Classes;

namespace Game.Tests
{
    /// <summary>Recruiting (job 3), tapping a dog in the room (job 4), the Shibindex and its detail (job 11).</summary>
    [Collection("Game")]
    public class DogTests
    {
        /// <summary>Starts in the Barracks after the tutorial, on a save holding these dogs and diamonds.</summary>
        static UIManager Barracks(int diamonds, params ShibaStats[] dogs)
        {
            TestGame.Register();
            string dir = Application.persistentDataPath;
            // The tutorial flag is written as false, coins stay at 300, and the premiumCoins field
            // takes the caller's diamond count.
            File.WriteAllText(Path.Combine(dir, "General.json"), "{\"tutoActive\":false}");
            File.WriteAllText(Path.Combine(dir, "Currency.json"), "{\"coins\":300,\"premiumCoins\":" + diamonds + "}");
            for (int i = 0; i < dogs.Length; i++)
            {
                // Each dog's index is set to its position so it matches its slot in the saved
                // array; the CreateShiba test checks the same rule for dogs the game makes.
                dogs[i].index = i;
            }
            // Each dog is serialized with JsonUtility and the results are joined into one shibas
            // array; with no dogs this writes an empty array.
            File.WriteAllText(Path.Combine(dir, "Shibas.json"), "{\"shibas\":[" + string.Join(",", dogs.Select(d => JsonUtility.ToJson(d))) + "]}");
            // The three files have to exist before scene 0 loads, because the game reads its
            // starting state from them.
            SceneManager.LoadScene(0);
            TestGame.WaitForBarracks();
            // The gashapon popup opens on its own when the machine is ready, as GashaponTests
            // shows, so it is closed here to keep it from covering later taps.
            Commands.Run("tap GashaClose");
            return UIManager.Instance;
        }

        static ShibaStats Dog(C shibaClass, int level = 1, int power = 0)
        {
            // level and fakeLevel are set to the same value, and UpdatePrefab refreshes the prefab
            // path for that level before the dog is saved.
            ShibaStats dog = new ShibaStats(shibaClass, "") { level = level, fakeLevel = level, power = power };
            dog.UpdatePrefab();
            return dog;
        }

        /// <summary>
        /// This is the game's own list, so it reflects every dog added during a test, and Owned[12]
        /// means the thirteenth dog in saved order.
        /// </summary>
        static List<ShibaStats> Owned => GameAssets.Shibas.shibas;

        [Fact]
        public void RecruitAtTheMachinePaysItsCostBringsTheLastClassAndPutsTheMachineOutOfService()
        {
            // Every class except Samurai is owned, which is twelve dogs, so a recruit can only
            // bring Samurai. The 30 diamonds cover the machine's cost of 10.
            UIManager ui = Barracks(30, GameAssets.DogClasses.Where(c => c != C.Samurai).Select(c => Dog(c)).ToArray());
            Commands.Run("tap RecruitMachine");
            Assert.Equal("10", ui.recruitMenu.currencyText.text);
            Commands.Run("tap RecruitYes");
            // Recruiting ends with the new dog's popup, which gets up to 15 seconds to appear.
            TestGame.WaitFor(() => ui.shibaMenu.gameObject.activeSelf, 15);

            // 30 minus the cost of 10 leaves 20, both in the model and on the diamond label.
            Assert.Equal(20, GameAssets.Currency.ReturnPremiumCoins());
            Assert.Equal("20", ui.diamondsText.text);
            Assert.Equal(13, Owned.Count);
            Assert.Equal(C.Samurai, Owned[12].myClass);
            Assert.True(ui.currentRoom.FindShiba(Owned[12]).activeInHierarchy);
            // No Cutscene object is left in the scene once the popup is up.
            Assert.Empty(Object.FindObjectsOfType<Cutscene>());
            Assert.True(ui.recruitMachine.outOfService.activeSelf);

            Commands.Run("tap ShibaPopupClose");
            // Once the machine is out of service, tapping it again must not open the recruit menu.
            TestGame.Tap("RecruitMachine");
            Assert.False(ui.recruitMenu.gameObject.activeSelf);
        }

        [Fact]
        public void RecruitFromTheMenuWithTooFewDiamondsOpensTheStoreAndSpendsNothing()
        {
            // 3 diamonds is below the cost of 5 that the menu route shows, so Yes has to open the
            // store instead of recruiting.
            UIManager ui = Barracks(3, Dog(C.KungFu));
            Commands.Run("tap MenuButton");
            Commands.Run("tap MenuRecruit");
            Assert.Equal("5", ui.recruitMenu.currencyText.text);
            Commands.Run("tap RecruitYes");
            TestGame.WaitFor(() => ui.storePop.gameObject.activeSelf, 3);
            Assert.False(ui.recruitMenu.gameObject.activeSelf);
            Assert.Equal(3, GameAssets.Currency.ReturnPremiumCoins());
            // Nothing was spent, and the single saved dog is still the only one.
            Assert.Single(Owned);
        }

        [Fact]
        public void CreateShibaNeverRepeatsAnOwnedClassAndTheTutorialGivesItsOwnTwo()
        {
            // No save files are written and no scene is loaded here, so the test works on the
            // Shibas model directly.
            TestGame.Register();
            GameAssets.General.tutoActive = false;
            for (int i = 0; i < GameAssets.DogClasses.Length; i++)
            {
                // The free classes are copied before CreateShiba, so the new dog can be checked
                // against the classes that were untaken at that moment.
                List<C> untaken = new List<C>(GameAssets.Shibas.GetUntakenClasses());
                GameAssets.Shibas.CreateShiba();
                Assert.Contains(Owned[i].myClass, untaken);
                Assert.Equal(i, Owned[i].index);
            }
            Assert.Empty(GameAssets.Shibas.GetUntakenClasses());
            // With every class owned, one more CreateShiba adds no dog, so the count stays at the
            // number of classes.
            GameAssets.Shibas.CreateShiba();
            Assert.Equal(GameAssets.DogClasses.Length, Owned.Count);

            Owned.Clear();
            // With the tutorial on, the first dog is always Ranger and the second is one of the
            // five listed classes.
            GameAssets.General.tutoActive = true;
            GameAssets.Shibas.CreateShiba();
            GameAssets.Shibas.CreateShiba();
            Assert.Equal(C.Ranger, Owned[0].myClass);
            Assert.Contains(Owned[1].myClass, new[] { C.Aerobics, C.Luchador, C.MagicalGirl, C.Mariachi, C.Marino });
        }

        [Fact]
        public void PowerLevelsUpAtTheMaximumUpToTheLastLevelAndLevelOfAClassNotOwnedIsMinusOne()
        {
            TestGame.Register();
            Owned.Add(Dog(C.KungFu));
            // IncreasePowerToShiba takes the dog's position by ref.
            int index = 0;
            // 89 power keeps the dog at level 1. The next 11 bring it to level 2 with power 10,
            // level and fakeLevel both 2, and the level 2 prefab path.
            GameAssets.Shibas.IncreasePowerToShiba(ref index, 89);
            Assert.Equal(1, Owned[0].level);
            GameAssets.Shibas.IncreasePowerToShiba(ref index, 11);
            Assert.Equal(new object[] { 2, 2, 10, "Shibas/Shiba_KungFu_2" }, new object[] { Owned[0].level, Owned[0].fakeLevel, Owned[0].power, Owned[0].prefabPath });
            GameAssets.Shibas.IncreasePowerToShiba(ref index, 140);
            Assert.Equal(3, Owned[0].level);
            // Level 3 is the last level, so 500 more power leaves the level at 3, with power at
            // 210.
            GameAssets.Shibas.IncreasePowerToShiba(ref index, 500);
            Assert.Equal(new object[] { 3, 210 }, new object[] { Owned[0].level, Owned[0].power });

            Assert.Equal(3, GameAssets.Shibas.GetShibaLevelFromClass(C.KungFu));
            // GetShibaLevelFromClass gives the owned dog's level, or -1 when no owned dog has that
            // class.
            Assert.Equal(-1, GameAssets.Shibas.GetShibaLevelFromClass(C.Samurai));
        }

        [Fact]
        public void TappingADogZoomsOnItAndItsPopupShowsNamePowerAndCost()
        {
            // A level 2 dog with 75 power, whose popup should show the power bar half full and a
            // cost of 0.
            UIManager ui = Barracks(30, Dog(C.KungFu, 2, 75));
            GameObject dog = ui.currentRoom.FindShiba(Owned[0]);
            Commands.Run("tap Shiba_KungFu");
            // Waits up to 3 seconds for the camera to be centred on the dog in x and zoomed to
            // zoomIn, each within 0.01.
            TestGame.WaitFor(() => System.Math.Abs(dog.transform.position.x - ui.myCamera.transform.position.x) < 0.01f && System.Math.Abs(ui.myCamera.orthographicSize - ui.zoomIn) < 0.01f, 3);

            Assert.True(ui.shibaMenu.gameObject.activeSelf);
            Assert.Equal(LanguageWizard.GetDogText("Dog_KungFu_Name"), ui.menuShibaInfo.dogName.text);
            Assert.Equal(0.5f, ui.menuShibaInfo.powerBar.fillAmount, 3);
            Assert.Equal("0", ui.menuShibaInfo.costText.text);

            Commands.Run("tap ShibaPopupClose");
            // Closing the popup must both hide it and bring the camera back to zoomOut.
            TestGame.WaitFor(() => !ui.shibaMenu.gameObject.activeSelf && System.Math.Abs(ui.myCamera.orthographicSize - ui.zoomOut) < 0.01f, 3);
        }

        [Fact]
        public void ADogTappedWhileTheScreenIsBusyOrItIsNotBoredDoesNothing()
        {
            UIManager ui = Barracks(30, Dog(C.KungFu));

            // While the main menu is open, a tap on the dog must be ignored.
            Commands.Run("tap MenuButton");
            TestGame.Tap("Shiba_KungFu");
            Assert.False(ui.shibaMenu.gameObject.activeSelf);
            Commands.Run("tap MenuClose");

            // A dog on a mission ignores taps as well. Setting it back to Bored makes the next tap
            // open the popup.
            Owned[0].myStatus = ShibaStatus.Status.OnMission;
            TestGame.Tap("Shiba_KungFu");
            Assert.False(ui.shibaMenu.gameObject.activeSelf);
            Owned[0].myStatus = ShibaStatus.Status.Bored;

            Commands.Run("tap Shiba_KungFu");
            Assert.True(ui.shibaMenu.gameObject.activeSelf);
        }

        [Fact]
        public void ShibindexListsOwnedAndHiddenDogsPagesAndItsDetailChangesTheLookInTheRoom()
        {
            // Two of the 13 classes are owned, so the list should show their names followed by 11
            // hidden "???" cells.
            UIManager ui = Barracks(30, Dog(C.KungFu, 3), Dog(C.Samurai, 2));
            Commands.Run("tap MenuButton");
            Commands.Run("tap MenuShibindex");
            Commands.Wait(0.3f);

            string[] names = Object.FindObjectsOfType<ShibaCell>().Select(c => c.dogName.text).ToArray();
            Assert.Equal(new[] { "Kung Fu Shiba", "Samurai Shiba" }.Concat(Enumerable.Repeat("???", 11)), names);
            // Two taps to the right reach the last page, where Right is disabled and Left is
            // enabled.
            Commands.Run("tap ShibindexRight");
            Commands.Run("tap ShibindexRight");
            Assert.False(TestGame.Find("ShibindexRight").GetComponent<Button>().interactable);
            Assert.True(TestGame.Find("ShibindexLeft").GetComponent<Button>().interactable);

            Commands.Run("tap ShibaCell#2");
            Commands.Wait(0.3f);
            MenuDetailShiba detail = ui.shibindex.shibaDetail;
            Assert.Equal("Samurai Shiba", detail.shibaName.text);
            // A level 2 dog has its first two level heads enabled and its third disabled.
            Assert.Equal(new[] { true, true, false }, detail.shibaLevels.Select(h => h.GetComponent<Button>().interactable));

            // Picking head 1 sets the dog's prefab path to the level 1 look, and the room swaps in
            // a clone of that prefab.
            Commands.Run("tap DetailHead1");
            Assert.Equal("Shibas/Shiba_Samurai_1", Owned[1].prefabPath);
            TestGame.WaitFor(() => ui.currentRoom.FindShiba(Owned[1]).name == "Shiba_Samurai_1(Clone)", 3);

            // Closing the detail hides only the detail, and the Shibindex stays open behind it.
            Commands.Run("tap DetailClose");
            TestGame.WaitFor(() => !detail.gameObject.activeSelf, 3);
            Assert.True(ui.shibindex.gameObject.activeSelf);
        }

        [Fact]
        public void DetailFindsTheDogSendsItOnMissionOnlyWhileBoredAndTrainsIt()
        {
            UIManager ui = Barracks(30, Dog(C.KungFu), Dog(C.Samurai));
            // The detail is fetched before the Shibindex is opened and is reused for the later
            // checks.
            MenuDetailShiba detail = ui.shibindex.shibaDetail;
            Commands.Run("tap MenuButton");
            Commands.Run("tap MenuShibindex");
            Commands.Wait(0.3f);
            Commands.Run("tap ShibaCell#2");
            // Find opens the room popup for the chosen dog, here the Samurai.
            Commands.Run("tap DetailFind");
            Assert.True(ui.shibaMenu.gameObject.activeSelf);
            Assert.Equal("Samurai Shiba", ui.menuShibaInfo.dogName.text);
            Commands.Run("tap ShibaPopupClose");
            Commands.Wait(1f);

            Commands.Run("tap MenuButton");
            Commands.Run("tap MenuShibindex");
            Commands.Wait(1f);
            // A plain ShibaCell target means the first cell, which is the KungFu dog.
            Commands.Run("tap ShibaCell");
            Commands.Wait(0.5f);
            Commands.Run("tap DetailMission");
            TestGame.WaitFor(() => Owned[0].myStatus == ShibaStatus.Status.OnMission, 10);
            // Once the dog is on a mission, its object in the room is hidden.
            Assert.False(ui.currentRoom.FindShiba(Owned[0]).activeSelf);

            Commands.Wait(0.5f);
            Commands.Run("tap MenuButton");
            Commands.Run("tap MenuShibindex");
            Commands.Wait(0.3f);
            TestGame.Tap("ShibaCell");
            // For a dog on a mission, the Mission, Train and Find buttons are all disabled.
            Assert.False(detail.goMissionButton.interactable || detail.goTrainButton.interactable || detail.findShibaButton.interactable);
            Commands.Run("tap DetailClose");
            Commands.Wait(0.6f);
            Commands.Run("tap ShibaCell#2");
            Commands.Run("tap DetailTrain");
            // Train switches to the dig scene with the Samurai as the selected dog.
            TestGame.WaitFor(() => SceneManager.GetActiveScene().name == UIManager.sceneDig, 10);
            Assert.Equal(C.Samurai, GameAssets.ShibaSelection.shibaSelected.myClass);
        }
    }
}
