using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    /// <summary>
    /// The start: does Unity's part. Builds the first scene, runs the frame loop in real time and
    /// hands each typed line to the game as the player would, until quit or the end of input.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            BlockingCollection<string> lines = new BlockingCollection<string>();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    lines.Add(line);
                }
                lines.CompleteAdding();
            });
            reader.IsBackground = true;

            SceneManager.sceneLoaded += (scene, mode) =>
            {
                Console.WriteLine("--- scene " + scene.name + " ---");
                Commands.SceneLoaded();
            };
            Console.WriteLine("Type 'help' for the commands.");
            GameSetup.Start();
            reader.Start();

            while (!EngineHost.QuitRequested)
            {
                if (lines.TryTake(out string line))
                {
                    if (line.Trim().Length > 0)
                    {
                        Commands.Flush();
                        if (Console.IsInputRedirected)
                        {
                            Console.WriteLine("> " + line.Trim());
                        }
                        Commands.Run(line);
                    }
                }
                else if (lines.IsCompleted)
                {
                    break;
                }
                Commands.Frame();
            }
            if (!Commands.Quitted)
            {
                EngineHost.Quit();
            }
            return 0;
        }
    }
}
