[Sybase.PowerBuilder.PBGroupAttribute("w_edit_receive_transfer_ml", Sybase.PowerBuilder.PBGroupType.Window, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute("Width", 3845, typeof(Sybase.PowerBuilder.PBInt), "Height", 2340, typeof(Sybase.PowerBuilder.PBInt), "TitleBar", true, typeof(Sybase.PowerBuilder.PBBoolean), "Title", "Receive Transfer", typeof(Sybase.PowerBuilder.PBString), "ControlMenu", true, typeof(Sybase.PowerBuilder.PBBoolean), "BackColor", 0x04000000, typeof(Sybase.PowerBuilder.PBLong), "Icon", "AppIcon!", typeof(Sybase.PowerBuilder.PBString), "Center", true, typeof(Sybase.PowerBuilder.PBBoolean))]
public partial class c__w_edit_receive_transfer_ml : Sybase.PowerBuilder.Win.PBWindow
{

	/// <summary>
	/// Created in create(). It stays hidden until ue_postopen shows it for an editable receive
	/// transfer.
	/// </summary>
	public c__cbx_receiveall cbx_receiveall;


	/// <summary>
	/// Holds the header and details grids, plus the mode, type, location, transfer-id and
	/// close-flag state. Every event in this window reads and writes that state. Its ib_close_it
	/// flag decides whether closequery lets the window close.
	/// </summary>
	public c__uo_transfer uo_transfer;

	

	#region Events

// ue_postopen
	[Sybase.PowerBuilder.PBEventAttribute("ue_postopen")]
	public virtual void ue_postopen()
	{
		// Runs after open via PostMethod, once open has stored is_mode, is_transfer_id and, for
		// receive, the locations. It classifies the mode, retrieves the header, sets the title,
		// type and location from header row 1, and locks Applied transfers. It then shows the
		// checkbox, hands over to uo_transfer.ue_postopen, resolves the target site, retrieves
		// details, and loads the dropdown children.
		Sybase.PowerBuilder.PBString ls_type = Sybase.PowerBuilder.PBString.DefaultValue;

		// Created up front so GetChild can fill it by reference further down.
		Sybase.PowerBuilder.PBDataWindowChild ldwc_location = (Sybase.PowerBuilder.PBDataWindowChild)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(Sybase.PowerBuilder.PBDataWindowChild));

		// get the type of the transfer
		Sybase.PowerBuilder.PBString ls_prd = uo_transfer.is_mode;
		// Receive mode fixes is_type at once. Edit mode leaves is_type to be decided from the
		// header's type column below. Any other mode only gets the "Untitled" title.
		if ((bool)(ls_prd == new Sybase.PowerBuilder.PBString("receive")))
		{
			uo_transfer.is_type = new Sybase.PowerBuilder.PBString("receive");
		}
		else if (!(bool)(ls_prd == new Sybase.PowerBuilder.PBString("edit")))
		{
			this.Title = new Sybase.PowerBuilder.PBString("Untitled");
		}

		// The header must be retrieved here, because every later step reads header row 1.
		ue_header_retrieve();

		// Only an edited transfer with exactly one header row is classified from the header. A
		// filllocationid below 1 (for example 0) means no fill location yet, so the receive
		// location is used instead.
		if ((bool)(uo_transfer.is_mode == new Sybase.PowerBuilder.PBString("edit")) && (bool)(uo_transfer.dw_header.RowCount() == new Sybase.PowerBuilder.PBLong(1)))
		{
			if ((bool)(uo_transfer.dw_header.GetItemNumber(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("filllocationid")) < (Sybase.PowerBuilder.PBDouble)new Sybase.PowerBuilder.PBInt(1)))
			{
				// Fill location has not been selected yet
				uo_transfer.il_location_id = (Sybase.PowerBuilder.PBLong)uo_transfer.dw_header.GetItemNumber(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("recvlocationid"));
			}
			else
			{
				uo_transfer.il_location_id = (Sybase.PowerBuilder.PBLong)uo_transfer.dw_header.GetItemNumber(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("filllocationid"));
			}

			// A null type becomes empty and is trimmed, so " Receive " still matches. Any other
			// value titles the window "Untitled" and leaves is_type unchanged, which later makes
			// uf_save refuse to save.
			ls_type = uo_transfer.dw_header.GetItemString(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("type"));
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_type))
			{
				ls_type = new Sybase.PowerBuilder.PBString("");
			}
			ls_type = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_type);

			if ((bool)(ls_type == new Sybase.PowerBuilder.PBString("Receive")))
			{
				this.Title = new Sybase.PowerBuilder.PBString("Receive Transfer");
				uo_transfer.is_type = new Sybase.PowerBuilder.PBString("receive");
			}
			else
			{
				this.Title = new Sybase.PowerBuilder.PBString("Untitled");
			}
		}

		// An edited transfer whose status is Applied becomes fully read-only: bins, order
		// quantities, ref number and memo are protected, save and apply are disabled, and the
		// header is read-only. Both conditions use a non-short-circuit &, so status is read from
		// row 1 even outside edit mode.
		if ((bool)(uo_transfer.dw_header.GetItemString(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("status")) == new Sybase.PowerBuilder.PBString("Applied") & uo_transfer.is_mode == new Sybase.PowerBuilder.PBString("edit")))
		{
			uo_transfer.dw_details.Modify(new Sybase.PowerBuilder.PBString("bin_listid.protect = 1"));
			uo_transfer.dw_details.Modify(new Sybase.PowerBuilder.PBString("orderquantity.protect = 1"));
			uo_transfer.dw_header.Modify(new Sybase.PowerBuilder.PBString("refnumber.protect = 1"));
			uo_transfer.dw_header.Modify(new Sybase.PowerBuilder.PBString("memo.protect = 1"));

			uo_transfer.cb_save.Enabled = new Sybase.PowerBuilder.PBBoolean(false);
			uo_transfer.cb_apply.Enabled = new Sybase.PowerBuilder.PBBoolean(false);
			uo_transfer.dw_header.Modify(new Sybase.PowerBuilder.PBString("DataWindow.ReadOnly=Yes"));
			uo_transfer.ib_read_only = new Sybase.PowerBuilder.PBBoolean(true);
		}

		// The receive-all checkbox appears only for receive-type transfers that were not just made
		// read-only.
		if ((bool)(uo_transfer.is_type == new Sybase.PowerBuilder.PBString("receive") & !uo_transfer.ib_read_only))
		{
			cbx_receiveall.Visible = new Sybase.PowerBuilder.PBBoolean(true);
			cbx_receiveall.Enabled = new Sybase.PowerBuilder.PBBoolean(true);
		}

		// The details data object name is assigned before uo_transfer.ue_postopen is called.
		uo_transfer.is_details_dataobject = new Sybase.PowerBuilder.PBString("d_receive_transfer_details_ml");
		// sets the returnvalue
		uo_transfer.ue_postopen();

		// A null mode is normalised to empty so the string comparisons elsewhere stay boolean.
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)uo_transfer.is_mode))
		{
			uo_transfer.is_mode = new Sybase.PowerBuilder.PBString("");
		}

		// Get the source location
		uo_transfer.il_location_id_source = (Sybase.PowerBuilder.PBLong)uo_transfer.dw_header.GetItemNumber(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("filllocationid"));

		// get the site of the target location to look only for items distributed to that site!
		uo_transfer.il_location_id = (Sybase.PowerBuilder.PBLong)uo_transfer.dw_header.GetItemNumber(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("recvlocationid"));

		// The single-slot array is seeded with the current is_parent_site. The select writes the
		// location's qblistid into slot 0, which is copied back into is_parent_site afterwards.
		Sybase.PowerBuilder.IPBValue[] lv_site = new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)uo_transfer.is_parent_site };
		Sybase.PowerBuilder.DB.DBStatement lstmt_site = new Sybase.PowerBuilder.DB.DBStatement(
			new Sybase.PowerBuilder.DB.DBStatement(
				new string[] { "select qblistid  from location    where locationid = ", " " },
				new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)uo_transfer.il_location_id }),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
		// il_location_id binds to the locationid placeholder. The result is read as one string,
		// through the application's transaction.
		Sybase.PowerBuilder.DB.PBSQL.Select(
			((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis,
			lstmt_site,
			new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)uo_transfer.il_location_id },
			lv_site,
			new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String },
			(Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		uo_transfer.is_parent_site = (Sybase.PowerBuilder.PBString)lv_site[0];

		// retrieve the details
		ue_retrieve_details();

		// if the source is different from the target location. Set the dropdown items
		// only to those which are available at the source
		if ((bool)!Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)uo_transfer.il_location_id) && (bool)(uo_transfer.dw_details.GetChild<Sybase.PowerBuilder.PBDataWindowChild>(new Sybase.PowerBuilder.PBString("inventoryitem"), ref ldwc_location) == new Sybase.PowerBuilder.PBInt(1)))
		{
			// The item dropdown is retrieved with the target location as the first argument and
			// the source as the second.
			ldwc_location.Retrieve((Sybase.PowerBuilder.PBAny)uo_transfer.il_location_id, new Sybase.PowerBuilder.PBAny[] { (Sybase.PowerBuilder.PBAny)uo_transfer.il_location_id_source });

			// No rows means no item is shared between the two locations. ib_close_it is set first
			// so closequery lets the forced Close through, and return stops the rest of the setup.
			if ((bool)(ldwc_location.RowCount() == new Sybase.PowerBuilder.PBLong(0)))
			{
				uo_transfer.ib_close_it = new Sybase.PowerBuilder.PBBoolean(true);
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Information"), new Sybase.PowerBuilder.PBString("The list of items at source(target) location is not available at target(source) location. Transfer cannot be created."));
				Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
				return;
			}
		}

		((Sybase.PowerBuilder.Win.PBDragObject)uo_transfer.dw_details).SetRedraw(new Sybase.PowerBuilder.PBBoolean(false));

		// Once the item list is loaded, the item column is protected and its dropdown border
		// hidden. Redraw is off around both changes.
		uo_transfer.dw_details.Modify(new Sybase.PowerBuilder.PBString("inventoryitem.dddw.UseAsBorder = no"));
		uo_transfer.dw_details.Modify(new Sybase.PowerBuilder.PBString("inventoryitem.protect = 1"));

		((Sybase.PowerBuilder.Win.PBDragObject)uo_transfer.dw_details).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));

		// only UM that are used in the system are allowed to be changed
		if ((bool)(uo_transfer.dw_details.GetChild<Sybase.PowerBuilder.PBDataWindowChild>(new Sybase.PowerBuilder.PBString("unitofmeasure"), ref uo_transfer.idwc_um) == new Sybase.PowerBuilder.PBInt(1)))
		{
			// idwc_um belongs to uo_transfer. GetChild fills it; it is then bound to the
			// application transaction and retrieved with no arguments.
			uo_transfer.idwc_um.SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			uo_transfer.idwc_um.Retrieve();
		}

		// Runs the same GetChild, bind and retrieve on idwc_um a second time.
		if ((bool)(uo_transfer.dw_details.GetChild<Sybase.PowerBuilder.PBDataWindowChild>(new Sybase.PowerBuilder.PBString("unitofmeasure"), ref uo_transfer.idwc_um) == new Sybase.PowerBuilder.PBInt(1)))
		{
			uo_transfer.idwc_um.SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			uo_transfer.idwc_um.Retrieve();
		}
	}

