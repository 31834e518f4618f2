/*
 * Edits or creates a stock transfer between a fill location and a receiving location, using one
 * embedded transfer control whose header and details DataWindows hold the data. open copies mode,
 * locations, dates and list id from the message parameter into that control and posts ue_postopen.
 * ue_postopen sets the title, retrieves or inserts the header, locks the form for applied
 * transfers, looks up the parent site and loads the detail lines. uf_save validates both
 * DataWindows and writes header, details, a quantity conversion and a finishing call in one
 * transaction, rolling back when a checked step fails; ue_save, ue_apply and ue_print call it. The
 * control's ib_close_it flag is shared with closequery, which refuses any close that was not
 * flagged and hands it to the cancel button instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;
using PBDataStore = Sybase.PowerBuilder.Win.PBDataStore;
using PBSession = Sybase.PowerBuilder.Win.PBSession;

[PBFieldInfoCollection(new object[]{"Width",3849,typeof(PBInt),"Height",2344,typeof(PBInt),"TitleBar",true,typeof(PBBoolean),"Title","Untitled",typeof(PBString),"ControlMenu",true,typeof(PBBoolean),"BackColor",67108864,typeof(PBLong),"Icon","AppIcon!",typeof(PBString),"Center",true,typeof(PBBoolean)})]
[PBGroup("w_edit_fill_transfer_ml",PBGroupType.WINDOW,"d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl")]
public partial class c__w_edit_fill_transfer_ml : Sybase.PowerBuilder.Win.PBWindow
{
	// Only child control of the window, created in create and destroyed in destroy; every piece of
	// transfer state the events use lives in its fields.
	public c__w_edit_fill_transfer_ml.c__uo_transfer uo_transfer;
	[PBEvent("ue_postopen")]
	public virtual void ue_postopen()
	{
		PBString ls_transfer_type = PBString.DefaultValue;
		// is_mode was lower-cased and trimmed in open, so only exact "fill" and "edit" match; edit
		// mode leaves the title alone here because it is set below from the stored header type.
		PBString _SWITCHON_0 = uo_transfer.is_mode;
		if (_SWITCHON_0 == "fill")
		{
			this.Title = "Fill Transfer";
			uo_transfer.is_type = "fill";
		}
		else if (_SWITCHON_0 == "edit")
		{
		}
		else
		{
			this.Title = "Untitled";
		}
		// The header must be loaded before ue_change_accessibility, which reads status from header
		// row 1, and before the edit-mode reads of location ids and type below.
		ue_header_retrieve();
		ue_change_accessibility();
		uo_transfer.is_details_dataobject = "d_fill_transfer_ml";
		uo_transfer.ue_postopen();
		// GetChild returns 1 on success; on failure only a message is shown and the window keeps
		// loading.
		if (uo_transfer.dw_details.GetChild("unitofmeasure", ref uo_transfer.idwc_um) != 1)
		{
			PBSystemFunctions.MessageBox("Error", "Cannot initialize DropDownListBox for U/M", new PBIconValue(PBIcon.Information));
		}
		if (uo_transfer.is_mode == "edit" && uo_transfer.dw_header.RowCount() == 1)
		{
			// In edit mode the two locations come from the saved header, because open supplies
			// only the list id in that mode.
			uo_transfer.il_location_id = (PBLong)uo_transfer.dw_header.GetItemNumber(1, "recvlocationid", new PBDWBufferValue(PBDWBuffer.Primary), false);
			uo_transfer.il_location_id_source = (PBLong)uo_transfer.dw_header.GetItemNumber(1, "filllocationid", new PBDWBufferValue(PBDWBuffer.Primary), false);
			ls_transfer_type = uo_transfer.dw_header.GetItemString(1, "type", new PBDWBufferValue(PBDWBuffer.Primary), false);
			if (PBSystemFunctions.IsNull(ls_transfer_type))
			{
				ls_transfer_type = "";
			}
			ls_transfer_type = PBSystemFunctions.Trim(ls_transfer_type);
			string _SWITCHON_1 = ls_transfer_type;
			// Compared with the capitalised value stored in the header; any other type, blank
			// included, gives an Untitled window and leaves is_type unchanged.
			if (_SWITCHON_1 == "Fill")
			{
				this.Title = "Fill Transfer";
				uo_transfer.is_type = "fill";
			}
			else
			{
				this.Title = "Untitled";
			}
		}
		// The array is the output buffer of the embedded select: qblistid of the fill (source)
		// location is written into element 0 and then copied back into is_parent_site.
		IPBValue[] lv_parent_site = new IPBValue[]{uo_transfer.is_parent_site};
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[]{"select qblistid  from location    where locationid = ", " "}, new IPBValue[]{uo_transfer.il_location_id_source}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{uo_transfer.il_location_id_source}, lv_parent_site, new PBDataType[]{PBDataType.STRING}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		uo_transfer.is_parent_site = (PBString)lv_parent_site[0];
		// Details are loaded last, after mode, locations and parent site are all set.
		ue_retrieve_details();
	}

	[PBEvent("ue_close")]
	public virtual void ue_close()
	{
		PBInt li_ret = PBInt.DefaultValue;
		// A parameter struct with a blank list_id is what the opener receives back when the window
		// closes.
		c__st_param lst_close = (c__st_param)(PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_param)));
		uo_transfer.ib_close_it = false;
		lst_close.list_id = "";
		// Yes (1) calls ue_save, which closes only if the save succeeds and the header has a list
		// id; No (2) closes without saving; Cancel leaves the window open.
		if (ue_ischanged())
		{
			li_ret = PBSystemFunctions.MessageBox("Confirmation", "Do you want to save changes?", new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNoCancel), 1);
			if (li_ret == 1)
			{
				ue_save();
			}
			else if (li_ret == 2)
			{
				// The flag must be set before closing, otherwise closequery would refuse the
				// close.
				uo_transfer.ib_close_it = true;
				PBSystemFunctions.CloseWithReturn(this, PBSystemFunctions.PBClone(lst_close));
			}
		}
		else
		{
			uo_transfer.ib_close_it = true;
			PBSystemFunctions.CloseWithReturn(this, PBSystemFunctions.PBClone(lst_close));
		}
	}

	[PBEvent("ue_save")]
	public virtual void ue_save()
	{
		PBString liststatus = PBString.DefaultValue;
		// Cleared first so a failed save keeps closequery refusing to close.
		uo_transfer.ib_close_it = false;
		if (uf_save("save") != 1)
		{
			return;
		}
		if (uo_transfer.dw_header.RowCount() != 1)
		{
			return;
		}
		liststatus = uo_transfer.dw_header.GetItemString(1, "listid", new PBDWBufferValue(PBDWBuffer.Primary), false);
		if (PBSystemFunctions.IsNull(liststatus))
		{
			liststatus = "";
		}
		liststatus = PBSystemFunctions.Trim(liststatus);
		// The window closes only when the header carries a transfer id after the save.
		if (liststatus == "")
		{
			return;
		}
		uo_transfer.ib_close_it = true;
		PBSystemFunctions.Close(this);
	}

	[PBEvent("ue_apply")]
	public virtual void ue_apply()
	{
		PBString liststatus = PBString.DefaultValue;
		uo_transfer.ib_close_it = false;
		if (uf_save("apply") != 1)
		{
			return;
		}
		if (uo_transfer.dw_header.RowCount() != 1)
		{
			return;
		}
		liststatus = uo_transfer.dw_header.GetItemString(1, "listid", new PBDWBufferValue(PBDWBuffer.Primary), false);
		if (PBSystemFunctions.IsNull(liststatus))
		{
			liststatus = "";
		}
		liststatus = PBSystemFunctions.Trim(liststatus);
		if (liststatus == "")
		{
			return;
		}
		uo_transfer.ib_close_it = true;
		// If the transfer list window is open it is posted the id so it can refresh; uf_save has
		// already posted the same event once on success.
		if (PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().w_generate_transfer))
		{
			((PBSessionBase)PBSession.CurrentSession).DynamicPostMethod(c__imdesktop.GetCurrentApplication().w_generate_transfer, "ue_retrieve_transfer", new PBArgument[]{new PBArgument(liststatus, ParameterStyle.ByValue, typeof(PBString))});
		}
		PBSystemFunctions.Close(this);
	}

	[PBEvent("ue_print")]
	public virtual void ue_print()
	{
		PBInt li_ret = PBInt.DefaultValue;
		PBLong ll_row_count = PBLong.DefaultValue;
		PBLong job;
		PBDataStore lds_receive_fill = null;
		uo_transfer.ib_close_it = false;
		// Printing offers only Yes or No; No aborts, since the report is retrieved from the
		// database by transfer id and would not show unsaved edits.
		if (ue_ischanged())
		{
			li_ret = PBSystemFunctions.MessageBox("Confirmation", "Do you want to save changes?", new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNo), 1);
			if (li_ret == 1)
			{
				if (uf_save("save") != 1)
				{
					return;
				}
				// After the first save of a new transfer the mode becomes edit, so the reloads
				// below retrieve the saved header and details by id instead of inserting a new
				// header row.
				uo_transfer.is_mode = "edit";
			}
			else
			{
				return;
			}
		}
		ue_header_retrieve();
		ue_retrieve_details();
		lds_receive_fill = (PBDataStore)CreateInstance(typeof(PBDataStore));
		lds_receive_fill.DataObject = "d_transfer_fill_report";
		lds_receive_fill.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		ll_row_count = lds_receive_fill.Retrieve(uo_transfer.is_transfer_id);
		if (ll_row_count < 1)
		{
			PBSystemFunctions.MessageBox("Error", "There is no data to print");
			return;
		}
		// The first report row's transfer_type names the print job; any value other than "Receive"
		// prints as a fill.
		if (lds_receive_fill.GetItemString(1, "transfer_type") == "Receive")
		{
			job = PBSystemFunctions.PrintOpen("Transfer Receive", true);
		}
		else
		{
			job = PBSystemFunctions.PrintOpen("Transfer Fill", true);
		}
		// A negative job means the print job could not be opened; the datastore is destroyed here
		// before returning, and again after printing on the normal path.
		if (job < 0)
		{
			((IPBSession)PBSession.CurrentSession).DestroyObject(lds_receive_fill);
			return;
		}
		ll_row_count = PBSystemFunctions.PrintDataWindow(job, lds_receive_fill);
		PBSystemFunctions.PrintClose(job);
		((IPBSession)PBSession.CurrentSession).DestroyObject(lds_receive_fill);
	}

	[PBEvent("ue_change_accessibility")]
	public virtual PBInt ue_change_accessibility()
	{
		PBString lstatus = PBString.DefaultValue;
		// Returns -1 when the check does not apply (not edit mode, not exactly one header row,
		// blank status), 0 when the status is not Applied, and 1 after locking the form.
		if (uo_transfer.is_mode != "edit")
		{
			return -1;
		}
		if (uo_transfer.dw_header.RowCount() != 1)
		{
			return -1;
		}
		lstatus = uo_transfer.dw_header.GetItemString(1, "status", new PBDWBufferValue(PBDWBuffer.Primary), false);
		if (PBSystemFunctions.IsNull(lstatus))
		{
			lstatus = "";
		}
		lstatus = PBSystemFunctions.Trim(lstatus);
		if (lstatus == "")
		{
			return -1;
		}
		if (lstatus != "Applied")
		{
			return 0;
		}
		// An applied transfer becomes read-only: save, apply and line buttons are disabled and
		// both DataWindows are switched to read-only.
		uo_transfer.cb_save.Enabled = false;
		uo_transfer.cb_apply.Enabled = false;
		uo_transfer.cb_add_line.Enabled = false;
		uo_transfer.cb_delete_line.Enabled = false;
		uo_transfer.dw_header.Modify("DataWindow.ReadOnly=Yes");
		uo_transfer.dw_details.Modify("DataWindow.ReadOnly=Yes");
		uo_transfer.ib_read_only = true;
		return 1;
	}

	[PBEvent("ue_ischanged")]
	public virtual PBBoolean ue_ischanged()
	{
		PBBoolean ib_changed = PBBoolean.DefaultValue;
		ib_changed = false;
		if (uo_transfer.dw_header.ue_ischanged())
		{
			ib_changed = true;
		}
		// Details are asked only when the header reports no change, as one change is enough.
		if (ib_changed == false && uo_transfer.dw_details.ue_ischanged())
		{
			ib_changed = true;
		}
		return ib_changed;
	}

	[PBEvent("ue_retrieve_details")]
	public virtual void ue_retrieve_details()
	{
		PBLong ll_row_count = PBLong.DefaultValue;
		// Edit mode loads the item list, retrieves the saved lines by transfer id and recomputes
		// quantity on hand.
		if (uo_transfer.is_mode == "edit")
		{
			uo_transfer.dw_details.ue_retrieve_items();
			ll_row_count = uo_transfer.dw_details.Retrieve(uo_transfer.is_transfer_id);
			uo_transfer.uf_set_qoh();
			return;
		}
		// New transfers get lines from the replenish step; when it yields none, one empty row is
		// added, and retrieveend is called directly with that count because no Retrieve ran.
		ll_row_count = uo_transfer.dw_details.ue_replenish_items();
		if (ll_row_count <= 0)
		{
			ll_row_count = uo_transfer.dw_details.ue_add_row();
		}
		uo_transfer.dw_details.ue_retrieve_items();
		uo_transfer.dw_details.retrieveend(ll_row_count);
	}

	[PBEvent("ue_header_retrieve")]
	public virtual void ue_header_retrieve()
	{
		PBLong ll_row_count;
		if (uo_transfer.is_mode == "edit")
		{
			ll_row_count = uo_transfer.dw_header.Retrieve(uo_transfer.is_transfer_id);
		}
		else
		{
			// InsertRow(0) appends an empty header row, which ue_set_data then fills.
			ll_row_count = uo_transfer.dw_header.InsertRow(0);
			uo_transfer.dw_header.ue_set_data();
		}
	}

	[PBFunction("uf_save",new string[]{"string"})]
	public virtual PBInt uf_save(PBString as_mode)
	{
		PBString liststatus = PBString.DefaultValue;
		PBString ls_Catalogid = PBString.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong row_count = PBLong.DefaultValue;
		PBLong ll_filllocationID = PBLong.DefaultValue;
		PBLong ll_recvlocationID = PBLong.DefaultValue;
		PBInt li_ret = PBInt.DefaultValue;
		PBDecimal ldc_quantity = new PBDecimal(0, 4);
		PBDecimal ldc_rate = new PBDecimal(0, 4);
		ldc_rate.SetNull();
		if (PBSystemFunctions.IsNull(as_mode))
		{
			as_mode = "";
		}
		// Mode is case- and space-insensitive, so " Apply " becomes "apply"; returns 1 after
		// commit, 0 when the user declines to apply, and -1 on invalid mode, validation or
		// database failure.
		as_mode = PBSystemFunctions.Trim(PBSystemFunctions.Lower(as_mode));
		if (as_mode != "save" & as_mode != "apply")
		{
			return -1;
		}
		// Pushes the pending cell edit in the details grid into its buffer so validation sees it.
		uo_transfer.dw_details.AcceptText();
		if (uo_transfer.dw_header.ue_validate() == false)
		{
			return -1;
		}
		if (uo_transfer.dw_details.ue_validate() == false)
		{
			return -1;
		}
		row_count = uo_transfer.dw_details.RowCount();
		if (row_count <= 0)
		{
			return -1;
		}
		ll_filllocationID = (PBLong)uo_transfer.dw_header.GetItemNumber(1, "filllocationid", new PBDWBufferValue(PBDWBuffer.Primary), false);
		if (PBSystemFunctions.IsNull(ll_filllocationID))
		{
			return -1;
		}
		if (as_mode == "apply")
		{
			// The default button is No (2), which returns 0 before any transaction is started.
			li_ret = PBSystemFunctions.MessageBox("Warning", "Would you like to apply the transfer (you will not be able to edit the transfer if you agree)?", new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNo), 2);
			if (li_ret == 2)
			{
				return 0;
			}
		}
		ll_recvlocationID = (PBLong)uo_transfer.dw_header.GetItemNumber(1, "recvlocationid", new PBDWBufferValue(PBDWBuffer.Primary), false);
		if (PBSystemFunctions.IsNull(ll_recvlocationID))
		{
			return -1;
		}
		// is_type is set to "fill" only in ue_postopen, so a transfer whose type was not
		// recognised there is rejected here.
		if (uo_transfer.is_type != "fill" & uo_transfer.is_type != "receive")
		{
			return -1;
		}
		string _SWITCHON_0 = as_mode;
		if (_SWITCHON_0 == "save")
		{
			liststatus = "Saved";
		}
		else if (_SWITCHON_0 == "apply")
		{
			liststatus = "Applied";
		}
		else
		{
			return -1;
		}
		// The transaction starts only after every check, so the earlier returns need no rollback.
		c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
		uo_transfer.is_transfer_id = uo_transfer.dw_header.GetItemString(1, "listid", new PBDWBufferValue(PBDWBuffer.Primary), false);
		if (PBSystemFunctions.IsNull(uo_transfer.is_transfer_id))
		{
			uo_transfer.is_transfer_id = "";
		}
		uo_transfer.is_transfer_id = PBSystemFunctions.Trim(uo_transfer.is_transfer_id);
		// A new transfer gets an id from Today() formatted as month, day, year, hour, minute,
		// second and fraction digits, and it is written back to the header so the update stores
		// it.
		if (uo_transfer.is_transfer_id == "")
		{
			uo_transfer.is_transfer_id = PBSystemFunctions.String(PBSystemFunctions.Today(), "mmddyyyyhhmmssffffff");
			uo_transfer.dw_header.SetItem(1, "listid", uo_transfer.is_transfer_id);
		}
		uo_transfer.dw_header.SetItem(1, "qbloaded", "N");
		// With the reset flag false, row statuses stay modified after Update, so a later rollback
		// leaves the buffers ready to be saved again.
		if (uo_transfer.dw_header.Update(true, false) != 1)
		{
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBSystemFunctions.MessageBox("Error", "Cannot save the transfer header.", new PBIconValue(PBIcon.Information));
			return -1;
		}
		// Every detail line gets the transfer id, a fill quantity equal to its order quantity and
		// a received quantity of 0.
		for (ll_row = 1; ll_row <= row_count; ll_row++)
		{
			uo_transfer.dw_details.SetItem(ll_row, "transferid", uo_transfer.is_transfer_id);
			ls_Catalogid = uo_transfer.dw_details.GetItemString(ll_row, "inventoryitem");
			ldc_quantity.AssignFrom(uo_transfer.dw_details.GetItemDecimal(ll_row, "orderquantity"));
			uo_transfer.dw_details.SetItem(ll_row, "fillquantity", ldc_quantity);
			uo_transfer.dw_details.SetItem(ll_row, "receivequantity", 0);
		}
		if (uo_transfer.dw_details.Update(true, false) != 1)
		{
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBSystemFunctions.MessageBox("Error", "Cannot save the transfer details.", new PBIconValue(PBIcon.Information));
			return -1;
		}
		// Converts both quantities of every line of this transfer by its ConversionRatio, rounded
		// to 2 places; for example 1.5 times 0.333 is 0.4995, stored as 0.50.
		PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new string[]{"update TransferItem set    OrderQuantity = round (OrderQuantity *ConversionRatio,2),   FillQuantity = round (FillQuantity *ConversionRatio,2)   where    TransferID = ", " "}, new IPBValue[]{uo_transfer.is_transfer_id}), new IPBValue[]{uo_transfer.is_transfer_id}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		if (c__gf_checksql.gf_checksql("Cannot save the transfer details.", 0) == false)
		{
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			return -1;
		}
		// Final database step that receives the id and the status text "Saved" or "Applied"; any
		// nonzero SQLCode rolls back the whole save.
		c__imdesktop.GetCurrentApplication().sqlca.transferfinishpart(uo_transfer.is_transfer_id, liststatus);
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)
		{
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBSystemFunctions.MessageBox("Error", "Cannot save the transfer. SQL Error:\r\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.Information));
			return -1;
		}
		string _SWITCHON_1 = uo_transfer.is_mode;
		// Only fill mode advances the TransferOnDesktop counter, and only SQLCode -1 counts as
		// failure there.
		if (_SWITCHON_1 == "fill")
		{
			PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new string[]{"update \"TransactionIncrements\"    set \"IncrementValue\" = \"IncrementValue\" + 1    where \"TransactionName\" ='TransferOnDesktop' "}, (IPBValue[])null), (IPBValue[])null, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == -1)
			{
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				PBSystemFunctions.MessageBox("SQL error", c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				return -1;
			}
		}
		// The list window is notified after commit by a posted call, so it reads the committed
		// transfer.
		c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
		if (PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().w_generate_transfer))
		{
			((PBSessionBase)PBSession.CurrentSession).DynamicPostMethod(c__imdesktop.GetCurrentApplication().w_generate_transfer, "ue_retrieve_transfer", new PBArgument[]{new PBArgument(uo_transfer.is_transfer_id, ParameterStyle.ByValue, typeof(PBString))});
		}
		return 1;
	}

	[PBFunction("uf_delete_item",new string[]{"long","long"})]
	public virtual void uf_delete_item(PBLong al_current_row, PBLong al_next_row)
	{
	}

	[PBEvent("create")]
	public override void create()
	{
		// The control is created and registered as the single element of the window's Control
		// array.
		this.uo_transfer = (c__w_edit_fill_transfer_ml.c__uo_transfer)this.CreateInstance(this,"c__uo_transfer");
		this.Control.AssignFrom(new PBBoundedArray(typeof(c__w_edit_fill_transfer_ml.c__uo_transfer),new PBArray.ArrayBounds(new int[]{1,1}),new c__w_edit_fill_transfer_ml.c__uo_transfer[]{this.uo_transfer}));
	} // End of create;

	[PBEvent("destroy")]
	public override void destroy()
	{
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.uo_transfer);
	} // End of destroy;

	[PBEventToken(PBEventTokens.OPEN)]
	[PBEvent("open")]
	public override PBLong open()
	{
		PBString ls_iconfile = "main.ico";
		c__st_param tstr_parm = (c__st_param)(PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_param)));
		// The relative default is replaced by main.ico in the executable's folder.
		ls_iconfile = Path.GetDirectoryName(Application.ExecutablePath) + "\\main.ico";
		this.Icon = ls_iconfile;
		// The opener's parameter is cloned, so later changes to the message object do not reach
		// this window.
		tstr_parm = (c__st_param)PBSystemFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
		uo_transfer.is_mode = tstr_parm.mode;
		if (PBSystemFunctions.IsNull(uo_transfer.is_mode))
		{
			uo_transfer.is_mode = "";
		}
		uo_transfer.is_mode = PBSystemFunctions.Trim(PBSystemFunctions.Lower(uo_transfer.is_mode));
		// The title field is reused to carry the two replenish options as flags.
		uo_transfer.ib_replenish_sales_rates = tstr_parm.title == "replenish_sales_rates";
		uo_transfer.ib_replenish_desired = tstr_parm.title == "replenish_desired";
		string _SWITCHON_0 = uo_transfer.is_mode;
		if (_SWITCHON_0 == "fill")
		{
			uo_transfer.il_location_id_source = tstr_parm.location_id_source;
			uo_transfer.il_location_id = tstr_parm.location_id;
			if (uo_transfer.is_mode == "fill")
			{
				uo_transfer.id_begin_date = tstr_parm.begin_date;
				uo_transfer.id_end_date = tstr_parm.end_date;
			}
			// Fill mode can also carry an existing list id; edit mode carries only the id.
			uo_transfer.is_transfer_id = tstr_parm.list_id;
		}
		else if (_SWITCHON_0 == "edit")
		{
			uo_transfer.is_transfer_id = tstr_parm.list_id;
		}
		((PBSessionBase)PBSession.CurrentSession).PostMethod(this, "ue_postopen", new PBArgument[0]);
		// Returns after posting ue_postopen, which does the retrieval once open has finished.
		return (long)0;
	} // End of open;

	[PBEvent("closequery")]
	[PBEventToken(PBEventTokens.CLOSEQUERY)]
	public override PBLong closequery()
	{
		// Returning 0 allows the close only when an event set ib_close_it; otherwise 1 cancels it
		// and a click on the control's cancel button is posted instead.
		if (uo_transfer.ib_close_it)
		{
			return 0;
		}
		uo_transfer.cb_cancel.PostEvent(new PBTrigEventValue(PBTrigEvent.CLICKED));
		return 1;
	} // End of closequery;

	public c__w_edit_fill_transfer_ml()
	{
		this._init();
	}
	[PBFieldInfoCollection(new object[]{"Width",3831,typeof(PBInt),"TabOrder",20,typeof(PBInt)})]
	public partial class c__uo_transfer : c__uo_edit_transfer_ml
	{
		// Does nothing beyond the base control's cleanup.
		[PBEvent("destroy")]
		public override void destroy()
		{
			base.destroy();
		} // End of destroy;

		public c__uo_transfer()
		{
			this._init();
		}
	}
}
