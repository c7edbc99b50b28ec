/*
 * Tests the framework's popup navigation, the exit prompt, and the device-service buttons of the
 * ManagersTest scene. Results are read from log text captured by TestGame.Output and from the
 * popup manager's private _navigationStack and _cachedPopups, which are fetched by field name
 * through Example.Build.Get. Tap and Escape each wait 0.4 seconds afterwards, so checks made right
 * after them see popups that have finished opening or closing. OpenTestPanel starts past the
 * tutorial, waits for the Barracks, then switches to the ManagersTest scene.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Example;
using RensaVia.CentrilizedManager;
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

namespace Game.Tests
{
    /// <summary>Jobs 24-26: device services, popup navigation and the framework test panel.</summary>
    [Collection("Game")]
    public class FrameworkTests
    {
        /// <summary>
        /// The top of the stack is the popup in front, and an empty stack means no popup is open.
        /// </summary>
        static Stack<NavigationItem> Stack => (Stack<NavigationItem>)Example.Build.Get(Hyper.PopUp, "_navigationStack");

        /// <summary>
        /// Closed popups that are kept for reuse go into this list instead of being destroyed.
        /// </summary>
        static List<NavigationItem> Cache => (List<NavigationItem>)Example.Build.Get(Hyper.PopUp, "_cachedPopups");

        static void Tap(string name)
        {
            // A command that does not report a tap fails the test here, instead of letting later
            // assertions fail for a less obvious reason.
            Assert.StartsWith("tapped", Commands.Run("tap " + name));
            Commands.Wait(0.4f);
        }

        static void Escape()
        {
            Commands.Run("key escape");
            Commands.Wait(0.4f);
        }

        static void OpenTestPanel()
        {
            TestGame.StartAfterTutorial();
            TestGame.WaitForBarracks();
            Commands.Run("scene ManagersTest");
            Commands.Wait(0.2f);
        }

        [Fact]
        public void TestPanelRatesNotifiesSignsInAndSharesEachScreenshot()
        {
            OpenTestPanel();
            // Spanish is set first so the rate prompt's title is checked in that language.
            LanguageWizard.SetLanguage(SystemLanguage.Spanish);
            Tap("RateMe");
            Assert.Equal("Califica el juego", NPSettings.Utility.RateMyApp.Title);

            string log = TestGame.Output(() => Tap("Notification"));
            Match at = Regex.Match(log, @"notification scheduled for (\S+ \S+): Hyperframework - Custom Notification 01");
            Assert.True(at.Success, log);
            // The scheduled time is parsed from the log line and must fall 25 to 30 seconds after
            // the current time.
            Assert.InRange((DateTime.Parse(at.Groups[1].Value) - DateTime.Now).TotalSeconds, 25, 30);
            Tap("NotificationsToggle");
            Tap("NotificationsToggle");
            // Toggling twice leaves NOTIFLOCK at 1, and after that the Notification button
            // schedules nothing.
            Assert.Equal(1, PlayerPrefs.GetInt("NOTIFLOCK"));
            Assert.DoesNotContain("notification scheduled", TestGame.Output(() => Tap("Notification")));

            // Each screenshot goes to the share sheet, which calls back once it is closed.
            log = TestGame.Output(() =>
            {
                Tap("Screenshot");
                Tap("PortionShot");
                Tap("SecondCameraShot");
            });
            // The full and second-camera shots must match the screen size. The portion shot's size
            // is not checked.
            Assert.Contains("share sheet: text \"FullScreenshoot\", url none, image " + Screen.width + "x" + Screen.height, log);
            Assert.Contains("share sheet: text \"RectScreenshoot\", url none, image ", log);
            Assert.Contains("share sheet: text \"SecondCameraScreenshoot\", url none, image " + Screen.width + "x" + Screen.height, log);

            Assert.Contains("game services signed in", TestGame.Output(() => Tap("GameServices")));
            Assert.DoesNotContain("[Exception]", TestGame.Log);
        }

        [Fact]
        public void EscapeInTheBarracksAsksToLeaveCancelClosesAcceptQuits()
        {
            TestGame.StartAfterTutorial();
            TestGame.WaitForBarracks();
            Tap("GashaClose");
            Escape();
            NavigationItem exit = Stack.Peek();
            Assert.Equal("AppExitPopup(Clone)", exit.name);
            Tap("CancelButton");
            Assert.Empty(Stack);
            // Unity's overloaded == makes a destroyed object compare equal to null, so this shows
            // Cancel destroyed the exit popup rather than caching it.
            Assert.True(exit == null);
            Assert.False(EngineHost.QuitRequested);

            Escape();
            Tap("AcceptButton");
            Assert.True(EngineHost.QuitRequested);
        }

        [Fact]
        public void TestPanelPopupsOpenAndCloseInStackOrder()
        {
            OpenTestPanel();
            Tap("AlertByName");
            Assert.Equal("ModalPopup", Stack.Peek().name);
            Tap("AcceptButton");
            Assert.Empty(Stack);

            Tap("GeneralPopup");
            Assert.IsType<ModalWithClosePopup>(Stack.Peek());
            Tap("CloseButton");
            Assert.Empty(Stack);

            // Accept pushes a modal, whose accept pushes a confirmation that closes them all.
            Tap("ConfirmAlert");
            NavigationItem first = Stack.Peek();
            Tap("AcceptButton");
            NavigationItem modal = Stack.Peek();
            Assert.IsType<ModalPopup>(modal);
            Tap("AcceptButton");
            // The first confirmation, the modal and the new confirmation are now all stacked.
            Assert.Equal(3, Stack.Count);
            NavigationItem last = Stack.Peek();
            Assert.Equal("From Resources", ((ConfirmationPopup)last).title.text);
            // The top one plays its close animation before it goes.
            Commands.Run("tap AcceptButton");
            Assert.Empty(Stack);
            // The popups underneath are destroyed at once, while the top one still exists and is
            // animating.
            Assert.True(first == null && last != null && last.animating);
            Commands.Wait(0.4f);
            Assert.True(last == null);
            // The modal is put back in the cache, not destroyed.
            Assert.Contains(modal, Cache);
            Assert.DoesNotContain("[Exception]", TestGame.Log);
        }

        [Fact]
        public void CachedPopupsComeBackDisposableOnesGoAndNoPopWhileAnimating()
        {
            OpenTestPanel();
            // The language popup is already in the cache before any tap.
            NavigationItem language = Cache.Find(p => p.name == "LanguageModalPopup");
            Commands.Run("tap SimpleAlert");
            Assert.Same(language, Stack.Peek());
            // The cached object itself is shown, and it leaves the cache while it is on screen.
            Assert.DoesNotContain(language, Cache);
            // A pop during the opening animation is ignored, so one item remains on the stack.
            Hyper.PopUp.PopNavigationItem();
            Assert.Single(Stack);
            Commands.Wait(0.4f);
            Tap("AcceptButton");
            Assert.Empty(Stack);
            Assert.Contains(language, Cache);
            // After Accept, the popup goes back into the cache inactive.
            Assert.False(language.gameObject.activeSelf);

            // A copy from Resources only covered by another stays until it is popped back to.
            Tap("ConfirmAlert");
            NavigationItem confirmation = Stack.Peek();
            Assert.Equal(MemoryPopupType.Disposable, confirmation.memoryType);
            Tap("AcceptButton");
            // Escape closes the popup that Accept pushed, which brings the confirmation back to
            // the top and makes it interactable again.
            Escape();
            Assert.Same(confirmation, Stack.Peek());
            Assert.True(confirmation != null && confirmation.GetComponent<CanvasGroup>().interactable);
            Tap("CancelButton");
            Assert.Empty(Stack);
            // Cancel destroys the disposable confirmation instead of caching it.
            Assert.True(confirmation == null);
        }
    }
}
