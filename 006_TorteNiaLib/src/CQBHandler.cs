/*
 * Sends work to QuickBooks and keeps that work in order. getInstance builds one shared handler and
 * starts a worker thread running processRequests. EnqueueRequest either runs a named command on
 * the calling thread or treats the string as QBXML event text, which it checks, queues in
 * requestsQueue and signals through workingSemaphore. Most commands run under unitsSemaphore, a
 * one-slot lock. They then try qbClosingSemaphore without waiting, so a QuickBooks close already
 * in progress makes the command skip its work instead of blocking. GetResponse runs an inventory
 * adjustment upload and returns the response XML. stopProcessing raises an interrupt flag, wakes
 * the worker and waits for it to signal exitSemaphore.
 */
#region Using directives
using System;
using System.Threading;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.InteropServices;

using Microsoft.Win32;
using Galbevex;
using Galbevex.Services.Components;
using Galbevex.CSEngine;
using System.Xml.Schema;

using Interop.QBFC12;

using Interop.QBXMLRP2;
using EventLogger;
using System.Windows.Forms;
using System.Data.OleDb;
using Galbevex.Visual;
using Galbevex.QBInteraction;

using Galbevex.Visual.ItemsList;
using Galbevex.Services.Components.ModulesHandlers;
#endregion

#region Additional namespace using directives
using System.ServiceProcess;
using System.Runtime.Remoting;
using System.Timers;
#endregion

#region CQBHandler class
/// <summary>
/// Handles all communication with QuickBooks.
/// </summary>
[ComVisible(false)]
public partial class CQBHandler : IDisposable
{
    #region Member fields

    /// <summary>Session manager used for QuickBooks message sets.</summary>
    private QBSessionManager sessionManager;

    /// <summary>Helper field used for thread synchronization.</summary>
    private Semaphore workingSemaphore = new Semaphore(0, Int32.MaxValue);

    /// <summary>Helper field used for thread synchronization.</summary>
    private Semaphore loggingSemaphore = new Semaphore(0, Int32.MaxValue);

    /// <summary>Helper field used for thread synchronization.</summary>
    private Semaphore progressSemaphore = new Semaphore(0, Int32.MaxValue);

    /// <summary>Helper field used for thread synchronization.</summary>
    private Semaphore unitsSemaphore = new Semaphore(1, 1);

    /// <summary>Helper field used for thread synchronization.</summary>
    private Semaphore exitSemaphore = new Semaphore(0, 1);

    /// <summary>Helper field used for thread synchronization.</summary>
    private Semaphore qbClosingSemaphore = new Semaphore(1, 1);

    /// <summary>Whether or not interrupt request message loop.</summary>
    public bool bInterruptRequestsProcessing;

    /// <summary>Whether or not interrupt log messages loop.</summary>
    private bool bInterruptLogMessagesProcessing = false;

    /// <summary>Whether or not pause request processing.</summary>
    private bool bPauseRequestsProcessing = false;

    /// <summary>Whether or not data recovery is completed.</summary>
    private bool isDataRecoveryCompleted = false;

    /// <summary>Queued requests string collection.</summary>
    private Queue requestsQueue = new Queue();

    /// <summary>Queued log messages string collection.</summary>
    private Queue logMessagesQueue = new Queue();

    /// <summary>Thread that sends queued requests to QuickBooks.</summary>
    private Thread workingThread;

    /// <summary>Thread that logs queued messages after queued requests are processed.</summary>
    private Thread loggingThread;

    /// <summary>Handler of QuickBooks Desktop connection data.</summary>
    public Config settings;

    /// <summary>Contolls QuickBooks File open/close/change events.</summary>
    public bool isFirstSync;

    /// <summary>Handler of QuickBooks Desktop opened file name.</summary>
    private string qbFileName;

    /// <summary>Counter of Requests sent to QuickBooks.</summary>
    private int requestObjectCounter = 0;

    /// <summary>List of event loggers used by the application.</summary>
    private ArrayList eventLoggersList = null;

    /// <summary>Handler of all interactions with QuickBooks.</summary>
    private CQBInteraction qbEngine = null;

