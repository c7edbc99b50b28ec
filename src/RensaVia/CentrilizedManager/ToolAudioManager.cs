using RensaVia.AudioManagement;
using UnityEngine;

namespace RensaVia.CentrilizedManager
{
    /// <summary>
    /// Plays the sound collections and the music by name on one AudioSource per channel. A
    /// channel's volume scales the volume of whatever plays on it.
    /// </summary>
    public sealed class ToolAudioManager : HyperToolManager
    {
        [SerializeField] private AudioSource _musicTrack;
        [SerializeField] private AudioSource _sfxTrack;
        [SerializeField] private MusicCollectionManager _musicCollection;

        /// <summary>
        /// One collection per ACollectionType, in the enum's order.
        /// </summary>
        [SerializeField] private AudioCollection[] _collections;

        /// <summary>
        /// Indexed by ACollectionGroup: the channel's level and the volume of the clip on it.
        /// </summary>
        private readonly float[] _trackVolumes = { 1f, 1f };
        private readonly float[] _clipVolumes = { 1f, 1f };

        public override void Init()
        {
            Debug.Log("Init On Audio Manager");
            ApplyVolume(ACollectionGroup.MUSIC);
            ApplyVolume(ACollectionGroup.SFX);
        }

        public void SetVolumeLevelForTrack(ACollectionGroup track, float volume, float fadeTime)
        {
            _trackVolumes[(int)track] = volume;
            ApplyVolume(track);
        }

        /// <summary>
        /// Plays a random clip of the type's collection on the collection's channel.
        /// </summary>
        public void PlaySoundFromCollection(ACollectionType type)
        {
            if (_collections == null || (int)type >= _collections.Length || _collections[(int)type] == null)
            {
                Debug.LogWarning("No AudioCollection for " + type);
                return;
            }
            AudioCollection collection = _collections[(int)type];
            AudioSource source = GetTrack(collection.audioGroup);
            _clipVolumes[(int)collection.audioGroup] = collection.volume;
            ApplyVolume(collection.audioGroup);
            source.priority = collection.priority;
            source.clip = collection.audioClip;
            source.Play();
        }

        public void PlayMusic(string musicName)
        {
            AudioClip clip = _musicCollection != null ? _musicCollection.GetMusicByName(musicName) : null;
            if (clip == null)
            {
                Debug.LogWarning("No music named " + musicName);
                return;
            }
            _clipVolumes[(int)ACollectionGroup.MUSIC] = 1f;
            ApplyVolume(ACollectionGroup.MUSIC);
            _musicTrack.clip = clip;
            _musicTrack.Play();
        }

        public void StopMusic()
        {
            _musicTrack.Stop();
        }

        private AudioSource GetTrack(ACollectionGroup track)
        {
            return track == ACollectionGroup.MUSIC ? _musicTrack : _sfxTrack;
        }

        private void ApplyVolume(ACollectionGroup track)
        {
            AudioSource source = GetTrack(track);
            if (source != null)
            {
                source.volume = _trackVolumes[(int)track] * _clipVolumes[(int)track];
            }
        }
    }
}
