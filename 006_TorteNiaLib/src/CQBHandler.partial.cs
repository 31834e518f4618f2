/*
 * Pushes purchase costs edited on the handheld to QuickBooks and chains the add and update steps
 * for other record types. uploadItemInventory reads the changed rows from InventoryDetails. For
 * each row it builds a qbXML modify request that matches the row's ItemType and sends it through
 * qbEngine. On success it writes the returned ListID and EditSequence back to the local row. The
 * upload wrappers combine their add and update calls with short-circuit &&, so a later step runs
 * only when every earlier one returned true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using System.Data;
using Interop.QBFC12;
using System.IO;
using Microsoft.Win32;
using System.Globalization;

public partial class CQBHandler : IDisposable
{
    /// <summary>
    /// Returns false if any successful response lacks the expected typed detail, or if an exception
    /// stops the run. Rows skipped for an unsupported type, a null response or an error status are
    /// only logged and leave the result true.
    /// </summary>
    private Boolean uploadItemInventory()
    {
        String qbXMLType = null;
        IItemInventoryRet itemInventoryRet = null;
        StringBuilder qbXmlStr = null;
        String fullName = "";
        DataRow row = null;
        String listId = "";
        IMsgSetResponse pResponse = null;
        String upLoadQWItem = null;
        XmlWriter xw = null;
        XmlWriterSettings settings = null;
        DataSet upLoadQWItems = null;
        IItemInventoryAssemblyRet itemInvAssemblyRet = null;
        IItemServiceRet itemServiceRet = null;
        IItemOtherChargeRet itemOCRet = null;
        String qtyUpdateSql = null;
        Exception exception = null;
        bool returnObj = true;

        row = null;
        listId = null;
        upLoadQWItems = null;
        qbXmlStr = null;
        settings = null;
        xw = null;
        pResponse = null;
        itemInventoryRet = null;
        itemInvAssemblyRet = null;
        itemServiceRet = null;
        itemOCRet = null;
        qbXMLType = null;
        upLoadQWItem = "";

        // A fresh en-US NumberFormatInfo with "." as the decimal separator makes the cost text use
        // a dot whatever the machine's culture is.
        NumberFormatInfo currency = (new CultureInfo("en-US", false)).NumberFormat;
        currency.NumberDecimalSeparator = ".";
        row = null;
        try
        {
            // Selects only rows with a non-null handheld cost that differs from PurchaseCost,
            // where PurchaseCost still equals OldPurchaseCostOnHandheld. A successful upload
            // copies the handheld cost into PurchaseCost, so that row drops out of this query on
            // the next run.
            upLoadQWItems = dbWrapper.getDataSet("select ListID, FullName, EditSequence, PurchaseCostOnHandheld from InventoryDetails where PurchaseCostOnHandheld <> PurchaseCost and PurchaseCost = OldPurchaseCostOnHandheld and PurchaseCostOnHandheld is not null;");
            qbXmlStr = new StringBuilder();
            if (null != upLoadQWItems)
            {
                if (upLoadQWItems.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < upLoadQWItems.Tables[0].Rows.Count; i++)
                    {
                        // XmlWriter.Create over a StringBuilder appends to it, so the builder is
                        // emptied first. Otherwise the previous row's request would stay in front
                        // of the new one.
                        qbXmlStr.Remove(0, qbXmlStr.Length);
                        row = upLoadQWItems.Tables[0].Rows[i];
                        listId = row["ListID"].ToString();
                        // Called before the type check and before any upload, so every selected
                        // row's ListID reaches addItemIDs, including rows skipped or failing
                        // later.
                        this.addItemIDs(listId);
                        // The ListID is put into the SQL text through quoteSql so that an embedded
                        // quote does not end the literal.
                        qbXMLType = dbWrapper.execScalar("Select ItemType from InventoryDetails where ListID = '" + quoteSql(listId) + "';") as String;
                        if (!String.IsNullOrEmpty(qbXMLType) && !qbXMLType.Equals("InventoryPart") && !qbXMLType.Equals("InventoryAssembly") && !qbXMLType.Equals("Service") && !qbXMLType.Equals("OtherCharge"))
                        {
                            logMessage("Skipped inventory item " + row["FullName"].ToString() + ". Item type " + qbXMLType + " is not supported for upload.", EventLogger.SeverityStatus.Warning);
                            continue;
                        }
                        settings = new XmlWriterSettings();
                        settings.NewLineOnAttributes = false;
                        settings.Indent = true;
                        settings.Encoding = System.Text.Encoding.UTF8;
                        xw = XmlWriter.Create(qbXmlStr, settings);
                        xw.WriteStartDocument();
                        // The version attribute is CQBHandler.QBXMLVersion with ".0" appended.
                        xw.WriteProcessingInstruction("qbxml", "version=\"" + CQBHandler.QBXMLVersion + ".0\"");
                        xw.WriteStartElement("QBXML");
                        // With stopOnError, QuickBooks stops processing at the first failing
                        // request in the message set. Each message set here holds a single
                        // request.
                        xw.WriteStartElement("QBXMLMsgsRq", null);
                        xw.WriteAttributeString("onError", "stopOnError");
                        // A missing ItemType falls back to an inventory part request. An ItemType
                        // other than the four known ones has already been skipped above.
                        if (String.IsNullOrEmpty(qbXMLType))
                        {
                            xw.WriteStartElement("ItemInventoryModRq", null);
                            xw.WriteStartElement("ItemInventoryMod", null);
                        }
                        else
                        {
                            if (qbXMLType.Equals("InventoryPart"))
                            {
                                xw.WriteStartElement("ItemInventoryModRq", null);
                                xw.WriteStartElement("ItemInventoryMod", null);
                            }
                            if (qbXMLType.Equals("InventoryAssembly"))
                            {
                                xw.WriteStartElement("ItemInventoryAssemblyModRq", null);
                                xw.WriteStartElement("ItemInventoryAssemblyMod", null);
                            }
                            if (qbXMLType.Equals("Service"))
                            {
                                xw.WriteStartElement("ItemServiceModRq", null);
                                xw.WriteStartElement("ItemServiceMod", null);
                            }
                            if (qbXMLType.Equals("OtherCharge"))
                            {
                                xw.WriteStartElement("ItemOtherChargeModRq", null);
                                xw.WriteStartElement("ItemOtherChargeMod", null);
                            }
                        }
                        // ListID and EditSequence are read again from the row. An empty value
                        // still produces an empty element, so the request keeps the same shape.
                        upLoadQWItem = row["ListID"].ToString();
                        if (upLoadQWItem.Length > 0)
                        {
                            xw.WriteElementString("ListID", cleanString(upLoadQWItem));
                        }
                        else
                        {
                            xw.WriteElementString("ListID", "");
                        }
                        // This text is used in every progress and log message for the row.
                        fullName = "inventory item " + row["FullName"].ToString();
                        upLoadQWItem = row["EditSequence"].ToString();
                        if (upLoadQWItem.Length > 0)
                        {
                            xw.WriteElementString("EditSequence", cleanString(upLoadQWItem));
                        }
                        else
                        {
                            xw.WriteElementString("EditSequence", "");
                        }
                        // Part, assembly and the empty-type fallback put PurchaseCost directly in
                        // the Mod element. Service and OtherCharge wrap it in SalesAndPurchaseMod.
                        // The format gives at least one integer digit and two to five decimals, so
                        // 12.5 becomes "12.50", 3.141592 becomes "3.14159" and 0 becomes "0.00".
                        if (String.IsNullOrEmpty(qbXMLType))
                        {
                            xw.WriteStartElement("PurchaseCost", null);
                            xw.WriteValue(Convert.ToDouble(row["PurchaseCostOnHandheld"]).ToString("#######0.00###", currency));
                            xw.WriteEndElement();
                        }
                        else
                        {
                            if (qbXMLType.Equals("InventoryPart"))
                            {
                                xw.WriteStartElement("PurchaseCost", null);
                                xw.WriteValue(Convert.ToDouble(row["PurchaseCostOnHandheld"]).ToString("#######0.00###", currency));
                                xw.WriteEndElement();
                            }
                            if (qbXMLType.Equals("InventoryAssembly"))
                            {
                                xw.WriteStartElement("PurchaseCost", null);
                                xw.WriteValue(Convert.ToDouble(row["PurchaseCostOnHandheld"]).ToString("#######0.00###", currency));
                                xw.WriteEndElement();
                            }
                            if (qbXMLType.Equals("Service"))
                            {
                                xw.WriteStartElement("SalesAndPurchaseMod", null);
                                xw.WriteStartElement("PurchaseCost", null);
                                xw.WriteValue(Convert.ToDouble(row["PurchaseCostOnHandheld"]).ToString("#######0.00###", currency));
                                xw.WriteEndElement();
                                xw.WriteEndElement();
                            }
                            if (qbXMLType.Equals("OtherCharge"))
                            {
                                xw.WriteStartElement("SalesAndPurchaseMod", null);
                                xw.WriteStartElement("PurchaseCost", null);
                                xw.WriteValue(Convert.ToDouble(row["PurchaseCostOnHandheld"]).ToString("#######0.00###", currency));
                                xw.WriteEndElement();
                                xw.WriteEndElement();
                            }
                        }
                        // Closes the type-specific Mod element. The IncludeRetElement entries that
                        // follow sit inside the ModRq, after the Mod, and limit which fields come
                        // back in the response.
                        xw.WriteEndElement();
                        xw.WriteElementString("IncludeRetElement", "ListID");
                        xw.WriteElementString("IncludeRetElement", "TimeCreated");
                        xw.WriteElementString("IncludeRetElement", "TimeModified");
                        xw.WriteElementString("IncludeRetElement", "EditSequence");
                        xw.WriteElementString("IncludeRetElement", "PurchaseCost");
                        xw.WriteElementString("IncludeRetElement", "Sublevel");
                        // Closes the ModRq, QBXMLMsgsRq and QBXML elements in that order, matching
                        // the three start elements opened before the type-specific ones.
                        xw.WriteEndElement();
                        xw.WriteEndElement();
                        xw.WriteEndElement();
                        xw.WriteEndDocument();
                        xw.Flush();
                        xw.Close();

                        this.showProgressWnd("TorteNia is uploading " + fullName, 1, true);
                        logMessage("Uploading " + fullName, EventLogger.SeverityStatus.Status);

                        pResponse = this.qbEngine.doRequestsFromXMLString(cleanXMLString(qbXmlStr.ToString()), false);

                        // A null response is logged with the request text and the row is skipped.
                        // The method's result is not changed.
                        if (null == pResponse)
                        {
                            logMessage("Failed to upload " + fullName + " to QuickBooks. Make sure TorteNia has permission to connect to company file.", EventLogger.SeverityStatus.Warning);
                            logMessage("DEBUG: " + qbXmlStr.ToString(), EventLogger.SeverityStatus.Status);
                            continue;
                        }
                        // Only the first response is inspected, since the message set holds one
                        // request. An Error status logs QuickBooks' message, skips the row and
                        // does not change the result.
                        if (pResponse.ResponseList.GetAt(0).StatusSeverity == "Error")
                        {
                            logMessage("Failed to upload " + fullName + ". " + pResponse.ResponseList.GetAt(0).StatusMessage, EventLogger.SeverityStatus.Error);
                            continue;
                        }

                        // Cleared so a cast that fails on this row cannot leave the previous row's
                        // detail in place.
                        itemInventoryRet = null;
                        itemInvAssemblyRet = null;
                        itemServiceRet = null;
                        itemOCRet = null;

                        // Exactly one of the following five blocks runs per row, because an empty
                        // type and the four known type names exclude each other. Each block casts
                        // Detail to its matching Ret interface. On success it stores the returned
                        // ListID into QBListID and the returned EditSequence, sets QBLoaded to 'Y'
                        // and copies the handheld cost into PurchaseCost. A failed cast marks the
                        // method's result false but the loop goes on.
                        if (String.IsNullOrEmpty(qbXMLType))
                        {
                            itemInventoryRet = pResponse.ResponseList.GetAt(0).Detail as IItemInventoryRet;

                            if (null != itemInventoryRet)
                            {
                                qtyUpdateSql = "UPDATE InventoryDetails ";
                                // If the response lacks a ListID, quoteSql gets null and returns
                                // null, and string concatenation turns that into nothing, so the
                                // column is set to ''.
                                qtyUpdateSql = qtyUpdateSql + "SET QBListID = '" + quoteSql(itemInventoryRet.ListID == null ? null : itemInventoryRet.ListID.GetValue()) + "', ";
                                qtyUpdateSql = qtyUpdateSql + "QBLoaded = 'Y', EditSequence = '" + quoteSql(itemInventoryRet.EditSequence == null ? null : itemInventoryRet.EditSequence.GetValue()) + "', PurchaseCost =  PurchaseCostOnHandheld ";
                                qtyUpdateSql = qtyUpdateSql + "WHERE ListID = '" + quoteSql(listId) + "';";

                                this.dbWrapper.execSqlCommand(qtyUpdateSql);
                            }
                            else
                            {
                                logMessage("Failed to upload " + fullName + " to QuickBooks. Make sure TorteNia has permission to connect to company file.", EventLogger.SeverityStatus.Warning);
                                logMessage("DEBUG: " + qbXmlStr.ToString(), EventLogger.SeverityStatus.Status);
                                returnObj = false;
                            }
                        }

                        // Written as "InventoryPart".Equals(qbXMLType) so a null type simply
                        // compares false instead of throwing.
                        if ("InventoryPart".Equals(qbXMLType))
                        {
                            itemInventoryRet = pResponse.ResponseList.GetAt(0).Detail as IItemInventoryRet;

                            if (null != itemInventoryRet)
                            {
                                qtyUpdateSql = "UPDATE InventoryDetails ";
                                qtyUpdateSql = qtyUpdateSql + "SET QBListID = '" + quoteSql(itemInventoryRet.ListID == null ? null : itemInventoryRet.ListID.GetValue()) + "', ";
                                qtyUpdateSql = qtyUpdateSql + "QBLoaded = 'Y', EditSequence = '" + quoteSql(itemInventoryRet.EditSequence == null ? null : itemInventoryRet.EditSequence.GetValue()) + "', PurchaseCost =  PurchaseCostOnHandheld ";
                                qtyUpdateSql = qtyUpdateSql + "WHERE ListID = '" + quoteSql(listId) + "';";

                                this.dbWrapper.execSqlCommand(qtyUpdateSql);
                            }
                            else
                            {
                                logMessage("Failed to upload " + fullName + " to QuickBooks. Make sure TorteNia has permission to connect to company file.", EventLogger.SeverityStatus.Warning);
                                logMessage("DEBUG: " + qbXmlStr.ToString(), EventLogger.SeverityStatus.Status);
                                returnObj = false;
                            }
                        }

                        // The assembly response carries its own Ret interface, so the cast differs
                        // from the inventory part case while the SQL is the same.
                        if ("InventoryAssembly".Equals(qbXMLType))
                        {
                            itemInvAssemblyRet = pResponse.ResponseList.GetAt(0).Detail as IItemInventoryAssemblyRet;

                            if (null != itemInvAssemblyRet)
                            {
                                qtyUpdateSql = "UPDATE InventoryDetails ";
                                qtyUpdateSql = qtyUpdateSql + "SET QBListID = '" + quoteSql(itemInvAssemblyRet.ListID == null ? null : itemInvAssemblyRet.ListID.GetValue()) + "', ";
                                qtyUpdateSql = qtyUpdateSql + "QBLoaded = 'Y', EditSequence = '" + quoteSql(itemInvAssemblyRet.EditSequence == null ? null : itemInvAssemblyRet.EditSequence.GetValue()) + "', PurchaseCost =  PurchaseCostOnHandheld ";
                                qtyUpdateSql = qtyUpdateSql + "WHERE ListID = '" + quoteSql(listId) + "';";

                                this.dbWrapper.execSqlCommand(qtyUpdateSql);
                            }
                            else
                            {
                                logMessage("Failed to upload " + fullName + " to QuickBooks. Make sure TorteNia has permission to connect to company file.", EventLogger.SeverityStatus.Warning);
                                logMessage("DEBUG: " + qbXmlStr.ToString(), EventLogger.SeverityStatus.Status);
                                returnObj = false;
                            }
                        }

                        // Service and OtherCharge rows are updated through the same columns as
                        // inventory rows, including PurchaseCost, even though their request nests
                        // the cost differently.
                        if ("Service".Equals(qbXMLType))
                        {
                            itemServiceRet = pResponse.ResponseList.GetAt(0).Detail as IItemServiceRet;

                            if (null != itemServiceRet)
                            {
                                qtyUpdateSql = "UPDATE InventoryDetails ";
                                qtyUpdateSql = qtyUpdateSql + "SET QBListID = '" + quoteSql(itemServiceRet.ListID == null ? null : itemServiceRet.ListID.GetValue()) + "', ";
                                qtyUpdateSql = qtyUpdateSql + "QBLoaded = 'Y', EditSequence = '" + quoteSql(itemServiceRet.EditSequence == null ? null : itemServiceRet.EditSequence.GetValue()) + "', PurchaseCost =  PurchaseCostOnHandheld ";
                                qtyUpdateSql = qtyUpdateSql + "WHERE ListID = '" + quoteSql(listId) + "';";

                                this.dbWrapper.execSqlCommand(qtyUpdateSql);
                            }
                            else
                            {
                                logMessage("Failed to upload " + fullName + " to QuickBooks. Make sure TorteNia has permission to connect to company file.", EventLogger.SeverityStatus.Warning);
                                logMessage("DEBUG: " + qbXmlStr.ToString(), EventLogger.SeverityStatus.Status);
                                returnObj = false;
                            }
                        }

                        if ("OtherCharge".Equals(qbXMLType))
                        {
                            itemOCRet = pResponse.ResponseList.GetAt(0).Detail as IItemOtherChargeRet;

                            if (null != itemOCRet)
                            {
                                qtyUpdateSql = "UPDATE InventoryDetails ";
                                qtyUpdateSql = qtyUpdateSql + "SET QBListID = '" + quoteSql(itemOCRet.ListID == null ? null : itemOCRet.ListID.GetValue()) + "', ";
                                qtyUpdateSql = qtyUpdateSql + "QBLoaded = 'Y', EditSequence = '" + quoteSql(itemOCRet.EditSequence == null ? null : itemOCRet.EditSequence.GetValue()) + "', PurchaseCost =  PurchaseCostOnHandheld ";
                                qtyUpdateSql = qtyUpdateSql + "WHERE ListID = '" + quoteSql(listId) + "';";

                                this.dbWrapper.execSqlCommand(qtyUpdateSql);
                            }
                            else
                            {
                                logMessage("Failed to upload " + fullName + " to QuickBooks. Make sure TorteNia has permission to connect to company file.", EventLogger.SeverityStatus.Warning);
                                logMessage("DEBUG: " + qbXmlStr.ToString(), EventLogger.SeverityStatus.Status);
                                returnObj = false;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            exception = ex;
            logMessage("Failed to upload item inventory to the QuickBooks.", EventLogger.SeverityStatus.Error);
            logException(exception);
            returnObj = false;
        }

        // Placed after the try/catch so the progress window opened for the rows is closed on both
        // the normal and the exception path.
        this.closeProgressWnd();

        bool result = returnObj;
        return result;
    }

    /// <summary>
    /// Doubles each single quote for use inside a quoted SQL literal, so a'b becomes a''b. Null is
    /// passed through as null.
    /// </summary>
    private static String quoteSql(String value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// The update step runs only if addPurchaseOrder returned true. The result is true only when
    /// both steps succeed.
    /// </summary>
    private Boolean uploadPurchaseOrder(String workpoint)
    {
        Boolean returnObj = true;
        if (addPurchaseOrder() && updatePurchaseOrder(workpoint))
        {
            returnObj = true;
        }
        else
        {
            returnObj = false;
        }

        bool result = returnObj;
        return result;
    }

    /// <summary>
    /// The result is simply that of addBuildAssembly. This upload has no workpoint-based update
    /// step.
    /// </summary>
    private Boolean uploadBuildAssembly()
    {
        Boolean returnObj = true;
        returnObj = addBuildAssembly();

        bool result = returnObj;
        return result;
    }

    /// <summary>
    /// Customers are added first, and updateCustomers runs only if that add succeeded.
    /// </summary>
    private Boolean uploadCustomer(String workpoint)
    {
        Boolean returnObj = true;
        if (addCustomers() && updateCustomers(workpoint))
        {
            returnObj = true;
        }
        else
        {
            returnObj = false;
        }

        bool result = returnObj;
        return result;
    }

    /// <summary>
    /// The three steps run in order and stop at the first false. Orders that are not closed are
    /// updated before closed ones.
    /// </summary>
    private Boolean uploadSalesOrder(String workpoint)
    {
        Boolean returnObj = true;
        if (addSalesOrder() && updateSalesOrderNotClosed(workpoint) && updateSalesOrderClosed(workpoint))
        {
            returnObj = true;
        }
        else
        {
            returnObj = false;
        }

        bool result = returnObj;
        return result;
    }

    private Boolean uploadInvoice(String workpoint)
    {
        Boolean returnObj = true;
        if (addInvoice() && updateInvoice(workpoint))
        {
            returnObj = true;
        }
        else
        {
            returnObj = false;
        }

        bool result = returnObj;
        return result;
    }

    /// <summary>
    /// Unlike the other add steps, addSalesReceipt also receives the workpoint. The update runs
    /// only after a successful add.
    /// </summary>
    private Boolean uploadSalesReceipt(String workpoint)
    {
        Boolean returnObj = true;
        if (addSalesReceipt(workpoint) && updateSalesReceipt(workpoint))
        {
            returnObj = true;
        }
        else
        {
            returnObj = false;
        }

        bool result = returnObj;
        return result;
    }

    /// <summary>
    /// Delegates to the two-argument overload with null as the second argument.
    /// </summary>
    private Boolean uploadTransfer(String workpoint)
    {
        return this.uploadTransfer(workpoint, null);
    }
}
