/*
 * Keeps one shared QB connection and session open for the single company file registered in
 * TorteNia.ini, and runs XML request sets against it for remote callers. The connection, session
 * and registered file are static, so every instance and thread shares them. connectionSemaphore
 * and sessionSemaphore guard opening and closing, while timerSemaphore keeps requests and the
 * automatic disconnect apart. After each successful use that does not ask to close, a thread
 * sleeps two minutes and then disconnects. A newer use interrupts the previous timer, so the
 * connection stays open while requests keep arriving. connectToFile returns 1 for success, 0 for
 * refusal or failure, or a negative COM code, and callers treat anything below 1 as failure and
 * disconnect.
 */
using System;
using System.Text;
using Interop.QBFC12;
using SYMENIARmtComp;
using Galbevex.Visual;

using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
namespace TorteNiaRemotingComponents
{
    public class TorteNiaSessionManager : MarshalByRefObject
    {      
        // mandatory for .Net remoting correct work
        public override object InitializeLifetimeService()
        {
            return null;
        }
        /// <summary>
        /// Read from the Application/QBFile ini key. connectToFile accepts only this exact name,
        /// and while it is empty every attempt returns 0.
        /// </summary>
        public static string registeredQbFile = "";
        /// <summary>
        /// Whether a session or a connection is open. These flags are shared by all instances and
        /// cleared by disconnect only when the matching QB call succeeds.
        /// </summary>
        private static bool bSessionOpened = false;
        private static bool bConnected = false;
        // QB session manager
        private static QBSessionManager sessionManager = new QBSessionManagerClass();
        /// <summary>
        /// Per-instance handle to this instance's latest auto-disconnect thread. Timers started by
        /// other instances are not tracked here.
        /// </summary>
        private Thread timerThread;
        // specifies the mode for opening QB files
        public ENOpenMode opMode;
        private IMsgSetResponse response = null;
        // semaphores used in multiple thread applications
        private static Semaphore timerSemaphore = new Semaphore(1, 1);
        private static Semaphore connectionSemaphore = new Semaphore(1, 1);
        private static Semaphore sessionSemaphore = new Semaphore(1, 1);
        /// <summary>
        /// GetPrivateProfileString returns the number of characters copied, so only a positive
        /// count is used. The app counts as configured only when Initialized is exactly "1". The
        /// same buffer is then reused to read the registered file path.
        /// </summary>
        public TorteNiaSessionManager()
        {
            StringBuilder retBuffer = new StringBuilder(1024);
            if (0 < Module.GetPrivateProfileString("Application", "Initialized", "", retBuffer, 256,
                             System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "/TorteNia.ini"))
            {
                if (retBuffer.ToString() == "1")
                {
                    symeniaConfigured = true;
                }
            }            
            if (0 < Module.GetPrivateProfileString("Application", "QBFile", "", retBuffer, 256,
                 System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "/TorteNia.ini"))
            {
                registeredQbFile = retBuffer.ToString();
            }
        }

        /// <summary>
        /// timerSemaphore is held across connecting and running the request, so a waking timer
        /// thread cannot disconnect in the middle. A RemotingException returns null at once, with
        /// no disconnect and no new timer. Any other exception yields null and forces a disconnect.
        /// </summary>
        public IMsgSetResponse doRequestsFromXmlString(string xmlString, string qbFileName, bool quiet, bool closeConnection)
        {

            IMsgSetResponse result = null;

            timerSemaphore.WaitOne();
            int connectionResult = connectToFile(qbFileName, true, quiet);
            if (connectionResult > 0)
            {
                try
                {
                    result = sessionManager.DoRequestsFromXMLString(xmlString);
                }
                // in case .Net remoting infrastructure successfully connected to this object
                // but .Net remoting service was stopped before methods of this object were called
                // this could happen when someone has released IIS settings and then started the service from Control Panel
                // without rebooting the computer 
                catch (System.Runtime.Remoting.RemotingException)
                {
                    timerSemaphore.Release();
                    return null;
                }
                catch (Exception)
                {
                    // close the connection in that case
                    closeConnection = true;
                    result = null;

                }
            }
            timerSemaphore.Release();

            // A failed connect or an explicit close disconnects now. Otherwise the two-minute
            // timer is restarted.
            if (1 > connectionResult || closeConnection)
            {
                disconnect();
            }
            else
            {
                // wait for two minutes for new requests and then close the connection automatically
                if (null != this.timerThread)
                {
                    if (this.timerThread.IsAlive)
                    {
                        // The old timer is interrupted only when timerSemaphore can be taken
                        // without waiting. If that timer already holds it while disconnecting, it
                        // is left to finish. An interrupted timer leaves its Sleep through the
                        // ThreadInterruptedException catch and never disconnects. 120000 ms is two
                        // minutes, boxed for ParameterizedThreadStart.
                        if (timerSemaphore.WaitOne(0))
                        {
                            this.timerThread.Interrupt();
                            timerSemaphore.Release();
                        }
                    }
                }
                this.timerThread = new Thread(this.disconnectTimer);
                this.timerThread.Start((object)120000);


            }
            return result;
        }



