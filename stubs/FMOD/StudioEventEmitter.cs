// Stand-in for FMOD's StudioEventEmitter (FMODUnity; FMOD is not here): starts its event when its
// object is enabled, stops it when disabled and prints what it plays.
using UnityEngine;

namespace FMODUnity
{
    public class StudioEventEmitter : MonoBehaviour
    {
        /// <summary>
        /// The event path, e.g. "event:/Coins".
        /// </summary>
        public string Event;

        /// <summary>
        /// Stand-in only: how long the event plays, in game seconds; 0 or less plays until stopped.
        /// </summary>
        public float Length = 1f;

        private bool playing;
        private float startTime;

        private void OnEnable()
        {
            Play();
        }

        private void OnDisable()
        {
            playing = false;
        }

        public void Play()
        {
            playing = true;
            startTime = Time.time;
            Debug.Log("[FMOD] play " + (string.IsNullOrEmpty(Event) ? name : Event));
        }

        public bool IsPlaying()
        {
            return playing && (Length <= 0f || Time.time - startTime < Length);
        }

        public void SetParameter(string name, float value)
        {
        }
    }
}