// ue_close
	[Sybase.PowerBuilder.PBEventAttribute("ue_close")]
	public virtual void ue_close()
	{
		// PowerBuilder code start
		Sybase.PowerBuilder.PBInt li_Result = Sybase.PowerBuilder.PBInt.DefaultValue;

		// The returned structure carries an empty list_id; it is cloned into CloseWithReturn for
		// the opener.
		c__st_param st_list_id = (c__st_param)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));

		// Reset first, so any close not set up below is vetoed by closequery.
		uo_transfer.ib_close_it = new Sybase.PowerBuilder.PBBoolean(false);

		st_list_id.list_id = new Sybase.PowerBuilder.PBString("");

		if ((bool)ue_ischanged())
		{
			// Yes/No/Cancel with Yes as the default: 1 saves, 2 closes without saving, and 3 falls
			// through, leaving the window open with ib_close_it false.
			li_Result = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Confirmation"), new Sybase.PowerBuilder.PBString("Do you want to save changes?"), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Question), new Sybase.PowerBuilder.PBButtonValue(Sybase.PowerBuilder.PBButton.YesNoCancel), new Sybase.PowerBuilder.PBInt(1));
			if ((bool)(li_Result == new Sybase.PowerBuilder.PBInt(1)))
			{
				// ue_save closes the window itself only when saving succeeds; otherwise the window
				// stays open.
				ue_save();
				return;
			}
			if ((bool)(li_Result == new Sybase.PowerBuilder.PBInt(2)))
			{
				uo_transfer.ib_close_it = new Sybase.PowerBuilder.PBBoolean(true);
				Sybase.PowerBuilder.Win.PBSystemFunctions.CloseWithReturn(this, (Sybase.PowerBuilder.PBPowerObject)Sybase.PowerBuilder.PBSystemFunctions.PBClone(st_list_id));
				return;
			}
		}
		else
		{
			// With nothing changed, the window closes at once and returns the empty list_id.
			uo_transfer.ib_close_it = new Sybase.PowerBuilder.PBBoolean(true);
			Sybase.PowerBuilder.Win.PBSystemFunctions.CloseWithReturn(this, (Sybase.PowerBuilder.PBPowerObject)Sybase.PowerBuilder.PBSystemFunctions.PBClone(st_list_id));
		}
	}

// ue_save
	[Sybase.PowerBuilder.PBEventAttribute("ue_save")]
	public virtual void ue_save()
	{
		// PowerBuilder code start
		uo_transfer.ib_close_it = new Sybase.PowerBuilder.PBBoolean(false);

		// Only a return of 1 continues. A 0 (user declined) or -1 (validation or SQL failure)
		// leaves the window open.
		if ((bool)(uf_save(new Sybase.PowerBuilder.PBString("save")) != new Sybase.PowerBuilder.PBInt(1)))
		{
			return;
		}

		// A header row count other than 1 also keeps the window open, even after a successful
		// save.
		if ((bool)(uo_transfer.dw_header.RowCount() != new Sybase.PowerBuilder.PBLong(1))) /* the transfer was deleted */
		{
			return;
		}

		// Set just before Close so closequery returns 0 and does not post a cancel click.
		uo_transfer.ib_close_it = new Sybase.PowerBuilder.PBBoolean(true);

		Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
	}

