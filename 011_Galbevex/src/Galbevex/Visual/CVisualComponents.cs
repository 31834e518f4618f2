/*
 * A remotable object that drives WinForms progress windows, a download-progress dialog, a
 * collect-logs dialog and message boxes on behalf of callers. The windows live in static fields,
 * so every instance shares the same windows. Each progress or download window runs modally on a
 * thread of its own, started by a show method. Later calls reach it through Invoke when
 * InvokeRequired is true. When a process named QBW32 has a main window, the dialogs are owned by
 * that window through WindowWrapper. Most methods catch exceptions and pass them to logException,
 * which sends them to an event-log service over IPC remoting.
 */
using System;
using System.Diagnostics;
using System.IO;

using System.Windows.Forms;
using TorteNiaRemotingComponents;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using System.Threading;

using SYMENIARmtComp;

namespace Galbevex.Visual
{
    public class CVisualComponents : MarshalByRefObject
    {
        /// <summary>
        /// Static flag shared by all instances; while it is true, each in_progress status adds one
        /// to DownloadProgress.transactionsRemaining before the start is reported.
        /// </summary>
        public static bool isMissedInvoiceloading = false;  
        /// <summary>
        /// Shared progress window, created on its own thread by runProgressWndMessageLoop and reset
        /// to null by closeProgressWnd; null or disposed means no window is showing.
        /// </summary>
        private static CProgressWnd progressWnd = null;
        /// <summary>
        /// Created lazily by openDownloadProgress on the dialog thread and reused afterwards;
        /// hideDownloadProgress closes the window but keeps this reference.
        /// </summary>
        private static DownloadProgress downloadProgressWindow = null;
        /// <summary>
        /// Remoting proxy to the event-log service, fetched the first time logException needs it.
        /// </summary>
        private IEvtLogInterface remotingSrv;
        // collect logs dialog
        private static CollectLogs collectLogs = null;

        public CVisualComponents()
        {
        }

        /// <summary>
        /// If no window exists, one is started with setTimer passed to its constructor; if a window
        /// already exists, setTimer is ignored and only the status text and the 0..totalSteps range
        /// are updated.
        /// </summary>
        public void showProgressWnd(string sts, int totalSteps, bool setTimer)
        {
            if (null == progressWnd)
            {
                // The thread's ShowDialog call holds that thread in the window's message loop
                // until the window closes; Start(object) hands setTimer over boxed.
                new Thread(runProgressWndMessageLoop).Start(setTimer);
                // If five seconds pass without a window, progressWnd stays null and the
                // setProgressStatus call below does nothing.
                SpinWait.SpinUntil(() => null != progressWnd, 5000);   // the window is made on its own thread; the status below needs it
            }
            // sometimes progress window is a part of the QB process
            // and it is visible in QB only 
            // sometimes we see progress in other program, so those are different progress bars
            try
            {
                // Each new status resets the bar's range to start at position 0.
                setProgressStatus(sts, 0, totalSteps);
            }
            catch (Exception ex)
            {
                logException(ex);
            }
        }

        public void stepProgressBar()
        {
            try
            {
                if (null != progressWnd && !progressWnd.IsDisposed)
                {
                    // The window belongs to the dialog thread, so calls from any other thread go
                    // through Invoke, which blocks until the UI thread has run the delegate.
                    if (progressWnd.InvokeRequired)
                    {
                        progressWnd.Invoke(new StepProgressBar(progressWnd.stepProgressBar), null);
                    }
                    else
                    {
                        progressWnd.stepProgressBar();
                    }
                }
            }
            catch (Exception ex)
            {
                logException(ex);
            }
        }

        public void setProgress(int step)
        {
            try
            {
                if (null != progressWnd && !progressWnd.IsDisposed)
                {
                    if (progressWnd.InvokeRequired)
                    {
                        // The step value is boxed into the argument array that Invoke passes to
                        // the SetProgress delegate.
                        progressWnd.Invoke(new SetProgress(progressWnd.setProgress), new object[] { step });
                    }
                    else
                    {
                        progressWnd.setProgress(step);
                    }
                }
            }
            catch (Exception ex)
            {
                logException(ex);
            }
        }

