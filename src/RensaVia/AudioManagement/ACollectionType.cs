namespace RensaVia.AudioManagement
{
    /// <summary>
    /// The sound collections ToolAudioManager plays; its collection list follows this order.
    /// </summary>
    public enum ACollectionType
    {
        Miaus
    }
}
