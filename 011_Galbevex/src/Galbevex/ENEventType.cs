namespace Galbevex
{
    /// <summary>
    /// Event types sent to the event logger service (same codes as EventLogger.SeverityStatus).
    /// </summary>
    public enum ENEventType
    {
        evtError = 1
    }
}
