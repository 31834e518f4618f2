/*
 * Lets the user pick a label size and which fields (company, site, bin name, bin description) go
 * onto bin barcode labels, then produces those labels in one of two ways.
 * uf_print_from_application prints a one-row label DataStore through a print job; its layout is
 * adjusted to the size dropdown and the check boxes. uf_print_from_idautomation instead writes one
 * row per copy to an Excel or CSV file and runs an external command on a label file. Both read bin
 * rows from a caller's uo_datastore with the columns copynumber, name, locationname, desc and
 * barcode. The create event must build the child controls before any uf_ method runs, because
 * every method reads their Checked or Text state. uf_set_size and uf_save_size keep the dropdown
 * in step with the Config row 'Bin.Label.Size'.
 */
#pragma warning disable 626
#pragma warning disable 109
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBFieldInfoCollection(new Object[]{"Width",850,typeof(Sybase.PowerBuilder.PBInt),"Height",920,typeof(Sybase.PowerBuilder.PBInt),"BackColor",67108864,typeof(Sybase.PowerBuilder.PBLong),"Text","none",typeof(Sybase.PowerBuilder.PBString),"TabTextColor",33554432,typeof(Sybase.PowerBuilder.PBLong),"PictureMaskColor",536870912,typeof(Sybase.PowerBuilder.PBLong) } )]
[PBGroup("uo_label_selection_bins", Sybase.PowerBuilder.PBGroupType.UserObject, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl")]
public  partial  class c__uo_label_selection_bins : Sybase.PowerBuilder.Win.PBUserObject
{
    // Static text "Size:" placed above the size dropdown; no method reads it.
    public c__uo_label_selection_bins.c__st_2 st_2;

    // Offers "Normal" and "Large". Its Text picks the label DataWindow and the vertical shift in
    // uf_print_from_application, and uf_save_size stores it in Config.
    public c__uo_label_selection_bins.c__ddlb_size ddlb_size;

    // Caption "Select information to print" above the four field check boxes.
    public c__uo_label_selection_bins.c__st_1 st_1;

    // Each of the four check boxes starts checked. Their state is read only when a print method or
    // uf_is_any_checked runs, not as the user clicks.
    public c__uo_label_selection_bins.c__cbx_company cbx_company;

    public c__uo_label_selection_bins.c__cbx_site cbx_site;

    public c__uo_label_selection_bins.c__cbx_bin_desc cbx_bin_desc;

    public c__uo_label_selection_bins.c__cbx_bin_name cbx_bin_name;

    // Returns true when at least one of the four field boxes is checked. The non-short-circuit |
    // reads all four. The size dropdown and the barcode are not part of the test, so a caller can
    // use this to refuse a label that would carry only a barcode.
    [PBFunction("uf_is_any_checked", new Object[]{}, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBBoolean uf_is_any_checked()
    {
        
        // Example: only cbx_site checked gives false | true | false | false = true; all four
        // unchecked gives false.
        return this.cbx_company.Checked | this.cbx_site.Checked | this.cbx_bin_desc.Checked | this.cbx_bin_name.Checked;
    }

    // Prints one label DataWindow page per copy of each bin row in ids_param, all inside one print
    // job. The layout is adjusted once, before the loop: unchecked fields are hidden and the
    // fields below them are moved up. A single label row is then refilled for each bin and printed
    // copynumber times, so the layout changes apply to every label.
    [PBFunction("uf_print_from_application", new Object[]{"uo_datastore"}, PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_print_from_application(c__uo_datastore ids_param)
    {
        
        // Created below and destroyed at the end of the method; it holds exactly one row, reused
        // for every bin.
        c__uo_datastore lds_label = null;
        
        PBLong ll_label_row = PBLong.DefaultValue;
        
        PBLong ll_job_handle = PBLong.DefaultValue;
        
        PBLong ll_no_of_copies = PBLong.DefaultValue;
        
        PBLong ll_number_of_rows = PBLong.DefaultValue;
        
        PBLong ll_copy_number = PBLong.DefaultValue;
        
        PBLong ll_label_copy_number = PBLong.DefaultValue;
        
        PBLong ll_ret = PBLong.DefaultValue;
        
        // Never assigned, so it keeps PBString.DefaultValue; it is written into label fields to
        // blank them when the source value is empty.
        PBString ls_empty = PBString.DefaultValue;
        
        PBString ls_bin_name = PBString.DefaultValue;
        
        PBString ls_site_name = PBString.DefaultValue;
        
        PBString ls_bin_desc = PBString.DefaultValue;
        
        PBString ls_barcode = PBString.DefaultValue;
        
        PBString ls_label_name = PBString.DefaultValue;
        
        PBString ls_size = PBString.DefaultValue;
        
        PBString ls_company_name = PBString.DefaultValue;
        
        // Distance each hidden field pulls the fields below it upward, and the amount Header.Width
        // shrinks per hidden field: 94 for Large labels, 48 otherwise.
        PBInt li_start_corr = PBInt.DefaultValue;
        
        // Any text other than "Large", including nothing selected, falls through to the normal
        // label.
        ls_size = this.ddlb_size.@Text;
        
        // Large selects d_barcode_label_bins_large with a 94 shift. Every other value selects
        // d_barcode_label_bins with a 48 shift.
        if (ls_size == new PBString("Large"))
        {
            ls_label_name = new PBString("d_barcode_label_bins_large");
            li_start_corr = new PBInt(94);
        }
        else
        {
            ls_label_name = new PBString("d_barcode_label_bins");
            li_start_corr = new PBInt(48);
        }
        // DataObject must be set before SetTransObject and InsertRow, because the row's columns
        // come from the DataWindow object.
        lds_label = (c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore));
        ((Sybase.PowerBuilder.PBDataStore)lds_label).DataObject = ls_label_name;
        ((Sybase.PowerBuilder.PBDataStore)lds_label).SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        // InsertRow(0) appends a row and returns its number, or -1 on failure. This single row is
        // overwritten for every bin before it is printed.
        ll_label_row = ((Sybase.PowerBuilder.PBDataStore)lds_label).InsertRow(new PBInt(0));
        // Catches the -1 failure; nothing has been printed yet and no print job is open at this
        // point.
        if (ll_label_row < new PBInt(1))
        {
            // Only message in this method that uses a stop icon; the method ends without printing.
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Fail to print label!"), new PBIconValue(PBIcon.StopSign));
            return;
        }
        // Company is the topmost field. Hiding it moves site_name, bin_name, bin_desc, bin_bar and
        // bin_barcode up by li_start_corr. Each Modify reads the current value with Describe, so
        // shifts from later blocks add up. Example, Normal size: a field at Y 300 becomes 252
        // here. If site is also unchecked, the next block moves it again to 204.
        if ((PBBoolean)!this.cbx_company.Checked)
        {
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("t_company_name.Visible= '0'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("site_name.Y= '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("site_name.Y"))) - li_start_corr) + new PBString("'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("bin_name.Y= '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("bin_name.Y"))) - li_start_corr) + new PBString("'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("bin_desc.Y= '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("bin_desc.Y"))) - li_start_corr) + new PBString("'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("bin_bar.Y= '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("bin_bar.Y"))) - li_start_corr) + new PBString("'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("bin_barcode.Y= '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("bin_barcode.Y"))) - li_start_corr) + new PBString("'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("Header.Width = '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("Header.Width"))) - li_start_corr) + new PBString("'"));
        }
        // Hiding site moves only the fields below it: bin_name, bin_desc, bin_bar and bin_barcode,
        // each by li_start_corr, and Header.Width shrinks once more.
        if ((PBBoolean)!this.cbx_site.Checked)
        {
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("site_name.Visible= '0'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("bin_name.Y= '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("bin_name.Y"))) - li_start_corr) + new PBString("'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("bin_desc.Y= '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("bin_desc.Y"))) - li_start_corr) + new PBString("'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("bin_bar.Y= '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("bin_bar.Y"))) - li_start_corr) + new PBString("'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("bin_barcode.Y= '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("bin_barcode.Y"))) - li_start_corr) + new PBString("'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("Header.Width = '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("Header.Width"))) - li_start_corr) + new PBString("'"));
        }
        // Hiding bin_name moves bin_desc and both barcode fields. With all three upper fields
        // unchecked at Large size, bin_desc ends 3 × 94 = 282 higher than its designed Y.
        if ((PBBoolean)!this.cbx_bin_name.Checked)
        {
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("bin_name.Visible= '0'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("bin_desc.Y= '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("bin_desc.Y"))) - li_start_corr) + new PBString("'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("bin_bar.Y= '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("bin_bar.Y"))) - li_start_corr) + new PBString("'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("bin_barcode.Y= '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("bin_barcode.Y"))) - li_start_corr) + new PBString("'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("Header.Width = '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("Header.Width"))) - li_start_corr) + new PBString("'"));
        }
        // Hiding bin_desc moves only bin_bar and bin_barcode. The barcode fields have no check box
        // and are never hidden. With all four boxes unchecked at Normal size, they rise 4 × 48 =
        // 192 and Header.Width shrinks by 192.
        if ((PBBoolean)!this.cbx_bin_desc.Checked)
        {
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("bin_desc.Visible= '0'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("bin_bar.Y= '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("bin_bar.Y"))) - li_start_corr) + new PBString("'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("bin_barcode.Y= '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("bin_barcode.Y"))) - li_start_corr) + new PBString("'"));
            ((Sybase.PowerBuilder.PBDataStore)lds_label).Modify(new PBString("Header.Width = '") + PBSystemFunctions.String(PBSystemFunctions.Integer(((Sybase.PowerBuilder.PBDataStore)lds_label).Describe(new PBString("Header.Width"))) - li_start_corr) + new PBString("'"));
        }
        // Bound output array for the embedded SELECT. The query takes only the first Company row,
        // and isnull turns a null CompanyName into an empty string.
        IPBValue[] lv_company_into = new IPBValue[] { ls_company_name };
        PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] { "select first isnull (\"CompanyName\",'')" + "    from \"Company\"    " }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (IPBValue[])null, lv_company_into, new PBDataType[] { PBDataType.String }, (Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        // The company name is copied back out of the array and then written into the
        // t_company_name text. This happens even when that text was hidden above, so hiding, not
        // clearing, is what keeps it off the label.
        ls_company_name = (PBString)lv_company_into[0];
        ((Sybase.PowerBuilder.PBExtObject)(object)((Sybase.PowerBuilder.PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_label).Object)[new PBString("t_company_name"), PBBoolean.False].Value)[new PBString("text")] = ls_company_name;
        // Every row of ids_param is visited, including rows that end up with no copies printed.
        ll_number_of_rows = ((Sybase.PowerBuilder.PBDataStore)ids_param).RowCount();
        // One print job covers all labels. A negative handle means it could not be opened.
        ll_job_handle = PBSystemFunctions.PrintOpen(new PBString("Print Barcode Label"), new PBBoolean(true));
        // The method leaves before any label is printed.
        if (ll_job_handle < new PBInt(0))
        {
            return;
        }
        ll_copy_number = new PBInt(1);
        // ll_copy_number is the row index into ids_param, running 1..ll_number_of_rows; the
        // per-row copy count is ll_no_of_copies.
        for (; ll_copy_number <= ll_number_of_rows; ll_copy_number += (PBLong) 1)
        {
            // Reads this row's copynumber, the number of identical labels to print for the bin.
            ll_no_of_copies = (PBLong) ((Sybase.PowerBuilder.PBExtObject)((Sybase.PowerBuilder.PBDataStore)ids_param).Object)[new PBString("copynumber"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_copy_number }), PBBoolean.True];
            // A null or sub-1 count skips the row completely: no fields are filled and no messages
            // are shown. For example, copynumber 0 prints nothing for that bin.
            if (!(PBSystemFunctions.IsNull(ll_no_of_copies) | ll_no_of_copies < new PBInt(1)))
            {
                // The bin name is written as read. Only site_name and bin_desc below pass through
                // gf_check_string.
                ls_bin_name = ((PBString)((Sybase.PowerBuilder.PBExtObject)((Sybase.PowerBuilder.PBDataStore)ids_param).Object)[new PBString("name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_copy_number }), PBBoolean.True]);
                if ((PBBoolean)!c__gf_empty.gf_empty(ls_bin_name))
                {
                    ((Sybase.PowerBuilder.PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_label).Object)[new PBString("bin_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_label_row })] = ((PBString) ls_bin_name);
                }
                else
                {
                    ((Sybase.PowerBuilder.PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_label).Object)[new PBString("bin_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_label_row })] = ((PBString) ls_empty);
                }
                // The site name goes through gf_check_string before it reaches the label; an empty
                // value (as judged by gf_empty) is replaced by ls_empty.
                ls_site_name = ((PBString)((Sybase.PowerBuilder.PBExtObject)((Sybase.PowerBuilder.PBDataStore)ids_param).Object)[new PBString("locationname"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_copy_number }), PBBoolean.True]);
                if ((PBBoolean)!c__gf_empty.gf_empty(ls_site_name))
                {
                    ((Sybase.PowerBuilder.PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_label).Object)[new PBString("site_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_label_row })] = ((PBString) c__gf_check_string.gf_check_string(ls_site_name));
                }
                else
                {
                    ((Sybase.PowerBuilder.PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_label).Object)[new PBString("site_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_label_row })] = ((PBString) ls_empty);
                }
                // The description is handled like the site name. Each field is set on the single
                // label row, replacing the previous bin's value.
                ls_bin_desc = ((PBString)((Sybase.PowerBuilder.PBExtObject)((Sybase.PowerBuilder.PBDataStore)ids_param).Object)[new PBString("desc"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_copy_number }), PBBoolean.True]);
                if ((PBBoolean)!c__gf_empty.gf_empty(ls_bin_desc))
                {
                    ((Sybase.PowerBuilder.PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_label).Object)[new PBString("bin_desc"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_label_row })] = ((PBString) c__gf_check_string.gf_check_string(ls_bin_desc));
                }
                else
                {
                    ((Sybase.PowerBuilder.PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_label).Object)[new PBString("bin_desc"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_label_row })] = ((PBString) ls_empty);
                }
                // The barcode is checked for length before anything is printed for this bin.
                ls_barcode = ((PBString)((Sybase.PowerBuilder.PBExtObject)((Sybase.PowerBuilder.PBDataStore)ids_param).Object)[new PBString("barcode"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_copy_number }), PBBoolean.True]);
                // More than 18 characters: a warning names the bin and the row prints no copies.
                // Later rows still print. Example: a 19-character barcode skips that bin, while an
                // 18-character one prints.
                if ((PBBoolean)(PBSystemFunctions.Len(ls_barcode) > new PBInt(18)))
                {
                    // No icon argument is passed here, unlike the failure message above; the loop
                    // moves on to the next row.
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Not supported barcode length for the bin") + " " + ls_bin_name + new PBString("."), new PBString("Length of the barcode you are trying to print is greater than 18 symbols"));
                }
                else
                {
                    // bin_bar receives the gf_getbarcodestring form of the barcode, and
                    // bin_barcode receives the raw text shown beside it.
                    if ((PBBoolean)!c__gf_empty.gf_empty(ls_barcode))
                    {
                        ((Sybase.PowerBuilder.PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_label).Object)[new PBString("bin_bar"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_label_row })] = ((PBString) c__gf_getbarcodestring.gf_getbarcodestring(ls_barcode));
                        ((Sybase.PowerBuilder.PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_label).Object)[new PBString("bin_barcode"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_label_row })] = ((PBString) ls_barcode);
                    }
                    else
                    {
                        ((Sybase.PowerBuilder.PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_label).Object)[new PBString("bin_bar"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_label_row })] = ((PBString) ls_empty);
                        ((Sybase.PowerBuilder.PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_label).Object)[new PBString("bin_barcode"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_label_row })] = ((PBString) ls_empty);
                        // An empty barcode only warns. The label is still printed, with both
                        // barcode fields blank, because the copy loop below follows either branch.
                        Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Not assigned barcode for the bin") + " " + ls_bin_name + new PBString("."), new PBString("Barcode is not assigned for selected bin"));
                    }
                    // Reset for every bin so that each bin prints its own copy count.
                    ll_label_copy_number = new PBInt(1);
                    // Prints the same filled row ll_no_of_copies times. For example, copynumber 3
                    // makes three PrintDataWindow calls into the shared job.
                    for (; ll_label_copy_number <= ll_no_of_copies; ll_label_copy_number += (PBLong) 1)
                    {
                        // ll_ret is overwritten by each call and is later read once, after all
                        // rows.
                        ll_ret = (PBLong) PBSystemFunctions.PrintDataWindow(ll_job_handle, (Sybase.PowerBuilder.PBDataStore)lds_label);
                    }
                }
            }
        }
        // Only the result of the last PrintDataWindow call decides whether the job is closed or cancelled here.
        if (ll_ret > new PBInt(0))
        {
            // Sends the accumulated pages of the job to the printer.
            PBSystemFunctions.PrintClose(ll_job_handle);
        }
        else
        {
            // Reached when the last PrintDataWindow failed, or when no label was printed at all.
            // In that case ll_ret still holds PBLong.DefaultValue, which is 0 for a PowerBuilder
            // long.
            PBSystemFunctions.PrintCancel(ll_job_handle);
        }
        ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_label);
    }

    // Builds one d_barcodes_bins_csv row per label copy and writes the rows to a file in
    // as_documentsdir. It first tries Excel format and falls back to CSV. It then runs as_path
    // with a quoted label file path as its argument: as_label_name_xls after an Excel save,
    // as_label_name after a CSV save. Unlike the print path, unchecked fields are left unset in
    // the rows instead of hidden in a layout, and ddlb_size is not read.
    [PBFunction("uf_print_from_idautomation", new Object[]{"string", "uo_datastore", "string", "string", "string"}, PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_print_from_idautomation(PBString as_path, c__uo_datastore ids_param, PBString as_documentsdir, PBString as_label_name, PBString as_label_name_xls)
    {
        
        // Holds every exported row. The finally block destroys it on every exit from the try,
        // including exceptions.
        c__uo_datastore lds_label = null;
        
        PBLong ll_rows = PBLong.DefaultValue;
        
        PBLong ll_label_row = PBLong.DefaultValue;
        
        PBLong ll_no_of_copies = PBLong.DefaultValue;
        
        PBLong ll_copy_number = PBLong.DefaultValue;
        
        PBLong ll_label_copy_number = PBLong.DefaultValue;
        
        PBString ls_company_name = PBString.DefaultValue;
        
        PBString ls_bin_name = PBString.DefaultValue;
        
        PBString ls_value = PBString.DefaultValue;
        
        // Set to true only when the Excel save succeeds. A true value makes the CSV step below be
        // skipped.
        PBBoolean lb_problems = new PBBoolean(false);
        
        lds_label = (c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore));
        ((Sybase.PowerBuilder.PBDataStore)lds_label).DataObject = new PBString("d_barcodes_bins_csv");
        ((Sybase.PowerBuilder.PBDataStore)lds_label).SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        // Same first-row company query as the print path. Its result is written into rows only
        // when cbx_company is checked.
        IPBValue[] lv_company_into = new IPBValue[] { ls_company_name };
        PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] { "select first isnull (\"CompanyName\",'')" + "    from \"Company\" " }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (IPBValue[])null, lv_company_into, new PBDataType[] { PBDataType.String }, (Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        ls_company_name = (PBString)lv_company_into[0];
        // ll_copy_number again indexes rows of ids_param; ll_label_copy_number counts copies
        // within a row.
        ll_rows = ((Sybase.PowerBuilder.PBDataStore)ids_param).RowCount();
        ll_copy_number = new PBInt(1);
        for (; ll_copy_number <= ll_rows; ll_copy_number += (PBLong) 1)
        {
            // GetItemNumber reads the copy count. A null or sub-1 value skips the row, as in the
            // print path.
            ll_no_of_copies = (PBLong) ((Sybase.PowerBuilder.PBDataStore)ids_param).GetItemNumber(ll_copy_number, new PBString("copynumber"));
            if (!(PBSystemFunctions.IsNull(ll_no_of_copies) | ll_no_of_copies < new PBInt(1)))
            {
                ll_label_copy_number = new PBInt(1);
                for (; ll_label_copy_number <= ll_no_of_copies; ll_label_copy_number += (PBLong) 1)
                {
                    // One exported row per copy. For example, copynumber 3 appends three rows with
                    // the same values. A -1 result skips only that copy.
                    ll_label_row = (PBLong) ((Sybase.PowerBuilder.PBDataStore)lds_label).InsertRow(new PBInt(0));
                    if (!(ll_label_row == (PBLong) new PBInt(-1)))
                    {
                        // When the box is unchecked, company_name is left at whatever InsertRow
                        // gave the new row.
                        if ((PBBoolean)this.cbx_company.Checked)
                        {
                            ((Sybase.PowerBuilder.PBDataStore)lds_label).SetItem(ll_label_row, new PBString("company_name"), ls_company_name);
                        }
                        // ls_bin_name is refreshed only here. The barcode messages below therefore
                        // show this row's name only when cbx_bin_name is checked; otherwise they
                        // show the value left from an earlier row or the initial default.
                        if ((PBBoolean)this.cbx_bin_name.Checked)
                        {
                            ls_bin_name = ((PBString)((Sybase.PowerBuilder.PBDataStore)ids_param).GetItemString(ll_copy_number, new PBString("name")));
                            if ((PBBoolean)!c__gf_empty.gf_empty(ls_bin_name))
                            {
                                ((Sybase.PowerBuilder.PBDataStore)lds_label).SetItem(ll_label_row, new PBString("bin_name"), ls_bin_name);
                            }
                            else
                            {
                                ((Sybase.PowerBuilder.PBDataStore)lds_label).SetItem(ll_label_row, new PBString("bin_name"), new PBString(""));
                            }
                        }
                        // The description is stored through gf_check_string, or as "" when empty.
                        if ((PBBoolean)this.cbx_bin_desc.Checked)
                        {
                            ls_value = ((PBString)((Sybase.PowerBuilder.PBDataStore)ids_param).GetItemString(ll_copy_number, new PBString("desc")));
                            if ((PBBoolean)!c__gf_empty.gf_empty(ls_value))
                            {
                                ((Sybase.PowerBuilder.PBDataStore)lds_label).SetItem(ll_label_row, new PBString("bin_desc"), ((PBString) c__gf_check_string.gf_check_string(ls_value)));
                            }
                            else
                            {
                                ((Sybase.PowerBuilder.PBDataStore)lds_label).SetItem(ll_label_row, new PBString("bin_desc"), new PBString(""));
                            }
                        }
                        // The barcode is exported whatever the check boxes say.
                        ls_value = ((PBString)((Sybase.PowerBuilder.PBDataStore)ids_param).GetItemString(ll_copy_number, new PBString("barcode")));
                        // An oversize barcode warns and deletes the row just inserted. Because
                        // this runs per copy, copynumber 3 with a 20-character barcode shows the
                        // message three times and leaves no rows.
                        if ((PBBoolean)(PBSystemFunctions.Len(ls_value) > new PBInt(18)))
                        {
                            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Not supported barcode length for the bins") + " " + ls_bin_name + new PBString("."), new PBString("Length of the barcode you are trying to print is greater than 18 symbols"));
                            ((Sybase.PowerBuilder.PBDataStore)lds_label).DeleteRow(ll_label_row);
                        }
                        else
                        {
                            // Both bar and barcode get the raw value. The print path passes
                            // bin_bar through gf_getbarcodestring, and this path does not.
                            if ((PBBoolean)!c__gf_empty.gf_empty(ls_value))
                            {
                                ((Sybase.PowerBuilder.PBDataStore)lds_label).SetItem(ll_label_row, new PBString("bar"), ((PBString) ls_value));
                                ((Sybase.PowerBuilder.PBDataStore)lds_label).SetItem(ll_label_row, new PBString("barcode"), ((PBString) ls_value));
                            }
                            else
                            {
                                ((Sybase.PowerBuilder.PBDataStore)lds_label).SetItem(ll_label_row, new PBString("bar"), new PBString(""));
                                ((Sybase.PowerBuilder.PBDataStore)lds_label).SetItem(ll_label_row, new PBString("barcode"), new PBString(""));
                                // The row is kept with blank barcode columns after the warning.
                                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Not assigned barcode for the bin") + " " + ls_bin_name + new PBString("."), new PBString("Barcode is not assigned for selected bin"));
                            }
                            // Site is filled only for rows that passed the length check, since
                            // oversize rows were already deleted.
                            if ((PBBoolean)this.cbx_site.Checked)
                            {
                                // ls_value is reused here; the barcode value it held is already
                                // stored in the row.
                                ls_value = ((PBString)((Sybase.PowerBuilder.PBDataStore)ids_param).GetItemString(ll_copy_number, new PBString("locationname")));
                                if ((PBBoolean)!c__gf_empty.gf_empty(ls_value))
                                {
                                    ((Sybase.PowerBuilder.PBDataStore)lds_label).SetItem(ll_label_row, new PBString("site_name"), ((PBString) c__gf_check_string.gf_check_string(ls_value)));
                                }
                                else
                                {
                                    ((Sybase.PowerBuilder.PBDataStore)lds_label).SetItem(ll_label_row, new PBString("site_name"), new PBString(""));
                                }
                            }
                        }
                    }
                }
            }
        }
        // The try scope covers only the export and launch; the row building above runs outside it.
        try
        {
            // SaveAs with column headings, to the file named by gs_binsbarcodesxls in
            // as_documentsdir. A return of 1 means success, and only then does the Excel label
            // file get launched.
            if (((Sybase.PowerBuilder.PBDataStore)lds_label).SaveAs(as_documentsdir + new PBString("\\") + c__imdesktop.GetCurrentApplication().gs_binsbarcodesxls, new PBSaveAsTypeValue(PBSaveAsType.Excel5), new PBBoolean(true)) == new PBInt(1))
            {
                // Marks the Excel route as done, which keeps the CSV save from running.
                lb_problems = new PBBoolean(true);
                // Builds the command line as as_path, a space, and the quoted label file path, so
                // spaces in as_documentsdir or the file name stay within one argument.
                Sybase.PowerBuilder.Win.PBSystemFunctions.Run(as_path + new PBString(" \"") + as_documentsdir + new PBString("\\") + as_label_name_xls + new PBString("\""));
            }
            // Runs when the Excel save returned anything other than 1.
            if ((PBBoolean)!lb_problems)
            {
                // Writes the same rows as CSV to the file named by gs_binsbarcodescsv.
                if (((Sybase.PowerBuilder.PBDataStore)lds_label).SaveAs(as_documentsdir + new PBString("\\") + c__imdesktop.GetCurrentApplication().gs_binsbarcodescsv, new PBSaveAsTypeValue(PBSaveAsType.CSV), new PBBoolean(true)) == new PBInt(1))
                {
                    // Launches as_path on the CSV-oriented label file as_label_name.
                    Sybase.PowerBuilder.Win.PBSystemFunctions.Run(as_path + new PBString(" \"") + as_documentsdir + new PBString("\\") + as_label_name + new PBString("\""));
                }
                else
                {
                    // Reached only when both the Excel and the CSV save failed.
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Could not export"), new PBString("Failed to export barcodes data, an internal error occured."), new PBIconValue(PBIcon.StopSign));
                }
            }
        }
        catch (System.DivideByZeroException )
        {
            // Each catch turns a .NET exception into the matching PowerBuilder runtime error. The
            // throw after it runs only if PBRuntimeError.Throw returns.
            PBRuntimeError.Throw(RuntimeErrorCode.DivideByZeroException);
            throw new System.Exception();
        }
        catch (System.NullReferenceException )
        {
            PBRuntimeError.Throw(RuntimeErrorCode.NullObjectException);
            throw new System.Exception();
        }
        catch (System.IndexOutOfRangeException )
        {
            PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundException);
            throw new System.Exception();
        }
        finally
        {
            // IsValid guards against destroying an object that is not valid. The finally runs on
            // normal exit and on every exception path alike.
            if ((PBBoolean)PBSystemFunctions.IsValid(lds_label))
            {
                ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_label);
            }
        }
    }

    // Loads the stored label size from the Config row named 'Bin.Label.Size' into ddlb_size and
    // always returns 1.
    [PBFunction("uf_set_size", new Object[]{}, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBInt uf_set_size()
    {
        
        PBString ls_size = PBString.DefaultValue;
        
        // Single-value bound array for the embedded SELECT; the result is copied back into ls_size
        // right after.
        IPBValue[] lv_size_into = new IPBValue[] { ls_size };
        PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] { "select value " + "    from Config" + "    where \"Name\" ='Bin.Label.Size'    " }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (IPBValue[])null, lv_size_into, new PBDataType[] { PBDataType.String }, (Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        ls_size = (PBString)lv_size_into[0];
        // Only negative SQLCode is reported. A missing row gives SQLCode 100, which shows no
        // message and leads on to the empty or default case.
        if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode < (PBLong) new PBInt(0))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("SQL error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
        }
        // An empty value or "Normal" selects Normal. For example, a Config row saved with no
        // selection comes back as Normal.
        if ((PBBoolean)(c__gf_empty.gf_empty(ls_size) | ls_size == new PBString("Normal")))
        {
            // SelectItem with start index 0 searches the dropdown list from the beginning.
            this.ddlb_size.SelectItem(new PBString("Normal"), new PBInt(0));
        }
        else if ((PBBoolean)(ls_size == new PBString("Large")))
        {
            // Any stored value other than empty, "Normal" or "Large" leaves the dropdown selection
            // unchanged.
            this.ddlb_size.SelectItem(new PBString("Large"), new PBInt(0));
        }
        return new PBInt(1);
    }

    // Stores the current dropdown text in Config under 'Bin.Label.Size' and always returns 1.
    [PBFunction("uf_save_size", new Object[]{}, PBModifier.Public, PBFunctionType.Function)]
    public virtual PBInt uf_save_size()
    {
        
        PBString ls_size = PBString.DefaultValue;
        
        // Opens a transaction on the application's sqlca; it is ended below by uf_rollback and/or
        // uf_commit.
        c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
        // May be empty if nothing was chosen; uf_set_size later reads an empty value as Normal.
        ls_size = this.ddlb_size.@Text;
        // "on existing update" makes the insert replace the Value of an existing 'Bin.Label.Size'
        // row instead of failing on the duplicate. ls_size is passed as a bound parameter.
        PBSQL.Insert(((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into Config (\"Name\",\"Value\")" + "on existing update" + "    values ('Bin.Label.Size',", ")   " }, new IPBValue[] { ls_size }), new IPBValue[] { ls_size }, (Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode < (PBLong) new PBInt(0))
        {
            // Shows the database error text before uf_rollback runs.
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("SQL error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
            c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
        }
        // uf_commit runs after the error check, whether or not uf_rollback ran.
        c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
        return new PBInt(1);
    }

    // Creates the seven child controls. Every uf_ method dereferences these fields, so they are
    // null until this event runs.
    [PBEvent("create")]
    public override void create()
    {
        // Controls are created by nested class name with this object as parent.
        this.st_2 = (c__uo_label_selection_bins.c__st_2) this.CreateInstance(this, "c__st_2");
        this.ddlb_size = (c__uo_label_selection_bins.c__ddlb_size) this.CreateInstance(this, "c__ddlb_size");
        this.st_1 = (c__uo_label_selection_bins.c__st_1) this.CreateInstance(this, "c__st_1");
        this.cbx_company = (c__uo_label_selection_bins.c__cbx_company) this.CreateInstance(this, "c__cbx_company");
        this.cbx_site = (c__uo_label_selection_bins.c__cbx_site) this.CreateInstance(this, "c__cbx_site");
        this.cbx_bin_desc = (c__uo_label_selection_bins.c__cbx_bin_desc) this.CreateInstance(this, "c__cbx_bin_desc");
        // Last control created; the array assignment that follows lists the same seven controls.
        this.cbx_bin_name = (c__uo_label_selection_bins.c__cbx_bin_name) this.CreateInstance(this, "c__cbx_bin_name");
        ((Sybase.PowerBuilder.PBArray)this.@Control).AssignFrom(new Sybase.PowerBuilder.PBBoundedArray(typeof(Sybase.PowerBuilder.Win.PBDragObject), new PBArray.ArrayBounds(new int[] { 1, 7 }), new Sybase.PowerBuilder.Win.PBDragObject[] { this.st_2, this.ddlb_size, this.st_1, this.cbx_company, this.cbx_site, this.cbx_bin_desc, this.cbx_bin_name }));
    }

    // Destroys each child control created in create.
    [PBEvent("destroy")]
    public override void destroy()
    {
        ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_2);
        ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.ddlb_size);
        ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_1);
        ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cbx_company);
        ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cbx_site);
        ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cbx_bin_desc);
        ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cbx_bin_name);
    }

    public c__uo_label_selection_bins()
    {
        _init();
    }

    // Label "Size:" at the top left, above the dropdown. The attribute repeats the property values
    // that _init assigns.
    [PBFieldInfoCollection(new Object[]{"X",41,typeof(Sybase.PowerBuilder.PBInt),"Y",24,typeof(Sybase.PowerBuilder.PBInt),"Width",402,typeof(Sybase.PowerBuilder.PBInt),"Height",64,typeof(Sybase.PowerBuilder.PBInt),"TextSize",-10,typeof(Sybase.PowerBuilder.PBInt),"Weight",400,typeof(Sybase.PowerBuilder.PBInt),"FaceName","Tahoma",typeof(Sybase.PowerBuilder.PBString),"TextColor",33554432,typeof(Sybase.PowerBuilder.PBLong),"BackColor",67108864,typeof(Sybase.PowerBuilder.PBLong),"Text","Size:",typeof(Sybase.PowerBuilder.PBString),"FocusRectangle",false,typeof(Sybase.PowerBuilder.PBBoolean) } )]
    public  class c__st_2 : Sybase.PowerBuilder.Win.PBStaticText
    {
        // Sets position, size, font and text, then calls OnInitialUpdate after all properties are
        // assigned.
        private void _init()
        {
            // Sits at Y 24, above the dropdown at Y 108.
            this.X = new PBInt(41);
            this.Y = new PBInt(24);
            this.Width = new PBInt(402);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("Size:");
            this.FocusRectangle = new PBBoolean(false);
            ((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
        }

        // The constructor runs _init, so the control is fully set up when create obtains it.
        public c__st_2()
        {
            _init();
        }
    }

    // Dropdown at Y 108 whose Item array, bounds 1..2, holds "Normal" and "Large". These are the
    // only values uf_set_size selects and the only one the print path tests for ("Large").
    [PBFieldInfoCollection(new Object[]{"X",37,typeof(Sybase.PowerBuilder.PBInt),"Y",108,typeof(Sybase.PowerBuilder.PBInt),"Width",768,typeof(Sybase.PowerBuilder.PBInt),"Height",312,typeof(Sybase.PowerBuilder.PBInt),"TabOrder",10,typeof(Sybase.PowerBuilder.PBInt),"TextSize",-10,typeof(Sybase.PowerBuilder.PBInt),"Weight",400,typeof(Sybase.PowerBuilder.PBInt),"FaceName","Tahoma",typeof(Sybase.PowerBuilder.PBString),"TextColor",33554432,typeof(Sybase.PowerBuilder.PBLong) } )]
    public  class c__ddlb_size : Sybase.PowerBuilder.Win.PBDropDownListBox
    {
        // Assigns the two items and the lowered border before OnInitialUpdate.
        private void _init()
        {
            this.X = new PBInt(37);
            this.Y = new PBInt(108);
            this.Width = new PBInt(768);
            // Height 312 is the height of the dropped list, not of the closed box.
            this.Height = new PBInt(312);
            // TabOrder 10 is the only tab order set among the child controls shown.
            this.TabOrder = new PBInt(10);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            ((Sybase.PowerBuilder.PBArray)this.@Item).AssignFrom(new Sybase.PowerBuilder.PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 2 }), new PBString[] { new PBString("Normal"), new PBString("Large") }));
            this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.Lowered);
            ((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
        }

        public c__ddlb_size()
        {
            _init();
        }
    }

    // Caption at Y 264, between the dropdown and the check boxes. It uses the ANSI character set,
    // while the other controls use Russian.
    [PBFieldInfoCollection(new Object[]{"X",32,typeof(Sybase.PowerBuilder.PBInt),"Y",264,typeof(Sybase.PowerBuilder.PBInt),"Width",695,typeof(Sybase.PowerBuilder.PBInt),"Height",64,typeof(Sybase.PowerBuilder.PBInt),"TextSize",-10,typeof(Sybase.PowerBuilder.PBInt),"Weight",400,typeof(Sybase.PowerBuilder.PBInt),"FaceName","Tahoma",typeof(Sybase.PowerBuilder.PBString),"TextColor",33554432,typeof(Sybase.PowerBuilder.PBLong),"BackColor",67108864,typeof(Sybase.PowerBuilder.PBLong),"Text","Select information to print",typeof(Sybase.PowerBuilder.PBString),"FocusRectangle",false,typeof(Sybase.PowerBuilder.PBBoolean) } )]
    public  class c__st_1 : Sybase.PowerBuilder.Win.PBStaticText
    {
        // Same setup pattern as the other children, with OnInitialUpdate last.
        private void _init()
        {
            this.X = new PBInt(32);
            this.Y = new PBInt(264);
            this.Width = new PBInt(695);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.ANSI);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("Select information to print");
            this.FocusRectangle = new PBBoolean(false);
            ((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
        }

        public c__st_1()
        {
            _init();
        }
    }

    // Company Name box at Y 376, checked by default. When unchecked, the printed label hides
    // t_company_name and the exported rows leave company_name unset.
    [PBFieldInfoCollection(new Object[]{"X",37,typeof(Sybase.PowerBuilder.PBInt),"Y",376,typeof(Sybase.PowerBuilder.PBInt),"Width",622,typeof(Sybase.PowerBuilder.PBInt),"Height",80,typeof(Sybase.PowerBuilder.PBInt),"TextSize",-10,typeof(Sybase.PowerBuilder.PBInt),"Weight",400,typeof(Sybase.PowerBuilder.PBInt),"FaceName","Tahoma",typeof(Sybase.PowerBuilder.PBString),"TextColor",33554432,typeof(Sybase.PowerBuilder.PBLong),"BackColor",67108864,typeof(Sybase.PowerBuilder.PBLong),"Text","Company Name",typeof(Sybase.PowerBuilder.PBString),"Checked",true,typeof(Sybase.PowerBuilder.PBBoolean) } )]
    public  class c__cbx_company : Sybase.PowerBuilder.Win.PBCheckBox
    {
        // Assigns the properties that match the attribute above, then OnInitialUpdate.
        private void _init()
        {
            this.X = new PBInt(37);
            this.Y = new PBInt(376);
            this.Width = new PBInt(622);
            this.Height = new PBInt(80);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("Company Name");
            this.Checked = new PBBoolean(true);
            ((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
        }

        public c__cbx_company()
        {
            _init();
        }
    }

    // Site Name box at Y 484, checked by default. It controls site_name on printed labels and in
    // the exported rows.
    [PBFieldInfoCollection(new Object[]{"X",37,typeof(Sybase.PowerBuilder.PBInt),"Y",484,typeof(Sybase.PowerBuilder.PBInt),"Width",622,typeof(Sybase.PowerBuilder.PBInt),"Height",80,typeof(Sybase.PowerBuilder.PBInt),"TextSize",-10,typeof(Sybase.PowerBuilder.PBInt),"Weight",400,typeof(Sybase.PowerBuilder.PBInt),"FaceName","Tahoma",typeof(Sybase.PowerBuilder.PBString),"TextColor",33554432,typeof(Sybase.PowerBuilder.PBLong),"BackColor",67108864,typeof(Sybase.PowerBuilder.PBLong),"Text","Site Name",typeof(Sybase.PowerBuilder.PBString),"Checked",true,typeof(Sybase.PowerBuilder.PBBoolean) } )]
    public  class c__cbx_site : Sybase.PowerBuilder.Win.PBCheckBox
    {
        // Assigns the properties that match the attribute above, then OnInitialUpdate.
        private void _init()
        {
            this.X = new PBInt(37);
            this.Y = new PBInt(484);
            this.Width = new PBInt(622);
            this.Height = new PBInt(80);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("Site Name");
            this.Checked = new PBBoolean(true);
            ((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
        }

        public c__cbx_site()
        {
            _init();
        }
    }

    // Bin Description box at Y 700, below Bin Name at Y 592. The on-screen order is company, site,
    // bin name, description, the same top-to-bottom order in which uf_print_from_application moves
    // label fields up.
    [PBFieldInfoCollection(new Object[]{"X",37,typeof(Sybase.PowerBuilder.PBInt),"Y",700,typeof(Sybase.PowerBuilder.PBInt),"Width",622,typeof(Sybase.PowerBuilder.PBInt),"Height",80,typeof(Sybase.PowerBuilder.PBInt),"TextSize",-10,typeof(Sybase.PowerBuilder.PBInt),"Weight",400,typeof(Sybase.PowerBuilder.PBInt),"FaceName","Tahoma",typeof(Sybase.PowerBuilder.PBString),"TextColor",33554432,typeof(Sybase.PowerBuilder.PBLong),"BackColor",67108864,typeof(Sybase.PowerBuilder.PBLong),"Text","Bin Description",typeof(Sybase.PowerBuilder.PBString),"Checked",true,typeof(Sybase.PowerBuilder.PBBoolean) } )]
    public  class c__cbx_bin_desc : Sybase.PowerBuilder.Win.PBCheckBox
    {
        // Assigns the properties that match the attribute above, then OnInitialUpdate.
        private void _init()
        {
            this.X = new PBInt(37);
            this.Y = new PBInt(700);
            this.Width = new PBInt(622);
            this.Height = new PBInt(80);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("Bin Description");
            this.Checked = new PBBoolean(true);
            ((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
        }

        public c__cbx_bin_desc()
        {
            _init();
        }
    }

    // Bin Name box at Y 592, checked by default. In the export path it also decides whether
    // ls_bin_name is read for the warning messages.
    [PBFieldInfoCollection(new Object[]{"X",37,typeof(Sybase.PowerBuilder.PBInt),"Y",592,typeof(Sybase.PowerBuilder.PBInt),"Width",622,typeof(Sybase.PowerBuilder.PBInt),"Height",80,typeof(Sybase.PowerBuilder.PBInt),"TextSize",-10,typeof(Sybase.PowerBuilder.PBInt),"Weight",400,typeof(Sybase.PowerBuilder.PBInt),"FaceName","Tahoma",typeof(Sybase.PowerBuilder.PBString),"TextColor",33554432,typeof(Sybase.PowerBuilder.PBLong),"BackColor",67108864,typeof(Sybase.PowerBuilder.PBLong),"Text","Bin Name",typeof(Sybase.PowerBuilder.PBString),"Checked",true,typeof(Sybase.PowerBuilder.PBBoolean) } )]
    public  class c__cbx_bin_name : Sybase.PowerBuilder.Win.PBCheckBox
    {
        // Assigns the properties that match the attribute above, then OnInitialUpdate.
        private void _init()
        {
            this.X = new PBInt(37);
            this.Y = new PBInt(592);
            this.Width = new PBInt(622);
            this.Height = new PBInt(80);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("Bin Name");
            this.Checked = new PBBoolean(true);
            ((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
        }

        public c__cbx_bin_name()
        {
            _init();
        }
    }

}
