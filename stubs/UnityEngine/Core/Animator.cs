// Stand-in for UnityEngine's Animator, AnimatorStateInfo, StateMachineBehaviour and
// RuntimeAnimatorController (Unity is not here): nothing is drawn. The host gives an animator its
// states (AddClip: name, length, the trigger that starts it, the events at its end) as the clip
// assets would; the first state added is the default one, entered whenever the animator is
// enabled. When a state's length has passed, its end events are sent by SendMessage and its
// StateMachineBehaviours get OnStateExit.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public struct AnimatorStateInfo
    {
        internal string name;

        public float length { get; internal set; }

        public bool IsName(string name) => this.name == name;
    }

    public class Animator : Behaviour
    {
        private sealed class Clip
        {
            public string name;
            public float length;
            public string trigger;
            public string[] endEvents;
        }

        private List<Clip> clips = new List<Clip>();
        private List<(string state, StateMachineBehaviour behaviour)> behaviours = new List<(string, StateMachineBehaviour)>();
        private HashSet<string> triggers = new HashSet<string>();
        private Clip current;
        private float stateTime;
        private bool ended;

        public float speed { get; set; } = 1f;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        /// <summary>Host API: adds a state. A length of 0 or less loops and never ends.</summary>
        public void AddClip(string stateName, float length, string trigger = null, params string[] endEvents)
        {
            clips.Add(new Clip { name = stateName, length = length, trigger = trigger, endEvents = endEvents ?? new string[0] });
        }

        /// <summary>Host API: attaches a StateMachineBehaviour to a state.</summary>
        public void AddBehaviour(string state, StateMachineBehaviour behaviour)
        {
            behaviours.Add((state, behaviour));
        }

        public static int StringToHash(string name)
        {
            unchecked
            {
                int hash = (int)2166136261;
                foreach (char c in name)
                {
                    hash = (hash ^ c) * 16777619;
                }
                return hash;
            }
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            Enter(clips.FirstOrDefault(c => c.name == stateName) ?? new Clip { name = stateName, endEvents = new string[0] }, normalizedTime);
        }

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f)
        {
            Clip clip = clips.FirstOrDefault(c => StringToHash(c.name) == stateNameHash);
            if (clip == null)
            {
                Debug.LogWarning($"Animator.GotoState: State could not be found ({name})");
                return;
            }
            Enter(clip, normalizedTime);
        }

        /// <summary>Kept until the next frame enters the state that this trigger starts.</summary>
        public void SetTrigger(string name) => triggers.Add(name);

        public void SetBool(string name, bool value)
        {
        }

        public void SetInteger(string name, int value)
        {
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => StateInfo();

        public T[] GetBehaviours<T>() where T : StateMachineBehaviour => behaviours.Select(b => b.behaviour).OfType<T>().ToArray();

        /// <summary>Back to the default state from its start.</summary>
        public void Rebind()
        {
            current = null;
            Enter(clips.FirstOrDefault(), 0f);
        }

        private void OnEnable() => Rebind();

        private AnimatorStateInfo StateInfo()
        {
            float length = current != null && current.length > 0f ? current.length : 1f;
            return new AnimatorStateInfo { name = current?.name, length = length };
        }

        private void Enter(Clip clip, float normalizedTime)
        {
            if (current != null && !ended)
            {
                Exit();
            }
            current = clip;
            ended = false;
            stateTime = clip == null ? 0f : normalizedTime * System.Math.Max(clip.length, 0f);
            if (clip != null)
            {
                foreach (var (state, behaviour) in behaviours.ToArray())
                {
                    if (state == clip.name)
                    {
                        behaviour.OnStateEnter(this, StateInfo(), 0);
                    }
                }
            }
        }

        private void Exit()
        {
            AnimatorStateInfo info = StateInfo();
            string state = current.name;
            foreach (var (s, behaviour) in behaviours.ToArray())
            {
                if (s == state)
                {
                    behaviour.OnStateExit(this, info, 0);
                }
            }
        }

        /// <summary>Takes a waiting trigger, then moves the current state on; run by the frame loop.</summary>
        internal void Tick(float deltaTime)
        {
            string trigger = triggers.FirstOrDefault(t => clips.Any(c => c.trigger == t));
            if (trigger != null)
            {
                triggers.Remove(trigger);
                Enter(clips.First(c => c.trigger == trigger), 0f);
            }
            if (current == null || ended || current.length <= 0f)
            {
                return;
            }
            stateTime += deltaTime * speed;
            if (stateTime >= current.length)
            {
                ended = true;
                Clip clip = current;
                foreach (string endEvent in clip.endEvents)
                {
                    if (!Engine.SendMessage(gameObject, endEvent, null))
                    {
                        Debug.LogWarning($"AnimationEvent '{endEvent}' on {name} has no receiver.");
                    }
                }
                // An end event may have started another state already; the finished one still exits.
                Clip next = current;
                current = clip;
                Exit();
                current = next;
            }
        }

        internal override void AfterCopy()
        {
            clips = new List<Clip>(clips);
            behaviours = behaviours.Select(b => (b.state, Instantiate(b.behaviour))).ToList();
            triggers = new HashSet<string>(triggers);
            current = null;
            ended = false;
            stateTime = 0f;
        }
    }
}
