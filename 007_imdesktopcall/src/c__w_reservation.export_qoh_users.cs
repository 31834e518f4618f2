/*
 * Exports reservation data from the application's sqlca connection into files under the folder in
 * is_path_to_export. Each method resets the shared uo_progressctrl range, shows an "Exporting …"
 * status and steps the bar as each file is written. The quantity-on-hand and user exports load a
 * PBDataStore themselves and call SaveAs, reporting a failed save in a message box and returning
 * false. The signature and transfer exports hand the load and save to uf_export_transaction. The
 * signature export then writes each invoice's signature blob to its own file. Where a try block is
 * used, DivideByZero, NullReference and IndexOutOfRange exceptions become PowerBuilder runtime
 * errors, and a finally block destroys the DataStore.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.RichText;
using Sybase.PowerBuilder.Win;

public partial class c__w_reservation : c__uo_window
{
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_export_qoh", new string[] {
    }, (Sybase.PowerBuilder.PBModifier) (byte) 0, (Sybase.PowerBuilder.PBFunctionType) (byte) 4)]
    public virtual Sybase.PowerBuilder.PBBoolean uf_export_qoh() {
        // Starts null so the finally block has a defined value to pass to DestroyObject.
        Sybase.PowerBuilder.Win.PBDataStore lds_export = null;
        // The range of 2 leaves room for two steps, but this method steps once, after the
        // retrieve, so the bar stands at 1 of 2 when the save runs.
        uo_progressctrl.hpb_progress.SetRange((Sybase.PowerBuilder.PBInt) 0, (Sybase.PowerBuilder.PBInt) 2);
        uo_progressctrl.hpb_progress.OffsetPos((Sybase.PowerBuilder.PBInt) 0);
        uo_progressctrl.st_status.Text = (Sybase.PowerBuilder.PBString) "Exporting " + is_qoh;
        // The DataStore is created and retrieved before the try block, so the catch and finally
        // handlers below cover only the save and its result.
        lds_export = (Sybase.PowerBuilder.Win.PBDataStore) this.CreateInstance(typeof(Sybase.PowerBuilder.Win.PBDataStore));
        lds_export.DataObject = (Sybase.PowerBuilder.PBString) "d_qoh_reservation_desiredqoh";
        // Binding to the shared sqlca must happen after DataObject is set and before Retrieve, or
        // Retrieve has no connection to use.
        lds_export.SetTransObject((Sybase.PowerBuilder.PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
        lds_export.Retrieve();
        c__gf_checksql.gf_checksql((Sybase.PowerBuilder.PBString) "d_qoh_reservation_desiredqoh", (Sybase.PowerBuilder.PBInt) 0);
        uo_progressctrl.hpb_progress.StepIt();
        try {
            // SaveAs returns 1 on success, and any other value is treated as failure. The target
            // is the export folder plus a backslash plus the application's gs_qoh_desiredqoh_xml
            // name. For example, "C:\exp" and "qoh.xml" give "C:\exp\qoh.xml". Save-as type 15 is
            // passed together with true as the third argument.
            if ((Sybase.PowerBuilder.PBBoolean) (lds_export.SaveAs((Sybase.PowerBuilder.PBString) (is_path_to_export + (Sybase.PowerBuilder.PBString) "\\" + c__imdesktop.GetCurrentApplication().gs_qoh_desiredqoh_xml), (Sybase.PowerBuilder.PBSaveAsTypeValue) ((Sybase.PowerBuilder.PBSaveAsType) (byte) 15), (Sybase.PowerBuilder.PBBoolean) true) == (Sybase.PowerBuilder.PBInt) 1)) {
                return (Sybase.PowerBuilder.PBBoolean) true;
            }
            else {
                // Icon value 2 is passed through as given. The caller learns of the failure only
                // from the false return.
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBString) "Could not export", (Sybase.PowerBuilder.PBString) "Failed to export Quantity on Hand data, an internal error occured.", (Sybase.PowerBuilder.PBIconValue) ((Sybase.PowerBuilder.PBIcon) (byte) 2));
                return (Sybase.PowerBuilder.PBBoolean) false;
            }
        }
        catch (System.DivideByZeroException exdiv0) {
            // Runtime error codes 0, 1 and 2 match the DivideByZero, NullReference and
            // IndexOutOfRange handlers in that order. The plain Exception after each Throw runs
            // only if Throw returns, so no handler falls through.
            Sybase.PowerBuilder.PBRuntimeError.Throw((Sybase.PowerBuilder.RuntimeErrorCode) (byte) 0);
            throw new System.Exception();
        }
        catch (System.NullReferenceException exref) {
            Sybase.PowerBuilder.PBRuntimeError.Throw((Sybase.PowerBuilder.RuntimeErrorCode) (byte) 1);
            throw new System.Exception();
        }
        catch (System.IndexOutOfRangeException exidx) {
            Sybase.PowerBuilder.PBRuntimeError.Throw((Sybase.PowerBuilder.RuntimeErrorCode) (byte) 2);
            throw new System.Exception();
        }
        finally {
            ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_export);
        }
    }

    [Sybase.PowerBuilder.PBFunctionAttribute("uf_export_signatures", new string[] {
    }, (Sybase.PowerBuilder.PBModifier) (byte) 0, (Sybase.PowerBuilder.PBFunctionType) (byte) 4)]
    public virtual Sybase.PowerBuilder.PBBoolean uf_export_signatures() {
        // This DataStore is filled through the ref argument to uf_export_transaction below. The
        // signature loop then reads invoice rows from it.
        Sybase.PowerBuilder.Win.PBDataStore lds_invoices = null;
        Sybase.PowerBuilder.PBString ls_folder = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBInt li_file = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBBlob lblob_signature = Sybase.PowerBuilder.PBBlob.DefaultValue;
        Sybase.PowerBuilder.PBString ls_listid = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBInt li_row = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
        lds_invoices = (Sybase.PowerBuilder.Win.PBDataStore) this.CreateInstance(typeof(Sybase.PowerBuilder.Win.PBDataStore));
        // The range is 0 to 1 because one step is taken, after the invoice XML is written. The
        // per-invoice signature files do not move the bar.
        uo_progressctrl.hpb_progress.SetRange((Sybase.PowerBuilder.PBInt) 0, (Sybase.PowerBuilder.PBInt) 1);
        uo_progressctrl.hpb_progress.OffsetPos((Sybase.PowerBuilder.PBInt) 0);
        uo_progressctrl.st_status.Text = (Sybase.PowerBuilder.PBString) "Exporting " + is_signatures_on_invoices;
        // The invoice list comes from "d_invoice_signature_reservation" and is saved to
        // is_invoice_signaturexml in the export folder. The rows this call leaves in lds_invoices
        // drive the loop that follows.
        this.uf_export_transaction_Sybase_PowerBuilder_Win_PBDataStore<Sybase.PowerBuilder.Win.PBDataStore>((Sybase.PowerBuilder.PBString) "Open Invoices", (Sybase.PowerBuilder.PBString) "d_invoice_signature_reservation", ref lds_invoices, (Sybase.PowerBuilder.PBString) (is_path_to_export + (Sybase.PowerBuilder.PBString) "\\" + is_invoice_signaturexml), (Sybase.PowerBuilder.PBString) "");
        // Signature files go in a "signatures" subfolder. With is_path_to_export "C:\exp" this
        // gives "C:\exp\signatures\", and the trailing backslash lets the file name be appended
        // directly.
        ls_folder = is_path_to_export + (Sybase.PowerBuilder.PBString) "\\signatures\\";
        uo_progressctrl.hpb_progress.StepIt();
        // The folder is created only when missing, so repeated exports reuse it.
        if (!(Sybase.PowerBuilder.PBBoolean) Sybase.PowerBuilder.Win.PBSystemFunctions.DirectoryExists(ls_folder)) {
            Sybase.PowerBuilder.Win.PBSystemFunctions.CreateDirectory(ls_folder);
        }
        ll_rows = lds_invoices.RowCount();
        // DataStore rows are 1-based, so the loop runs from 1 to RowCount inclusive. With zero
        // rows the body never runs and the method still returns true.
        li_row = (Sybase.PowerBuilder.PBInt) 1;
        for (; (Sybase.PowerBuilder.PBBoolean) (li_row <= (Sybase.PowerBuilder.PBInt) ll_rows); li_row += (Sybase.PowerBuilder.PBInt) (short) 1) {
            // The invoice's "listid" is both the query key and the output file name.
            ls_listid = lds_invoices.GetItemString((Sybase.PowerBuilder.PBLong) li_row, (Sybase.PowerBuilder.PBString) "listid");
            // Cleared on each pass so the IsNull test below judges only this row's query result.
            lblob_signature.SetNull();
            Sybase.PowerBuilder.IPBValue[] outputValues = new Sybase.PowerBuilder.IPBValue[1];
            outputValues[0] = lblob_signature;
            nint sessionHandle = ((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis;
            string[] sqlParts = new string[2];
            // The statement is split around its one parameter: the first part ends at "where
            // "Invoice" = " and the second is a single space. The listid is bound into that gap
            // instead of being pasted into the text.
            sqlParts[0] = "selectblob \"Signature\"     from \"InvoiceSignature\"    where \"Invoice\" = ";
            sqlParts[1] = " ";
            Sybase.PowerBuilder.IPBValue[] statementValues = new Sybase.PowerBuilder.IPBValue[1];
            statementValues[0] = ls_listid;
            Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(sqlParts, statementValues);
            Sybase.PowerBuilder.DB.DBOutputVarInfo[] outputInfo = new Sybase.PowerBuilder.DB.DBOutputVarInfo[1];
            // One output slot receives the selected blob. outputValues[0] is read back into
            // lblob_signature after the call.
            outputInfo[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo((bool) false);
            Sybase.PowerBuilder.DB.DBStatement boundStatement = new Sybase.PowerBuilder.DB.DBStatement(statement, outputInfo);
            Sybase.PowerBuilder.IPBValue[] inputValues = new Sybase.PowerBuilder.IPBValue[1];
            inputValues[0] = ls_listid;
            // The blob select runs on the same sqlca transaction used for the DataStore exports.
            Sybase.PowerBuilder.DB.PBSQL.SelectBlob(sessionHandle, boundStatement, inputValues, outputValues, (Sybase.PowerBuilder.PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
            lblob_signature = (Sybase.PowerBuilder.PBBlob) outputValues[0];
            // The empty branch skips the row when gf_checksql reports a problem or no signature
            // came back. Only rows that pass both checks reach the file write in the else branch.
            if ((Sybase.PowerBuilder.PBBoolean) ((Sybase.PowerBuilder.PBBoolean) ((Sybase.PowerBuilder.PBBoolean) (!((Sybase.PowerBuilder.PBBoolean) c__gf_checksql.gf_checksql((Sybase.PowerBuilder.PBString) "", (Sybase.PowerBuilder.PBInt) 1)))) | (Sybase.PowerBuilder.PBBoolean) Sybase.PowerBuilder.PBSystemFunctions.IsNull(lblob_signature))) {
            }
            else {
                // The file name is the folder plus the bare listid, with no extension. For
                // example, listid "ABC" writes "C:\exp\signatures\ABC". The mode, access, lock and
                // write-mode values are passed as given.
                li_file = Sybase.PowerBuilder.Win.PBSystemFunctions.FileOpen((Sybase.PowerBuilder.PBString) (ls_folder + ls_listid), (Sybase.PowerBuilder.PBFileModeValue) ((Sybase.PowerBuilder.PBFileMode) (byte) 1), (Sybase.PowerBuilder.PBFileAccessValue) ((Sybase.PowerBuilder.PBFileAccess) (byte) 1), (Sybase.PowerBuilder.PBFileLockValue) ((Sybase.PowerBuilder.PBFileLock) (byte) 2), (Sybase.PowerBuilder.PBWriteModeValue) ((Sybase.PowerBuilder.PBWriteMode) (byte) 1));
                // FileWriteEx writes the blob's bytes to the handle just opened. The handle is
                // closed straight after, before the next row opens its own file.
                Sybase.PowerBuilder.Win.PBSystemFunctions.FileWriteEx((Sybase.PowerBuilder.PBInt) li_file, (Sybase.PowerBuilder.PBBlob) lblob_signature.ToPBBlob(-1L));
                Sybase.PowerBuilder.Win.PBSystemFunctions.FileClose((Sybase.PowerBuilder.PBInt) li_file);
            }
        }
        // The result is true once every row has been visited. A skipped row does not change it.
        return (Sybase.PowerBuilder.PBBoolean) true;
    }

    [Sybase.PowerBuilder.PBFunctionAttribute("uf_export_transfers", new string[] {
    }, (Sybase.PowerBuilder.PBModifier) (byte) 0, (Sybase.PowerBuilder.PBFunctionType) (byte) 4)]
    public virtual Sybase.PowerBuilder.PBBoolean uf_export_transfers() {
        Sybase.PowerBuilder.PBString ls_title = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.Win.PBDataStore lds_export = null;
        // Both transfer files share this title when passed to uf_export_transaction.
        ls_title = (Sybase.PowerBuilder.PBString) "Not received transfers";
        // The range of 2 matches the two files, and each one that exports successfully steps the
        // bar once.
        uo_progressctrl.hpb_progress.SetRange((Sybase.PowerBuilder.PBInt) 0, (Sybase.PowerBuilder.PBInt) 2);
        uo_progressctrl.hpb_progress.OffsetPos((Sybase.PowerBuilder.PBInt) 0);
        uo_progressctrl.st_status.Text = (Sybase.PowerBuilder.PBString) "Exporting " + is_transfers;
        try {
            // Creating the DataStore inside the try means the finally destroys it whether or not
            // the exports succeed.
            lds_export = (Sybase.PowerBuilder.Win.PBDataStore) this.CreateInstance(typeof(Sybase.PowerBuilder.Win.PBDataStore));
            // The first call loads "d_transfer_reservation" into lds_export and saves it to
            // is_transferxml. If it reports failure, the bar does not step, but the item export
            // below still runs.
            if ((Sybase.PowerBuilder.PBBoolean) this.uf_export_transaction_Sybase_PowerBuilder_Win_PBDataStore<Sybase.PowerBuilder.Win.PBDataStore>((Sybase.PowerBuilder.PBString) ls_title, (Sybase.PowerBuilder.PBString) "d_transfer_reservation", ref lds_export, (Sybase.PowerBuilder.PBString) (is_path_to_export + (Sybase.PowerBuilder.PBString) "\\" + is_transferxml), (Sybase.PowerBuilder.PBString) "")) {
                uo_progressctrl.hpb_progress.StepIt();
            }
            // The same DataStore is passed again with "d_transferitem_reservation". Its rows go to
            // is_transferitemxml in the export folder.
            if ((Sybase.PowerBuilder.PBBoolean) this.uf_export_transaction_Sybase_PowerBuilder_Win_PBDataStore<Sybase.PowerBuilder.Win.PBDataStore>((Sybase.PowerBuilder.PBString) ls_title, (Sybase.PowerBuilder.PBString) "d_transferitem_reservation", ref lds_export, (Sybase.PowerBuilder.PBString) (is_path_to_export + (Sybase.PowerBuilder.PBString) "\\" + is_transferitemxml), (Sybase.PowerBuilder.PBString) "")) {
                uo_progressctrl.hpb_progress.StepIt();
            }
        }
        catch (System.DivideByZeroException exdiv0) {
            Sybase.PowerBuilder.PBRuntimeError.Throw((Sybase.PowerBuilder.RuntimeErrorCode) (byte) 0);
            throw new System.Exception();
        }
        catch (System.NullReferenceException exref) {
            Sybase.PowerBuilder.PBRuntimeError.Throw((Sybase.PowerBuilder.RuntimeErrorCode) (byte) 1);
            throw new System.Exception();
        }
        catch (System.IndexOutOfRangeException exidx) {
            Sybase.PowerBuilder.PBRuntimeError.Throw((Sybase.PowerBuilder.RuntimeErrorCode) (byte) 2);
            throw new System.Exception();
        }
        finally {
            ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_export);
        }
        // True is returned whenever no exception escapes, whatever the two transfer calls
        // reported.
        return (Sybase.PowerBuilder.PBBoolean) true;
    }

    [Sybase.PowerBuilder.PBFunctionAttribute("uf_export_users", new string[] {
    }, (Sybase.PowerBuilder.PBModifier) (byte) 0, (Sybase.PowerBuilder.PBFunctionType) (byte) 4)]
    public virtual Sybase.PowerBuilder.PBBoolean uf_export_users() {
        Sybase.PowerBuilder.Win.PBDataStore lds_export = null;
        // The two steps match the user file and the user-settings file.
        uo_progressctrl.hpb_progress.SetRange((Sybase.PowerBuilder.PBInt) 0, (Sybase.PowerBuilder.PBInt) 2);
        uo_progressctrl.hpb_progress.OffsetPos((Sybase.PowerBuilder.PBInt) 0);
        uo_progressctrl.st_status.Text = (Sybase.PowerBuilder.PBString) "Exporting " + is_users;
        try {
            lds_export = (Sybase.PowerBuilder.Win.PBDataStore) this.CreateInstance(typeof(Sybase.PowerBuilder.Win.PBDataStore));
            lds_export.DataObject = (Sybase.PowerBuilder.PBString) "d_user_reservation";
            // The transaction must be bound after DataObject is assigned and before Retrieve.
            lds_export.SetTransObject((Sybase.PowerBuilder.PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
            lds_export.Retrieve();
            // A SaveAs result other than 1 stops the method at once, so the settings file is not
            // attempted. The finally block still destroys lds_export on this early return.
            if ((Sybase.PowerBuilder.PBBoolean) (lds_export.SaveAs((Sybase.PowerBuilder.PBString) (is_path_to_export + (Sybase.PowerBuilder.PBString) "\\" + c__imdesktop.GetCurrentApplication().gs_userxml), (Sybase.PowerBuilder.PBSaveAsTypeValue) ((Sybase.PowerBuilder.PBSaveAsType) (byte) 15), (Sybase.PowerBuilder.PBBoolean) true) != (Sybase.PowerBuilder.PBInt) 1)) {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBString) "Could not export", (Sybase.PowerBuilder.PBString) "Failed to export users data, an internal error occured.", (Sybase.PowerBuilder.PBIconValue) ((Sybase.PowerBuilder.PBIcon) (byte) 2));
                return (Sybase.PowerBuilder.PBBoolean) false;
            }
            // Stepping only after a successful save keeps the bar at the count of files written.
            uo_progressctrl.hpb_progress.StepIt();
            // Assigning a new DataObject replaces the users result set, so this must follow the
            // users save. The transaction is rebound on the next line because the change needs it
            // again before Retrieve.
            lds_export.DataObject = (Sybase.PowerBuilder.PBString) "d_user_sett_reservation";
            lds_export.SetTransObject((Sybase.PowerBuilder.PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
            lds_export.Retrieve();
            // The settings file name comes from the application's gs_user_sett_xml. It is written
            // in the same folder, with the same save-as type and the same third argument as the
            // users file.
            if ((Sybase.PowerBuilder.PBBoolean) (lds_export.SaveAs((Sybase.PowerBuilder.PBString) (is_path_to_export + (Sybase.PowerBuilder.PBString) "\\" + c__imdesktop.GetCurrentApplication().gs_user_sett_xml), (Sybase.PowerBuilder.PBSaveAsTypeValue) ((Sybase.PowerBuilder.PBSaveAsType) (byte) 15), (Sybase.PowerBuilder.PBBoolean) true) != (Sybase.PowerBuilder.PBInt) 1)) {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBString) "Could not export", (Sybase.PowerBuilder.PBString) "Failed to export user settings data, an internal error occured.", (Sybase.PowerBuilder.PBIconValue) ((Sybase.PowerBuilder.PBIcon) (byte) 2));
                return (Sybase.PowerBuilder.PBBoolean) false;
            }
            // Reaching this step means both saves returned 1 and the bar stands at 2 of 2.
            uo_progressctrl.hpb_progress.StepIt();
        }
        catch (System.DivideByZeroException exdiv0) {
            Sybase.PowerBuilder.PBRuntimeError.Throw((Sybase.PowerBuilder.RuntimeErrorCode) (byte) 0);
            throw new System.Exception();
        }
        catch (System.NullReferenceException exref) {
            Sybase.PowerBuilder.PBRuntimeError.Throw((Sybase.PowerBuilder.RuntimeErrorCode) (byte) 1);
            throw new System.Exception();
        }
        catch (System.IndexOutOfRangeException exidx) {
            Sybase.PowerBuilder.PBRuntimeError.Throw((Sybase.PowerBuilder.RuntimeErrorCode) (byte) 2);
            throw new System.Exception();
        }
        finally {
            ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_export);
        }
        // True is returned only when both users and settings were saved.
        return (Sybase.PowerBuilder.PBBoolean) true;
    }
}
