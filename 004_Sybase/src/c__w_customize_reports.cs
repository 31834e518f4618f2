/*
 * Manages the report template window. The user picks a report type, views its templates in
 * dw_report_list, and copies, deletes or customizes them while dw_preview renders the current one.
 * Every database change runs inside a transaction that ue_postopen begins. ii_trans_cnt counts the
 * open transactions: ue_save commits and immediately begins a new one, and close rolls back
 * whatever is still open. ib_changed records unsaved work so that closequery and a report-type
 * switch can ask whether to save. Selection changes flow through uf_set_filter_and_sort and
 * uf_choose_row, which post rowfocuschanged to the list.
 */
using System;
using System.Runtime.CompilerServices;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBFieldInfoCollection(new object[] { "Width", 4215, typeof(PBInt), "Height", 2124, typeof(PBInt), "TitleBar", true, typeof(PBBoolean), "Title", "Customize Reports", typeof(PBString), "ControlMenu", true, typeof(PBBoolean), "MinBox", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong) })]
public partial class c__w_customize_reports : global::Sybase.PowerBuilder.Win.PBWindow
{
    public c__p_1 p_1;

    public c__st_zoom_p st_zoom_p;

    public c__em_zoom em_zoom;

    public c__st_zoom_custom st_zoom_custom;

    public c__ddlb_zoom ddlb_zoom;

    public c__st_zoom st_zoom;

    public c__cb_save cb_save;

    public c__cb_close cb_close;

    public c__cb_delete cb_delete;

    public c__cb_copy cb_copy;

    public c__cb_customize cb_customize;

    public c__cbx_inactive cbx_inactive;

    public c__dw_report_list dw_report_list;

    public c__ddlb_reports ddlb_reports;

    public c__st_select st_select;

    public c__gb_templates gb_templates;

    public c__ln_underline ln_underline;

    public c__dw_preview dw_preview;

    public c__gb_preview gb_preview;

    // Set true after a successful delete or copy. Cleared by a save, by discarding changes, and
    // before any forced close, so that closequery does not prompt in that case.
    public PBBoolean ib_changed = new PBBoolean(false);

    // Report type chosen in ddlb_reports. It is the retrieval argument for the list, and
    // uf_check_templates and uf_gettxnid compare it against the "Packing Slip", "Invoice" and
    // "Sales Receipt" names.
    public PBString is_current_report = new PBString("");

    // Template id that ue_refresh, uf_preview and uf_choose_row work on. When it is empty,
    // uf_choose_row keeps the list's current row.
    public PBString is_report_id = new PBString("");

    public PBString is_prev_report_id = new PBString("");

    // Sort that shows default templates first (isDefault descending), then orders by name and size
    // ascending.
    public PBString is_current_sort = new PBString("isDefault D, name A, size A");