    /// <summary>Handler of all interactions with QuickBooks for Close Sales Order, Create Purchase Order,
    /// and other operations that are used with QB Enterprise Version and more than one QB Connection on client side.</summary>
    private CQBInteraction qbAdapter;

    /// <summary>Handler of QuickBooks Web Connector operability.</summary>
    private CDBInteraction dbWrapper = null;

    /// <summary>Flag is an instance is connected to QuickBooks.</summary>
    private bool bIsConnectedToQB = false;

    /// <summary>Flag is an instance is able to connect to QuickBooks.</summary>
    private bool isAbleToConnectToQB;

    /// <summary>
    /// When true, LoadUnits pauses RecoveryTimer while it loads and restarts it through
    /// SetRecoveryState("StartTimer"). A QuickBooks "Close" UI event sets it back to false.
    /// </summary>
    public bool bIsMultiUserMode;
    /// <summary>
    /// Both version fields start at 4. getInstance calls getQBXMLVersion on a new instance before
    /// the worker thread starts.
    /// </summary>
    public static int QBXMLVersion = 4;
    public static int QBXMLVersionMAX = 4;

    private IEvtLogInterface logger = null;

    private CVisualComponents visualComp = null;

    private CLogMessage prevMessage = new CLogMessage(0, SeverityStatus.InformationStatus, "");


    // Continuously checks to see whether the target quickbooks file is open.
    public System.Timers.Timer RecoveryTimer;
    public System.Threading.Thread timerThread;

    #endregion

    #region Methods
    /// <summary>
    /// Stops request processing. It does not return until the worker thread signals exitSemaphore.
    /// </summary>
    private void tQB_OnTimedEvent()
    {
        stopProcessing();
    }
    /// <summary>
    /// Does the same as tQB_OnTimedEvent by calling it directly.
    /// </summary>
    private void tQB_OnTimedEventTest()
    {
        tQB_OnTimedEvent();
    }
    #region Public

    /// <summary>
    /// Gets singleton instance of CQBHandler.
    /// </summary>
    /// <returns></returns>
    public static CQBHandler getInstance()
    {
        // The outer check skips generalSemaphore once the instance exists. The inner check stops
        // two threads that both passed the outer check from each building an instance.
        if (null == instance)
        {
            generalSemaphore.WaitOne();
            if (null == instance)
            {

                // The instance is stored before its thread starts, so later callers see it
                // non-null and never start a second worker.
                instance = new CQBHandler();

                // The version is read before the working thread starts: both use the one database command.
                instance.getQBXMLVersion();
                // The worker runs processRequests on the singleton. EnqueueRequest and
                // stopProcessing wake it through workingSemaphore.
                instance.workingThread = new Thread(new ThreadStart(instance.processRequests));
                instance.workingThread.Start();
            }
            // Later waiters then pass through, see the instance set and return it.
            generalSemaphore.Release();
        }
        return instance;
    }

