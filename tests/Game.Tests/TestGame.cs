using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Starts the game as the example does, in a fresh save folder for each test.</summary>
    public static class TestGame
    {
        static StringWriter log;

        /// <summary>What the game and the stand-ins printed since the test registered the game.</summary>
        public static string Log => log.ToString();

        public static void Register()
        {
            EngineHost.Reset();
            log = new StringWriter();
            Console.SetOut(log);
            string save = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(save);
            Environment.SetEnvironmentVariable("GAME_SAVE_DIR", save);
            GameSetup.Register();
        }

        public static void Start()
        {
            Register();
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }

        /// <summary>
        /// Starts on a save whose tutorial is done (the General.json Serializer_General reads), past
        /// the splash.
        /// </summary>
        public static void StartAfterTutorial()
        {
            Register();
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "General.json"), "{\"tutoActive\":false}");
            UnityEngine.SceneManagement.SceneManager.LoadScene(UIManager.sceneBarracks);
        }

        /// <summary>
        /// Starts the game again on the same save folder, as a player reopening the app, past the
        /// splash (StartTests covers it).
        /// </summary>
        public static void Restart()
        {
            EngineHost.Reset();
            GameSetup.Register();
            UnityEngine.SceneManagement.SceneManager.LoadScene(UIManager.sceneBarracks);
        }

        /// <summary>
        /// Waits until the Barracks is loaded and the game clock has passed the second that its
        /// UIManager waits before the tutorial and the gashapon.
        /// </summary>
        public static void WaitForBarracks()
        {
            WaitFor(() => UIManager.Instance != null && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Barracks", 20);
            float started = Time.time;
            WaitFor(() => Time.time > started + 1.2f, 20);
        }

        public static GameObject Find(string name) => Commands.Find(name, g => true);

        /// <summary>Taps as the player does, and checks that the tap landed on something that took it.</summary>
        public static void Tap(string name) => Assert.Matches("^tapped [^:]*$", Commands.Run("tap " + name));

        /// <summary>Runs act and returns what the game and the stand-ins printed meanwhile.</summary>
        public static string Output(Action act)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                act();
            }
            finally
            {
                Console.SetOut(console);
                console.Write(output);
            }
            return output.ToString();
        }

        public static void WaitFor(Func<bool> done, float seconds)
        {
            float end = Time.realtimeSinceStartup + seconds;
            while (!done())
            {
                Assert.True(Time.realtimeSinceStartup < end, "timed out");
                Commands.Wait(0.1f);
            }
        }
    }

    [CollectionDefinition("Game", DisableParallelization = true)]
    public class GameCollection
    {
    }
}
