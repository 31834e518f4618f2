using System;

namespace Galbevex
{
    /// <summary>
    /// Remote interface of the event logger service (ipc://TorteNiaEventLogService/TorteNia).
    /// A negative sts is one of EventLogger.SpecialValue.
    /// </summary>
    public abstract class IEvtLogInterface : MarshalByRefObject
    {
        public abstract bool LogMessage(string message, DateTime date, int sts);
    }
}