// ue_apply
	[Sybase.PowerBuilder.PBEventAttribute("ue_apply")]
	public virtual void ue_apply()
	{
		// PowerBuilder code start
		Sybase.PowerBuilder.PBString ls_list_id = Sybase.PowerBuilder.PBString.DefaultValue;

		// Cleared first, so an early return leaves closequery vetoing closes.
		uo_transfer.ib_close_it = new Sybase.PowerBuilder.PBBoolean(false);

		// Runs uf_save in apply mode, which asks for confirmation and rewrites the items; only 1
		// continues.
		if ((bool)(uf_save(new Sybase.PowerBuilder.PBString("apply")) != new Sybase.PowerBuilder.PBInt(1)))
		{
			return;
		}

		if ((bool)(uo_transfer.dw_header.RowCount() != new Sybase.PowerBuilder.PBLong(1))) /* the transfer was deleted */
		{
			return;
		}

		// The header's listid is read after the save. Null becomes empty and is trimmed, and an
		// empty value stops without closing.
		ls_list_id = uo_transfer.dw_header.GetItemString(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("listid"));
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_list_id))
		{
			ls_list_id = new Sybase.PowerBuilder.PBString("");
		}
		ls_list_id = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_list_id);

		if ((bool)(ls_list_id == new Sybase.PowerBuilder.PBString(""))) /* this is a new row */
		{
			return;
		}

		uo_transfer.ib_close_it = new Sybase.PowerBuilder.PBBoolean(true);

		// The refresh is posted only while w_generate_transfer is still a valid window. uf_save
		// has already posted the same event with is_transfer_id; this posts it again with the
		// header's listid.
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().w_generate_transfer))
		{
			((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DynamicPostMethod(
				c__imdesktop.GetCurrentApplication().w_generate_transfer,
				"ue_retrieve_transfer",
				new Sybase.PowerBuilder.PBArgument[] { new Sybase.PowerBuilder.PBArgument((Sybase.PowerBuilder.IPBValue)ls_list_id, Sybase.PowerBuilder.ParameterStyle.ByValue, typeof(Sybase.PowerBuilder.PBString)) });
		}

		Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
	}

// ue_print
	[Sybase.PowerBuilder.PBEventAttribute("ue_print")]
	public virtual void ue_print()
	{
		// PowerBuilder code start
		Sybase.PowerBuilder.PBInt li_Result = Sybase.PowerBuilder.PBInt.DefaultValue;

		Sybase.PowerBuilder.PBLong ll_rows = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong ll_job = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.Win.PBDataStore lds_print = null;

		// Cleared so that printing never leaves the window closable.
		uo_transfer.ib_close_it = new Sybase.PowerBuilder.PBBoolean(false);

		if ((bool)ue_ischanged())
		{
			// Yes/No, default Yes. Yes must save successfully before printing and then switches
			// is_mode to "edit". No cancels the print entirely.
			li_Result = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Confirmation"), new Sybase.PowerBuilder.PBString("Do you want to save changes?"), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Question), new Sybase.PowerBuilder.PBButtonValue(Sybase.PowerBuilder.PBButton.YesNo), new Sybase.PowerBuilder.PBInt(1));

			if ((bool)(li_Result == new Sybase.PowerBuilder.PBInt(1)))
			{
				if ((bool)(uf_save(new Sybase.PowerBuilder.PBString("save")) != new Sybase.PowerBuilder.PBInt(1)))
				{
					return;
				}
				uo_transfer.is_mode = new Sybase.PowerBuilder.PBString("edit");
			}
			else
			{
				return;
			}
		}

		// Header 
		ue_header_retrieve();

		//Details
		ue_retrieve_details();

		// A temporary datastore holds the report. Every exit path below destroys it.
		lds_print = (Sybase.PowerBuilder.Win.PBDataStore)base.CreateInstance(typeof(Sybase.PowerBuilder.Win.PBDataStore));

		((Sybase.PowerBuilder.PBDataStore)lds_print).DataObject = new Sybase.PowerBuilder.PBString("d_transfer_receive_report");

		((Sybase.PowerBuilder.PBDataStore)lds_print).SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);

		// The report is keyed by is_transfer_id. A result below 1, meaning no rows or a retrieve
		// error of -1, shows a message and stops.
		ll_rows = ((Sybase.PowerBuilder.PBDataStore)lds_print).Retrieve((Sybase.PowerBuilder.PBAny)uo_transfer.is_transfer_id, new Sybase.PowerBuilder.PBAny[0]);

		if ((bool)(ll_rows < new Sybase.PowerBuilder.PBLong(1)))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("There is no data to print"));
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_print);
			return;
		}

		// The second argument of PrintOpen shows the print dialog. A negative job number means the
		// job was not opened, so nothing is printed.
		ll_job = Sybase.PowerBuilder.PBSystemFunctions.PrintOpen(new Sybase.PowerBuilder.PBString("Transfer Receive"), new Sybase.PowerBuilder.PBBoolean(true));

		if ((bool)(ll_job < new Sybase.PowerBuilder.PBLong(0)))
		{
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_print);
			return;
		}

		// ll_rows is reused for the PrintDataWindow result, which is not checked before the job is
		// closed.
		ll_rows = (Sybase.PowerBuilder.PBLong)Sybase.PowerBuilder.PBSystemFunctions.PrintDataWindow(ll_job, (Sybase.PowerBuilder.PBDataStore)lds_print);

		Sybase.PowerBuilder.PBSystemFunctions.PrintClose(ll_job);

		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_print);
	}

// ue_ischanged
	[Sybase.PowerBuilder.PBEventAttribute("ue_ischanged")]
	public virtual Sybase.PowerBuilder.PBBoolean ue_ischanged()
	{
		// The header is checked first; the details' ue_ischanged is called only when the header
		// reports no change.
		Sybase.PowerBuilder.PBBoolean lb_Return = Sybase.PowerBuilder.PBBoolean.DefaultValue;

		// PowerBuilder code start
		lb_Return = new Sybase.PowerBuilder.PBBoolean(false);

		if ((bool)uo_transfer.dw_header.ue_ischanged())
		{
			lb_Return = new Sybase.PowerBuilder.PBBoolean(true);
		}

		if ((bool)(lb_Return == new Sybase.PowerBuilder.PBBoolean(false)) && (bool)uo_transfer.dw_details.ue_ischanged())
		{
			lb_Return = new Sybase.PowerBuilder.PBBoolean(true);
		}

		return lb_Return;
	}

// ue_retrieve_details
	[Sybase.PowerBuilder.PBEventAttribute("ue_retrieve_details")]
	public virtual void ue_retrieve_details()
	{
		// Re-resolves the target location's site and then retrieves the details. ue_postopen and
		// ue_print call it after the header has been retrieved.
		Sybase.PowerBuilder.PBLong ll_rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;

		// Get the site of the target location to filter out only the items that are distributed to that site!
		Sybase.PowerBuilder.IPBValue[] lv_site = new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)uo_transfer.is_parent_site };
		// This is the same qblistid lookup as in ue_postopen, keyed by il_location_id. The result
		// is written back to is_parent_site before the details are retrieved.
		Sybase.PowerBuilder.DB.DBStatement lstmt_site = new Sybase.PowerBuilder.DB.DBStatement(
			new Sybase.PowerBuilder.DB.DBStatement(
				new string[] { "select qblistid  from location    where locationid = ", " " },
				new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)uo_transfer.il_location_id }),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
		Sybase.PowerBuilder.DB.PBSQL.Select(
			((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis,
			lstmt_site,
			new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)uo_transfer.il_location_id },
			lv_site,
			new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String },
			(Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		uo_transfer.is_parent_site = (Sybase.PowerBuilder.PBString)lv_site[0];

		if ((bool)(uo_transfer.is_mode == new Sybase.PowerBuilder.PBString("edit")))
		{
			// The item list is loaded before the details retrieve. uf_set_qoh then runs on the
			// retrieved rows, and retrieveend is called directly with the row count.
			uo_transfer.dw_details.ue_retrieve_items();
			ll_rowcount = uo_transfer.dw_details.Retrieve((Sybase.PowerBuilder.PBAny)uo_transfer.is_transfer_id, new Sybase.PowerBuilder.PBAny[0]);
			uo_transfer.uf_set_qoh();
			uo_transfer.dw_details.retrieveend(ll_rowcount);
			return;
		}

		// The edit branch above and this path run the same four calls in the same order.
		uo_transfer.dw_details.ue_retrieve_items();
		ll_rowcount = uo_transfer.dw_details.Retrieve((Sybase.PowerBuilder.PBAny)uo_transfer.is_transfer_id, new Sybase.PowerBuilder.PBAny[0]);
		uo_transfer.uf_set_qoh();
		uo_transfer.dw_details.retrieveend(ll_rowcount);
	}

