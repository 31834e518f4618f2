/*
 * Imports inventory counting sessions and their item lines from two XML files in the import folder
 * into the database, adding only records whose keys are not already stored. After checking that
 * the session file is present, it loads the stored sessions and items into two datastores and
 * reads each file into its own unretrieved datastore of the same layout. New sessions are copied
 * across with the user and location adjusted, and saved before the item lines are merged. Item
 * lines already stored get their quantity and value columns overwritten; new ones are added only
 * when their parent session exists. All four datastores are destroyed in the finally block,
 * whichever path is taken.
 */
using System;
using System.Data;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBSession = Sybase.PowerBuilder.Win.PBSession;

public partial class c__w_reservation : c__uo_window
{
    [PBFunction("uf_import_counting_sessions", new string[] { }, PBModifier.None, PBFunctionType.Function)]
    public virtual PBBoolean uf_import_counting_sessions()
    {
        PBString ls_listid = PBString.DefaultValue;
        PBString ls_user = PBString.DefaultValue;
        PBString ls_params = PBString.DefaultValue;
        PBString ls_msg = new PBString("");
        PBLong ll_rows = PBLong.DefaultValue;
        PBLong ll_targetrows = PBLong.DefaultValue;
        PBLong i = PBLong.DefaultValue;
        PBLong ll_imp_row = PBLong.DefaultValue;
        // Declared before the try so the finally block can reach all four; any not created yet are
        // still null there.
        c__uo_datastore luo_ds = null;
        c__uo_datastore luo_targetds = null;
        c__uo_datastore luo_ds_itemimp = null;
        c__uo_datastore luo_ds_itemimptarget = null;

        c__w_reservation this_window = this;
        PBString path_arg = is_path_for_import;
        IPBValue[] into_values;
        // Builds a one-element string array (index 1 to 1) for the missing-file check. Only the
        // session file name is passed, so a missing item file shows up later as a negative
        // ImportFile result.
        PBArray.ArrayBounds bounds = new PBArray.ArrayBounds(new int[] { 1, 1 });
        PBString[] file_names = new PBString[1] { is_inventory_countingxml };
        ls_msg = this_window.uf_check_for_missing_files(path_arg, (PBUnboundedStringArray)((PBArray)new PBBoundedStringArray(bounds, file_names)).ToUnbounded(typeof(PBString)));
        // A non-empty message lists missing files. The function shows it and returns true, so the
        // caller cannot tell this case from a completed import by the return value.
        if (!(PBBoolean)c__gf_empty.gf_empty(ls_msg))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Could not import"), ls_msg, new PBIconValue(PBIcon.Stop));
            return new PBBoolean(true);
        }
        try
        {
            // luo_ds is retrieved with no arguments and so holds every stored session. New rows
            // are inserted here, and only this store is written back for sessions.
            luo_ds = (c__uo_datastore)base.CreateInstance(typeof(c__uo_datastore));
            luo_ds.DataObject = new PBString("d_inventory_counting_reservation");
            luo_ds.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
            luo_ds.Retrieve();
            //tmp data store	
            luo_targetds = (c__uo_datastore)base.CreateInstance(typeof(c__uo_datastore));
            luo_targetds.DataObject = new PBString("d_inventory_counting_reservation");
            luo_targetds.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
            // Same pairing for item lines: luo_ds_itemimp holds the stored lines and receives
            // inserts, and luo_ds_itemimptarget holds the file's lines.
            luo_ds_itemimp = (c__uo_datastore)base.CreateInstance(typeof(c__uo_datastore));
            luo_ds_itemimp.DataObject = new PBString("d_inventory_counting_item_reservation");
            luo_ds_itemimp.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
            luo_ds_itemimp.Retrieve();
            //tmp data store	
            luo_ds_itemimptarget = (c__uo_datastore)base.CreateInstance(typeof(c__uo_datastore));
            luo_ds_itemimptarget.DataObject = new PBString("d_inventory_counting_item_reservation");
            luo_ds_itemimptarget.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
            // Files are imported into separate temporary stores so their rows can be compared
            // against what the database already holds. ImportFile returns the row count, or -1 for
            // a list exported with no rows (nothing to import), or another negative code.
            ll_imp_row = luo_targetds.ImportFile(new PBSaveAsTypeValue(PBSaveAsType.XML), is_path_for_import + new PBString("\\") + is_inventory_countingxml);
            // Only a positive count goes on to the item file. A result of 0 is not the -1
            // empty-list case, so it falls to the error box below.
            if ((PBBoolean)(ll_imp_row > 0))
            {
                ll_imp_row = luo_ds_itemimptarget.ImportFile(new PBSaveAsTypeValue(PBSaveAsType.XML), is_path_for_import + new PBString("\\") + is_inventory_counting_itemxml);
                // On a negative result the store switches to the no_bins item layout and reads the
                // same file again. The notice shown before the retry says "old import".
                if ((PBBoolean)(ll_imp_row < 0))
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString(""), new PBString("old import"));
                    luo_ds_itemimptarget.DataObject = new PBString("d_inventory_counting_item_reservation_no_bins");
                    ll_imp_row = luo_ds_itemimptarget.ImportFile(new PBSaveAsTypeValue(PBSaveAsType.XML), is_path_for_import + new PBString("\\") + is_inventory_counting_itemxml);
                }
                // A -1 here, an empty item list, also ends in the warning and returns false, and
                // no sessions are saved on this path because their update comes later.
                if ((PBBoolean)(ll_imp_row > 0))
                {
                    ll_targetrows = luo_targetds.RowCount();
                    ll_rows = luo_ds.RowCount();
                    uo_progressctrl.st_status.Text = new PBString("Importing ") + is_counting_sessions;
                    // The bar range is the number of sessions in the file, but StepIt runs only
                    // for inserted sessions, so when some already exist the bar stops short of the
                    // end.
                    uo_progressctrl.hpb_progress.SetRange(new PBInt(0), (PBInt)ll_targetrows);
                    uo_progressctrl.hpb_progress.OffsetPos(new PBInt(0));
                    //--inventory_countings--
                    for (i = new PBInt(1); (PBBoolean)(i <= ll_targetrows); i += 1)
                    {
                        ls_listid = luo_targetds.GetItemString(i, new PBString("listid"));
                        // Rows without a listid are skipped.
                        if (!(PBBoolean)PBSystemFunctions.IsNull(ls_listid))
                        {
                            // The search covers rows 1 to ll_rows, the count taken before the
                            // loop, and InsertRow(0) appends, so rows added during this loop are
                            // never searched.
                            ll_imp_row = luo_ds.Find(new PBString("listid = '") + ls_listid + new PBString("'"), new PBInt(1), ll_rows);
                            if ((PBBoolean)(ll_imp_row <= 0))
                            {
                                // Embedded SELECT of ListId from SystemUser for the file's
                                // systemuser. The result lands in into_values[0], which starts as
                                // the empty ls_params.
                                ls_user = luo_targetds.GetItemString(i, new PBString("systemuser"));
                                ls_params = new PBString("");
                                into_values = new IPBValue[] { ls_params };
                                nint session_handle = ((PBSessionBase)PBSession.CurrentSession).rtthis;
                                string[] sql_parts = new string[] { "select ListId  from SystemUser Where ListID = ", " " };
                                IPBValue[] sql_args = new IPBValue[] { ls_user };
                                DBStatement statement = new DBStatement(sql_parts, sql_args);
                                DBOutputVarInfo[] output_info = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
                                DBStatement select_statement = new DBStatement(statement, output_info);
                                IPBValue[] input_values = new IPBValue[] { ls_user };
                                IPBValue[] output_values = into_values;
                                PBDataType[] output_types = new PBDataType[] { PBDataType.String };
                                PBSQL.Select(session_handle, select_statement, input_values, output_values, output_types, c__imdesktop.GetCurrentApplication().sqlca);
                                ls_params = (PBString)into_values[0];
                                // When the lookup gives an empty value, ls_user is nulled, so the
                                // new session stores null rather than a user id that has no
                                // SystemUser row.
                                if ((PBBoolean)c__gf_empty.gf_empty(ls_params))
                                {
                                    ls_user.SetNull();
                                }
                                ll_imp_row = luo_ds.InsertRow(new PBInt(0));
                                luo_ds.SetItem(ll_imp_row, new PBString("listid"), ls_listid);
                                // Only when gs_torteniaversion equals "ML" is the file's location
                                // kept; every other value stores location 1.
                                if ((PBBoolean)(c__imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("ML")))
                                {
                                    luo_ds.SetItem(ll_imp_row, new PBString("locationid"), luo_targetds.GetItemNumber(i, new PBString("locationid")));
                                }
                                else
                                {
                                    luo_ds.SetItem(ll_imp_row, new PBString("locationid"), new PBInt(1));
                                }
                                luo_ds.SetItem(ll_imp_row, new PBString("isdeleted"), luo_targetds.GetItemNumber(i, new PBString("isdeleted")));
                                luo_ds.SetItem(ll_imp_row, new PBString("adjustmentdate"), luo_targetds.GetItemDate(i, new PBString("adjustmentdate")));
                                luo_ds.SetItem(ll_imp_row, new PBString("dateloadedtoqb"), luo_targetds.GetItemDate(i, new PBString("dateloadedtoqb")));
                                luo_ds.SetItem(ll_imp_row, new PBString("timecreated"), luo_targetds.GetItemDate(i, new PBString("timecreated")));
                                luo_ds.SetItem(ll_imp_row, new PBString("timemodified"), luo_targetds.GetItemDate(i, new PBString("timemodified")));
                                luo_ds.SetItem(ll_imp_row, new PBString("systemuser"), ls_user);
                                luo_ds.SetItem(ll_imp_row, new PBString("qblistid"), luo_targetds.GetItemString(i, new PBString("qblistid")));
                                luo_ds.SetItem(ll_imp_row, new PBString("account"), luo_targetds.GetItemString(i, new PBString("account")));
                                luo_ds.SetItem(ll_imp_row, new PBString("memo"), luo_targetds.GetItemString(i, new PBString("memo")));
                                luo_ds.SetItem(ll_imp_row, new PBString("qbloaded"), luo_targetds.GetItemString(i, new PBString("qbloaded")));
                                luo_ds.SetItem(ll_imp_row, new PBString("refnumber"), luo_targetds.GetItemString(i, new PBString("refnumber")));
                                luo_ds.SetItem(ll_imp_row, new PBString("workpointid"), luo_targetds.GetItemString(i, new PBString("workpointid")));
                                uo_progressctrl.hpb_progress.StepIt();
                            }
                        }
                    }
                    // Update with AcceptText true and ResetFlag false. A failure is reported
                    // through gf_checksql, but the item merge still runs and the confirmation box
                    // below still appears.
                    if ((PBBoolean)(luo_ds.Update(new PBBoolean(true), new PBBoolean(false)) != new PBInt(1)))
                    {
                        c__gf_checksql.gf_checksql(new PBString("Cannot update counting sessions"), new PBInt(0));
                    }
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString(""), new PBString("inv. counting was updated"));
                    // Items pass: counts are taken again from the two item stores, and the same
                    // append rule means lines inserted in this loop are outside the Find range.
                    ll_targetrows = luo_ds_itemimptarget.RowCount();
                    ll_rows = luo_ds_itemimp.RowCount();
                    for (i = new PBInt(1); (PBBoolean)(i <= ll_targetrows); i += 1)
                    {
                        // ls_listid is reused here to hold the item's lineid.
                        ls_listid = luo_ds_itemimptarget.GetItemString(i, new PBString("lineid"));
                        if (!(PBBoolean)PBSystemFunctions.IsNull(ls_listid))
                        {
                            // A positive result is the stored row for this line, which is then
                            // overwritten by the assignments below. Zero or less means a new line.
                            ll_imp_row = luo_ds_itemimp.Find(new PBString("lineid = '") + ls_listid + new PBString("'"), new PBInt(1), ll_rows);
                            if ((PBBoolean)(ll_imp_row <= 0))
                            {
                                // A new line is added only if its inventoryadjustment matches a
                                // listid in luo_ds. That search runs to luo_ds.RowCount(), so
                                // sessions inserted above count. A line whose session is neither
                                // stored nor in the file is skipped.
                                if ((PBBoolean)(luo_ds.Find(new PBString("listid = '") + luo_ds_itemimptarget.GetItemString(i, new PBString("inventoryadjustment")) + new PBString("'"), new PBInt(1), luo_ds.RowCount()) <= 0))
                                {
                                    continue;
                                }
                                // The key and parent columns are set only on new rows, so existing
                                // lines keep their lineid and inventoryadjustment.
                                ll_imp_row = luo_ds_itemimp.InsertRow(new PBInt(0));
                                luo_ds_itemimp.SetItem(ll_imp_row, new PBString("lineid"), ls_listid);
                                luo_ds_itemimp.SetItem(ll_imp_row, new PBString("inventoryadjustment"), luo_ds_itemimptarget.GetItemString(i, new PBString("inventoryadjustment")));
                            }
                            // Runs for both new and existing lines, so values from the file
                            // replace the stored quantities, values, dates, item, unit, parent and
                            // locatorid.
                            luo_ds_itemimp.SetItem(ll_imp_row, new PBString("oldquantityinbaseunit"), luo_ds_itemimptarget.GetItemNumber(i, new PBString("oldquantityinbaseunit")));
                            luo_ds_itemimp.SetItem(ll_imp_row, new PBString("newquantityincurrentunit"), luo_ds_itemimptarget.GetItemNumber(i, new PBString("newquantityincurrentunit")));
                            luo_ds_itemimp.SetItem(ll_imp_row, new PBString("conversionratio"), luo_ds_itemimptarget.GetItemNumber(i, new PBString("conversionratio")));
                            luo_ds_itemimp.SetItem(ll_imp_row, new PBString("oldvalue"), luo_ds_itemimptarget.GetItemNumber(i, new PBString("oldvalue")));
                            luo_ds_itemimp.SetItem(ll_imp_row, new PBString("newvalue"), luo_ds_itemimptarget.GetItemNumber(i, new PBString("newvalue")));
                            luo_ds_itemimp.SetItem(ll_imp_row, new PBString("sync_date"), luo_ds_itemimptarget.GetItemDate(i, new PBString("sync_date")));
                            luo_ds_itemimp.SetItem(ll_imp_row, new PBString("timemodified"), luo_ds_itemimptarget.GetItemDate(i, new PBString("timemodified")));
                            luo_ds_itemimp.SetItem(ll_imp_row, new PBString("inventoryitem"), luo_ds_itemimptarget.GetItemString(i, new PBString("inventoryitem")));
                            luo_ds_itemimp.SetItem(ll_imp_row, new PBString("unitofmeasure"), luo_ds_itemimptarget.GetItemString(i, new PBString("unitofmeasure")));
                            luo_ds_itemimp.SetItem(ll_imp_row, new PBString("parent"), luo_ds_itemimptarget.GetItemString(i, new PBString("parent")));
                            luo_ds_itemimp.SetItem(ll_imp_row, new PBString("locatorid"), luo_ds_itemimptarget.GetItemString(i, new PBString("locatorid")));
                        }
                    }
                    // Same Update arguments as for sessions. A failure is reported but does not
                    // change the return value.
                    if ((PBBoolean)(luo_ds_itemimp.Update(new PBBoolean(true), new PBBoolean(false)) != new PBInt(1)))
                    {
                        c__gf_checksql.gf_checksql(new PBString("Cannot update counting session items"), new PBInt(0));
                    }
                }
                else
                {
                    // Reached when the item file could not be read even after the no_bins retry,
                    // or held no rows. The ImportFile code is shown and the function returns false
                    // without saving anything.
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("Counting Sessions cannot be imported, error: ") + PBSystemFunctions.String(ll_imp_row), new PBIconValue(PBIcon.Stop));
                    return new PBBoolean(false);
                }
            }
            else if ((PBBoolean)(ll_imp_row != -1))
            {
                // This is reached when the import fails. ll_imp_row holds the ImportFile result,
                // a negative value.
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Could not import"), new PBString("Failed to import Not applied Counting Sessions data, an internal error occured. \r\nErrorCode: ") + PBSystemFunctions.String(ll_imp_row), new PBIconValue(PBIcon.Stop));
                return new PBBoolean(false);
            }
        }
        finally
        {
            ((IPBSession)PBSession.CurrentSession).DestroyObject(luo_ds);
            ((IPBSession)PBSession.CurrentSession).DestroyObject(luo_targetds);
            ((IPBSession)PBSession.CurrentSession).DestroyObject(luo_ds_itemimp);
            ((IPBSession)PBSession.CurrentSession).DestroyObject(luo_ds_itemimptarget);
        }
        // Reached after a full merge, including when an update failed, and also when the session
        // file returned -1, in which case nothing was imported.
        return new PBBoolean(true);
    }

}