        /// <summary>
        /// Leaves the connection open under the two-minute timer.
        /// </summary>
        public IMsgSetResponse doRequestsFromXmlString(string xmlString, string qbFileName, bool quiet)
        {
            IMsgSetResponse returnValue = doRequestsFromXmlString(xmlString, qbFileName, quiet, false);
            return returnValue;
        }

        /// <summary>
        /// Same connect, then disconnect-or-timer logic as the request method, but timerSemaphore
        /// is not held during the connect.
        /// </summary>
        public int checkConnection(string fileName, bool openSession, bool quiet, bool closeConnection)
        {
            int returnValue = connectToFile(fileName, openSession, quiet);

            if (1 > returnValue || closeConnection)
            {
                disconnect();
            }
            else
            {
                // wait for two minutes for new requests and then close the connection automatically
                if (null != this.timerThread)
                {
                    if (this.timerThread.IsAlive)
                    {
                        if (timerSemaphore.WaitOne(0))
                        {
                            this.timerThread.Interrupt();
                            timerSemaphore.Release();
                        }
                    }
                }
                this.timerThread = new Thread(this.disconnectTimer);
                this.timerThread.Start((object)120000);

            }
            return returnValue;
        }
        /// <summary>
        /// Closes the connection right after the check, so this overload only tests that the file
        /// can be reached.
        /// </summary>
        public int checkConnection(string fileName, bool openSession, bool quiet)
        {
            int returnValue = checkConnection(fileName, openSession, quiet, true);
            return returnValue;
        }
        private static bool symeniaConfigured = false;
        public static string wrongCompanyFileName = "";

        /// <summary>
        /// ClearCachedData makes the culture reflect the current system settings. Only en-US, en-GB
        /// and en-CA pass, and only with "." as currency decimal separator; en-US set to a comma
        /// returns false.
        /// </summary>
        public bool checkRegionalSettings()
        {

            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
            ci.ClearCachedData();
            
            return ( ci.NumberFormat.CurrencyDecimalSeparator == "." &&
                     (ci.Name == "en-US" || ci.Name == "en-GB"   ||  ci.Name == "en-CA" ));
        }
        /// <summary>
        /// used for 2 minute timer 
        /// </summary>
        /// <param name="milliseconds"></param>
        private void disconnectTimer(object milliseconds)
        {
            // The sleep happens outside timerSemaphore, so an interrupt during it ends the thread
            // with nothing to release. If a later step throws, the catch releases the semaphore
            // and ignores SemaphoreFullException when it was not held.
            try
            {
                Thread.Sleep(Convert.ToInt32(milliseconds));
                timerSemaphore.WaitOne();
                disconnect();
                timerSemaphore.Release();
            }
            catch (ThreadInterruptedException)
            {
            }
            catch (Exception)
            {
                try
                {
                    timerSemaphore.Release();
                }
                catch (System.Threading.SemaphoreFullException)
                {
                }
            }
        }

