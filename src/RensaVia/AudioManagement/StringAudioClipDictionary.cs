/*
 * Declares a Dictionary of AudioClips keyed by string as a serializable type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RensaVia.AudioManagement
{
    [Serializable]
    public class StringAudioClipDictionary : Dictionary<string, AudioClip>
    {
    }
}
