/*
 * Runs the QuickBooks synchronization worker of CQBHandler and the helpers it relies on.
 * processRequests first checks permissions, license, configuration and the company file. It then
 * loops: each pass drains a shared request queue holding command strings and QuickBooks event XML,
 * and downloads changed entities into the local database through dbWrapper and qbEngine. Three
 * semaphores coordinate the work: unitsSemaphore is held around each queue step,
 * qbClosingSemaphore gates QuickBooks access for up to 20 seconds, and workingSemaphore parks the
 * loop while the queue is idle. The remaining members log through a remoting proxy to an IPC event
 * logger service, read license and functionality data from the license file or registry, and map
 * QuickBooks transaction names to local table names.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Timers;
using System.Security.Cryptography;
using System.IO;
using System.ServiceProcess;


using Interop.QBFC12;
using Interop.QBXMLRP2;
using Interop.QBSDKEVENTLib;

using EventLogger;
using ExceptionLog;

using DataEntities;
using Galbevex.DBInteraction;
using Galbevex.Licensing;
using Galbevex.QBInteraction;
using Galbevex.DeviceManager;
using Microsoft.Win32;
    public partial class CQBHandler : IDisposable
    {
        #region public stuff

        /// <summary>
        /// Entered once on the worker thread; it returns only after the outer loop ends. That
        /// happens when bInterruptRequestsProcessing becomes true or the thread is aborted. Each
        /// outer pass does three things: it does the daily license check and reconnection while
        /// holding unitsSemaphore, drains the queue in an inner loop, and then blocks on
        /// workingSemaphore if there is nothing left to do. On the way out it disconnects
        /// QuickBooks, rolls back and closes the database, and releases exitSemaphore so a waiting
        /// caller can proceed.
        /// </summary>
        public void processRequests()
        {

            object req;
            System.Xml.XmlNodeList dataEventNodes;
            System.Xml.XmlNode dataEventNode;
            CDataEntity[] entities;
            ArrayList missedUOM;
            String[] Data;
            String DataTemp;
            System.Xml.XmlNode dataForNode;
            System.Xml.XmlNode nextDataForNode;
            ArrayList requestIDList, ownerIDList;
            int iResult;
            XmlDocument doc;
            ArrayList lstEditSequences;
            DateTime QbServerTime;
            bool isDataChanged;
            bool fChange;
            CDataEntity[] md;
            object request;
            System.Exception eERR;

            // Invalid registry permissions exception.
            System.Exception eRegistryAccessRulesException = null;

            // Invalid file or folder permissions exception.
            System.Exception eFileAccessRulesException = null;

            // Invalid file or folder permissions on \ProgramData for UI.
            System.Exception eDataFileAccessRulesException = null;
            DateTime currDate;
            DateTime trialCheckDate;
            DateTime currentTime;
            DateTime mobiLinkDate;

            string s;

            request = null;
            req = null;
            md = null;
            lstEditSequences = null;
            missedUOM = null;
            DataTemp = null;
            dataForNode = null;
            nextDataForNode = null;
            doc = null;
            dataEventNodes = null;
            dataEventNode = null;
            ownerIDList = null;
            requestIDList = null;
            s = null;
            // Every local starts null so the catch handlers and later checks never read an
            // unassigned value.
            eERR = null;
            // Clear recovery flag.
            isDataRecoveryCompleted = false;

            // Default for the download finish timestamp. It is overwritten when a recovery starts
            // and again with the last entity's modification time after each download. It is
            // written to the database only when recovery is completed and data changed in that
            // pass.
            currDate = DateTime.Now.AddYears(-2);
            // Define local variables.
            fChange = false;
            isDataChanged = false;

            // Check term registry keys permissions
            try
            {
                // Each of the three permission steps has its own try block, so a failure in one
                // still lets the others run. The exception is logged and kept in a local but is
                // not rethrown, so startup continues.
                Module1.setRegistryAccessRules();
            }
            catch (System.Exception ex1)
            {
                eRegistryAccessRulesException = ex1;
                logException(eRegistryAccessRulesException);
            }

            // Check term files permissions
            try
            {
                Module1.setFileAccessRules();
            }
            catch (System.Exception ex1)
            {
                eFileAccessRulesException = ex1;
                logException(eFileAccessRulesException);
            }

            // Check term for data files permissions
            try
            {
                Module1.setAccessRulesForUIRegistration();
            }
            catch (System.Exception ex1)
            {
                eDataFileAccessRulesException = ex1;
                logException(eDataFileAccessRulesException);
            }

            // Define local variables
            req = null;
            request = null;

            md = null;
            lstEditSequences = null;

            doc = null;
            dataForNode = null;
            Data = null;
            DataTemp = null;

            dataEventNodes = null;
            dataEventNode = null;
            ownerIDList = null;

            // Shows the first-start help page only before the first download. The page's path is
            // handed to the logging service as an STS_HELP message.
            if (isFirstDownload())
            {
                // The help page path is built from the executable's folder, so it follows wherever
                // the program is installed.
                logMessage(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\Documentation\\initial_download\\first_start.htm", SeverityStatus.STS_HELP);
            }
            
            // Log session start.
            logMessage("QuickBooks synchronization service is started.", SeverityStatus.STS_INFORMATION);

            // Set flag indicating what QB file is defined in registry.
            Module1.bi = !string.IsNullOrEmpty(qbEngine.QBFileName);

            // Prepare lists for append to the requests queue.
            requestIDList = new ArrayList();
            ownerIDList = new ArrayList();

            // Both start null and are filled by getFunctionality. They stay null when the license
            // or registry data is unusable, which skips the Config update below.
            string sVer = null,
                   sFunc = null;

            // Retrive functionality
            getFunctionality(ref sFunc, ref sVer);

            // Read current configuration from local DB.
            readConfigFromDB();

            // Initiate synchronization with QB.
            qbEngine.subscribe2(sFunc, sVer, isFirstDownload(), Config.isQBInventorySitesEnabled);

            // Backup dbase if required
            if (dbWrapper != null) // Check after disconnecting
            {
                // Runs the checkBackup database routine once per start. It is guarded because
                // dbWrapper can be null when no connection could be opened.
                dbWrapper.execSqlCommand("call checkBackup();");
            }

            // Save current functionality to DB.
            if ((dbWrapper != null) && (!string.IsNullOrEmpty(sFunc)) && (!string.IsNullOrEmpty(sVer)))
            {
                // Both Config rows are updated in one transaction, so they change together. Single
                // quotes are doubled so each value stays one SQL string literal, and the SQL
                // upper() stores them in capitals.
                dbWrapper.beginTransaction();
                dbWrapper.execScalar("Update \"Config\" set \"Value\" = upper('" + sFunc.Replace("'", "''") + "') where \"Name\" = 'Functionality';");
                dbWrapper.execScalar("Update \"Config\" set \"Value\" = upper('" + sVer.Replace("'", "''") + "') where \"Name\" = 'TorteNiaVersion';");
                dbWrapper.commitTransaction();
            }

            // Save QBXML version to DB.
            if (dbWrapper != null) // Check after disconnecting
            {
                // QBXMLVersion and QBXMLVersionMAX are written as text into their Config rows
                // inside one transaction.
                if (!(string.IsNullOrEmpty(CQBHandler.QBXMLVersion.ToString()))
                    && !(string.IsNullOrEmpty(CQBHandler.QBXMLVersionMAX.ToString())))
                {
                    dbWrapper.beginTransaction();
                    dbWrapper.execScalar("Update \"Config\" set \"Value\" = '" + QBXMLVersion.ToString() + "' where \"Name\" = 'QBXMLVersion';");
                    dbWrapper.execScalar("Update \"Config\" set \"Value\" = '" + QBXMLVersionMAX.ToString() + "' where \"Name\" = 'QBXMLVersionMAX';");
                    dbWrapper.commitTransaction();
                }
            }

            // Check is regional settings ok?
            if (qbEngine.checkRegionalSettings() == false)
            {
                // Unsupported regional settings stop the Windows service by name. The code also
                // sets the interrupt flag, so the main loop is skipped and execution falls
                // straight through to the shutdown code.
                logMessage("The TorteNia requires Regional Settings to be set to English (United States), English (United Kingdom), English (Canada). " +
                    "The TorteNia QuickBooks synchronization service will be stopped. " +
                    "Please, change you Regional and Language Settings.", SeverityStatus.STS_ERROR);

                ServiceController sc = new ServiceController("TorteNia QuickBooks synchronization");
                sc.Stop();

                bInterruptRequestsProcessing = true;
            }

            // Debug marker showing that startup got past the regional settings check.
            logMessage("DEBUG: regional settings are checked", SeverityStatus.STS_INFORMATION);

            // Loop until closing request is got or kill.
            while (bInterruptRequestsProcessing == false)
            {
                // Clear DB changes flag.
                isDataChanged = false;
                // Try to do next request from queue.
                try
                {
                    // Wait for unit cache access.
                    unitsSemaphore.WaitOne(-1, false);

#region Check trial period

                    // The license check runs when today's day of month differs from the value
                    // stored in Module1.bh. The current day is then stored there. For example, a
                    // stored 14 and a current day of 15 runs the check once and stores 15.
                    currentTime = DateTime.Now;
                    if (Module1.bh != currentTime.Day) // check trial only 1 time/day
                    {
                        trialCheckDate = DateTime.Now;
                        Module1.bh = trialCheckDate.Day;
                        // Check license
                        int iDays;
                        // getRemainingDays returns -1 when the license cannot be read, 0 when it
                        // has expired, and a count of days otherwise. Only values from 1 to 10
                        // produce the expiry warning, so a perpetual license, which reports 100,
                        // stays silent.
                        iDays = getRemainingDays();
                        s = null;

                        // Retrived number of days associated with current license.
                        if (iDays == -1)
                        {
                            // Could not get file attributes or file information.
                            s = "Your TorteNia license file is corrupted.";
                            logMessage(s, SeverityStatus.STS_ERROR);
                        }
                        else
                        {
                            if (iDays == 0)
                            {
                                s = "Your TorteNia license expired. Click here to contact Galbevex Group to extend the license.";
                            }
                            else if ((iDays > 0) && (iDays < 11))
                            {
                                // For example, iDays of 7 gives "Your TorteNia license expires in
                                // 7 days." followed by the contact sentence.
                                s = "Your TorteNia license expires in " + iDays + " days. Click here to contact Galbevex Group to extend the license.";
                            }

                            // Print notification message.
                            if (false == string.IsNullOrEmpty(s))
                            {
                                logMessage(s, SeverityStatus.STS_WARNING);
                            }
                        }
                    }

                    logMessage("DEBUG: trial is checked", SeverityStatus.STS_INFORMATION);

#endregion
                    // Forces a full garbage collection on every outer pass, before the database
                    // and QuickBooks work begins.
                    System.GC.Collect();

                    // A lost or failed connection is retried here on each outer pass. Until it
                    // succeeds, the database-dependent blocks below are skipped by their null
                    // checks.
                    if (dbWrapper == null)
                    {
                        // Loss connection to database.
                        // On next iteration will try to reconnect.
                        dbWrapper = CDBInteraction.openConnection(connectionString, isolationLvl);
                        if (dbWrapper == null)
                        {
                            logMessage("Failed to connect to database.", SeverityStatus.STS_ERROR);
                        }
                    }
#region QB Local path

                    // This case should be for CompanyDocuments folder.
                    // May be user deleted software/hardware and restore missed list,
                    // so need to read QBook from ini.  
                    if (Module1.bi == false)
                    {
                        // When Module1.bi is false, the QuickBooks company file path is read from
                        // the QBFile key of the Application section in TorteNia.ini, next to the
                        // executable. A non-empty result is stored on qbEngine and sets Module1.bi
                        // to true, so the ini file is read only until a path is found.
                        StringBuilder bADDR = new StringBuilder(1024);
                        uint bct = 0;
                        string szADDR = string.Concat(Path.GetDirectoryName(Application.ExecutablePath), @"/TorteNia.ini");
                        bct = Module1.GetPrivateProfileString("Application", "QBFile", "", bADDR, 256, szADDR);
                        // GetPrivateProfileString returns the number of characters copied. Zero
                        // means the key is missing or empty, and Module1.bi stays false.
                        if (bct > 0)
                        {
                            logMessage("Read QB settings " + bADDR.ToString());
                            if (false == string.IsNullOrEmpty(bADDR.ToString()))
                            {
                                qbEngine.QBFileName = bADDR.ToString();
                                Module1.bi = true;
                            }
                        }
                    }
#endregion

#region Device configuration
                    // Reads the Generate.Barcode config point once, while Module1.bg is false and
                    // a database connection exists. The transaction is rolled back because this is
                    // a read only.
                    if ((Module1.bg == false) && (dbWrapper != null))
                    {

                        // To support barcode printing feature (DB may be not connected).
                        dbWrapper.beginTransaction();
                        string barcodeEnabled = dbWrapper.getConfigPoint("Generate.Barcode");
                        // Any non-empty config value sets Module1.bg to true, and a missing or
                        // empty one leaves it false. That decides which value is passed to
                        // setDiskErrorValue: 0 for true, 2 for false.
                        Module1.bg = string.IsNullOrEmpty(barcodeEnabled) ? false : true;
                        dbWrapper.rollbackTransaction();

                        if (Module1.bg)
                        {
                            // Found that barcode printing is enabled.
                            Module1.setDiskErrorValue(0);
                        }
                        else
                        {
                            // Found that barcode printing is NOT enabled.
                            Module1.setDiskErrorValue(2);
                        }
                    }
#endregion

                    // isFirstDownload is asked again on each pass, so isFirstSync follows database
                    // changes made by a completed recovery.
                    isFirstSync = isFirstDownload();
                    logMessage("FIRSTSYNC: " + isFirstSync.ToString(), SeverityStatus.STS_INFORMATION);
                    logMessage("DEBUG: configuration is checked: " + Module1.bg.ToString(), SeverityStatus.STS_INFORMATION);
                    // Release unit cache access.
                    unitsSemaphore.Release(1);
#region Data recovery

                    // Arms recovery by setting Module1.bf when recovery has not completed, the
                    // database is connected and Module1.bg is true. The inner loop consumes that
                    // flag before its first queue step. On a first sync the configuration is
                    // re-read before recovery.
                    if ((isDataRecoveryCompleted == false) && (dbWrapper != null) && (Module1.bg)) // Check after disconnecting
                    {
                        Module1.bf = true;

                        if (isFirstSync)
                            readConfigFromDB(); // re-read from DB
                    }
#endregion

#region Main processing

                    // The inner loop keeps going while processing is not interrupted, QuickBooks
                    // is reachable, and either requests are waiting or recovery is still pending.
                    // A failed QuickBooks connection check or a License request ends it early.
                    try
                    {
                        // Set connect flag.
                        isAbleToConnectToQB = true;

                        // Repeat recovering while queue is empty or unit data recovering required.
                        while ((bInterruptRequestsProcessing == false) &&
                            (isAbleToConnectToQB == true) &&
                            ((requestsQueue.Count > 0) || isDataRecoveryCompleted == false))
                        {
#region Check discrepancy

                            try
                            {
                                // transfer_discrepancy is expected to return the text "1" when a
                                // discrepancy exists. A non-string result becomes null through the
                                // as cast, and any database error is ignored, so neither one stops
                                // queue processing.
                                if ("1" == (dbWrapper.execScalar("select transfer_discrepancy();") as string))
                                {
                                    logMessage("Transfer discrepancy was created yesterday. Click here to see the Transfers Discrepancy Report.", SeverityStatus.STS_WARNING);
                                }
                            }
                            catch (System.Exception)
                            {

                            }
#endregion

                            // Clear flag indicates is data download completed.
                            fChange = false;

                            // Continue recovery
                            if (Module1.bf == true)
                            {
                                // Recovery runs inside the queue loop so it completes before any
                                // queued QuickBooks events are applied. Events that arrive before
                                // that are discarded by the DataEvent and MobiLink branches.
                                logMessage("DEBUG: recovery is started", SeverityStatus.STS_INFORMATION);

                                // Clearing the flag first means recovery is attempted once per
                                // arming. A failed processRecover leaves isDataRecoveryCompleted
                                // false, and the flag must be set again to retry.
                                Module1.bf = false;

                                // Do not recover twice.
                                if (isDataRecoveryCompleted == true)
                                    continue;

                                // Clear entities.
                                entities = null;


                                // Wait for unit cache access.
                                unitsSemaphore.WaitOne(-1, false);

                                // Save modification date.
                                currDate = DateTime.Now;

                                // Perform data recovery.
                                isDataRecoveryCompleted = processRecover();

                                // Need to refresh info. May be we switch QB to multi-user mode.
                                getFunctionality(ref sFunc, ref sVer);

                                // Release unit cache access.
                                unitsSemaphore.Release(1);
                            }

                            // Start recovery data timer if it is not run.
                            if (instance.RecoveryTimer == null)
                            {
                                // SetRecoveryState is asked to start the recovery timer only while
                                // instance.RecoveryTimer is null.
                                SetRecoveryState("StartTimer");
                            }

                            logMessage("DEBUG: recovery is completed", SeverityStatus.STS_INFORMATION);

#region rest of main loop
                            // Record counter
                            int iCnt;
                            // Debug log of the queue length before each step.
                            iCnt = requestsQueue.Count;
                            logMessage("DEBUG: request count: " + iCnt.ToString(), SeverityStatus.STS_INFORMATION);

                            // Get data from queue.
                            req = requestsQueue.Peek();

                            // if empty
                            if (req == null)
                            {
                                // A null entry at the head is dropped without taking
                                // unitsSemaphore. That is why this path skips the shared release
                                // at the end of the step.
                                requestsQueue.Dequeue();
                            }
                            else
                            {

                                // Wait for unit cache access.
                                unitsSemaphore.WaitOne(-1, false);

                                // Process request.
                                if (req.ToString().StartsWith("Initialize"))
                                {
                                    // Execute initialization request.
                                    if ((Module1.be == false) && (qbEngine.isSubscribed("{92461C33-1208-4710-9660-D0EFE3C298ED}") == false))
                                    {
                                        // The subscription is attempted only while Module1.be is
                                        // false and qbEngine reports no subscription for the first
                                        // identifier. A successful subscribe sets Module1.be to
                                        // true. If an earlier subscription exists, the else branch
                                        // sets it directly, so later Initialize requests skip the
                                        // call.
                                        logMessage("Subscribing to QuickBooks for events...", SeverityStatus.STS_INFORMATION);
                                        if (qbEngine.subscribe("TorteNia", "{92461C33-1208-4710-9660-D0EFE3C298ED}", "{3FB4B4BF-D3B5-4434-AC27-EE818A893A3B}"))
                                        {
                                            Module1.be = true;
                                        }
                                    }
                                    else
                                    {

                                        Module1.be = true;
                                    }

                                    // Remove processed request from queue.
                                    requestsQueue.Dequeue();
                                }
                                else if (req.ToString().StartsWith("Uninstall"))
                                {
                                    // The request is removed before unsubscribing and stopping, so
                                    // it is not handled again if the loop runs another pass before
                                    // the interrupt takes effect.
                                    requestsQueue.Dequeue();
                                    unsubscribe();
                                    stopProcessing();
                                }
                                else if (req.ToString().StartsWith("Connection"))
                                {

                                    // Remove processed request from queue.
                                    if (req.ToString().EndsWith("Online"))
                                    {
                                        // The text after "Connection" decides the flag: an Online
                                        // suffix sets bIsConnectedToQB and an Offline suffix
                                        // clears it. Any other suffix just removes the request.
                                        bIsConnectedToQB = true;
                                    }
                                    else if (req.ToString().EndsWith("Offline"))
                                    {
                                        bIsConnectedToQB = false;
                                    }

                                    requestsQueue.Dequeue();

                                }
                                else if (req.ToString().StartsWith("IsAlive"))
                                {

                                    // Remove processed request from queue.
                                    requestsQueue.Dequeue();
                                }
                                else if (req.ToString().StartsWith("Configuration"))
                                {
                                    // Remove processed request from queue.
                                    requestsQueue.Dequeue();
                                }
                                else if (req.ToString().StartsWith("Subscribe"))
                                {
                                    // Subscribes, then removes the request whatever the result.
                                    subscribe();

                                    // Remove processed request from queue.
                                    requestsQueue.Dequeue();
                                }
                                else if (req.ToString().StartsWith("RecoverData"))
                                {
                                    // Remove processed request from queue.
                                    requestsQueue.Dequeue();
                                }
                                else if (req.ToString().StartsWith("ChangeRecoveryInterval"))
                                {
                                    // Passes the interval change on to SetRecoveryState; the
                                    // request carries no value of its own.
                                    SetRecoveryState("ChangeRecoveryInterval");

                                    // Remove processed request from queue.
                                    requestsQueue.Dequeue();
                                }
                                else if (req.ToString().StartsWith("RefreshSettings"))
                                {
                                    // Reloads configuration from the database so settings changed
                                    // elsewhere apply to the next queue steps.
                                    readConfigFromDB();
                                    // Remove processed request from queue.
                                    requestsQueue.Dequeue();
                                }
                                else if (req.ToString().StartsWith("SwitchToMultiLocationMode"))
                                {
                                    // Functionality is re-read and subscribe2 is called again, so
                                    // QuickBooks gets the inventory-site setting now held in
                                    // Config.
                                    getFunctionality(ref sFunc, ref sVer);
                                    qbEngine.subscribe2(sFunc, sVer, isFirstDownload(), Config.isQBInventorySitesEnabled);
                                    logMessage("TorteNia has been switched to multi-location mode. It is recommended to restart QuickBooks.", SeverityStatus.STS_WARNING);
                                    // Remove processed request from queue.
                                    requestsQueue.Dequeue();
                                }
                                else if (req.ToString().StartsWith("MobiLink"))
                                {

                                    // Handle MobiLink notifications.
                                    // Clear DB changes flag.
                                    isDataChanged = false;

                                    // Discard notification if there was no recovery/processing iteration after it's arrival.
                                    if (isDataRecoveryCompleted == false)
                                    {
                                        // Remove processed request from queue.
                                        requestsQueue.Dequeue();
                                        // unitsSemaphore was taken for this step. Because continue
                                        // skips the shared release at the end of the step, it is
                                        // released here.
                                        unitsSemaphore.Release(1);
                                        continue;
                                    }


                                    // A notification is split on '|'. For
                                    // "MobiLink|Finished|<time>|x|Main", Data[1] is "Finished",
                                    // Data[2] is parsed as the time and Data[4] is "Main". Data[3]
                                    // is not read.
                                    Data = req.ToString().Split(new char[] { '|' });
                                    mobiLinkDate = DateTime.Now;
                                    if (Data.Length > 3)
                                    {
                                        if (Data[1].Trim(new char[] { '|' }) == "Finished")
                                        {
                                            // An unparsable time drops the notification without
                                            // warnings and without waiting for QuickBooks.
                                            if (DateTime.TryParse(Data[2].Trim(new char[] { '|' }), out mobiLinkDate))
                                            {
                                                if (Data[4].Trim(new char[] { '|' }) == "Main")
                                                {
                                                    // Warn user about counting sessions if found.
                                                    if (("1" == (dbWrapper.execScalar("select unapprovedCountingSession();") as string)))
                                                    {
                                                        // In multi-user mode on a product whose name lacks
                                                        // "Enterprise", the user is told to switch to
                                                        // single-user mode instead of being pointed at the
                                                        // sessions.
                                                        if ((bIsMultiUserMode)
                                                            && !Config.QBProductName.Contains("Enterprise")) //QB Multi User mode and NOT Enterprise version.
                                                        {
                                                            logMessage("Switch QuickBooks to single-user mode before uploading counting session.", SeverityStatus.STS_WARNING);
                                                        }
                                                        else
                                                        {
                                                            logMessage("There are counting sessions waiting for your approval. Click here to see them.", SeverityStatus.STS_WARNING);
                                                        }
                                                    }
                                                }
                                                // Wait for QB closing.
                                                if (qbClosingSemaphore.WaitOne(
                                                    20000               // Time out [milli seconds].
                                                    , false) == true)
                                                {
                                                    // Remove processed request from queue.
                                                    requestsQueue.Dequeue();
                                                    // The notification is removed only if
                                                    // qbClosingSemaphore was obtained within 20 seconds.
                                                    // The semaphore is released right away because
                                                    // nothing else is done with QuickBooks here.
                                                    qbClosingSemaphore.Release(1);
                                                }
                                                else
                                                {
                                                    // On timeout the notification stays queued and
                                                    // recovery is re-armed, so the next pass recovers
                                                    // before this message is looked at again.
                                                    isDataRecoveryCompleted = false;
                                                    Module1.bf = true;
                                                }
                                            }
                                            else
                                            {
                                                requestsQueue.Dequeue();
                                            }
                                        }
                                        else if (Data[1].Trim(new char[] { '|' }) == "Started")
                                        {
                                            // Remove processed request from queue.
                                            requestsQueue.Dequeue();
                                        }
                                        else if (Data[1].Trim(new char[] { '|' }) == "Failed")
                                        {
                                            // Remove processed request from queue.
                                            requestsQueue.Dequeue();
                                        }
                                        else
                                        {
                                            requestsQueue.Dequeue();
                                        }
                                    }
                                    else
                                    {
                                        requestsQueue.Dequeue();
                                    }

                                }
                                else if (req.ToString().StartsWith("License"))
                                {
                                    // Remove processed request from queue.
                                    requestsQueue.Dequeue();

                                    // License data changed, but it is not a problem to reload unit data.
                                    if (isDataRecoveryCompleted == true)
                                    {
                                        // The request is removed first. Clearing
                                        // isDataRecoveryCompleted makes the inner loop stop
                                        // applying events until the next recovery.
                                        logMessage("License permissions are changed. Data should be reloaded from QuickBooks.", SeverityStatus.STS_INFORMATION);
                                    }
                                    // Start recovery on next iteration.
                                    isDataRecoveryCompleted = false;

                                    // Release worker mutex.
                                    try
                                    {
                                        // Raises workingSemaphore so the idle wait after the inner
                                        // loop returns at once. SemaphoreFullException only means
                                        // the semaphore was already at its maximum count.
                                        workingSemaphore.Release(1);
                                    }
                                    catch (SemaphoreFullException)
                                    {

                                    }

                                    // Release unit cache access.
                                    unitsSemaphore.Release(1);

                                    // Break loop processing, to restart it.
                                    break;
                                }
                                else if (Module1.bi == true)
                                {
#region Sync processor from QB

                                    // Convert to string.
                                    DataTemp = req as string;

                                    // Clear QB data instance.
                                    entities = null;

                                    // Parse current request.
                                    doc = new XmlDocument();
                                    // A request that is not well-formed XML is removed and the
                                    // step is abandoned. Since continue skips the shared release,
                                    // unitsSemaphore is released first.
                                    try
                                    {
                                        doc.LoadXml(DataTemp);
                                    }
                                    catch (XmlException)
                                    {
                                        // Remove invalid qbx from queue
                                        requestsQueue.Dequeue();
                                        unitsSemaphore.Release(1);
                                        continue;
                                    }


                                    // Extract session message Id and related accumulated ownerIDs.
                                    dataEventNodes = doc.GetElementsByTagName("QBXMLEvents");
                                    // The event XML is read by position. The first child of
                                    // QBXMLEvents is the event. For a DataEvent, ChildNodes[0]
                                    // holds the company file and ChildNodes[2] the ListEvent or
                                    // TxnEvent. In that inner node, ChildNodes[0] is the object
                                    // type, [1] the operation, [2] the object ID, and [3] a second
                                    // ID for a list Merge.
                                    if (null != dataEventNodes)
                                    {
                                        if ((0 < dataEventNodes.Count) &&
                                            (null != dataEventNodes[0].ChildNodes)
                                            && (dataEventNodes[0].ChildNodes.Count > 0))
                                        {
                                            // Get items.
                                            dataEventNode = dataEventNodes[0].ChildNodes[0];

                                            if (dataEventNode.Name == "DataEvent")
                                            {
                                                // Events for another company file, or events that
                                                // arrive before recovery has completed, are
                                                // discarded. Recovery is relied on to load the
                                                // current data instead.
                                                if ((dataEventNode.ChildNodes[0].InnerText != qbEngine.QBFileName)
                                                    || (isDataRecoveryCompleted == false))
                                                {
                                                    // Remove processed request from queue.
                                                    requestsQueue.Dequeue();
                                                    unitsSemaphore.Release(1);

                                                    continue;
                                                }

                                                // Clear array lists.
                                                requestIDList.Clear();
                                                // The two lists are reused across events and stay
                                                // index-aligned: entry i of ownerIDList belongs to
                                                // entry i of requestIDList.
                                                ownerIDList.Clear();

                                                // Wait for QB closing.
                                                if (qbClosingSemaphore.WaitOne(
                                                    20000               // Time out [milli seconds].
                                                    , false) == false)
                                                {
                                                    // Archiving was in progress and event was blocked for more than 20 second
                                                    // Retry next time. 

                                                    isDataRecoveryCompleted = false;
                                                    // If closing holds qbClosingSemaphore for 20
                                                    // seconds, the event is left queued and recovery is
                                                    // re-armed. The next pass therefore reloads data
                                                    // rather than applying this event alone.
                                                    Module1.bf = true;

                                                    unitsSemaphore.Release(1);

                                                    continue;
                                                }

                                                // Check is QB connected.
                                                iResult = qbEngine.checkConnection(false);

                                                // Only a result of 1 downloads the event. Any other
                                                // value sets isAbleToConnectToQB to false, which
                                                // ends the inner loop with the event still queued.
                                                if (iResult == 1)
                                                {
                                                    // The first ID comes from the head event. Matching
                                                    // events that follow are added by the read-ahead
                                                    // below.
                                                    dataForNode = dataEventNode.ChildNodes[2];
                                                    nextDataForNode = null;
                                                    requestIDList.Add(dataForNode.ChildNodes[2].InnerText);
                                                    if ((dataForNode.Name == "ListEvent") && dataForNode.ChildNodes[1].InnerText == "Merge")
                                                    {
                                                        // For a list Merge, ChildNodes[3] supplies the
                                                        // second ID passed along with the merged object.
                                                        // Every other event adds null to keep the lists
                                                        // aligned.
                                                        ownerIDList.Add(dataForNode.ChildNodes[3].InnerText);
                                                    }
                                                    else
                                                    {
                                                        ownerIDList.Add(null);
                                                    }
                                                    if ((dataForNode.Name == "TxnEvent") || 
                                                        (dataForNode.ChildNodes[0].InnerText == "ItemInventory")) //HFSC-1203,1204
                                                    {
                                                        // Units are loaded before entities are fetched, and
                                                        // only for transaction events or ItemInventory list
                                                        // events.
                                                        fChange = loadUnits(); // loadUnits should execute before getEntities to avoid captions error.
                                                    }
                                                    if (dataForNode.ChildNodes[0].InnerText == "Customer")
                                                    {
                                                        // Customer events reload price levels before the
                                                        // entities are fetched.
                                                        loadPriceLevels();
                                                    }

#region Events chaining read ahead
                                                    try
                                                    {
                                                        // The head event is removed, then queued DataEvents
                                                        // with the same node name, object type and operation
                                                        // are merged into one fetch. For example, three
                                                        // queued "Customer Modify" events with IDs A, B and
                                                        // C give requestIDList [A, B, C] and ownerIDList
                                                        // [null, null, null]. Reading stops at unparsable
                                                        // XML or at a DataEvent that differs, which stays
                                                        // queued.
                                                        requestsQueue.Dequeue();
                                                        while (requestsQueue.Count > 0)
                                                        {
                                                            request = requestsQueue.Peek();
                                                            DataTemp = request as string;
                                                            try
                                                            {
                                                                doc.LoadXml(DataTemp);
                                                            }
                                                            catch (XmlException)
                                                            {
                                                                break;
                                                            }

                                                            // Extract session message Id and related accumulated ownerIDs.
                                                            dataEventNodes = doc.GetElementsByTagName("QBXMLEvents");
                                                            if ((dataEventNodes != null) &&
                                                                (dataEventNodes.Count > 0) &&
                                                                (dataEventNodes[0].ChildNodes != null) &&
                                                                (dataEventNodes[0].ChildNodes.Count > 0))
                                                            {
                                                                // Get items.
                                                                dataEventNode = dataEventNodes[0].ChildNodes[0];
                                                                if (dataEventNode.Name == "DataEvent")
                                                                {
                                                                    nextDataForNode = dataEventNode.ChildNodes[2];

                                                                    if ((nextDataForNode.Name == dataForNode.Name) && (dataForNode.ChildNodes[0].InnerText == nextDataForNode.ChildNodes[0].InnerText)
                                                                        && (dataForNode.ChildNodes[1].InnerText == nextDataForNode.ChildNodes[1].InnerText))
                                                                    {
                                                                        requestIDList.Add(nextDataForNode.ChildNodes[2].InnerText);
                                                                        ownerIDList.Add(null);
                                                                        requestsQueue.Dequeue();
                                                                        continue;
                                                                    }
                                                                }

                                                                // Item from other data event is found. Break processing.
                                                                fChange = false;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    catch (System.InvalidOperationException)
                                                    {
                                                        // Queue size changed during execution
                                                    }
#endregion

                                                    // Load inventory sites.
                                                    loadInventorySites();

                                                    // Retrive entities from QBook.
                                                    entities = qbEngine.getEntities(dataForNode.ChildNodes[0].InnerText, requestIDList, ownerIDList, dataForNode.ChildNodes[1].InnerText, true);
                                                    
                                                    // Only a non-empty result opens a transaction.
                                                    // Inside it the code records the download start
                                                    // time, stores the entities, adds missing
                                                    // unit-of-measure sets, and commits.
                                                    if ((entities != null) && (entities.Length > 0))
                                                    {

                                                        // Save data to DB.
                                                        dbWrapper.beginTransaction();

                                                        // Save start transfer time of each transfer.
                                                        QbServerTime = DateTime.Now;
                                                        dbWrapper.setRequestTimestamp("download", "start", QbServerTime);

                                                        // The last entity's modification time becomes the
                                                        // finish timestamp written once the queue drains.
                                                        currDate = entities[entities.Length - 1].timeModified;

                                                        // Add item to DB.
                                                        dbWrapper.populateItemsToDb(entities);

                                                        // Lookup for missed UOMs set.
                                                        // Need to download UOM belongs to current transaction.
                                                        lstEditSequences = new ArrayList();
                                                        // getMissedUnitOfMeasureSetsFromTransaction is
                                                        // queried for five transaction kinds, and the
                                                        // results are merged into one list. Any sets it
                                                        // returns are fetched from QuickBooks and stored
                                                        // within the same transaction, so those transactions
                                                        // can resolve their units.
                                                        missedUOM = dbWrapper.getMissedUnitOfMeasureSetsFromTransaction("SalesOrder");
                                                        missedUOM.AddRange(dbWrapper.getMissedUnitOfMeasureSetsFromTransaction("CreditMemo"));
                                                        missedUOM.AddRange(dbWrapper.getMissedUnitOfMeasureSetsFromTransaction("Invoice"));
                                                        missedUOM.AddRange(dbWrapper.getMissedUnitOfMeasureSetsFromTransaction("PurchaseOrder"));
                                                        missedUOM.AddRange(dbWrapper.getMissedUnitOfMeasureSetsFromTransaction("Receipt"));
                                                        if (missedUOM != null && missedUOM.Count > 0)
                                                        {
                                                            // lstEditSequences is an empty list passed in the
                                                            // owner-ID position.
                                                            md = qbEngine.getEntities("UnitOfMeasureSet", missedUOM, lstEditSequences, "Modify", true);
                                                            dbWrapper.populateItemsToDb(md);
                                                        }

                                                        // Commit data changes.
                                                        dbWrapper.commitTransaction();

                                                        // Clear entities.
                                                        entities = null;
                                                    }
                                                    // Set even when QuickBooks returned no entities, so
                                                    // the finish timestamp is still written once the
                                                    // queue drains.
                                                    isDataChanged = true;
                                                }
                                                else
                                                {
                                                    isAbleToConnectToQB = false;
                                                }

                                                // Disconnecting and releasing qbClosingSemaphore
                                                // here gives back the semaphore taken before the
                                                // connection check, on both the success and failure
                                                // paths.
                                                qbEngine.disconnect();
                                                qbClosingSemaphore.Release(1);
                                            }
                                            else if (dataEventNode.Name == "UIEvent")
                                            {
                                                // Remove processed request from queue.
                                                requestsQueue.Dequeue();

                                                // Check is opened file was request file.
                                                if (dataEventNode.ChildNodes[2].ChildNodes[0].InnerText == "Open")
                                                {
                                                    // ChildNodes[0] of a UIEvent is the opened company
                                                    // file, and it is compared with the configured path
                                                    // ignoring case. A match sets isQBFileOpened and
                                                    // starts recovery through SetRecoveryState("Open").
                                                    // A mismatch logs a warning naming both files.
                                                    string loadedFName = dataEventNode.ChildNodes[0].InnerText;

                                                    // string compare ignoring case
                                                    if (!loadedFName.Equals(qbEngine.QBFileName, StringComparison.InvariantCultureIgnoreCase))
                                                    {
                                                        logMessage(getWrongCompanyFileOpenedMessage(loadedFName), SeverityStatus.STS_WARNING);
                                                        isQBFileOpened = false;

                                                    }
                                                    else
                                                    {
                                                        isQBFileOpened = true;

                                                        // Do a recovery.
                                                        SetRecoveryState("Open");

                                                        try
                                                        {
                                                            // Releases qbClosingSemaphore after a matching file
                                                            // opens. A SemaphoreFullException only means the
                                                            // count was already at its maximum.
                                                            qbClosingSemaphore.Release(1);
                                                        }
                                                        catch (SemaphoreFullException)
                                                        {

                                                        }
                                                    }
                                                }
                                            }
                                            else if (dataEventNode.Name == "UIExtensionEvent")
                                            {
                                                // UI extension events are removed without any
                                                // action.
                                                requestsQueue.Dequeue();
                                            }
                                            else
                                            {
                                                // Any other event type under QBXMLEvents is removed
                                                // unprocessed.
                                                requestsQueue.Dequeue();
                                            }
                                        }
                                        else
                                        {
                                            // XML without an event under QBXMLEvents is removed.
                                            requestsQueue.Dequeue();
                                        }
                                    }
#endregion
                                }
                                else
                                {
                                    // Event requests are removed unprocessed while Module1.bi is
                                    // false, because no company file is known to match them
                                    // against.
                                    requestsQueue.Dequeue();
                                }

                                // Release lock.
                                unitsSemaphore.Release(1);
                            }
#endregion

                        } // while ((bInterruptRequestsProcessing == false) &&			(isAbleToConnectToQB == true) && ((requestsQueue.Count > 0) || isDataRecoveryCompleted == false))
                        // Make one more iteration.

                    }
                    catch (System.InvalidOperationException)
                    {
                        // Queue size changed during execution
                        // Safe exit not requred, will be done on next operation.
                        try
                        {
                            // Ends the inner loop on an InvalidOperationException. The release is
                            // guarded because unitsSemaphore may not be held when the exception is
                            // thrown.
                            unitsSemaphore.Release(1);
                        }
                        catch (System.Threading.SemaphoreFullException)
                        {

                        }
                    }
                    catch (System.Exception e)
                    {
                        // Any other failure removes the head request, so it cannot fail again on
                        // every pass. The code then logs the error, rolls back an open transaction
                        // and releases both semaphores, ignoring failures from each step.
                        eERR = e;
                        // Remove processed request from queue.
                        try
                        {
                            requestsQueue.Dequeue();
                        }
                        catch (System.Exception)
                        {

                        }
                        logException(eERR);
                        try
                        {
                            // Do proper DB transaction handling
                            dbWrapper.rollbackTransaction();
                        }
                        catch (System.Exception)
                        {

                        }
                        // Release closing mutex.
                        try
                        {
                            qbClosingSemaphore.Release(1);
                        }
                        catch (System.Threading.SemaphoreFullException)
                        {

                        }
                        // Release mutex.
                        try
                        {
                            unitsSemaphore.Release(1);
                        }
                        catch (System.Threading.SemaphoreFullException)
                        {

                        }
                    }
#endregion

                    // Do proper DB transaction handling
                    // To make sure transaction is finished
                    try
                    {
                        // Makes sure no QuickBooks session stays open between outer passes,
                        // whatever path left the inner loop.
                        if (qbEngine != null)
                        {
                            try
                            {
                                qbEngine.disconnect();
                            }
                            catch (System.Exception)
                            {

                            }
                        }
                        // This runs only when the queue is empty or QuickBooks was unreachable.
                        // The finish timestamp is written only if recovery completed and data
                        // changed in this pass.
                        if (requestsQueue.Count == 0 || isAbleToConnectToQB == false)
                        {
                            try
                            {
                                if ((isDataRecoveryCompleted == true) && (isDataChanged == true))
                                {
                                    dbWrapper.beginTransaction();
                                    dbWrapper.setRequestTimestamp("download", "finish", currDate);
                                    dbWrapper.commitTransaction();
                                }
                            }
                            catch (System.Exception)
                            {

                            }

                            // If there is nothing to do, then wait for more requests.
                            // Wait for queue access.
                            if (bInterruptRequestsProcessing == false)
                            {
                                // Blocks without a timeout until a producer, or a License request,
                                // releases workingSemaphore.
                                workingSemaphore.WaitOne(-1, false);
                            }
                        }

                    }
                    catch (System.Threading.ThreadInterruptedException)
                    {
                        logMessage("Thread Interrupted");
                    }

                } // try : 
                catch (ThreadAbortException)
                {
                    // ResetAbort cancels the abort so that break can reach the shutdown code after
                    // the loop.
                    Thread.ResetAbort();
                    break;
                }
                catch (System.Exception e)
                {
                    // Failures outside the inner loop are logged and the outer loop continues.
                    // Both semaphores are released first, with SemaphoreFullException ignored when
                    // a count was already at its maximum.
                    eERR = e;
                    try
                    {
                        unitsSemaphore.Release(1);
                    }
                    catch (SemaphoreFullException)
                    {

                    }
                    try
                    {
                        qbClosingSemaphore.Release(1);
                    }
                    catch (System.Threading.SemaphoreFullException)
                    {

                    }
                    logException(eERR);
                }
            }
            // while
            // Do proper DB transaction handling
            if (qbEngine != null)
            {
                // The shutdown steps run in order: close QuickBooks, roll back any open
                // transaction, close the database connection, then hand multi-user mode to
                // SetRecoveryState.
                try
                {
                    qbEngine.disconnect();
                }
                catch (System.Exception)
                {

                }
            }
            if (dbWrapper != null)
            {
                try
                {
                    // Rolling back before closeConnection ensures nothing half-written from an
                    // interrupted download is committed.
                    dbWrapper.rollbackTransaction();
                }
                catch (System.Exception)
                {

                }
                CDBInteraction.closeConnection();
            }
            if (instance.bIsMultiUserMode)
            {
                // Asks SetRecoveryState to return QuickBooks to single-user mode before the
                // service stops.
                instance.SetRecoveryState("StopQbMultiUser");// Close QB and switch QB to single user mode.
            }
            // Log session end
            logMessage("QuickBooks synchronization service is stopped.", SeverityStatus.STS_INFORMATION);

            // Release working mutex.
            try
            {
                // Both semaphores are released as the service stops. SemaphoreFullException is
                // ignored when a semaphore was not held, and exitSemaphore is released last.
                unitsSemaphore.Release(1);
            }
            catch (System.Threading.SemaphoreFullException)
            {

            }
            // Release closing mutex.
            try
            {
                qbClosingSemaphore.Release(1);
            }
            catch (System.Threading.SemaphoreFullException)
            {

            }

            // Release the mutex.
            exitSemaphore.Release(1);
        }

        public void showBarcodesList()
        {
            MessageBox.Show("BARCODES LIST", "Barcodes123");
        }

        public void showCountingSessions()
        {
            MessageBox.Show("showCountingSessions", "showCountingSessions123");
        }

        public void showHandheldUserManager()
        {
            MessageBox.Show("showHandheldUserManager", "showHandheldUserManager123");
        }

        /// <summary>
        /// Method provides possibility to add new logger.
        /// </summary>
        /// <param name="evtLog">Log instance reference.</param>
        public void addEventLogger(object evtLog)
        {
            int i;
            String o = null;

            // A null argument is ignored, and string arguments are never stored. Duplicates are
            // detected by comparing ToString results, and an object whose ToString throws is
            // treated as not matching.
            if (evtLog != null)
            {
                o = evtLog as string;

                for (i = 0; i < eventLoggersList.Count; i += 1)
                {
                    try
                    {
                        if (eventLoggersList[i].ToString() == evtLog.ToString())
                        {
                            return;
                        }
                    }
                    catch (System.Exception)
                    {

                    }
                }
                // Only non-string objects that matched no existing entry reach the list.
                if (o == null)
                {
                    eventLoggersList.Add(evtLog);
                }
            }
        }

        /// <summary>
        /// Use embedded setting.
        /// </summary>
        /// <param name="obj">Address or null</param>
        public void ConnectToEventLogger(string obj)
        {
            Exception eERR = null;
            try
            {
                if (logger == null)
                {
                    // Activator.GetObject only builds a remoting proxy, so a dead endpoint shows
                    // up at the first LogMessage call. That failure gets one more attempt with a
                    // new proxy. A second failure falls to the outer catch, which logs it, shows
                    // it in a message box and reports the failed connection. The message is sent
                    // with severity -1.
                    logger = Activator.GetObject(typeof(Galbevex.IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as Galbevex.IEvtLogInterface;
                }
                try
                {
                    DateTime dt = DateTime.Now;
                    logger.LogMessage(obj, dt, -1);
                }
                catch (System.Exception)
                {
                    // Retry in case of failure
                    logger = Activator.GetObject(typeof(Galbevex.IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as Galbevex.IEvtLogInterface;
                    DateTime dt = DateTime.Now;
                    logger.LogMessage(obj, dt, -1);
                }
            }
            catch (System.Exception e)
            {
                eERR = e;
                logException(eERR);
                MessageBox.Show(eERR.Message);
                DateTime dt = DateTime.Now;
                // The failure note is stamped with the time in year-month-day hour:minute:second
                // form.
                logMessage("E. " + dt.ToString("yyyy-MM-dd HH:mm:ss") + ": Didn't connect to TorteNia Event Logger Service. Please restart the TorteNia System Monitor.");
            }
        }

        /// <summary>
        /// Method provides logger removal.
        /// </summary>
        /// <param name="evtLog">Log instance reference.</param>
        public void removeEventLogger(object evtLog)
        {
            string o = null;

            if (evtLog != null)
            {
                o = evtLog as string;
                if (o == null)
                {
                    // As in addEventLogger, strings are ignored and only objects are removed.
                    // Removing an object not in the list changes nothing.
                    eventLoggersList.Remove(evtLog);
                }
            }
        }

        /// <summary>
        /// Message logging.
        /// </summary>
        /// <param name="message">Message.</param>
        public void logMessage(EventLogger.CLogMessage message)
        {
            if (logger == null)
            {
                // The proxy is created once and reused for later messages.
                logger = Activator.GetObject(typeof(Galbevex.IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as Galbevex.IEvtLogInterface;
            }
            // Wait for logger access.
            loggingSemaphore.WaitOne();

            // loggingSemaphore lets one message be sent at a time. A failed send is dropped
            // silently, and prevMessage changes only when the send succeeds.
            try
            {
                logger.LogMessage(message.message, message.date, (int)message.severity);

                prevMessage = message;
            }
            catch (System.Exception)
            {

            }

            // The release comes after the try and catch, so a failed send cannot leave
            // loggingSemaphore held.
            loggingSemaphore.Release(1);
        }

        /// <summary>
        /// Message logging.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="sts">Message severity status.</param>
        public void logMessage(string message, int sts)
        {
            DateTime dt = DateTime.Now;
            // The integer is cast straight to SeverityStatus, so callers must pass a value defined
            // in that enum.
            logMessage(new CLogMessage(message, dt, (SeverityStatus)sts));
        }

        /// <summary>
        /// Message logging.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="sts">Message severity status.</param>
        public void logMessage(string message, SeverityStatus sts)
        {
            DateTime dt = DateTime.Now;
            logMessage(new CLogMessage(message, dt, sts));
        }


        /// <summary>
        /// Message logging.
        /// </summary>
        /// <param name="message">Message.</param>
        public void logMessage(string message)
        {
            DateTime dt = DateTime.Now;
            // Messages without a severity are sent as STS_NONE.
            logMessage(new CLogMessage(message, dt, SeverityStatus.STS_NONE));
        }

        public string getWrongCompanyFileOpenedMessage(string wrongFileName)
        {
            // The text names both the opened file and the configured company file from qbEngine.
            string message =
                "Opened company file: " + wrongFileName + " is not configured to be used with the TorteNia system.\n" +
                "Please open " + qbEngine.QBFileName + " file to use TorteNia.";

            return message;
        }
        #endregion
        #region private stuff

        /// <summary>
        /// Read current functionality form registry key.
        /// </summary>
        /// <param name="sFunc">Out. Actual "functionality" setting of TorteNia on current PC.</param>
        /// <param name="sVer">Out. Actual "version type" of TorteNia on current PC.</param>
        /// <returns>Result code: for example flag if registry read success.</returns>
        public short getFunctionality(ref string sFunc, ref string sVer)
        {
            // Exception if occurred during reading registry key.
            Exception eERR = null;

            // Result code.
            short ret = -4;
            // ret stays -4 if creating or opening the license object throws, and both outputs stay
            // null. The caller then sees -4 and null values.
            int iDays = -1;

            sFunc = null;
            sVer = null;

            CLicense lic = null;
            try
            {
                lic = new CLicense();
                ret = lic.openLicenseFile();

                // Print message if not a success.
                switch (ret)
                {
                    case 1:
                        // success
                        sFunc = lic.getParam("Functionality").Trim().ToUpper();
                        sVer = getInstallVersionType();
                        break;
                    case -1:
                        // Try get info from Windows registry
                        sVer = getInstallVersionType();
                        // With code -1 the registry values are used, but only the exact pairs ML
                        // or SL with INV, SAL or VER are accepted; anything else clears both
                        // outputs. For example, a registry VersionType of "ml " is normalized to
                        // "ML" by getInstallVersionType.
                        sFunc = getInstallFunctionality();
                        if (string.IsNullOrEmpty(sVer) || string.IsNullOrEmpty(sFunc))
                        {
                            sFunc = null;
                            sVer = null;
                            logMessage("Unknown TorteNia installation type.", SeverityStatus.STS_ERROR);
                        }
                        else
                        {
                            if (((sVer != "ML") && (sVer != "SL"))
                                || ((sFunc != "INV") && (sFunc != "SAL") && (sFunc != "VER")))
                            {
                                sFunc = null;
                                sVer = null;
                                logMessage("Unknown TorteNia installation type.", SeverityStatus.STS_ERROR);
                            }
                        }
                        // Find Evaluation state from hardware data
                        iDays = CDeviceManager.GetEvaluationDays();
                        // An evaluation count of 0 clears both outputs even when the registry
                        // values are valid.
                        if (0 == iDays) // evaluation period expired
                        {
                            sFunc = null;
                            sVer = null;
                        }
                        break;
                    default:
                        // Any other open result leaves both outputs null but is still returned as
                        // the result code.
                        sFunc = null;
                        sVer = null;
                        break;
                }

                // Close license file.
                lic.closeLicenseFile();
            }
            catch (System.Exception e)
            {
                eERR = e;
                // Log an error description
                logException(eERR);
            }
            return (ret);
        }

        /// <summary>
        /// Define days to close date for application.
        /// </summary>
        /// <returns>as is</returns>
        public int getRemainingDays()
        {
            // Returns -1 when the license cannot be read or the read throws. Otherwise it returns
            // a day count for the trial, the expiry or the evaluation period.
            int idays = -1;
            CLicense lic = null;
            DateTime dt;
            string sLicenseType = null;
            short isSuccess;
            Exception eERR = null;
            dt = DateTime.Now;
            try
            {
                lic = new CLicense();
                isSuccess = lic.openLicenseFile();

                // Print message if not a success.
                switch (isSuccess)
                {
                    case 1:
                        // success
                        dt = DateTime.FromBinary(Convert.ToInt64(lic.getParam("ExpirationDate").Trim()));
                        sLicenseType = lic.getParam("LicenceType").Trim();
                        if (sLicenseType == "P")
                        {
                            // A P license reports a flat 100 days whatever its expiration date.
                            idays = 100;//real  license
                        }
                        else
                        {
                            if (sLicenseType == "T")
                            {
                                if (dt > DateTime.Today)
                                {
                                    // A T license counts whole days from today's midnight. For
                                    // example, an expiry 3 days and 6 hours after today's midnight
                                    // gives 3, and an expiry at or before today gives 0.
                                    idays = (dt - DateTime.Today).Days;//trial license
                                }
                                else
                                {
                                    idays = 0; //PC expired
                                }
                            }
                            else
                            {
                                // Any license type other than P or T counts as expired.
                                idays = 0;
                            }
                        }
                        break;
                    case -1:
                        // Find Evaluation state from hardware data
                        idays = CDeviceManager.GetEvaluationDays();
                        // With code -1, the evaluation days come from
                        // CDeviceManager.GetEvaluationDays. A value of -1 from it becomes a 30-day
                        // trial.
                        if (idays == -1) // No key defined
                        {
                            // Make default trial - 30 days
                            idays = 30;
                        }
                        break;
                    default:
                        // Other open results are reported as a corrupted license.
                        idays = -1;
                        break;
                }

                // Close license file.
                lic.closeLicenseFile();
            }
            catch (System.Exception e)
            {
                eERR = e;
                // Log an error description
                logException(eERR);
            }
            return (idays);
        }


        /// <summary>
        /// Read data from config database table
        /// </summary>
        /// <param name="configName">Optional query name</param>
        /// <returns>Config point value as string</returns>
        public string getConfigPoint(string configName)
        {
            string ret;
            if (dbWrapper != null) // Check after disconnecting
            {
                ret = dbWrapper.getConfigPoint(configName);
            }
            else
            {
                // Without a connection the caller gets the text "false" rather than null.
                ret = "false";
            }
            return (ret);
        }
        #endregion


        /// <summary>
        /// Retrive "version type" of TorteNia installed on the current PC.
        /// </summary>
        /// <returns>"ML" or "SL"</returns>
        public static string getInstallVersionType()
        {
            string ret = null;
            RegistryKey key = null;

            ret = null;
            try
            {
                // Both install values are read from the TorteNia entry under the HKLM uninstall
                // key.
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\TorteNia");
                if (key != null)
                {
                    // A missing or non-string value makes the Trim call throw, and the catch turns
                    // that into a null result. The same happens when the key cannot be opened.
                    ret = key.GetValue("VersionType") as string;

                    // Trim string and convert it to upper case.
                    ret = ret.Trim().ToUpper();

                    key.Close();
                }
            }
            catch (System.Exception)
            {

            }

            // Validate.
            if (false == string.IsNullOrEmpty(ret))
            {
                // Only ML or SL survive. Any other non-empty text becomes null.
                if ((ret != "ML") && (ret != "SL"))
                {
                    ret = null;
                }
            }

            return (ret);
        }

        /// <summary>
        /// Retrive "functionality" of TorteNia installed on the current PC.
        /// </summary>
        /// <returns>"INV", "VER" or "SAL".</returns>
        public static string getInstallFunctionality()
        {
            string ret = null;
            RegistryKey key = null;

            ret = null;
            try
            {
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\TorteNia");
                if (key != null)
                {
                    ret = key.GetValue("Functionality") as string;

                    // Trim string and convert it to upper case.
                    ret = ret.Trim().ToUpper();

                    key.Close();
                }
            }
            catch (System.Exception)
            {

            }

            // Validate.
            if (false == string.IsNullOrEmpty(ret))
            {
                // Only INV, VER or SAL survive. Any other non-empty text becomes null.
                if ((ret != "INV") && (ret != "VER") && (ret != "SAL"))
                {
                    ret = null;
                }
            }

            return (ret);
        }

        public string getTorteNiaTableName(string txnQBName)
        {
            string ret = null;//condition? expr1: expr2

            // Three receipt-type transactions share InventoryReceipt, and both credit card
            // transactions share CreditCard. SalesReceipt becomes Receipt and ReceivePayment
            // becomes Payment. Any other name is returned unchanged; for example, Invoice maps to
            // Invoice.
            ret = (txnQBName == "ItemReceipt" || txnQBName == "Bill" || txnQBName == "VendorCredit")
                   ? "InventoryReceipt"
                   : (txnQBName == "CreditCardCharge" || txnQBName == "CreditCardCredit")
                     ? "CreditCard"
                     : txnQBName == "SalesReceipt"
                       ? "Receipt"
                       : txnQBName == "ReceivePayment"
                         ? "Payment"
                         : txnQBName;
            return ret;
        }
    };
