/*
 * Two events on the details DataWindow inside the transfer edit object. ue_current_availability
 * takes the fill or receiving location from the header and the item, unit and bin from one detail
 * row. It confirms with a count query that InventoryBin has a record for that item and bin, then
 * opens the availability window with those values. ue_replenish_items retrieves replenishment
 * candidates into a temporary datastore, using the parent's date range, mode and locations. It
 * appends one detail row per item, with the quantity converted by the unit ratio and a bin and bin
 * quantity looked up through the parent. Both events read their settings from the parent's fields
 * and dw_header, so those must be set before either event is triggered.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using System;
using System.ComponentModel;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using PBDataStore = Sybase.PowerBuilder.PBDataStore;

public partial class c__uo_edit_transfer_qbml : PBUserObject
{
    public partial class c__dw_details : PBDataWindow
    {
        /// <summary>
        /// Returns 0 when the parent is read-only and 1 after the window opens. It returns -1 if
        /// the row is out of range, the header is not exactly one row, a key value is blank, the
        /// SQL check fails or no bin record matches.
        /// </summary>
        [PBEvent("ue_current_availability")]
        public virtual PBInt ue_current_availability(PBLong al_row)
        {
            PBString productCode = PBString.DefaultValue;
            PBString productUnit = PBString.DefaultValue;
            PBString locatorCode = PBString.DefaultValue;
            PBLong location_id = PBLong.DefaultValue;
            PBLong itemCount = PBLong.DefaultValue;
            // The parameter object is filled one field at a time as each check passes and is
            // handed to the window only at the end.
            c__st_param availabilityParam = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
            if ((bool)((c__uo_edit_transfer_qbml)this.Parent).ib_read_only)
                return new PBInt(0);
            // A null row number becomes 0, so the range check below rejects it.
            if ((bool)PBSystemFunctions.IsNull((PBAny)al_row))
                al_row = (PBLong)new PBInt(0);
            // Valid rows are 1 to RowCount; with 5 rows, both 0 and 6 return -1.
            if ((bool)(al_row <= (PBLong)new PBInt(0) | this.RowCount() < al_row))
                return new PBInt(-1);
            // The location comes from header row 1, so an empty header or one with several rows
            // aborts the event.
            if ((bool)(((c__uo_edit_transfer_qbml)this.Parent).dw_header.RowCount() != (PBLong)new PBInt(1)))
                return new PBInt(-1);
            // Only is_type "fill" reads filllocationid; any other value, including an empty one,
            // reads recvlocationid.
            if ((bool)(((c__uo_edit_transfer_qbml)this.Parent).is_type == new PBString("fill")))
                location_id = (PBLong)((c__uo_edit_transfer_qbml)this.Parent).dw_header.GetItemNumber((PBLong)new PBInt(1), new PBString("filllocationid"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false));
            else
                location_id = (PBLong)((c__uo_edit_transfer_qbml)this.Parent).dw_header.GetItemNumber((PBLong)new PBInt(1), new PBString("recvlocationid"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false));
            if ((bool)PBSystemFunctions.IsNull((PBAny)location_id))
                return new PBInt(-1);
            availabilityParam.location_id = location_id;
            // Item, unit and bin each go through the same steps: null becomes empty, the value is
            // trimmed, and an empty result returns -1. The trimmed value is what goes into the
            // parameter and the query.
            productCode = this.GetItemString(al_row, new PBString("inventoryitem"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false));
            if ((bool)PBSystemFunctions.IsNull((PBAny)productCode))
                productCode = new PBString("");
            productCode = PBSystemFunctions.Trim(productCode);
            if ((bool)(productCode == new PBString("")))
                return new PBInt(-1);
            availabilityParam.list_id = productCode;
            productUnit = this.GetItemString(al_row, new PBString("unitofmeasure"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false));
            if ((bool)PBSystemFunctions.IsNull((PBAny)productUnit))
                productUnit = new PBString("");
            productUnit = PBSystemFunctions.Trim(productUnit);
            if ((bool)(productUnit == new PBString("")))
                return new PBInt(-1);
            availabilityParam.unit = productUnit;
            locatorCode = this.GetItemString(al_row, new PBString("bin_listid"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false));
            if ((bool)PBSystemFunctions.IsNull((PBAny)locatorCode))
                locatorCode = new PBString("");
            locatorCode = PBSystemFunctions.Trim(locatorCode);
            if ((bool)(locatorCode == new PBString("")))
                return new PBInt(-1);
            availabilityParam.locator_id = locatorCode;
            // itemCount is placed in the output array as the slot that receives the selected
            // value; it is read back after the select.
            IPBValue[] outputValues = new IPBValue[1];
            outputValues[0] = (IPBValue)itemCount;
            IntPtr thisPointer = ((PBSessionBase)PBSession.CurrentSession).rtthis;
            string[] sqlParts = new string[3];
            // The statement text is split around the two bound values: the item code follows the
            // first part and the bin code follows the second. Together they count the InventoryBin
            // rows for that item and bin.
            sqlParts[0] = "select isnull (count (1),0) from InventoryBin where InventoryItem = ";
            sqlParts[1] = " and Bin = ";
            sqlParts[2] = " ";
            IPBValue[] statementValues = new IPBValue[2];
            statementValues[0] = (IPBValue)productCode;
            statementValues[1] = (IPBValue)locatorCode;
            DBStatement statement = new DBStatement(sqlParts, statementValues);
            DBOutputVarInfo[] outputInfo = new DBOutputVarInfo[1];
            outputInfo[0] = new DBOutputVarInfo(false);
            DBStatement selectStatement = new DBStatement(statement, outputInfo);
            IPBValue[] bindValues = new IPBValue[2];
            bindValues[0] = (IPBValue)productCode;
            bindValues[1] = (IPBValue)locatorCode;
            PBDataType[] outputTypes = new PBDataType[1];
            outputTypes[0] = (PBDataType)8;
            // Runs the count on the application's sqlca transaction.
            PBSQL.Select(thisPointer, selectStatement, bindValues, outputValues, outputTypes, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
            itemCount = (PBLong)(object)outputValues[0];
            // gf_checksql is tested right after the select, and a false result returns -1 before
            // the count is used.
            if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
                return new PBInt(-1);
            // A count of 0 means no InventoryBin record exists for this item and bin, so the
            // window is not opened.
            if ((bool)(itemCount < (PBLong)new PBInt(1)))
                return new PBInt(-1);
            // Opens the window through the application-level w_current_availability reference. The
            // parameter carries location, item, unit and bin.
            Sybase.PowerBuilder.Win.PBSystemFunctions.OpenWithParm<c__w_current_availability>(ref c__imdesktop.GetCurrentApplication().w_current_availability, (PBPowerObject)availabilityParam);
            return new PBInt(1);
        }

        /// <summary>
        /// Returns -1 unless a replenish flag is set and is_mode is "fill". Otherwise it returns
        /// the number of the last inserted row, or newRow's initial value if every retrieved row
        /// was skipped.
        /// </summary>
        [PBEvent("ue_replenish_items")]
        public virtual PBLong ue_replenish_items()
        {
            PBString inventoryItemCode = PBString.DefaultValue;
            PBString description = PBString.DefaultValue;
            PBString itemSetUnit = PBString.DefaultValue;
            PBString itemUnit = PBString.DefaultValue;
            PBLong row = PBLong.DefaultValue;
            PBLong rowCount = PBLong.DefaultValue;
            PBLong newRow = PBLong.DefaultValue;
            // These decimals are reused for every datastore row through AssignFrom and are reset
            // from each row's values.
            PBDecimal transferQty = new PBDecimal(new Decimal(0), (byte)4);
            PBDecimal mainQoh = new PBDecimal(new Decimal(0), (byte)4);
            PBDecimal qoh = new PBDecimal(new Decimal(0), (byte)4);
            PBDecimal conversionRatio = new PBDecimal(new Decimal(0), (byte)4);
            PBDecimal onSalesOrders = new PBDecimal(new Decimal(0), (byte)4);
            PBDecimal replenishQty = new PBDecimal(new Decimal(0), (byte)4);
            c__uo_datastore datastore = (c__uo_datastore)null;
            PBLong replenishMode = (PBLong)new PBInt(0);
            // At least one of the two replenish flags must be set.
            if ((bool)(!((c__uo_edit_transfer_qbml)this.Parent).ib_replenish_sales_rates & !((c__uo_edit_transfer_qbml)this.Parent).ib_replenish_desired))
                return (PBLong)new PBInt(-1);
            // When both flags are set, sales rates win and the mode is 0; the desired flag alone
            // gives mode 1.
            if ((bool)((c__uo_edit_transfer_qbml)this.Parent).ib_replenish_sales_rates)
                replenishMode = (PBLong)new PBInt(0);
            else
                replenishMode = (PBLong)new PBInt(1);
            // Note that this event checks is_mode, while ue_current_availability checks is_type.
            if ((bool)(((c__uo_edit_transfer_qbml)this.Parent).is_mode != new PBString("fill")))
                return (PBLong)new PBInt(-1);
            // The datastore exists only for this call and is destroyed after the loop.
            datastore = (c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore));
            ((PBDataStore)datastore).DataObject = new PBString("d_transfer_items_replenish");
            ((PBDataStore)datastore).SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
            // Retrieve takes the begin date separately and the rest as an array. Arguments go in
            // this order: begin date, end date, mode, location, source location.
            PBAny beginDate = (PBAny)((c__uo_edit_transfer_qbml)this.Parent).id_begin_date;
            PBAny[] retrieveArgs = new PBAny[4];
            retrieveArgs[0] = (PBAny)((c__uo_edit_transfer_qbml)this.Parent).id_end_date;
            retrieveArgs[1] = (PBAny)replenishMode;
            retrieveArgs[2] = (PBAny)((c__uo_edit_transfer_qbml)this.Parent).il_location_id;
            retrieveArgs[3] = (PBAny)((c__uo_edit_transfer_qbml)this.Parent).il_location_id_source;
            ((PBDataStore)datastore).Retrieve(beginDate, retrieveArgs);
            rowCount = ((PBDataStore)datastore).RowCount();
            row = (PBLong)new PBInt(1);
            // Walks the retrieved rows from 1 to rowCount; with no rows, nothing is inserted.
            while ((bool)(row <= rowCount))
            {
                inventoryItemCode = ((PBDataStore)datastore).GetItemString(row, new PBString("inventorydetails_listid"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false));
                if ((bool)PBSystemFunctions.IsNull((PBAny)inventoryItemCode))
                    inventoryItemCode = new PBString("");
                inventoryItemCode = PBSystemFunctions.Trim(inventoryItemCode);
                // A row whose item code is null or blank is skipped, and no detail row is added
                // for it.
                if (!(bool)(inventoryItemCode == new PBString("")))
                {
                    description = ((PBDataStore)datastore).GetItemString(row, new PBString("description"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false));
                    if ((bool)PBSystemFunctions.IsNull((PBAny)description))
                        description = new PBString("");
                    description = PBSystemFunctions.Trim(description);
                    itemSetUnit = ((PBDataStore)datastore).GetItemString(row, new PBString("inventorydetails_unitofmeasureset"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false));
                    if ((bool)PBSystemFunctions.IsNull((PBAny)itemSetUnit))
                        itemSetUnit = new PBString("");
                    itemSetUnit = PBSystemFunctions.Trim(itemSetUnit);
                    itemUnit = ((PBDataStore)datastore).GetItemString(row, new PBString("unitofmeasuresetitem_unitofmeasure"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false));
                    if ((bool)PBSystemFunctions.IsNull((PBAny)itemUnit))
                        itemUnit = new PBString("");
                    itemUnit = PBSystemFunctions.Trim(itemUnit);
                    transferQty.AssignFrom(((PBDataStore)datastore).GetItemDecimal(row, new PBString("transfer_qty"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false)));
                    if ((bool)PBSystemFunctions.IsNull((PBAny)transferQty))
                        transferQty.AssignFrom(new PBDecimal(new Decimal(0)));
                    mainQoh.AssignFrom(((PBDataStore)datastore).GetItemDecimal(row, new PBString("inventory_main_qoh"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false)));
                    if ((bool)PBSystemFunctions.IsNull((PBAny)mainQoh))
                        mainQoh.AssignFrom(new PBDecimal(new Decimal(0)));
                    qoh.AssignFrom(((PBDataStore)datastore).GetItemDecimal(row, new PBString("qoh"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false)));
                    if ((bool)PBSystemFunctions.IsNull((PBAny)qoh))
                        qoh.AssignFrom(new PBDecimal(new Decimal(0)));
                    conversionRatio.AssignFrom(((PBDataStore)datastore).GetItemDecimal(row, new PBString("unitofmeasuresetitem_conversionratio"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false)));
                    // A null ratio defaults to 1, so the division below leaves the transfer
                    // quantity unchanged.
                    if ((bool)PBSystemFunctions.IsNull((PBAny)conversionRatio))
                        conversionRatio.AssignFrom(new PBDecimal(new Decimal(1)));
                    onSalesOrders.AssignFrom(((PBDataStore)datastore).GetItemDecimal(row, new PBString("inventory_main_on_so"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false)));
                    if ((bool)PBSystemFunctions.IsNull((PBAny)onSalesOrders))
                        onSalesOrders.AssignFrom(new PBDecimal(new Decimal(0)));
                    // InsertRow(0) appends the new row after the existing detail rows.
                    newRow = this.InsertRow((PBLong)new PBInt(0));
                    this.SetItem(newRow, new PBString("inventoryitem"), inventoryItemCode);
                    // lineid is today's date formatted with the given pattern, followed by the new
                    // row number. Rows added in one call therefore differ by that suffix, for
                    // example "...7" for row 7.
                    this.SetItem(newRow, new PBString("lineid"), PBSystemFunctions.String((PBAny)PBSystemFunctions.Today(), new PBString("mmddyyyyhhmmssffffff")) + PBSystemFunctions.String((PBAny)newRow));
                    this.SetItem(newRow, new PBString("description"), description);
                    this.SetItem(newRow, new PBString("unitofmeasureset"), itemSetUnit);
                    this.SetItem(newRow, new PBString("unitofmeasure"), itemUnit);
                    this.SetItem(newRow, new PBString("orderquantity"), (PBAny)transferQty);
                    // The transfer quantity is divided by the unit ratio. For example, 24 with
                    // ratio 12 gives 2, which is stored as both orderquantity and replenish.
                    replenishQty.AssignFrom(transferQty / conversionRatio);
                    this.SetItem(newRow, new PBString("orderquantity"), (PBAny)replenishQty);
                    this.SetItem(newRow, new PBString("replenish"), (PBAny)replenishQty);
                    this.SetItem(newRow, new PBString("qoh"), (PBAny)mainQoh);
                    this.SetItem(newRow, new PBString("inventory_quantityonhand"), (PBAny)qoh);
                    this.SetItem(newRow, new PBString("conversionratio"), (PBAny)conversionRatio);
                    this.SetItem(newRow, new PBString("fill_qty_on_sales_orders"), (PBAny)onSalesOrders);
                    this.SetItem(newRow, new PBString("parent"), new PBString(""));
                    // The bin comes from the parent's uf_get_bin_max for the source location and
                    // this item.
                    this.SetItem(newRow, new PBString("bin_listid"), ((c__uo_edit_transfer_qbml)this.Parent).uf_get_bin_max(((c__uo_edit_transfer_qbml)this.Parent).il_location_id_source, inventoryItemCode));
                    // The bin quantity reads bin_listid back from the row just filled, through the
                    // parent's dw_details. That is why it must run after the bin is set above.
                    this.SetItem(newRow, new PBString("bin_qoh"), (PBAny)((c__uo_edit_transfer_qbml)this.Parent).uf_get_bin_qoh(inventoryItemCode, ((c__uo_edit_transfer_qbml)this.Parent).dw_details.GetItemString(newRow, new PBString("bin_listid"))));
                }
                row += (PBLong)1;
            }
            // After the loop, orderquantity becomes the current column and the details get focus
            // before AcceptText. Focus then moves to the header.
            this.SetColumn(new PBString("orderquantity"));
            this.SetFocus();
            ((IPBSession)PBSession.CurrentSession).DestroyObject((object)datastore);
            this.AcceptText();
            ((PBDragObject)((c__uo_edit_transfer_qbml)this.Parent).dw_header).SetFocus();
            // newRow still holds the last row inserted in the loop.
            return newRow;
        }
    }
}
