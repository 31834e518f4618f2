using System;

namespace EventLogger
{
    /// <summary>
    /// Receiver of log messages. The event logger service passes every message to each registered
    /// implementation (the system monitor, the exception logger).
    /// </summary>
    public interface IEventLogger
    {
        bool LogMessage(string message, DateTime date, int sts);
    }

    /// <summary>
    /// Severity of a log message. The integer codes are the ones the receivers switch on
    /// (0 trace, 1 error, 2 warning, 3 no prefix, 4 information, 7 a path to open); the names
    /// are the ones the different callers use.
    /// </summary>
    public enum SeverityStatus
    {
        STS_DEBUG = 0,
        verbose = 0,
        Status = 0,
        STS_ERROR = 1,
        ERROR = 1,
        Error = 1,
        ErrorStatus = 1,
        kMessageError = 1,
        STS_CRITICAL = 1,
        Emergency = 1,
        STS_WARNING = 2,
        Warning = 2,
        WarningStatus = 2,
        warning = 2,
        STS_NONE = 3,
        None = 3,
        STS_INFO = 4,
        STS_INFORMATION = 4,
        Informational = 4,
        Info = 4,
        InformationStatus = 4,
        information = 4,
        kMessageInformational = 4,
        INFORM = 4,
        STS_HELP = 7
    }

    /// <summary>
    /// Message codes of the same scale as seen by a receiver (the system monitor).
    /// </summary>
    public enum Status
    {
        hfsTrace = 0,
        hfsError = 1,
        hfsWarning = 2,
        hfsAlert = 3,
        hfsInfo = 4,
        hfsEmail = 5,
        hfsExeption = 6,
        hfsControl = 7
    }

    /// <summary>
    /// Status values below zero are requests to the event logger service itself, not messages.
    /// </summary>
    public enum SpecialValue
    {
        handlerRegistration = -1,   // message is the URL of an IEventLogger to subscribe
        uninstall = -2,
        setBackupDir = -3,
        setLogDir = -4
    }

    /// <summary>
    /// A queued log message.
    /// </summary>
    public class CLogMessage
    {
        public string message;
        public DateTime date;
        public SeverityStatus severity;

        public CLogMessage(string message, DateTime date, SeverityStatus severity)
        {
            this.message = message;
            this.date = date;
            this.severity = severity;
        }

        public CLogMessage(int ticks, SeverityStatus severity, string message)
            : this(message, new DateTime(ticks), severity)
        {
        }
    }
}
