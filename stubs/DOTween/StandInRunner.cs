// Stand-in helper shared by the third-party stand-ins (DOTween, ads, surveys, billing, web requests):
// a hidden MonoBehaviour on a DontDestroyOnLoad GameObject, made on first use, that runs their work
// in the game's frame loop. What their callbacks throw is reported as the game's own exceptions are.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StandIns
{
    internal sealed class StandInRunner : MonoBehaviour
    {
        private static StandInRunner instance;

        /// <summary>
        /// Each step runs once a frame until it returns true. The list belongs to the runner, so
        /// when the host destroys every object the pending work goes with it.
        /// </summary>
        private readonly List<Func<bool>> steps = new List<Func<bool>>();

        private static StandInRunner Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("[StandInRunner]");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<StandInRunner>();
                }
                return instance;
            }
        }

        /// <summary>
        /// Runs step once a frame, from the next frame on, until it returns true.
        /// </summary>
        public static void Add(Func<bool> step)
        {
            Instance.steps.Add(step);
        }

        /// <summary>
        /// Runs each action on its own frame: the first on the next frame, the second on the one
        /// after, and so on. An action that throws is logged and the next ones still run.
        /// </summary>
        public static void Frames(params Action[] actions)
        {
            int index = 0;
            Add(() =>
            {
                Action action = actions[index++];
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Engine.Report(e);
                }
                return index >= actions.Length;
            });
        }

        private void Update()
        {
            int count = steps.Count;
            for (int i = 0; i < count && i < steps.Count; i++)
            {
                Func<bool> step = steps[i];
                bool done;
                try
                {
                    done = step();
                }
                catch (Exception e)
                {
                    Engine.Report(e);
                    done = true;
                }
                if (done)
                {
                    steps.RemoveAt(i);
                    i--;
                    count--;
                }
            }
        }
    }
}
