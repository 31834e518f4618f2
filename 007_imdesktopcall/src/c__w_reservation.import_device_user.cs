/*
 * Imports reservation data from XML files in the folder held in is_path_for_import into the
 * database, then reports whether the import went through. The method first checks that every
 * expected file is present. The inventory quantity file is checked only when the application
 * version is "ML". For that version it reads the current inventory quantity rows from the database
 * and imports the XML into a second datastore. It copies the two on-order quantities onto the
 * matching database rows and saves them while advancing the window's progress bar. It then passes
 * each transaction file to uf_import_transaction in a fixed order.
 */
using System;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;


public partial class c__w_reservation : c__uo_window
{

    /// <summary>
    /// The method returns false after showing a stop-sign message box when files are missing or
    /// when the inventory quantity import or its save fails; the results of the later
    /// uf_import_transaction calls do not affect what it returns.
    /// </summary>
    [PBFunction("uf_import_device_user", new string[] {}, PBModifier.None, PBFunctionType.Event)]
    public virtual PBBoolean uf_import_device_user()
    {
        PBString ls_ret = new PBString("");
        PBLong ll_rowcount = PBLong.DefaultValue;
        PBLong ll_rowcountorig = PBLong.DefaultValue;
        PBLong ll_row = PBLong.DefaultValue;
        PBLong ll_newrow = PBLong.DefaultValue;
        PBLong ll_ret = PBLong.DefaultValue;
        // The "ML" version checks seven files, with bounds 1 to 7 matching the seven names. Every
        // other version checks only the six transaction files.
        if ((bool)(new PBString(c__imdesktop.GetCurrentApplication().gs_torteniaversion) == new PBString("ML")))
        {
            ls_ret = this.uf_check_for_missing_files(this.is_path_for_import, (PBUnboundedStringArray)((new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 7 }), new PBString[] {
                this.is_inventory_qtyxml,
                this.is_creditmemoxml,
                this.is_invoicexml,
                this.is_inventoryreceiptxml,
                this.is_poxml,
                this.is_receiptxml,
                this.is_soxml
            })).ToUnbounded(typeof(PBString))));
        }
        else
        {
            ls_ret = this.uf_check_for_missing_files(this.is_path_for_import, (PBUnboundedStringArray)((new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 6 }), new PBString[] {
                this.is_creditmemoxml,
                this.is_invoicexml,
                this.is_inventoryreceiptxml,
                this.is_poxml,
                this.is_receiptxml,
                this.is_soxml
            })).ToUnbounded(typeof(PBString))));
        }
        // uf_check_for_missing_files returns message text, and any non-empty text ends the import
        // here. No datastore has been created at this point, and the text is shown to the user as
        // it is.
        if ((bool)!c__gf_empty.gf_empty(ls_ret))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Could not import"), ls_ret, PBIconValue.StopSign);
            return new PBBoolean(false);
        }
        // Both datastores go into instance fields, so each call replaces what ids_orig and
        // ids_import held from an earlier call.
        this.ids_orig = (c__uo_datastore)(object)this.CreateInstance(typeof(c__uo_datastore));
        this.ids_import = (c__uo_datastore)(object)this.CreateInstance(typeof(c__uo_datastore));
        if ((bool)(new PBString(c__imdesktop.GetCurrentApplication().gs_torteniaversion) == new PBString("ML")))
        {
            // ids_orig holds the rows currently in the database and is the only datastore that
            // gets saved. ids_import uses the same dataobject so the XML columns line up with it.
            this.ids_orig.DataObject = new PBString("d_inventory_qty_reservation");
            this.ids_orig.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
            this.ids_orig.Retrieve();
            this.ids_import.DataObject = new PBString("d_inventory_qty_reservation");
            this.ids_import.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
            // The path is the import folder, a backslash, then the file name, so a folder without
            // a trailing backslash still gives a valid path.
            ll_ret = this.ids_import.ImportFile(new PBSaveAsTypeValue(PBSaveAsType.XML), this.is_path_for_import + new PBString("\\") + this.is_inventory_qtyxml, new PBAny[] {});
            // ImportFile reports rows read as a positive count and a list exported with no rows as
            // -1; any other (negative) code takes the failure branch below.
            if ((bool)(ll_ret >= (PBLong)new PBInt(-1)))
            {
                // The progress range runs from 0 to the number of imported rows. StepIt is called
                // only for rows with a non-empty InventoryItem, so skipped rows leave the bar
                // short of its end.
                ll_rowcount = this.ids_import.RowCount();
                ll_rowcountorig = this.ids_orig.RowCount();
                this.uo_progressctrl.st_status.Text = new PBString("Importing ") + this.is_qoh;
                this.uo_progressctrl.hpb_progress.SetRange(new PBInt(0), (PBInt)ll_rowcount);
                this.uo_progressctrl.hpb_progress.OffsetPos(new PBInt(0));
                for (ll_row = (PBLong)new PBInt(1); (bool)(ll_row <= ll_rowcount); ll_row += (PBLong)1)
                {
                    if (!(bool)c__gf_empty.gf_empty(this.ids_import.GetItemString(ll_row, new PBString("InventoryItem"))))
                    {
                        // The search expression matches on both locationid and inventoryitem
                        // within ids_orig rows 1 to ll_rowcountorig. locationid is converted with
                        // String and left unquoted, while the item is wrapped in single quotes.
                        // For example, location 3 and item AB give "locationid = 3 and
                        // inventoryitem = 'AB'".
                        ll_newrow = this.ids_orig.Find(new PBString("locationid = ") + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)(PBValue)this.ids_import.GetItemString(ll_row, new PBString("locationid"))) + new PBString(" and inventoryitem = '") + this.ids_import.GetItemString(ll_row, new PBString("InventoryItem")) + new PBString("'"), (PBLong)new PBInt(1), ll_rowcountorig);
                        this.ids_orig.SetItem(ll_newrow, new PBString("quantityonorder"), (PBAny)(PBValue)this.ids_import.GetItemNumber(ll_row, new PBString("quantityonorder")));
                        this.ids_orig.SetItem(ll_newrow, new PBString("quantityonsalesorder"), (PBAny)(PBValue)this.ids_import.GetItemNumber(ll_row, new PBString("quantityonsalesorder")));
                        this.uo_progressctrl.hpb_progress.StepIt();
                    }
                }
                // Update is called with accepttext true and resetflag false, so pending edits are
                // accepted and row statuses are left unreset after the save. A negative result is
                // the error code shown below.
                ll_ret = (PBLong)this.ids_orig.Update(new PBBoolean(true), new PBBoolean(false));
                if ((bool)(ll_ret < (PBLong)new PBInt(0)))
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Could not import"), new PBString("Failed to save data, an internal error occured. \r\nErrorCode: ") + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)(PBValue)ll_ret), PBIconValue.StopSign);
                    return new PBBoolean(false);
                }
            }
            else
            {
                // ll_ret here is the ImportFile return code, negative, shown to help trace
                // the cause.
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Could not import"), new PBString("Failed to import Quantity on Order, Quantity on Sales Order by site data, an internal error occured. \r\nErrorCode: ") + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)(PBValue)ll_ret), PBIconValue.StopSign);
                return new PBBoolean(false);
            }
        }
        // Each call passes a label, the full file path, a dataobject and a list of column names.
        // Invoices and sales receipts add ismodifiedonhandheld to their lists, and item receipts,
        // purchase orders and sales orders pass only systemuser.
        this.uf_import_transaction(new PBString("Credit Memos"), this.is_path_for_import + new PBString("\\") + this.is_creditmemoxml, new PBString("d_creditmemo_reservation"), (PBUnboundedStringArray)((new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 2 }), new PBString[] {
            new PBString("systemuser"),
            new PBString("workpointid")
        })).ToUnbounded(typeof(PBString))));
        this.uf_import_transaction(new PBString("Open Invoices"), this.is_path_for_import + new PBString("\\") + this.is_invoicexml, new PBString("d_invoice_reservation"), (PBUnboundedStringArray)((new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 3 }), new PBString[] {
            new PBString("systemuser"),
            new PBString("workpointid"),
            new PBString("ismodifiedonhandheld")
        })).ToUnbounded(typeof(PBString))));
        this.uf_import_transaction(new PBString("Item Receipts"), this.is_path_for_import + new PBString("\\") + this.is_inventoryreceiptxml, new PBString("d_inventoryreceipt_reservation"), (PBUnboundedStringArray)((new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 1 }), new PBString[] {
            new PBString("systemuser")
        })).ToUnbounded(typeof(PBString))));
        this.uf_import_transaction(new PBString("Purchase Orders"), this.is_path_for_import + new PBString("\\") + this.is_poxml, new PBString("d_po_reservation"), (PBUnboundedStringArray)((new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 1 }), new PBString[] {
            new PBString("systemuser")
        })).ToUnbounded(typeof(PBString))));
        this.uf_import_transaction(new PBString("Sales Receipts"), this.is_path_for_import + new PBString("\\") + this.is_receiptxml, new PBString("d_receipt_reservation"), (PBUnboundedStringArray)((new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 3 }), new PBString[] {
            new PBString("systemuser"),
            new PBString("workpointid"),
            new PBString("ismodifiedonhandheld")
        })).ToUnbounded(typeof(PBString))));
        this.uf_import_transaction(new PBString("Sales Orders"), this.is_path_for_import + new PBString("\\") + this.is_soxml, new PBString("d_so_reservation"), (PBUnboundedStringArray)((new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 1 }), new PBString[] {
            new PBString("systemuser")
        })).ToUnbounded(typeof(PBString))));
        // True is returned once all six transaction imports have been called, whatever they
        // returned.
        return new PBBoolean(true);
    }

}