        /// <summary>
        /// The ini flag is reread only while still unconfigured, so a later change to "1" is picked
        /// up without restarting. The name given must equal the registered path exactly, case
        /// included, before any QB call is made.
        /// </summary>
        public int connectToFile(string fileName, bool openSession, bool quiet)
        {
            int returnValue = 1;
            int qbErrCode;
            if (false == symeniaConfigured)
            {
                StringBuilder retBuffer = new StringBuilder(1024);
                if (0 < Module.GetPrivateProfileString("Application", "Initialized", "", retBuffer, 256,
                                              System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "/TorteNia.ini"))
                {
                    if (retBuffer.ToString() == "1")
                    {
                        symeniaConfigured = true;
                    }
                }
            }

            if (false == symeniaConfigured || String.IsNullOrEmpty(registeredQbFile))
            {
                returnValue = 0;
            }
            else if (fileName != registeredQbFile)
            {
                returnValue = 0;
            }
            else
            {
                try
                {
                    // Waits at most 5 seconds for another thread's connect or disconnect, and
                    // returns 0 on timeout.
                    if (false == connectionSemaphore.WaitOne(5000))
                    {
                        returnValue = 0;
                    }
                    else
                    {
                        bool logProgressNeeded = false;
                        CVisualComponents visual = null;
                        // needed to enable desktop application to get called by visual framework
                        visual = Activator.GetObject(typeof(CVisualComponents), "ipc://TorteNiaAdapter/TorteNiaVisual") as CVisualComponents;

                        // The loop ends either by connecting or by returning. The authorization
                        // code is returned as is after ending the session and closing the
                        // connection. Any other COM error returns 0, with a message box unless
                        // quiet.
                        while (!bConnected)
                        {

                            try
                            {
                                sessionManager.OpenConnection2(null, "TorteNia", ENConnectionType.ctLocalQBD);
                                bConnected = true;
                            }
                            catch (System.Runtime.InteropServices.COMException ex)
                            {
                                // error code -2147220462 means that the license agreement must be accepted for this link before use
                                // "Connection refused by server. The application needs to be authorized to access the company file.
                                // Please open the company file using QuickBooks and respond YES to add this application to QuickBooks.
                                // You may have to restart your application after you authorize it with QuickBooks.", ex.Source);
                                if ((ex.ErrorCode == -2147220462))
                                {
                                    try
                                    {
                                        sessionManager.EndSession();
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    try
                                    {
                                        sessionManager.CloseConnection();
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    try
                                    {
                                        connectionSemaphore.Release();
                                    }
                                    catch (System.Threading.SemaphoreFullException)
                                    {
                                    }
                                    return ex.ErrorCode;
                                }
                                else
                                {
                                    // A release of a semaphore already at its maximum throws
                                    // SemaphoreFullException, which is ignored here.
                                    try
                                    {
                                        sessionSemaphore.Release();
                                    }
                                    catch (System.Threading.SemaphoreFullException)
                                    {
                                    }
                                    try
                                    {
                                        connectionSemaphore.Release();
                                    }
                                    catch (System.Threading.SemaphoreFullException)
                                    {
                                    }

                                    if (false == quiet)
                                    {
                                        MessageBox.Show(ex.Message + ex.StackTrace + ex.Source, "Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }

                                    return 0;
                                }
                            }
                        }

                        // A session is begun only when asked for, none is open, and the connection
                        // exists. If sessionSemaphore is not free within 5 seconds, the connection
                        // semaphore is released and 0 returned.
                        if (openSession && false == bSessionOpened && bConnected)
                        {
                            // Begin a session
                            opMode = ENOpenMode.omSingleUser;
                            if (false == sessionSemaphore.WaitOne(5000))
                            {
                                connectionSemaphore.Release();
                                return 0;
                            }
                            // we do not find company file registered so we need to use directly the registered file
                            if (String.IsNullOrEmpty(fileName))
                            {
                                fileName = registeredQbFile;
                            }

                            // BeginSession is retried while returnValue stays 1. The COM handlers
                            // below either change fileName or opMode and loop again, or store an
                            // error code, which ends the loop.
                            while (!bSessionOpened && returnValue == 1)
                            {
                                try
                                {
                                    // Notes whether a progress window existed, closes it and hides
                                    // the download window before BeginSession, then reopens both.
                                    // The reopened progress window gets 0 steps, which
                                    // setProgressRange turns into 0..1.
                                    logProgressNeeded = CVisualComponents.findProgressWnd();
                                    // close progress window as we will create new one now for checking connection to QB company file
                                    visual.closeProgressWnd();
                                    bool bDowloading = visual.hideDownloadProgress();

                                    sessionManager.BeginSession(fileName, opMode);
                                    bSessionOpened = true;
                                    if (logProgressNeeded)
                                    {
                                        visual.showProgressWnd("TorteNia progress window", 0, false);
                                    }

                                    if (bDowloading)
                                    {
                                        visual.showDownloadProgress();
                                    }

                                    // Even when the session opens, a different company file,
                                    // compared without case, gives -2147220470 and records its
                                    // name. The session stays open, and callers disconnect since
                                    // the result is below 1.
                                    string currentFile = sessionManager.GetCurrentCompanyFileName();
                                    if (!currentFile.Equals(registeredQbFile, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        returnValue = -2147220470;
                                        wrongCompanyFileName = currentFile;
                                    }

                                }
                                catch (System.Runtime.InteropServices.COMException ex)
                                {
                                    // Error code -2147220472 means that company file is not found.
                                    // Check the following: 
                                    // Free space on this computer.
                                    // Bad network connection (if you're accessing the file over network).
                                    // Error code -2147220473 means that company file is locked.
                                    // Error code -2147467260 means that there has been an unknown COM error.
                                    switch (ex.ErrorCode)
                                    {
                                        // The first not-found error, with a name given, clears the
                                        // name and retries BeginSession without a file. A second
                                        // not-found error, with the name already null, returns the
                                        // code.
                                        case -2147220472:
                                            {
                                                // now let's try to open the file without exact name specified
                                                if (!(String.IsNullOrEmpty(fileName)))
                                                {
                                                    fileName = null;
                                                }
                                                else
                                                {
                                                    returnValue = ex.ErrorCode;
                                                }
                                            }
                                            break;

                                        // The first time this code arrives in single-user mode the
                                        // attempt is retried in multi-user mode. A repeat returns
                                        // the code.
                                        case -2147220464:
                                            {
                                                if (opMode == ENOpenMode.omSingleUser)
                                                {
                                                    opMode = ENOpenMode.omMultiUser;
                                                }
                                                else
                                                    returnValue = ex.ErrorCode;
                                            }
                                            break;

                                        default:
                                            {
                                                returnValue = ex.ErrorCode;
                                            }
                                            break;
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    // Any non-COM error stops the retries with result 0, showing a
                                    // message box only when not quiet.
                                    if (false == quiet)
                                    {
                                        MessageBox.Show(ex.Message + ex.StackTrace + ex.Source, "Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    returnValue = 0;
                                    break;
                                }
                            }

                            // The session semaphore is released before the connection semaphore,
                            // in reverse order of taking.
                            sessionSemaphore.Release();

                        }
                        connectionSemaphore.Release();
                    }
                }
                catch (Exception ex)
                {
                    // Releases both semaphores and shows the error even when quiet. It disconnects
                    // if anything is open; disconnect can take connectionSemaphore only because it
                    // was just released.
                    try
                    {
                        sessionSemaphore.Release();
                    }
                    catch (System.Threading.SemaphoreFullException)
                    {
                    }
                    try
                    {
                        connectionSemaphore.Release();
                    }
                    catch (System.Threading.SemaphoreFullException)
                    {
                    }
                    MessageBox.Show(ex.Message + ex.StackTrace + ex.Source, "Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (bSessionOpened || bConnected)
                    {
                        disconnect();
                    }
                    return 0;
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Waits for connectionSemaphore with no timeout, and for sessionSemaphore only when a
        /// session is open. EndSession always comes before CloseConnection. A failed QB call leaves
        /// its flag true, so the next disconnect tries again. Returns false only when a step
        /// outside those inner try blocks throws.
        /// </summary>
        public bool disconnect()
        {
            try
            {
                connectionSemaphore.WaitOne();
                if (bSessionOpened)
                {
                    sessionSemaphore.WaitOne();
                    try
                    {
                        sessionManager.EndSession();
                        bSessionOpened = false;
                    }
                    catch (Exception)
                    {
                    }
                    sessionSemaphore.Release();
                }
                if (bConnected)
                {
                    try
                    {
                        sessionManager.CloseConnection();
                        bConnected = false;
                    }
                    catch (Exception)
                    {
                    }
                }
                connectionSemaphore.Release();
            }
            catch (Exception)
            {
                try
                {
                    sessionSemaphore.Release();
                }
                catch (System.Threading.SemaphoreFullException)
                {
                }
                try
                {
                    connectionSemaphore.Release();
                }
                catch (System.Threading.SemaphoreFullException)
                {
                }
                return false;
            }
            return true;
        }
    }
}
