using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
        static Stack<NavigationItem> Stack => (Stack<NavigationItem>)Example.Build.Get(Hyper.PopUp, "_navigationStack");

        static List<NavigationItem> Cache => (List<NavigationItem>)Example.Build.Get(Hyper.PopUp, "_cachedPopups");

        static void Tap(string name)
        {
            Assert.StartsWith("tapped", Commands.Run("tap " + name));
            EngineHost.Wait(0.4f);
        }

        static void Escape()
        {
            Commands.Run("key escape");
            EngineHost.Wait(0.4f);
        }

        static void OpenTestPanel()
        {
            TestGame.StartAfterTutorial();
            TestGame.WaitForBarracks();
            Commands.Run("scene ManagersTest");
            EngineHost.Wait(0.2f);
        }

        [Fact]
        public void TestPanelRatesNotifiesShootsSignsInAndSharing()
        {
            OpenTestPanel();
            LanguageWizard.SetLanguage(SystemLanguage.Spanish);
            Tap("RateMe");
            Assert.Equal("Califica el juego", NPSettings.Utility.RateMyApp.Title);

            IList<CrossPlatformNotification> scheduled = NPBinding.NotificationService.ScheduledNotifications;
            int count = scheduled.Count;
            Tap("Notification");
            Assert.Equal(count + 1, scheduled.Count);
            Assert.InRange((scheduled.Last().FireDate - DateTime.Now).TotalSeconds, 25, 30);
            Tap("NotificationsToggle");
            Tap("NotificationsToggle");
            Assert.Equal(1, PlayerPrefs.GetInt("NOTIFLOCK"));
            Tap("Notification");
            Assert.Equal(count + 1, scheduled.Count);

            Tap("Screenshot");
            Tap("PortionShot");
            Tap("SecondCameraShot");
            foreach (string file in new[] { "FullScreenshoot.png", "RectScreenshoot.png", "SecondCameraScreenshoot.png" })
            {
                Assert.True(new Texture2D(1, 1).LoadImage(File.ReadAllBytes(Path.Combine(Application.persistentDataPath, file))));
            }

            Tap("GameServices");
            Assert.True(NPBinding.GameServices.LocalUser.IsAuthenticated);

            CanvasGroup overlay = new GameObject("ShareOverlay").AddComponent<CanvasGroup>();
            bool ended = false;
            SocialShareState.ShareMedia("Woof", new Texture2D(8, 8), overlay, () => ended = true);
            EngineHost.Wait(0.1f);
            Assert.True(ended);
            Assert.Equal(0f, overlay.alpha);
            Assert.Empty(EngineHost.Exceptions);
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
            Assert.Equal(3, Stack.Count);
            NavigationItem last = Stack.Peek();
            Assert.Equal("From Resources", ((ConfirmationPopup)last).title.text);
            Tap("AcceptButton");
            Assert.Empty(Stack);
            Assert.True(first == null && last == null);
            Assert.Contains(modal, Cache);
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void CachedPopupsComeBackDisposableOnesGoAndNoPopWhileAnimating()
        {
            OpenTestPanel();
            NavigationItem language = Cache.Find(p => p.name == "LanguageModalPopup");
            Commands.Run("tap SimpleAlert");
            Assert.Same(language, Stack.Peek());
            Assert.DoesNotContain(language, Cache);
            Hyper.PopUp.PopNavigationItem();
            Assert.Single(Stack);
            EngineHost.Wait(0.4f);
            Tap("AcceptButton");
            Assert.Empty(Stack);
            Assert.Contains(language, Cache);
            Assert.False(language.gameObject.activeSelf);

            // A copy from Resources only covered by another stays until it is popped back to.
            Tap("ConfirmAlert");
            NavigationItem confirmation = Stack.Peek();
            Assert.Equal(MemoryPopupType.Disposable, confirmation.memoryType);
            Tap("AcceptButton");
            Escape();
            Assert.Same(confirmation, Stack.Peek());
            Assert.True(confirmation != null && confirmation.GetComponent<CanvasGroup>().interactable);
            Tap("CancelButton");
            Assert.Empty(Stack);
            Assert.True(confirmation == null);
        }
    }
}
