/*
 * Drives a window for editing or receiving a stock transfer between a fill location and a receive
 * location. open copies a c__st_param from the message object into the embedded uo_transfer
 * control and posts ue_postopen, which retrieves the header and details, sets the title and
 * read-only state and loads the child lists. uf_save validates and then writes, in one
 * transaction, either the header and details (save) or the bin-split rows built by
 * uf_distribute_filled_quantity (apply); it then calls transferfinishpart, bumps an increment
 * counter and commits. Closing is gated by uo_transfer.ib_close_it: closequery cancels any close
 * while it is false, so each close path sets it first.
 */
using System;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;
using PBDataStore = Sybase.PowerBuilder.Win.PBDataStore;

[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new Object[] { "Width",3845,typeof(Sybase.PowerBuilder.PBInt),"Height",2340,typeof(Sybase.PowerBuilder.PBInt),"TitleBar",true,typeof(Sybase.PowerBuilder.PBBoolean),"Title","Receive Transfer",typeof(Sybase.PowerBuilder.PBString),"ControlMenu",true,typeof(Sybase.PowerBuilder.PBBoolean),"BackColor",67108864,typeof(Sybase.PowerBuilder.PBLong),"Icon","AppIcon!",typeof(Sybase.PowerBuilder.PBString),"Center",true,typeof(Sybase.PowerBuilder.PBBoolean)})]
[PBGroupAttribute("w_edit_receive_transfer_qbml", PBGroupType.PBWin,"d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl",null)]
public partial class c__w_edit_receive_transfer_qbml : PBWindow
{
	// Receive-all checkbox; it starts hidden and disabled, and ue_postopen shows it only for
	// editable receive transfers.
	public c__w_edit_receive_transfer_qbml.c__cbx_receiveall cbx_receiveall;
	// Embedded control that holds all shared state (is_mode, is_type, location and transfer ids,
	// ib_close_it, ib_read_only) and the dw_header and dw_details DataWindows; every method in
	// this window works through it.
	public c__w_edit_receive_transfer_qbml.c__uo_transfer uo_transfer;