        public void setProgressStatus(string sts, int startPosition, int totalSteps)
        {
            try
            {
                if (null != progressWnd && !progressWnd.IsDisposed)
                {
                    if (progressWnd.InvokeRequired)
                    {
                        // Status and range are set by two separate Invokes, so the window can
                        // repaint between them with the new text and the old range.
                        progressWnd.Invoke(new SetStatus(progressWnd.setStatus), new object[] { sts });
                        progressWnd.Invoke(new SetProgressRange(progressWnd.setProgressRange), new object[] { startPosition, totalSteps });
                    }
                    else
                    {
                        progressWnd.setStatus(sts);
                        progressWnd.setProgressRange(startPosition, totalSteps);
                    }
                }
            }
            catch (Exception ex)
            {
                logException(ex);
            }
        }

        public void closeProgressWnd()
        {
            try
            {
                if (null != progressWnd && !progressWnd.IsDisposed)
                {
                    if (progressWnd.InvokeRequired)
                    {
                        progressWnd.Invoke(new CloseProgressWnd(progressWnd.Close), null);
                    }
                    else
                    {
                        progressWnd.Close();
                    }
                    // Clearing the field lets the next showProgressWnd start a fresh thread and
                    // window; closing the modal window also ends ShowDialog, so the old thread
                    // finishes.
                    progressWnd = null;
                }
            }
            catch (Exception ex)
            {
                logException(ex);
            }
         }

        /// <summary>
        /// Returns at once; the window is built on the new thread, so it may not exist yet when the
        /// next call arrives.
        /// </summary>
        public void showDownloadProgress()
        {
            new Thread(openDownloadProgress).Start();
        }

        /// <summary>
        /// Maps each status to one DownloadProgress call; only the stopped case is marshalled
        /// through Invoke. Any exception, including a null window, is swallowed without logging.
        /// </summary>
        public void setTransactionStatus(DownloadProgress.Status status, string name, bool transactionFullyFinished)
        {
            try
            {
                switch (status)
                {
                    case DownloadProgress.Status.in_progress:
                        {
                            // if we are loading missed invoices we are supposed to load only one
                            // such invoice and then close the window
                            if (isMissedInvoiceloading)
                            {
                                DownloadProgress.transactionsRemaining++;
                            }
                            downloadProgressWindow.transactionStarted(name, transactionFullyFinished);

                            break;
                        }
                    case DownloadProgress.Status.stopped:
                        {
                            if (downloadProgressWindow.InvokeRequired)
                            {
                                downloadProgressWindow.Invoke(new DownloadProgress.TransactionFailed(downloadProgressWindow.transactionFailed), new object[] { transactionFullyFinished });
                            }
                            else
                            {
                                downloadProgressWindow.transactionFailed(transactionFullyFinished);
                            }
                            break;
                        }
                    case DownloadProgress.Status.with_errors:
                        {
                            downloadProgressWindow.transactionWithErrors(transactionFullyFinished);
                            break;
                        }
                    case DownloadProgress.Status.done:
                        {
                            downloadProgressWindow.loadingCompleted();
                            break;
                        }
                }
            }
            catch (Exception)
            { 
            
            }
        }

        /// <summary>
        /// Runs the dialog on a new thread so the caller is not blocked.
        /// </summary>
        public void showCollectLogs()
        {
            new Thread(runCollectLogs).Start();
        }

        public void runCollectLogs()
        {
            try
            {
                if (null == collectLogs)
                {
                    // One CollectLogs instance is kept and shown again on later calls.
                    collectLogs = new CollectLogs();
                }
                collectLogs.ShowDialog();
                // ShowDialog blocks until the dialog closes, so this line runs only after that.
                collectLogs.BringToFront();
            }
            catch (Exception ex)
            {
                logException(ex);
            }
        }

