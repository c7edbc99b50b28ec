namespace RensaVia.AudioManagement
{
    /// <summary>
    /// The audio channels; each has its own volume in ToolAudioManager.
    /// </summary>
    public enum ACollectionGroup
    {
        MUSIC,
        SFX
    }
}
