/*
 * Looks up a music clip by name in a serialized string-to-clip dictionary and returns null when
 * the name has no entry.
 */
using UnityEngine;
using UnityEngine.Events;

namespace RensaVia.AudioManagement {
	public class MusicCollectionManager : MonoBehaviour {
		[SerializeField] StringAudioClipDictionary _musicCollection;

		public AudioClip GetMusicByName(string musicName)
		{
			if(_musicCollection.TryGetValue(musicName, out AudioClip clip))
			{
				return clip;
			}
			return null;
		}
	}

}