    // Filled by GetEnvironment in resize to get the screen size.
    public PBEnvironment env = (PBEnvironment)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(PBEnvironment));

    // Number of transactions begun through uf_begin_trans and not yet committed or rolled back.
    // close rolls back once per count, so every begin and every commit or rollback must adjust it.
    public PBInt ii_trans_cnt = new PBInt(0);

    // Raised while uf_set_filter_and_sort refilters and resorts the list; uf_choose_row lowers it
    // again.
    public PBBoolean ib_process_sort = new PBBoolean(false);
    public c__w_customize_reports()
    {
        this._init();
    }

	// Runs after open through PostMethod. It begins the edit transaction, fills the report-type
	// dropdown and binds the list to sqlca. If either step fails, the window closes.
	public virtual void ue_postopen()
	{
		try
		{
			if (!(PBBoolean)c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans())
			{
				global::Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
				return;
            }

			// Counted only after uf_begin_trans succeeds, so close never rolls back a transaction
			// that was not begun.
			this.ii_trans_cnt = (PBInt)((PBLong)this.ii_trans_cnt + (PBLong)new PBInt(1));
			if (!(PBBoolean)this.uf_prepare_report_list())
			{
				global::Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
				return;
            }

			this.dw_report_list.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		}
		finally
		{
		}
	}

	// Commits only when uf_check_templates passes. After committing, it begins a fresh
	// transaction, so the count returns to its previous value and later edits are again held until
	// the next save.
	public virtual PBBoolean ue_save()
	{
		try
		{
			if (!(PBBoolean)this.uf_check_templates())
			{
				return new PBBoolean(false);
			}

			c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
			this.ii_trans_cnt = (PBInt)((PBLong)this.ii_trans_cnt - (PBLong)new PBInt(1));
			this.ib_changed = new PBBoolean(false);
			c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
			this.ii_trans_cnt = (PBInt)((PBLong)this.ii_trans_cnt + (PBLong)new PBInt(1));
			return new PBBoolean(true);
		}
		finally
		{
		}
	}

	// Rebuilds the preview for the current list row. It loads that template's DataWindow,
	// retrieves sample data, renders it, stores the template source through uf_save_srd, and then
	// applies paper settings and zoom that depend on the size. Redraw stays off until the end so
	// intermediate states are not painted.
	public virtual void ue_refresh()
	{
		try
		{
			PBString loc_size = default(PBString);
			PBString loc_zoom = default(PBString);
			PBString loc_txn = new PBString("");
			PBAny loc_datawindow = default(PBAny);
			if ((PBBoolean)(this.dw_report_list.RowCount() == new PBInt(0)))
			{
				return;
			}

			loc_size = this.dw_report_list.GetItemString(this.dw_report_list.GetRow(), new PBString("Size"));
			loc_zoom = this.dw_report_list.GetItemString(this.dw_report_list.GetRow(), new PBString("Zoom"));
			// Only Letter templates get a real transaction id as the retrieval argument. Other
			// sizes retrieve with an empty string.
			if ((PBBoolean)(loc_size == new PBString("Letter")))
			{
				loc_txn = this.uf_gettxnid();
            }

			this.dw_preview.DataObject = c__imdesktop.GetCurrentApplication().sqlca.getreportdatawindow(this.is_report_id);
			this.dw_preview.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			this.dw_preview.SetRedraw(new PBBoolean(false));
			this.dw_preview.Retrieve((PBAny)loc_txn);
			// Adds a blank row when retrieval finds nothing, so the preview still has a row to lay
			// out.
			if ((PBBoolean)(this.dw_preview.RowCount() == new PBInt(0)))
			{
				this.dw_preview.InsertRow(new PBInt(0));
			}

			// Switches the DataWindow into print preview so the page layout is shown.
			loc_datawindow = ((PBExtObject)this.dw_preview.Object)[new PBString("datawindow"), PBBoolean.False];
			((PBExtObject)((PBExtObject)loc_datawindow.Value)[new PBString("print"), PBBoolean.False].Value)[new PBString("preview")] = (PBAny)new PBString("YES");
			c__gf_updatereportbarcode.gf_updatereportbarcode(this.dw_preview);
			// The database decides per report whether gf_preview_full or gf_preview does the
			// rendering.
			if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.getreportneedfullrefresh(this.is_report_id) == new PBInt(1)))
			{
				c__gf_preview_full.gf_preview_full<c__dw_preview>(ref dw_preview, this.is_report_id, this.p_1);
			}
			else
			{
				c__gf_preview.gf_preview<c__dw_preview>(ref dw_preview, this.is_report_id, this.p_1);
            }

			// Runs after rendering so that Describe returns the syntax of the fully prepared
			// preview.
			this.uf_save_srd();
			// The "2 inch" size gets a custom page 50 wide and 200 long with a default zoom of
			// 170. Every other size gets the settings in the else branch with a default zoom of
			// 71. A zoom stored on the row overrides either default.
			if ((PBBoolean)(loc_size == new PBString("2 inch")))
			{
				this.dw_preview.Modify(new PBString("DataWindow.Print.Paper.Size=256"));
				this.dw_preview.Modify(new PBString("DataWindow.Print.Orientation=2"));
				this.dw_preview.Modify(new PBString("DataWindow.Print.CustomPage.Width=50"));
				this.dw_preview.Modify(new PBString("DataWindow.Print.CustomPage.Length=200"));
				if ((PBBoolean)(c__gf_empty.gf_empty(loc_zoom)))
				{
					this.em_zoom.Text = new PBString("170");
				}
				else
				{
					this.em_zoom.Text = loc_zoom;
                }
			}
			else
			{
				this.dw_preview.Modify(new PBString("DataWindow.Print.Paper.Size=1"));
				this.dw_preview.Modify(new PBString("DataWindow.Print.Orientation=0"));
				if ((PBBoolean)(c__gf_empty.gf_empty(loc_zoom)))
				{
					this.em_zoom.Text = new PBString("71");
				}
				else
				{
					this.em_zoom.Text = loc_zoom;
                }
			}

			// Pushes the em_zoom value chosen above into both the zoom dropdown and the preview.
			this.uf_set_zoom();
			this.dw_preview.SetRedraw(new PBBoolean(true));
		}
		finally
		{
		}
	}

	// Closes the window; closequery and close still run as part of closing.
	public virtual void ue_back()
	{
		try
		{
			global::Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
		}
		finally
		{
		}
	}

	public virtual PBBoolean uf_ischangesoccured()
	{
		try
		{
			return this.ib_changed;
		}
		finally
		{
		}
	}

	// Sets which buttons are enabled for the given row. Copy needs any rows. Customize also needs
	// a non-default row. Delete also needs a row that is neither default nor in use.
	public virtual void uf_refresh_button_status(PBLong al_currentrow)
	{
		PBLong al_rows = default(PBLong);
		al_rows = this.dw_report_list.RowCount();
		this.cb_customize.Enabled = new PBBoolean(al_rows > new PBInt(0)) & new PBBoolean(this.dw_report_list.GetItemNumber(al_currentrow, new PBString("isDefault")) != new PBInt(1));
		this.cb_copy.Enabled = new PBBoolean(al_rows > new PBInt(0));
		this.cb_delete.Enabled = new PBBoolean(al_rows > new PBInt(0)) & new PBBoolean(this.dw_report_list.GetItemNumber(al_currentrow, new PBString("inUse")) != new PBInt(1)) & new PBBoolean(this.dw_report_list.GetItemNumber(al_currentrow, new PBString("isDefault")) != new PBInt(1));
	}

	// Deletes a template from the list and the database after a Yes/No prompt whose default button
	// is No. The deletion stays uncommitted until ue_save.
	public virtual void uf_delete(PBString as_report_id)
	{
		try
		{
			PBInt li_status = default(PBInt);
			PBLong ll_row = default(PBLong);
			li_status = (PBInt)global::Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Delete Template"), new PBString("Are you sure you want to delete this template?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNo), new PBInt(2));
			// In a Yes/No box, 2 means No, so the template is kept.
			if ((PBBoolean)(li_status == new PBInt(2)))
			{
				return;
			}

			// Matches ListID case-insensitively across all rows. Find returns 0 when there is no
			// match, and uf_checkerror then closes the window.
			ll_row = this.dw_report_list.Find(new PBString("Upper(ListID) = Upper('") + as_report_id + new PBString("')"), new PBInt(1), this.dw_report_list.RowCount());
			uf_checkerror(new PBBoolean(ll_row < new PBInt(1)));
			this.dw_report_list.DeleteRow(ll_row);
			c__imdesktop.GetCurrentApplication().sqlca.deletereport(as_report_id);
			// On a database error, the unsaved flag is cleared so closing does not prompt, and
			// close rolls back the open transaction.
			if ((PBBoolean)(!(PBBoolean)c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0))))
			{
				this.ib_changed = new PBBoolean(false);
				this.ue_back();
				return;
			}

			// Moves to the row above the deleted one; deleting row 5, for example, scrolls to row
			// 4.
			this.dw_report_list.ScrollToRow(ll_row - new PBInt(1));
			this.ib_changed = new PBBoolean(true);
		}
		finally
		{
		}
	}

	// Duplicates a template under a new id from gf_uid and a name generated by the database. It
	// appends the copy to the list, then copies the report and its settings in the database and
	// calls setreportdefault for the new id. Any failed SQL step closes the window, which rolls
	// back the whole copy.
	public virtual void uf_copy(PBString as_report_id)
	{
		try
		{
			PBLong ll_row = default(PBLong);
			PBLong ll_newrow = default(PBLong);
			PBString ls_newid = default(PBString);
			PBString ls_newname = default(PBString);
			PBString ls_size = default(PBString);
			PBString ls_txn = default(PBString);
			PBByte lby_active = default(PBByte);
			ll_row = this.dw_report_list.Find(new PBString("Upper(ListID) = Upper('") + as_report_id + new PBString("')"), new PBInt(1), this.dw_report_list.RowCount());
			uf_checkerror(new PBBoolean(ll_row < new PBInt(1)));
			ls_newid = c__gf_uid.gf_uid();
			ls_newname = c__imdesktop.GetCurrentApplication().sqlca.generatenewreportname(as_report_id);
			if ((PBBoolean)(!(PBBoolean)c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0))))
			{
				this.ib_changed = new PBBoolean(false);
				this.ue_back();
				return;
			}

			ls_size = this.dw_report_list.GetItemString(ll_row, new PBString("Size"));
			lby_active = (PBByte)this.dw_report_list.GetItemNumber(ll_row, new PBString("isActive"));
			ls_txn = this.dw_report_list.GetItemString(ll_row, new PBString("TxnType"));
			// InsertRow(0) appends the new row after the last row.
			ll_newrow = this.dw_report_list.InsertRow(new PBInt(0));
			uf_checkerror(new PBBoolean(ll_newrow < new PBInt(1)));
			this.dw_report_list.SetItem(ll_newrow, new PBString("ListID"), ls_newid);
			this.dw_report_list.SetItem(ll_newrow, new PBString("Name"), ls_newname);
			this.dw_report_list.SetItem(ll_newrow, new PBString("Size"), ls_size);
			this.dw_report_list.SetItem(ll_newrow, new PBString("isActive"), lby_active);
			// The copy never inherits the default or in-use state, so Customize and Delete are
			// enabled for it.
			this.dw_report_list.SetItem(ll_newrow, new PBString("isDefault"), new PBInt(0));
			this.dw_report_list.SetItem(ll_newrow, new PBString("inUse"), new PBInt(0));
			this.dw_report_list.SetItem(ll_newrow, new PBString("TxnType"), ls_txn);
			// The list row is filled before the database copy, and a failure here closes the
			// window and discards both.
			c__imdesktop.GetCurrentApplication().sqlca.copyreport(as_report_id, ls_newid, ls_newname);
			if ((PBBoolean)(!(PBBoolean)c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0))))
			{
				this.ib_changed = new PBBoolean(false);
				this.ue_back();
				return;
			}

			c__imdesktop.GetCurrentApplication().sqlca.copyreportsettings(as_report_id, ls_newid);
			if ((PBBoolean)(!(PBBoolean)c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1))))
			{
				this.ib_changed = new PBBoolean(false);
				this.ue_back();
				return;
            }

			c__imdesktop.GetCurrentApplication().sqlca.setreportdefault(ls_newid);
			if ((PBBoolean)(!(PBBoolean)c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1))))
			{
				this.ib_changed = new PBBoolean(false);
				this.ue_back();
				return;
            }

			this.dw_report_list.ScrollToRow(ll_newrow);
			this.ib_changed = new PBBoolean(true);
		}
		finally
		{
		}
	}

	// Opens the customization window with the template id in a c__st_param. If that window leaves
	// a valid parameter object with a non-empty list_id, the matching row and preview are
	// refreshed.
	public virtual void uf_customize(PBString as_report_id)
	{
		c__st_param loc_inputarg = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
		PBString ls_return_id = default(PBString);
		if ((PBBoolean)(this.dw_report_list.RowCount() == new PBInt(0)))
		{
			return;
		}

		loc_inputarg.list_id = as_report_id;
		global::Sybase.PowerBuilder.Win.PBSystemFunctions.OpenWithParm<c__w_customization>(ref c__imdesktop.GetCurrentApplication().w_customization, (PBPowerObject)loc_inputarg);
		// An invalid PowerObjectParm means the customization window returned nothing, so the list
		// is left as it was.
		if ((PBBoolean)(!(PBBoolean)PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().message.PowerObjectParm)))
		{
			return;
		}

		loc_inputarg = (c__st_param)(object)PBSystemFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
		ls_return_id = loc_inputarg.list_id;
		if ((PBBoolean)(!(PBBoolean)c__gf_empty.gf_empty(ls_return_id)))
		{
			this.uf_refresh_template(ls_return_id);
        }
	}

	// Shared guard: when the condition is true, it shows an internal-error message and closes the
	// window through cb_close. The unsaved flag is cleared first so closequery does not ask to
	// save.
	public virtual void uf_checkerror(PBBoolean ab_condition)
	{
		try
		{
			if ((PBBoolean)ab_condition)
			{
				global::Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(c__imdesktop.GetCurrentApplication().gs_customizereportswindowname, new PBString("An internal error has occurred.\r\n") + c__imdesktop.GetCurrentApplication().gs_customizereportswindowname + new PBString(" window will be closed."), new PBIconValue(PBIcon.StopSign));
				this.ib_changed = new PBBoolean(false);
				this.cb_close.clicked();
			}
		}
		finally
		{
		}
	}

	// Loads the templates of is_current_report into the list. Retrieve returns a negative value on
	// failure, which shows an error and closes the window. Either way, the filter, sort and row
	// choice are applied afterwards.
	public virtual void uf_retrieve_template()
	{
		this.dw_report_list.SetRedraw(new PBBoolean(false));
		if ((PBBoolean)(this.dw_report_list.Retrieve((PBAny)this.is_current_report) < new PBInt(0)))
		{
			global::Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(c__imdesktop.GetCurrentApplication().gs_customizereportswindowname, new PBString("An internal error has occurred.\r\nFailed to get reports list."), new PBIconValue(PBIcon.StopSign));
			this.ib_changed = new PBBoolean(false);
			this.ue_back();
		}

		this.uf_set_filter_and_sort();
		this.dw_report_list.SetRedraw(new PBBoolean(true));
	}

	// Asks whether to save before the report type changes. It returns true when there is nothing
	// to save, when the user picks Yes and the save succeeds, or when the user picks No. It
	// returns false on Cancel or a failed save.
	public virtual PBBoolean uf_change_templates()
	{
		PBBoolean lb_changectrl = new PBBoolean(true);
		PBInt li_status = default(PBInt);
		if ((PBBoolean)this.uf_ischangesoccured())
		{
			li_status = (PBInt)global::Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Confirmation"), new PBString("Do you want to save changes?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNoCancel));
			PBInt statusx = li_status;
			if ((PBBoolean)(statusx == new PBInt(1)))
			{
				lb_changectrl = this.ue_save();
			}
			else if ((PBBoolean)(statusx == new PBInt(2)))
			{
				this.ib_changed = new PBBoolean(false);
				lb_changectrl = new PBBoolean(true);
				// Answering No discards the pending edits by rolling back the open transaction.
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				this.ii_trans_cnt = (PBInt)((PBLong)this.ii_trans_cnt - (PBLong)new PBInt(1));
			}
			else if ((PBBoolean)(statusx == new PBInt(3)))
			{
				lb_changectrl = new PBBoolean(false);
			}
        }

		return lb_changectrl;
	}

	// Save gate: checkreports must return 2 for is_current_report. Otherwise an error message is
	// shown and false is returned. The message names the two template kinds expected, which differ
	// for "Packing Slip" and for every other report.
	public virtual PBBoolean uf_check_templates()
	{
		PBLong res = default(PBLong);
		res = (PBLong)c__imdesktop.GetCurrentApplication().sqlca.checkreports(this.is_current_report);
		if ((PBBoolean)(!(PBBoolean)c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0))))
		{
			this.ib_changed = new PBBoolean(false);
			this.ue_back();
		}

		if ((PBBoolean)(res == new PBInt(2)))
		{
			return new PBBoolean(true);
		}
		else if ((PBBoolean)(this.is_current_report != new PBString("Packing Slip")))
		{
			global::Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot save changes. Please make sure that 2 templates (2inch and Letter) are in use."), new PBIconValue(PBIcon.StopSign));
			return new PBBoolean(false);
		}
		else if ((PBBoolean)(this.is_current_report == new PBString("Packing Slip")))
		{
			global::Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot save changes. Please make sure that 2 templates (Sales Order and Invoice) are in use."), new PBIconValue(PBIcon.StopSign));
			return new PBBoolean(false);
		}

		return PBBoolean.DefaultValue;
	}

	// Clears the selection, applies the active-only filter unless "Include inactive" is checked,
	// applies is_current_sort and lets uf_choose_row restore a row. Redraw stays off throughout.
	public virtual void uf_set_filter_and_sort()
	{
		PBString ls_filter_expression = default(PBString);
		this.ib_process_sort = new PBBoolean(true);
		this.dw_report_list.SetRedraw(new PBBoolean(false));
		this.dw_report_list.SelectRow(new PBInt(0), new PBBoolean(false));
		// An empty filter string removes filtering, so inactive rows are shown too.
		if ((PBBoolean)this.cbx_inactive.Checked)
		{
			ls_filter_expression = new PBString("");
		}
		else
		{
			ls_filter_expression = new PBString("isActive = 1");
        }

		this.dw_report_list.SetFilter(ls_filter_expression);
		this.dw_report_list.Filter();
		this.dw_report_list.SetSort(this.is_current_sort);
		this.dw_report_list.Sort();
		this.uf_choose_row();
		this.dw_report_list.SetRedraw(new PBBoolean(true));
	}

	// Returns true only when checkreportinuse gives 0 for the id and size. A SQL error also yields
	// false.
	public virtual PBBoolean uf_check_inuse(PBString as_listid, PBString as_size)
	{
		PBInt li_cnt = default(PBInt);
		li_cnt = c__imdesktop.GetCurrentApplication().sqlca.checkreportinuse(as_listid, as_size);
		if ((PBBoolean)(!(PBBoolean)c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0))))
		{
			return new PBBoolean(false);
		}

		return new PBBoolean(li_cnt == new PBInt(0));
	}

	// Fills ddlb_reports with each distinct token("TxnType",'::',1) value from Report, in
	// ascending order. It returns false only when the cursor cannot be opened.
	public virtual PBBoolean uf_prepare_report_list()
	{
		DBCursor loc_c_templatelist = default(DBCursor);
		PBString ls_txnid = PBString.DefaultValue;
		IPBValue[] loc_values = default(IPBValue[]);
		loc_c_templatelist = new DBCursor("__DBVARPrefix_report_ddlb", new string[] { "select distinct token (\"TxnType\",'::',1)as \"Txn\" " + "   from \"Report\" " + "   order by \"Txn\" asc " }, (IPBValue[])null, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);

		PBSQL.Open(((PBSessionBase)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, loc_c_templatelist);
		if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)))
		{
			return new PBBoolean(false);
		}

		// Fetches until SQLCode is no longer 0, which covers both end of data and an error. Only
		// rows fetched with SQLCode 0 are added.
		do
		{
			loc_values = new IPBValue[] { ls_txnid };
			PBSQL.Fetch(((PBSessionBase)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, (DBDeclaration)loc_c_templatelist, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String }, loc_values);
			ls_txnid = (PBString)loc_values[0];
			if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
			{
				this.ddlb_reports.AddItem(ls_txnid);
			}
		}
		while ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)));

		PBSQL.Close(((PBSessionBase)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, (DBDeclaration)loc_c_templatelist);
		return new PBBoolean(true);
	}

	// Re-renders the already loaded preview without reloading its DataObject, using the same
	// full-or-normal choice as ue_refresh.
	public virtual void uf_preview()
	{
		try
		{
			this.dw_preview.SetRedraw(new PBBoolean(false));
			if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.getreportneedfullrefresh(this.is_report_id) == new PBInt(1)))
			{
				c__gf_preview_full.gf_preview_full<c__dw_preview>(ref dw_preview, is_report_id, p_1);
			}
			else
			{
				c__gf_preview.gf_preview<c__dw_preview>(ref dw_preview, is_report_id, p_1);
            }

			this.dw_preview.SetRedraw(new PBBoolean(true));
		}
		finally
		{
		}
	}

	// Picks the row to focus after a refilter and posts rowfocuschanged to the list, so that
	// handler runs after the current event finishes.
	public virtual void uf_choose_row()
	{
		PBLong ll_row = default(PBLong);
		this.ib_process_sort = new PBBoolean(false);
		if ((PBBoolean)(!(PBBoolean)c__gf_empty.gf_empty(this.is_report_id)))
		{
			ll_row = this.dw_report_list.Find(new PBString("Upper(ListID) = Upper('") + this.is_report_id + new PBString("')"), new PBInt(1), this.dw_report_list.RowCount());
			// The template is not among the visible rows (for example, it was filtered out as
			// inactive), so focus falls back to row 1.
			if ((PBBoolean)(ll_row < new PBInt(1) | ll_row > this.dw_report_list.RowCount()))
			{
				((PBSessionBase)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod(this.dw_report_list, "rowfocuschanged", new PBArgument[] { new PBArgument(new PBInt(1), ParameterStyle.ByValue, typeof(PBInt)) });
				return;
			}

			// A row is already selected, so the list only scrolls to the template without posting
			// a focus change.
			if ((PBBoolean)(this.dw_report_list.GetSelectedRow(new PBInt(0)) != new PBInt(0)))
			{
				this.dw_report_list.ScrollToRow(ll_row);
				return;
			}

			((PBSessionBase)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod(this.dw_report_list, "rowfocuschanged", new PBArgument[] { new PBArgument(ll_row, ParameterStyle.ByValue, typeof(PBLong)) });
			return;
		}
		
		// With no template id, the list's current row is focused again.
		ll_row = this.dw_report_list.GetRow();
		((PBSessionBase)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod(this.dw_report_list, "rowfocuschanged", new PBArgument[] { new PBArgument(ll_row, ParameterStyle.ByValue, typeof(PBLong)) });
	}

	// Copies the isactive, inuse and zoom parameters stored in the database into the template's
	// list row, then refilters. The preview is redrawn only if the row can still be shown.
	public virtual void uf_refresh_template(PBString as_report)
	{
		PBInt li_isactive = default(PBInt);
		PBInt li_inuse = default(PBInt);
		PBInt li_zoom = default(PBInt);
		PBLong ll_rowno = default(PBLong);
		li_isactive = PBSystemFunctions.Integer((PBAny)c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(as_report, new PBString("report.isactive")));
		li_inuse = PBSystemFunctions.Integer((PBAny)c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(as_report, new PBString("report.inuse")));
		li_zoom = PBSystemFunctions.Integer((PBAny)c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(as_report, new PBString("report.zoom")));
		ll_rowno = this.dw_report_list.Find(new PBString("Upper(ListID) = Upper('") + as_report + new PBString("') "), new PBInt(0), this.dw_report_list.RowCount());
		this.dw_report_list.SetItem(ll_rowno, new PBString("isActive"), li_isactive);
		this.dw_report_list.SetItem(ll_rowno, new PBString("inUse"), li_inuse);
		this.dw_report_list.SetItem(ll_rowno, new PBString("zoom"), li_zoom);
		this.uf_set_filter_and_sort();
		// The row stays visible when it is active or when inactive rows are included, so only then
		// is the preview refreshed.
		if ((PBBoolean)(li_isactive == new PBInt(1) | this.cbx_inactive.Checked))
		{
			this.uf_preview();
		}
	}

	// Returns the ListID of the most recently modified Invoice or Receipt row, which ue_refresh
	// uses as sample data for the preview. It returns an empty string for other report types, for
	// a current row whose TxnType is "2 inch", and on a SQL error.
	public virtual PBString uf_gettxnid()
	{
		try
		{
			PBString ls_txn = default(PBString);
			PBString ls_txnid = new PBString("");
			IPBValue[] loc_values = default(IPBValue[]);
			if ((PBBoolean)(PBSystemFunctions.Upper(this.dw_report_list.GetItemString(this.dw_report_list.GetRow(), new PBString("TxnType"))) == PBSystemFunctions.Upper(new PBString("2 inch"))))
			{
				return new PBString("");
			}

			ls_txn = PBSystemFunctions.Upper(this.is_current_report);
			// Comparisons use Upper on both sides, so case in the report name does not matter.
			if ((PBBoolean)(ls_txn == PBSystemFunctions.Upper(new PBString("Invoice"))))
			{
				loc_values = new IPBValue[] { ls_txnid };
				PBSQL.Select(((PBSessionBase)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] 
				{ 
					"select first \"ListID\" " + 
					"    from \"Invoice\" " 
					+
					"    where \"TimeModified\" = (select max (\"TimeModified\")"
						+ 
						"from \"Invoice\")" 
				}, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (IPBValue[])null, loc_values, new PBDataType[] { PBDataType.String }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				ls_txnid = (PBString)loc_values[0];
			}
			else if ((PBBoolean)(ls_txn == PBSystemFunctions.Upper(new PBString("Sales Receipt"))))
			{
				loc_values = new IPBValue[] { ls_txnid };
				PBSQL.Select(((PBSessionBase)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] 
				{ 
					"select first \"ListID\" " 
					+
					"    from \"Receipt\" " 
					+ 
					"    where \"TimeModified\" = (select max (\"TimeModified\")" 
						+ 
						"from \"Receipt\")" }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (IPBValue[])null, loc_values, new PBDataType[] { PBDataType.String }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				ls_txnid = (PBString)loc_values[0];
            }

			if ((PBBoolean)(!(PBBoolean)c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0))))
			{
				return new PBString("");
			}

			return ls_txnid;
		}
		finally
		{
		}
	}

	// Syncs the zoom dropdown with em_zoom and sets the preview's print preview zoom to that
	// number. A value that matches no list entry, such as 80, selects "Custom".
	public virtual void uf_set_zoom()
	{
		try
		{
			PBAny loc_datawindow = default(PBAny);
			PBAny loc_print = default(PBAny);
			if ((PBBoolean)(this.ddlb_zoom.SelectItem(this.em_zoom.Text, new PBInt(1)) == new PBInt(0)))
			{
				this.ddlb_zoom.SelectItem(new PBString("Custom"), new PBInt(1));
			}

			loc_datawindow = ((PBExtObject)this.dw_preview.Object)[new PBString("datawindow"), PBBoolean.False];
			loc_print = ((PBExtObject)loc_datawindow.Value)[new PBString("print"), PBBoolean.False];
			((PBExtObject)((PBExtObject)loc_print.Value)[new PBString("preview"), PBBoolean.False].Value)
				[new PBString("zoom")] = (PBAny)PBSystemFunctions.Integer((PBAny)this.em_zoom.Text);
		}
		finally
		{
		}
	}

	// Stores the template source for the selected row the first time it is previewed. Default and
	// root templates are skipped. If the SRD column already holds data, nothing is written.
	// Otherwise, the preview's DataWindow syntax is written to SRD_Orig and the output of
	// Parse_SRD on it to SRD.
	public virtual void uf_save_srd()
	{
		try
		{
			PBString loc_listid = default(PBString);
			PBLong ll_row = default(PBLong);
			PBString ls_srd = new PBString("");
			PBBlob lblb_srd = PBBlob.DefaultValue;
			IPBValue[] loc_values = default(IPBValue[]);
			ll_row = this.dw_report_list.GetSelectedRow(new PBInt(0));
			if ((PBBoolean)(ll_row > new PBInt(0)))
			{
				// Only templates with neither isDefault nor isRoot equal to 1 have their source
				// stored.
				if ((PBBoolean)(this.dw_report_list.GetItemNumber(ll_row, new PBString("isDefault")) == new PBInt(1) | this.dw_report_list.GetItemNumber(ll_row, new PBString("isRoot")) == new PBInt(1)))
				{
					return;
				}

				loc_listid = PBSystemFunctions.String(((PBExtObject)this.dw_report_list.Object)[new PBString("listid"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True]);
				loc_values = new IPBValue[] { lblb_srd };
				PBSQL.SelectBlob(((PBSessionBase)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, 
					new DBStatement(new DBStatement(new string[] { "selectblob isnull (SRD,'') from Report WHERE ListID = ", " " }, 
					new IPBValue[] { loc_listid }),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), 
						new IPBValue[] { loc_listid }, loc_values, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				lblb_srd = (PBBlob)loc_values[0];
				if ((PBBoolean)(!(PBBoolean)c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0))))
				{
					return;
				}
				// A non-empty stored SRD means this template was saved before, so it is left
				// unchanged.
				if ((PBBoolean)(PBSystemFunctions.Len(PBSystemFunctions.String((PBAny)lblb_srd)) > new PBInt(0)))
				{
					return;
				}

				// The syntax comes from dw_preview, so this must run after ue_refresh has loaded
				// and rendered that template.
				ls_srd = this.dw_preview.Describe(new PBString("DataWindow.Syntax"));
				if ((PBBoolean)(!(PBBoolean)c__gf_empty.gf_empty(c__gf_alltrim.gf_alltrim(ls_srd))))
				{
					lblb_srd.AssignFrom(PBSystemFunctions.Blob((PBAny)ls_srd));
					PBSQL.UpdateBlob(((PBSessionBase)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, 
						new DBStatement(new string[] { "updateblob Report SET SRD_Orig = ", " where ListID = ", " " }, 
						new IPBValue[] { lblb_srd, loc_listid }),
						new IPBValue[] { lblb_srd, loc_listid },
						(IPBValue)lblb_srd,
						(PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);

					c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0));

					new ValviNix.ValviNix();

					// The raw syntax was written to SRD_Orig above; the result of Parse_SRD goes
					// to SRD below.
					PBString parsed_srd = (PBString)ValviNix.ValviNix.Parse_SRD((string)ls_srd);

					lblb_srd.AssignFrom(PBSystemFunctions.Blob((PBAny)parsed_srd));

					PBSQL.UpdateBlob(((PBSessionBase)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, 
						new DBStatement(new string[] { "updateblob Report SET SRD = ", " where ListID = ", " " }, 
						new IPBValue[] { lblb_srd, loc_listid }),
						new IPBValue[] { lblb_srd, loc_listid },
						(IPBValue)lblb_srd,
						(PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				
					c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0));
				}
			}
		}
		finally
		{
		}
	}

	// Instantiates every child control and registers all 19 in the window's Control array.
	public override void create()
	{
		this.p_1 = (c__p_1)(object)base.CreateInstance(this, "c__p_1");
		this.st_zoom_p = (c__st_zoom_p)(object)base.CreateInstance(this, "c__st_zoom_p");
		this.em_zoom = (c__em_zoom)(object)base.CreateInstance(this, "c__em_zoom");
		this.st_zoom_custom = (c__st_zoom_custom)(object)base.CreateInstance(this, "c__st_zoom_custom");
		this.ddlb_zoom = (c__ddlb_zoom)(object)base.CreateInstance(this, "c__ddlb_zoom");
		this.st_zoom = (c__st_zoom)(object)base.CreateInstance(this, "c__st_zoom");
		this.cb_save = (c__cb_save)(object)base.CreateInstance(this, "c__cb_save");
		this.cb_close = (c__cb_close)(object)base.CreateInstance(this, "c__cb_close");
		this.cb_delete = (c__cb_delete)(object)base.CreateInstance(this, "c__cb_delete");
		this.cb_copy = (c__cb_copy)(object)base.CreateInstance(this, "c__cb_copy");
		this.cb_customize = (c__cb_customize)(object)base.CreateInstance(this, "c__cb_customize");
		this.cbx_inactive = (c__cbx_inactive)(object)base.CreateInstance(this, "c__cbx_inactive");
		this.dw_report_list = (c__dw_report_list)(object)base.CreateInstance(this, "c__dw_report_list");
		this.ddlb_reports = (c__ddlb_reports)(object)base.CreateInstance(this, "c__ddlb_reports");
		this.st_select = (c__st_select)(object)base.CreateInstance(this, "c__st_select");
		this.gb_templates = (c__gb_templates)(object)base.CreateInstance(this, "c__gb_templates");
		this.ln_underline = (c__ln_underline)(object)base.CreateInstance(this, "c__ln_underline");
		this.dw_preview = (c__dw_preview)(object)base.CreateInstance(this, "c__dw_preview");
		this.gb_preview = (c__gb_preview)(object)base.CreateInstance(this, "c__gb_preview");
		((PBArray)this.Control).AssignFrom(new PBBoundedArray(typeof(global::Sybase.PowerBuilder.Win.PBWindowObject), new PBArray.ArrayBounds(new int[] { 1, 19 }), 
			new global::Sybase.PowerBuilder.Win.PBWindowObject[] 
			{ 
				this.p_1, this.st_zoom_p, this.em_zoom, this.st_zoom_custom, this.ddlb_zoom, this.st_zoom, this.cb_save, this.cb_close, 
				this.cb_delete, this.cb_copy, this.cb_customize, this.cbx_inactive, this.dw_report_list, this.ddlb_reports, this.st_select, 
				this.gb_templates, this.ln_underline, this.dw_preview, this.gb_preview 
			}));
	}

	// Destroys each child control created in create.
	public override void destroy()
	{
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.p_1);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_zoom_p);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.em_zoom);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_zoom_custom);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.ddlb_zoom);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_zoom);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cb_save);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cb_close);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cb_delete);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cb_copy);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cb_customize);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cbx_inactive);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.dw_report_list);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.ddlb_reports);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_select);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.gb_templates);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.ln_underline);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.dw_preview);
		((IPBSession)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.gb_preview);
	}

	// Sets the icon from main.ico in the executable's folder and the title, then posts ue_postopen
	// so that database setup runs after open returns.
	public override PBLong open()
	{
		PBString ls_icon = default(PBString);
		ls_icon = (PBString)Path.GetDirectoryName(Application.ExecutablePath) + new PBString("\\main.ico");
		this.Icon = ls_icon;
		this.Title = c__imdesktop.GetCurrentApplication().gs_customizereportswindowname;
		this.BringToTop = new PBBoolean(true);
		((PBSessionBase)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod(this, "ue_postopen", new PBArgument[0]);
		return new PBLong(0);
	}

	// Returning 1 keeps the window open. With unsaved changes, Cancel keeps it open, Yes keeps it
	// open only if the save fails, and No lets it close so that close can roll back.
	public override PBLong closequery()
	{
		PBInt li_status = default(PBInt);
		if ((PBBoolean)this.uf_ischangesoccured())
		{
			li_status = (PBInt)global::Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Confirmation"), new PBString("Would you like to save changes?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNoCancel));
			if ((PBBoolean)(li_status == new PBInt(1)))
			{
				if (!(PBBoolean)this.ue_save())
				{
					return new PBLong(1);
				}
			}
			else if ((PBBoolean)(li_status == new PBInt(3)))
			{
				return new PBLong(1);
			}
		}

		return new PBLong(0);
	}

	// Ignores the size arguments. It makes the window 4/5 of the screen in each direction and
	// centers it; for example, a screen 5000 units wide gives Width 4000 and X 500. All controls
	// are then laid out from the new Width and Height.
	public override PBLong resize(PBULong sizetype, PBInt newwidth, PBInt newheight)
	{
		PBInt li_rc = default(PBInt);
		PBInt li_screen_width = default(PBInt);
		PBInt li_screen_height = default(PBInt);
		li_rc = global::Sybase.PowerBuilder.Win.PBSystemFunctions.GetEnvironment<PBEnvironment>(ref this.env);
		if ((PBBoolean)(li_rc != new PBInt(1)))
		{
			return new PBLong(0);
		}

		li_screen_width = PBSystemFunctions.PixelsToUnits((PBInt)this.env.ScreenWidth, new PBConvertTypeValue(PBConvertType.XPixelsToUnits));
		li_screen_height = PBSystemFunctions.PixelsToUnits((PBInt)this.env.ScreenHeight, new PBConvertTypeValue(PBConvertType.YPixelsToUnits));
		this.Height = (PBInt)((PBDouble)li_screen_height * (PBDouble)new PBInt(4) / (PBDouble)new PBInt(5));
		this.Width = (PBInt)((PBDouble)li_screen_width * (PBDouble)new PBInt(4) / (PBDouble)new PBInt(5));
		this.X = (PBInt)(((PBDouble)li_screen_width - (PBDouble)this.Width) / (PBDouble)new PBInt(2));
		this.Y = (PBInt)(((PBDouble)li_screen_height - (PBDouble)this.Height) / (PBDouble)new PBInt(2));

		// The separator line sits 70 pixels above the window's bottom edge. The Close and Save
		// buttons are placed 8 pixels below it.
		this.ln_underline.BeginY = (PBInt)((PBLong)this.Height - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(70), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));
		this.ln_underline.EndY = (PBInt)((PBLong)this.Height - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(70), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));
		this.ln_underline.EndX = (PBInt)((PBLong)this.Width - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(16), new PBConvertTypeValue(PBConvertType.XPixelsToUnits)));

		// Close and Save are anchored to the right edge, 102 and 200 pixels in from it.
		this.cb_close.X = (PBInt)((PBLong)this.Width - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(102), new PBConvertTypeValue(PBConvertType.XPixelsToUnits)));
		this.cb_close.Y = (PBInt)((PBLong)this.ln_underline.BeginY + (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(8), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));
		this.cb_save.X = (PBInt)((PBLong)this.Width - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(200), new PBConvertTypeValue(PBConvertType.XPixelsToUnits)));
		this.cb_save.Y = (PBInt)((PBLong)this.ln_underline.BeginY + (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(8), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));

		this.gb_preview.Width = (PBInt)((PBLong)this.Width - (PBLong)this.gb_preview.X - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(16), new PBConvertTypeValue(PBConvertType.XPixelsToUnits)));
		this.gb_preview.Height = (PBInt)((PBLong)this.Height - (PBLong)this.gb_preview.Y - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(80), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));
		this.gb_templates.Height = (PBInt)((PBLong)this.Height - (PBLong)this.gb_templates.Y - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(80), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));

		// The list buttons and checkbox follow the bottom of the Templates group box, and the list
		// fills the space above them.
		this.cb_customize.Y = (PBInt)((PBLong)this.gb_templates.Y + (PBLong)this.gb_templates.Height - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(38), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));
		this.cb_copy.Y = (PBInt)((PBLong)this.gb_templates.Y + (PBLong)this.gb_templates.Height - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(38), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));
		this.cb_delete.Y = (PBInt)((PBLong)this.gb_templates.Y + (PBLong)this.gb_templates.Height - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(38), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));
		this.cbx_inactive.Y = (PBInt)((PBLong)this.gb_templates.Y + (PBLong)this.gb_templates.Height - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(66), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));
		this.dw_report_list.Height = (PBInt)((PBLong)this.gb_templates.Y + (PBLong)this.gb_templates.Height - ((PBLong)this.dw_report_list.Y + (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(74), new PBConvertTypeValue(PBConvertType.YPixelsToUnits))));

		// The preview stretches to the separator line and its right end.
		this.dw_preview.Height = (PBInt)((PBLong)this.ln_underline.EndY - (PBLong)this.dw_preview.Y - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(22), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));
		this.dw_preview.Width = (PBInt)((PBLong)this.ln_underline.EndX - (PBLong)this.dw_preview.X - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(10), new PBConvertTypeValue(PBConvertType.XPixelsToUnits)));
		return new PBLong(0);
	}

	// Rolls back every transaction still open, discarding unsaved edits, and deletes any logo.bmp,
	// logo.jpg or logo.gif file in the executable's folder.
	public override PBLong close()
	{
		PBString ls_path = default(PBString);
		while ((PBBoolean)((PBLong)this.ii_trans_cnt > (PBLong)new PBInt(0)))
		{
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			this.ii_trans_cnt = (PBInt)((PBLong)this.ii_trans_cnt - (PBLong)new PBInt(1));
		}

		// Same folder as the one open uses for main.ico.
		ls_path = (PBString)Path.GetDirectoryName(Application.ExecutablePath);
		if ((PBBoolean)global::Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(ls_path + new PBString("\\logo.bmp")))
		{
			global::Sybase.PowerBuilder.Win.PBSystemFunctions.FileDelete(ls_path + new PBString("\\logo.bmp"));
		}

		if ((PBBoolean)global::Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(ls_path + new PBString("\\logo.jpg")))
		{
			global::Sybase.PowerBuilder.Win.PBSystemFunctions.FileDelete(ls_path + new PBString("\\logo.jpg"));
		}

		if ((PBBoolean)global::Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(ls_path + new PBString("\\logo.gif")))
		{
			global::Sybase.PowerBuilder.Win.PBSystemFunctions.FileDelete(ls_path + new PBString("\\logo.gif"));
		}

		return new PBLong(0);
	}
}
