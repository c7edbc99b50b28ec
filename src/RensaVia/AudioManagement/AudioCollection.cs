/*
 * Defines an asset, created from the editor menu, that holds a list of audio clips together with
 * the playback settings they share: mixer group, volume, spatial blend and priority. Clips are
 * read either by index through the indexer or at random through audioClip. Both return null when
 * the list is null or empty. The extension method turns the group enum into the matching name
 * string.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace RensaVia.AudioManagement
{
    public static class ACollectionGroupExtensions
    {
        public static string ToFString(this ACollectionGroup me)
        {
            switch(me)
            {
                case ACollectionGroup.SFX: return "SFX";
                case ACollectionGroup.MUSIC: return "MUSIC";
                // Any group value other than SFX or MUSIC maps to an empty string.
                default: return "";
            }
        }
    }

    [CreateAssetMenu(fileName = "New Audio Collection",menuName = "Rensavia/AudioCollection")]
    public class AudioCollection : ScriptableObject
    {
        [Header("Audio Group, Must mathc Audio Mixer Group")]
        [SerializeField] ACollectionGroup _audioGroup = ACollectionGroup.MUSIC;

        [Header("General audio volume for this collection")]
        [Range(0f, 1f)]
        [SerializeField] float _volume = 1f;

        [Header("Value for controll the 2D or Full 3D spatial blend")]
        [Range(0f, 1f)]
        [SerializeField] float _spatialBlend = 1f;

        [Range(0, 256)]
        [SerializeField] int _priority = 128;


        [SerializeField]
        List<AudioClip> _audioClips = new List<AudioClip>();


        public ACollectionGroup audioGroup { get { return _audioGroup; } }
        public float volume { get { return _volume; } }
        public float spatialBlend { get { return _spatialBlend; } }
        public int priority { get { return _priority; } }
        public int bankCount { get { return _audioClips.Count; } }

        public AudioClip this[int i] {
            get {
                // Returns null when i is at or past Count, so with 2 clips i = 2 yields null
                // instead of an exception.
                if (_audioClips == null || _audioClips.Count <= i || _audioClips.Count == 0)
                {
                    return null;
                } else
                {
                    return _audioClips[i];
                }
            }
        }

        public AudioClip audioClip {
            get {
                if (_audioClips == null || _audioClips.Count == 0)
                {
                    return null;
                }
                // The int overload excludes the upper bound, so with 3 clips the index is 0, 1 or
                // 2.
                int rndIndex = UnityEngine.Random.Range(0, _audioClips.Count);
                return _audioClips[rndIndex];
            }
        }
    }
}
