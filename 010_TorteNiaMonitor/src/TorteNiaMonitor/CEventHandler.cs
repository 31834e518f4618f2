/*
 * Receives logged messages through IEventLogger, filters them by prefix and status, and passes
 * display text or control actions to the CEventProcessor singleton. A static counter tracks live
 * instances: construction increments it, Dispose decrements it, and Count reads it.
 * InitializeLifetimeService returns null, so a remoting lease never expires this object.
 */
using System;
using EventLogger;


namespace TorteNiaMonitor
{
    // classe che gestisce gli eventi per visualizzare i messaggi
	public class CEventHandler : MarshalByRefObject,IEventLogger, IDisposable
	{
        
		public CEventHandler()
		{
            // Interlocked keeps the count correct when instances are created on several threads at
            // once.
            System.Threading.Interlocked.Increment(ref objCounter);
		}

        private static int objCounter = 0;

        private void DecrementCounter() {
             System.Threading.Interlocked.Decrement(ref objCounter);
        }
        private void ReleaseInstance() {
            DecrementCounter();
        }
  
		public virtual bool LogMessage(string message, DateTime date, int sts)
        {
            // FIRSTSYNC messages only set the processor flag and are never shown: exactly
            // "FIRSTSYNC: True" gives true, and any other text with that prefix gives false.
            if (message.StartsWith("FIRSTSYNC"))
            {
                CEventProcessor.getInstance().isFirstSync = message.Equals("FIRSTSYNC: True");
                return true;
            }
            else if (message.StartsWith("Exception"))
            {
                // Messages starting with "Exception" are dropped but still report success.
                return true;
            }
            else
            {
                string addMess = null;
                if (message == "TorteNia was uninstalled.")
                {
                    CEventProcessor.getInstance().stopProcessing();
                    return true;
                }
                else
                {
                    // Status picks the prefix: error "E. ", warning "W. ", info "I. ". Alert,
                    // email, exception and unmatched values leave addMess null, which concatenates
                    // as empty text, and trace messages are dropped.
                    switch (sts)
                    {
                        case (int)Status.hfsTrace:
                            return true;
                        case (int)Status.hfsError:
                            addMess = "E. ";
                            break;
                        case (int)Status.hfsWarning:
                            addMess = "W. ";
                            break;
                        case (int)Status.hfsAlert:
                            break;
                        case (int)Status.hfsInfo:
                            addMess = "I. ";
                            break;
                        case (int)Status.hfsEmail:
                            break;
                        case (int)Status.hfsExeption:
                            break;
                        case (int)Status.hfsControl:
                            System.Diagnostics.Process.Start(message);
                            return true;
                    }
                    // Example: an info message "Done" is shown as "I. ", then the date as
                    // yyyy-MM-dd HH:mm:ss, then ": Done".
                    CEventProcessor.getInstance().showMessage(
                                                            addMess
                                                            + date.ToString("yyyy-MM-dd HH:mm:ss") 
                                                            +": "+ message);
                    return true;
                }
            }
            
        }
        // inizializzazione del servizio
		public override object InitializeLifetimeService()
		{
            return null;
		}

        // controllo numero istanze
        public static int Count
        {
            // Counts constructed minus disposed instances, so an instance that is never disposed
            // stays counted.
            get { return objCounter; }
        }
        //Monitor - string message
        public override string ToString()
        {
            return "TorteNia System Monitor v.6.9.2.0 " + Environment.UserName;
        }

        protected virtual void Dispose(bool flag)
        {
            if (flag)
            {
                ReleaseInstance();
            }
            else
            {
                DecrementCounter();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }



}
