using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ExceptionLogger
{
    public class CExceptionLogger : MarshalByRefObject, EventLogger.IEventLogger, IDisposable
    {
        private const int SYS_TRACE = 0;
        private const int SYS_ERROR = 1;
        private const int SYS_WARN = 2;
        private const int SYS_CSIENT = 3;
        private const int SYS_INFO = 4;

        private const int MAX_LOGFILE_LENGTH = 50000000;

        private static int objCounter = 0;
        private string logFileName;
        private StreamWriter logFile;

        public CExceptionLogger()
        {
            // INITIALIZE THE LOG FILE NAME TO THE CURRENT DIRECTORY
            logFileName = string.Concat(Path.GetDirectoryName(Application.ExecutablePath), "/TorteNia.log");
            logFile = null;

            // Interlocked is used because the matching decrement may run on the finalizer thread.
            Interlocked.Increment(ref objCounter);
        }

        public static int Count
        {
            get { return objCounter; }
        }

        // DESTRUCTOR
        private void dtor()
        {
            Exception ex = null;
            Interlocked.Decrement(ref objCounter);

            // CLOSE THE LOG FILE
            try
            {
                if (logFile != null) logFile.Close();
            }
            catch (Exception e)
            {
                ex = e;
                logException(ex);
            }
        }

        private void release()
        {
            dtor();
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing the finalizer stops dtor from running a second time and decrementing the
            // instance count again.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                release();
            }
            else
            {
                dtor();
            }
        }

        ~CExceptionLogger()
        {
            Dispose(false);
        }

        // LogMessage:
        // creates an entry in TorteNia.log
        // messages that do not begin with "Exception" are not logged
        // date is a c# DateTime object
        // sts is a system status / type code
        public virtual bool LogMessage(string message, DateTime date, int sts)
        {
            string pfx = null;
            string ln = null;
            Exception eof = null;

            bool retVal = true;

            // DO NOT LOG USING THE TORTENIA EVENT LOG SERVER
            if (message.StartsWith("Exception") == false)
            {
                // Filtered messages still report success, so callers cannot tell them apart from
                // written ones.
                return true;
            }

            // OPEN THE LOG FILE
            try
            {
                if (OpenLogFile() == false)
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                logException(e);
                return false;
            }

            // CREATE THE ENTRY TO BE WRITTEN
            pfx = "";
            // For example, sts 1 gives "E. " before the timestamp, ": " and the message; sts 3 and
            // unknown codes get no prefix.
            switch (sts)
            {
                case SYS_TRACE: pfx = "T. "; break;
                case SYS_ERROR: pfx = "E. "; break;
                case SYS_WARN: pfx = "W. "; break;
                case SYS_CSIENT: pfx = ""; break;
                case SYS_INFO: pfx = "I. "; break;
            }
            ln = string.Concat(string.Concat(string.Concat(pfx, date.ToString("yyyy-MM-dd HH:mm:ss")), ": "), message);

            // WRITE TO THE LOG FILE
            try
            {
                logFile.WriteLine(ln);
                logFile.Flush();
            }
            catch (Exception e)
            {
                eof = e;
                logException(eof);
            }
            finally
            {
                // The file is closed after every entry, so each call reopens it and reruns the
                // size check, and no handle is held between messages. Nulling it keeps the cleanup
                // in dtor from closing it again.
                logFile.Close();
                logFile = null;
            }

            // A failed write is only forwarded through logException; the result stays true.
            return retVal;
        }

        public void logException(Exception ex)
        {
            Galbevex.IEvtLogInterface eli = null;
            string msg = null;

            msg = string.Concat(
                                "Exception ",
                                ex.GetType().ToString(),
                                "\r\nMessage: ",
                                ex.Message,
                                "\r\nStack: ",
                                ex.StackTrace,
                                "\r\nSource: ",
                                ex.Source
                                );

            if (eli == null)
                eli = Activator.GetObject(typeof(Galbevex.IEvtLogInterface),
                    "ipc://TorteNiaEventLogService/TorteNia") as Galbevex.IEvtLogInterface;

            // Any forwarding error is swallowed, so logException never throws back into its
            // caller.
            try
            {
                DateTime dt = DateTime.Now;
                eli.LogMessage(msg, dt, SYS_ERROR);
            }
            catch (Exception)
            {
                // INTENTIONALLY NOT HANDLED
            }
        }

        /// <summary>
        /// A null lease keeps this remoted object alive for as long as the process runs.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public override string ToString()
        {
            return "TorteNia Exception Logger v.6.9.2.0";
        }

        // OPEN LOG FILE
        // this method creates a new log file if none exists, otherwise it appends to the existing one.
        // if the existing log file has grown too big, it is deleted and created anew.
        private bool OpenLogFile()
        {
            FileMode mode;
            FileStream stm = null;
            FileInfo fi = null;

            mode = FileMode.Create;

            // IF THE FILE DOESN'T EXSIST, CREATE A NEW ONE
            if (File.Exists(logFileName))
            {
                // IF IT EXISTS, APPEND TO EXISTING
                mode = FileMode.Append;

                // IF THE FILE IS TOO BIG, TRUNCATE
                fi = new FileInfo(logFileName);
                int len = (int)fi.Length;
                // Once the file reaches 50,000,000 bytes it is deleted and recreated, so it never
                // grows much past that plus one entry.
                if (len >= MAX_LOGFILE_LENGTH)
                {
                    File.Delete(logFileName);
                    mode = FileMode.Create;
                }
            }

            // CREATE THE LOG FILE
            stm = new FileStream(logFileName,
                                    mode,
                                    FileAccess.Write,
                                    FileShare.Read);

            if (stm == null)
            {
                return false;
            }

            logFile = new StreamWriter(stm, System.Text.Encoding.UTF8, 1024);

            if (logFile == null)
            {
                return false;
            }

            return true;
        }
    }
}
