namespace RensaVia.CentrilizedManager
{
    /// <summary>
    /// Cached popups are hidden and kept for reuse when closed; Disposable ones are destroyed.
    /// Cached comes first, so an item never tagged is kept rather than destroyed.
    /// </summary>
    public enum MemoryPopupType
    {
        Cached,
        Disposable
    }
}