        public void runDesktopApplication(string commandLine)
        {
            try
            {
                // Starts IMDesktop.exe from the folder of the running executable, with commandLine
                // as its arguments; a failure to start is logged.
                Process.Start(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "/IMDesktop.exe", commandLine);
            }
            catch (Exception ex)
            {
                logException(ex);
            }
        }

        /// <summary>
        /// Shows the shared progress window modally on the calling thread, with the given owner,
        /// and returns the dialog's result.
        /// </summary>
        public DialogResult showDialog(IWin32Window owner)
        {
            DialogResult returnValue = progressWnd.ShowDialog(owner);
            return returnValue;
        }

        public DialogResult showDialog()
        {
            DialogResult returnValue = progressWnd.ShowDialog();
            return returnValue;
        }

        /// <summary>
        /// Asks a Yes/No question and returns true only when the user picks Yes. The box is owned
        /// by the first QBW32 process's main window when one exists, otherwise it has no owner.
        /// </summary>
        public bool showDialog(string message)
        {
            DialogResult returnValue;


            // GetProcessesByName gives an empty array when no such process runs, so the length
            // check picks the no-owner branch.
            Process[] myProcesses = Process.GetProcessesByName("QBW32");
            if (null != myProcesses && myProcesses.Length > 0)
            {
                // MainWindowHandle is zero when the process has no main window, for example while
                // it is starting up.
                IntPtr hwnd = myProcesses[0].MainWindowHandle;

                if (IntPtr.Zero != hwnd)
                {
                    returnValue = MessageBox.Show(new WindowWrapper(myProcesses[0].MainWindowHandle), message, "TorteNia", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                else
                {
                    returnValue = MessageBox.Show(message, "TorteNia", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
            }
            else
            {
                returnValue = MessageBox.Show(message, "TorteNia", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }

            return DialogResult.Yes == returnValue;
        }

        /// <summary>
        /// Uses the same owner choice as the Yes/No dialog, but only shows an OK warning and
        /// returns nothing.
        /// </summary>
        public void showWarning(string message)
        {
            Process[] myProcesses = Process.GetProcessesByName("QBW32");
            if (null != myProcesses && myProcesses.Length > 0)
            {
                IntPtr hwnd = myProcesses[0].MainWindowHandle;

                if (IntPtr.Zero != hwnd)
                {
                    MessageBox.Show(new WindowWrapper(myProcesses[0].MainWindowHandle), message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Marshals BringToFront onto the window's thread when called from another thread.
        /// </summary>
        public void bringToFrontProgressWnd()
        {
            if (null != progressWnd && !progressWnd.IsDisposed)
            {
                if (progressWnd.InvokeRequired)
                {
                    progressWnd.Invoke(new MethodInvoker(progressWnd.BringToFront));
                }
                else
                {
                    progressWnd.BringToFront();
                }
            }
        }

        /// <summary>
        /// Static check used to see whether a live progress window exists: false when the field is
        /// null or the window is disposed.
        /// </summary>
        public static bool findProgressWnd()
        {
            bool returnValue;

            if (null == progressWnd || progressWnd.IsDisposed)
            {
                returnValue = false;
            }
            else
            {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Sets the loading status to done, then hides and closes the window. Returns true whenever
        /// a window reference exists, even if it was already closed.
        /// </summary>
        public bool hideDownloadProgress()
        {

            bool returnValue = false;

            if (null != downloadProgressWindow)
            {
                DownloadProgress.loadingStatus = DownloadProgress.Status.done;
                if (downloadProgressWindow.InvokeRequired)
                {
                    downloadProgressWindow.Invoke(new MethodInvoker(downloadProgressWindow.Hide));
                    downloadProgressWindow.Invoke(new MethodInvoker(downloadProgressWindow.Close));
                }
                else
                {
                    downloadProgressWindow.Hide();
                    downloadProgressWindow.Close();
                }
                returnValue = true;
            }
            return returnValue;
        }

        #region auxiliary methods
        /// <summary>
        ///  mandatory for .Net remoting correct work
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService()
        {
            // A null lifetime lease means the remoting object never expires, so remote clients can
            // keep calling it.
            return null;
        }

        /// <summary>
        /// Thread body: setTimer arrives as object from Thread.Start and is converted back to bool.
        /// ShowDialog keeps this thread in the window's message loop until the window closes.
        /// </summary>
        private void runProgressWndMessageLoop(object setTimer)
        {
            try
            {
                if (null == progressWnd)
                {
                    // Assigning the field is what ends the SpinUntil wait in showProgressWnd.
                    progressWnd = new CProgressWnd(Convert.ToBoolean(setTimer));
                }
                // This section is only needed when the process is being loaded from Excel
                // otherwise progress window WILL be shown under the QB (if it is minimized)
                //
                progressWnd.Hide();
                Process[] myProcesses = Process.GetProcessesByName("QBW32");
                if (null != myProcesses && myProcesses.Length > 0)
                {
                    IntPtr hwnd = myProcesses[0].MainWindowHandle;

                    if (IntPtr.Zero != hwnd)
                    {
                        IntPtr handle = myProcesses[0].MainWindowHandle;
                        // Wrapping the QBW32 handle makes that window the owner, so the progress
                        // dialog stays above it.
                        progressWnd.ShowDialog(new WindowWrapper(handle));
                    }
                    else
                    {
                        progressWnd.ShowDialog();
                    }
                }
                else
                {
                    progressWnd.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                logException(ex);
            }

         
        }

        /// <summary>
        /// Builds a multi-line message from the exception type, message, stack and source, and
        /// sends it as an error event. Activator.GetObject only creates a proxy, so connection
        /// failures surface at LogMessage, where they are swallowed.
        /// </summary>
        void logException(Exception ex)
        {
            DateTime timeGenerated;
            string msgText;

            msgText = "Exception " + ex.GetType().ToString() +
                "\r\nMessage: " + ex.Message +
                "\r\nStack: " + ex.StackTrace +
                "\r\nSource: " + ex.Source;

           
            if (remotingSrv == null)
            {
                // The as cast yields null for an unexpected type; LogMessage then throws inside
                // the try block below and is ignored.
                remotingSrv = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
            }
            try
            {
                // Uses local time, not UTC.
                timeGenerated = DateTime.Now;
                remotingSrv.LogMessage(msgText, timeGenerated, (int)ENEventType.evtError);
            }
            catch (Exception)
            { 
            }
        }
        #endregion auxiliary methods
        #region thread functions
        /// <summary>
        /// Thread body for showDownloadProgress; the same owner choice as the progress window
        /// applies.
        /// </summary>
        private void openDownloadProgress()
        {
            try
            {
                // Must run before the form is created for the form's controls to use visual
                // styles.
                Application.EnableVisualStyles();

                if (downloadProgressWindow == null)
                {
                    // The instance is reused, so a later showDownloadProgress calls ShowDialog
                    // again on the same form.
                    downloadProgressWindow = new DownloadProgress();
                }

                Process[] myProcesses = Process.GetProcessesByName("QBW32");
                if (null != myProcesses && myProcesses.Length > 0)
                {
                    IntPtr hwnd = myProcesses[0].MainWindowHandle;

                    if (IntPtr.Zero != hwnd)
                    {
                        IntPtr handle = myProcesses[0].MainWindowHandle;
                        downloadProgressWindow.ShowDialog(new WindowWrapper(handle));
                    }
                    else
                    {
                        downloadProgressWindow.ShowDialog();
                    }
                }
                else
                {
                    downloadProgressWindow.ShowDialog();
                }
            }
            catch (Exception)
            { 
                //  we ignore any exceptions here
            }


        }
        #endregion thread functions
    }
}