// ue_header_retrieve
	[Sybase.PowerBuilder.PBEventAttribute("ue_header_retrieve")]
	public virtual void ue_header_retrieve()
	{
		// PowerBuilder code start
		uo_transfer.dw_header.SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		// The application transaction is bound before the retrieve, which is keyed only by
		// is_transfer_id. Callers then read header row 1.
		uo_transfer.dw_header.Retrieve((Sybase.PowerBuilder.PBAny)uo_transfer.is_transfer_id, new Sybase.PowerBuilder.PBAny[0]);
	}

// ue_add_row
	[Sybase.PowerBuilder.PBEventAttribute("ue_add_row")]
	public virtual void ue_add_row()
	{
	}

// uf_save
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_save", new string[] { "string" }, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.UserObject)]
	public virtual Sybase.PowerBuilder.PBInt uf_save(Sybase.PowerBuilder.PBString as_mode)
	{
		// Returns 1 on success, 0 when the user declines a confirmation, and -1 on any validation
		// or database failure. as_mode must be "save" or "apply", in any case and with surrounding
		// spaces.
		Sybase.PowerBuilder.PBString ls_status = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_item = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBLong ll_Result = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong ll_RowCount = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong ll_Location = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong ll_TargetLocation = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBInt li_Result = Sybase.PowerBuilder.PBInt.DefaultValue;

		c__uo_datastore lds_fill = null;

		TorteNiaRemotingInterface _com_object = null;

		// A null mode becomes empty, which then fails the mode check and returns -1.
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)as_mode))
		{
			as_mode = new Sybase.PowerBuilder.PBString("");
		}

		// Validate the action
		as_mode = Sybase.PowerBuilder.PBSystemFunctions.Trim(Sybase.PowerBuilder.PBSystemFunctions.Lower(as_mode));
		// The mode is lowercased and trimmed first, so "Apply " passes.
		if ((bool)(as_mode != new Sybase.PowerBuilder.PBString("save") & as_mode != new Sybase.PowerBuilder.PBString("apply")))
		{
			return new Sybase.PowerBuilder.PBInt(-1);
		}

		// Validate the header
		uo_transfer.dw_details.AcceptText();

		if ((bool)(uo_transfer.dw_header.ue_validate() == new Sybase.PowerBuilder.PBBoolean(false)))
		{
			return new Sybase.PowerBuilder.PBInt(-1);
		}

		if ((bool)(uo_transfer.dw_details.ue_validate() == new Sybase.PowerBuilder.PBBoolean(false)))
		{
			return new Sybase.PowerBuilder.PBInt(-1);
		}

		ll_RowCount = uo_transfer.dw_details.RowCount();

		// A transfer with no detail rows is rejected silently with -1.
		if ((bool)(ll_RowCount <= new Sybase.PowerBuilder.PBLong(0)))
		{
			return new Sybase.PowerBuilder.PBInt(-1);
		}

		// A null fill location on header row 1 rejects the save with no message.
		ll_Location = (Sybase.PowerBuilder.PBLong)uo_transfer.dw_header.GetItemNumber(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("filllocationid"));
		// Check the fill location
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ll_Location))
		{
			return new Sybase.PowerBuilder.PBInt(-1);
		}

		// Apply asks for confirmation with No as the default button; answering No returns 0.
		if ((bool)(as_mode == new Sybase.PowerBuilder.PBString("apply")))
		{
			li_Result = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Warning"), new Sybase.PowerBuilder.PBString("Would you like to apply the transfer (you will not be able to edit the transfer if you agree)?"), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Question), new Sybase.PowerBuilder.PBButtonValue(Sybase.PowerBuilder.PBButton.YesNo), new Sybase.PowerBuilder.PBInt(2));
			if ((bool)(li_Result == new Sybase.PowerBuilder.PBInt(2)))
			{
				return new Sybase.PowerBuilder.PBInt(0);
			}

			// Builds the per-bin distribution used to replace the items. The Find expression scans
			// rows 1 to RowCount, and any row where fill and receive quantities differ triggers a
			// second confirmation.
			lds_fill = (c__uo_datastore)uf_distribute_filled_quantity();

			if ((bool)(((Sybase.PowerBuilder.PBDataStore)lds_fill).Find(new Sybase.PowerBuilder.PBString("FillQuantity <> ReceiveQuantity"), new Sybase.PowerBuilder.PBLong(1), ((Sybase.PowerBuilder.PBDataStore)lds_fill).RowCount()) > new Sybase.PowerBuilder.PBLong(0)))
			{
				li_Result = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Warning"), new Sybase.PowerBuilder.PBString("You are receiving different amount than was filled by the ") + ls_item + new Sybase.PowerBuilder.PBString(" location. Would you like to apply the transfer?"), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Question), new Sybase.PowerBuilder.PBButtonValue(Sybase.PowerBuilder.PBButton.YesNo), new Sybase.PowerBuilder.PBInt(2));
				if ((bool)(li_Result == new Sybase.PowerBuilder.PBInt(2)))
				{
					return new Sybase.PowerBuilder.PBInt(0);
				}
			}
		}

		// A null receive location, or a transfer type other than "receive", also returns -1
		// without a message.
		ll_TargetLocation = (Sybase.PowerBuilder.PBLong)uo_transfer.dw_header.GetItemNumber(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("recvlocationid"));

		// check if the target location is not null
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ll_TargetLocation))
		{
			return new Sybase.PowerBuilder.PBInt(-1);
		}

		// Check if the transfer is of a receive type
		if ((bool)(uo_transfer.is_type != new Sybase.PowerBuilder.PBString("receive")))
		{
			return new Sybase.PowerBuilder.PBInt(-1);
		}

		// Set generic status of the transfers
		if ((bool)(as_mode == new Sybase.PowerBuilder.PBString("save")))
		{
			ls_status = new Sybase.PowerBuilder.PBString("Saved");
		}
		else if ((bool)(as_mode == new Sybase.PowerBuilder.PBString("apply")))
		{
			ls_status = new Sybase.PowerBuilder.PBString("Applied");
		}
		else
		{
			return new Sybase.PowerBuilder.PBInt(-1);
		}

		// From here on, every failure path calls uf_rollback before returning -1.
		c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans(); /* Begin of the SQL transaction! */

		// Apply deletes all of this transfer's TransferItem rows; the distributed rows from
		// lds_fill are inserted in their place further down. Only SQLCode -1 counts as failure.
		if ((bool)(as_mode == new Sybase.PowerBuilder.PBString("apply")))
		{
			// The items are replaced by the distributed ones
			Sybase.PowerBuilder.DB.PBSQL.Delete(
				((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis,
				new Sybase.PowerBuilder.DB.DBStatement(
					new string[] { "delete from TransferItem where TransferId = ", " " },
					new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)uo_transfer.is_transfer_id }),
				new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)uo_transfer.is_transfer_id },
				(Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);

			if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(-1)))
			{
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("SQL error "), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				return new Sybase.PowerBuilder.PBInt(-1);
			}
		}

		// Save the header
		uo_transfer.dw_header.SetItem(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("type"), new Sybase.PowerBuilder.PBString("Receive"));
		uo_transfer.dw_header.SetItem(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("qbloaded"), new Sybase.PowerBuilder.PBString("N"));

		// Update accepts text and leaves row status flags unreset, so a later rollback does not
		// lose the modified state in the grid.
		if ((bool)(uo_transfer.dw_header.Update(new Sybase.PowerBuilder.PBBoolean(true), new Sybase.PowerBuilder.PBBoolean(false)) != new Sybase.PowerBuilder.PBInt(1)))
		{
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Cannot save the transfer header."), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.StopSign));
			return new Sybase.PowerBuilder.PBInt(-1);
		}

		// Apply writes only the distributed rows; the details grid itself is not updated on this
		// path.
		if ((bool)(as_mode == new Sybase.PowerBuilder.PBString("apply")))
		{
			// save the items with the distributed quantities
			if ((bool)(((Sybase.PowerBuilder.PBDataStore)lds_fill).Update(new Sybase.PowerBuilder.PBBoolean(true), new Sybase.PowerBuilder.PBBoolean(false)) != new Sybase.PowerBuilder.PBInt(1)))
			{
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Cannot save the items with distributed quantity."), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.StopSign));
				return new Sybase.PowerBuilder.PBInt(-1);
			}
		}
		else
		{
			// Save stamps each detail row with the transfer id, sets orderquantity again to its
			// current value, and copies bin_listid into receivelocatorid before updating.
			for (ll_Result = new Sybase.PowerBuilder.PBLong(1); (bool)(ll_Result <= ll_RowCount); ll_Result += new Sybase.PowerBuilder.PBLong(1))
			{
				uo_transfer.dw_details.SetItem(ll_Result, new Sybase.PowerBuilder.PBString("transferid"), uo_transfer.is_transfer_id);
				uo_transfer.dw_details.SetItem(ll_Result, new Sybase.PowerBuilder.PBString("orderquantity"), (Sybase.PowerBuilder.PBAny)uo_transfer.dw_details.GetItemDecimal(ll_Result, new Sybase.PowerBuilder.PBString("orderquantity")));
				uo_transfer.dw_details.SetItem(ll_Result, new Sybase.PowerBuilder.PBString("receivelocatorid"), uo_transfer.dw_details.GetItemString(ll_Result, new Sybase.PowerBuilder.PBString("bin_listid")));
			}

			if ((bool)(uo_transfer.dw_details.Update(new Sybase.PowerBuilder.PBBoolean(true), new Sybase.PowerBuilder.PBBoolean(false)) != new Sybase.PowerBuilder.PBInt(1)))
			{
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Cannot save the transfer details."), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.StopSign));
				return new Sybase.PowerBuilder.PBInt(-1);
			}

			// do the conversion in the single unit
			Sybase.PowerBuilder.DB.PBSQL.Update(
				((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis,
				new Sybase.PowerBuilder.DB.DBStatement(
					new string[] { "update TransferItem set    OrderQuantity = 0.0,   ReceiveQuantity = round (ReceiveQuantity *ConversionRatio,2)   where    TransferID = ", " " },
					new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)uo_transfer.is_transfer_id }),
				new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)uo_transfer.is_transfer_id },
				(Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);

			// gf_checksql receives the error text and 0; a false result rolls back.
			if ((bool)!c__gf_checksql.gf_checksql(new Sybase.PowerBuilder.PBString("Cannot save the transfer details."), new Sybase.PowerBuilder.PBInt(0)))
			{
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				return new Sybase.PowerBuilder.PBInt(-1);
			}
		}

		// The status step treats any nonzero SQLCode as an error, so 100 also fails here. The
		// other statements in this method fail only on -1.
		c__imdesktop.GetCurrentApplication().sqlca.transferfinishpart(uo_transfer.is_transfer_id, ls_status);
		if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBLong(0)))
		{
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Cannot save the transfer. SQL Error:\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.StopSign));
			return new Sybase.PowerBuilder.PBInt(-1);
		}

		// Increments the TransferOnDesktop counter row by one, inside the same transaction.
		Sybase.PowerBuilder.DB.PBSQL.Update(
			((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis,
			new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update \"TransactionIncrements\"    set \"IncrementValue\" = \"IncrementValue\" + 1    where \"TransactionName\" ='TransferOnDesktop' " }, (Sybase.PowerBuilder.IPBValue[])null),
			(Sybase.PowerBuilder.IPBValue[])null,
			(Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);

		if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(-1)))
		{
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("SQL error "), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			return new Sybase.PowerBuilder.PBInt(-1);
		}

		// Commit is the last database step. A commit failure rolls back and returns -1 without a
		// message.
		c__imdesktop.GetCurrentApplication().sqlca.uf_commit();

		if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(-1)))
		{
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			return new Sybase.PowerBuilder.PBInt(-1);
		}

		if ((bool)(as_mode == new Sybase.PowerBuilder.PBString("apply")))
		{
			try
			{
				// The first instance only supplies the type for Activator.GetObject, which returns
				// the proxy that uploadTransfer is called on.
				_com_object = new TorteNiaRemotingInterface();
				_com_object = (TorteNiaRemotingInterface)System.Activator.GetObject(_com_object.GetType(), (string)(new Sybase.PowerBuilder.PBString("ipc://") + c__imdesktop.GetCurrentApplication().cappname + new Sybase.PowerBuilder.PBString("Main/") + c__imdesktop.GetCurrentApplication().cappname));
				// Any exception here is swallowed, so a failed upload still leaves the method
				// returning 1.
				_com_object.uploadTransfer((string)uo_transfer.is_transfer_id);
				((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(_com_object);
			}
			catch (System.Exception)
			{
			}
		}

		// Both save and apply post a refresh to w_generate_transfer when that window is valid.
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().w_generate_transfer))
		{
			((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DynamicPostMethod(
				c__imdesktop.GetCurrentApplication().w_generate_transfer,
				"ue_retrieve_transfer",
				new Sybase.PowerBuilder.PBArgument[] { new Sybase.PowerBuilder.PBArgument((Sybase.PowerBuilder.IPBValue)uo_transfer.is_transfer_id, Sybase.PowerBuilder.ParameterStyle.ByValue, typeof(Sybase.PowerBuilder.PBString)) });
		}

		return new Sybase.PowerBuilder.PBInt(1);
	}

// uf_distribute_filled_quantity
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_distribute_filled_quantity", new string[] {  }, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.UserObject)]
	public virtual Sybase.PowerBuilder.Win.PBDataStore uf_distribute_filled_quantity()
	{
		// Builds, and hands to the caller, a new datastore of TransferItem rows that splits each
		// top-level detail line across bins. For each line with an empty parent, it takes the
		// fill-bin remainders from d_fill_transfer_bin_info (as lds_recv_location_info). It also
		// takes the grid's receive quantities for that line and its children (as lds_ril_info).
		// Both queues are consumed head to head, one output row per step. Rows whose fill and
		// receive quantities both round to zero are then dropped.
		Sybase.PowerBuilder.PBInt li_row = Sybase.PowerBuilder.PBInt.DefaultValue;

		Sybase.PowerBuilder.PBInt li_rowcount = Sybase.PowerBuilder.PBInt.DefaultValue;

		Sybase.PowerBuilder.PBInt li_arrsize = Sybase.PowerBuilder.PBInt.DefaultValue;

		Sybase.PowerBuilder.PBLong ll_NewRow = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.PBDouble ld_temp_ril_quantity = Sybase.PowerBuilder.PBDouble.DefaultValue;

		Sybase.PowerBuilder.PBDouble ld_temp_recv_location_quantity = Sybase.PowerBuilder.PBDouble.DefaultValue;

		Sybase.PowerBuilder.PBDouble ld_quantity = Sybase.PowerBuilder.PBDouble.DefaultValue;

		Sybase.PowerBuilder.PBDouble ld_distributed = Sybase.PowerBuilder.PBDouble.DefaultValue;

		Sybase.PowerBuilder.PBDouble ld_temp_stock = Sybase.PowerBuilder.PBDouble.DefaultValue;

		Sybase.PowerBuilder.PBString ls_item_id = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_parent = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_temp_recv_location = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_temp_ril_location = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBInt li_loop = Sybase.PowerBuilder.PBInt.DefaultValue;

		c__uo_datastore lds_recv_location_info = null;

		c__uo_datastore lds_ril_info = null;

		c__uo_datastore lds_distributed_info = null;

		Sybase.PowerBuilder.PBUnboundedStringArray lsa_parents = new Sybase.PowerBuilder.PBUnboundedStringArray();

		Sybase.PowerBuilder.PBString ls_null = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBInt li_LoopNo = new Sybase.PowerBuilder.PBInt(0);

		Sybase.PowerBuilder.PBInt li_arr = Sybase.PowerBuilder.PBInt.DefaultValue;

		Sybase.PowerBuilder.PBDouble ld_Conversion = Sybase.PowerBuilder.PBDouble.DefaultValue;

		Sybase.PowerBuilder.PBString ls_Description = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_InventoryItem = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_UM = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_UnitOfMeasureSet = Sybase.PowerBuilder.PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_current_parent = Sybase.PowerBuilder.PBString.DefaultValue;

		// -1 is the sentinel for an exhausted queue in the distribution loop below.
		Sybase.PowerBuilder.PBDouble ld_none = (Sybase.PowerBuilder.PBDouble)new Sybase.PowerBuilder.PBInt(-1);

		lds_distributed_info = (c__uo_datastore)base.CreateInstance(typeof(c__uo_datastore));

		((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).DataObject = new Sybase.PowerBuilder.PBString("d_transfer_items_full_data");

		((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);

		// Null Parent value written on the first output row of each top-level line.
		ls_null.SetNull();

		li_rowcount = (Sybase.PowerBuilder.PBInt)uo_transfer.dw_details.RowCount();

		// li_arrsize is the next slot to fill in lsa_parents, and li_LoopNo counts the top-level
		// line ids stored there.
		li_arrsize = new Sybase.PowerBuilder.PBInt(1);

		for (li_row = new Sybase.PowerBuilder.PBInt(1); (bool)(li_row <= li_rowcount); li_row += new Sybase.PowerBuilder.PBInt(1))
		{
			// Skip BOMs
			ls_parent = uo_transfer.dw_details.GetItemString((Sybase.PowerBuilder.PBLong)li_row, new Sybase.PowerBuilder.PBString("parent"));
			ls_item_id = uo_transfer.dw_details.GetItemString((Sybase.PowerBuilder.PBLong)li_row, new Sybase.PowerBuilder.PBString("lineid"));

			if ((bool)c__gf_empty.gf_empty(ls_parent))
			{
				((Sybase.PowerBuilder.PBArray)lsa_parents)[((Sybase.PowerBuilder.PBUnboundedArray)lsa_parents).Extend((int)(Sybase.PowerBuilder.PBLong)li_arrsize)] = ls_item_id;
				li_LoopNo += new Sybase.PowerBuilder.PBInt(1);
				li_arrsize += new Sybase.PowerBuilder.PBInt(1);
			}
		}

		for (li_arr = new Sybase.PowerBuilder.PBInt(1); (bool)(li_arr <= li_LoopNo); li_arr += new Sybase.PowerBuilder.PBInt(1))
		{
			ls_current_parent = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)lsa_parents)[((Sybase.PowerBuilder.PBUnboundedArray)lsa_parents).Extend((int)(Sybase.PowerBuilder.PBLong)li_arr)];

			// Get item related information
			Sybase.PowerBuilder.IPBValue[] lv_item_info = new Sybase.PowerBuilder.IPBValue[]
			{
				(Sybase.PowerBuilder.IPBValue)(object)ld_Conversion,
				(Sybase.PowerBuilder.IPBValue)ls_Description,
				(Sybase.PowerBuilder.IPBValue)ls_InventoryItem,
				(Sybase.PowerBuilder.IPBValue)ls_UM,
				(Sybase.PowerBuilder.IPBValue)ls_UnitOfMeasureSet
			};
			// Looks up the stored line's item data. ConversionRatio defaults to 1 when null, and
			// all five values are copied onto every row emitted for this parent.
			Sybase.PowerBuilder.DB.DBStatement lstmt_item_info = new Sybase.PowerBuilder.DB.DBStatement(
				new Sybase.PowerBuilder.DB.DBStatement(
					new string[] { "select isNull (ConversionRatio,1),Description,InventoryItem,UnitOfMeasure,UnitOfMeasureSet     from TransferItem    where TransferId = ", " and lineid = ", " " },
					new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)uo_transfer.is_transfer_id, (Sybase.PowerBuilder.IPBValue)ls_current_parent }),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
				{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				});
			Sybase.PowerBuilder.DB.PBSQL.Select(
				((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis,
				lstmt_item_info,
				new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)uo_transfer.is_transfer_id, (Sybase.PowerBuilder.IPBValue)ls_current_parent },
				lv_item_info,
				new Sybase.PowerBuilder.PBDataType[]
				{
					Sybase.PowerBuilder.PBDataType.Double,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String
				},
				(Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			ld_Conversion = (Sybase.PowerBuilder.PBDouble)(object)lv_item_info[0];
			ls_Description = (Sybase.PowerBuilder.PBString)lv_item_info[1];
			ls_InventoryItem = (Sybase.PowerBuilder.PBString)lv_item_info[2];
			ls_UM = (Sybase.PowerBuilder.PBString)lv_item_info[3];
			ls_UnitOfMeasureSet = (Sybase.PowerBuilder.PBString)lv_item_info[4];

			// Select fill locations
			lds_recv_location_info = (c__uo_datastore)base.CreateInstance(typeof(c__uo_datastore));

			((Sybase.PowerBuilder.PBDataStore)lds_recv_location_info).DataObject = new Sybase.PowerBuilder.PBString("d_fill_transfer_bin_info");

			((Sybase.PowerBuilder.PBDataStore)lds_recv_location_info).SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);

			((Sybase.PowerBuilder.PBDataStore)lds_recv_location_info).Retrieve((Sybase.PowerBuilder.PBAny)uo_transfer.is_transfer_id, new Sybase.PowerBuilder.PBAny[] { (Sybase.PowerBuilder.PBAny)ls_current_parent });

			// Select ril locations
			lds_ril_info = (c__uo_datastore)base.CreateInstance(typeof(c__uo_datastore));

			((Sybase.PowerBuilder.PBDataStore)lds_ril_info).DataObject = new Sybase.PowerBuilder.PBString("d_fill_transfer_bin_info");

			// The row count is re-read for each parent, and the grid is rescanned from row 1.
			li_rowcount = (Sybase.PowerBuilder.PBInt)uo_transfer.dw_details.RowCount();

			for (li_row = new Sybase.PowerBuilder.PBInt(1); (bool)(li_row <= li_rowcount); li_row += new Sybase.PowerBuilder.PBInt(1))
			{
				ls_item_id = uo_transfer.dw_details.GetItemString((Sybase.PowerBuilder.PBLong)li_row, new Sybase.PowerBuilder.PBString("lineid"));
				ls_parent = uo_transfer.dw_details.GetItemString((Sybase.PowerBuilder.PBLong)li_row, new Sybase.PowerBuilder.PBString("parent"));

				// Collects the parent row itself and its children. Each contributes
				// round(orderquantity × conversionratio, 2), so 2.5 at ratio 12 gives 30.00,
				// together with its bin_listid.
				if ((bool)(ls_item_id == ls_current_parent | ls_parent == ls_current_parent))
				{
					ll_NewRow = ((Sybase.PowerBuilder.PBDataStore)lds_ril_info).InsertRow(new Sybase.PowerBuilder.PBLong(0));
					((Sybase.PowerBuilder.PBDataStore)lds_ril_info).SetItem(ll_NewRow, new Sybase.PowerBuilder.PBString("remain_quantity"), (Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.Round((uo_transfer.dw_details.GetItemDecimal((Sybase.PowerBuilder.PBLong)li_row, new Sybase.PowerBuilder.PBString("orderquantity")) * uo_transfer.dw_details.GetItemDecimal((Sybase.PowerBuilder.PBLong)li_row, new Sybase.PowerBuilder.PBString("conversionratio"))).ToPBDecimal(-1), new Sybase.PowerBuilder.PBInt(2)));
					((Sybase.PowerBuilder.PBDataStore)lds_ril_info).SetItem(ll_NewRow, new Sybase.PowerBuilder.PBString("bin"), uo_transfer.dw_details.GetItemString((Sybase.PowerBuilder.PBLong)li_row, new Sybase.PowerBuilder.PBString("bin_listid")));
				}
			}

			// li_loop numbers the rows emitted for the current parent, starting at 1.
			li_loop = new Sybase.PowerBuilder.PBInt(1);

			// Each pass takes the head row of each queue and removes at least one head, so the
			// loop ends once both queues are empty. A null head quantity counts as 0, and an empty
			// queue yields the -1 sentinel.
			while ((bool)(((Sybase.PowerBuilder.PBDataStore)lds_ril_info).RowCount() > new Sybase.PowerBuilder.PBLong(0) | ((Sybase.PowerBuilder.PBDataStore)lds_recv_location_info).RowCount() > new Sybase.PowerBuilder.PBLong(0)))
			{
				if ((bool)(((Sybase.PowerBuilder.PBDataStore)lds_ril_info).RowCount() > new Sybase.PowerBuilder.PBLong(0)))
				{
					ls_temp_ril_location = ((Sybase.PowerBuilder.PBDataStore)lds_ril_info).GetItemString(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("bin"));
					ld_temp_ril_quantity = ((Sybase.PowerBuilder.PBDataStore)lds_ril_info).GetItemNumber(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("remain_quantity"));
					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ld_temp_ril_quantity))
					{
						ld_temp_ril_quantity = (Sybase.PowerBuilder.PBDouble)new Sybase.PowerBuilder.PBInt(0);
					}
				}
				else
				{
					ld_temp_ril_quantity = ld_none;
				}

				if ((bool)(((Sybase.PowerBuilder.PBDataStore)lds_recv_location_info).RowCount() > new Sybase.PowerBuilder.PBLong(0)))
				{
					ls_temp_recv_location = ((Sybase.PowerBuilder.PBDataStore)lds_recv_location_info).GetItemString(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("bin"));
					ld_temp_recv_location_quantity = ((Sybase.PowerBuilder.PBDataStore)lds_recv_location_info).GetItemNumber(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("remain_quantity"));
					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ld_temp_recv_location_quantity))
					{
						ld_temp_recv_location_quantity = (Sybase.PowerBuilder.PBDouble)new Sybase.PowerBuilder.PBInt(0);
					}
				}
				else
				{
					ld_temp_recv_location_quantity = ld_none;
				}

				// compare and set the distributed amounts
				if ((bool)(ld_temp_ril_quantity != ld_none & ld_temp_recv_location_quantity == ld_none))
				{
					((Sybase.PowerBuilder.PBDataStore)lds_ril_info).DeleteRow(new Sybase.PowerBuilder.PBLong(1));

					ld_temp_stock = ld_temp_ril_quantity;
					ld_distributed = (Sybase.PowerBuilder.PBDouble)new Sybase.PowerBuilder.PBInt(0);
				}
				else if ((bool)(ld_temp_ril_quantity == ld_none & ld_temp_recv_location_quantity != ld_none))
				{
					((Sybase.PowerBuilder.PBDataStore)lds_recv_location_info).DeleteRow(new Sybase.PowerBuilder.PBLong(1));

					ld_temp_stock = (Sybase.PowerBuilder.PBDouble)new Sybase.PowerBuilder.PBInt(0);
					ld_distributed = ld_temp_recv_location_quantity;
				}
				else if ((bool)(ld_temp_ril_quantity != ld_none & ld_temp_recv_location_quantity != ld_none))
				{
					// Equal heads are emitted in full and both are removed.
					if ((bool)(ld_temp_ril_quantity == ld_temp_recv_location_quantity))
					{
						ld_temp_stock = ld_temp_ril_quantity;
						ld_distributed = ld_temp_recv_location_quantity;

						((Sybase.PowerBuilder.PBDataStore)lds_ril_info).DeleteRow(new Sybase.PowerBuilder.PBLong(1));
						((Sybase.PowerBuilder.PBDataStore)lds_recv_location_info).DeleteRow(new Sybase.PowerBuilder.PBLong(1));
					}
					else if ((bool)(ld_temp_ril_quantity > ld_temp_recv_location_quantity))
					{
						// the global minimum is the receive location quantity so
						ld_quantity = ld_temp_ril_quantity - ld_temp_recv_location_quantity;
						// The smaller fill amount goes on both sides and the grid head keeps the
						// rest. With a grid head of 10 and a fill head of 4, a 4/4 row is emitted
						// and the grid head becomes 6.
						ld_distributed = ld_temp_recv_location_quantity;
						ld_temp_stock = ld_temp_recv_location_quantity;

						((Sybase.PowerBuilder.PBDataStore)lds_ril_info).SetItem(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("remain_quantity"), (Sybase.PowerBuilder.PBAny)ld_quantity);

						((Sybase.PowerBuilder.PBDataStore)lds_recv_location_info).DeleteRow(new Sybase.PowerBuilder.PBLong(1));
					}
					else if ((bool)(ld_temp_ril_quantity < ld_temp_recv_location_quantity))
					{
						// the global minimum is the ril quantity so
						ld_quantity = ld_temp_recv_location_quantity - ld_temp_ril_quantity;
						// The smaller grid amount goes on both sides and the fill head keeps the
						// rest. With a grid head of 3 and a fill head of 5, a 3/3 row is emitted
						// and the fill head becomes 2.
						ld_distributed = ld_temp_ril_quantity;
						ld_temp_stock = ld_temp_ril_quantity;

						((Sybase.PowerBuilder.PBDataStore)lds_recv_location_info).SetItem(new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("remain_quantity"), (Sybase.PowerBuilder.PBAny)ld_quantity);

						((Sybase.PowerBuilder.PBDataStore)lds_ril_info).DeleteRow(new Sybase.PowerBuilder.PBLong(1));
					}
				}

				// Set the distribution
				ll_NewRow = ((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).InsertRow(new Sybase.PowerBuilder.PBLong(0));

				// The first row per parent reuses the parent's lineid with a null Parent. Later
				// rows become its children, with a LineID made from Today() under that mask
				// followed by the new row number.
				if ((bool)(li_loop == new Sybase.PowerBuilder.PBInt(1)))
				{
					((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).SetItem(ll_NewRow, new Sybase.PowerBuilder.PBString("Parent"), ls_null);
					((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).SetItem(ll_NewRow, new Sybase.PowerBuilder.PBString("LineID"), ls_current_parent);
				}
				else
				{
					((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).SetItem(ll_NewRow, new Sybase.PowerBuilder.PBString("Parent"), ls_current_parent);
					((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).SetItem(ll_NewRow, new Sybase.PowerBuilder.PBString("LineID"), Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.Today(), new Sybase.PowerBuilder.PBString("mmddyyyyhhmmssffffff")) + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_NewRow));
				}

				((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).SetItem(ll_NewRow, new Sybase.PowerBuilder.PBString("ConversionRatio"), (Sybase.PowerBuilder.PBAny)ld_Conversion);

				((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).SetItem(ll_NewRow, new Sybase.PowerBuilder.PBString("Description"), ls_Description);

				((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).SetItem(ll_NewRow, new Sybase.PowerBuilder.PBString("FillLocatorID"), ls_temp_recv_location);

				((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).SetItem(ll_NewRow, new Sybase.PowerBuilder.PBString("FillQuantity"), (Sybase.PowerBuilder.PBAny)ld_distributed);

				((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).SetItem(ll_NewRow, new Sybase.PowerBuilder.PBString("InventoryItem"), ls_InventoryItem);

				((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).SetItem(ll_NewRow, new Sybase.PowerBuilder.PBString("OrderQuantity"), (Sybase.PowerBuilder.PBAny)ld_distributed);

				((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).SetItem(ll_NewRow, new Sybase.PowerBuilder.PBString("ReceiveLocatorID"), ls_temp_ril_location);

				((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).SetItem(ll_NewRow, new Sybase.PowerBuilder.PBString("ReceiveQuantity"), (Sybase.PowerBuilder.PBAny)ld_temp_stock);

				((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).SetItem(ll_NewRow, new Sybase.PowerBuilder.PBString("TransferID"), uo_transfer.is_transfer_id);

				((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).SetItem(ll_NewRow, new Sybase.PowerBuilder.PBString("UnitOfMeasure"), ls_UM);

				((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).SetItem(ll_NewRow, new Sybase.PowerBuilder.PBString("UnitOfMeasureSet"), ls_UnitOfMeasureSet);

				// Advanced once per emitted row, so only the first row of each parent takes the
				// top-level branch.
				li_loop += new Sybase.PowerBuilder.PBInt(1);
			}
		}

		// Scans for rows whose ReceiveQuantity and FillQuantity, each divided by ConversionRatio,
		// both round to 0.00. At ratio 12, 0.04 and 0 give 0.0033 and 0, so the row is deleted.
		// After each deletion the scan restarts at row 1.
		li_row = new Sybase.PowerBuilder.PBInt(1);
		while (true)
		{
			if ((bool)((Sybase.PowerBuilder.PBLong)li_row > ((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).RowCount()))
			{
				break;
			}

			// remove zero in the database
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Round((((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).GetItemDecimal((Sybase.PowerBuilder.PBLong)li_row, new Sybase.PowerBuilder.PBString("ReceiveQuantity")) / ((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).GetItemDecimal((Sybase.PowerBuilder.PBLong)li_row, new Sybase.PowerBuilder.PBString("ConversionRatio"))).ToPBDecimal(-1), new Sybase.PowerBuilder.PBInt(2)) == new Sybase.PowerBuilder.PBDecimal(0.00m)
				& Sybase.PowerBuilder.PBSystemFunctions.Round((((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).GetItemDecimal((Sybase.PowerBuilder.PBLong)li_row, new Sybase.PowerBuilder.PBString("FillQuantity")) / ((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).GetItemDecimal((Sybase.PowerBuilder.PBLong)li_row, new Sybase.PowerBuilder.PBString("ConversionRatio"))).ToPBDecimal(-1), new Sybase.PowerBuilder.PBInt(2)) == new Sybase.PowerBuilder.PBDecimal(0.00m)))
			{
				((Sybase.PowerBuilder.PBDataStore)lds_distributed_info).DeleteRow((Sybase.PowerBuilder.PBLong)li_row);
				li_row = new Sybase.PowerBuilder.PBInt(1);
			}
			else
			{
				li_row++;
			}
		}

		// The caller receives the datastore with its rows still unsaved; uf_save writes them with
		// Update.
		return lds_distributed_info;
	}

	#endregion


	/// <summary>
	/// Creates both child controls and registers them in the window's Control array, checkbox first
	/// and uo_transfer second.
	/// </summary>
	[Sybase.PowerBuilder.PBEventAttribute("create")]
	public override void create()
	{
		this.cbx_receiveall = (c__cbx_receiveall)base.CreateInstance(this, "c__cbx_receiveall");
		this.uo_transfer = (c__uo_transfer)base.CreateInstance(this, "c__uo_transfer");
		((Sybase.PowerBuilder.PBArray)this.Control).AssignFrom(new Sybase.PowerBuilder.PBBoundedArray(typeof(Sybase.PowerBuilder.Win.PBDragObject), new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[] { 1, 2 }), new Sybase.PowerBuilder.Win.PBDragObject[] {   this.cbx_receiveall, this.uo_transfer}));
	}

	/// <summary>
	/// Destroys the two controls that create() made.
	/// </summary>
	[Sybase.PowerBuilder.PBEventAttribute("destroy")]
	public override void destroy()
	{
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cbx_receiveall);
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.uo_transfer);
	}

	#region Event Dispatch

	/// <summary>
	/// Reads the opener's c__st_param, normalises the mode and copies the ids into uo_transfer. Any
	/// mode other than receive or edit closes the window at once.
	/// </summary>
	[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.open)]
	[Sybase.PowerBuilder.PBEventAttribute("open")]
// open
	public override Sybase.PowerBuilder.PBLong open()
	{
		// PowerBuilder code start
		Sybase.PowerBuilder.PBString lpbs_icon_file_name = new Sybase.PowerBuilder.PBString("main.ico");

		c__st_param lst_Event = (c__st_param)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));

		// The icon path is the executable's directory plus \main.ico, replacing the bare file name
		// set above.
		lpbs_icon_file_name = (Sybase.PowerBuilder.PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + new Sybase.PowerBuilder.PBString(@"\main.ico");

		this.Icon = lpbs_icon_file_name;

		// The opener must pass a c__st_param as the message's PowerObjectParm; a clone of it is
		// read here.
		lst_Event = (c__st_param)Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);

		uo_transfer.is_mode = lst_Event.mode;

		// The mode of the transfer
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)uo_transfer.is_mode))
		{
			uo_transfer.is_mode = new Sybase.PowerBuilder.PBString("");
		}

		// The mode is lowercased and trimmed, so " Receive" is treated as "receive".
		uo_transfer.is_mode = Sybase.PowerBuilder.PBSystemFunctions.Trim(Sybase.PowerBuilder.PBSystemFunctions.Lower(uo_transfer.is_mode));

		// The two replenish flags are set only when the structure's title equals these exact
		// strings.
		uo_transfer.ib_replenish_sales_rates = lst_Event.title == new Sybase.PowerBuilder.PBString("replenish_sales_rates");

		uo_transfer.ib_replenish_desired = lst_Event.title == new Sybase.PowerBuilder.PBString("replenish_desired");

		// An unknown mode closes at once and ue_postopen is never posted.
		if ((bool)(uo_transfer.is_mode != new Sybase.PowerBuilder.PBString("receive") & uo_transfer.is_mode != new Sybase.PowerBuilder.PBString("edit")))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
		}
		else
		{
			if ((bool)(uo_transfer.is_mode == new Sybase.PowerBuilder.PBString("receive")))
			{
				// Receive takes both locations and the transfer id from the structure. Edit takes
				// only the transfer id; ue_postopen derives the locations from the header.
				uo_transfer.il_location_id = lst_Event.location_id;
				uo_transfer.il_location_id_source = lst_Event.location_id_source;
				uo_transfer.is_transfer_id = lst_Event.list_id;
			}
			else if ((bool)(uo_transfer.is_mode == new Sybase.PowerBuilder.PBString("edit")))
			{
				uo_transfer.is_transfer_id = lst_Event.list_id;
			}

			((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod(this, "ue_postopen", new Sybase.PowerBuilder.PBArgument[0]);
		}

		return new Sybase.PowerBuilder.PBLong(0);
	}

	/// <summary>
	/// Allows a close only when ib_close_it is true. Otherwise it returns 1 to veto the close and
	/// posts a Clicked event to uo_transfer's cancel button, which runs after the veto.
	/// </summary>
	[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.closequery)]
	[Sybase.PowerBuilder.PBEventAttribute("closequery")]
// CloseQuery
	public override Sybase.PowerBuilder.PBLong closequery()
	{
		// PowerBuilder code start
		// Event is always issued (Not when forces a Close)
		if ((bool)uo_transfer.ib_close_it)
		{
			return new Sybase.PowerBuilder.PBLong(0);
		}

		uo_transfer.cb_cancel.PostEvent(new Sybase.PowerBuilder.PBTrigEventValue(Sybase.PowerBuilder.PBTrigEvent.Clicked));

		return new Sybase.PowerBuilder.PBLong(1);
	}

	#endregion

	/// <summary>
	/// Construction only runs _init.
	/// </summary>
	public c__w_edit_receive_transfer_ml()
	{
		_init();
	}
}
