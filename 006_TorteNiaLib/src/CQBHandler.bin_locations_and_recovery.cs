/*
 * Pushes bin locations (QuickBooks inventory sites) from the local database to QuickBooks, and
 * runs the recovery that downloads QuickBooks changes into the database before pending local data
 * is uploaded. The add and modify methods select Bin rows with QBLoaded = 'N' and build one qbXML
 * request per row. Each request is sent through qbEngine, and on success the returned ListID and
 * EditSequence are written back, which marks the row as loaded. processRecover holds
 * qbClosingSemaphore and runs the download inside one database transaction that commits only when
 * recovery succeeds; its start time comes from the stored download and recovery timestamps.
 * SetRecoveryState is driven by event strings and creates, retunes or stops a System.Timers.Timer
 * whose ticks call processRecover again in multi-user mode.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Text;
using System.Collections;
using System.Data;
using System.Threading;
using System.IO;
using System.Timers;
using Interop.QBFC12;
using System.Runtime.InteropServices;
using DataEntities;
using System.Globalization;
using System.Collections;
using SYMENIARmtComp;
using EventLogger;
using Galbevex.QBInteraction;
using Galbevex.Visual;



//Класс, обрабатывающий все сообщения от QuickBooks
//и кладущий сообщения с данными в БД
public partial class CQBHandler : IDisposable
{
    /// <summary>
    /// Sends one InventorySiteAddRq for each Bin row that has never reached QuickBooks, meaning
    /// QBLoaded is 'N' and there is no QBListID. A row that fails is only logged and keeps QBLoaded
    /// = 'N', so the next call selects it again. The method returns true on every path.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    private bool addBinLocation() {
        //
        //Add requested bin locations to QuickBooks
        //
        //Inputs:
        //  none
        //Return value:
        //  True:   commit - insert
        //  False:  error
        //
        StringBuilder sb = null;
        string fldVal, fldVal1;
        fldVal = null; fldVal1 = null;
        DataSet ds = null;
        XmlWriterSettings settings = null;
        IMsgSetResponse response = null;
        XmlNode responseNode;
        XmlDocument responseDoc = null;
        responseNode = null;
        bool rslt;
        string sql0 = null;
        XmlWriter x = null;
        DataRow row = null;

        // One builder is reused for every row and emptied at the top of each loop pass, so each
        // request holds exactly one site.
        sb = new StringBuilder();
        //Binsite
        ArrayList binSites = new ArrayList();
        sql0 = null; fldVal = null;
        // These criteria are the complement of updateBinLocation's query, which takes rows that
        // already have a QBListID, so any row goes to at most one of the two methods.
        sql0 = "SELECT \"Bin\".\"ListID\" as \"ListID\", "
            + "\"Bin\".\"Name\" as \"Name\", "
            + "\"Bin\".\"Description\" as \"Description\", "
            + "\"Bin\".\"isActive\" as \"isActive\", "
            + "\"Bin\".\"ParentSite\" as \"ParentSite\" "
            + "FROM \"Bin\" WHERE \"Bin\".\"QBLoaded\" = 'N' "
            + "and \"Bin\".\"QBListID\" is null ORDER BY \"Name\";";
        ds = dbWrapper.getDataSet(sql0);
        // A null DataSet or an empty first table skips all work, and the method still returns
        // true.
        if (null != ds && ds.Tables[0].Rows.Count > 0) {
            settings = new XmlWriterSettings();
            settings.NewLineOnAttributes = false;
            settings.Indent = true;
            settings.Encoding = Encoding.UTF8;
            for (int ii = 0; ii < ds.Tables[0].Rows.Count; ii++) {
                sb.Remove(0, sb.Length);
                row = ds.Tables[0].Rows[ii];
                // sql0 holds the local ListID here until the write-back statement is built from
                // it.
                sql0 = row["ListID"].ToString();
                x = XmlWriter.Create(sb, settings);
                x.WriteStartDocument();
                // The processing instruction is built from the static QBXMLVersion; for example, a
                // value of 13 gives version="13.0".
                x.WriteProcessingInstruction("qbxml", "version=\"" + QBXMLVersion + ".0\"");
                x.WriteStartElement("QBXML");
                x.WriteStartElement("QBXMLMsgsRq");
                // stopOnError makes QuickBooks stop at the first failing request; each message
                // carries only one request.
                x.WriteAttributeString("onError", "stopOnError");

                x.WriteStartElement("InventorySiteAddRq");
                x.WriteStartElement("InventorySiteAdd");
                fldVal = row["Name"].ToString();
                if (fldVal.Length > 0) x.WriteElementString("Name", cleanString(fldVal));
                else x.WriteElementString("Name", "");
                // Lowercasing turns a value such as "True" into the qbXML boolean form "true".
                x.WriteElementString("IsActive", row["isActive"].ToString().ToLower());
                // ParentSite holds the parent's QuickBooks ListID and is sent inside
                // ParentSiteRef; an empty value produces an empty ParentSiteRef element.
                fldVal = row["ParentSite"].ToString();
                if (fldVal.Length > 0) {
                    x.WriteStartElement("ParentSiteRef");
                    x.WriteElementString("ListID", fldVal);
                    x.WriteEndElement();
                }
                else x.WriteElementString("ParentSiteRef","");
                fldVal = row["Description"].ToString();
                // SiteDesc is written only when a description exists.
                if (fldVal.Length > 0) x.WriteElementString("SiteDesc", cleanString(fldVal));

                // Closes InventorySiteAdd. The IncludeRetElement entries belong to the request
                // itself and limit the reply to ListID and EditSequence, the only two values read
                // back below.
                x.WriteEndElement();
                x.WriteElementString("IncludeRetElement", "ListID");
                x.WriteElementString("IncludeRetElement", "EditSequence");

                // Closes InventorySiteAddRq, QBXMLMsgsRq and QBXML in that order.
                x.WriteEndElement();
                x.WriteEndElement();
                x.WriteEndElement();
                x.WriteEndDocument();
                x.Flush();
                x.Close();

                logMessage("Uploading bin location " + row["Name"].ToString(), SeverityStatus.Informational);
                // cleanXMLString turns "&amp;" back into "&" in the written XML before it is
                // handed to qbEngine.
                response = qbEngine.doRequestsFromXMLString(cleanXMLString(sb.ToString()), false);
                // A null response is treated as a connection or permission problem; the row stays
                // unloaded for a later retry.
                if (null == response) {
                    logMessage("Failed to upload bin location " + row["Name"].ToString()
                        + " to QuickBooks. Make sure TorteNia has permission to connect to company file.",
                        SeverityStatus.Warning);
                    continue;
                }
                else if (response.ResponseList.GetAt(0).StatusSeverity == "Error") {
                    logMessage("Failed to upload bin location " + row["Name"].ToString()
                        + ". " + response.ResponseList.GetAt(0).StatusMessage,
                        SeverityStatus.Error);
                    continue;
                }

                responseDoc = new XmlDocument();
                responseDoc.LoadXml(response.ToXMLString());
                binSites.Clear();

                // The wildcard step matches the response element that wraps InventorySiteRet,
                // whatever its name.
                responseNode = responseDoc.SelectSingleNode("/QBXML" + "/QBXMLMsgsRs" + "/" + "*" + "/" + "InventorySiteRet");
               
                // Quotes are doubled so each value fits inside a SQL literal. On the right-hand
                // side, sql0 still holds the local ListID from the start of the pass, so the old
                // value is read before the new statement replaces it.
                sql0 = "update \"Bin\" set \"QBListID\" = '" + responseNode.SelectSingleNode("ListID").InnerText.Replace("'", "''")
                    + "', \"QBLoaded\" = 'Y', \"EditSequence\" = '" + responseNode.SelectSingleNode("EditSequence").InnerText.Replace("'", "''")
                    + "' where \"ListID\" = '" + sql0.Replace("'", "''") + "'; ";

                binSites.Add(new CDirectSql(sql0));
                // Each row is written as soon as it succeeds, so earlier rows stay loaded even if
                // a later row fails.
                populateItemsToDb(binSites);

            }
        }
        rslt = true;
        return rslt;
    }
    //Call QB to update InventorySiteobjects.
    //Called after inventory site  is updated.
    [return: MarshalAs(UnmanagedType.U1)]
    private bool updateBinLocation(string workpoint)
    {
        // Sends an InventorySiteModRq for each locally changed Bin row that already has a
        // QuickBooks ListID, and resolves edit conflicts in favour of QuickBooks. workpoint is
        // used only to name the user in the conflict warning. The method returns true on every
        // path; failed rows stay QBLoaded = 'N' and are retried on the next call.
        StringBuilder sb = new StringBuilder();
        ArrayList itemsToDb = new ArrayList();
        string fldVal, fldVal1;
        string sql0 = null;
        XmlWriter x = null;
        DataRow row = null;
        fldVal = null;
        fldVal1 = null;

        //inform user the modification is due to conflict       
        string user = dbWrapper.execScalar("Select \"SystemUser\".\"Name\" " +
                     " from \"TransPrefix\" " +
                     " join \"WhoActive\" on \"WhoActive\".\"WorkPoint\" = \"TransPrefix\".\"WorkPointID\"" +
                     " join \"SystemUser\" on \"WhoActive\".\"SystemUser\" = \"SystemUser\".\"ListID\" " +
                     " where \"TransPrefix\".\"WorkPointID\" = '"+(workpoint ?? "").Replace("'", "''")+"';") as string;
        // The name comes from the user recorded as active at the given work point; a null
        // workpoint is queried as an empty string, and no match falls back to "unknown user".
        if (string.IsNullOrEmpty(user))
        {
            user = "unknown user";
        }



        //Binsite
        DataSet ds = null;
        sql0 = null; fldVal = null;
        // The query also fetches EditSequenceOnHandheld, which is compared with EditSequence below
        // to detect a concurrent change.
        sql0 = "SELECT \"Bin\".\"ListID\" as \"ListID\", "
            + "\"Bin\".\"QBListID\" as \"QBListID\", "
            + "\"Bin\".\"Name\" as \"Name\", "
            + "\"Bin\".\"Description\" as \"Description\", "
            + "\"Bin\".\"isActive\" as \"isActive\", "
            + "\"Bin\".\"ParentSite\" as \"ParentSite\", "
            + "\"Bin\".\"EditSequence\" as \"EditSequence\", "
            + "\"Bin\".\"EditSequenceOnHandheld\" as \"EditSequenceOnHandheld\" "
            + "FROM \"Bin\" WHERE \"Bin\".\"QBLoaded\" = 'N' "
            + "and \"Bin\".\"QBListID\" is not null ORDER BY \"Name\";";
        ds = dbWrapper.getDataSet(sql0);
        if (null != ds && ds.Tables[0].Rows.Count > 0)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.NewLineOnAttributes = false;
            settings.Indent = true;
            settings.Encoding = Encoding.UTF8;
            for (int ii = 0; ii < ds.Tables[0].Rows.Count; ii++)
            {
                sb.Remove(0, sb.Length);
                row = ds.Tables[0].Rows[ii];
                // As in addBinLocation, sql0 keeps the local ListID for the write-back statement.
                sql0 = row["ListID"].ToString();
                x = XmlWriter.Create(sb, settings);
                x.WriteStartDocument();
                x.WriteProcessingInstruction("qbxml", "version=\"" + QBXMLVersion + ".0\"");
                x.WriteStartElement("QBXML");
                x.WriteStartElement("QBXMLMsgsRq");
                x.WriteAttributeString("onError", "stopOnError");

                x.WriteStartElement("InventorySiteModRq");
                x.WriteStartElement("InventorySiteMod");

                // The Mod request identifies the site by its QuickBooks ListID, not by the local
                // ListID.
                fldVal = row["QBListID"].ToString();
                if (fldVal.Length > 0)
                {
                    x.WriteElementString("ListID", cleanString(fldVal));
                }
                else x.WriteElementString("ListID","");

                // A mismatch between the stored EditSequence and the one recorded for the handheld
                // edit is treated as a concurrent change in QuickBooks.
                if (row["EditSequence"].ToString() != row["EditSequenceOnHandheld"].ToString())
                {
                    //Purpose: to make Mod fail if the inventory site has been changed in QB.
                    //'1' is an invalid edit sequence, so QB will return an error id the
                    //inventory site has been changed in QB. Possible error status codes:
                    //error code 500 for Quickbooks 2009;
                    //or 3200 if QB discarded ModRq message and changed edit sequence of
                    //the inventory site by itself.
                    x.WriteElementString("EditSequence", "1");
                }
                else
                {
                    // When the two values match, the stored EditSequence is sent, so QuickBooks
                    // accepts the change only if the site has not changed there since that value
                    // was recorded.
                    fldVal = row["EditSequence"].ToString();
                    if (fldVal.Length > 0) x.WriteElementString("EditSequence", cleanString(fldVal));
                    else x.WriteElementString("EditSequence", "");
                }
                fldVal = row["Name"].ToString();
                if (fldVal.Length > 0) x.WriteElementString("Name", cleanString(fldVal));
                else x.WriteElementString("Name", "");
                x.WriteElementString("IsActive", row["isActive"].ToString().ToLower());
                fldVal = row["ParentSite"].ToString();
                if (fldVal.Length > 0)
                {
                    x.WriteStartElement("ParentSiteRef");
                    x.WriteElementString("ListID", fldVal);
                    x.WriteEndElement();
                }
                else x.WriteElementString("ParentSiteRef","");
                fldVal = row["Description"].ToString();
                if (fldVal.Length > 0) x.WriteElementString("SiteDesc", cleanString(fldVal));

                // Closes InventorySiteMod, InventorySiteModRq, QBXMLMsgsRq and QBXML. There is no
                // IncludeRetElement, so the full InventorySiteRet comes back, which the conflict
                // branch below needs.
                x.WriteEndElement();
                x.WriteEndElement();
                x.WriteEndElement();
                x.WriteEndElement();
                x.WriteEndDocument();
                x.Flush();
                x.Close();

                logMessage("Uploading bin location " + row["Name"].ToString(), SeverityStatus.Informational);
                IMsgSetResponse response = qbEngine.doRequestsFromXMLString(cleanXMLString(sb.ToString()), false);
                
                if (null == response)
                {
                    logMessage("Failed to upload bin location " + row["Name"].ToString() 
                        + " to QuickBooks. Make sure TorteNia has permission to connect to company file.",
                        SeverityStatus.Warning);
                    continue;
                }
                else if (response.ResponseList.GetAt(0).StatusSeverity == "Error" && response.ResponseList.GetAt(0).StatusCode != 3200)
                {
                    // Any error other than status 3200 is logged, and the row is left unloaded.
                    logMessage("Failed to upload bin location " + row["Name"].ToString()
                        + ". " + response.ResponseList.GetAt(0).StatusMessage,
                        SeverityStatus.Error);
                    continue;
                }

                // On status 3200, the QuickBooks data wins. The site data in the response is
                // stored through getInventorySitesFromQBResponse, and the row is marked loaded
                // with EditSequenceOnHandheld set equal to EditSequence, so the next comparison
                // matches again.
                if (response.ResponseList.GetAt(0).StatusCode == 3200)
                {
                    logMessage("Bin location " + row["Name"].ToString() + 
                               " was modified on a handheld and in QuickBooks. " +
                               "Changes done by "+
                               user + 
                               " on handheld are discarded.",
                        SeverityStatus.Warning);
                    itemsToDb.Clear();
                    itemsToDb.AddRange(qbEngine.getInventorySitesFromQBResponse(response, "Modify", false));
                    itemsToDb.Add(new CDirectSql("UPDATE Bin" + " SET QBLoaded = 'Y', "
                        + "EditSequenceOnHandheld = EditSequence WHERE ListID = '"+sql0.Replace("'", "''")
                        +"';"));
                    populateItemsToDb(itemsToDb);
                    continue;
                }

                // On success, the write-back is the same as in addBinLocation: the QuickBooks
                // ListID and the new EditSequence are stored, and the row is marked loaded.
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(response.ToXMLString());
                itemsToDb.Clear();
                XmlNode node;
                node = doc.SelectSingleNode("/QBXML" + "/QBXMLMsgsRs" + "/" + "*" + "/" + "InventorySiteRet");
                // sql0 on the right-hand side still holds the local ListID taken at the start of
                // the pass.
                sql0 = "update \"Bin\" set \"QBListID\" = '" + node.SelectSingleNode("ListID").InnerText.Replace("'", "''")
                    + "', \"QBLoaded\" = 'Y', \"EditSequence\" = '" + node.SelectSingleNode("EditSequence").InnerText.Replace("'", "''")
                    + "' where \"ListID\" = '" + sql0.Replace("'", "''") + "'; ";
                
                itemsToDb.Add(new CDirectSql(sql0));
                populateItemsToDb(itemsToDb);
            }
        }
        return true;
    }

    //Данный метод проверяет все таблицы сущностей QuickBooks
    //на наличие истекшего периода времени(периода не обновления) с последней загрузки приложения,
    //и выполняет загрузку сущностей за данный период
    [return: MarshalAs(UnmanagedType.U1)]
    private bool processRecover()
    {
        // Downloads QuickBooks changes from the stored timestamp up to shortly after now, inside
        // one database transaction, and then uploads local data through processUpload. It returns
        // isDataRecoveryCompleted, which is true only when the transaction committed or when there
        // was no window to download. qbClosingSemaphore is taken for the whole run and released on
        // both connection branches.
        ArrayList missedSetsList;
        // Without an open company file, the method returns false and changes no state.
        if (!CQBHandler.isQBFileOpened)
        {
            return false;
        }
        // The flag is cleared first, so every failure path below returns false and skips the
        // upload.
        isDataRecoveryCompleted = false;
        //Запоминаем время получения данных
        DateTime recoveryTimeElement = DateTime.Now;
        // This capture time becomes the start of the next window once recovery succeeds;
        // GetRecoveryTimeStamp then subtracts a ten-minute overlap from it.
        DateTime dwnldTimeElement = DateTime.Now;
        // Queued requests are discarded before a new download begins.
        requestsQueue.Clear();
        // On a time-out the semaphore is not held, so nothing is released.
        if (!(qbClosingSemaphore.WaitOne(20000, false)))
        {
            return false;
        }

        // These loads run on every successful connection, even when no recovery window is open.
        int checkConnection = qbEngine.checkConnection(false);
        logMessage("DEBUG: check conn: " + checkConnection, SeverityStatus.Informational);
       	if (checkConnection == (int)CQBInteraction.QB_RESULT_CODE.SUCESSS) {
            showDownloadProgress();
            loadCompanyPreferences();
            loadInventorySites();
            switchVersionFromSlToMl();
            loadUnits();
            loadPriceLevels();
            // The timestamp is read through the shared instance.
            DateTime recoveryTimeStamp = instance.GetRecoveryTimeStamp();

            // Only a timestamp earlier than the capture time opens a download window; otherwise
            // the run counts as complete with nothing to read.
            if (recoveryTimeStamp < dwnldTimeElement)
            {
                // A window that starts more than ten days back, for example fifteen days ago,
                // triggers a notice that reading will take a while.
                if (recoveryTimeStamp < DateTime.Now.AddDays(-10)) {
                    logMessage("Reading data from QuickBooks. Please keep QuickBooks opened.", 
                        SeverityStatus.Informational);
                }
                // In single-user mode, the stored procedure runs and commits in its own
                // transaction before the recovery transaction begins.
                if (!bIsMultiUserMode)
                {
                    dbWrapper.beginTransaction();
                    dbWrapper.execSqlCommand("call AdjustmentItemWithoutApproval();");
                    dbWrapper.commitTransaction();
                }
                // This transaction must end on every path below: by the commit after loading, or
                // by a rollback in either failure branch or in the catch blocks.
                dbWrapper.beginTransaction();
                try
                {
                    // A failure to record the start time is ignored, so recovery continues.
                    dbWrapper.setRequestTimestamp("download", "start", recoveryTimeStamp);
                }
                catch (Exception)
                {
                }
                logMessage("DEBUG: recover started", SeverityStatus.Informational);
                try
                {
                    // The window ends ten minutes after the capture time; a capture at 12:00
                    // requests changes up to 12:10.
                    DateTime recoveryTimeTo = dwnldTimeElement.AddMinutes(10);
                    if (qbEngine.recoverDataAndLoadToDb(recoveryTimeStamp, recoveryTimeTo))
                    {
                    	// Until now, data has been recovered without any exceptions.
                        instance.SetRecoveryTimeStamp(dwnldTimeElement);
                        bool committed = false;
                        try
                        {
                            // Very old timestamps, such as DateTime.MinValue, skip the
                            // unit-of-measure check.
                            if (recoveryTimeStamp > DateTime.Now.AddYears(-10))
                            {
                                missedSetsList = new ArrayList();
                                // Unit-of-measure sets that five transaction types reference but
                                // the database lacks are fetched from QuickBooks and stored in the
                                // same transaction.
                                missedSetsList = dbWrapper.getMissedUnitOfMeasureSetsFromTransaction("SalesOrder");
                                missedSetsList.AddRange(dbWrapper.getMissedUnitOfMeasureSetsFromTransaction("CreditMemo"));
                                missedSetsList.AddRange(dbWrapper.getMissedUnitOfMeasureSetsFromTransaction("Invoice"));
                                missedSetsList.AddRange(dbWrapper.getMissedUnitOfMeasureSetsFromTransaction("PurchaseOrder"));
                                missedSetsList.AddRange(dbWrapper.getMissedUnitOfMeasureSetsFromTransaction("Receipt"));

                                if (missedSetsList != null && missedSetsList.Count > 0)
                                {
                                    //Default type for request
                                    ArrayList itemsArray = new ArrayList();
                                    CDataEntity[] qbResponse = qbEngine.getEntities("UnitOfMeasureSet", missedSetsList,
                                                               itemsArray, "Modify", true);
                                    dbWrapper.populateItemsToDb(qbResponse);
                                }
                            }
                            dbWrapper.commitTransaction();
                            committed = true;
                            // The completion flag is set only after the commit, so processUpload
                            // runs only for committed data or an empty window.
                            isDataRecoveryCompleted = true;

                            // Mark that inventory assembly item lines are downloaded.
                            // if this config was not set before 
                            if (!Config.isInventoryAssemblyLinesAreDownloaded)
                            {
                                // The assembly-lines flag is written to Config once, and the
                                // cached Config value stops later writes.
                                dbWrapper.execScalar("INSERT INTO Config (name, value) ON EXISTING UPDATE "
                                    + " VALUES ('Inventory.Assembly.Lines.Are.Downloaded', 'true' ); ");
                                Config.isInventoryAssemblyLinesAreDownloaded = true;
                            }

                            logMessage("Data loading is completed.", SeverityStatus.Informational);

                            // On the first sync, the installation date is inserted with "on
                            // existing skip", so an earlier stored date is kept; the QuickBooks
                            // subscription is then made with the license data read by
                            // getFunctionality.
                            if (isFirstSync)
                            {
                                setTransactionStatus(DownloadProgress.Status.TransactionDataArrived);
                                dbWrapper.execScalar("Insert into \"Config\" (\"Name\", \"Value\") on existing skip values ('InstallationDate', '"
                                            + DateTime.Today.ToString("yyyy-MM-dd") + "')");
                                Config.InstallationDate = DateTime.Today;
                                isFirstSync = false;
                                string handheldDevLicense = null;
                                string licenseType = null;
                                getFunctionality(ref handheldDevLicense, ref licenseType);
                                qbEngine.subscribe2(handheldDevLicense, licenseType, false, Config.isQBInventorySitesEnabled);
                                logMessage("FIRSTSYNC: " + isFirstSync, SeverityStatus.Informational);
                            }
                        }
                        catch (Exception e)
                        {
                            // A failure before the commit rolls the recovery back and frees the transaction.
                            if (!committed)
                                dbWrapper.rollbackTransaction();
                            // An exception after the commit is only logged; the data stays
                            // committed, and isDataRecoveryCompleted may already be true.
                            logException(e);
                        }
                    }
                    else {
                        // When recoverDataAndLoadToDb reports failure, everything loaded in this
                        // run is discarded, and no upload follows.
                        dbWrapper.rollbackTransaction();
                    }
                }
                catch (Exception e)
                {
                    // An exception from the recovery call itself rolls back, marks transaction
                    // data as lost, and leaves the result false.
                    dbWrapper.rollbackTransaction();
                    setTransactionStatus(DownloadProgress.Status.TransactionDataLost);
                    logMessage("Failed to read data from QuickBooks.", SeverityStatus.Error);
                    logException(e);
                }
                // The progress window is closed after both success and failure.
                closeProgressWnd();
            }
            else
            {
                // With no window to read, the run counts as complete, so the upload still takes
                // place.
                isDataRecoveryCompleted = true;
            }
            // The upload receives the same start timestamp that the download used.
            if (isDataRecoveryCompleted) processUpload(recoveryTimeStamp);

            // A SemaphoreFullException from releasing beyond the semaphore's maximum count is
            // swallowed.
            try { qbClosingSemaphore.Release(1); }
            catch (System.Threading.SemaphoreFullException e1) { }
        }
        else
        {
            // The failure branch also releases the semaphore taken above before it records that
            // QuickBooks is unreachable.
            try { qbClosingSemaphore.Release(1); }
            catch (System.Threading.SemaphoreFullException e1) { }
            isAbleToConnectToQB = false;
            // Each listed connection code leaves the result false, as do the codes that are not
            // listed.
            switch (checkConnection)
            { 
                case (int)CQBInteraction.QB_RESULT_CODE.QUICKBOOKS_IS_ALREADY_RUNNING:
                    isDataRecoveryCompleted = false;
                    break;
                case (int)CQBInteraction.QB_RESULT_CODE.FILE_ALREADY_IN_USE_BY_ME:
                    isDataRecoveryCompleted = false;
                    break;
                case (int)CQBInteraction.QB_RESULT_CODE.FILE_ALREADY_IN_USE:
                    isDataRecoveryCompleted = false;
                    break;
            }
                // The connected flag is cleared for any result other than success.
                bIsConnectedToQB = false;
        }
        return isDataRecoveryCompleted;
    }

    /// <summary>
    /// Replaces each "&amp;amp;" with "&amp;", so "A &amp;amp; B" becomes "A &amp; B"; other
    /// entities such as "&amp;lt;" are left unchanged.
    /// </summary>
    private string cleanXMLString(string currentXMLStr)
    {
        //qbxml parser bags !
        string newXMLStr = currentXMLStr.Replace("&amp;", "&");
        return newXMLStr;
    }

    // Function checks if deleted vendor was suddenly restored in ML QB
    // with name different from it's original name. Do nothing if vendor
    // was not restored or was restored with the same name.
    // If vendor was restored with the same name - use it. Otherwise
    // there sould be no vendor name on handheld and log message about data inconsistency
    
    private string checkVendorBeforeItemReceipt(string ListId)
    {
        // Returns the ListID of the vendor to use for the given receipt, or the string "False"
        // when the receipt is not pending or its vendor is deleted and has no live namesake.
        string rslt = null, vendorFldVal1 = null, vendorFldVal3 = null, vendorFldVal2 = null;
        System.Globalization.NumberFormatInfo ni = null;
        DataRow row = null, row2 = null;
        DataSet qbDt = null, checkDs = null;
        ValueType waittime = null;
        string refStr = null;
        ni = new CultureInfo("en-US", false).NumberFormat;
        ni.NumberDecimalSeparator = ".";

        // Before the lookup, every receipt whose vendor differs from the vendor of its linked
        // purchase order is updated to that vendor; this covers all receipts, not only ListId.
        string sql0 = "Update InventoryReceipt " +
            " Set InventoryReceipt.Vendor = PurchaseOrder.Vendor " +
            " From InventoryReceiptLinkedPurchaseOrder " +
            " left join PurchaseOrder on PurchaseOrder.ListID = InventoryReceiptLinkedPurchaseOrder.PurchaseOrder " +
            " left join InventoryReceipt on InventoryReceipt.ListID = InventoryReceiptLinkedPurchaseOrder.InventoryReceipt " +
            " Where InventoryReceipt.Vendor <> PurchaseOrder.Vendor";

        // The update runs on its own, outside any transaction opened here.
        dbWrapper.execSqlCommand(sql0);

        // Only a receipt that is still unloaded and has no QBListID matches; any other receipt
        // falls through to "False".
        qbDt = dbWrapper.getDataSet("SELECT InventoryReceipt.ListID as ListID, "
            + "InventoryReceipt.Vendor as Vendor, Vendor.IsDeleted as VendorIsDeleted, "
            + "Vendor.Name as VendorName, "
            + "InventoryReceipt.InventoryReceiptDate as InventoryReceiptDate, "
            + "InventoryReceipt.RefNumber as RefNumber, "
            + "InventoryReceipt.\"Memo\" as \"Memo\" "
            + "FROM \"InventoryReceipt\" left outer join \"Vendor\" on InventoryReceipt.Vendor = Vendor.ListID "
            + "WHERE InventoryReceipt.QBLoaded = 'N' and InventoryReceipt.QBListID is null " +
            " and InventoryReceipt.ListID = '" + (ListId ?? "").Replace("'", "''") + "';");
        if (null != qbDt && qbDt.Tables[0].Rows.Count > 0)
        {
            row = qbDt.Tables[0].Rows[0];
            vendorFldVal2 = row["VendorIsDeleted"].ToString();
            // The deleted flag is compared as text. A missing vendor row from the outer join
            // yields "", which is not "False", so it takes the deleted path.
            if (vendorFldVal2 != "False")
            {
                //Need to check database for restored vendor with the same name
                vendorFldVal3 = row["VendorName"].ToString();
                logMessage("DEBUG: Old VendorName >> " + vendorFldVal3, 4);
                // Both sides are uppercased, so the name match ignores case; isnull counts a null
                // IsDeleted as not deleted.
                checkDs = dbWrapper.getDataSet("SELECT Vendor.ListID as ListID FROM Vendor WHERE Upper(Vendor.Name) = '"
                    + vendorFldVal3.ToUpper().Replace("'", "''") + "' and isnull(IsDeleted,0) <> 1 ;");
                if (null != checkDs && checkDs.Tables[0].Rows.Count > 0)
                {
                    // If several live vendors share the name, the first row returned is used.
                    row2 = checkDs.Tables[0].Rows[0];
                    vendorFldVal3 = row2["ListID"].ToString();
                    if (vendorFldVal3.Length>0)
                    {
                        //Restored vendor name is the same as original one
                        logMessage("DEBUG: New VendorID >> " + vendorFldVal3, 4);
                        rslt = vendorFldVal3;
                        return rslt;
                    }
                }
                //Vendor with the same name is freshly created - error.
                vendorFldVal3 = row["RefNumber"].ToString();
                if (vendorFldVal3.Length > 0) refStr = "Item Receipt #" + vendorFldVal3;
                else refStr = "Item Receipt no reference number";
                vendorFldVal1 = row["VendorName"].ToString();
                if (vendorFldVal1.Length > 0) vendorFldVal2 = vendorFldVal1;
                else vendorFldVal2 = "Unknown vendor";
                logMessage("Vendor: \"" + vendorFldVal2 + "\" for " + refStr + " has been deleted from QuickBooks user interface. "
                    + "Item Receipt cannot be uploaded until Vendor will be restored with it's original name.",
                    SeverityStatus.Warning); 
            }
            else
            {
                // A vendor that is not deleted is used as it is.
                rslt = row["Vendor"].ToString();
                return rslt;
            }
        }
        // "False" serves as the sentinel for both the not-found case and the
        // deleted-and-unrestored case.
        rslt = "False";
        return rslt;
    }

    private string getUnitOfMeasure(string currUom, string item, ref string uomSet, string refStr) 
    {
        //
        //Find item's current UOM
        //
        //Inputs:
        //currUoM - item's intended UOM
        //item - item ID
        //uomSet - item's Quarry UOM set
        //refStr - transaction description
        //Return value:
        //Item's curr UOM
        string uom = null;
        string rslt = null;
        rslt = "";
        // Returns "" for QuickBooks Pro, for an empty UOM, or for "NONE", without querying the
        // database.
        if (!CQBHandler.isQuickBooksPro && currUom.Length > 0 && currUom!="NONE")
        {
            // The database returns the UOM that is valid for the item and set, or "NONE" when the
            // set has been deleted.
            uom = dbWrapper.checkUnitOfMeasureForInventoryItem(item, uomSet, currUom);
            //warn user about wrong uom sets
            if (!string.IsNullOrEmpty(refStr) && uom != currUom)
            {
                // The warnings are logged only when refStr names a transaction and the UOM
                // actually changed.
                if (uom == "NONE")
                {
                    logMessage("U/M Set for some items in " + refStr + " has been deleted." +
                       " These items will be uploaded without U/M.", SeverityStatus.Warning);
                }
                else
                {
                    logMessage("U/M Set for some items in " + refStr + " has been changed." +
                        " These items will be uploaded in new base U/M.", SeverityStatus.Warning);
                }
            }
            // A "NONE" result leaves rslt as "", so the fallback below is not reached in that
            // case.
            if (uom != "NONE") rslt = dbWrapper.getUnitNameByID(uom);
            // If no unit name is found, the text before the first "(" is used; for example,
            // "Box(12)" gives "Box".
            if (null == rslt) rslt = uom.Substring(0, uom.IndexOf("("));
        }

        return rslt;
    }
    public string cleanString(string currentStr)
    {
        int ii;
        string temp1, temp2;
        
        System.Text.Encoding cp1l=null, utf8=null;
        byte[] temp3, temp3u;
        
        utf8=null; temp3u = null;
        temp2 = null;
        // The text is encoded with the system default code page and re-decoded as UTF-8, so
        // characters that code page cannot represent are replaced by that encoding's fallback.
        cp1l = System.Text.Encoding.GetEncoding(System.Text.Encoding.Default.CodePage);
        utf8 = System.Text.Encoding.UTF8;
        temp3 = cp1l.GetBytes(currentStr);
        temp3u = System.Text.Encoding.Convert(cp1l, utf8, temp3);
        temp1 = System.Text.Encoding.UTF8.GetString(temp3u);


        temp2 = "";
        // Each character is then mapped through replaceSpecialCharacter, and the results are
        // joined in order.
        for (ii = 0; ii < temp1.Length; ii++)
        {
            temp2 = temp2 + replaceSpecialCharacter(temp1[ii]);
        }
        return temp2;
    }
    //Подписка на сообщения Quick Books : после её окончания будет автоматически срабатывать функйия CqbHandler_OnNewResponseReceived
    [return: MarshalAs(UnmanagedType.U1)]
	public bool subscribe() {
		// The application name and two fixed identifiers are passed to qbEngine; unsubscribe must
		// use the same first identifier.
		bool rslt = qbEngine.subscribe("TorteNia", "{92461C33-1208-4710-9660-D0EFE3C298ED}", "{3FB4B4BF-D3B5-4434-AC27-EE818A893A3B}");//TorteNia Free - QB SDK 
		return rslt;
	}
    [return: MarshalAs(UnmanagedType.U1)]
	public bool unsubscribe() {
		// Uses the same identifier that was passed first to subscribe.
		bool rslt = qbEngine.unsubscribe("{92461C33-1208-4710-9660-D0EFE3C298ED}");//TorteNia Free - QB SDK
		return rslt;
	}
//	Подготовка подключения к базе данных Quick Books ={Подключение к QB }
	public void setQbFileName(string fileName, ENConnectionType connType) {
		// The connection type and file name are stored on qbEngine before any connection is made.
		qbEngine.ConnectionType = connType;//ConnectionType
		qbEngine.QBFileName = fileName;
	}
    public void setQBXMLVersion(int version, int versionMax)
    {
        // The values are static, so they affect every request built afterwards, including the
        // version in each processing instruction.
        CQBHandler.QBXMLVersion = version;
        CQBHandler.QBXMLVersionMAX = versionMax;
    }
    public void getQBXMLVersion()
    {
        string newValue;
        Exception e;
        newValue = null; e = null;
        // With no dbWrapper, the current version values are kept.
        if (null != dbWrapper)
        {
            try
            {
                // isnull replaces a null Value with '7'. A missing row yields null, int.Parse then
                // throws, and the exception is logged; in that case any value already parsed
                // stays.
                newValue = dbWrapper.execScalar("Select isnull(\"Value\",'7') from Config where \"Name\" = 'QBXMLVersion';") as string;
                QBXMLVersion = int.Parse(newValue);
                newValue = dbWrapper.execScalar("Select isnull(\"Value\",'7') from Config where \"Name\" = 'QBXMLVersionMAX';") as string;
                QBXMLVersionMAX = int.Parse(newValue);
            }
            catch (Exception e1) { e = e1; logException(e); }
        }
    }

	// Properties



    public int RecoveryPeriod
    {
        get
        {
            int period;
            string tmp;
            tmp = getConfigPoint("Transactions.Recovery.Period");
            if (!string.IsNullOrEmpty(tmp))
            {
                // The setting is read in hours and converted to milliseconds; for example, "2"
                // becomes 7200000. A value of "0" gives 0, which the timer logic treats as
                // disabled.
                period = System.Convert.ToInt32(tmp) * 3600000;
            }
            else
            {
                // An empty setting defaults to one hour.
                period = 3600000;
            }
            return period;
        }
    }

//----------------------------ТАЙМЕР -------------------------------------------------------------------


    public void ActivateRecoveryTimer()
    {
        // This runs on the thread started by StartTimer, adds the tick handler and starts the
        // timer; each call adds the handler once more.
        RecoveryTimer.Elapsed += new ElapsedEventHandler(instance.RecoveryTimerTicked);
        RecoveryTimer.Enabled = true;
    }

    //Func for QB Multi User and Timer


    public void setQBMultiUserMode()
    {
        Exception e = null;
        // Module1.bd caches the last written mode: 2 forces a write, and otherwise a write happens
        // only when the cache differs. For example, bd = 0 in multi-user mode writes 'true' and
        // sets bd to 1.
        if (2==Module1.bd || Module1.bd != (bIsMultiUserMode ? 1 : 0))
        {          
            if (null != dbWrapper)
            {
                try
                {
                    dbWrapper.beginTransaction();

                    bool x = bIsMultiUserMode;
                    // bool.ToString gives "True" or "False", which lower() stores as 'true' or
                    // 'false'.
                    dbWrapper.execSqlCommand("insert into \"Config\" (\"Value\", \"Name\") on existing update values (lower('"+x.ToString()
                        +"'), 'QB.MultiUser.Mode');");
                    dbWrapper.commitTransaction();
                    Module1.bd = bIsMultiUserMode ? 1 : 0;
                }
                catch (Exception e1) { e = e1; logException(e); }
            }
        }
    }

    /// <summary>
    /// On each tick, a lost connection or a period of 0 shuts multi-user recovery down through
    /// StopQbMultiUser; otherwise processRecover runs again.
    /// </summary>
    private void RecoveryTimerTicked(object sender, ElapsedEventArgs e)
    {
        /***********************************************************************/
        /** Multi-user mode  Timer  ticking                                               **/
        /***********************************************************************/
        if (qbEngine.checkConnection(true) != (int)CQBInteraction.QB_RESULT_CODE.SUCESSS || instance.RecoveryPeriod == 0)
        {
            SetRecoveryState("StopQbMultiUser");
            //The procRecover () was not called.        
            //It is posiible that the uploading to the QB was delayed.
            instance.isDataRecoveryCompleted = false;
        }
        else
        {
            recoveryMutex.WaitOne(0, false);
            processRecover();
            recoveryMutex.ReleaseMutex();
            // The interval is reloaded on every tick, so a changed period takes effect from the
            // next tick.
            instance.RecoveryTimer.Interval = instance.RecoveryPeriod;
        }
    }

    /// <summary>
    /// Picks the start of the next recovery window from the stored timestamps.
    /// </summary>
    private DateTime GetRecoveryTimeStamp()
    {
        DateTime timestamp;
        DateTime recoveryValue = instance.dbWrapper.getRequestTimestamp("recovery");
        DateTime downloadValue = instance.dbWrapper.getRequestTimestamp("download");
        // Without a recovery value, the download value is used as it is, with no overlap.
        if (recoveryValue == DateTime.MinValue)
        {
            timestamp = downloadValue;
        }
        else
        {
            // Otherwise the earlier of the two values minus ten minutes is used; recovery 12:00
            // with download 11:30 gives 11:20.
            if (recoveryValue > downloadValue)
            {
                timestamp = downloadValue.AddMinutes(-10);
            }
            else
            {
                timestamp = recoveryValue.AddMinutes(-10);
            }
        }
        return timestamp;
    }

    // Called at the end of transactions
    private void SetRecoveryTimeStamp(DateTime currentTime)
    {

        // The download finish time is always stored.
        dbWrapper.setRequestTimestamp("download", "finish", currentTime);
        // The recovery time is kept only in multi-user mode with a timer. Otherwise it is reset to
        // MinValue, so GetRecoveryTimeStamp falls back to the download value.
        if (instance.RecoveryTimer != null && bIsMultiUserMode)
        {
            dbWrapper.setRequestTimestamp("recovery", "finish", currentTime);
        }
        else
        {
            dbWrapper.setRequestTimestamp("recovery", "finish", DateTime.MinValue);
        }
    }


    // Recovery data
    //--------------------------------------
    // OnConnection = >Open state -> No timer!, but data revory
    // + StartTimer -> Timer created and stared !!!!!;
    // 
    private void SetRecoveryState(string Event)
    {
        // QB client is opened
        if (Event.Equals("Open"))
        {
            // "Open" runs one recovery at once and then moves to "Close" in single-user mode or
            // "StartTimer" in multi-user mode.
            qbEngine.checkConnection(true);
            // recovery data takes less time than checkfrequency.
            // conflicting transaction can be uploaded to SL.
            // check for termination of download data in case 
            // if download data has started where
            recoveryMutex.WaitOne(0, false);
            isDataRecoveryCompleted = processRecover();
            recoveryMutex.ReleaseMutex();
            // The flag is cleared again after the call.
            isDataRecoveryCompleted = false;

            // if not multi user mode don't check for new transactions in QB
            if (!bIsMultiUserMode)
            {
                SetRecoveryState("Close");
            }
            else
            {
                SetRecoveryState("StartTimer");
            }
        }
        //-------------------------------------
        else if (Event.Equals("StartTimer"))
        {
            // if multi user mode check for new transactions in QB
            if (bIsMultiUserMode)
            {
                // if not stop timer
                if (RecoveryPeriod != 0)
                {
                    // not make recovery in first time. instead create timer
                    // for later recovery
                    if (null == instance.RecoveryTimer)
                    {// Interval : here msec
                        // The first StartTimer only creates the timer and stamps the recovery time
                        // with the current time, so the first tick covers changes from now on
                        // rather than recovering at once.
                        instance.RecoveryTimer = new System.Timers.Timer(instance.RecoveryPeriod);
                        DateTime dateRecChanged = DateTime.Now;
                        instance.dbWrapper.setRequestTimestamp("recovery", "finish", dateRecChanged);
                      
                    }else
                    {
                        // An existing timer is restarted rather than rebuilt.
                        instance.RecoveryTimer.Start();
                    }

                    if (null == instance.timerThread)
                    {
                        // The thread only adds the tick handler and enables the timer; it is
                        // created once until "Close" clears it.
                        instance.timerThread = new Thread(new ThreadStart(instance.ActivateRecoveryTimer));
                        instance.timerThread.Start();
                    }
                }
                else
                {
                    // A period of 0 creates no timer and logs a warning instead.
                    instance.logMessage("The transaction recovery period is not set. " +
                    "It is recommended to set it in order to prevent data inconsistency. " +
                    "Click here to set the recovery period.", SeverityStatus.Warning);
                }
            }
        }

        //-------------------------------------
        else if (Event.Equals("Close"))
        {
            // "Close" acts only in multi-user mode when a timer thread exists: it aborts the
            // thread and disables and closes the timer.
            if (bIsMultiUserMode && instance.timerThread != null)
            {
                instance.timerThread.Abort();
                instance.RecoveryTimer.Enabled = false;
                instance.RecoveryTimer.Close();
                // A later StartTimer makes a new timer and activation thread.
                instance.RecoveryTimer = null;
                instance.timerThread = null;
            }
        }
        //-------------------------------------
        else if (Event.Equals("StopQbMultiUser"))
        {
            // QB is closed, but HF client is still connected to QB
            // call close state to disable timer on HF
            // but recovery data first. 
            if (bIsMultiUserMode)
            {
                // When QuickBooks closes in multi-user mode, one last recovery runs before the
                // timer is stopped and qbEngine disconnects.
                recoveryMutex.WaitOne(0, false);
                processRecover();
                recoveryMutex.ReleaseMutex();
            }
            SetRecoveryState("Close");
            qbEngine.disconnect();
        }
        else if (Event.Equals("ChangeRecoveryInterval"))
        {
            //  RecoveryTimer changed
            if (null != RecoveryTimer && RecoveryTimer.Enabled)
            {
                // With a running timer, a new period of 0 stops it, and any other value becomes
                // the new interval.
                if (RecoveryPeriod == 0)
                {
                    SetRecoveryState("Close");
                }
                else
                {
                    RecoveryTimer.Interval = RecoveryPeriod;
                }
            }
            else
            {
                // With no running timer, a non-zero period starts one.
                if (RecoveryPeriod != 0)
                {
                    SetRecoveryState("StartTimer");
                }
            }
        }
    }
}
