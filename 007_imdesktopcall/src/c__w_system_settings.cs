/*
 * Fills the settings window's general and advanced tabs once the window has opened. Values come
 * from INI profile entries, from configuration values read through gf_getconfigvalue, and from one
 * direct query on the Config table. Loading first decides whether this is a first run and hands
 * off to uf_firstrun, closing the window if that returns false. Most checkboxes are checked for
 * any stored value other than exactly "false", and the loaded strings are also kept in instance
 * fields. Which controls get loaded depends on gs_torteniaversion and gs_functionality.
 */
using global::Sybase.PowerBuilder;
using global::Sybase.PowerBuilder.DB;
using global::Sybase.PowerBuilder.Win;
using global::System;
using global::System.Data;
using global::System.Diagnostics;
using global::System.Drawing;

[PBGroup("w_system_settings", PBGroupType.window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
[PBFieldInfoCollection(new object[] { "Width", 1760, typeof(PBInt), "Height", 2504, typeof(PBInt), "Title", "Settings", typeof(PBString), "Icon", "main.ico", typeof(PBString), "ToolbarVisible", false, typeof(PBBoolean) })]
public partial class c__w_system_settings : c__uo_window
{
    public c__w_system_settings.c__uo_progressctl uo_progressctl;

    public c__w_system_settings.c__cb_ok cb_ok;

    public c__w_system_settings.c__cb_cancel cb_cancel;

    // Holds the general and advanced tab pages whose controls ue_postopen fills.
    public c__w_system_settings.c__tab_settings tab_settings;

    [PBEvent("ue_postopen")]
    public virtual void ue_postopen()
    {
        PBString ls_description = PBString.DefaultValue;
        PBString ls_recoveryperiod = PBString.DefaultValue;
        PBString ls_backuppath = new PBString("");
        PBLong ll_pos = PBLong.DefaultValue;
        // Created up front so that GetChild can fill it through its ref parameter.
        PBDataWindowChild ldwc_account = (PBDataWindowChild)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(PBDataWindowChild));
        PBString ls_getdataifsynch = PBString.DefaultValue;
        PBString ls_getcmandpays = PBString.DefaultValue;
        this.register_controls();
        this.tab_settings.tabpage_general.sle_qbfile.Text = Sybase.PowerBuilder.Win.PBSystemFunctions.ProfileString(c__imdesktop.GetCurrentApplication().gs_ini_file, new PBString("Application"), new PBString("QBFile"), new PBString(""));
        this.BringToTop = new PBBoolean(true);
        // With no stored file path, the browse button's clicked handler is run directly, so a path
        // can be chosen before the field is locked below.
        if (this.tab_settings.tabpage_general.sle_qbfile.Text == new PBString(""))
        {
            this.tab_settings.tabpage_general.cb_browse.clicked();
        }
        // From here the path can't be edited in this window: browse is disabled, the field is
        // display-only, and its background matches the window's.
        this.tab_settings.tabpage_general.cb_browse.Enabled = new PBBoolean(false);
        this.tab_settings.tabpage_general.sle_qbfile.DisplayOnly = new PBBoolean(true);
        this.tab_settings.tabpage_general.sle_qbfile.BackColor = this.BackColor;
        // Adds the single empty row that the listid assignment and the GetItemString check below
        // rely on as row 1.
        this.tab_settings.tabpage_general.dw_account.InsertRow((PBLong)new PBInt(0));
        this.tab_settings.tabpage_general.dw_account.GetChild<PBDataWindowChild>(new PBString("listid"), ref ldwc_account);
        // The child list must be bound to sqlca before Retrieve is called in the next condition.
        ldwc_account.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        // Uses the non-short-circuit |, so Retrieve always runs and the INI is always read. A
        // first run is assumed when fewer than two rows come back or Initialized isn't "1". For
        // example, one row with Initialized "1" still counts as a first run.
        if (ldwc_account.Retrieve() < (PBLong)new PBInt(2) | new PBString("1") != Sybase.PowerBuilder.Win.PBSystemFunctions.ProfileString(c__imdesktop.GetCurrentApplication().gs_ini_file, new PBString("Application"), new PBString("Initialized"), new PBString("0")))
        {
            this.ib_firstrun = new PBBoolean(true);
            // A false result closes the window, and the return skips all further loading.
            if (!this.uf_firstrun())
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
                return;
            }
        }
        this.load_serial_lot_number_settings();
        if (c__imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("ML"))
        {
            // When the main key is empty, the generic Manager.Approval.Adjustment value is used
            // instead; the Mobile key below falls back the same way.
            this.is_managerapprovalrequiredmain = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Manager.Approval.Adjustment.Main"));
            if (c__gf_empty.gf_empty(this.is_managerapprovalrequiredmain))
            {
                this.is_managerapprovalrequiredmain = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Manager.Approval.Adjustment"));
            }
            this.is_managerapprovalrequiredmobile = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Manager.Approval.Adjustment.Mobile"));
            if (c__gf_empty.gf_empty(this.is_managerapprovalrequiredmobile))
            {
                this.is_managerapprovalrequiredmobile = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Manager.Approval.Adjustment"));
            }
            // Any value other than exactly "false", including an empty string left after the
            // fallback, checks the box.
            this.tab_settings.tabpage_general.cbx_managerapprovaladjmain.Checked = new PBString("false") != this.is_managerapprovalrequiredmain;
            this.tab_settings.tabpage_general.cbx_managerapprovaladjmobile.Checked = new PBString("false") != this.is_managerapprovalrequiredmobile;
            // The combined box is checked only when both the main and mobile boxes are checked.
            this.tab_settings.tabpage_general.cbx_managerapproval.Checked = this.tab_settings.tabpage_general.cbx_managerapprovaladjmain.Checked & this.tab_settings.tabpage_general.cbx_managerapprovaladjmobile.Checked;
            // These two settings are loaded only while is_qbmultilocationenabled is exactly
            // "false"; otherwise the checkboxes keep their current state.
            if (new PBString("false") == this.is_qbmultilocationenabled)
            {
                this.is_itemsalllocations = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("AllItemAvailableOnAllLocations"));
                this.is_reassigntransaction = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("NotReassignTransactions"));
                this.tab_settings.tabpage_general.cbx_itemsalllocations.Checked = new PBString("false") != this.is_itemsalllocations;
                this.tab_settings.tabpage_advanced.cbx_reassigntransaction.Checked = new PBString("false") != this.is_reassigntransaction;
            }
        }
        else
        {
            this.is_managerapprovalrequired = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Manager.Approval.Adjustment"));
            this.tab_settings.tabpage_general.cbx_managerapprovaladj.Checked = new PBString("false") != this.is_managerapprovalrequired;
            // Outside the ML version, this box is always shown unchecked, whatever
            // AllItemAvailableOnAllLocations holds.
            this.tab_settings.tabpage_general.cbx_itemsalllocations.Checked = new PBBoolean(false);
        }
        // Read in every branch, unlike the checkbox above, so the flag reflects the stored value
        // even when the box was forced off.
        this.ib_allitemavailableonalllocations = new PBString("false") != c__gf_getconfigvalue.gf_getconfigvalue(new PBString("AllItemAvailableOnAllLocations"));
        this.is_defaultadjustmentaccountid = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Adjustment.Account"));
        ((PBExtObject)this.tab_settings.tabpage_general.dw_account.Object)[new PBString("listid"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]
        {
            (PBLong)new PBInt(1)
        })] = (PBAny)this.is_defaultadjustmentaccountid;
        // On a non-first run with no default account set, Cancel is disabled.
        if (!this.ib_firstrun & this.tab_settings.tabpage_general.dw_account.GetItemString((PBLong)new PBInt(1), new PBString("listid")) == new PBString(""))
        {
            this.cb_cancel.Enabled = new PBBoolean(false);
        }
        this.is_generatebarcodes = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Generate.Barcode"));
        this.tab_settings.tabpage_general.cbx_generatebarcode.Checked = new PBString("false") != this.is_generatebarcodes;
        // The signature and packing settings are loaded only when gs_functionality isn't "INV";
        // otherwise those controls keep their current state.
        if (c__imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV"))
        {
            this.is_takecustsignature = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Take.Customers.Signature"));
            this.tab_settings.tabpage_general.cbx_take_cust_sign.Checked = new PBString("false") != this.is_takecustsignature;
            this.is_packorder = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Pack.Order"));
            // An empty or null value is normalised to "false", so the box starts unchecked.
            if (this.is_packorder == new PBString("") | Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)this.is_packorder))
            {
                this.is_packorder = new PBString("false");
            }
            // A first run in "VER" functionality forces pack-order checked, whatever is stored.
            this.tab_settings.tabpage_general.cbx_packorder.Checked = (this.ib_firstrun & c__imdesktop.GetCurrentApplication().gs_functionality == new PBString("VER")) | new PBString("false") != this.is_packorder;
            this.is_packpaidinvoice = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Pack.Paid.Invoice"));
            if (this.is_packpaidinvoice == new PBString("") | Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)this.is_packpaidinvoice))
            {
                this.is_packpaidinvoice = new PBString("false");
            }
            this.tab_settings.tabpage_general.cbx_pack_paid_invoice.Checked = new PBString("false") != this.is_packpaidinvoice;
            // The age dropdown is enabled only while its checkbox is checked.
            this.tab_settings.tabpage_general.ddlb_paid_invoices.Enabled = this.tab_settings.tabpage_general.cbx_pack_paid_invoice.Checked;
            this.is_packpaidinvoicenotolder = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Pack.Paid.Invoice.Not.Older.Than"));
            if (!c__gf_empty.gf_empty(this.is_packpaidinvoicenotolder))
            {
                // FindItem searches from index 0, which covers the whole list; its result is
                // passed straight to SelectItem.
                this.tab_settings.tabpage_general.ddlb_paid_invoices.SelectItem(this.tab_settings.tabpage_general.ddlb_paid_invoices.FindItem(this.is_packpaidinvoicenotolder, new PBInt(0)));
            }
            else
            {
                // With no stored age, item 7 of the dropdown is selected.
                this.tab_settings.tabpage_general.ddlb_paid_invoices.SelectItem(new PBInt(7));
            }
            this.is_packreceipt = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Pack.Sales.Receipt"));
            if (this.is_packreceipt == new PBString("") | Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)this.is_packreceipt))
            {
                this.is_packreceipt = new PBString("false");
            }
            this.tab_settings.tabpage_general.cbx_packreceipt.Checked = new PBString("false") != this.is_packreceipt;
            // As with paid invoices, the receipt age dropdown follows its checkbox, and item 7 is
            // the default below.
            this.tab_settings.tabpage_general.ddlb_receipt.Enabled = this.tab_settings.tabpage_general.cbx_packreceipt.Checked;
            this.is_packreceiptnotolder = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Pack.Sales.Receipt.Not.Older.Than"));
            if (!c__gf_empty.gf_empty(this.is_packreceiptnotolder))
            {
                this.tab_settings.tabpage_general.ddlb_receipt.SelectItem(this.tab_settings.tabpage_general.ddlb_receipt.FindItem(this.is_packreceiptnotolder, new PBInt(0)));
            }
            else
            {
                this.tab_settings.tabpage_general.ddlb_receipt.SelectItem(new PBInt(7));
            }
            this.is_packall = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Pack.All"));
            if (this.is_packall == new PBString("") | Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)this.is_packall))
            {
                this.is_packall = new PBString("false");
            }
            // Pack-all is usable only when pack-order is checked, but its checked state is loaded
            // either way.
            this.tab_settings.tabpage_general.cbx_pack_all.Enabled = this.tab_settings.tabpage_general.cbx_packorder.Checked;
            this.tab_settings.tabpage_general.cbx_pack_all.Checked = new PBString("false") != this.is_packall;
            // The mandatory-signature setting is read only when signatures are taken; otherwise
            // the box is disabled and cleared.
            if (this.tab_settings.tabpage_general.cbx_take_cust_sign.Checked)
            {
                this.is_custsignaturemandatory = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Customers.Signature.Mandatory"));
                this.tab_settings.tabpage_general.cbx_cust_sign_mandatory.Checked = new PBString("false") != this.is_custsignaturemandatory;
            }
            else
            {
                this.tab_settings.tabpage_general.cbx_cust_sign_mandatory.Enabled = new PBBoolean(false);
                this.tab_settings.tabpage_general.cbx_cust_sign_mandatory.Checked = new PBBoolean(false);
            }
            this.is_keepsalesrep = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Keep.SalesRep.After.Editing"));
            // Unlike most boxes here, this one is checked only for exactly "true", so an empty
            // value leaves it unchecked.
            this.tab_settings.tabpage_advanced.cbx_salesreps.Checked = new PBString("true") == this.is_keepsalesrep;
        }
        // Defaults to "00:00" when the INI has no DBBackup entry, and again when the stored text
        // isn't a valid time.
        this.is_backuptime = Sybase.PowerBuilder.Win.PBSystemFunctions.ProfileString(c__imdesktop.GetCurrentApplication().gs_ini_file, new PBString("Application"), new PBString("DBBackup"), new PBString("00:00"));
        if (Sybase.PowerBuilder.PBSystemFunctions.IsTime(this.is_backuptime) == new PBBoolean(false))
        {
            this.is_backuptime = new PBString("00:00");
        }
        ((PBMultiLineEdit)this.tab_settings.tabpage_advanced.em_backup_time).Text = this.is_backuptime;
        // Read back from the edit control, so is_backuptime holds the text in the control's own
        // form.
        this.is_backuptime = ((PBMultiLineEdit)this.tab_settings.tabpage_advanced.em_backup_time).Text;
        // Output buffer for the Select below; slot 0 receives the Backup.Path value.
        IPBValue[] la_values = new IPBValue[]
        {
            ls_backuppath
        };
        // isnull turns a null value into an empty string, so the empty check below catches both
        // cases.
        DBStatement lstmt_select = new DBStatement(new DBStatement(new string[]
        {
            "select isnull (value,'') from Config where name ='Backup.Path' "
        }, (IPBValue[])null), new DBOutputVarInfo[]
        {
            new DBOutputVarInfo(false)
        });
        PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, lstmt_select, (IPBValue[])null, la_values, new PBDataType[]
        {
            PBDataType.PBString
        }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        ls_backuppath = (PBString)la_values[0];
        // With no stored path, the default is built from the executable's directory, with each
        // backslash doubled. For example, C:\App becomes C:\\App and then C:\\App\\db_backup.
        if (c__gf_empty.gf_empty(ls_backuppath))
        {
            ls_backuppath = (PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            ll_pos = new PBInt(1);
            ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_backuppath, new PBString("\\"), ll_pos);
            while (ll_pos > new PBInt(0))
            {
                ls_backuppath = Sybase.PowerBuilder.PBSystemFunctions.Replace(ls_backuppath, ll_pos, new PBInt(1), new PBString("\\\\"));
                // The search restarts two characters past the replaced spot, so the newly inserted
                // pair isn't matched again.
                ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_backuppath, new PBString("\\"), ll_pos + new PBInt(2));
            }
            ls_backuppath += new PBString("\\\\db_backup");
        }
        this.tab_settings.tabpage_advanced.sle_backuppath.Text = ls_backuppath;
        // "Purchase", "Sales" and "Both" map onto the two flags; any other value leaves both at
        // "false".
        ls_description = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Description.On.Transactions"));
        this.is_purchasedesc = new PBString("false");
        this.is_salesdesc = new PBString("false");
        if (ls_description == new PBString("Purchase"))
        {
            this.is_purchasedesc = new PBString("true");
        }
        else
        {
            if (ls_description == new PBString("Sales"))
            {
                this.is_salesdesc = new PBString("true");
            }
            else
            {
                if (ls_description == new PBString("Both"))
                {
                    this.is_purchasedesc = new PBString("true");
                    this.is_salesdesc = new PBString("true");
                }
            }
        }
        // On a first run, both description boxes are checked regardless of the stored value.
        this.tab_settings.tabpage_advanced.cbx_purchase_desc.Checked = this.ib_firstrun | new PBString("false") != this.is_purchasedesc;
        this.tab_settings.tabpage_advanced.cbx_sales_desc.Checked = this.ib_firstrun | new PBString("false") != this.is_salesdesc;
        ls_getdataifsynch = c__gf_getconfigvalue.gf_getconfigvalue(c__w_system_settings.setting_get_data_from_qb_while_hh_syhch);
        // Also forced on for a first run, matching the description boxes.
        this.tab_settings.tabpage_advanced.cbx_get_data_if_hh_synch.Checked = this.ib_firstrun | new PBString("false") != ls_getdataifsynch;
        ls_getcmandpays = c__gf_getconfigvalue.gf_getconfigvalue(c__w_system_settings.setting_get_credit_memo_and_payments_while_recovery);
        // Checked only when the stored value is exactly "true".
        this.tab_settings.tabpage_advanced.cbx_get_cm_and_pays_on_recovery.Checked = new PBString("true") == ls_getcmandpays;
        ls_recoveryperiod = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Transactions.Recovery.Period"));
        if (!c__gf_empty.gf_empty(ls_recoveryperiod))
        {
            if (Sybase.PowerBuilder.PBSystemFunctions.IsNumber(ls_recoveryperiod))
            {
                // The stored number is kept both as the new and the current recovery time.
                this.ii_newrecovery = Sybase.PowerBuilder.PBSystemFunctions.Integer((PBAny)ls_recoveryperiod);
                this.ii_recoverytime = this.ii_newrecovery;
                // The dropdown index is the period plus one; for example, a stored 3 selects item
                // 4.
                this.tab_settings.tabpage_advanced.ddlb_recovery_period.SelectItem((PBInt)((PBLong)this.ii_recoverytime + (PBLong)new PBInt(1)));
                return;
            }
        }
        else
        {
            // With no stored period, item 2 is selected. A stored value that isn't a number leaves
            // the dropdown unchanged.
            this.tab_settings.tabpage_advanced.ddlb_recovery_period.SelectItem(new PBInt(2));
        }
    }
}
