/*
 * Builds a qbXML request for each transaction row not yet loaded into QuickBooks, sends it through
 * qbEngine and writes the returned ids back into the TorteNia database. The add and update
 * wrappers pass a kind, the modify and closeOnly flags, an extra SQL condition and the workpoint
 * to uploadTransactions. Transfers, builds, receipts, adjustments and payments build their own
 * requests. Every request follows the same path: beginUploadRequest, the write helpers,
 * endUploadRequest, sendUploadRequest, then storeUploadedTransaction and storeUploadedLines. Each
 * method reuses one StringBuilder for all its rows, and every read and write runs on dbWrapper's
 * connection and transaction.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.Text;
using System.Xml;
using EventLogger;
using Interop.QBFC12;

/// <summary>
/// Uploads the transactions made on the handhelds and on the desktop to QuickBooks. Every row that is not
/// loaded yet goes as its own Add or Mod request; what QuickBooks returns (TxnID, EditSequence, TxnLineID) is
/// written back and the row is marked loaded. A row that fails stays as it is and is sent again on the next
/// run; the failure is logged.
/// </summary>
public partial class CQBHandler : IDisposable
{
    #region Purchase orders, transfers, assemblies, receipts and adjustments

    /// <summary>
    /// Sends purchase orders that have no QBListID yet as PurchaseOrderAdd, with no extra condition
    /// and no workpoint.
    /// </summary>
    private Boolean addPurchaseOrder()
    {
        return uploadTransactions("PurchaseOrder", false, false, null, null);
    }

    /// <summary>
    /// Sends changed orders, those with a QBListID, as PurchaseOrderMod; workpoint is used only to
    /// name the user when QuickBooks refuses the change with 3200.
    /// </summary>
    private Boolean updatePurchaseOrder(String workpoint)
    {
        // An order that a receipt still waiting for upload was received against is left alone: its received
        // quantities reach QuickBooks with that receipt, which then marks the order loaded.
        return uploadTransactions("PurchaseOrder", true, false,
            " and not exists (select 1 from \"InventoryReceiptLinkedPurchaseOrder\" LPO join \"InventoryReceipt\" IR " +
            "on IR.\"ListID\" = LPO.\"InventoryReceipt\" where LPO.\"PurchaseOrder\" = \"PurchaseOrder\".\"ListID\" and IR.\"QBLoaded\" = 'N')",
            workpoint);
    }

    /// <summary>
    /// Sends applied transfers between inventory sites as TransferInventoryAdd. With listId only that transfer
    /// is sent, otherwise every transfer waiting for upload. A transfer whose filled and received quantities
    /// still differ waits until the discrepancy is resolved on the desktop.
    /// </summary>
    private Boolean uploadTransfer(String workpoint, String listId)
    {
        // Stays true unless an exception ends the loop; a transfer that is skipped or refused
        // still leaves it true.
        Boolean returnObj = true;
        StringBuilder sb = new StringBuilder();
        XmlWriter x = null;
        DataSet ds = null;
        DataRow row = null;
        String what = null;

        // Transfers between sites exist only in QuickBooks with inventory sites (qbXML 11 and later).
        if (!Config.isQBInventorySitesEnabled || QBXMLVersion < 11)
            return returnObj;

        try
        {
            // listId fills both markers, so null matches every transfer and a value matches one.
            // Because of the rounded comparison, a fill of 5.004 against a receipt of 5 counts as
            // equal, while 5 against 4 holds the transfer back.
            ds = getUploadDataSet("SELECT * FROM \"Transfer\" WHERE \"QBLoaded\" = 'N' and \"QBListID\" is null " +
                "and \"Status\" = 'Applied' and \"Type\" = 'Receive' and (? is null or \"ListID\" = ?) " +
                "and not exists (select 1 from \"TransferItem\" TI where TI.\"TransferID\" = \"Transfer\".\"ListID\" " +
                "and round(TI.\"FillQuantity\", 2) <> round(TI.\"ReceiveQuantity\", 2)) ORDER BY \"TransferDate\";",
                listId, listId);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                row = ds.Tables[0].Rows[i];
                String transferId = row["ListID"].ToString();
                what = describeTransaction("transfer", row);
                // An empty location column passes null to getQbListIdByLocationId; a site with no
                // QuickBooks id makes the transfer wait.
                String fromSite = getQbListIdByLocationId(field(row, "FillLocationID").Length > 0 ? (ValueType)Convert.ToInt32(row["FillLocationID"]) : null);
                String toSite = getQbListIdByLocationId(field(row, "RecvLocationID").Length > 0 ? (ValueType)Convert.ToInt32(row["RecvLocationID"]) : null);
                if (String.IsNullOrEmpty(fromSite) || String.IsNullOrEmpty(toSite))
                {
                    // The warning is the only trace; the row keeps QBLoaded 'N' and is tried again
                    // on the next run.
                    logMessage("Failed to upload " + what + ". Its sites are not inventory sites of QuickBooks.", SeverityStatus.Warning);
                    continue;
                }
                // Lines are sorted by LineID, so the order in which they are sent is fixed and can
                // be matched with the answer.
                DataRow[] lines = getUploadDataSet("SELECT * FROM \"TransferItem\" WHERE \"TransferID\" = ?;", transferId).Tables[0].Select("", "LineID");

                x = beginUploadRequest(sb, "TransferInventoryAdd");
                writeDate(x, "TxnDate", row, "TransferDate");
                writeText(x, "RefNumber", field(row, "RefNumber"));
                writeRef(x, "FromInventorySiteRef", fromSite);
                writeRef(x, "ToInventorySiteRef", toSite);
                writeText(x, "Memo", field(row, "Memo"));
                ArrayList sentLines = new ArrayList();
                foreach (DataRow line in lines)
                {
                    // Quantities are kept in the line's unit; QuickBooks transfers base units.
                    double quantity = toDouble(line["ReceiveQuantity"]) * (field(line, "ConversionRatio").Length > 0 ? toDouble(line["ConversionRatio"]) : 1);
                    // For example, 3 received at ratio 12 sends 36. A line that comes to 0,
                    // including one with a null ReceiveQuantity, is not sent and so gets no
                    // TxnLineID.
                    if (quantity == 0)
                        continue;
                    x.WriteStartElement("TransferInventoryLineAdd");
                    writeRef(x, "ItemRef", field(line, "InventoryItem"));
                    if (Config.isQBTrackBinEnabled)
                    {
                        writeRef(x, "FromInventorySiteLocationRef", getQbListIdByListId("Bin", field(line, "FillLocatorID")));
                        writeRef(x, "ToInventorySiteLocationRef", getQbListIdByListId("Bin", field(line, "ReceiveLocatorID")));
                    }
                    // The pattern gives two to five decimals with a dot whatever the machine
                    // culture: 36 becomes "36.00" and 1.234567 becomes "1.23457".
                    x.WriteElementString("QuantityToTransfer", quantity.ToString("#######0.00###", numberFormat()));
                    x.WriteEndElement();
                    // Only sent lines are collected, so the n-th collected line pairs with the
                    // n-th line QuickBooks returns.
                    sentLines.Add(line);
                    this.addItemIDs(field(line, "InventoryItem"));
                }
                // QuickBooks answers only with TxnID, EditSequence and the line records, which is
                // all the store helpers read.
                endUploadRequest(x, "TxnID", "EditSequence", "TransferInventoryLineRet");

                int statusCode;
                XmlNode ret = sendUploadRequest(sb, "TransferInventory", what, out statusCode);
                // sendUploadRequest has already logged the failure; the row stays unloaded and the
                // loop moves on.
                if (null == ret)
                    continue;
                // false, because Transfer rows carry no handheld edit sequence to update.
                storeUploadedTransaction("Transfer", transferId, ret, false);
                storeUploadedLines("TransferItem", "TransferID", transferId, (DataRow[])sentLines.ToArray(typeof(DataRow)), ret, "TransferInventoryLineRet");
                logMessage("Finished uploading " + what, SeverityStatus.Status);
            }
        }
        catch (Exception ex)
        {
            // Transfers stored before the exception stay loaded; the rest wait for the next run.
            logMessage("Failed to upload transfers to the QuickBooks.", SeverityStatus.Error);
            logException(ex);
            returnObj = false;
        }
        return returnObj;
    }

    /// <summary>
    /// Sends the assemblies built on handhelds as BuildAssemblyAdd. QuickBooks marks a build pending when
    /// components are short; that state is kept on the row.
    /// </summary>
    private Boolean addBuildAssembly()
    {
        Boolean returnObj = true;
        StringBuilder sb = new StringBuilder();
        XmlWriter x = null;
        DataSet ds = null;
        DataRow row = null;
        String what = null;

        try
        {
            // Selects every build not yet loaded, oldest first.
            ds = getUploadDataSet("SELECT * FROM \"BuildAssembly\" WHERE \"QBLoaded\" = 'N' and \"QBListID\" is null ORDER BY \"BuildAssemblyDate\";");
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                row = ds.Tables[0].Rows[i];
                String buildId = row["ListID"].ToString();
                what = describeTransaction("build assembly", row);

                x = beginUploadRequest(sb, "BuildAssemblyAdd");
                writeRef(x, "ItemInventoryAssemblyRef", field(row, "InventoryAssembly"));
                // The site is sent only when inventory sites are on and the row has a LocationID.
                // The bin is sent only when bin tracking is on, and writeRef drops it when the
                // LocatorID has no QuickBooks id.
                if (Config.isQBInventorySitesEnabled && field(row, "LocationID").Length > 0)
                    writeRef(x, "InventorySiteRef", getQbListIdByLocationId((ValueType)Convert.ToInt32(row["LocationID"])));
                if (Config.isQBTrackBinEnabled)
                    writeRef(x, "InventorySiteLocationRef", getQbListIdByListId("Bin", field(row, "LocatorID")));
                writeDate(x, "TxnDate", row, "BuildAssemblyDate");
                writeText(x, "RefNumber", field(row, "RefNumber"));
                writeText(x, "Memo", field(row, "Memo"));
                writeNumber(x, "QuantityToBuild", row, "QuantityToBuild");
                x.WriteElementString("MarkPendingIfRequired", "true");
                // IsPending is requested because it is read back from the answer below.
                endUploadRequest(x, "TxnID", "EditSequence", "IsPending");

                int statusCode;
                XmlNode ret = sendUploadRequest(sb, "BuildAssembly", what, out statusCode);
                if (null == ret)
                    continue;
                storeUploadedTransaction("BuildAssembly", buildId, ret, false);
                // The flag is stored as true only for the text "true"; with no IsPending element
                // the column is left as it was.
                XmlNode pending = ret.SelectSingleNode("IsPending");
                if (null != pending)
                    execUploadSql("UPDATE \"BuildAssembly\" SET \"IsPending\" = ? WHERE \"ListID\" = ?;", pending.InnerText == "true", buildId);

                // The assembly and its components change quantity on hand.
                this.addItemIDs(field(row, "InventoryAssembly"));
                // Component items are read after the upload, so each one is passed to addItemIDs
                // along with the assembly.
                DataSet components = getUploadDataSet("SELECT \"InventoryItem\" FROM \"BuildAssemblyItem\" WHERE \"BuildAssembly\" = ?;", buildId);
                foreach (DataRow component in components.Tables[0].Rows)
                    this.addItemIDs(component["InventoryItem"].ToString());
                logMessage("Finished uploading " + what, SeverityStatus.Status);
            }
        }
        catch (Exception ex)
        {
            logMessage("Failed to upload build assemblies to the QuickBooks.", SeverityStatus.Error);
            logException(ex);
            returnObj = false;
        }
        return returnObj;
    }

    /// <summary>
    /// Sends one item receipt made on a handheld as ItemReceiptAdd. Lines received against an open purchase
    /// order line are linked to it. False when the receipt was not uploaded, so the caller rolls back.
    /// </summary>
    private Boolean uploadInventoryReceipt(String listId)
    {
        StringBuilder sb = new StringBuilder();
        XmlWriter x = null;
        DataSet ds = null;
        DataRow row = null;
        String what = "item receipt";

        try
        {
            // A vendor text of "False" ends the upload with false before any query, so the caller
            // rolls back.
            String vendor = checkVendorBeforeItemReceipt(listId);
            if (vendor == "False")
                return false;

            ds = getUploadDataSet("SELECT * FROM \"InventoryReceipt\" WHERE \"ListID\" = ? and \"QBLoaded\" = 'N' and \"QBListID\" is null;", listId);
            // No matching row means the receipt is already loaded or absent; the method returns
            // true because nothing needs rolling back.
            if (ds.Tables[0].Rows.Count == 0)
                return true;
            row = ds.Tables[0].Rows[0];
            what = describeTransaction("item receipt", row);
            // For example "Item Receipt #R15", or "Item Receipt no reference number" when
            // RefNumber is empty; it is used only in log messages.
            String refStr = "Item Receipt " + (field(row, "RefNumber").Length > 0 ? "#" + field(row, "RefNumber") : "no reference number");

            // Lines are linked to their purchase order only when the order has the receipt's vendor.
            bool linkToOrders = true;
            // A single order with a different vendor turns linking off for every line of the
            // receipt, and each such order is logged.
            DataSet vendorChanged = dbWrapper.getPurchaseOrdersVendorChanged(listId);
            foreach (DataRow changed in vendorChanged.Tables[0].Rows)
            {
                logMessage("Vendor of P.O. #" + changed["PurchaseOrderRefNumber"].ToString() + " differs from the vendor of " + refStr +
                    ". The receipt is uploaded without link to the purchase order.", SeverityStatus.Warning);
                linkToOrders = false;
            }
            // The dbWrapper queries take a filter text, so listId is put into it through quoteSql
            // rather than bound as a parameter.
            String itemsOfReceipt = "InventoryReceiptItem.InventoryReceipt = '" + quoteSql(listId) + "'";
            DataRow[] linked = dbWrapper.getReceiptItemsExistsInPODataSet(itemsOfReceipt).Tables[0].Select();
            DataRow[] notLinked = dbWrapper.getReceiptItemsNotExistsInPODataSet(itemsOfReceipt).Tables[0].Select();

            x = beginUploadRequest(sb, "ItemReceiptAdd");
            writeRef(x, "VendorRef", vendor);
            writeRef(x, "APAccountRef", field(row, "APAccount"));
            writeDate(x, "TxnDate", row, "InventoryReceiptDate");
            writeText(x, "RefNumber", field(row, "RefNumber"));
            writeText(x, "Memo", field(row, "Memo"));
            ArrayList sentLines = new ArrayList();
            // Linked lines go first, then the others; sentLines keeps this order for
            // storeUploadedLines.
            foreach (DataRow[] lines in new DataRow[][] { linked, notLinked })
            {
                foreach (DataRow line in lines)
                {
                    String item = field(line, "InventoryItem");
                    String uomSet = field(line, "UnitOfMeasureSet");
                    x.WriteStartElement("ItemLineAdd");
                    writeRef(x, "ItemRef", item);
                    if (Config.isQBInventorySitesEnabled)
                        writeRef(x, "InventorySiteRef", field(line, "InventorySite"));
                    if (Config.isQBTrackBinEnabled)
                        writeRef(x, "InventorySiteLocationRef", field(line, "InventorySiteLocation"));
                    writeText(x, "Desc", field(line, "Desc"));
                    writeNumber(x, "Quantity", line, "Quantity");
                    writeText(x, "UnitOfMeasure", getUnitOfMeasure(field(line, "UnitOfMeasure"), item, ref uomSet, refStr));
                    // Amount is sent for lines without an order link, and for all lines when
                    // linking is off.
                    if (lines == notLinked || !linkToOrders)
                        writeNumber(x, "Amount", line, "Amount");
                    if (isSalesTaxEnabled)
                        writeRef(x, "SalesTaxCodeRef", field(line, "SalesTaxCode"));
                    // The link names the order's QuickBooks TxnID and the order line's TxnLineID.
                    if (lines == linked && linkToOrders)
                    {
                        x.WriteStartElement("LinkToTxn");
                        x.WriteElementString("TxnID", field(line, "PurchaseOrderQBListID"));
                        x.WriteElementString("TxnLineID", field(line, "QBLineID"));
                        x.WriteEndElement();
                    }
                    x.WriteEndElement();
                    sentLines.Add(line);
                    this.addItemIDs(item);
                }
            }
            endUploadRequest(x, "TxnID", "EditSequence", "ItemLineRet");

            int statusCode;
            XmlNode ret = sendUploadRequest(sb, "ItemReceipt", what, out statusCode);
            if (null == ret)
                return false;
            // The order numbers are read only for the closing message.
            String orders = dbWrapper.getPurchaseOrdersByItemReceipt(listId);
            storeUploadedTransaction("InventoryReceipt", listId, ret, false);
            storeUploadedLines("InventoryReceiptItem", "InventoryReceipt", listId, (DataRow[])sentLines.ToArray(typeof(DataRow)), ret, "ItemLineRet");
            // The quantities a handheld received against its orders are in QuickBooks now, so the orders are
            // loaded again and their received quantities count in full.
            execUploadSql("UPDATE \"PurchaseOrderItem\" SET \"ReceivedQuantityOnHandHeld\" = 0 WHERE \"PurchaseOrder\" in " +
                "(select \"PurchaseOrder\" from \"InventoryReceiptLinkedPurchaseOrder\" where \"InventoryReceipt\" = ?);", listId);
            // Only orders already in QuickBooks and still unloaded are set to loaded; these are
            // the orders updatePurchaseOrder held back while this receipt waited.
            execUploadSql("UPDATE \"PurchaseOrder\" SET \"QBLoaded\" = 'Y' WHERE \"QBLoaded\" = 'N' and \"QBListID\" is not null and \"ListID\" in " +
                "(select \"PurchaseOrder\" from \"InventoryReceiptLinkedPurchaseOrder\" where \"InventoryReceipt\" = ?);", listId);
            logMessage("Finished uploading " + what + (orders.Length > 0 ? " (" + orders + ")" : ""), SeverityStatus.Status);
            return true;
        }
        catch (Exception ex)
        {
            // what still reads "item receipt" when the failure came before the row was read.
            logMessage("Failed to upload " + what + " to the QuickBooks.", SeverityStatus.Error);
            logException(ex);
            return false;
        }
    }

    /// <summary>
    /// Sends one inventory adjustment (QBLoaded 'P', made on a handheld or on the desktop) as
    /// InventoryAdjustmentAdd. Each line adjusts by the new quantity in base units less the old one. False
    /// when the adjustment was not uploaded, so the caller rolls back.
    /// </summary>
    private Boolean uploadInventoryAdjustment(String listId)
    {
        StringBuilder sb = new StringBuilder();
        XmlWriter x = null;
        DataSet ds = null;
        DataRow row = null;
        String what = "inventory adjustment";

        try
        {
            // Adjustments wait with QBLoaded 'P', not 'N'; a row not in that state returns true
            // with nothing sent.
            ds = getUploadDataSet("SELECT * FROM \"InventoryAdjustment\" WHERE \"ListID\" = ? and \"QBLoaded\" = 'P';", listId);
            if (ds.Tables[0].Rows.Count == 0)
                return true;
            row = ds.Tables[0].Rows[0];
            what = describeTransaction("inventory adjustment", row);
            // The row's account takes precedence, then the account from the settings; with
            // neither, the adjustment is refused.
            String account = field(row, "Account").Length > 0 ? field(row, "Account") : Config.AdjustmentAccount;
            if (String.IsNullOrEmpty(account))
            {
                logMessage("Failed to upload " + what + ". The adjustment account is not set in the settings.", SeverityStatus.Warning);
                return false;
            }
            // All lines are sent, so this array itself is paired with the lines in the answer.
            DataRow[] lines = getUploadDataSet("SELECT * FROM \"InventoryAdjustmentItem\" WHERE \"InventoryAdjustment\" = ?;", listId).Tables[0].Select("", "LineID");

            x = beginUploadRequest(sb, "InventoryAdjustmentAdd");
            writeRef(x, "AccountRef", account);
            writeDate(x, "TxnDate", row, "AdjustmentDate");
            writeText(x, "RefNumber", field(row, "RefNumber"));
            if (Config.isQBInventorySitesEnabled && field(row, "LocationID").Length > 0)
                writeRef(x, "InventorySiteRef", getQbListIdByLocationId((ValueType)Convert.ToInt32(row["LocationID"])));
            writeText(x, "Memo", field(row, "Memo"));
            foreach (DataRow line in lines)
            {
                // For example, 12 counted in a unit of 2 against 20 on hand gives 4.
                double ratio = field(line, "ConversionRatio").Length > 0 ? toDouble(line["ConversionRatio"]) : 1;
                // A count below stock gives a negative difference: 5 in a unit of 2 against 20 on
                // hand gives -10. A null quantity counts as 0.
                double difference = toDouble(line["NewQuantityInCurrentUnit"]) * ratio - toDouble(line["OldQuantityInBaseUnit"]);
                x.WriteStartElement("InventoryAdjustmentLineAdd");
                writeRef(x, "ItemRef", field(line, "InventoryItem"));
                x.WriteStartElement("QuantityAdjustment");
                x.WriteElementString("QuantityDifference", difference.ToString("#######0.00###", numberFormat()));
                // The bin belongs inside QuantityAdjustment, so it is written before that element
                // is closed.
                if (Config.isQBTrackBinEnabled)
                    writeRef(x, "InventorySiteLocationRef", getQbListIdByListId("Bin", field(line, "LocatorID")));
                x.WriteEndElement();
                x.WriteEndElement();
                this.addItemIDs(field(line, "InventoryItem"));
            }
            // No EditSequence is requested, and the update below stores only TxnID.
            endUploadRequest(x, "TxnID", "InventoryAdjustmentLineRet");

            int statusCode;
            XmlNode ret = sendUploadRequest(sb, "InventoryAdjustment", what, out statusCode);
            if (null == ret)
                return false;
            // Written directly instead of through storeUploadedTransaction because DateLoadedToQB
            // is set too and there is no EditSequence.
            execUploadSql("UPDATE \"InventoryAdjustment\" SET \"QBListID\" = ?, \"QBLoaded\" = 'Y', \"DateLoadedToQB\" = ? WHERE \"ListID\" = ?;",
                ret.SelectSingleNode("TxnID").InnerText, DateTime.Now, listId);
            storeUploadedLines("InventoryAdjustmentItem", "InventoryAdjustment", listId, lines, ret, "InventoryAdjustmentLineRet");
            logMessage("Finished uploading " + what, SeverityStatus.Status);
            return true;
        }
        catch (Exception ex)
        {
            logMessage("Failed to upload " + what + " to the QuickBooks.", SeverityStatus.Error);
            logException(ex);
            return false;
        }
    }

    #endregion

    #region Sales transactions and payments

    /// <summary>
    /// Sends new sales orders as SalesOrderAdd.
    /// </summary>
    private Boolean addSalesOrder()
    {
        return uploadTransactions("SalesOrder", false, false, null, null);
    }

    private Boolean updateSalesOrderNotClosed(String workpoint)
    {
        // coalesce treats a null IsManuallyClosed as open, so those orders are sent as a full
        // SalesOrderMod.
        return uploadTransactions("SalesOrder", true, false, " and coalesce(\"IsManuallyClosed\", 0) = 0", workpoint);
    }

    /// <summary>
    /// Closes in QuickBooks the sales orders closed on a handheld or on the desktop (workpoint null).
    /// </summary>
    private Boolean updateSalesOrderClosed(String workpoint)
    {
        // With closeOnly, the Mod carries only TxnID, EditSequence and IsManuallyClosed set to
        // true.
        return uploadTransactions("SalesOrder", true, true, " and \"IsManuallyClosed\" = 1", workpoint);
    }

    private Boolean addInvoice()
    {
        return uploadTransactions("Invoice", false, false, null, null);
    }

    private Boolean updateInvoice(String workpoint)
    {
        return uploadTransactions("Invoice", true, false, null, workpoint);
    }

    /// <summary>
    /// Credit memos are only added, never sent as a Mod.
    /// </summary>
    private Boolean uploadCreditMemo()
    {
        return uploadTransactions("CreditMemo", false, false, null, null);
    }

    private Boolean addSalesReceipt(String workpoint)
    {
        // workpoint is passed on for the message that follows a 3200 refusal.
        return uploadTransactions("SalesReceipt", false, false, null, workpoint);
    }

    private Boolean updateSalesReceipt(String workpoint)
    {
        return uploadTransactions("SalesReceipt", true, false, null, workpoint);
    }

    /// <summary>
    /// Sends the payments taken on handhelds as ReceivePaymentAdd, applied to the transactions the handheld
    /// named or, with none named, applied by QuickBooks.
    /// </summary>
    private Boolean uploadPayment(String workpoint)
    {
        Boolean returnObj = true;
        StringBuilder sb = new StringBuilder();
        XmlWriter x = null;
        DataSet ds = null;
        DataRow row = null;
        String what = null;

        try
        {
            // getPayment returns the payments in a table named PaymentInfo; which payments it
            // selects is decided there.
            ds = dbWrapper.getPayment();
            for (int i = 0; i < ds.Tables["PaymentInfo"].Rows.Count; i++)
            {
                row = ds.Tables["PaymentInfo"].Rows[i];
                String paymentId = row["ListID"].ToString();
                what = describeTransaction("payment", row);
                // An empty CustomerQBListID means there is no QuickBooks customer, so the payment
                // waits.
                if (field(row, "CustomerQBListID").Length == 0)
                {
                    logMessage("Failed to upload " + what + ". Its customer has not been uploaded to QuickBooks yet.", SeverityStatus.Warning);
                    continue;
                }
                DataSet applied = getUploadDataSet("SELECT * FROM \"PaymentItem\" WHERE \"Payment\" = ?;", paymentId);

                x = beginUploadRequest(sb, "ReceivePaymentAdd");
                writeRef(x, "CustomerRef", field(row, "CustomerQBListID"));
                writeRef(x, "ARAccountRef", field(row, "ARAccount"));
                writeDate(x, "TxnDate", row, "PaymentDate");
                writeText(x, "RefNumber", field(row, "RefNumber"));
                writeNumber(x, "TotalAmount", row, "TotalAmount");
                writeRef(x, "PaymentMethodRef", field(row, "PaymentMethod"));
                writeText(x, "Memo", field(row, "Memo"));
                writeRef(x, "DepositToAccountRef", field(row, "DepositToAccount"));
                bool isApplicable = true;
                // With no applied rows, QuickBooks is asked to apply the payment itself.
                if (applied.Tables[0].Rows.Count == 0)
                {
                    x.WriteElementString("IsAutoApply", "true");
                }
                foreach (DataRow line in applied.Tables[0].Rows)
                {
                    // A line with no AppliedToTransactionType is treated as paying an invoice.
                    String txnType = field(line, "AppliedToTransactionType").Length > 0 ? field(line, "AppliedToTransactionType") : "Invoice";
                    String txnId = getQbListIdByListId(txnType, field(line, "AppliedToTransaction"));
                    // One unresolved transaction stops the loop, and the payment is then skipped
                    // below.
                    if (String.IsNullOrEmpty(txnId))
                    {
                        isApplicable = false;
                        break;
                    }
                    x.WriteStartElement("AppliedToTxnAdd");
                    x.WriteElementString("TxnID", txnId);
                    writeNumber(x, "PaymentAmount", line, "Amount");
                    x.WriteEndElement();
                }
                // The writer is closed before the check, so it is finished even for a skipped
                // payment; the next row starts a fresh request.
                endUploadRequest(x, "TxnID", "EditSequence");
                if (!isApplicable)
                {
                    logMessage("Failed to upload " + what + ". A transaction it pays has not been uploaded to QuickBooks yet.", SeverityStatus.Warning);
                    continue;
                }

                int statusCode;
                XmlNode ret = sendUploadRequest(sb, "ReceivePayment", what, out statusCode);
                if (null == ret)
                    continue;
                // Payments store only TxnID; EditSequence is requested but not kept.
                execUploadSql("UPDATE \"Payment\" SET \"QBListID\" = ?, \"QBLoaded\" = 'Y' WHERE \"ListID\" = ?;", ret.SelectSingleNode("TxnID").InnerText, paymentId);
                logMessage("Finished uploading " + what, SeverityStatus.Status);
            }
        }
        catch (Exception ex)
        {
            logMessage("Failed to upload payments to the QuickBooks.", SeverityStatus.Error);
            logException(ex);
            returnObj = false;
        }
        return returnObj;
    }

    #endregion

    #region Upload of purchase orders and sales transactions

    /// <summary>
    /// Sends the rows of one transaction kind (PurchaseOrder, SalesOrder, Invoice, CreditMemo, SalesReceipt)
    /// that are not loaded: new ones (no QBListID) as Add, changed ones as Mod with all their lines. A
    /// transaction changed in QuickBooks since the handheld took its copy is refused by QuickBooks (3200):
    /// the handheld's changes are dropped and the QuickBooks version is read back. closeOnly sends only
    /// IsManuallyClosed. Returns false only when an exception stopped the upload.
    /// </summary>
    private Boolean uploadTransactions(String kind, bool modify, bool closeOnly, String condition, String workpoint)
    {
        Boolean returnObj = true;
        // Table for the kind; its lines are in the table name plus "Item", linked through a column
        // named like the table.
        String table = getTorteNiaTableName(kind);
        // Noun for the messages, for example "sales order #1001"; any kind not named here reads
        // "invoice".
        String noun = kind == "PurchaseOrder" ? "purchase order" : kind == "SalesOrder" ? "sales order" :
            kind == "CreditMemo" ? "credit memo" : kind == "SalesReceipt" ? "sales receipt" : "invoice";
        bool isPO = kind == "PurchaseOrder";
        StringBuilder sb = new StringBuilder();
        XmlWriter x = null;
        DataSet ds = null;
        DataRow row = null;
        String what = null;

        try
        {
            // For SalesOrder with modify and the not-closed condition, this reads WHERE "QBLoaded"
            // = 'N' and "QBListID" is not null and coalesce("IsManuallyClosed", 0) = 0 ORDER BY
            // "TimeCreated". condition is appended as text, so it must start with " and".
            ds = getUploadDataSet("SELECT * FROM \"" + table + "\" WHERE \"QBLoaded\" = 'N' and \"QBListID\" is " +
                (modify ? "not null" : "null") + (condition ?? "") + " ORDER BY \"TimeCreated\";");
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                row = ds.Tables[0].Rows[i];
                String listId = row["ListID"].ToString();
                what = describeTransaction(noun, row);
                // Deleted rows are skipped and stay unloaded.
                if (isTrue(row, "IsDeleted"))
                    continue;

                // A new transaction's party must be known to QuickBooks: the vendor comes from there, the
                // customer may have been made on a handheld and uploaded before.
                String party = isPO ? field(row, "Vendor") : getQbListIdByListId("Customer", field(row, "Customer"));
                // Only new transactions are checked. A purchase order needs checkVendor to accept
                // its vendor; the others need the customer's QuickBooks id, except a sales receipt
                // whose Customer is empty, which goes without a CustomerRef.
                if (!modify && (isPO ? !checkVendor(party) : (String.IsNullOrEmpty(party) && (kind != "SalesReceipt" || field(row, "Customer").Length > 0))))
                {
                    logMessage("Failed to upload " + what + ". Its " + (isPO ? "vendor" : "customer") + " is not in QuickBooks.", SeverityStatus.Warning);
                    continue;
                }
                DataTable lineTable = getUploadDataSet("SELECT * FROM \"" + table + "Item\" WHERE \"" + table + "\" = ?;", listId).Tables[0];
                // Lines sort by ItemOrder, then LineID, where that column exists, so
                // storeUploadedLines pairs them in the order sent.
                DataRow[] lines = lineTable.Select("", lineTable.Columns.Contains("ItemOrder") ? "ItemOrder, LineID" : "LineID");
                String txnLineRet = kind + "LineRet";

                x = beginUploadRequest(sb, kind + (modify ? "Mod" : "Add"));
                if (modify)
                {
                    // For example, EditSequence 20 against EditSequenceOnHandheld 17 sends "1".
                    // Equal values, an empty handheld value or the sales-order preference send the
                    // stored value.
                    String editSequence = field(row, "EditSequence");
                    // "1" is no valid EditSequence, so QuickBooks refuses the change (3200) when the transaction
                    // was changed there since the handheld took its copy.
                    if (field(row, "EditSequenceOnHandheld").Length > 0 && editSequence != field(row, "EditSequenceOnHandheld")
                        && !(kind == "SalesOrder" && Config.preferChangesOnHandheldSalesOrder))
                        editSequence = "1";
                    x.WriteElementString("TxnID", field(row, "QBListID"));
                    x.WriteElementString("EditSequence", editSequence);
                }
                if (closeOnly)
                {
                    x.WriteElementString("IsManuallyClosed", "true");
                }
                else
                {
                    writeTransactionHeader(x, kind, row, party, modify);
                    foreach (DataRow line in lines)
                        writeTransactionLine(x, kind, row, line, modify, what);
                }
                endUploadRequest(x, "TxnID", "EditSequence", txnLineRet);
                // Items are passed to addItemIDs before sending, including for close-only
                // requests.
                foreach (DataRow line in lines)
                    this.addItemIDs(field(line, "InventoryItem"));

                int statusCode;
                XmlNode ret = sendUploadRequest(sb, kind, what, out statusCode);
                // Checked before the null test because sendUploadRequest returns null for 3200 as
                // well.
                if (statusCode == 3200)
                {
                    discardHandheldChanges(kind, table, field(row, "QBListID"), what, workpoint, row.Table.Columns.Contains("EditSequenceOnHandheld"));
                    continue;
                }
                if (null == ret)
                    continue;
                // The handheld copy of EditSequence is updated only where the table has that
                // column.
                storeUploadedTransaction(table, listId, ret, row.Table.Columns.Contains("EditSequenceOnHandheld"));
                // A close-only request sends no lines, so no line ids are stored.
                if (!closeOnly)
                    storeUploadedLines(table + "Item", table, listId, lines, ret, txnLineRet);
                logMessage("Finished uploading " + what, SeverityStatus.Status);
            }
        }
        catch (Exception ex)
        {
            // The noun plus "s", for example "sales orders".
            logMessage("Failed to upload " + noun + "s to the QuickBooks.", SeverityStatus.Error);
            logException(ex);
            returnObj = false;
        }
        return returnObj;
    }

    /// <summary>
    /// Writes the header fields of a transaction in the order qbXML expects them; a field the transaction
    /// kind does not have, or an empty one, is left out.
    /// </summary>
    private void writeTransactionHeader(XmlWriter x, String kind, DataRow row, String party, bool modify)
    {
        bool isPO = kind == "PurchaseOrder";
        // An empty party leaves the reference out, because writeRef drops empty ids.
        writeRef(x, isPO ? "VendorRef" : "CustomerRef", party);
        if (kind == "Invoice" || kind == "CreditMemo")
            writeRef(x, "ARAccountRef", field(row, "ARAccount"));
        // The date column is the table name plus "Date".
        writeDate(x, "TxnDate", row, getTorteNiaTableName(kind) + "Date");
        writeText(x, "RefNumber", field(row, "RefNumber"));
        // Only new purchase orders carry the address, and only when the Address row exists.
        if (isPO && !modify && field(row, "ShipAddress").Length > 0)
        {
            // The ship-to address the desktop stored for a generated order.
            DataSet address = getUploadDataSet("SELECT * FROM \"Address\" WHERE \"ListID\" = ?;", field(row, "ShipAddress"));
            if (address.Tables[0].Rows.Count > 0)
            {
                x.WriteStartElement("ShipAddress");
                foreach (String part in new String[] { "Addr1", "Addr2", "Addr3", "Addr4", "Addr5", "City", "State", "PostalCode", "Country" })
                    writeText(x, part, field(address.Tables[0].Rows[0], part));
                x.WriteEndElement();
            }
        }
        if (kind == "SalesReceipt")
        {
            writeText(x, "CheckNumber", field(row, "Check"));
            writeRef(x, "PaymentMethodRef", field(row, "PaymentMethod"));
        }
        if (!isPO && kind != "SalesReceipt")
            writeText(x, "PONumber", field(row, "PONumber"));
        if (kind != "SalesReceipt")
            writeRef(x, "TermsRef", field(row, "Term"));
        writeDate(x, "DueDate", row, "DueDate");
        if (isPO)
        {
            writeDate(x, "ExpectedDate", row, "ExpectedDate");
        }
        else
        {
            writeRef(x, "SalesRepRef", field(row, "SalesRep"));
            writeDate(x, "ShipDate", row, "ShipDate");
            // The two column values are joined because the row has one or the other and field
            // gives "" for the missing one; no tax item is sent when the country is CA.
            if (isSalesTaxEnabled && !"CA".Equals(Config.QBCountry))
                writeRef(x, "ItemSalesTaxRef", field(row, "ItemSalesTax") + field(row, "ItemTax"));
        }
        // Sales orders always send the closed flag; purchase orders send it only in a Mod.
        if (kind == "SalesOrder" || (isPO && modify))
            x.WriteElementString("IsManuallyClosed", isTrue(row, "IsManuallyClosed") ? "true" : "false");
        writeText(x, "Memo", field(row, "Memo"));
        if (isTrue(row, "IsTaxIncluded"))
            x.WriteElementString("IsTaxIncluded", "true");
        if (isSalesTaxEnabled)
            writeRef(x, isPO ? "SalesTaxCodeRef" : "CustomerSalesTaxCodeRef",
                isPO ? field(row, "SalesTaxCode") : field(row, "CustomerSalesTaxCode") + field(row, "CustomerTaxCode"));
        if (isPO)
        {
            writeText(x, "Other1", field(row, "Other1"));
            writeText(x, "Other2", field(row, "Other2"));
        }
        else
        {
            writeText(x, "Other", field(row, "Other"));
        }
    }

    /// <summary>
    /// Writes one line as <kind>LineAdd, or as <kind>LineMod where a line not in QuickBooks yet has
    /// TxnLineID -1. The site is the line's location, else the transaction's.
    /// </summary>
    private void writeTransactionLine(XmlWriter x, String kind, DataRow row, DataRow line, bool modify, String what)
    {
        bool isPO = kind == "PurchaseOrder";
        String item = field(line, "InventoryItem");
        String uomSet = field(line, "UnitOfMeasureSet");

        x.WriteStartElement(kind + "Line" + (modify ? "Mod" : "Add"));
        // A line with no QBLineID goes as -1, which adds it to the transaction.
        if (modify)
            x.WriteElementString("TxnLineID", field(line, "QBLineID").Length > 0 ? field(line, "QBLineID") : "-1");
        writeRef(x, "ItemRef", item);
        if (isPO)
            writeText(x, "ManufacturerPartNumber", field(line, "ManufacturerPartNumber"));
        writeText(x, "Desc", field(line, "Desc"));
        writeNumber(x, "Quantity", line, "Quantity");
        writeText(x, "UnitOfMeasure", getUnitOfMeasure(field(line, "UnitOfMeasure"), item, ref uomSet, what));
        writeNumber(x, "Rate", line, "Rate");
        if (!isPO && Config.isQBInventorySitesEnabled)
        {
            // Purchase order lines carry no site. For the other kinds, the line's LocationID takes
            // precedence over the header's, and it must be a whole number for Convert.ToInt32.
            String location = field(line, "LocationID").Length > 0 ? field(line, "LocationID") : field(row, "LocationID");
            if (location.Length > 0)
                writeRef(x, "InventorySiteRef", getQbListIdByLocationId((ValueType)Convert.ToInt32(location)));
        }
        if (Config.isQBTrackBinEnabled)
            writeRef(x, "InventorySiteLocationRef", getQbListIdByListId("Bin", field(line, "LocatorID")));
        // The two tax code columns are joined in the same way as in the header.
        if (isSalesTaxEnabled)
            writeRef(x, "SalesTaxCodeRef", field(line, "SalesTaxCode") + field(line, "TaxCode"));
        if (kind == "SalesOrder" || (isPO && modify))
            x.WriteElementString("IsManuallyClosed", isTrue(line, "IsManuallyClosed") ? "true" : "false");
        writeText(x, "Other1", field(line, "Other1"));
        writeText(x, "Other2", field(line, "Other2"));
        x.WriteEndElement();
    }

    /// <summary>
    /// After a 3200 answer: the handheld's changes of the transaction are dropped, the QuickBooks version is
    /// read into the database and the row counts as loaded again.
    /// </summary>
    private void discardHandheldChanges(String kind, String table, String txnId, String what, String workpoint, bool withHandheldEditSequence)
    {
        // Finds the user active at the workpoint. A null workpoint is passed as "", which matches
        // nobody, so the message says "unknown user".
        DataSet ds = getUploadDataSet("Select \"SystemUser\".\"Name\" from \"TransPrefix\" " +
            "join \"WhoActive\" on \"WhoActive\".\"WorkPoint\" = \"TransPrefix\".\"WorkPointID\" " +
            "join \"SystemUser\" on \"WhoActive\".\"SystemUser\" = \"SystemUser\".\"ListID\" " +
            "where \"TransPrefix\".\"WorkPointID\" = ?;", workpoint ?? "");
        String user = ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0].ToString() : "";
        if (String.IsNullOrEmpty(user))
            user = "unknown user";
        // The first letter is capitalized, so "sales order #1001" becomes "Sales order #1001";
        // what is never empty, because describeTransaction builds it.
        logMessage(Char.ToUpper(what[0]) + what.Substring(1) + " was modified on a handheld and in QuickBooks. Changes done by " + user +
            " on handheld are discarded.", SeverityStatus.Warning);
        Module1.isRcptModified = true;

        ArrayList ids = new ArrayList();
        ids.Add(txnId);
        // The one transaction is fetched by its TxnID through qbEngine.getEntities and passed to
        // populateItemsToDb.
        populateItemsToDb(qbEngine.getEntities(kind, ids, null, "Modify", true));
        // Copying EditSequence into EditSequenceOnHandheld makes the two equal, so the next Mod no
        // longer forces "1".
        execUploadSql("UPDATE \"" + table + "\" SET \"QBLoaded\" = 'Y'" + (withHandheldEditSequence ? ", \"EditSequenceOnHandheld\" = \"EditSequence\"" : "") +
            " WHERE \"QBListID\" = ?;", txnId);
    }

    #endregion

    #region Request and database helpers of the upload

    /// <summary>
    /// Starts a request document with one <request>Rq holding the <request> element, which the caller fills.
    /// </summary>
    private XmlWriter beginUploadRequest(StringBuilder sb, String request)
    {
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.NewLineOnAttributes = false;
        settings.Indent = true;
        settings.Encoding = Encoding.UTF8;

        // Clears the shared builder, so each request starts empty and the previous one is
        // discarded.
        sb.Remove(0, sb.Length);
        XmlWriter x = XmlWriter.Create(sb, settings);
        x.WriteStartDocument();
        // For example, QBXMLVersion 12 gives version="12.0".
        x.WriteProcessingInstruction("qbxml", "version=\"" + QBXMLVersion + ".0\"");
        x.WriteStartElement("QBXML");
        x.WriteStartElement("QBXMLMsgsRq");
        // QuickBooks stops at the first failing request, and each document holds only one.
        x.WriteAttributeString("onError", "stopOnError");
        x.WriteStartElement(request + "Rq");
        x.WriteStartElement(request);
        // The caller writes its fields into the open element and must then call endUploadRequest.
        return x;
    }

    /// <summary>
    /// Closes the request element and the document; the response is limited to the given elements.
    /// </summary>
    private void endUploadRequest(XmlWriter x, params String[] includeRetElements)
    {
        // Closes the request element. The IncludeRetElement entries follow it inside the Rq
        // element, and then Rq, QBXMLMsgsRq and QBXML are closed.
        x.WriteEndElement();
        foreach (String element in includeRetElements)
            x.WriteElementString("IncludeRetElement", element);
        x.WriteEndElement();
        x.WriteEndElement();
        x.WriteEndElement();
        x.WriteEndDocument();
        x.Flush();
        // Close completes the text in the StringBuilder that sendUploadRequest reads.
        x.Close();
    }

    /// <summary>
    /// Sends the request and returns the record QuickBooks answered with, or null when it failed (logged
    /// here). statusCode is -1 when no answer came; a 3200 answer is left to the caller.
    /// </summary>
    private XmlNode sendUploadRequest(StringBuilder sb, String kind, String what, out int statusCode)
    {
        statusCode = -1;
        logMessage("Uploading " + what, SeverityStatus.Informational);
        // The text passes through cleanXMLString before it is sent; replaceSpecialCharacter
        // prepares for that step.
        IMsgSetResponse response = qbEngine.doRequestsFromXMLString(cleanXMLString(sb.ToString()), false);
        if (null == response)
        {
            logMessage("Failed to upload " + what + " to QuickBooks. Make sure TorteNia has permission to connect to company file.", SeverityStatus.Warning);
            // The whole request is logged for diagnosis.
            logMessage("DEBUG: " + sb.ToString(), SeverityStatus.Status);
            return null;
        }
        // Only the first response is read, because each document carries one request.
        statusCode = response.ResponseList.GetAt(0).StatusCode;
        // Nothing is logged for 3200; the caller reads statusCode instead.
        if (statusCode == 3200)
            return null;
        if (response.ResponseList.GetAt(0).StatusSeverity == "Error")
        {
            logMessage("Failed to upload " + what + ". " + response.ResponseList.GetAt(0).StatusMessage, SeverityStatus.Error);
            return null;
        }
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(response.ToXMLString());
        // The wildcard matches the Rs element, for example ItemReceiptAddRs holding
        // ItemReceiptRet.
        XmlNode ret = doc.SelectSingleNode("/QBXML/QBXMLMsgsRs/*/" + kind + "Ret");
        // An answer without a TxnID counts as a failure.
        if (null == ret || null == ret.SelectSingleNode("TxnID"))
        {
            logMessage("Failed to upload " + what + " to QuickBooks. Make sure TorteNia has permission to connect to company file.", SeverityStatus.Warning);
            return null;
        }
        return ret;
    }

    /// <summary>
    /// Stores TxnID and EditSequence of an uploaded transaction and marks it loaded.
    /// </summary>
    private void storeUploadedTransaction(String table, String listId, XmlNode ret, bool withHandheldEditSequence)
    {
        // When the answer has no EditSequence, the value is null and is stored as NULL.
        String editSequence = null == ret.SelectSingleNode("EditSequence") ? null : ret.SelectSingleNode("EditSequence").InnerText;
        // Both columns get the same value, so the handheld and stored sequences agree after the
        // upload.
        if (withHandheldEditSequence)
            execUploadSql("UPDATE \"" + table + "\" SET \"QBListID\" = ?, \"EditSequence\" = ?, \"EditSequenceOnHandheld\" = ?, \"QBLoaded\" = 'Y' WHERE \"ListID\" = ?;",
                ret.SelectSingleNode("TxnID").InnerText, editSequence, editSequence, listId);
        else
            execUploadSql("UPDATE \"" + table + "\" SET \"QBListID\" = ?, \"EditSequence\" = ?, \"QBLoaded\" = 'Y' WHERE \"ListID\" = ?;",
                ret.SelectSingleNode("TxnID").InnerText, editSequence, listId);
    }

    /// <summary>
    /// Stores the TxnLineID of each sent line; QuickBooks answers with the lines in the order they were sent.
    /// </summary>
    private void storeUploadedLines(String lineTable, String parentColumn, String listId, DataRow[] lines, XmlNode ret, String lineRet)
    {
        XmlNodeList lineRets = ret.SelectNodes(lineRet);
        // Pairs by position and stops at the shorter list: three lines sent and two returned leave
        // the third without a QBLineID.
        for (int i = 0; i < lines.Length && i < lineRets.Count; i++)
        {
            XmlNode txnLineId = lineRets[i].SelectSingleNode("TxnLineID");
            if (null == txnLineId)
                continue;
            // Line rows are matched by parent id and LineID; QBLoaded is set only when the line
            // table has that column.
            execUploadSql("UPDATE \"" + lineTable + "\" SET \"QBLineID\" = ?" + (lines[i].Table.Columns.Contains("QBLoaded") ? ", \"QBLoaded\" = 'Y'" : "") +
                " WHERE \"" + parentColumn + "\" = ? and \"LineID\" = ?;", txnLineId.InnerText, listId, field(lines[i], "LineID"));
        }
    }

    /// <summary>
    /// Runs a select whose ? markers take the given values.
    /// </summary>
    private DataSet getUploadDataSet(String sqlRequest, params object[] values)
    {
        // Runs on dbWrapper's connection and transaction, so it sees rows changed earlier in the
        // same transaction.
        OdbcDataAdapter tableAdapter = new OdbcDataAdapter(sqlRequest, dbWrapper.Command.Connection);
        tableAdapter.SelectCommand.CommandTimeout = dbWrapper.Command.CommandTimeout;
        tableAdapter.SelectCommand.Transaction = dbWrapper.Transaction;
        // ODBC binds ? markers by position; the names p0, p1 and so on only label them, and null
        // becomes DBNull.
        for (int i = 0; i < values.Length; i++)
            tableAdapter.SelectCommand.Parameters.Add(new OdbcParameter("p" + i, values[i] ?? DBNull.Value));
        DataSet dataSet = new DataSet();
        // Filled into a table named "Response"; callers read it as Tables[0].
        tableAdapter.Fill(dataSet, "Response");
        return dataSet;
    }

    /// <summary>
    /// Runs a statement whose ? markers take the given values.
    /// </summary>
    private bool execUploadSql(String sqlCommand, params object[] values)
    {
        // The command is built without a connection; dbWrapper.execCommand runs it, and its result
        // is returned.
        OdbcCommand command = new OdbcCommand(sqlCommand);
        for (int i = 0; i < values.Length; i++)
            command.Parameters.Add(new OdbcParameter("p" + i, values[i] ?? DBNull.Value));
        return dbWrapper.execCommand(command);
    }

    /// <summary>
    /// The column's text; empty when the row has no such column or it is null.
    /// </summary>
    private static String field(DataRow row, String column)
    {
        if (!row.Table.Columns.Contains(column) || row.IsNull(column))
            return "";
        return row[column].ToString();
    }

    private static bool isTrue(DataRow row, String column)
    {
        String value = field(row, column);
        // "1", "true" in any case and "Y" are true; "y", "yes" and "" are false.
        return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase) || value == "Y";
    }

    private static double toDouble(object value)
    {
        // Null column values count as 0; other values convert with the invariant culture.
        return value == DBNull.Value ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
    }

    private static NumberFormatInfo numberFormat()
    {
        // A fresh en-US instance that ignores user settings, with a dot as separator, so numbers
        // come out the same on every machine.
        NumberFormatInfo currency = (new CultureInfo("en-US", false)).NumberFormat;
        currency.NumberDecimalSeparator = ".";
        return currency;
    }

    /// <summary>
    /// For example "sales order #1001" or "sales order with no reference number".
    /// </summary>
    private static String describeTransaction(String noun, DataRow row)
    {
        return field(row, "RefNumber").Length > 0 ? noun + " #" + field(row, "RefNumber") : noun + " with no reference number";
    }

    private void writeRef(XmlWriter x, String name, String listId)
    {
        // An empty id writes nothing, so callers need not check optional references.
        if (String.IsNullOrEmpty(listId))
            return;
        x.WriteStartElement(name);
        x.WriteElementString("ListID", listId);
        x.WriteEndElement();
    }

    private void writeText(XmlWriter x, String name, String value)
    {
        // Empty text is left out; other text is passed through cleanString.
        if (!String.IsNullOrEmpty(value))
            x.WriteElementString(name, cleanString(value));
    }

    private void writeDate(XmlWriter x, String name, DataRow row, String column)
    {
        // Only the date part is sent, as year-month-day; an empty column writes nothing.
        if (field(row, column).Length > 0)
            x.WriteElementString(name, Convert.ToDateTime(row[column]).ToString("yyyy-MM-dd"));
    }

    private void writeNumber(XmlWriter x, String name, DataRow row, String column)
    {
        // 12.5 is written as "12.50"; a null or missing column writes nothing.
        if (field(row, column).Length > 0)
            x.WriteElementString(name, toDouble(row[column]).ToString("#######0.00###", numberFormat()));
    }

    #endregion

    #region String cleaning and resources

    /// <summary>
    /// Called by cleanString for each character. The text is written by XmlWriter and then passed through
    /// cleanXMLString, which turns "&amp;amp;" back into "&amp;", so characters outside ASCII and the
    /// ampersand itself are given as character references: 'é' becomes "&amp;#233;", which reaches
    /// QuickBooks as "&#233;".
    /// </summary>
    private String replaceSpecialCharacter(char c)
    {
        // Each half of a surrogate pair becomes "?", so a character outside the basic plane turns
        // into "??".
        if (Char.IsSurrogate(c))
            return "?";
        // '&' becomes "&#38;", which stays a character reference after cleanXMLString.
        if (c == '&' || c > 127)
            return "&#" + ((int)c).ToString(CultureInfo.InvariantCulture) + ";";
        return c.ToString();
    }

    /// <summary>
    /// Dispose(true): the recovery timer and the database connection.
    /// </summary>
    private void releaseManagedResources()
    {
        if (null != RecoveryTimer)
        {
            // The timer is disabled before disposal and then set to null, so a second call skips
            // it.
            RecoveryTimer.Enabled = false;
            RecoveryTimer.Dispose();
            RecoveryTimer = null;
        }
        // closeConnection runs on every call, whether or not a timer existed.
        CDBInteraction.closeConnection();
    }

    /// <summary>
    /// Finalizer path: the session and connection with QuickBooks.
    /// </summary>
    private void releaseUnmanagedResources()
    {
        // disconnect(true) is called only when qbEngine exists.
        if (null != qbEngine)
            qbEngine.disconnect(true);
    }

    #endregion
}