	// Queued by open with PostMethod, so it runs after open returns. It retrieves the header,
	// derives the type and title, locks applied transfers, loads the details and child lists, and
	// closes the window when the item list for the two locations is empty.
	[Sybase.PowerBuilder.PBEvent("ue_postopen")]
	public virtual void ue_postopen()
	{
		PBString ls_type = PBString.DefaultValue;
		// Receives the inventoryitem child DataWindow from GetChild further down.
		PBDataWindowChild ldwc_temp = (PBDataWindowChild)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(PBDataWindowChild));
		// In receive mode the type is fixed here; in edit mode it comes from the header's type
		// column below. open closes the window for any other mode, so the Untitled branch is
		// reached only if is_mode changed in between.
		if (uo_transfer.is_mode == "receive") {
			uo_transfer.is_type = "receive";
		}
		else if (!(uo_transfer.is_mode == "edit")) {
			this.Title = "Untitled";
		}
		// The header must be retrieved before any GetItem call on row 1 below.
		ue_header_retrieve();
		// Runs only in edit mode and only when exactly one header row came back.
		if (uo_transfer.is_mode == "edit" && uo_transfer.dw_header.RowCount() == new PBInt(1)) {
			// A filllocationid of 1 selects recvlocationid; any other value selects
			// filllocationid. Example: fill 1, recv 7 gives 7, while fill 4 gives 4. The
			// assignments after uo_transfer.ue_postopen set il_location_id from recvlocationid
			// again.
			if (uo_transfer.dw_header.GetItemNumber(new PBInt(1), "filllocationid", new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false)) == new PBInt(1)) {
				uo_transfer.il_location_id = (PBLong)uo_transfer.dw_header.GetItemNumber(new PBInt(1), "recvlocationid", new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
			}
			else {
				uo_transfer.il_location_id = (PBLong)uo_transfer.dw_header.GetItemNumber(new PBInt(1), "filllocationid", new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
			}
			// A null type becomes "" and is then trimmed. Only an exact "Receive" sets is_type;
			// any other value only changes the title.
			ls_type = uo_transfer.dw_header.GetItemString(new PBInt(1), "type", new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
			if (PBSystemFunctions.IsNull(ls_type)) {
				ls_type = "";
			}
			ls_type = PBSystemFunctions.Trim(ls_type);
			switch(ls_type) {
				case "Receive":
					this.Title = "Receive Transfer";
					uo_transfer.is_type = "receive";
					break;
				default:
					this.Title = "Untitled";
					break;
			}
		}
		// An Applied transfer opened for editing becomes read-only: the key columns are protected,
		// save and apply are disabled and the header is set ReadOnly. ib_read_only is set last so
		// that the checkbox and border steps below can see it.
		if (uo_transfer.dw_header.GetItemString(new PBInt(1), "status") == "Applied" && uo_transfer.is_mode == "edit") {
			uo_transfer.dw_details.Modify("bin_listid.protect = 1");
			uo_transfer.dw_details.Modify("orderquantity.protect = 1");
			uo_transfer.dw_header.Modify("refnumber.protect = 1");
			uo_transfer.dw_header.Modify("memo.protect = 1");
			uo_transfer.cb_save.Enabled = new PBBoolean(false);
			uo_transfer.cb_apply.Enabled = new PBBoolean(false);
			uo_transfer.dw_header.Modify("DataWindow.ReadOnly=Yes");
			uo_transfer.ib_read_only = new PBBoolean(true);
		}
		// Receive all is offered only for receive transfers that can still be edited.
		if (uo_transfer.is_type == "receive" && !uo_transfer.ib_read_only) {
			cbx_receiveall.Visible = new PBBoolean(true);
			cbx_receiveall.Enabled = new PBBoolean(true);
		}
		// The details dataobject name is assigned before uo_transfer.ue_postopen is called.
		uo_transfer.is_details_dataobject = "d_receive_transfer_details_qbml";
		uo_transfer.ue_postopen();
		if (PBSystemFunctions.IsNull(uo_transfer.is_mode)) {
			uo_transfer.is_mode = "";
		}
		// The source takes the header's fill location and the target takes its receive location.
		// Both are read from row 1.
		uo_transfer.il_location_id_source = (PBLong)uo_transfer.dw_header.GetItemNumber(new PBInt(1), "filllocationid", new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
		uo_transfer.il_location_id = (PBLong)uo_transfer.dw_header.GetItemNumber(new PBInt(1), "recvlocationid", new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
		
		// Embedded select that reads the qblistid of the location whose locationid is
		// il_location_id. ipbs_1 carries is_parent_site in and the fetched value back out.
		Sybase.PowerBuilder.IPBValue[] ipbs_1 = new Sybase.PowerBuilder.IPBValue[1];
		ipbs_1[0] = (Sybase.PowerBuilder.IPBValue)uo_transfer.is_parent_site;
		Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, 
			new DBStatement(new DBStatement(new String[] {"select qblistid " + " from location   " + " where locationid = "," "}, 
			new IPBValue[] {uo_transfer.il_location_id}),
			new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
			new IPBValue[] {uo_transfer.il_location_id },ipbs_1,
			new PBDataType[] { PBDataType.String },c__imdesktop.GetCurrentApplication().sqlca);
		uo_transfer.is_parent_site=(PBString)ipbs_1[0];
		ue_retrieve_details();
		// The inventoryitem child is retrieved for the target and source locations. If it returns
		// no rows, ib_close_it is set so that closequery lets the Close go through, and the method
		// stops.
		if (!PBSystemFunctions.IsNull(uo_transfer.il_location_id) && uo_transfer.dw_details.GetChild("inventoryitem", ref ldwc_temp) == new PBInt(1)) {
			ldwc_temp.Retrieve(uo_transfer.il_location_id, uo_transfer.il_location_id_source);
			if (ldwc_temp.RowCount() == new PBLong(0)) {
				uo_transfer.ib_close_it = new PBBoolean(true);
				PBSystemFunctions.MessageBox("Information", "The list of items at source(target) location is not available at target(source) location. Transfer cannot be created.");
				PBSystemFunctions.Close(this);
				return ;
			}
		}
		// Redraw is suspended around the Modify calls. inventoryitem is protected so that the item
		// on an existing line can't be changed.
		uo_transfer.dw_details.SetRedraw(false);
		uo_transfer.dw_details.Modify("inventoryitem.dddw.UseAsBorder = no");
		if (uo_transfer.ib_read_only) {
			uo_transfer.dw_details.Modify("bin_listid.dddw.UseAsBorder = no");
		}
		uo_transfer.dw_details.Modify("inventoryitem.protect = 1");
		uo_transfer.dw_details.SetRedraw(true);

		// Binds the unitofmeasure child to the application's sqlca and retrieves it into
		// uo_transfer.idwc_um.
		if (uo_transfer.dw_details.GetChild("unitofmeasure", ref uo_transfer.idwc_um) == new PBInt(1)) {
			uo_transfer.idwc_um.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			uo_transfer.idwc_um.Retrieve();
		}
		if (uo_transfer.dw_details.GetChild("unitofmeasure", ref uo_transfer.idwc_um) == new PBInt(1)) {
			uo_transfer.idwc_um.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			uo_transfer.idwc_um.Retrieve();
		}
	}

	// Asks the user only when ue_ischanged reports edits. Answer 1 (Yes) runs ue_save, which
	// closes the window only on success. Answer 2 (No) closes and returns the empty-list_id
	// parameter. Answer 3 (Cancel) leaves the window open. ib_close_it is cleared first so that a
	// failed or cancelled path keeps closequery blocking.
	[Sybase.PowerBuilder.PBEvent("ue_close")]
	public virtual void ue_close()
	{
		PBInt ll_answer = PBInt.DefaultValue;
		// The parameter returned to the opener through CloseWithReturn; its list_id is set to ""
		// on every path.
		c__st_param l_transfer = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
		uo_transfer.ib_close_it = new PBBoolean(false);
		l_transfer.list_id = "";
		if (ue_ischanged()) {
			ll_answer = PBSystemFunctions.MessageBox("Confirmation", "Do you want to save changes?", PBIcon.Question, PBButton.YesNoCancel, new PBInt(1));
			switch((int)ll_answer) {
				case 1:
					ue_save();
					break;
				case 2:
					uo_transfer.ib_close_it = new PBBoolean(true);
					PBSystemFunctions.CloseWithReturn(this, (PBPowerObject)PBSystemFunctions.PBClone(l_transfer));
					break;
			}
		}
		else {
			uo_transfer.ib_close_it = new PBBoolean(true);
			PBSystemFunctions.CloseWithReturn(this, (PBPowerObject)PBSystemFunctions.PBClone(l_transfer));
		}
	}

	// Closes only when uf_save returns 1 and the header still has exactly one row. A return of 0
	// or -1 from uf_save leaves the window open with ib_close_it false.
	[Sybase.PowerBuilder.PBEvent("ue_save")]
	public virtual void ue_save()
	{
		uo_transfer.ib_close_it = new PBBoolean(false);
		if (uf_save("save") != new PBInt(1)) {
			return ;
		}

		if (uo_transfer.dw_header.RowCount() != new PBInt(1)) {
			return ;
		}
		uo_transfer.ib_close_it = new PBBoolean(true);
		PBSystemFunctions.Close(this);
	}

	// Works like ue_save but in apply mode. It also needs a non-empty listid in header row 1; a
	// null value becomes "" and is trimmed, and an empty result stops before the window closes. If
	// w_generate_transfer is open, it is posted ue_retrieve_transfer with that listid.
	[Sybase.PowerBuilder.PBEvent("ue_apply")]
	public virtual void ue_apply()
	{
		PBString ls_tranferid = PBString.DefaultValue;
		uo_transfer.ib_close_it = new PBBoolean(false);
		if (uf_save("apply") != new PBInt(1)) {
			return ;
		}
		if (uo_transfer.dw_header.RowCount() != new PBInt(1)) {
			return ;
		}
		ls_tranferid = uo_transfer.dw_header.GetItemString(new PBInt(1), "listid", new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
		if (PBSystemFunctions.IsNull(ls_tranferid)) {
			ls_tranferid = "";
		}
		ls_tranferid = PBSystemFunctions.Trim(ls_tranferid);
		if (ls_tranferid == "") {
			return ;
		}
		uo_transfer.ib_close_it = new PBBoolean(true);
		if (PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().w_generate_transfer)) {
			PBSession session = PBSession.CurrentSession;
			c__w_generate_transfer window = c__imdesktop.GetCurrentApplication().w_generate_transfer;
			((PBSessionBase)session).DynamicPostMethod(window, "ue_retrieve_transfer", new PBArgument[]{new PBArgument(ls_tranferid, ParameterStyle.Default, typeof(Sybase.PowerBuilder.PBString))});
		}
		PBSystemFunctions.Close(this);
	}

	// With unsaved edits the user must choose Yes, which saves in save mode and switches is_mode
	// to edit; No cancels the print entirely. The header and details are then re-retrieved, and
	// the report datastore is loaded by is_transfer_id and sent to a print job.
	[Sybase.PowerBuilder.PBEvent("ue_print")]
	public virtual void ue_print()
	{
		PBInt ll_answer = PBInt.DefaultValue;
		PBLong ll_rows = PBLong.DefaultValue;
		PBLong ll_job = PBLong.DefaultValue;
		PBDataStore lds_print = null;
		uo_transfer.ib_close_it = new PBBoolean(false);
		if (ue_ischanged()) {
			ll_answer = PBSystemFunctions.MessageBox("Confirmation", "Do you want to save changes?", PBIcon.Question, PBButton.YesNo, new PBInt(1));
			if (ll_answer == new PBInt(1)) {
				if (uf_save("save") != new PBInt(1)) {
					return ;
				}
				uo_transfer.is_mode = "edit";
			}
			else {
				return ;
			}
		}
		ue_header_retrieve();
		ue_retrieve_details();
		lds_print = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
		lds_print.DataObject = "d_transfer_bins_receive_report";
		lds_print.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		ll_rows = lds_print.Retrieve(uo_transfer.is_transfer_id);
		// With no report rows the method returns after the message, before the datastore is
		// destroyed.
		if (ll_rows < new PBInt(1)) {
			PBSystemFunctions.MessageBox("Error", "There is no data to print");
			return ;
		}
		ll_job = PBSystemFunctions.PrintOpen("Transfer Receive", new PBBoolean(true));
		// A negative job number from PrintOpen means the job could not start, so the datastore is
		// destroyed and nothing prints.
		if (ll_job < new PBInt(0)) {
			((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(lds_print);
			return ;
		}
		ll_rows = (PBLong)PBSystemFunctions.PrintDataWindow(ll_job, lds_print);
		PBSystemFunctions.PrintClose(ll_job);
		((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(lds_print);
	}

	// Returns true when the header reports changes. The details are asked only while no header
	// change has been found.
	[Sybase.PowerBuilder.PBEvent("ue_ischanged")]
	public virtual PBBoolean ue_ischanged()
	{
		PBBoolean lb_ret = PBBoolean.DefaultValue;
		lb_ret = new PBBoolean(false);
		if (uo_transfer.dw_header.ue_ischanged()) {
			lb_ret = new PBBoolean(true);
		}
		if (lb_ret == new PBBoolean(false) && uo_transfer.dw_details.ue_ischanged()) {
			lb_ret = new PBBoolean(true);
		}
		return lb_ret;
	}

	// Refreshes is_parent_site with the same location query as ue_postopen. It then reloads the
	// item list, retrieves the details for is_transfer_id, runs uf_set_qoh and passes the row
	// count to retrieveend.
	[Sybase.PowerBuilder.PBEvent("ue_retrieve_details")]
	public virtual void ue_retrieve_details()
	{
		PBLong ll_rows = PBLong.DefaultValue;
		
		Sybase.PowerBuilder.IPBValue[] ipbs_1 = new Sybase.PowerBuilder.IPBValue[1];
		ipbs_1[0] = (Sybase.PowerBuilder.IPBValue)uo_transfer.is_parent_site;
		Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, 
			new DBStatement(new DBStatement(new String[] {"select qblistid " + " from location   " + " where locationid = "," "}, 
			new IPBValue[] {uo_transfer.il_location_id}),
			new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
			new IPBValue[] {uo_transfer.il_location_id },ipbs_1,
			new PBDataType[] { PBDataType.String },c__imdesktop.GetCurrentApplication().sqlca);
		uo_transfer.is_parent_site=(PBString)ipbs_1[0];
		if (uo_transfer.is_mode == "edit") {
			uo_transfer.dw_details.ue_retrieve_items();
			ll_rows = uo_transfer.dw_details.Retrieve(uo_transfer.is_transfer_id);
			uo_transfer.uf_set_qoh();
			uo_transfer.dw_details.retrieveend(ll_rows);
		}
		else {
			uo_transfer.dw_details.ue_retrieve_items();
			ll_rows = uo_transfer.dw_details.Retrieve(uo_transfer.is_transfer_id);
			uo_transfer.uf_set_qoh();
			uo_transfer.dw_details.retrieveend(ll_rows);
		}
	}

	// Binds the header to the application's sqlca and retrieves it by is_transfer_id; callers read
	// row 1 afterwards.
	[Sybase.PowerBuilder.PBEvent("ue_header_retrieve")]
	public virtual void ue_header_retrieve()
	{
		uo_transfer.dw_header.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		uo_transfer.dw_header.Retrieve(uo_transfer.is_transfer_id);
	}

	// Has no body, so triggering it here does nothing.
	[Sybase.PowerBuilder.PBEvent("ue_add_row")]
	public virtual void ue_add_row()
	{
	}

	// Returns 1 on success, 0 when the user declines an apply prompt, and -1 on a bad mode, failed
	// validation, a missing location or a database error. Any database failure after
	// uf_begin_trans is rolled back before returning.
	[Sybase.PowerBuilder.PBFunction("uf_save", new String[] { "string" }, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBInt uf_save(PBString as_mode)
	{
		PBString ls_tran_status = PBString.DefaultValue;
		PBString ls_subtype = PBString.DefaultValue;
		PBLong ll_index = PBLong.DefaultValue;
		PBLong ll_totalrows = PBLong.DefaultValue;
		PBLong ll_location = PBLong.DefaultValue;
		PBLong ll_location_target = PBLong.DefaultValue;
		PBInt ll_answer = PBInt.DefaultValue;
		PBDecimal ld_fill_quantity = new PBDecimal(0, (short)4);
		c__uo_datastore lds_data = null;
		TorteNiaRemotingInterface RemotInterface = null;
		ld_fill_quantity.SetNull();
		if (PBSystemFunctions.IsNull(as_mode)) {
			as_mode = "";
		}
		// The mode is lowercased and trimmed, so " Apply " becomes "apply"; any other text returns
		// -1.
		as_mode = PBSystemFunctions.Trim(PBSystemFunctions.Lower(as_mode));
		if (as_mode != "save" && as_mode != "apply") {
			return new PBInt(-1);
		}
		// AcceptText moves the edit in progress into the details buffer before validation and
		// RowCount read it.
		uo_transfer.dw_details.AcceptText();
		if (uo_transfer.dw_header.ue_validate() == new PBBoolean(false)) {
			return new PBInt(-1);
		}
		if (uo_transfer.dw_details.ue_validate() == new PBBoolean(false)) {
			return new PBInt(-1);
		}
		// An empty details list fails without a message.
		ll_totalrows = uo_transfer.dw_details.RowCount();
		if (ll_totalrows <= new PBInt(0)) {
			return new PBInt(-1);
		}
		ll_location = (PBLong)uo_transfer.dw_header.GetItemNumber(new PBInt(1), "filllocationid", new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
		if (PBSystemFunctions.IsNull(ll_location)) {
			return new PBInt(-1);
		}
		// The first prompt defaults to No (button 2). The rows built by
		// uf_distribute_filled_quantity are then checked, and any row whose fill and receive
		// quantities differ after rounding to 2 places triggers a second confirmation.
		if (as_mode == "apply") {
			ll_answer = PBSystemFunctions.MessageBox("Warning", "Would you like to apply the transfer (you will not be able to edit the transfer if you agree)?", PBIcon.Question, PBButton.YesNo, new PBInt(2));
			if (ll_answer == new PBInt(2)) {
				return new PBInt(0);
			}
			lds_data = (c__uo_datastore)PBSystemFunctions.PBCheckNull(uf_distribute_filled_quantity());
			if (lds_data.Find("round(FillQuantity,2) <> round(ReceiveQuantity,2)", new PBLong(1), lds_data.RowCount()) > new PBLong(0)) {
				ll_answer = PBSystemFunctions.MessageBox("Warning", "You are receiving different amount than was filled by the " + ls_subtype + " location. Would you like to apply the transfer?", PBIcon.Question, PBButton.YesNo, new PBInt(2));
				if (ll_answer == new PBInt(2)) {
					return new PBInt(0);
				}
			}
		}
		// The target location and the receive type are checked only after any apply prompts have
		// been answered.
		ll_location_target = (PBLong)uo_transfer.dw_header.GetItemNumber(new PBInt(1), "recvlocationid", new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
		if (PBSystemFunctions.IsNull(ll_location_target)) {
			return new PBInt(-1);
		}
		if (uo_transfer.is_type != "receive") {
			return new PBInt(-1);
		}
		switch(as_mode) {
			case "save":
				ls_tran_status = "Saved";
				break;
			case "apply":
				ls_tran_status = "Applied";
				break;
			default:
				return new PBInt(-1);
		}
		// Every failure from here on calls uf_rollback before returning -1, so a partial write is
		// never committed.
		c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
		// Apply first deletes every TransferItem row of the transfer; the distributed rows written
		// below replace them.
		if (as_mode == "apply") {
			
			Sybase.PowerBuilder.DB.PBSQL.Delete(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, 
				new DBStatement(new String[] {"delete from TransferItem where TransferId = "," "}, 
				new IPBValue[] {uo_transfer.is_transfer_id }),
				new IPBValue[] {uo_transfer.is_transfer_id },c__imdesktop.GetCurrentApplication().sqlca);
			
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new PBLong(-1)) {
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				PBSystemFunctions.MessageBox("SQL error " , c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				return new PBInt(-1);
			}
		}
		// The header is stamped as a Receive with qbloaded N. Update(true, false) accepts pending
		// text and leaves the update flags unreset.
		uo_transfer.dw_header.SetItem(new PBInt(1), "type", "Receive");
		uo_transfer.dw_header.SetItem(new PBInt(1), "qbloaded", "N");
		if (uo_transfer.dw_header.Update(new PBBoolean(true), new PBBoolean(false)) != new PBInt(1)) {
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBSystemFunctions.MessageBox("Error", "Cannot save the transfer header.", PBIcon.StopSign);
			return new PBInt(-1);
		}
		if (as_mode == "apply") {
			// In apply mode only the distributed rows from lds_data are written, not dw_details.
			if (lds_data.Update(new PBBoolean(true), new PBBoolean(false)) != new PBInt(1)) {
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				PBSystemFunctions.MessageBox("Error", "Cannot save the items with distributed quantity.", PBIcon.StopSign);
				return new PBInt(-1);
			}
		}
		else {
			// In save mode each detail row is tagged with the transfer id, and its receive locator
			// is copied from bin_listid.
			for (ll_index = new PBInt(1); ll_index <= ll_totalrows; ll_index += (PBLong)1) {
				uo_transfer.dw_details.SetItem(ll_index, "transferid", uo_transfer.is_transfer_id);
				uo_transfer.dw_details.SetItem(ll_index, "receivelocatorid", uo_transfer.dw_details.GetItemString(ll_index, "bin_listid"));
			}
			if (uo_transfer.dw_details.Update(new PBBoolean(true), new PBBoolean(false)) != new PBInt(1)) {
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				PBSystemFunctions.MessageBox("Error", "Cannot save the transfer details.", PBIcon.StopSign);
				return new PBInt(-1);
			}
			
			// After the details are written, both quantities are scaled by ConversionRatio in the
			// database for the whole transfer. Example: an OrderQuantity of 3 with a ratio of 12
			// is stored as 36.
			Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, 
				new DBStatement(new String[] {"update TransferItem set " + "   OrderQuantity = OrderQuantity *ConversionRatio, " +
				"  ReceiveQuantity = ReceiveQuantity *ConversionRatio " +
				"  where " +
				"  TransferID = "," "}, 
				new IPBValue[] {uo_transfer.is_transfer_id }),
				new IPBValue[] {uo_transfer.is_transfer_id },c__imdesktop.GetCurrentApplication().sqlca);
			
			// gf_checksql reports the given message; when it returns false the transaction is
			// rolled back.
			if (!c__gf_checksql.gf_checksql("Cannot save the transfer details.", new PBInt(0))) {
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				return new PBInt(-1);
			}
		}
		// The status passed is Saved or Applied. Any non-zero SQLCode rolls back and shows the SQL
		// error text.
		c__imdesktop.GetCurrentApplication().sqlca.transferfinishpart(uo_transfer.is_transfer_id, ls_tran_status);
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)) {
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBSystemFunctions.MessageBox("Error", 
				"Cannot save the transfer. SQL Error:\r\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, 
				PBIcon.StopSign);
			return new PBInt(-1);
		}
		
		// Increments the TransferOnDesktop counter row; only an SQLCode of -1 is treated as
		// failure.
		Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, 
			new DBStatement(new String[] {"update \"TransactionIncrements\" " +
			"  set \"IncrementValue\" = \"IncrementValue\" + 1 " +
			"  where \"TransactionName\" ='TransferOnDesktop'" + " "}, (IPBValue[])null),
			(IPBValue[])null,c__imdesktop.GetCurrentApplication().sqlca);
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new PBLong(-1)) {
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBSystemFunctions.MessageBox("SQL error " , c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			return new PBInt(-1);
		}
		// Nothing becomes permanent until this commit; a commit error rolls back and returns -1.
		c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new PBLong(-1)) {
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			return new PBInt(-1);
		}
		if (as_mode == "apply") {
			try {	
				RemotInterface = new TorteNiaRemotingInterface();
				RemotInterface = (TorteNiaRemotingInterface)Activator.GetObject(
					typeof(TorteNiaRemotingInterface), 
					@"ipc://" + 
					c__imdesktop.GetCurrentApplication().cappname + @"Main/" + c__imdesktop.GetCurrentApplication().cappname);
							
				RemotInterface.uploadTransfer((String)uo_transfer.is_transfer_id);
	
				((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(RemotInterface);
			}
			catch(System.Exception) {
			}
		}
		// If w_generate_transfer is open, it is posted ue_retrieve_transfer with the transfer id.
		if (PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().w_generate_transfer)) {
			PBSession session = PBSession.CurrentSession;
			c__w_generate_transfer window = c__imdesktop.GetCurrentApplication().w_generate_transfer;		
			((PBSessionBase)session).DynamicPostMethod(window, "ue_retrieve_transfer", new PBArgument[]{new PBArgument(uo_transfer.is_transfer_id, ParameterStyle.Default, typeof(Sybase.PowerBuilder.PBString))});
		}
		return new PBInt(1);
	}

	// Builds the rows written on apply. For each top-level line it pairs the filled bins with the
	// receiving bins, splitting quantities so that each output row links one fill bin to one
	// receive bin. Rows whose quantities are both zero after the ratio are dropped.
	[Sybase.PowerBuilder.PBFunction("uf_distribute_filled_quantity", new String[] { }, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBDataStore uf_distribute_filled_quantity()
	{
		PBInt li_from = PBInt.DefaultValue;
		PBInt li_end = PBInt.DefaultValue;
		PBInt li_count = PBInt.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_index = PBLong.DefaultValue;
		PBDouble ld_fill_quantity = PBDouble.DefaultValue;
		PBDouble ld_rcv_quantity = PBDouble.DefaultValue;
		PBDouble ld_dsp_rcv_quantity = PBDouble.DefaultValue;
		PBDouble ld_dsp_fill_qntity = PBDouble.DefaultValue;
		PBString ls_list_id = PBString.DefaultValue;
		PBString ls_parent = PBString.DefaultValue;
		PBString ls_from_bin = PBString.DefaultValue;
		PBString ls_rcv_bin = PBString.DefaultValue;
		c__uo_datastore lds_source = null;
		c__uo_datastore lds_target = null;
		c__uo_datastore lds_result = null;
		PBUnboundedStringArray ls_list = new PBUnboundedStringArray();
		PBString ls_parent_empty = PBString.DefaultValue;
		PBInt li_row_counter = new PBInt(0);
		PBInt i = PBInt.DefaultValue;
		PBDouble ld_conv_ratio = PBDouble.DefaultValue;
		PBString ls_descrip = PBString.DefaultValue;
		PBString ls_item = PBString.DefaultValue;
		PBString ls_um = PBString.DefaultValue;
		PBString ls_um_set = PBString.DefaultValue;
		// The result is bound to sqlca because uf_save calls Update on it.
		lds_result = (c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore));
		lds_result.DataObject = "d_transfer_items_full_data";
		lds_result.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		// A null parent is stored on the first result row of each line.
		ls_parent_empty.SetNull();
		// The first pass collects the lineid of every detail row with an empty parent into
		// ls_list, in row order; li_row_counter ends as the number of top-level lines.
		ll_row = uo_transfer.dw_details.RowCount();
		li_end = new PBInt(1);
		for (li_from = new PBInt(1); li_from <= ll_row; li_from += (short)1) {
			ls_parent = uo_transfer.dw_details.GetItemString(li_from, "parent");
			ls_list_id = uo_transfer.dw_details.GetItemString(li_from, "lineid");
			if (c__gf_empty.gf_empty(ls_parent)) {
				ls_list[ls_list.Extend((int) li_end)] = ls_list_id;
				li_row_counter = (PBInt)(li_row_counter + new PBInt(1));
				li_end = (PBInt)(li_end + new PBInt(1));
			}
		}
		// For each top-level line, the conversion ratio (null read as 1), description, item, unit
		// and unit set are fetched from TransferItem.
		for (i = new PBInt(1); i <= li_row_counter; i += (short)1) {
			Sybase.PowerBuilder.IPBValue[] ipbs_1 = new Sybase.PowerBuilder.IPBValue[] {ld_conv_ratio, ls_descrip, ls_item, ls_um, ls_um_set};
			Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, 
			new DBStatement(new DBStatement(new String[] {"select isNull (ConversionRatio,1)," +
			"Description," +
			"InventoryItem," +
			"UnitOfMeasure," +
			"UnitOfMeasureSet " +
			"    from TransferItem " +
			"   where TransferId = "," and lineid = "," "}, 
				new IPBValue[] {
					uo_transfer.is_transfer_id, 
					(PBString)ls_list[ls_list.Extend((int) i)] 
				}),
				new DBOutputVarInfo[] { 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false) 
				}
			),
				new IPBValue[] {uo_transfer.is_transfer_id,(PBString)ls_list[ls_list.Extend((int) i)]},ipbs_1,
				new PBDataType[] { PBDataType.Double, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },c__imdesktop.GetCurrentApplication().sqlca);
			ld_conv_ratio=(PBDouble)ipbs_1[0];
			ls_descrip=(PBString)ipbs_1[1];
			ls_item=(PBString)ipbs_1[2];
			ls_um=(PBString)ipbs_1[3];
			ls_um_set=(PBString)ipbs_1[4];
			// The source queue holds the fill bins and remaining quantities for this line, read
			// from the database.
			lds_source = (c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore));
			lds_source.DataObject = "d_fill_transfer_bin_info";
			lds_source.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			lds_source.Retrieve(uo_transfer.is_transfer_id, (PBString)ls_list[ls_list.Extend((int) i)]);
			// The target queue is built in memory from every detail row whose lineid or parent
			// matches the line. Its remain_quantity is orderquantity times conversionratio rounded
			// to 2 places; for example 2 × 6 gives 12.
			lds_target = (c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore));
			lds_target.DataObject = "d_fill_transfer_bin_info";
			ll_row = uo_transfer.dw_details.RowCount();
			for (li_from = new PBInt(1); li_from <= ll_row; li_from += (short)1) {
				ls_list_id = uo_transfer.dw_details.GetItemString(li_from, "lineid");
				ls_parent = uo_transfer.dw_details.GetItemString(li_from, "parent");
				if (ls_list_id == (PBString)ls_list[ls_list.Extend((int) i)] || ls_parent == (PBString)ls_list[ls_list.Extend((int) i)]) {
					ll_index = lds_target.InsertRow(new PBLong(0));
					lds_target.SetItem(ll_index, "remain_quantity", PBSystemFunctions.Round((uo_transfer.dw_details.GetItemDecimal(li_from, "orderquantity") * uo_transfer.dw_details.GetItemDecimal(li_from, "conversionratio")).ToPBDecimal(-1), new PBInt(2)));
					lds_target.SetItem(ll_index, "bin", uo_transfer.dw_details.GetItemString(li_from, "bin_listid"));
				}
			}
			li_count = new PBInt(1);
			// Each pass looks at the first row of each queue, with -1 marking an empty queue and a
			// null quantity read as 0. The loop ends when both queues are empty.
			while (lds_target.RowCount() > new PBInt(0) || lds_source.RowCount() > new PBInt(0)) {
				if (lds_target.RowCount() > new PBInt(0)) {
					ls_rcv_bin = lds_target.GetItemString(new PBInt(1), "bin");
					ld_rcv_quantity = lds_target.GetItemNumber(new PBInt(1), "remain_quantity");
					if (PBSystemFunctions.IsNull(ld_rcv_quantity)) ld_rcv_quantity = new PBInt(0);
				}
				else {
					ld_rcv_quantity = new PBInt(-1);
				}
				if (lds_source.RowCount() > new PBInt(0)) {
					ls_from_bin = lds_source.GetItemString(new PBInt(1), "bin");
					ld_fill_quantity = lds_source.GetItemNumber(new PBInt(1), "remain_quantity");
					if (PBSystemFunctions.IsNull(ld_fill_quantity)) ld_fill_quantity = new PBInt(0);
				}
				else {
					ld_fill_quantity = new PBInt(-1);
				}
				// Only receive bins are left, so the row gets fill 0. FillLocatorID keeps the last
				// source bin that was read.
				if (ld_rcv_quantity != new PBInt(-1) && ld_fill_quantity == new PBInt(-1)) {
					lds_target.DeleteRow(new PBInt(1));
					ld_dsp_rcv_quantity = ld_rcv_quantity;
					ld_dsp_fill_qntity = new PBInt(0);
				}
				else if (ld_rcv_quantity == new PBInt(-1) && ld_fill_quantity != new PBInt(-1)) {
					lds_source.DeleteRow(new PBInt(1));
					ld_dsp_rcv_quantity = new PBInt(0);
					ld_dsp_fill_qntity = ld_fill_quantity;
				}
				else if (ld_rcv_quantity != new PBInt(-1) && ld_fill_quantity != new PBInt(-1)) {
					// Equal quantities use up both head rows in one output row.
					if (ld_rcv_quantity == ld_fill_quantity) {
						ld_dsp_rcv_quantity = ld_rcv_quantity;
						ld_dsp_fill_qntity = ld_fill_quantity;
						lds_target.DeleteRow(new PBInt(1));
						lds_source.DeleteRow(new PBInt(1));
					}
					else if (ld_rcv_quantity > ld_fill_quantity) {
						ld_dsp_fill_qntity = ld_fill_quantity;
						ld_dsp_rcv_quantity = ld_fill_quantity;
						ld_fill_quantity = ld_rcv_quantity - ld_fill_quantity;
						lds_target.SetItem(new PBInt(1), "remain_quantity", ld_fill_quantity);
						lds_source.DeleteRow(new PBInt(1));
					}
					else if (ld_rcv_quantity < ld_fill_quantity) {
						ld_fill_quantity = ld_fill_quantity - ld_rcv_quantity;
						ld_dsp_fill_qntity = ld_rcv_quantity;
						ld_dsp_rcv_quantity = ld_rcv_quantity;
						lds_source.SetItem(new PBInt(1), "remain_quantity", ld_fill_quantity);
						lds_target.DeleteRow(new PBInt(1));
					}
				}
				// The first row of a line keeps that line's lineid with a null parent. Each later
				// row points to the line as its parent and gets a new LineID made from Today()
				// formatted as text plus the result row number.
				ll_index = lds_result.InsertRow(new PBLong(0));
				if (li_count == new PBInt(1)) {
					lds_result.SetItem(ll_index, "Parent", ls_parent_empty);
					lds_result.SetItem(ll_index, "LineID", (PBString)ls_list[ls_list.Extend((int) i)]);
				}
				else {
					lds_result.SetItem(ll_index, "Parent", (PBString)ls_list[ls_list.Extend((int) i)]);
					lds_result.SetItem(ll_index, "LineID", PBSystemFunctions.String(PBSystemFunctions.Today(), "mmddyyyyhhmmssffffff") + PBSystemFunctions.String(ll_index));
				}
				lds_result.SetItem(ll_index, "ConversionRatio", ld_conv_ratio);
				lds_result.SetItem(ll_index, "Description", ls_descrip);
				lds_result.SetItem(ll_index, "FillLocatorID", ls_from_bin);
				lds_result.SetItem(ll_index, "FillQuantity", ld_dsp_fill_qntity);
				lds_result.SetItem(ll_index, "InventoryItem", ls_item);
				// OrderQuantity is set to the filled amount of this split.
				lds_result.SetItem(ll_index, "OrderQuantity", ld_dsp_fill_qntity);
				lds_result.SetItem(ll_index, "ReceiveLocatorID", ls_rcv_bin);
				lds_result.SetItem(ll_index, "ReceiveQuantity", ld_dsp_rcv_quantity);
				lds_result.SetItem(ll_index, "TransferID", uo_transfer.is_transfer_id);
				lds_result.SetItem(ll_index, "UnitOfMeasure", ls_um);
				lds_result.SetItem(ll_index, "UnitOfMeasureSet", ls_um_set);
				li_count = (PBInt)(li_count + new PBInt(1));
			}
		}
		// Deletes each row where both receive/ratio and fill/ratio round to 0.00 and restarts the
		// scan from row 1 after each deletion. Example: receive 0.004 and fill 0 with ratio 1 is
		// removed.
		li_from = new PBInt(1);
		while (new PBBoolean(true)) {
			if (li_from > lds_result.RowCount()) {
				break;
			}
			if (PBSystemFunctions.Round((lds_result.GetItemDecimal(li_from, "ReceiveQuantity") / lds_result.GetItemDecimal(li_from, "ConversionRatio")).ToPBDecimal(-1), new PBInt(2)) == new PBDecimal(0, (short)2) && PBSystemFunctions.Round((lds_result.GetItemDecimal(li_from, "FillQuantity") / lds_result.GetItemDecimal(li_from, "ConversionRatio")).ToPBDecimal(-1), new PBInt(2)) == new PBDecimal(0, (short)2)) {
				lds_result.DeleteRow(li_from);
				li_from = new PBInt(1);
			}
			else {
				li_from++;
			}
		}
		return lds_result;
	}

	// Creates both child controls and registers them in Control, checkbox first.
	[Sybase.PowerBuilder.PBEvent("create")]
	public override void create()
	{
		this.cbx_receiveall = (c__w_edit_receive_transfer_qbml.c__cbx_receiveall)this.CreateInstance(this, "c__cbx_receiveall");
		this.uo_transfer = (c__w_edit_receive_transfer_qbml.c__uo_transfer)this.CreateInstance(this, "c__uo_transfer");
		Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] { 1, 2 }), new PBDragObject[2] {
			cbx_receiveall,
			uo_transfer
		}));
	}

