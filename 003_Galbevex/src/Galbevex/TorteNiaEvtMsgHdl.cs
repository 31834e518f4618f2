/*
 * Collects log messages from local callers and remote clients into one shared synchronized queue
 * and forwards them, one at a time on a single worker thread, to every remote event logger that
 * has registered. LogMessage enqueues and signals loggingSemaphore; processLogMessages drains the
 * queue and blocks on that semaphore when it is empty; stopProcessing sets the interrupt flag,
 * wakes the worker and waits on exitSemaphore until the loop ends. The logger list is shared by
 * the worker and registration calls, so both hold loggersListModifySemaphore while touching it.
 * processLogMessages must already be running on its own thread, or stopProcessing waits forever.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Lifetime;
using System.Collections.Generic;
using EventLogger;
using System.Threading;

namespace Galbevex
{
    /// <summary>
    /// This class is a message event log handler.
    /// It stores information and provide IEvtLogInterface implementation.
    /// </summary>
    class TorteNiaEvtMsgHdl: IEvtLogInterface
    {
        /// <summary>
        /// Created with a maximum count of 1, so several signals that arrive before the worker
        /// wakes collapse into one; the worker drains the whole queue on each wake-up, so no
        /// message is lost.
        /// </summary>
        private Semaphore       loggingSemaphore;             // sempahore waits for new messages
        private Semaphore       exitSemaphore;                // semaphore waits for message processing thread
        /// <summary>
        /// Used as a mutex with an initial count of 1; every path that reads or changes
        /// eventLoggersList takes it first.
        /// </summary>
        private Semaphore       loggersListModifySemaphore;   // required to avoid different threads access
        private bool            bInterruptLogMessagesProcessing; // interrupt messages logging
        private ArrayList       eventLoggersList;             // list of interested handlers
        /// <summary>
        /// Created when the class is first used, before any caller can reach getInstance.
        /// </summary>
        private static TorteNiaEvtMsgHdl instance = new TorteNiaEvtMsgHdl(); // return singleton instance
        /// <summary>
        /// Wrapped with Queue.Synchronized because LogMessage can enqueue from any thread while the
        /// worker dequeues.
        /// </summary>
        private static Queue    logMessagesQueue = Queue.Synchronized(new Queue());
        /// <summary>
        /// Return singleton instance.
        /// </summary>
        /// <returns></returns>
        public static TorteNiaEvtMsgHdl getInstance()
        {
            return instance;
        }
        /// <summary>
        /// This method is a message handler.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool processLogMessages()
        {
            CLogMessage logMessage = null;
            int logMessageIdx;
            object[] messageParams = null;
            IEventLogger logger = null;
            Exception e = null;
            // message is CLogMessage object
            // messages handlers have functions with signature 
            // bool evtlg_class::LogMessage(StringMarshal message, DateTimeMarshal date, int sts);
            logMessage = null;
            // The outer loop keeps the worker alive after each batch: the inner loop ends by an
            // exception when the queue is empty, and the worker then sleeps on loggingSemaphore
            // until the next message or stop request.
            while (!bInterruptLogMessagesProcessing)
            {
                try
                {
                    while (!bInterruptLogMessagesProcessing)
                    {
                        // Dequeue throws InvalidOperationException on an empty queue, which is the
                        // normal way out of this inner loop.
                        logMessage = logMessagesQueue.Dequeue() as CLogMessage;
                        // Messages sent with STS_DEBUG, including the "Added ... as event log
                        // storage." notice from addEventLogger, are dropped here and never reach a
                        // logger.
                        if (logMessage.severity == SeverityStatus.STS_DEBUG)// don't log debug messages
                        {
                            continue;
                        }
                        if (logMessage != null)
                        {
                            // evtlg_class::LogMessage(StringMarshal message, DateTimeMarshal date, int sts);
                            messageParams = new object[3];
                            messageParams[0] = logMessage.message;
                            messageParams[1] = logMessage.date;
                            messageParams[2] = (int)logMessage.severity;
                            logMessageIdx = 0;
                            logger = null;
 
                            // Holds the list lock for the whole delivery, so a logger cannot be
                            // added or removed halfway through one message.
                            loggersListModifySemaphore.WaitOne();

                            // The index only advances after a successful call, because a failing
                            // logger is removed and the next one moves into its slot; for example,
                            // with loggers A, B and C, if B throws then C is called next at index
                            // 1.
                            while (logMessageIdx < eventLoggersList.Count)
                            {
                                logger = eventLoggersList[logMessageIdx] as IEventLogger;
                                try
                                {
                                    logger.LogMessage(logMessage.message, logMessage.date, (int)logMessage.severity);
                                    logMessageIdx++;
                                }
                                catch (Exception)
                                {
                                    // Any exception from a logger, such as an unreachable remote
                                    // proxy, drops it for good; a client must register again to
                                    // get messages.
                                    eventLoggersList.RemoveAt(logMessageIdx);
                                    if (0 >= eventLoggersList.Count)
                                    {
                                        DateTime dt = DateTime.Now;
                                        // view notification to create connection with handler
                                        LogMessage("Event logger subscription was removed.", dt, SeverityStatus.STS_INFO);
                                    }
                                    GC.Collect();
                                }
                            }
                            try 
                            {
                                // Release write lock. Now we can add new event receiver to list.
                                loggersListModifySemaphore.Release();
                            }
                            catch (SemaphoreFullException) { }
                        }
                    }
                }
                catch (System.InvalidOperationException)  
                {}  // no messages to process (queue is empty)
                catch (Exception ex)
                {
                    e = ex;
                    DateTime dt = System.DateTime.Now;
                    // Other failures are logged as critical messages and the loop carries on; the
                    // queue keeps whatever messages remain.
                    LogMessage("Exception occured while logging message. Message:" + e.Message, dt, SeverityStatus.STS_CRITICAL);
                }
                try
                {
                    // Blocks until LogMessage or stopProcessing releases the semaphore.
                    loggingSemaphore.WaitOne();
                }
                catch (ThreadInterruptedException)  {} // wait when thread processing is interrupted
            }
            // end thread
            try 
            { 
                // Lets stopProcessing return once the loop has ended.
                exitSemaphore.Release(); 
            }
            catch (SemaphoreFullException) { }
            return true;
        }
        /// <summary>
        /// Interrupt message logging. Synchronous method.
        /// </summary>
        public void stopProcessing()
        {
            // Set before the wake-up signal, so the worker sees the flag as soon as it leaves its
            // wait.
            bInterruptLogMessagesProcessing = true;
            try
            {
                loggingSemaphore.Release();
            }
            catch (SemaphoreFullException) { }
            // Blocks the caller until processLogMessages has left its loop.
            exitSemaphore.WaitOne();
        }
        /// <summary>
        /// Message handler.
        /// </summary>
        /// <param name="message">message text</param>
        /// <param name="date">date and time</param>
        /// <param name="sts">severity status</param>
        public void LogMessage(string message, DateTime date, SeverityStatus sts)
        {
            // Text that starts with "DEBUG:" is never queued, whatever its severity.
            if (message.StartsWith("DEBUG:"))
            {
                return;
            }
            //add to queue
            logMessagesQueue.Enqueue(new CLogMessage(message, date, sts));
            // signal thread
            try
            {
                // A full semaphore means the worker is already signalled, so the exception is
                // ignored.
                loggingSemaphore.Release();
            }
            catch (SemaphoreFullException) { }
        }
        /// <summary>
        /// IEvtLogInterface.LogMessage(string message, DateTime date, int sts) implementation.   
        /// </summary>
        /// <param name="message"></param>
        /// <param name="date"></param>
        /// <param name="sts"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool LogMessage(string message, DateTime date, int sts)
        {
            // Special status values turn the call into a command, and the message field carries
            // its argument: a remoting URL for registration, or a directory path for the two
            // directory settings.
            if ((int)SpecialValue.handlerRegistration == sts)  // service message
            {
                // Builds a remoting proxy from the URL in the message and adds it to the
                // subscribers; only when a call on it fails is an unreachable one dropped.
                TorteNiaEvtMsgHdl.getInstance().addEventLogger(System.Activator.GetObject(typeof(MarshalByRefObject), message));
            }
            else if ((int)SpecialValue.uninstall == sts)
            {
                TorteNiaEvtMsgHdl.getInstance().LogMessage("TorteNia was uninstalled.", date, SeverityStatus.STS_INFO);
            }
            else if ((int)SpecialValue.setBackupDir == sts)
            {
                // Returns the directory setter's result directly, so the caller sees whether it
                // succeeded.
                return Module1.setBackupDir(message);
            }
            else if ((int)SpecialValue.setLogDir == sts)
            {
                return Module1.setLogDir(message);
            }
            else
            {
                // Any other status is cast to SeverityStatus and queued as an ordinary message.
                TorteNiaEvtMsgHdl.getInstance().LogMessage(message, date, (SeverityStatus)sts);
            }
            return true;
        }
        /// <summary>
        /// block MarshalByRefObject lease
        /// </summary>
        /// <returns></returns>
        public override Object InitializeLifetimeService()
        {
            // A null lease keeps the remoted object alive for as long as the process runs, instead
            // of letting it be collected after the default lease time.
            return null;
        }
        #region object_management

        /// <summary>
        /// Constructor. Can't be accessed outside of class, since it's a singleton class.
        /// </summary>
        private TorteNiaEvtMsgHdl()
        {
            // Both signalling semaphores start empty, so the worker and stopProcessing block until
            // signalled.
            loggingSemaphore = new Semaphore(0, 1);
            exitSemaphore = new Semaphore(0, 1);
            // Starts at 1, so the first WaitOne on the list lock is granted at once.
            loggersListModifySemaphore = new Semaphore(1, 1);
            bInterruptLogMessagesProcessing = false;
            // message queue object
            eventLoggersList = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Add event handler to event log handlers list.
        /// </summary>
        /// <param name="evtLog">must be an object from IEventLogger interface</param>
        private void addEventLogger(Object evtLog)
        {
            int litr = 0;
            String isObjectExistsResult = null;
            // evtLog must be implementation of IEventLogger interface
            if (evtLog != null)
            {
                loggersListModifySemaphore.WaitOne();

                // A non-null string argument makes the result non-null at once, so string
                // arguments are never added.
                isObjectExistsResult = evtLog as String;
                // check if objject already exists
                for (litr = 0; litr < eventLoggersList.Count; litr++)
                {
                    try
                    {
                        // Duplicates are detected by comparing ToString results; calling ToString
                        // on an unreachable proxy may throw, and such an entry is skipped, not
                        // treated as a match.
                        if (eventLoggersList[litr].ToString() == evtLog.ToString())
                        {
                            isObjectExistsResult = "Skip";
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        // normal situation when logger is unavailable yet
                    }
                }

                if (null == isObjectExistsResult)
                {
                    eventLoggersList.Add(evtLog);
                    DateTime dt = System.DateTime.Now;
                    // Uses the int overload, so this notice goes through the queue with STS_DEBUG
                    // and is then dropped by the worker.
                    LogMessage("Added " + evtLog.ToString() + " as event log storage.", dt, (int)SeverityStatus.STS_DEBUG);
                }
                try { loggersListModifySemaphore.Release(); }
                catch (SemaphoreFullException) { }
            }
        }
        #endregion
    }
}
