using EventLogger;

namespace Galbevex.IPC
{
    /// <summary>
    /// Status codes a client sends with IEvtLogInterface.LogMessage. ServiceError carries the
    /// client's own URL and so is the event logger's subscription request.
    /// </summary>
    public enum MessageType
    {
        ServiceError = (int)SpecialValue.handlerRegistration,
        Failure = (int)SeverityStatus.STS_ERROR,
        SoftwareEvent = (int)SeverityStatus.STS_INFORMATION,
        Start = -5,
        Stop = -6
    }
}
