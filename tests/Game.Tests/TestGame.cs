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
        public static void Register()
        {
            EngineHost.Reset();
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

        public static void WaitFor(Func<bool> done, float seconds)
        {
            float end = Time.realtimeSinceStartup + seconds;
            while (!done())
            {
                Assert.True(Time.realtimeSinceStartup < end, "timed out");
                EngineHost.Wait(0.1f);
            }
        }
    }

    [CollectionDefinition("Game", DisableParallelization = true)]
    public class GameCollection
    {
    }
}
