/*
 * Drives a window for creating or editing a "fill" stock transfer between two locations, with a
 * header and detail lines. open reads the caller's st_param into uo_transfer, checks that both
 * locations have bins, and posts ue_postopen. ue_postopen loads the header, locks applied
 * transfers, loads the details and resolves the source site. Every event works through the shared
 * state on uo_transfer: is_mode, is_type, is_transfer_id, the location ids and ib_close_it.
 * uf_save is the single write path behind save, apply and print, and closequery lets the window
 * close only after ib_close_it has been set to true.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBFieldInfoCollection(new object[] { "Width", 3849, typeof(Sybase.PowerBuilder.PBInt), "Height", 2344, typeof(Sybase.PowerBuilder.PBInt), "TitleBar", true, typeof(Sybase.PowerBuilder.PBBoolean), "Title", "Untitled", typeof(Sybase.PowerBuilder.PBString), "ControlMenu", true, typeof(Sybase.PowerBuilder.PBBoolean), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Icon", "AppIcon!", typeof(Sybase.PowerBuilder.PBString), "Center", true, typeof(Sybase.PowerBuilder.PBBoolean) })]
[PBGroup("w_edit_fill_transfer_qbml", PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
public partial class c__w_edit_fill_transfer_qbml : PBWindow {
	// The window's only child control; the events keep all of their state on it and reach its
	// DataWindows and buttons through it.
	public c__uo_transfer uo_transfer;
	// Runs after open has returned, because open posts it. It sets the title and is_type from the
	// mode, loads the header before ue_change_accessibility needs its status row, and loads the
	// details last.
	[PBEvent("ue_postopen")]
	public virtual void ue_postopen()
	{
		PBString ls_type = PBString.DefaultValue;
		// By this point open has already lowered and trimmed is_mode, so only exact lowercase
		// matches are tested here.
		PBString ls_mode = uo_transfer.is_mode;
		if ((bool)(ls_mode == new PBString("fill")))
		{
		   this.Title = new PBString("Fill Transfer");
			uo_transfer.is_type = new PBString("fill");
		}
		else if ( (bool)(ls_mode == new PBString("edit"))) {
		}
		else 
		{
		   this.Title = new PBString("Untitled");
		}
		
		this.ue_header_retrieve();
		this.ue_change_accessibility();
		// The details DataWindow object name is assigned before uo_transfer.ue_postopen is called.
		uo_transfer.is_details_dataobject = new PBString("d_fill_transfer_qbml");
		uo_transfer.ue_postopen();
		// GetChild returns 1 on success and fills idwc_um with the drop-down child of the
		// unitofmeasure column; any other result only shows a message, and loading continues.
		if ( (bool)(uo_transfer.dw_details.GetChild(new PBString("unitofmeasure"), ref uo_transfer.idwc_um) != new PBInt(1))) {
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot initialize DropDownListBox for U/M"), new PBIconValue(PBIcon.StopSign));
		}
		

		// This runs only when the retrieve found exactly one header row. It replaces the location
		// ids that open left unset in edit mode.
		if ( (bool)(uo_transfer.is_mode == new PBString("edit")) && (bool)(uo_transfer.dw_header.RowCount() == new PBInt(1)))
		{
			uo_transfer.il_location_id = (PBLong)uo_transfer.dw_header.GetItemNumber(new PBInt(1), new PBString("recvlocationid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
			uo_transfer.il_location_id_source = (PBLong)uo_transfer.dw_header.GetItemNumber(new PBInt(1), new PBString("filllocationid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
			ls_type = uo_transfer.dw_header.GetItemString(new PBInt(1), new PBString("type"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
			if ( (bool)PBSystemFunctions.IsNull(ls_type))
			{
				ls_type = new PBString("");
			}
			 
			// The comparison is case-sensitive and done after trimming: " Fill " matches, but
			// "fill" or "Receive" fall to Untitled and leave is_type unchanged.
			ls_type = PBSystemFunctions.Trim(ls_type);
			PBString ls_2 = ls_type;
		    PBString currentLiteral_0 = new PBString("Fill");
			if ( (bool)(ls_2 == currentLiteral_0))
			{
			   this.Title = new PBString("Fill Transfer");
				uo_transfer.is_type = new PBString("fill");
			}
			else  {
			   this.Title = new PBString("Untitled");
			}
			 
		}
		
		// Looks up qblistid of the source location into is_parent_site. In fill mode the id came
		// from the open parameters, and in edit mode from the header just read.
		IPBValue[] lv_parent_site = new IPBValue[] { uo_transfer.is_parent_site };
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] { "select qblistid " + " from location " +"   where locationid = " , " " }, new IPBValue[] { uo_transfer.il_location_id_source }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { uo_transfer.il_location_id_source }, lv_parent_site, new PBDataType[] { PBDataType.String }, 
			((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca);
		uo_transfer.is_parent_site = (PBString)lv_parent_site[0];
		this.ue_retrieve_details();
	}

	// Answers a close request. On Yes it delegates to ue_save, which closes only if the save
	// succeeds. On No, or when nothing changed, it closes and returns an st_param whose list_id is
	// empty. Cancel (3) matches neither branch, so the window stays open with ib_close_it false.
	[PBEvent("ue_close")]
	public virtual void ue_close()
	{
		PBInt li_res = PBInt.DefaultValue;
		c__st_param lst_out = (c__st_param)(((PBSessionBase)PBSession.CurrentSession).CreateInstance(typeof( c__st_param)));
		// This is reset first so that closequery blocks any close that isn't reached through the
		// branches below.
		uo_transfer.ib_close_it = new PBBoolean(false);
		lst_out.list_id = new PBString("");
		if ( (bool)this.ue_ischanged())
		{
			li_res = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Confirmation"), new PBString("Do you want to save changes?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNoCancel), new PBInt(1));
			PBInt liSwitchVar1 = li_res;
			if ((bool)(liSwitchVar1 == new PBInt(1)))
			{
			   this.ue_save();
				return ;
			}
			else if ( (bool)(liSwitchVar1 == new PBInt(2))) {
			   uo_transfer.ib_close_it = new PBBoolean(true);
				// A clone of lst_out is handed to the caller, so the local structure isn't what
				// the caller receives.
				Sybase.PowerBuilder.Win.PBSystemFunctions.CloseWithReturn(this, (c__st_param)(PBSystemFunctions.PBClone(lst_out)));
				return ;
			}
			  
		}
		else 
		{
		   uo_transfer.ib_close_it = new PBBoolean(true);
			Sybase.PowerBuilder.Win.PBSystemFunctions.CloseWithReturn(this, (c__st_param)(PBSystemFunctions.PBClone(lst_out)));
			return ;
		}
		
	}
	
	// Saves without applying and closes on success. It returns early, leaving the window open,
	// when uf_save returns anything but 1 or when the header has no listid.
	[PBEvent("ue_save")]
	public virtual void ue_save()
	{
		PBString ls_listid = PBString.DefaultValue;
		uo_transfer.ib_close_it = new PBBoolean(false);
		if ( (bool)(this.uf_save(new PBString("save")) != new PBInt(1)))
		{
			return ;
		}
		 
		// uf_save writes listid into row 1, so a missing row or empty listid here means nothing
		// was stored under an id.
		if ( (bool)(uo_transfer.dw_header.RowCount() != new PBInt(1)))
		{
			return ;
		}
		 
		ls_listid = uo_transfer.dw_header.GetItemString(new PBInt(1), new PBString("listid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
		if ( (bool)PBSystemFunctions.IsNull(ls_listid))
		{
			ls_listid = new PBString("");
		}
		 
		ls_listid = PBSystemFunctions.Trim(ls_listid);
		if ( (bool)(ls_listid == new PBString("")))
		{
			return ;
		}
		 
		// The flag must be true before Close, or closequery would cancel the close and post
		// cb_cancel's Clicked event instead.
		uo_transfer.ib_close_it = new PBBoolean(true);
		Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
	}
	
	// Follows the same path as ue_save, but uf_save runs in "apply" mode. That marks the transfer
	// Applied after a confirmation prompt. It then posts ue_retrieve_transfer with the saved
	// listid to w_generate_transfer when that window is open.
	[PBEvent("ue_apply")]
	public virtual void ue_apply()
	{
		PBString ls_listid = PBString.DefaultValue;
		uo_transfer.ib_close_it = new PBBoolean(false);
		if ( (bool)(this.uf_save(new PBString("apply")) != new PBInt(1)))
		{
			return ;
		}
		 
		if ( (bool)(uo_transfer.dw_header.RowCount() != new PBInt(1)))
		{
			return ;
		}
		 
		ls_listid = uo_transfer.dw_header.GetItemString(new PBInt(1), new PBString("listid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
		if ( (bool)PBSystemFunctions.IsNull(ls_listid))
		{
			ls_listid = new PBString("");
		}
		 
		ls_listid = PBSystemFunctions.Trim(ls_listid);
		if ( (bool)(ls_listid == new PBString("")))
		{
			return ;
		}
		 
		uo_transfer.ib_close_it = new PBBoolean(true);
		// DynamicPostMethod queues the event by name, so it runs after this script finishes.
		if ( (bool)PBSystemFunctions.IsValid(((c__imdesktop)(PBApplication.GetCurrentApplication())).w_generate_transfer))
		{
			((PBSessionBase)((PBSession)(PBSession.CurrentSession))).DynamicPostMethod(((c__imdesktop)(PBApplication.GetCurrentApplication())).w_generate_transfer, "ue_retrieve_transfer", new PBArgument[] { new PBArgument(ls_listid, ParameterStyle.ByValue, typeof(PBString)) });
		}
		
		Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
	}
	
	// Prints the saved transfer. Unsaved changes must be saved first; choosing No abandons the
	// print. Header and details are then reloaded, and a report datastore is retrieved by
	// is_transfer_id.
	[PBEvent("ue_print")]
	public virtual void ue_print()
	{
		PBInt li_res = PBInt.DefaultValue;
		PBLong rc = PBLong.DefaultValue;
		PBLong ll_print_id = PBLong.DefaultValue;
		Sybase.PowerBuilder.Win.PBDataStore lds_report = null;
		uo_transfer.ib_close_it = new PBBoolean(false);
		if ( (bool)this.ue_ischanged())
		{
			// Unlike ue_close there is no Cancel button. Only Yes (1) continues.
			li_res = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Confirmation"), new PBString("Do you want to save changes?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNo), new PBInt(1));
			PBInt liSwitchVar2 = li_res;
			if ((bool)(liSwitchVar2 == new PBInt(1)))
			{
				if ( (bool)(this.uf_save(new PBString("save")) != new PBInt(1)))
				{
					return ;
				}
				 
				// After a successful save the window is switched to edit mode, so the reloads
				// below read the stored rows by is_transfer_id instead of inserting a new header
				// or replenishing items.
				uo_transfer.is_mode = new PBString("edit");
			}
			else 
			{
				return ;
			}
			 
		}
		 
		this.ue_header_retrieve();
		this.ue_retrieve_details();
		lds_report = ((Sybase.PowerBuilder.Win.PBDataStore)(this.CreateInstance( typeof( Sybase.PowerBuilder.Win.PBDataStore ))));
		lds_report.DataObject = new PBString("d_transfer_bins_fill_report");
		lds_report.SetTransObject(((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca);
		rc = lds_report.Retrieve(uo_transfer.is_transfer_id);
		// Catches both an empty result (0) and a retrieve error (-1).
		if ( (bool)(rc < new PBInt(1)))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("There is no data to print"));
			return ;
		}

		// The job name comes from transfer_type of the first report row. Only "Receive" gives
		// "Transfer Receive"; any other value gives "Transfer Fill". The true argument asks for
		// the print dialog.
		if ( (bool)(lds_report.GetItemString(new PBInt(1), new PBString("transfer_type")) == new PBString("Receive")))
		{
			ll_print_id = PBSystemFunctions.PrintOpen(new PBString("Transfer Receive"), new PBBoolean(true));
		}
		else 
		{
			ll_print_id = PBSystemFunctions.PrintOpen(new PBString("Transfer Fill"), new PBBoolean(true));
		}
		 
		// A negative job id means the job did not open; the datastore is destroyed before
		// returning.
		if ( (bool)(ll_print_id < new PBInt(0)))
		{
			((PBSession)(PBSession.CurrentSession)).DestroyObject(lds_report);
			return ;
		}
		 
		rc = (PBLong)PBSystemFunctions.PrintDataWindow(ll_print_id, lds_report);
		PBSystemFunctions.PrintClose(ll_print_id);
		((PBSession)(PBSession.CurrentSession)).DestroyObject(lds_report);
	}
	
	// Locks an applied transfer against editing. It returns -1 when not in edit mode, when the
	// header does not hold exactly one row, or when status is empty. It returns 0 when status is
	// anything other than "Applied". It returns 1 after disabling save, apply, add-line and
	// delete-line and making both DataWindows read-only.
	[PBEvent("ue_change_accessibility")]
	public virtual PBInt ue_change_accessibility()
	{
		PBString ls_status = new PBString("");
		if ( (bool)(uo_transfer.is_mode != new PBString("edit")))
		{
			return new PBInt(-1);
		}
		 
		if ( (bool)(uo_transfer.dw_header.RowCount() != new PBInt(1)))
		{
			return new PBInt(-1);
		}
		 
		ls_status = uo_transfer.dw_header.GetItemString(new PBInt(1), new PBString("status"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
		if ( (bool)PBSystemFunctions.IsNull(ls_status))
		{
			ls_status = new PBString("");
		}
		 
		ls_status = PBSystemFunctions.Trim(ls_status);
		if ( (bool)(ls_status == new PBString("")))
		{
			return new PBInt(-1);
		}
		 
		if ( (bool)(ls_status != new PBString("Applied")))
		{
			return new PBInt(0);
		}
		 
		uo_transfer.cb_save.Enabled = new PBBoolean(false);
		uo_transfer.cb_apply.Enabled = new PBBoolean(false);
		uo_transfer.cb_add_line.Enabled = new PBBoolean(false);
		uo_transfer.cb_delete_line.Enabled = new PBBoolean(false);
		uo_transfer.dw_header.Modify(new PBString("DataWindow.ReadOnly=Yes"));
		uo_transfer.dw_details.Modify(new PBString("DataWindow.ReadOnly=Yes"));
		// ib_read_only records the lock on uo_transfer, beside the disabled buttons.
		uo_transfer.ib_read_only = new PBBoolean(true);
		return new PBInt(1);
	}
	
	// Reports pending edits in either DataWindow. The details are asked only when the header
	// reports no change.
	[PBEvent("ue_ischanged")]
	public virtual PBBoolean ue_ischanged()
	{
		PBBoolean lb_res = PBBoolean.DefaultValue;
		lb_res = new PBBoolean(false);
		if ( (bool)uo_transfer.dw_header.ue_ischanged())
		{
			lb_res = new PBBoolean(true);
		}
		 
		if ( ( (bool)(lb_res == new PBBoolean(false)) && (bool)uo_transfer.dw_details.ue_ischanged()))
		{
			lb_res = new PBBoolean(true);
		}
		 
		return lb_res;
	}
	
	// Fills the detail lines. Edit mode retrieves the stored lines by is_transfer_id and then
	// calls uf_set_qoh. Other modes generate lines with ue_replenish_items and add one empty row
	// when none come back. retrieveend is then fired by hand with that row count, as a retrieve
	// would fire it.
	[PBEvent("ue_retrieve_details")]
	public virtual void ue_retrieve_details()
	{
		PBLong ll_row = PBLong.DefaultValue;
		if ( (bool)(uo_transfer.is_mode == new PBString("edit")))
		{
			uo_transfer.dw_details.ue_retrieve_items();
			ll_row = uo_transfer.dw_details.Retrieve(uo_transfer.is_transfer_id);
			uo_transfer.uf_set_qoh();
		}
		else 
		{
			ll_row = uo_transfer.dw_details.ue_replenish_items();
			// If ue_replenish_items returns 0 or a negative count, ll_row becomes the result of
			// ue_add_row, and that value is what retrieveend receives.
			if ( (bool)(ll_row <= new PBInt(0)))
			{
				ll_row = uo_transfer.dw_details.ue_add_row();
			}
			 
			uo_transfer.dw_details.ue_retrieve_items();
			uo_transfer.dw_details.retrieveend(ll_row);
		}
		 
		uo_transfer.dw_details.ue_check_button_status();
	}
	
	// Edit mode retrieves the stored header by is_transfer_id. Other modes append a blank header
	// row, since InsertRow(0) adds at the end, and let ue_set_data fill it.
	[PBEvent("ue_header_retrieve")]
	public virtual void ue_header_retrieve()
	{
		PBLong ll_row = PBLong.DefaultValue;
		if ( (bool)(uo_transfer.is_mode == new PBString("edit")))
		{
			uo_transfer.dw_header.Retrieve(uo_transfer.is_transfer_id);
		}
		else 
		{
			uo_transfer.dw_header.InsertRow(new PBInt(0));
			uo_transfer.dw_header.ue_set_data();
		}
		 
	}
	
	// Writes header and details in one transaction, then marks the transfer Saved or Applied. It
	// returns 1 on commit and 0 when the user declines the apply prompt. It returns -1 on bad
	// input, on failed validation or on any database error, rolling back any transaction it has
	// begun. The callers treat every value but 1 as "not saved".
	[PBFunction("uf_save", new string[] { "string" }, PBModifier.None, PBFunctionType.Function)]
	public virtual PBInt uf_save(PBString as_mode)
	{
		PBString ls_status = PBString.DefaultValue;
		PBString ls_bin = PBString.DefaultValue;
		PBString ls_inventoryitem = PBString.DefaultValue;
		PBLong ll_dw_row_count = PBLong.DefaultValue;
		PBLong ll_cur_row = PBLong.DefaultValue;
		PBLong ll_location = PBLong.DefaultValue;
		PBLong ll_location_fill = PBLong.DefaultValue;
		PBInt li_res = PBInt.DefaultValue;
		PBDecimal ld_qty = new PBDecimal(new Decimal(0), 4);
		PBDecimal ld_null = new PBDecimal(new Decimal(0), 4);
		ld_null.SetNull();
		if ( (bool)PBSystemFunctions.IsNull(as_mode))
		{
			as_mode = new PBString("");
		}
		 
		// The mode is lowered and trimmed, so " Apply " is accepted as "apply". Anything other
		// than save or apply returns -1 before any work is done.
		as_mode = PBSystemFunctions.Trim(PBSystemFunctions.Lower(as_mode));
		if ( (bool)( (bool)(as_mode != new PBString("save")) & (bool)(as_mode != new PBString("apply"))))
		{
			return new PBInt(-1);
		}
		 
		// AcceptText moves the text still in the details edit control into the buffer, so
		// validation sees it.
		uo_transfer.dw_details.AcceptText();
		if ( (bool)(uo_transfer.dw_header.ue_validate() == new PBBoolean(false)))
		{
			return new PBInt(-1);
		}
		 
		if ( (bool)(uo_transfer.dw_details.ue_validate() == new PBBoolean(false)))
		{
			return new PBInt(-1);
		}
		 
		ll_dw_row_count = uo_transfer.dw_details.RowCount();
		if ( (bool)(ll_dw_row_count <= new PBInt(0)))
		{
			return new PBInt(-1);
		}
		 
		// A null fill location stops the save; row 1 of the header is assumed to exist.
		ll_location_fill = (PBLong)uo_transfer.dw_header.GetItemNumber(new PBInt(1), new PBString("filllocationid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
		if ( (bool)PBSystemFunctions.IsNull(ll_location_fill))
		{
			return new PBInt(-1);
		}
		 
		if ( (bool)(as_mode == new PBString("apply")))
		{
			// The default button is 2 (No). Declining returns 0, before any transaction has begun.
			li_res = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("Would you like to apply the transfer (you will not be able to edit the transfer if you agree)?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNo), new PBInt(2));
			if ( (bool)(li_res == new PBInt(2)))
			{
				return new PBInt(0);
			}
			 
		}
		 
		ll_location = (PBLong)uo_transfer.dw_header.GetItemNumber(new PBInt(1), new PBString("recvlocationid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
		if ( (bool)PBSystemFunctions.IsNull(ll_location))
		{
			return new PBInt(-1);
		}
		 
		// is_type is set only by ue_postopen, so a header whose type did not match "Fill" fails
		// here.
		if ( (bool)(uo_transfer.is_type != new PBString("fill") & uo_transfer.is_type != new PBString("receive")))
		{
			return new PBInt(-1);
		}
		 
		// Only "save" or "apply" can reach this point, so the final else returns only if the
		// earlier check is bypassed.
		PBString liSwitchVar3 = as_mode;
		PBString currentLiteral_1 = new PBString("save");
	    if ((bool)(liSwitchVar3 == currentLiteral_1))
		{
			ls_status = new PBString("Saved");
		}
		else 
		{
			PBString currentLiteral_2 = new PBString("apply");
		    if ((bool)(liSwitchVar3 == currentLiteral_2))
			{
				ls_status = new PBString("Applied");
			}
			else 
			{
				return new PBInt(-1);
			}
			 
		}
		 
		((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca.uf_begin_trans();

		// The transfer id is the header's listid. When it is empty, a new id is built from Today()
		// with the pattern shown and written back to the header, so the header Update stores it.
		uo_transfer.is_transfer_id = uo_transfer.dw_header.GetItemString(new PBInt(1), new PBString("listid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
		if ( (bool)PBSystemFunctions.IsNull(uo_transfer.is_transfer_id))
		{
			uo_transfer.is_transfer_id = new PBString("");
		}
		 
		uo_transfer.is_transfer_id = PBSystemFunctions.Trim(uo_transfer.is_transfer_id);
		if ( (bool)(uo_transfer.is_transfer_id == new PBString("")))
		{
			uo_transfer.is_transfer_id = PBSystemFunctions.String(PBSystemFunctions.Today(), new PBString("mmddyyyyhhmmssffffff"));
			uo_transfer.dw_header.SetItem(new PBInt(1), new PBString("listid"), uo_transfer.is_transfer_id);
		}
		 
		// Every save clears qbloaded on the header.
		uo_transfer.dw_header.SetItem(new PBInt(1), new PBString("qbloaded"), new PBString("N"));
		// Update(true, false) accepts pending text and leaves the update flags set, so after a
		// rollback the rows still count as changed and a later save sends them again.
		if ( (bool)(uo_transfer.dw_header.Update(new PBBoolean(true), new PBBoolean(false)) != new PBInt(1)))
		{

			((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca.uf_rollback();

			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot save the transfer header."), new PBIconValue(PBIcon.StopSign));
			return new PBInt(-1);
		}
		 
		ll_cur_row = new PBInt(1);
		// For each detail line, this stamps the transfer id and copies bin_listid into
		// filllocatorid. It makes sure an InventoryBin row exists for the item and bin, seeding
		// AverageCost from InventoryDetails. It sets fillquantity to orderquantity and
		// receivequantity to 0.
		for (; (bool)(ll_cur_row <= ll_dw_row_count); ll_cur_row += (long)1)
		{

			uo_transfer.dw_details.SetItem(ll_cur_row, new PBString("transferid"), uo_transfer.is_transfer_id);
			ls_bin = uo_transfer.dw_details.GetItemString(ll_cur_row, new PBString("bin_listid"));
			uo_transfer.dw_details.SetItem(ll_cur_row, new PBString("filllocatorid"), ls_bin);
			ls_inventoryitem = uo_transfer.dw_details.GetItemString(ll_cur_row, new PBString("inventoryitem"));
			if ( (bool)(!this.uf_is_item_on_bin(ls_inventoryitem, ls_bin)))
			{
				PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into InventoryBin " +
				 "(InventoryItem,Bin,AverageCost)values" +
				 " (" , "," ,
				 ",(Select AverageCost from InventoryDetails where ListID = " , 
				 "))" }, new IPBValue[] { ls_inventoryitem, ls_bin, ls_inventoryitem }), new IPBValue[] { ls_inventoryitem, ls_bin, ls_inventoryitem }, ((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca);
			}
			
			ld_qty.AssignFrom(uo_transfer.dw_details.GetItemDecimal(ll_cur_row, new PBString("orderquantity")));
			uo_transfer.dw_details.SetItem(ll_cur_row, new PBString("fillquantity"), ld_qty);
			uo_transfer.dw_details.SetItem(ll_cur_row, new PBString("receivequantity"), new PBInt(0));
		} 
		// The details are written only after every line has been stamped in the loop above.
		if ( (bool)(uo_transfer.dw_details.Update(new PBBoolean(true), new PBBoolean(false)) != new PBInt(1)))
		{
			((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca.uf_rollback();
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot save the transfer details."), new PBIconValue(PBIcon.StopSign));
			return new PBInt(-1);
		}

		// Converts the stored quantities in the database with ConversionRatio, rounded to 2
		// places; for example, OrderQuantity 3 with ratio 12 becomes 36. The DataWindow buffers
		// keep the unconverted values.
		PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "update TransferItem set "+
		 "   OrderQuantity = round (OrderQuantity *ConversionRatio,2), "+
		 "  FillQuantity = round (FillQuantity *ConversionRatio,2) "+
		 "  where "+
		 "   TransferID = " , " "}, new IPBValue[] { uo_transfer.is_transfer_id }), new IPBValue[] { uo_transfer.is_transfer_id }, 
			((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca);

		// When gf_checksql reports a failure from the previous statement, the whole transaction is
		// rolled back.
		if ( (bool)(!c__gf_checksql.gf_checksql(new PBString("Cannot save the transfer details."), new PBInt(0))))
		{
			((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca.uf_rollback();
			return new PBInt(-1);
		}
		 

		((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca.transferfinishpart(uo_transfer.is_transfer_id, ls_status);

		// transferfinishpart is called on sqlca with the id and the Saved/Applied status. Any
		// nonzero SQLCode counts as failure.
		if ( (bool)(((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca.SQLCode != new PBInt(0)))
		{
			((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca.uf_rollback();
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot save the transfer. SQL Error:\r\n") + ((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
			return new PBInt(-1);
		}
		 
		PBString liSwitchVar4 = uo_transfer.is_mode;
		PBString currentLiteral_3 = new PBString("fill");
	    // Only "fill" mode bumps the TransferOnDesktop increment, and only SQLCode -1 is treated
	    // as failure there; edit saves leave the counter alone.
	    if ((bool)(liSwitchVar4 == currentLiteral_3))
		{
			PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "update \"TransactionIncrements\" " +
			 "   set \"IncrementValue\" = \"IncrementValue\" + 1 "  +
			 "   where \"TransactionName\" ='TransferOnDesktop' "}, null), null,
				((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca);
			if ( (bool)(((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca.SQLCode == new PBInt(-1)))
			{
				((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca.uf_rollback();
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("SQL error"), ((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca.SQLErrText);
				return new PBInt(-1);
			}
			 
		}
		 

		((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca.uf_commit();
		// The refresh of w_generate_transfer is posted only after commit, so it reads the
		// committed rows.
		if ( (bool)PBSystemFunctions.IsValid(((c__imdesktop)(PBApplication.GetCurrentApplication())).w_generate_transfer))
		{
			((PBSessionBase)((PBSession)(PBSession.CurrentSession))).DynamicPostMethod(((c__imdesktop)(PBApplication.GetCurrentApplication())).w_generate_transfer, "ue_retrieve_transfer", new PBArgument[] { new PBArgument(uo_transfer.is_transfer_id, ParameterStyle.ByValue, typeof(PBString)) });
		}
		 
		return new PBInt(1);
	}
	
	// Reads QuantityOnHand for one item and bin, with null read as 0. The value is fetched as an
	// integer and returned as a double. When no row matches, the output slot keeps the value it
	// was created with.
	[PBFunction("uf_get_bin_qoh", new string[] { "string", "string" }, PBModifier.None, PBFunctionType.Function)]
	public virtual PBDouble uf_get_bin_qoh(PBString as_item, PBString as_bin)
	{
		PBInt ll_qoh = PBInt.DefaultValue;
		IPBValue[] lv_qoh = new IPBValue[] { ll_qoh };
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] { "select isnull (QuantityOnHand,0) from inventorybin "+
		 "   where bin = " , 
		 "    and inventoryitem = " , " " }, new IPBValue[] { as_bin, as_item }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { as_bin, as_item }, lv_qoh, new PBDataType[] { PBDataType.Int }, 
			((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca);
		ll_qoh = (PBInt)lv_qoh[0];
		return ll_qoh;
	}
	
	[PBFunction("uf_delete_item", new string[] { "long", "long" }, PBModifier.None, PBFunctionType.Function)]
	public virtual void uf_delete_item(PBLong al_current_row, PBLong al_next_row)
	{
	}
	
	// Before a new transfer can open, both the source location and the receiving location must
	// have at least one bin whose parentsite is the location's qblistid. Edit mode skips the check
	// and returns true. The receiving location is checked only if the source has bins; for
	// example, source with 3 bins and receiving with 0 returns false.
	[PBFunction("uf_locations_have_bin", new string[] {  }, PBModifier.None, PBFunctionType.Function)]
	public virtual PBBoolean uf_locations_have_bin()
	{
		PBLong rowcount = PBLong.DefaultValue;
		PBString ls_listid = PBString.DefaultValue;
		if ( (bool)(uo_transfer.is_mode == new PBString("edit")))
		{
			return new PBBoolean(true);
		}
		 
		IPBValue[] lv_listid = new IPBValue[] { ls_listid };
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] { "select qblistid " + " from location " + "   where locationid = " , " " }, new IPBValue[] { uo_transfer.il_location_id_source }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { uo_transfer.il_location_id_source }, lv_listid, new PBDataType[] { PBDataType.String }, 
			((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca);
		ls_listid = (PBString)lv_listid[0];
		IPBValue[] lv_rowcount = new IPBValue[] { rowcount };
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] { "select count (listid) " +
		 "   from " +
		 "   bin where parentsite = " , " " }, new IPBValue[] { ls_listid }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_listid }, lv_rowcount, new PBDataType[] { PBDataType.Long }, 
			((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca);
		rowcount = (PBLong)lv_rowcount[0];
		if ( (bool)(rowcount > new PBInt(0)))
		{
			// The same queries are repeated for il_location_id, and the result of this second
			// count is the one returned.
			lv_listid = new IPBValue[] { ls_listid };
			PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] { "select qblistid " + " from location " + "   where locationid = " , " " }, new IPBValue[] { uo_transfer.il_location_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), 
				new IPBValue[] { uo_transfer.il_location_id }, lv_listid, new PBDataType[] { PBDataType.String }, 
			((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca);
			ls_listid = (PBString)lv_listid[0];
			lv_rowcount = new IPBValue[] { rowcount };
			PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] { "select count (listid) " +
			 "from " +
			 "   bin where parentsite = " , " " }, new IPBValue[] { ls_listid }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_listid }, lv_rowcount, new PBDataType[] { PBDataType.Long }, 
			((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca);
			rowcount = (PBLong)lv_rowcount[0];
		}
		 
		return rowcount > new PBInt(0);
	}
	
	// Returns true when InventoryBin already holds at least one row for this item and bin. uf_save
	// uses it to decide whether to insert one.
	[PBFunction("uf_is_item_on_bin", new string[] { "string", "string" }, PBModifier.None, PBFunctionType.Function)]
	public virtual PBBoolean uf_is_item_on_bin(PBString is_inventoryitem, PBString is_bin)
	{
		PBLong ll_cnt = PBLong.DefaultValue;
		IPBValue[] lv_cnt = new IPBValue[] { ll_cnt };
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] { "select count (1) from InventoryBin " +
		 "   where " +
		 "   \"InventoryBin\".\"InventoryItem\" = " , 
		 "    and \"InventoryBin\".\"Bin\" = " , " " }, new IPBValue[] { is_inventoryitem, is_bin }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { is_inventoryitem, is_bin }, lv_cnt, new PBDataType[] { PBDataType.Long }, 
			((c__imdesktop)(PBApplication.GetCurrentApplication())).sqlca);
		ll_cnt = (PBLong)lv_cnt[0];
		return ll_cnt > new PBInt(0);
	}
	
	// Creates uo_transfer and registers it as the single entry (bounds 1 to 1) of the window's
	// Control array.
	[PBEvent("create")]
	public override void create()
	{
		this.uo_transfer = ((c__uo_transfer)(this.CreateInstance(this, "c__uo_transfer")));
		((PBArray)(this.Control)).AssignFrom(new PBBoundedArray(typeof( c__uo_transfer), new PBArray.ArrayBounds(new int[] { 1, 1 }), 
			new c__uo_transfer[] { this.uo_transfer }));
	}
	
	// Releases the user object created in create.
	[PBEvent("destroy")]
	public override void destroy()
	{
		((PBSession)(PBSession.CurrentSession)).DestroyObject(this.uo_transfer);
	}
	
	// Sets the icon from main.ico beside the executable. It copies the caller's st_param from
	// Message.PowerObjectParm into uo_transfer and normalizes the mode. It refuses to continue
	// when a location lacks bins, and otherwise posts ue_postopen to run once open has finished.
	[PBEvent("open")]
	[PBEventToken(PBEventTokens.PBE_OPEN)]
	public override PBLong open()
	{
		PBString ls_data_dir = new PBString("main.ico");
		c__st_param lst_open_param = (c__st_param)(((PBSessionBase)PBSession.CurrentSession).CreateInstance(typeof( c__st_param)));
		PBLong rc = PBLong.DefaultValue;
		ls_data_dir = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + new PBString("\\main.ico");
		this.Icon = ls_data_dir;
		// A clone is taken, so later changes to the shared message object don't reach this window.
		lst_open_param = (c__st_param)(PBSystemFunctions.PBClone(((c__imdesktop)(PBApplication.GetCurrentApplication())).message.PowerObjectParm));
		uo_transfer.is_mode = lst_open_param.mode;
		if ( (bool)PBSystemFunctions.IsNull(uo_transfer.is_mode))
		{
			uo_transfer.is_mode = new PBString("");
		}
		 
		uo_transfer.is_mode = PBSystemFunctions.Trim(PBSystemFunctions.Lower(uo_transfer.is_mode));
		// Each replenish flag is true only when the parameter's title exactly equals the matching
		// literal.
		uo_transfer.ib_replenish_sales_rates = lst_open_param.title == new PBString("replenish_sales_rates");
		uo_transfer.ib_replenish_desired = lst_open_param.title == new PBString("replenish_desired");
		PBString liSwitchVar5 = uo_transfer.is_mode;
		PBString currentLiteral_4 = new PBString("fill");
	    
		PBString currentLiteral_6 = new PBString("edit");
	   // Fill mode takes both locations, the date range and the list id from the parameters. Edit
	   // mode takes only the list id; its locations come from the header in ue_postopen. Any other
	   // mode copies nothing.
	   if ((bool)(liSwitchVar5 == currentLiteral_4))
		{

			uo_transfer.il_location_id_source = lst_open_param.location_id_source;
			uo_transfer.il_location_id = lst_open_param.location_id;
			if ( (bool)(uo_transfer.is_mode == new PBString("fill")))
			{
				uo_transfer.id_begin_date = lst_open_param.begin_date;
				uo_transfer.id_end_date = lst_open_param.end_date;
			}
			 
			uo_transfer.is_transfer_id = lst_open_param.list_id;
		}
		else if ((bool)(liSwitchVar5 == currentLiteral_6))
		{
			uo_transfer.is_transfer_id = lst_open_param.list_id;
		}
		
		// ib_close_it is set before ue_close so that its close calls pass closequery.
		if ( (bool)(!this.uf_locations_have_bin()))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Please, create bin first"));
			uo_transfer.ib_close_it = new PBBoolean(true);
			this.ue_close();
			return new PBLong(0);
		}
		 
		((PBSessionBase)((PBSession)(PBSession.CurrentSession))).PostMethod(this, "ue_postopen", new PBArgument[0]);
		return new PBLong(0);
	}
	
	// Lets a close proceed only after ib_close_it has been set true. Any other close request is
	// cancelled by returning 1, and cb_cancel's Clicked event is posted in its place.
	[PBEventToken(PBEventTokens.PBE_USER_CLOSE_REQUEST)]
	[PBEvent("closequery")]
	public override PBLong closequery()
	{
		PBLong rc = PBLong.DefaultValue;
		if ( (bool)uo_transfer.ib_close_it)
		{
			return new PBInt(0);
		}
		 
		uo_transfer.cb_cancel.PostEvent(new PBTrigEventValue(PBTrigEvent.Clicked));
		return new PBInt(1);
	}
	
	// _init runs the initialization code for the window's settings.
	public c__w_edit_fill_transfer_qbml()
	{
		this._init();
	}
	[PBFieldInfoCollection(new object[] { "Width", 3831, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 20, typeof(Sybase.PowerBuilder.PBInt) })]
	public partial class c__uo_transfer : c__uo_edit_transfer_qbml 
	{
		// Adds nothing beyond the base destroy.
		[PBEvent("destroy")]
		public override void destroy()
		{
			base.destroy();
		}
		
		// Runs the generated initialization for this nested control's width and tab order
		// settings.
		public c__uo_transfer()
		{
			this._init();
		}
	}
}
