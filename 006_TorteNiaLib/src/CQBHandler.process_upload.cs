/*
 * These CQBHandler members move data between the local database, reached through dbWrapper, and
 * QuickBooks, reached through qbEngine. They load inventory sites and transfers, copy Config table
 * rows into the static Config settings, and run the upload pipeline. processUpload resets the
 * shared qbEngine.ItemIDs list and the Module1 modified flags. It then runs processInventoryUpload
 * followed by processSalesUpload, and only when both succeed asks qbEngine to refresh item
 * quantities between two timestamps. Each step wraps its work in dbWrapper transactions, and
 * transaction-order rows get one transaction each, so a failed receipt or adjustment is rolled
 * back without undoing the others.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Collections;
using System.Runtime.Remoting;
using System.Net.Sockets;
using DataEntities;

using Galbevex.Diagnostics.Logger;
using Galbevex.Diagnostics.Exceptions;

public partial class CQBHandler : IDisposable
{
    /// <summary>
    /// Returns false without touching the database when QBXMLVersion is below 10, when dbWrapper or
    /// qbEngine is null, or when Config.isQBInventorySitesEnabled is off.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool loadInventorySites()
    {
        bool success = false;

        if (QBXMLVersion < 10)
            return success;

        // check if we need to synchronize our InventorySite table
        if (null != dbWrapper && null != qbEngine)
        {
            if (!Config.isQBInventorySitesEnabled)
                return success;

            // The transaction opens only after every early return, so none of those exits leaves a
            // transaction open.
            dbWrapper.beginTransaction();

            // The stored "site" timestamp and the current time are both passed to
            // loadInventorySitesToDB. The "start" stamp is written inside the same transaction, so
            // a failed load rolls it back along with any loaded rows.
            DateTime lastSyncTime = dbWrapper.getRequestTimestamp("site");
            DateTime currentSyncTime = DateTime.Now;
            dbWrapper.setRequestTimestamp("site", "start", currentSyncTime);


            // The assignment inside the condition stores the load result in success. The "finish"
            // stamp is written and the transaction committed only when the load returned true.
            if ((success = qbEngine.loadInventorySitesToDB(lastSyncTime, currentSyncTime)))
            {
                dbWrapper.setRequestTimestamp("site", "finish", currentSyncTime);
                dbWrapper.commitTransaction();
            }
            else
                dbWrapper.rollbackTransaction();
        }
        return success;
    }

    /// <summary>
    /// Needs QBXMLVersion 11 or higher, both dbWrapper and qbEngine, and the inventory sites
    /// setting. The recovery timestamp is read from instance before any of these checks. Unlike
    /// loadInventorySites, no request timestamps are written, and success becomes true only after a
    /// commit.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool loadTransfer()
    {
        bool success = false;
        DateTime recoveryTime = instance.GetRecoveryTimeStamp();

        if (QBXMLVersion < 11)
            return success;

        if (null != dbWrapper && null != qbEngine)
        {
            if (!Config.isQBInventorySitesEnabled)
                return success;

            dbWrapper.beginTransaction();

            if (qbEngine.loadTransferToDB(recoveryTime))
            {
                dbWrapper.commitTransaction();
                success = true;
            }
            else
                dbWrapper.rollbackTransaction();
        }
        return success;
    }

    /// <summary>
    /// Passes each element's ToString() to the string overload, so duplicates within the list, or
    /// IDs already in qbEngine.ItemIDs, are added only once. A null or empty list does nothing.
    /// </summary>
    public void addItemIDs(ArrayList itemID)
    {
        if ((itemID != null) && (itemID.Count > 0))
            for (int i = 0; i < itemID.Count; i++)
                this.addItemIDs(itemID[i].ToString());
    }

    /// <summary>
    /// Adds the ID to the shared qbEngine.ItemIDs list unless it is already there; Contains is a
    /// linear scan of the ArrayList. processUpload replaces this list at its start and clears it at
    /// its end, so collected IDs last for one upload only.
    /// </summary>
    public void addItemIDs(string itemID)
    {
        if ((itemID != null) && !qbEngine.ItemIDs.Contains(itemID))
        {
            qbEngine.ItemIDs.Add(itemID);
        }
    }

    /// <summary>
    /// Acts only when the TorteNiaVersion config point is null, empty or exactly "SL"; any other
    /// value, including "ML", leaves everything unchanged.
    /// </summary>
    public void switchVersionFromSlToMl()
    {
        string versionType = null;

        versionType = this.getConfigPoint("TorteNiaVersion");
        if (String.IsNullOrEmpty(versionType) || versionType.Equals("SL"))
        {
            ArrayList sql = new ArrayList();
            sql.Add(new CDirectSql("update \"Config\" set \"Value\" = 'ML' where \"Name\" = 'TorteNiaVersion';"));
            Microsoft.Win32.RegistryKey key = null;
            Exception except = null;
            try
            {
                // Opens the key under HKEY_LOCAL_MACHINE for writing. If the key does not exist,
                // OpenSubKey returns null and the SetValue call throws; the catch block logs that.
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\TorteNia", true);
                key.SetValue("VersionType", "ML");
                key.Close();
            }
            catch (Exception exp)
            {
                except = exp;
                logException(except);
            }
            // The request is queued whether or not the registry write succeeded.
            EnqueueRequest("SwitchToMultiLocationMode");
        }
    }

    /// <summary>
    /// Recomputes each Inventory row's quantityonsalesorder from open sales order lines at the same
    /// item and LocationID. Lines are skipped if the header or line is manually closed, the header
    /// is deleted, or the line is fully invoiced. Example: a line of 10 with 4 invoiced adds 6,
    /// while a line of 5 with 5 invoiced is excluded. When no lines match, isnull yields 0.00. No
    /// transaction is opened here.
    /// </summary>
    public void correctQuantityValues()
    {
        string sqlcmd = null;
        sqlcmd =
            "update Inventory " +
            "set quantityonsalesorder = (select isnull(sum(quantity - invoicedquantity), 0.00) " +
            " from SalesOrder SO inner join SalesOrderItem SOI on (SO.ListID = SOI.salesOrder) " +
            " where SOI.InventoryItem = Inventory.InventoryItem and " +
            "     SO.LocationID = Inventory.LocationID and " +
            " isnull(SO.IsManuallyClosed, 0) <> 1  and " +
            " isnull(SOI.IsManuallyClosed, 0) <> 1 and " +
            " SO.IsDeleted <> 1 and " +
            " SOI.Quantity > isnull(SOI.InvoicedQuantity,0.00));";

        this.dbWrapper.execSqlCommand(sqlcmd);

        // Does the same for purchase orders, with receivedquantity in place of invoicedquantity,
        // and writes quantityonorder. The SO and SOI aliases here refer to the purchase order
        // tables.
        sqlcmd =
            "update Inventory " +
            "set quantityonorder = (select isnull(sum(quantity - receivedquantity), 0.00) " +
            " from PurchaseOrder SO inner join PurchaseOrderItem SOI on (SO.ListID = SOI.PurchaseOrder) " +
            " where SOI.InventoryItem = Inventory.InventoryItem and " +
            "     SO.LocationID = Inventory.LocationID and " +
            " isnull(SO.IsManuallyClosed, 0) <> 1  and " +
            " isnull(SOI.IsManuallyClosed, 0) <> 1 and " +
            " SO.IsDeleted <> 1 and " +
            " SOI.Quantity > isnull(SOI.ReceivedQuantity,0.00));";

        // The two updates are separate commands, so if this second one fails the first has already
        // run.
        this.dbWrapper.execSqlCommand(sqlcmd);

    }

    /// <summary>
    /// Returns false only when there is no dbWrapper; otherwise returns true even when the Config
    /// table has no rows. A setting whose row is absent keeps its previous value in Config.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool readConfigFromDB()
    {
        if (null == dbWrapper)
            return false;

        string propertyName = null;
        string propertyValue = null;

        DataSet ds = null;
        ds = dbWrapper.getDataSet("SELECT Name, Value, TimeCreated from Config;");
        if (null != ds && ds.Tables[0].Rows.Count > 0)
        {
            DataRow row = null;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                row = ds.Tables[0].Rows[i];
                // ToString() on a DBNull column yields an empty string, so a NULL Value reaches
                // the checks below as "" rather than null.
                propertyName = row["Name"].ToString();
                propertyValue = row["Value"].ToString();

                if (propertyName == "QB.Multi.Location.Available")
                {
                    // Every boolean setting in this chain becomes true only for the exact,
                    // case-sensitive text "true". "True", "1" or an empty value all give false.
                    if (!String.IsNullOrEmpty(propertyValue) && propertyValue.Equals("true"))
                        Config.isQBInventorySitesAvailable = true;
                    else
                        Config.isQBInventorySitesAvailable = false;
                }
                else if (propertyName == "QB.Multi.Location.Enabled")
                {
                    if (!String.IsNullOrEmpty(propertyValue) && propertyValue.Equals("true"))
                        Config.isQBInventorySitesEnabled = true;
                    else
                        Config.isQBInventorySitesEnabled = false;
                }
                else if (propertyName == "Inventory.Assembly.Lines.Are.Downloaded")
                {
                    if (!String.IsNullOrEmpty(propertyValue) && propertyValue.Equals("true"))
                        Config.isInventoryAssemblyLinesAreDownloaded = true;
                    else
                        Config.isInventoryAssemblyLinesAreDownloaded = false;
                }
                else if (propertyName == "QB.Track.Bin.Locations")
                {
                    if (!String.IsNullOrEmpty(propertyValue) && propertyValue.Equals("true"))
                        Config.isQBTrackBinEnabled = true;
                    else
                        Config.isQBTrackBinEnabled = false;
                }
                else if (propertyName == "Download.Total.Quantity.After.Transaction")
                {
                    if (!String.IsNullOrEmpty(propertyValue) && propertyValue.Equals("true"))
                        Config.isDownloadTotalQuantityAfterTransaction = true;
                    else
                        Config.isDownloadTotalQuantityAfterTransaction = false;
                }
                else if (propertyName == "Classes.Are.Downloaded")
                {
                    if (!String.IsNullOrEmpty(propertyValue) && propertyValue.Equals("true"))
                        Config.isClassesAreDownloaded = true;
                    else
                        Config.isClassesAreDownloaded = false;
                }
                else if (propertyName == "InstallationDate")
                {
                    // This setting is read from the row's TimeCreated column, not its Value.
                    // DateTime.Parse uses the current culture and throws if the text cannot be
                    // parsed.
                    Config.InstallationDate = DateTime.Parse(row["TimeCreated"].ToString());
                }
                else if (propertyName == "QuickBooksCountry")
                {
                    // Copied verbatim; a NULL Value is stored as an empty string.
                    Config.QBCountry = propertyValue;
                }
                else if (propertyName == "Download.Data.From.QB.While.HH.Syhch")
                {
                    if (!String.IsNullOrEmpty(propertyValue) && propertyValue.Equals("true"))
                        Config.isDownloadDataFromQbWhileHhSyhch = true;
                    else
                        Config.isDownloadDataFromQbWhileHhSyhch = false;
                }
                else if (propertyName == "Download.Credit.Memos.And.Payments.In.Recovery")
                {
                    if (!String.IsNullOrEmpty(propertyValue) && propertyValue.Equals("true"))
                        Config.isDownloadCreditMemoAndPaymentsWhileRecovery = true;
                    else
                        Config.isDownloadCreditMemoAndPaymentsWhileRecovery = false;
                }
                else if (propertyName == "Adjustment.Account")
                {
                    Config.AdjustmentAccount = propertyValue;
                }
                else if (propertyName == "Generate.Barcode")
                {
                    if (!String.IsNullOrEmpty(propertyValue) && propertyValue.Equals("true"))
                        Config.isGenerateBarcodes = true;
                    else
                        Config.isGenerateBarcodes = false;
                }
                else if (propertyName == "AllItemAvailableOnAllLocations")
                {
                    if (!String.IsNullOrEmpty(propertyValue) && propertyValue.Equals("true"))
                        Config.isAllItemAvailableOnAllLocations = true;
                    else
                        Config.isAllItemAvailableOnAllLocations = false;
                }
                else if (propertyName == "NotReassignTransactions")
                {
                    if (!String.IsNullOrEmpty(propertyValue) && propertyValue.Equals("true"))
                        Config.isNotReassignTransactions = true;
                    else
                        Config.isNotReassignTransactions = false;
                }
                else if (propertyName == "PreferChangesOnHandheldSalesOrder")
                {
                    if (!String.IsNullOrEmpty(propertyValue) && propertyValue.Equals("true"))
                        Config.preferChangesOnHandheldSalesOrder = true;
                    else
                        Config.preferChangesOnHandheldSalesOrder = false;
                }
                else if (propertyName == "QuickBooksProductName")
                {

                    Config.QBProductName = propertyValue;
                }
                else if (propertyName == "HF.Tracking.Serial.Or.Lot")
                {
                    // Matches by substring in the order None, SerialNumber, LotNumber, and the
                    // first match wins; for example, "SerialNumber" selects SerialNumber. A value
                    // containing none of the three leaves the previous setting in place.
                    if (propertyValue != null)
                    {
                        if (propertyValue.Contains(@"None"))
                            Config.trackingHFSerialOrLotNumber = TrackingHFSerialOrLotInLot.None;
                        else if (propertyValue.Contains(@"SerialNumber"))
                            Config.trackingHFSerialOrLotNumber = TrackingHFSerialOrLotInLot.SerialNumber;
                        else if (propertyValue.Contains(@"LotNumber"))
                            Config.trackingHFSerialOrLotNumber = TrackingHFSerialOrLotInLot.LotNumber;
                    }
                }
            }
        }
        ds.Clear();
        return true;
    }

    /// <summary>
    /// Does nothing during the first sync. Otherwise it fetches the remoting proxy for the visual
    /// component once, caches it in visualComp, and brings the progress window to the front.
    /// Activator.GetObject does not contact the server, so connection failures first appear on the
    /// method calls and are caught below as SocketException or RemotingException.
    /// </summary>
    private void runProgressWndMessageLoop(Object setTimer)
    {
        Process[] processList = null;
        SocketException socketExcept = null;
        RemotingException remExcept = null;
        Exception except = null;


        if (isFirstSync) return;

        try
        {
            if (null == visualComp)
                visualComp = Activator.GetObject(typeof(Galbevex.Visual.CVisualComponents), "ipc://TorteNiaAdapter/TorteNiaVisual") as Galbevex.Visual.CVisualComponents;

            visualComp.bringToFrontProgressWnd();

            processList = Process.GetProcessesByName("QBW32");

            // The semaphore is released before either showDialog call, so a thread waiting on
            // progressSemaphore is not held until the dialog call returns.
            progressSemaphore.Release();

            // When a QBW32 process with a main window is found, the dialog gets that window as its
            // owner through WindowWrapper. Otherwise it is shown without an owner.
            if ((null != processList) && (processList.Length > 0))
            {
                IntPtr mainWindowHandle = processList[0].MainWindowHandle;
                if (IntPtr.Zero != mainWindowHandle) {
                    IntPtr m = processList[0].MainWindowHandle;
                    visualComp.showDialog(new WindowWrapper(m));
                    return;
                }
            }

            visualComp.showDialog();
        }
        catch (SocketException sockExcetp)
        {
            socketExcept = sockExcetp;
            logException(socketExcept);
        }
        catch (RemotingException remoteExcetp)
        {
            remExcept = remoteExcetp;
            logException(remExcept);
        }
        catch (Exception exp)
        {
            except = exp;
            logException(except);
        }
    }
    /// <summary>
    /// Replaces dbWrapper with whatever CDBInteraction returns; a null result, meaning no
    /// connection, is reported as false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool openConnection(string connStr, IsolationLevel lvl)
    {
        dbWrapper = CDBInteraction.openConnection(connStr, lvl);
        return dbWrapper != null? true:false;
    }
    
    /// <summary>
    /// Same as the overload above, using ReadUncommitted isolation.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool openConnection(string connStr)
    {
        dbWrapper = CDBInteraction.openConnection(connStr, IsolationLevel.ReadUncommitted);
        return dbWrapper != null? true:false;
    }
    /// <summary>
    /// Disposes the wrapper only if it implements IDisposable. The dbWrapper field keeps its
    /// reference afterwards.
    /// </summary>
    public void closeConnection()
    {
        if (null != dbWrapper)
        {
            IDisposable connCloser = (object)dbWrapper as IDisposable;
            if (null != connCloser)
            {
                connCloser.Dispose();
            }
        }
    }

    /// <summary>
    /// Returns false if any exception escapes the upload steps. In that case it attempts a rollback
    /// and a QuickBooks disconnect, and errors from either of those are ignored.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool processUpload(DateTime lastUploadDate, string workpoint)
    {
        bool isProcessed = true;
        Exception except = null;

        qbEngine.ItemIDs = new ArrayList();
        // reset flags denoting customers and transactions were modified
        Module1.isRcptModified = false;
        Module1.isCustomerModified = false;

        try
        {
            qbEngine.checkConnection(false);
            
            // stamp the timestamp to catch changes done in QB
            DateTime uploadExecTime = DateTime.Now.AddSeconds(-2);
            // uploadExecTime, taken just above, is two seconds before the current time (10:00:05
            // gives 10:00:03), so QuickBooks changes made just before the upload fall inside the
            // range passed on below. The && means the sales upload runs only if the inventory
            // upload returned true.
            isProcessed = this.processInventoryUpload(lastUploadDate, workpoint) && this.processSalesUpload(lastUploadDate, workpoint);
            if (isProcessed)
            {
                DateTime downloadExecTime = DateTime.Now;
                // Item quantities are refreshed only when both upload phases reported success.
                qbEngine.updateInventoryQtyforItemstoDB(uploadExecTime, downloadExecTime);
            }

            closeProgressWnd();
        }
        catch(Exception exp)
        {
            except = exp;

            logMessage("Failed to upload data to the QuickBooks", EventLogger.SeverityStatus.Error);
            logException(except);
            // The rollback and disconnect each sit in their own try block, so a failure of one,
            // for example when no transaction is open, does not stop the other.
            try
            {
                dbWrapper.rollbackTransaction();
            }
            catch (Exception) { }
            try
            {
                qbEngine.disconnect();
            }
            catch (Exception) { }

            isProcessed = false;
        }

        // The collected item IDs are cleared on both the success and the failure path, before a
        // full garbage collection is forced.
        qbEngine.ItemIDs.Clear();

        GC.Collect();

        return isProcessed;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool processUpload(DateTime lastUploadDate)
    {
        // "Unknown" is the workpoint value that makes processSalesUpload skip its SystemMessage
        // inserts.
        bool isProcessed = processUpload(lastUploadDate, "Unknown");
        return isProcessed;
    }

    /// <summary>
    /// In the first phase, bin locations, items, purchase orders, transfers and assemblies share
    /// one transaction. The &amp;&amp; chain stops at the first step that returns false, yet the
    /// transaction is committed anyway, so work from the steps that already ran is kept while the
    /// result is recorded as false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool processInventoryUpload(DateTime lastUploadDate, string workpoint)
    {
        int i = 0;
        bool isProcessed = true;
        DataSet dsTranFromHandfoxDB = null;

        dbWrapper.beginTransaction();

        if (this.uploadBinLocation(workpoint) && uploadItemInventory() && uploadPurchaseOrder(workpoint) && uploadTransfer(workpoint) && uploadBuildAssembly())
            isProcessed = true;
        else
            isProcessed = false;

        dbWrapper.commitTransaction();


        dbWrapper.beginTransaction();
        // The transaction order is read inside a transaction that is then rolled back, so this
        // read changes nothing.
        dsTranFromHandfoxDB = dbWrapper.getUploadTransactionsOrder(false);
        dbWrapper.rollbackTransaction();

        if ((null != dsTranFromHandfoxDB) && (null != qbEngine))
        {
            for (i = 0; i < dsTranFromHandfoxDB.Tables["TransactionsOrder"].Rows.Count; i++)
            {
                // Each row gets its own transaction. A failed receipt or adjustment rolls back
                // only that row, marks the overall result false and moves on to the next row. Rows
                // whose trans_type is neither "Rcpt" nor "Adj" just commit an empty transaction.
                dbWrapper.beginTransaction();
                
                if (dsTranFromHandfoxDB.Tables["TransactionsOrder"].Rows[i]["trans_type"].ToString() == "Rcpt")
                {                    
                    if (!uploadInventoryReceipt(dsTranFromHandfoxDB.Tables["TransactionsOrder"].Rows[i]["ListID"].ToString()))
                    {
                        dbWrapper.rollbackTransaction();
                        isProcessed = false;
                        continue;
                    }
                        
                }
                else if (dsTranFromHandfoxDB.Tables["TransactionsOrder"].Rows[i]["trans_type"].ToString() == "Adj")
                {
                    if (!uploadInventoryAdjustment(dsTranFromHandfoxDB.Tables["TransactionsOrder"].Rows[i]["ListID"].ToString()))
                    {
                        dbWrapper.rollbackTransaction();
                        isProcessed = false;
                        continue;
                    }
                }

                dbWrapper.commitTransaction();
            }
        }
        return isProcessed;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool processSalesUpload(DateTime lastUploadDate, string workpoint)
    {
        bool isProcessed = true;
        dbWrapper.beginTransaction();
        uploadCustomer(workpoint);
        uploadSalesOrder(workpoint);
        uploadInvoice(workpoint);
        uploadCreditMemo();
        uploadPayment(workpoint);
        uploadSalesReceipt(workpoint);
        // The SystemMessage inserts depend on Module1.isRcptModified and
        // Module1.isCustomerModified, which processUpload resets to false before the uploads
        // start. The workpoint is escaped with quoteSqlLiteral before being embedded in the SQL.
        if (workpoint != "Unknown")
        {
            if (Module1.isRcptModified)
            {
                dbWrapper.execSqlCommand("insert into SystemMessage(\"WorkPointID\", \"Type\", \"SystemMessage\")  select '" + quoteSqlLiteral(workpoint) + "', 'I', 'Some transactions were modified in QuickBooks. Changes done on your handheld are discarded.' ");
            }

            if (Module1.isCustomerModified)
            {
                dbWrapper.execSqlCommand("insert into SystemMessage(\"WorkPointID\", \"Type\", \"SystemMessage\")  select '" + quoteSqlLiteral(workpoint) + "', 'I', 'Some customers were modified in QuickBooks. Changes done on your handheld are discarded.' ");
            }

        }
        dbWrapper.commitTransaction();
        return isProcessed;

    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool isChangingReceiptStatus(string listid, string billStatus)
    {
        DataSet inventoryreceipt = null;
        inventoryreceipt = dbWrapper.getDataSet("InventoryReceipt", "ListID = '" + quoteSqlLiteral(listid) + "' \t\tand billStatus <> '" + quoteSqlLiteral(billStatus) + "'");
        if (1 == inventoryreceipt.Tables["InventoryReceipt"].Rows.Count) return true;
        return false;
    }


    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool isChangingBillReceiptStatus(string listid)
    {
        DataSet inventoryreceipt = null;
        inventoryreceipt = dbWrapper.getDataSet("InventoryReceipt", "ListID = '" + quoteSqlLiteral(listid) + "' \t\tand billStatus not in ('Y', 'N')");
        if (1 == inventoryreceipt.Tables["InventoryReceipt"].Rows.Count) return true; ;
        return false;
    }

    /// <summary>
    /// Calls uploadTransfer with a null workpoint, discards its result, and returns the ListId it
    /// was given.
    /// </summary>
    public string uploadTransferFromQBIM(string ListId)
    {
        instance.uploadTransfer(null, ListId);
        return ListId;
    }

    /// <summary>
    /// Returns null instead of throwing when no connection is open.
    /// </summary>
    public DataSet getDataSet(string sqlRequest)
    {
        if (null == dbWrapper)
            return null;

        return dbWrapper.getDataSet(sqlRequest);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    private bool processInventoryAdjustmentUpload()
    {
        int i = 0;
        DataSet dsTranFromHandfoxDB = null;
        bool isProcessed = true;

        dbWrapper.beginTransaction();
        dsTranFromHandfoxDB = dbWrapper.getUploadTransactionsOrder(true);
        dbWrapper.rollbackTransaction();
        if ((null != dsTranFromHandfoxDB) && (null != qbEngine))
        {
            for (i = 0; i < dsTranFromHandfoxDB.Tables["TransactionsOrder"].Rows.Count; i++)
            {
                dbWrapper.beginTransaction();

                if (dsTranFromHandfoxDB.Tables["TransactionsOrder"].Rows[i]["trans_type"].ToString() == "Adj")
                {
                    if (uploadInventoryAdjustment(dsTranFromHandfoxDB.Tables["TransactionsOrder"].Rows[i]["ListID"].ToString()) == false)
                    {
                        dbWrapper.rollbackTransaction();
                        isProcessed = false;
                        continue;
                    }
                }

                dbWrapper.commitTransaction();
            }
        }
        return isProcessed;
    }

    /// <summary>
    /// Succeeds without doing any work unless both inventory sites and bin tracking are enabled.
    /// When they are, addBinLocation runs first, and updateBinLocation is skipped if it fails.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    private bool uploadBinLocation(string workpoint)
    {


        bool retValue = true;
        CQBHandler instance = getInstance();

        if (Config.isQBInventorySitesEnabled && Config.isQBTrackBinEnabled)
        {
            if (addBinLocation() && updateBinLocation(workpoint))
                retValue = true;
            else
                retValue = false;
        }
        return retValue;
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
    /// O'Neil becomes O''Neil. A null value is returned as null.
    /// </summary>
    private static string quoteSqlLiteral(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

}
