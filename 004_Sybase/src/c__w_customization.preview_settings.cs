/*
 * Methods of a report-customization window that drive the preview DataWindow dw_preview and save
 * each print setting for the report in is_report_id. Each setter reads a control, usually applies
 * the value to dw_preview with Modify, stores it through the application's
 * sqlca.setreportparameter, and calls ue_back when gf_checksql reports a failure.
 * uf_basic_customization opens w_basic_customization, then reloads the stored zoom and
 * orientation, refreshes the list on the selected tab and rebuilds the preview.
 * uf_save_control_information writes an SQL script of object positions next to the executable.
 * uf_load_logo reads the report's logo blob into ib_logo.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using ValviNix;


public partial class c__w_customization : PBWindow
{
    [PBFunctionAttribute("uf_preview", new String[] {}, PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_preview()
    {
        // Redraw is off while gf_preview_full rebuilds dw_preview by reference, so the control
        // paints once when redraw is turned back on instead of at each step.
        this.dw_preview.SetRedraw(new PBBoolean(false));
        c__gf_preview_full.gf_preview_full<c__dw_preview>(ref this.dw_preview, this.is_report_id, this.@p_1);
        this.dw_preview.SetRedraw(new PBBoolean(true));
    }

    /// <summary>
    /// Applies the zoom typed in em_zoom to the print preview, then stores the text as the report's
    /// "report.zoom" parameter.
    /// </summary>
    [PBFunctionAttribute("uf_set_zoom", new String[] {}, PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_set_zoom()
    {
        // SelectItem searches from item 1 and returns 0 when no entry matches the typed text. A
        // value such as 85 that is not in the list then shows as "Custom".
        if ((bool)(ddlb_zoom.SelectItem(this.em_zoom.Text, new PBInt(1)) == new PBInt(0)))
        {
            ddlb_zoom.SelectItem(new PBString("Custom"), new PBInt(1));
        }

        // Walks the dynamic property chain datawindow.print.preview.zoom on dw_preview's Object
        // one level at a time. The final assignment sets the zoom from the Integer conversion of
        // em_zoom's text.
        PBAny lpb_dw = ((PBExtObject)dw_preview.Object)[new PBString("datawindow"), PBBoolean.False];
        PBAny lpb_pi = ((PBExtObject)(object)lpb_dw.Value)[new PBString("print"), PBBoolean.False];
        ((PBExtObject)(object)((PBExtObject)(object)lpb_pi.Value)[new PBString("preview"), PBBoolean.False].Value)[new PBString("zoom")] = (PBAny)Sybase.PowerBuilder.PBSystemFunctions.Integer((PBAny)this.em_zoom.Text);
        // The raw text is stored, not the converted integer, so uf_basic_customization can put it
        // straight back into em_zoom.
        c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(this.is_report_id, new PBString("report.zoom"), this.em_zoom.Text);
        if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
        {
            this.ue_back();
        }

    }

    /// <summary>
    /// The stored flag is inverted against the check box. Checked saves "0" and unchecked saves
    /// "1", so any reader of "report.isactive" must use the same mapping.
    /// </summary>
    [PBFunctionAttribute("uf_set_isactive", new String[] {}, PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_set_isactive()
    {
        if ((bool)cbx_isactive.Checked)
        {
            c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(this.is_report_id, new PBString("report.isactive"), new PBString("0"));
        }
        else
        {
            c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(this.is_report_id, new PBString("report.isactive"), new PBString("1"));
        }

        if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
        {
            this.ue_back();
        }

    }

    /// <summary>
    /// Maps the chosen paper-size entry to a DataWindow paper size code and stores it as
    /// "report.papersize". The last list entry is a special case that sets up a custom page.
    /// </summary>
    [PBFunctionAttribute("uf_set_papersize", new String[] {}, PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_set_papersize()
    {
        PBInt li_i = PBInt.DefaultValue;
        // Empty text means nothing is chosen, so neither the DataWindow nor the stored parameter
        // changes.
        if ((bool)c__gf_empty.gf_empty(ddlb_papersize.Text))
        {
            return;
        }

        // FindItem returns the 1-based position of the text, searching from the start. Any value
        // of 0 or less means the text matched no entry and nothing happens.
        li_i = ddlb_papersize.FindItem(ddlb_papersize.Text, new PBInt(0));
        if ((bool)((PBLong)li_i > (PBLong)new PBInt(0)))
        {
            // UpperBound of the Item array is the entry count, so this branch covers every entry
            // except the last.
            if ((bool)((PBLong)li_i != Sybase.PowerBuilder.PBSystemFunctions.UpperBound((PBAny)(PBArray)ddlb_papersize.Item)))
            {
                // The code is the position minus one. For example, the third entry sends
                // "DataWindow.Print.Paper.Size=2" and stores "2". The parameter is saved only when
                // Modify returns an empty string, which means it succeeded.
                if ((bool)(dw_preview.Modify(new PBString("DataWindow.Print.Paper.Size=") + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)((PBLong)li_i - (PBLong)new PBInt(1)))) == new PBString("")))
                {
                    c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(this.is_report_id, new PBString("report.papersize"), Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)((PBLong)li_i - (PBLong)new PBInt(1))));
                    if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
                    {
                        this.ue_back();
                        return;
                    }

                }

            }
            else if (
                (bool)
                    this.uf_modify_Sybase_PowerBuilder_Win_PBDataWindow<c__dw_preview>(
                        ref this.dw_preview, (PBString)("DataWindow.Print.Paper.Size=256")) 
                && (bool)
                    this.uf_modify_Sybase_PowerBuilder_Win_PBDataWindow<c__dw_preview>(
                        ref this.dw_preview, (PBString)("DataWindow.Print.CustomPage.Width=50")) 
                && (bool)
                    this.uf_modify_Sybase_PowerBuilder_Win_PBDataWindow<c__dw_preview>(
                        ref this.dw_preview, (PBString)("DataWindow.Print.CustomPage.Length=1000")))
            {
                // The custom page uses code 256 with width 50 and length 1000. The && chain stops
                // at the first uf_modify that fails, so the parameter is saved only if all three
                // Modify calls worked.
                c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(this.is_report_id, new PBString("report.papersize"), new PBString("256"));
                if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
                {
                    this.ue_back();
                    return;
                }

                // Selecting entry 3 and running uf_set_orientation applies and stores orientation
                // 2, because that method subtracts one from the position.
                ddlb_orientation.SelectItem(new PBInt(3));
                this.uf_set_orientation();
            }

        }

    }

    /// <summary>
    /// Wraps Modify on any DataWindow passed by reference. Modify returns an empty string on
    /// success, which gives true. On failure it shows the attempted expression, not the returned
    /// error text, and returns false.
    /// </summary>
    [PBFunctionAttribute("uf_modify", new String[] {"ref datawindow", "string"}, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBBoolean uf_modify_Sybase_PowerBuilder_Win_PBDataWindow<T0>(ref T0 adw_modify,PBString as_modify) where T0:PBDataWindow
    {
        PBString ls_error = PBString.DefaultValue;
        ls_error = adw_modify.Modify(as_modify);
        if ((bool)(ls_error != new PBString("")))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Error modify report:") + as_modify);
            return new PBBoolean(false);
        }

        return new PBBoolean(true);
    }

    /// <summary>
    /// Uses the same position-minus-one mapping as paper size. For example, entry 1 sends
    /// "DataWindow.Print.Orientation=0" and stores "0" as "report.orientation".
    /// </summary>
    [PBFunctionAttribute("uf_set_orientation", new String[] {}, PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_set_orientation()
    {
        PBInt li_i = PBInt.DefaultValue;
        if ((bool)c__gf_empty.gf_empty(ddlb_orientation.Text))
        {
            return;
        }

        li_i = ddlb_orientation.FindItem(ddlb_orientation.Text, new PBInt(0));
        // With && the Modify runs only when the text was found. The parameter is written only when
        // Modify succeeds.
        if ((bool)((PBLong)li_i > (PBLong)new PBInt(0)) && (bool)(dw_preview.Modify(new PBString("DataWindow.Print.Orientation=") + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)((PBLong)li_i - (PBLong)new PBInt(1)))) == new PBString("")))
        {
            c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(this.is_report_id, new PBString("report.orientation"), Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)((PBLong)li_i - (PBLong)new PBInt(1))));
            if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
            {
                this.ue_back();
            }

        }

    }

    /// <summary>
    /// Unlike "report.isactive", this flag is not inverted: checked saves "1" and unchecked saves
    /// "0". Nothing is applied to dw_preview here.
    /// </summary>
    [PBFunctionAttribute("uf_set_usesetting", new String[] {}, PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_set_usesetting()
    {
        if ((bool)cbx_usesetting.Checked)
        {
            c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(this.is_report_id, new PBString("report.isusesetting"), new PBString("1"));
        }
        else
        {
            c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(this.is_report_id, new PBString("report.isusesetting"), new PBString("0"));
        }

        if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
        {
            this.ue_back();
        }

    }

    [PBFunctionAttribute("uf_fill_dw", new String[] {}, PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_fill_dw()
    {
    }

    /// <summary>
    /// Writes a SQL script with one ReportSetting INSERT for each object in the report's DataWindow
    /// that has no stored setting yet. The script ends with "commit;".
    /// </summary>
    [PBFunctionAttribute("uf_save_control_information", new String[] {}, PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_save_control_information()
    {
        PBString ls_file = PBString.DefaultValue;
        PBString ls_columns = PBString.DefaultValue;
        PBUnboundedStringArray lds_columns = new PBUnboundedStringArray();
        PBString ls_element = PBString.DefaultValue;
        PBString ls_what = PBString.DefaultValue;
        PBString ls_path = PBString.DefaultValue;
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_element = PBLong.DefaultValue;
        PBInt ll_handle = PBInt.DefaultValue;
        c__uo_datastore lds_setting = null;
        // The file sits in the executable's folder and is named after the report. For example,
        // report id R1 gives <exe folder>\R1.sql.
        ls_path = (PBString)global::System.IO.Path.GetDirectoryName(global::System.Windows.Forms.Application.ExecutablePath);
        ls_file = ls_path + new PBString("\\") + this.is_report_id + new PBString(".sql");
        // Replace write mode overwrites any earlier script. FileOpen returns -1 when the file
        // cannot be opened, which is checked next.
        ll_handle = Sybase.PowerBuilder.Win.PBSystemFunctions.FileOpen(ls_file, new PBFileModeValue(PBFileMode.LineMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.LockReadWrite), new PBWriteModeValue(PBWriteMode.Replace));
        if ((bool)(ll_handle == new PBInt(-1)))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Can not create/open file"));
            return;
        }

        lds_setting = (c__uo_datastore)(object)this.CreateInstance(typeof(c__uo_datastore));
        // The report id doubles as the DataObject name. Describe on "DataWindow.Objects" then
        // lists the object names separated by tabs.
        lds_setting.DataObject = this.is_report_id;
        lds_setting.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        // gf_str2array splits that list into lds_columns and returns a count. Zero objects skips
        // the loop, but the file still receives the commit line.
        if ((bool)(c__gf_str2array.gf_str2array((PBUnboundedCharArray)lds_setting.Describe(new PBString("DataWindow.Objects")), (PBUnboundedCharArray)new PBString("\t"), ref lds_columns) > (PBLong)new PBInt(0)))
        {
            ll_element = (PBLong)new PBInt(1);
            while ((bool)(ll_element <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((PBAny)(PBArray)lds_columns)))
            {
                ls_element = (PBString)(Object)((PBArray)lds_columns)[ll_element];
                /* return variable list for SELECT clause */
                IPBValue[] select_outbuf = new IPBValue[1];
                select_outbuf[0] = (IPBValue)(ll_count);
                /* SELECT count ("Name") FROM "ReportSetting" WHERE Upper ("Name") LIKE Upper (:ls_element + '.%'); */
                String[] select_stmt_name = new String[] {"select count (\"Name\") from \"ReportSetting\"    where Upper (\"Name\")like Upper (", " +\'.%\')"};
                IPBValue[] select_stmt_var = new IPBValue[] {(IPBValue)ls_element};
                DBStatement select_stmt = new DBStatement(select_stmt_name, select_stmt_var);
                /* output variable list for DBStatement */
                DBOutputVarInfo[] select_stmt_outvar = new DBOutputVarInfo[1]{new DBOutputVarInfo (false)};
                select_stmt = new DBStatement(select_stmt, select_stmt_outvar);
                /* input variable list for DBStatement */
                IPBValue[] input_outbuf = new IPBValue[1]{(IPBValue)ls_element};
                /* output variable data types */
                PBDataType[] output_type = new PBDataType[1] {PBDataType.Long};
                PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, select_stmt, input_outbuf, select_outbuf, output_type, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
                ll_count = (PBLong)(Object)select_outbuf[0];
                // On a SQL failure the method leaves through ue_back before the commit line is
                // written.
                if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
                {
                    this.ue_back();
                    return;
                }

                if ((bool)(ll_count <= (PBLong)new PBInt(0)))
                {
                    // Describe returns "!" for an invalid property and "?" for one with no value.
                    // The object's X is used when it is valid, otherwise X1, otherwise the object
                    // is skipped.
                    if ((bool)(lds_setting.Describe(ls_element + new PBString(".X")) != new PBString("!") & lds_setting.Describe(ls_element + new PBString(".X")) != new PBString("?")))
                    {
                        ls_element += new PBString(".X");
                    }
                    else
                    {
                        if ((bool)(lds_setting.Describe(ls_element + new PBString(".X1")) != new PBString("!") & lds_setting.Describe(ls_element + new PBString(".X1")) != new PBString("?")))
                        {
                            ls_element += new PBString(".X1");
                        }
                        else
                        {
                            // The counter must be advanced before continue, because the while loop
                            // increments it only at the bottom. Without this line the same element
                            // would repeat forever.
                            ll_element += (PBLong)1;
                            continue;
                        }

                    }

                    // Single quotes are doubled so the value fits inside an SQL string literal.
                    // Tabs become the PowerBuilder escape ~t, keeping each INSERT on one line.
                    ls_what = c__gf_replace.gf_replace(lds_setting.Describe(ls_element), new PBString("\'"), new PBString("\'\'"));
                    ls_what = c__gf_replace.gf_replace(ls_what, new PBString("\t"), new PBString("~t"));
                    // For example, object t_1 with X of 120 in report R1 writes: INSERT INTO
                    // ReportSetting ("Report", "Name", "Value") VALUES ('R1', 't_1.X', '120');
                    Sybase.PowerBuilder.Win.PBSystemFunctions.FileWrite(ll_handle, new PBString("INSERT INTO ReportSetting (\"Report\", \"Name\", \"Value\") ") + new PBString("VALUES (\'") + c__gf_replace.gf_replace(this.is_report_id, new PBString("\'"), new PBString("\'\'")) + new PBString("\', \'") + c__gf_replace.gf_replace(ls_element, new PBString("\'"), new PBString("\'\'")) + new PBString("\', \'") + ls_what + new PBString("\');"));
                }

                ll_element += (PBLong)1;
            }

        }

        Sybase.PowerBuilder.Win.PBSystemFunctions.FileWrite(ll_handle, new PBString("commit;"));
        Sybase.PowerBuilder.Win.PBSystemFunctions.FileClose(ll_handle);
        // The datastore was created with CreateInstance, so it is destroyed explicitly once the
        // file is closed.
        if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsValid((PBPowerObject)lds_setting))
        {
            ((IPBSession)PBSession.CurrentSession).DestroyObject((Object)lds_setting);
        }

        Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString(""), new PBString("Information saved !"));
    }

    /// <summary>
    /// Prints dw_preview as its own print job after a row check and the printer setup dialog.
    /// </summary>
    [PBFunctionAttribute("uf_print", new String[] {}, PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_print()
    {
        PBLong ll_rows = PBLong.DefaultValue;
        PBLong ll_job = PBLong.DefaultValue;
        ll_rows = dw_preview.RowCount();
        if ((bool)(ll_rows < (PBLong)new PBInt(1)))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Attention"), new PBString("There is no data to print"));
            return;
        }

        // A negative result from PrintSetUp ends the method before any job is opened.
        if ((bool)((PBLong)Sybase.PowerBuilder.Win.PBSystemFunctions.PrintSetUp() < (PBLong)new PBInt(0)))
        {
            return;
        }

        // The job is named after the stored "report.name" parameter plus " Preview". For example,
        // a report named Orders prints as "Orders Preview".
        ll_job = Sybase.PowerBuilder.PBSystemFunctions.PrintOpen(c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(this.is_report_id, new PBString("report.name")) + new PBString(" Preview"));
        if ((bool)(ll_job < (PBLong)new PBInt(0)))
        {
            return;
        }

        // ll_rows is reused for the PrintDataWindow result. The job is closed right after,
        // whatever that result is.
        ll_rows = (PBLong)Sybase.PowerBuilder.Win.PBSystemFunctions.PrintDataWindow(ll_job, (PBDataWindow)this.dw_preview);
        Sybase.PowerBuilder.PBSystemFunctions.PrintClose(ll_job);
    }

    [PBFunctionAttribute("uf_set_scale", new String[] {}, PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_set_scale()
    {
        // The scale is applied only when em_scale holds non-empty numeric text. Unlike the paper
        // size and orientation setters, the parameter is saved without checking Modify's result.
        if ((bool)(!c__gf_empty.gf_empty(this.em_scale.Text) & Sybase.PowerBuilder.PBSystemFunctions.IsNumber(this.em_scale.Text)))
        {
            this.dw_preview.Modify(new PBString("DataWindow.Print.Scale = \'") + this.em_scale.Text + new PBString("\'"));
            c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(this.is_report_id, new PBString("report.scale"), this.em_scale.Text);
            if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
            {
                this.ue_back();
            }

        }

    }

    [PBFunctionAttribute("uf_basic_customization", new String[] {}, PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_basic_customization()
    {
        // The parameter structure passes the report id into w_basic_customization. The window's
        // reply comes back through message.PowerObjectParm.
        c__st_param lst_param = (c__st_param)(object)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
        PBString ls_null = PBString.DefaultValue;
        PBString ls_header = PBString.DefaultValue;
        PBString ls_type = PBString.DefaultValue;
        PBString ls_scale = PBString.DefaultValue;
        lst_param.list_id = this.is_report_id;
        Sybase.PowerBuilder.Win.PBSystemFunctions.OpenWithParm<c__w_basic_customization>(ref c__imdesktop.GetCurrentApplication().w_basic_customization, (PBPowerObject)lst_param);
        // An invalid PowerObjectParm means the window returned nothing, and all settings stay as
        // they are.
        if ((bool)!Sybase.PowerBuilder.PBSystemFunctions.IsValid((PBPowerObject)c__imdesktop.GetCurrentApplication().message.PowerObjectParm))
        {
            return;
        }

        // The reply is cloned before use. An empty list_id in the reply means no changes were
        // made, so nothing is reloaded.
        lst_param = (c__st_param)(Object)(PBPowerObject)(Object)Sybase.PowerBuilder.PBSystemFunctions.PBClone((PBPowerObject)c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
        ls_null = lst_param.list_id;
        if ((bool)!c__gf_empty.gf_empty(ls_null))
        {
            // Despite their names, ls_type holds the stored zoom, ls_header the stored orientation
            // and ls_scale the selected tab's name token.
            ls_type = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(this.is_report_id, new PBString("report.zoom"));
            if ((bool)!c__gf_empty.gf_empty(ls_type))
            {
                // em_zoom is overwritten only when a zoom is stored. uf_set_zoom runs either way
                // and writes the current value back.
                this.em_zoom.Text = ls_type;
            }

            this.uf_set_zoom();
            ls_header = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(this.is_report_id, new PBString("report.orientation"));
            if ((bool)(!c__gf_empty.gf_empty(ls_header) & Sybase.PowerBuilder.PBSystemFunctions.IsNumber(ls_header)))
            {
                // The stored orientation is 0-based and list positions are 1-based. For example, a
                // stored "1" selects entry 2.
                ddlb_orientation.SelectItem((PBInt)((PBLong)Sybase.PowerBuilder.PBSystemFunctions.Integer((PBAny)ls_header) + (PBLong)new PBInt(1)));
            }

            this.uf_set_orientation();
            // Takes the class name of the control on the selected tab page and extracts the second
            // "_"-separated token with gf_token. That token decides which list to refresh; an
            // unmatched name refreshes none.
            ls_scale = c__gf_token.gf_token(((PBPowerObject)(PBUserObject)(Object)((PBArray)this.tab_template.Control)[this.tab_template.Control.Extend((int)(PBLong)this.tab_template.SelectedTab)]).ClassName(), new PBString("_"), new PBInt(2));
            if ((bool)(ls_scale == new PBString("header")))
            {
                this.uf_refresh_header(this.idw_list_header, new PBString("header"));
            }
            else
            {
                if ((bool)(ls_scale == new PBString("columns")))
                {
                    this.uf_refresh_column(this.idw_list_columns, new PBString("columns"));
                }
                else
                {
                    if ((bool)(ls_scale == new PBString("progcols")))
                    {
                        this.uf_refresh_column(this.idw_list_progcols, new PBString("progcols"));
                    }
                    else
                    {
                        if ((bool)(ls_scale == new PBString("footer")))
                        {
                            this.uf_refresh_header(this.idw_list_footer, new PBString("footer"));
                        }

                    }

                }

            }

            // The preview is rebuilt last, so it reflects the reloaded zoom, orientation and
            // refreshed list.
            this.uf_preview();
        }

    }

    [PBFunctionAttribute("uf_ischangesoccured", new String[] {}, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBBoolean uf_ischangesoccured()
    {
        // Reports the ib_changed flag as it stands; this method does not compute it.
        return this.ib_changed;
    }

    [PBFunctionAttribute("uf_load_logo", new String[] {}, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBBoolean uf_load_logo()
    {
        // Reads the Logo blob of the Report row whose ListID is is_report_id. Returns true only
        // when the blob is found and copied into ib_logo.
        PBBlob lb_logo = PBBlob.DefaultValue;
        /* return variable list for SELECT clause */
        IPBValue[] selectblob_outbuf = new IPBValue[1];
        selectblob_outbuf[0] = (IPBValue)(lb_logo);
        /* selectblob "Report"."Logo"     from "Report"    where "Report"."ListID" = :is_report_id ; */
        String[] selectblob_name = new String[] {"selectblob \"Report\".\"Logo\"     from \"Report\"    where \"Report\".\"ListID\" = ", " "};
        IPBValue[] selectblob_var = new IPBValue[] {(IPBValue)is_report_id};
        DBStatement selectblob_stmt = new DBStatement(selectblob_name, selectblob_var);
        /* output variable list for DBStatement */
        DBOutputVarInfo[] selectblob_stmt_outvar = new DBOutputVarInfo[1]{new DBOutputVarInfo (false)};
        selectblob_stmt = new DBStatement(selectblob_stmt, selectblob_stmt_outvar);
        /* input variable list for DBStatement */
        IPBValue[] input_outbuf = new IPBValue[1]{(IPBValue)is_report_id};
        PBSQL.SelectBlob(((PBSessionBase)PBSession.CurrentSession).rtthis, selectblob_stmt, input_outbuf, selectblob_outbuf, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        lb_logo = (PBBlob)(Object)selectblob_outbuf[0];
        // ue_back runs on a SQL failure, but the method still goes on to the row-count check
        // below.
        if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
        {
            this.ue_back();
        }

        // Exactly one matching row is required. Zero or several rows return false and leave
        // ib_logo unchanged.
        if ((bool)(((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca).SQLNRows != (PBLong)new PBInt(1)))
        {
            return new PBBoolean(false);
        }

        // A row whose Logo is null also returns false. Only a non-null blob is copied.
        if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)lb_logo))
        {
            return new PBBoolean(false);
        }

        this.ib_logo .AssignFrom(lb_logo);
        return new PBBoolean(true);
    }



}