    /// <summary>
    /// Puts new request into a queue.
    /// </summary>
    /// <param name="requestXML">XML (QBXML) for a request.</param>
    public void EnqueueRequest(string requestXML)
    {
        #region Sales Order Closed
        // Commands are chosen by prefix. A string that matches none of them falls through to the
        // QBXML branch at the end.
        if (requestXML.StartsWith("UploadClosedSalesOrders"))
        {
            try
            {
                // unitsSemaphore has a count of one, so only one of these QuickBooks jobs runs at
                // a time across all callers.
                unitsSemaphore.WaitOne(Timeout.Infinite,
                    false);
                // A zero timeout means the job is skipped if a close has taken qbClosingSemaphore.
                // WaitOne then returns false and nothing runs, and no message is logged.
                if (qbClosingSemaphore.WaitOne(0,
                   false))
                {
                    // The value checkConnection returns is not checked here. The update runs
                    // whatever it returns.
                    qbEngine.checkConnection(false);

                    updateSalesOrderClosed(null);

                    // Each job ends by disconnecting, so the next job opens its own connection.
                    qbEngine.disconnect();
                    qbClosingSemaphore.Release();
                }
                unitsSemaphore.Release();
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller goes on normally.
                logException(ex);
            }            
        }
        #endregion

        #region Purchase Order Insert
        else if (requestXML.StartsWith("UploadGeneratedPurchaseOrders"))
        {
            // The whole command string is logged as an information message with a "DEBUG:" prefix.
            logMessage("DEBUG:" + requestXML, SeverityStatus.InformationStatus);
            try
            {
                unitsSemaphore.WaitOne(Timeout.Infinite,
                    false);
                if (qbClosingSemaphore.WaitOne(0,
                   false))
                {
                    qbEngine.checkConnection(false);

                    // Uses the same lock-then-try pattern as the closed sales order branch.
                    addPurchaseOrder();

                    qbEngine.disconnect();
                    qbClosingSemaphore.Release();
                }
                unitsSemaphore.Release();
            }
            catch (Exception ex)
            {
                logException(ex);
            }
        }
        #endregion

        #region UPLOAD ADJUST QUANTITY
        else if (requestXML.StartsWith("UploadAdjustQuantity"))
        {
            logMessage("DEBUG:" + requestXML, SeverityStatus.InformationStatus);
            try
            {
                unitsSemaphore.WaitOne(Timeout.Infinite,
                    false);
                if (qbClosingSemaphore.WaitOne(0,
                   false))
                {
                    qbEngine.checkConnection(false);

                    // Like the branches above, this disconnects and releases both semaphores only
                    // on the normal path.
                    processInventoryAdjustmentUpload();

                    qbEngine.disconnect();
                    qbClosingSemaphore.Release();
                }
                unitsSemaphore.Release();
            }
            catch (Exception e)
            {
                logException(e);
            }
        }
        #endregion

        #region UPLOAD TRANSFER
        else if (requestXML.StartsWith("UploadTransfers"))
        {
            logMessage("DEBUG:" + requestXML, SeverityStatus.InformationStatus);
            try
            {
                unitsSemaphore.WaitOne(Timeout.Infinite,
                    false);
                if (qbClosingSemaphore.WaitOne(0,
                   false))
                {
                    // This empty list is replaced by the quantity lookup below.
                    ArrayList additionalItems = new ArrayList();
                    qbEngine.checkConnection(false);

                    uploadTransfer("Unknown");

                    // retrieving info about modified items
                    additionalItems = qbEngine.getInventoryItemsQtys(qbEngine.ItemIDs);
                    // A null quantity list skips the database. Otherwise every item is written in
                    // one transaction, rolled back if populateItemsToDb returns false.
                    if (additionalItems != null)
                    {
                        dbWrapper.beginTransaction();
                        if (populateItemsToDb(additionalItems))
                        {
                            dbWrapper.commitTransaction();
                        }
                        else
                        {
                            dbWrapper.rollbackTransaction();
                        }
                    }

                    qbEngine.disconnect();
                    qbClosingSemaphore.Release();
                }
                unitsSemaphore.Release();
            }
            catch (Exception e)
            {
                logException(e);
            }
        }
        #endregion

        #region UPLOAD PROGRESSIVELY
        else if (requestXML.StartsWith("BeginDownload"))
        {
            logMessage("DEBUG:" + requestXML, SeverityStatus.InformationStatus);
            // BeginDownload is ignored while no matching company file is marked open.
            if (isQBFileOpened)
            {
                // The expected form is "BeginDownload|x|time". Index 1 goes to processUpload and
                // index 2 is parsed as a DateTime. These lines run before the try, so a message
                // with fewer than three parts, or a bad date, throws to the caller.
                String[] parsedMessage = requestXML.Split('|');

                DateTime lastSyncTime = DateTime.Parse(parsedMessage[2]);

                try
                {
                    unitsSemaphore.WaitOne(Timeout.Infinite,
                        false);

                    if (qbClosingSemaphore.WaitOne(0,
                       false))
                    {
                        processUpload(
                           lastSyncTime, 
                           parsedMessage[1]);

                        qbEngine.disconnect();
                        qbClosingSemaphore.Release();
                    }
                    unitsSemaphore.Release();
                }
                catch (Exception exc)
                {
                    // If the exception came after unitsSemaphore was already released, Release
                    // would exceed its maximum of one. The SemaphoreFullException that follows is
                    // swallowed.
                    try
                    {
                        unitsSemaphore.Release();
                    }
                    catch (System.Threading.SemaphoreFullException) { }
                    logException(exc);
                }
            }
        }
        #endregion

        #region DOWNLOAD UNITS
        else if (requestXML == "LoadUnits")
        {
            // LoadUnits likewise does nothing unless the company file is marked open.
            if (isQBFileOpened)
            {
                try
                {
                    // In multi-user mode the recovery timer is stopped during loading so it cannot
                    // start another check while units and price levels are read, then restarted
                    // below. After a Close there is no timer until StartTimer makes one.
                    if (bIsMultiUserMode && null != RecoveryTimer)
                    {
                        RecoveryTimer.Enabled = false;
                    }

                    // When this config flag is set, processRecover runs in place of the
                    // preference, unit and price level load.
                    if (Config.isDownloadDataFromQbWhileHhSyhch)
                    {
                        processRecover();
                    }


                    else
                    {
                        #region unitsSemaphore

                        unitsSemaphore.WaitOne(Timeout.Infinite,
                            false);
                        if (qbClosingSemaphore.WaitOne(0,
                            false))
                        {
                            // Company preferences load first, then units, then price levels, on
                            // one connection that is closed afterwards.
                            loadCompanyPreferences();

                            loadUnits();
                            loadPriceLevels();

                            qbEngine.disconnect();

                            qbClosingSemaphore.Release();
                        }
                        unitsSemaphore.Release();
                        #endregion
                    }
                    // Setup the timer for checking QB file opening.
                    if (bIsMultiUserMode)
                    {
                        // Restarts the file check that was paused at the start of this branch.
                        SetRecoveryState("StartTimer");
                    }
                }
                catch (Exception e)
                {
                    // The same release guard as in BeginDownload. Here a SemaphoreFullException is
                    // logged, not ignored.
                    try
                    {
                        unitsSemaphore.Release();

                    }
                    catch (System.Threading.SemaphoreFullException ex)
                    {
                        logException(ex);
                    }
                    logException(e);
                }
            }
        }
        #endregion

        #region CLOSING QB
        else if (requestXML == "ClosingQuickBooks")
        {
            // Waits with no timeout until any running job releases qbClosingSemaphore, so
            // disconnect(true) never cuts into a job. This branch does not release it, so the
            // zero-timeout checks above keep failing until something else does.
            qbClosingSemaphore.WaitOne(Timeout.Infinite,
                false);
            SetRecoveryState("Close");
            qbEngine.disconnect(true);
        }
        #endregion

        #region LICENSE
        else if (requestXML.StartsWith("License"))
        {
            // Both values are filled by getFunctionality through ref parameters.
            string functionality = null;
            string version = null;
            getFunctionality(ref functionality,
                ref version);
            logMessage("New license has been applied successfully.",
                SeverityStatus.InformationStatus);
            // unitsSemaphore is held for the whole config update and subscription, keeping
            // QuickBooks jobs out until commit.
            unitsSemaphore.WaitOne(Timeout.Infinite,
                false);
            dbWrapper.beginTransaction();
            // Each single quote is doubled so the value stays inside the SQL literal, and null
            // becomes an empty string. For example, O'Neil becomes 'O''Neil'.
            dbWrapper.execScalar("Update \"Config\" set \"Value\" = upper('" + (functionality ?? String.Empty).Replace("'", "''") + "') where \"Name\" = 'Functionality';");
            dbWrapper.execScalar("Update \"Config\" set \"Value\" = upper('" + (version ?? String.Empty).Replace("'", "''") + "') where \"Name\" = 'TorteNiaVersion';");
            // Only a result of 1 clears svs_timestamp, may open Settings, and queues the License
            // string for the worker.
            if (1 == qbEngine.subscribe2(functionality,
                version,
                isFirstDownload(),
                Config.isQBInventorySitesEnabled))
            {
                dbWrapper.execScalar("Delete from svs_timestamp;");
                // Settings is opened when Generate.Barcode has a value but Adjustment.Account is
                // empty.
                if (!String.IsNullOrEmpty(dbWrapper.getConfigPoint("Generate.Barcode")) && String.IsNullOrEmpty(dbWrapper.getConfigPoint("Adjustment.Account")))
                {
                    runDesktopApplication("Settings");
                }
                requestsQueue.Enqueue(requestXML);
                try
                {
                    workingSemaphore.Release();
                }
                catch (SemaphoreFullException)
                { }
            }
            // The config updates are committed whether or not the subscription returned 1.
            dbWrapper.commitTransaction();
            unitsSemaphore.Release();
        }
        #endregion
        else
        {
            // Anything else is handled as QBXML event text and queued for the worker thread.
            XmlDocument doc = new XmlDocument();
            try
            {
                // A string that is not XML throws XmlException. The empty catch below lets it
                // still reach the queue.
                doc.LoadXml(requestXML);

                XmlNode uiEvent = doc.SelectSingleNode("/QBXML/QBXMLEvents/UIEvent");

                if (uiEvent != null)
                {
                    // Reads UI events by child position. Child 2's first child holds "Open" or
                    // "Close", and child 0 holds the file path that is compared below.
                    if ("Open" == uiEvent.ChildNodes[2].ChildNodes[0].InnerText)
                    {
                        string openedQBFile = uiEvent.ChildNodes[0].InnerText;
                        string qbFileName = qbEngine.QBFileName;

                        // Paths are compared without regard to case. A different file logs a
                        // warning, clears isQBFileOpened and returns without queuing the event.
                        if (!openedQBFile.Equals(qbFileName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            logMessage(getWrongCompanyFileOpenedMessage(openedQBFile),
                                SeverityStatus.WarningStatus);
                            isQBFileOpened = false;
                            return;
                        }
                        isQBFileOpened = true; // Control flag which needs to be set manually, in case of change to a different company file

                        //regional settings checking at QB Company opening
                        if (!qbEngine.checkRegionalSettings())
                        {
                            logMessage("The TorteNia requires Regional Settings to be set to English (United States) with keyboard setting to US only. " +
                                "The TorteNia QuickBooks synchronization service will be stopped. " +
                                "Please, change you Regional and Language Settings.",
                                SeverityStatus.ErrorStatus);

                            // Stops the Windows service by its display name and raises the
                            // interrupt flag. The Open event is still queued below.
                            ServiceController svcCtrl =
                                new ServiceController("TorteNia QuickBooks synchronization");
                            svcCtrl.Stop();
                            bInterruptRequestsProcessing = true;
                        }
                    }
                    else if ("Close" == uiEvent.ChildNodes[2].ChildNodes[0].InnerText)
                    {
                        // Waits for any running job before disconnecting, so the close never
                        // breaks into an upload or load.
                        qbClosingSemaphore.WaitOne(Timeout.Infinite,
                            false);

                        qbEngine.disconnect(true);

                        // Recovery is switched to its closed state after the forced disconnect.
                        // qbClosingSemaphore is released only after multi-user mode is cleared.
                        SetRecoveryState("Close");

                        bIsMultiUserMode = false;
                        qbClosingSemaphore.Release();

                        // On closing QB need to check single user mode to update QB version
                        getInstance().setQBMultiUserMode();

                        // Close events return here and are not queued for the worker.
                        return;
                    }
                }
                else
                {
                    XmlNode dataEvent = doc.SelectSingleNode("/QBXML/QBXMLEvents/DataEvent");

                    if (dataEvent != null)
                    {
                        // checking changed object type
                        dataEvent = dataEvent.SelectSingleNode("(ListEvent|TxnEvent)");
                        // Logs the first two children of the ListEvent or TxnEvent at level 3.
                        logMessage("DEBUG: " + dataEvent.ChildNodes[0].InnerText + ", " + dataEvent.ChildNodes[1].InnerText,
                            3);
                    }
                }
            }
            catch (XmlException)
            { }

            // Every queued item gets one workingSemaphore release. The maximum count is
            // Int32.MaxValue, so SemaphoreFullException only occurs if the count overflows.
            requestsQueue.Enqueue(requestXML);
            try
            {
                workingSemaphore.Release();
            }
            catch (SemaphoreFullException)
            { }
        }

    }

    /// <summary>
    /// Requests a response from QuickBooks to given request.
    /// </summary>
    /// <param name="requestXML">XML (QBXML) for a request.</param>
    /// <returns>XML (QBXML) for a response.</returns>
    public string GetResponse(string requestXML)
    {
        IMsgSetResponse responseMsgSet = null;
        String request = null;
        String response = null;

        // Only UploadInventoryAdjustment is handled. Any other request returns null.
        if (requestXML.StartsWith("UploadInventoryAdjustment"))
        {
            // The prefix "UploadInventoryAdjustment" is 25 characters long, so Substring(25)
            // leaves just the QBXML body.
            requestXML = requestXML.Substring(25);
            try
            {
                responseMsgSet = null;

                unitsSemaphore.WaitOne(Timeout.Infinite,
                    false);
                if (qbClosingSemaphore.WaitOne(0,
                   false))
                {
                    // Work happens only when checkConnection returns a positive value. Otherwise
                    // response stays null but both semaphores are still released.
                    if (qbEngine.checkConnection(false) > 0)
                    {
                        showProgressWnd("Uploading inventory adjustment...",
                            1000,
                            true);

                        // The QBXML is rewritten by uploadAdjustmentQBML only when inventory sites
                        // and bin tracking are both enabled. In every other case it is sent as
                        // received.
                        if (Config.isQBInventorySitesEnabled)
                        {
                            if (Config.isQBTrackBinEnabled)
                            {
                                responseMsgSet = qbEngine.doRequestsFromXMLString(uploadAdjustmentQBML(requestXML));
                            }
                            else
                            {
                                responseMsgSet = qbEngine.doRequestsFromXMLString(requestXML);
                            }
                        }
                        else
                        {
                            responseMsgSet = qbEngine.doRequestsFromXMLString(requestXML);
                        }

                        // This early return skips the releases further down, so both semaphores
                        // and the progress window are handled here first.
                        if (responseMsgSet == null)
                        {
                            getInstance().logMessage(
                                "Failed to upload inventory adjustment.",
                                SeverityStatus.ErrorStatus);
                            closeProgressWnd();
                            qbClosingSemaphore.Release();
                            unitsSemaphore.Release();
                            return null;
                        }

                        response = responseMsgSet.ToXMLString();
                        closeProgressWnd();

                        qbEngine.disconnect();
                    }

                    qbClosingSemaphore.Release();
                }
                unitsSemaphore.Release();

                // Stays -1 when no response set came back. Otherwise it takes the status code of
                // the first response in the list.
                Int32 requestStatusCode = -1;
                if (null != responseMsgSet)
                {
                    requestStatusCode = responseMsgSet.ResponseList.GetAt(0).StatusCode;
                }
            }
            catch (Exception e)
            {
                // Logged only. response keeps whatever value it had, which is null if the failure
                // came before ToXMLString.
                logException(e);
            }
        }
        return response;
    }

    /// <summary>
    /// Stops queued requests processing to QuickBooks and discards non-answered requests.
    /// </summary>
    public void stopProcessing()
    {
        // Nothing happens when the worker was never started or has already ended.
        if (workingThread != null && workingThread.IsAlive)
        {
            bInterruptRequestsProcessing = true;

            try
            {
                // Wakes the worker even when the queue is empty, so it can see the interrupt flag.
                workingSemaphore.Release();
            }
            catch (SemaphoreFullException)
            { }

            // Waits with no timeout. The call returns only after the worker releases
            // exitSemaphore, whose maximum count is one.
            exitSemaphore.WaitOne(Timeout.Infinite,
                false);
        }
    }

    /// <summary>
    /// Pause queued requests processing to QuickBooks.
    /// </summary>
    public void pauseProcessing()
    {
        // Only sets the flag. Requests already queued stay in requestsQueue.
        bPauseRequestsProcessing = true;
    }

    /// <summary>
    /// Resume queued requests processing to QuickBooks.
    /// </summary>
    public void resumeProcessing()
    {
        // Clears the pause flag. No semaphore is released here.
        bPauseRequestsProcessing = false;
    }


    #endregion
    #endregion
}
#endregion
