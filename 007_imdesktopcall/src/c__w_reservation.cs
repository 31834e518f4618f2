/*
 * Runs an export/import window. After opening, ue_postopen fills dw_list with one unchecked row
 * per data category, choosing the set of rows and the window layout from the multi-location mode,
 * a config flag and the application version. uf_ischecked reads a row's checkbox by its label, and
 * uf_show_status clears the checks and toggles the progress control. uf_export_transaction
 * retrieves a DataWindow object into a datastore and saves it as XML. uf_import_transaction loads
 * such XML into ids_import, copies the chosen fields onto ids_orig rows with the same QBListID,
 * and saves ids_orig.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("w_reservation", PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", (string)null)]
[PBFieldInfoCollectionAttribute(new object[] { "Width", 1655, typeof(PBInt), "Height", 1088, typeof(PBInt), "Title", "Export/Import", typeof(PBString) })]
public partial class c__w_reservation : c__uo_window {

    public new c__w_reservation.c__st_1 st_1;

    public c__w_reservation.c__cbx_select_all cbx_select_all;

    // Holds one row per category, with a "name" label and a numeric "checked" flag, filled by
    // ue_postopen and read by uf_ischecked.
    public new c__w_reservation.c__dw_list dw_list;

    public c__w_reservation.c__uo_progressctrl uo_progressctrl;

    public c__w_reservation.c__lb_filename lb_filename;

    public new c__w_reservation.c__cb_import cb_import;

    public new c__w_reservation.c__cb_export cb_export;

    // Holds the rows currently in the database for the DataWindow object being imported;
    // uf_import_transaction updates these rows and writes them back.
    [PBVariableAttribute(VariableTypeKind.Instance, "ids_orig", (string)null, "w_reservation", (object)null, (Type)null, PBModifier.Public, "")]
    public c__uo_datastore ids_orig;

    // Holds the rows read from the XML file during an import; only its values are copied, and it
    // is never saved itself.
    [PBVariableAttribute(VariableTypeKind.Instance, "ids_import", (string)null, "w_reservation", (object)null, (Type)null, PBModifier.Public, "")]
    public c__uo_datastore ids_import;

    [PBEventAttribute("ue_postopen")]
    public virtual void ue_postopen()
    {

        PBLong ll_counter = default(PBLong);
        PBLong ll_row = default(PBLong);
        PBInt li_upperbound = default(PBInt);
        PBUnboundedStringArray ls_list = new PBUnboundedStringArray();
        PBString ls_configvalue = default(PBString);


        // In multi-location mode, the config row 'QB.Track.Bin.Locations' decides whether a
        // bin-barcode category appears.
        if ((bool)c__gf_getqbmultilocationmode.gf_getqbmultilocationmode())
        {
            IPBValue[] lv_into = new IPBValue[] { ls_configvalue };
            PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new[] { "select value     from config    where name ='QB.Track.Bin.Locations' " }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (IPBValue[])null, lv_into, new PBDataType[] { PBDataType.String }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
            ls_configvalue = (PBString)(object)lv_into[0];
            // Only the exact text "true" turns bin locations on; any other value, or no row, takes
            // the 8-entry branch.
            if ((bool)(ls_configvalue == new PBString("true")))
            {
                ls_list.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 9 }), new PBString[] { is_barcodes,
                is_bin_barcodes, is_devices, is_users, is_desired_qoh, is_device_user, is_signatures_on_invoices, is_counting_sessions, is_transfers }));
                // Each extra row adds 76 to the list height, the window height and the button Y.
                // With 4 steps that gives 783, 1158 and 898; the 3 steps in the other branch give
                // 707, 1082 and 822.
                dw_list.Height = (PBInt)((PBLong)new PBInt(479) + (PBLong)new PBInt(76) * (PBLong)new PBInt(4));
                Height = (PBInt)((PBLong)new PBInt(854) + (PBLong)new PBInt(76) * (PBLong)new PBInt(4));
                cb_import.Y = (PBInt)((PBLong)new PBInt(594) + (PBLong)new PBInt(76) * (PBLong)new PBInt(4));
                cb_export.Y = (PBInt)((PBLong)new PBInt(594) + (PBLong)new PBInt(76) * (PBLong)new PBInt(4));
            }
            else
            {
                ls_list.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 8 }), new PBString[] { is_barcodes,
                is_devices, is_users, is_desired_qoh, is_device_user, is_signatures_on_invoices, is_counting_sessions, is_transfers }));
                dw_list.Height = (PBInt)((PBLong)new PBInt(479) + (PBLong)new PBInt(76) * (PBLong)new PBInt(3));
                Height = (PBInt)((PBLong)new PBInt(854) + (PBLong)new PBInt(76) * (PBLong)new PBInt(3));
                cb_import.Y = (PBInt)((PBLong)new PBInt(594) + (PBLong)new PBInt(76) * (PBLong)new PBInt(3));
                cb_export.Y = (PBInt)((PBLong)new PBInt(594) + (PBLong)new PBInt(76) * (PBLong)new PBInt(3));
            }

        }
        else if ((bool)(c__imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("ML")))
        {
            // In the ML version, two labels are replaced before the list is built, and is_qoh is
            // used instead of is_desired_qoh. The designer sizes are kept, including the window
            // height of 1088.
            is_devices = new PBString("Device, site and transaction numbering");
            is_device_user = new PBString("Device ID, site and handheld user for transactions");
            ls_list.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 8 }), new PBString[] { is_barcodes,
            is_devices, is_users, is_qoh, is_device_user, is_signatures_on_invoices, is_counting_sessions, is_transfers }));
        }
        else
        {
            ls_list.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 6 }), new PBString[] { is_barcodes,
            is_devices, is_users, is_device_user, is_signatures_on_invoices, is_counting_sessions }));
            // These fixed sizes match the base values plus one step of 76: 479+76, 854+76 and
            // 594+76, for the shortest list.
            dw_list.Height = new PBInt(555);
            Height = new PBInt(930);
            cb_import.Y = new PBInt(670);
            cb_export.Y = new PBInt(670);
        }

        // The number of rows comes from whichever branch filled ls_list: 9, 8 or 6.
        li_upperbound = (PBInt)PBSystemFunctions.UpperBound((PBAny)(PBArray)ls_list);
        ll_counter = (PBLong)new PBInt(1);

        for (; (bool)(ll_counter <= (PBLong)li_upperbound); ll_counter += (PBLong)1)
        {
            // Inserting before row 0 appends, so the rows keep the order of ls_list.
            ll_row = dw_list.InsertRow((PBLong)new PBInt(0));

            // Every category starts unchecked (0); uf_ischecked later treats only 1 as checked.
            dw_list.SetItem(ll_row, new PBString("checked"), (PBAny)new PBInt(0));
            dw_list.SetItem(ll_row, new PBString("name"), (PBString)(object)((PBArray)ls_list)[ll_counter]);
        }
    }

    [PBFunctionAttribute("uf_show_status", new string[] { "boolean" }, PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_show_status(PBBoolean ab_show)
    {
        PBInt li_counter = default(PBInt);
        // Hiding the status also resets the selection: the select-all box and each row's "checked"
        // value take ab_show, which is false here.
        if ((bool)!ab_show)
        {
            cbx_select_all.Checked = ab_show;
            li_counter = new PBInt(0);

            for (; (bool)(li_counter <= (PBInt)dw_list.RowCount()); li_counter += (PBInt)(short)1)
            {
                dw_list.SetItem((PBLong)li_counter, new PBString("checked"), (PBAny)ab_show);
            }
        }
        // The progress control is shown or hidden in both cases.
        uo_progressctrl.Visible = ab_show;
    }

    [PBFunctionAttribute("uf_keyboard_lang", new string[] { "string" }, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBBoolean uf_keyboard_lang(PBString str)
    {
        PBInt li_i = default(PBInt);
        PBInt li_ascval = default(PBInt);
        li_i = new PBInt(1);
        // Scans the string one character at a time and stops at the first one whose character code
        // is above 127. For example, "abc" returns false, while a string containing a character
        // with code 200 returns true.
        for (; (bool)(li_i <= (PBInt)PBSystemFunctions.Len(str)); li_i += (PBInt)(short)1)
        {
            li_ascval = (PBInt)PBSystemFunctions.Asc(PBSystemFunctions.Mid(str, (PBLong)li_i, (PBLong)new PBInt(1)));
            if ((bool)((PBLong)li_ascval > (PBLong)new PBInt(32) & (PBLong)li_ascval > (PBLong)new PBInt(127)))
            {
                return new PBBoolean(true);
            }
        }
        return new PBBoolean(false);
    }


    [PBFunctionAttribute("uf_check_for_missing_files", new string[] { "string", "string" }, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString uf_check_for_missing_files(PBString as_path, [PBArrayAttribute(typeof(PBString))] PBUnboundedStringArray aa_files)
    {
        PBString ls_msg = new PBString("");
        PBInt li_counter = default(PBInt);
        PBInt li_upper = (PBInt)PBSystemFunctions.UpperBound((PBAny)(PBArray)aa_files);
        li_counter = new PBInt(1);

        // Tests each name joined to as_path with a backslash and collects the names that do not
        // exist.
        for (; (bool)(li_counter <= li_upper); li_counter += (PBInt)(short)1)
        {
            if ((bool)!Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(as_path + new PBString("\\") + (PBString)(object)((PBArray)aa_files)[(PBLong)li_counter]))
            {
                ls_msg += (PBString)(object)((PBArray)aa_files)[(PBLong)li_counter];

                // A ", " follows a missing name unless it is the last array entry. If all of
                // {"a","b"} are missing, the result is "a, b".
                if ((bool)((PBLong)li_counter < (PBLong)li_upper))
                {
                    ls_msg += new PBString(", ");
                }
            }
        }
        if ((bool)!c__gf_empty.gf_empty(ls_msg))
        {
            // The message is plural when the collected text contains a comma. That gives "Files a,
            // b were not found!" but "File a was not found!".
            if ((bool)(PBSystemFunctions.Pos(ls_msg, new PBString(",")) > (PBLong)new PBInt(0)))
            {
                return new PBString("Files ") + ls_msg + new PBString(" were not found!");
            }

            return new PBString("File ") + ls_msg + new PBString(" was not found!");
        }
        // When no file is missing, the PBString default value is returned instead of a message.
        return PBString.DefaultValue;
    }


    [PBFunctionAttribute("uf_ischecked", new string[] { "string" }, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBBoolean uf_ischecked(PBString as_name)
    {
        // Locates the row whose name equals as_name, searching all rows, and reports true only
        // when its "checked" value is 1.
        return (dw_list.GetItemNumber(dw_list.Find(new PBString("name = '") + as_name + new PBString("'"), (PBLong)new PBInt(1), dw_list.RowCount()), new PBString("checked")) == (PBDouble)new PBInt(1));
    }

    [PBFunctionAttribute("uf_import_transaction", new string[] { "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBBoolean uf_import_transaction(PBString as_name, PBString as_file, PBString as_datawindow_object, [PBArrayAttribute(typeof(PBString))] PBUnboundedStringArray as_fields)
    {
        PBLong ll_ret = default(PBLong);
        PBLong li_import_rows = default(PBLong);
        PBLong li_orig_rows = default(PBLong);
        PBLong ll_counter = default(PBLong);
        PBLong ll_fields = default(PBLong);
        PBInt li_k = default(PBInt);

        ll_fields = PBSystemFunctions.UpperBound((PBAny)(PBArray)as_fields);
        // Rejects the import before touching either datastore when the file or object name is
        // empty or no field names are given.
        if ((bool)(c__gf_empty.gf_empty(as_file) || c__gf_empty.gf_empty(as_datawindow_object) || ll_fields <= (PBLong)new PBInt(0)))
        {
            return new PBBoolean(false);
        }

        // Both stores share one data object, so the imported XML columns must follow the layout of
        // that DataWindow object.
        ids_orig.DataObject = (PBString)as_datawindow_object;
        ids_orig.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        // Loads the current database rows so that imported rows can be matched against them by
        // QBListID.
        ids_orig.Retrieve();

        ids_import.DataObject = (PBString)as_datawindow_object;
        ids_import.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        // -1 is a list exported with no rows: nothing to merge.
        if ((bool)(ids_import.ImportFile(new PBSaveAsTypeValue(PBSaveAsType.XML), (PBString)as_file, new PBAny[0]) >= (PBLong)new PBInt(-1)))
        {

            // Both row counts are taken once, so the progress range and the Find range are fixed
            // for the whole loop.
            li_import_rows = ids_import.RowCount();
            li_orig_rows = ids_orig.RowCount();

            uo_progressctrl.st_status.Text = new PBString("Importing ") + as_name;
            uo_progressctrl.hpb_progress.SetRange(new PBInt(0), (PBInt)li_import_rows);
            uo_progressctrl.hpb_progress.OffsetPos(new PBInt(0));

            ll_counter = (PBLong)new PBInt(0);

            for (; (bool)(ll_counter <= li_import_rows); ll_counter += (PBLong)1)
            {
                // Import rows with an empty QBListID are skipped, and rows with no match in
                // ids_orig are dropped. Existing rows missing from the file are left unchanged.
                if (!(bool)c__gf_empty.gf_empty(ids_import.GetItemString(ll_counter, new PBString("QBListID"))))
                {
                    ll_ret = ids_orig.Find(new PBString("QBListID") + new PBString(" = '") + PBSystemFunctions.String((PBAny)ids_import.GetItemString(ll_counter, new PBString("QBListID"))) + new PBString("'"), (PBLong)new PBInt(1), li_orig_rows);
                    if ((bool)(ll_ret > (PBLong)new PBInt(0)))
                    {
                        // In the ML version, the import supplies locationid; otherwise every
                        // matched row gets locationid 1.
                        if ((bool)(c__imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("ML")))
                        {
                            ids_orig.SetItem(ll_ret, new PBString("locationid"), (PBAny)ids_import.GetItemNumber(ll_counter, new PBString("locationid")));
                        }
                        else
                        {
                            ids_orig.SetItem(ll_ret, new PBString("locationid"), (PBAny)new PBInt(1));
                        }
                        li_k = new PBInt(1);

                        for (; (bool)(li_k <= (PBInt)ll_fields); li_k += (PBInt)(short)1)
                        {
                            // The column type in ids_orig decides whether a field is read as a
                            // number (int, long or number) or as a string. This keeps numeric
                            // columns from being set from text.
                            PBString types = ids_orig.Describe((PBString)(object)((PBArray)as_fields)[(PBLong)li_k] + new PBString(".ColType"));
                            if((bool)(types == new PBString("int") || types == new PBString("long") || types == new PBString("number")))
                            {
                                ids_orig.SetItem(ll_ret, (PBString)(object)((PBArray)as_fields)[(PBLong)li_k], (PBAny)ids_import.GetItemNumber(ll_counter, (PBString)(object)((PBArray)as_fields)[(PBLong)li_k]));
                            }
                            else
                            {
                                ids_orig.SetItem(ll_ret, (PBString)(object)((PBArray)as_fields)[(PBLong)li_k], ids_import.GetItemString(ll_counter, (PBString)(object)((PBArray)as_fields)[(PBLong)li_k]));
                            }
                        }
                        // The bar moves only for matched rows, so it may stop short of the range
                        // set from the full import count.
                        uo_progressctrl.hpb_progress.StepIt();
                    }
                }
            }
            // Writes all changed ids_orig rows in one Update, accepting pending text without
            // resetting the update flags. A negative result is reported and makes the import fail.
            ll_ret = (PBLong)ids_orig.Update(new PBBoolean(true), new PBBoolean(false));
            if ((bool)(ll_ret < (PBLong)new PBInt(0)))
            {
             Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Could not import"), new PBString("Failed to save data, an internal error occured. \r\nErrorCode: ") + PBSystemFunctions.String((PBAny)ll_ret), new PBIconValue(PBIcon.Exclamation));
                return new PBBoolean(false);
            }
        }
        else
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Could not import"), new PBString("Failed to import ") + as_name + new PBString(" data, an internal error occured. \r\nErrorCode: ") + PBSystemFunctions.String((PBAny)ll_ret), new PBIconValue(PBIcon.Exclamation));
            return new PBBoolean(false);
        }
        return new PBBoolean(true);
    }

    [PBFunctionAttribute("uf_export_transaction", new string[] { "string", "string", "ref datastore", "string", "string" }, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBBoolean uf_export_transaction_Sybase_PowerBuilder_Win_PBDataStore<T2>(PBString as_name, PBString as_dataobject, ref T2 ads_export, PBString as_filename, PBString as_filter) where T2 : Sybase.PowerBuilder.Win.PBDataStore
    {
        // Returns true without exporting anything when the object name or file name is empty or
        // the datastore is not valid, so callers cannot tell this case from a successful export.
        if ((bool)(c__gf_empty.gf_empty(as_dataobject) || c__gf_empty.gf_empty(as_filename) || !PBSystemFunctions.IsValid((PBPowerObject)ads_export)))
        {
            return new PBBoolean(true);
        }
        ads_export.DataObject = (PBString)as_dataobject;
        ads_export.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        // The filter is set before Retrieve but applied only afterwards, and only when it is
        // non-empty. Retrieved rows that fail it are filtered out before saving.
        ads_export.SetFilter((PBString)as_filter);
        ads_export.Retrieve();
        if ((bool)!c__gf_empty.gf_empty(as_filter))
        {
            ads_export.Filter();
        }
        // SaveAs writes the XML file, and any result other than 1 is reported as a
        // failure.
        if ((bool)(ads_export.SaveAs(as_filename, new PBSaveAsTypeValue(PBSaveAsType.XML), new PBBoolean(true)) != new PBInt(1)))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Could not export"), new PBString("Failed to export ") + as_name + new PBString(" data, an internal error occured."), new PBIconValue(PBIcon.Exclamation));
            return new PBBoolean(false);
        }
        return new PBBoolean(true);
    }

}