	// Destroys the two child controls created in create.
	[Sybase.PowerBuilder.PBEvent("destroy")]
	public override void destroy()
	{
		((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_receiveall);
		((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(this.uo_transfer);
	}

	// The window icon is main.ico next to the executable. The c__st_param passed to the window is
	// cloned from the message object, and its mode is normalised to lowercase and trimmed.
	[Sybase.PowerBuilder.PBEvent("open")]
	[Sybase.PowerBuilder.PBEventToken((PBEventTokens)453)]
	public override PBLong open()
	{
		PBString ls_icon = "main.ico";
		c__st_param l_transfer = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
		ls_icon = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + @"\main.ico";
		this.Icon = ls_icon;
		l_transfer = (c__st_param)((PBPowerObject)PBSystemFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm));
		uo_transfer.is_mode = l_transfer.mode;
		if (PBSystemFunctions.IsNull(uo_transfer.is_mode)) {
			uo_transfer.is_mode = "";
		}
		uo_transfer.is_mode = PBSystemFunctions.Trim(PBSystemFunctions.Lower(uo_transfer.is_mode));
		// The two replenish flags are true only when the parameter title matches exactly.
		uo_transfer.ib_replenish_sales_rates = l_transfer.title == "replenish_sales_rates";
		uo_transfer.ib_replenish_desired = l_transfer.title == "replenish_desired";
		// Any mode other than receive or edit closes the window at once. Receive copies both
		// location ids and the transfer id, while edit copies only the transfer id.
		if (uo_transfer.is_mode != "receive" && uo_transfer.is_mode != "edit") {
			PBSystemFunctions.Close(this);
		}
		else {
			switch(uo_transfer.is_mode) {
				case "receive":
					uo_transfer.il_location_id = l_transfer.location_id;
					uo_transfer.il_location_id_source = l_transfer.location_id_source;
					uo_transfer.is_transfer_id = l_transfer.list_id;
					break;
				case "edit":
					uo_transfer.is_transfer_id = l_transfer.list_id;
					break;
			}
			((PBSessionBase)PBSession.CurrentSession).PostMethod(this, "ue_postopen", new PBArgument[0]);
		}
		return new PBLong(0);
	}

	// Returning 0 lets the close proceed, which happens only once ib_close_it is set. Otherwise an
	// event is posted to cb_cancel and 1 is returned, which keeps the window open.
	[Sybase.PowerBuilder.PBEvent("closequery")]
	[Sybase.PowerBuilder.PBEventToken((PBEventTokens)71)]
	public override PBLong closequery()
	{
		if (uo_transfer.ib_close_it) {
			return new PBInt(0);
		}
		uo_transfer.cb_cancel.PostEvent(new PBTrigEventValue((PBTrigEvent)4));
		return (PBLong)new PBInt(1);
	}

	public c__w_edit_receive_transfer_qbml()
	{
		_init();
	}

	// Checkbox that sets every detail line's orderquantity to its filled quantity or back to 0.
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new Object[] { "Visible",false,typeof(Sybase.PowerBuilder.PBBoolean),"X",3451,typeof(Sybase.PowerBuilder.PBInt),"Y",152,typeof(Sybase.PowerBuilder.PBInt),"Width",361,typeof(Sybase.PowerBuilder.PBInt),"Height",80,typeof(Sybase.PowerBuilder.PBInt),"TextSize",-10,typeof(Sybase.PowerBuilder.PBInt),"Weight",400,typeof(Sybase.PowerBuilder.PBInt),"FaceName","Tahoma",typeof(Sybase.PowerBuilder.PBString),"TextColor",33554432,typeof(Sybase.PowerBuilder.PBLong),"BackColor",67108864,typeof(Sybase.PowerBuilder.PBLong),"Enabled",false,typeof(Sybase.PowerBuilder.PBBoolean),"Text","Receive all",typeof(Sybase.PowerBuilder.PBString)})]
	public class c__cbx_receiveall : Sybase.PowerBuilder.Win.PBCheckBox
	{
		// When checked it copies filledquantity into orderquantity on every detail row; when
		// unchecked it sets each to 0. AcceptText runs after each row, and redraw is suspended for
		// the whole loop.
		[Sybase.PowerBuilder.PBEventToken((PBEventTokens)8)]
		[Sybase.PowerBuilder.PBEvent("clicked")]
		public override PBLong clicked()
		{
			PBLong ll_from = PBLong.DefaultValue;
			PBLong ll_end = PBLong.DefaultValue;
			((c__w_edit_receive_transfer_qbml)this.Parent).uo_transfer.dw_details.SetRedraw(new PBBoolean(false));
			ll_end = ((c__w_edit_receive_transfer_qbml)this.Parent).uo_transfer.dw_details.RowCount();
			if (((c__w_edit_receive_transfer_qbml)this.Parent).cbx_receiveall.Checked) {
				for (ll_from = new PBLong(1); ll_from <= ll_end; ll_from += (PBLong)new PBInt(1)) {
					((c__w_edit_receive_transfer_qbml)this.Parent).uo_transfer.dw_details.SetItem(ll_from, "orderquantity", ((c__w_edit_receive_transfer_qbml)this.Parent).uo_transfer.dw_details.GetItemDecimal(ll_from, "filledquantity", new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false)));
					((c__w_edit_receive_transfer_qbml)this.Parent).uo_transfer.dw_details.AcceptText();
				}
			}
			else {
				for (ll_from = new PBLong(1); ll_from <= ll_end; ll_from += (PBLong)new PBInt(1)) {
					((c__w_edit_receive_transfer_qbml)this.Parent).uo_transfer.dw_details.SetItem(ll_from, "orderquantity", new PBInt(0));
					((c__w_edit_receive_transfer_qbml)this.Parent).uo_transfer.dw_details.AcceptText();
				}
			}
			((c__w_edit_receive_transfer_qbml)this.Parent).uo_transfer.dw_details.SetRedraw(new PBBoolean(true));
			return new PBLong(0);
		}

		// Starts hidden and disabled; ue_postopen enables it. The clicked handler is attached
		// here.
		private void _init()
		{
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(3451);
			this.Y = new PBInt(152);
			this.Width = new PBInt(361);
			this.Height = new PBInt(80);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = PBFontCharSetValue.Russian;
			this.FontPitch = PBFontPitchValue.Variable;
			this.FontFamily = PBFontFamilyValue.Swiss;
			this.FaceName = "Tahoma";
			this.TextColor = (PBLong)33554432;
			this.BackColor = (PBLong)67108864;
			this.Enabled = new PBBoolean(false);
			this.Text = "Receive all";
			this.ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cbx_receiveall()
		{
			_init();
		}
	}

	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new Object[] { "TabOrder",20,typeof(Sybase.PowerBuilder.PBInt)})]
	public partial class c__uo_transfer : c__uo_edit_transfer_qbml
	{
		// Only defers to the base control's destroy.
		[Sybase.PowerBuilder.PBEvent("destroy")]
		public override void destroy()
		{
			base.destroy();
		}

		public c__uo_transfer()
		{
			_init();
		}
	}
}
