/*
 * Provides a control that lists inventory counting sessions in a DataWindow and lets the user mark
 * them, then apply, view or void the marked ones against a QuickBooks company file.
 * ue_set_settings is the entry point: it stores the manager-approval flag and the posting account,
 * configures the DataWindow for the edition, and calls ue_retrieve. ue_retrieve clears stale marks
 * in the database, reloads the locations and the sessions, and sets which buttons are enabled. A
 * row counts as marked when its inventoryadjustment_qbloaded column is 'M'; unmarked rows hold 'S'
 * and voided rows 'V', and apply, void, the select-all box and the location helpers all read that
 * column. When transaction checking is on, ue_check_transactions asks the database and the
 * QuickBooks request processor for invoices, credit memos and item receipts changed after the
 * sessions were created, and warns if any of them match.
 */
using System;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using PBWinFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;
using PBDataStore = Sybase.PowerBuilder.Win.PBDataStore;

[PBGroup("uo_counting_sessions", PBGroupType.PowerBuilderVisualClass), PBFieldInfoCollection("Width", 2752, typeof(PBInt), "Height", 1336, typeof(PBInt), "BackColor", 67108864, typeof(PBLong), "TabTextColor", 33554432, typeof(PBLong), "PictureMaskColor", 536870912, typeof(PBLong))]
public partial class c__uo_counting_sessions : PBUserObject
{

	/// <summary>
	/// Gate for the whole control. While it is false, ue_retrieve and ue_set_locations return
	/// before touching any data, and ue_set_functionality disables the buttons, the location picker
	/// and the DataWindow. A null argument is stored as false by ue_set_manager_approval.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "ib_manager_approval", null, "uo_counting_sessions", null, null, PBModifier.PROTECTED, "")]
	protected PBBoolean ib_manager_approval = PBBoolean.DefaultValue;
	/// <summary>
	/// Caption of the extra first entry of ddlb_location. ue_get_selected_location_id compares the
	/// list text with it and returns 0, meaning all locations.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "is_all_locations", null, "uo_counting_sessions", "All", typeof(PBString), PBModifier.PROTECTED, "is_all_locations = \"All\"")]
	protected PBString is_all_locations = new PBString("All");
	/// <summary>
	/// When false, ue_check_transactions returns at once, so the database and QuickBooks checks
	/// that follow a retrieve are skipped.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "ib_check_transactions", null, "uo_counting_sessions", false, typeof(PBBoolean), PBModifier.PROTECTED, "ib_check_transactions = false")]
	protected PBBoolean ib_check_transactions = new PBBoolean(false);
	/// <summary>
	/// Posting account id. Once it is set through ue_set_adjustment_account_id it is trimmed and
	/// never null. It is handed on to the preview windows.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "is_adjustment_account_id", null, "uo_counting_sessions", null, null, PBModifier.PROTECTED, "")]
	protected PBString is_adjustment_account_id = PBString.DefaultValue;
	/// <summary>
	/// Bracketed, quoted list of the listid values of marked rows. ue_get_current_location_ids
	/// rebuilds it as a side effect each time it runs, so read it only after that call.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "is_adjustmentids", null, "uo_counting_sessions", null, null, PBModifier.PROTECTED, "")]
	protected PBString is_adjustmentids = PBString.DefaultValue;
	/// <summary>
	/// One-based index of the last selection in ddlb_location, written by the list's
	/// selectionchanged handler. ue_get_selected_location_id turns it into a row of ids_location.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "il_selected", null, "uo_counting_sessions", 1, typeof(PBInt), PBModifier.PROTECTED, "il_selected = 1")]
	protected PBLong il_selected = (PBLong)(new PBInt(1));


	/// <summary>
	/// Child controls are created in create and released in destroy. Their event handlers call back
	/// into the methods of this object.
	/// </summary>
	public c__uo_counting_sessions.c__cb_close cb_close;


	public c__uo_counting_sessions.c__ddlb_location ddlb_location;


	public c__uo_counting_sessions.c__st_location st_location;


	public c__uo_counting_sessions.c__cbx_selectall cbx_selectall;


	public c__uo_counting_sessions.c__st_adjustment_account st_adjustment_account;


	public c__uo_counting_sessions.c__st_text_account st_text_account;


	public c__uo_counting_sessions.c__st_managerapproval st_managerapproval;


	public c__uo_counting_sessions.c__cb_refresh cb_refresh;


	public c__uo_counting_sessions.c__cb_void cb_void;


	public c__uo_counting_sessions.c__cb_view cb_view;


	public c__uo_counting_sessions.c__cb_apply cb_apply;


	/// <summary>
	/// The session list. The inventoryadjustment_qbloaded column of each row is the mark that
	/// apply, view, void and the select-all box work on.
	/// </summary>
	public c__uo_counting_sessions.c__dw_counting_sessions dw_counting_sessions;

	/// <summary>
	/// Location rows behind ddlb_location. The store is created on first use in ue_set_locations
	/// and destroyed in destructor.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "ids_location", null, "uo_counting_sessions", null, null, PBModifier.PROTECTED, "")]
	protected PBDataStore ids_location;


	public c__uo_counting_sessions()
	{
		_init();
	}


	[PBEvent("ue_set_manager_approval")]
	public virtual void ue_set_manager_approval(PBBoolean ab_status)
	{
		//************************************************************************************
		//% 
		//%	Sets manager approval flag
		//%
		//%	Arguments:
		//%
		//%	Value		Type		Description
        //%  -------      ---------   ----------------------------------------
        //%	ab_status	boolean		manager approval status
		//%
		//%	Returns:	(none)
		//%
		//%************************************************************************************

		if (PBSystemFunctions.IsNull(ab_status))
			ab_status = new PBBoolean(false);

		// Only the flag changes here. Callers must also run ue_set_manager_approval_text and
		// ue_set_functionality to bring the label and the controls in line, as ue_set_settings
		// does.
		ib_manager_approval = ab_status;
	}


	[PBEvent("ue_set_adjustment_account")]
	public virtual void ue_set_adjustment_account(PBString as_account)
	{
		//************************************************************************************
		//% 
		//%	Sets posting account
		//%
		//%	Arguments:
		//%
		//%	Value		Type		Description
        //%  -------      ---------   ----------------------------------------
        //%	as_account	string		adjustment account
		//%
		//%	Returns:	(none)
		//%
		//%************************************************************************************

		PBLong l_Pos = PBLong.DefaultValue;
		// Starts empty and is filled character by character by the loop below.
		PBString s_AccountName = new PBString("");


		// A null account becomes an empty string, so Trim and Len work on a value and the label is
		// cleared.
		if (PBSystemFunctions.IsNull(as_account))
			as_account = new PBString("");

		as_account = PBSystemFunctions.Trim(as_account);

		//double whammer '&' doesn't display on PB window for text controls
		//in pb datawindow it will display as single '&' only
		l_Pos = (PBLong)(new PBInt(1));

		// Copies the account name one character at a time, writing '&&' for each '&' (character
		// code 38) and the character itself otherwise. For example "A&B" becomes "A&&B", which the
		// static text then shows as "A&B".
		while ((PBBoolean)(l_Pos <= PBSystemFunctions.Len(as_account)))
		{
			if ((PBBoolean)((PBULong)PBSystemFunctions.Asc(PBSystemFunctions.Mid(as_account, l_Pos, (PBLong)(new PBInt(1)))) == (PBULong)(new PBInt(38))))
			{
				s_AccountName += new PBString("&&");
			}
			else
			{
				s_AccountName += PBSystemFunctions.Mid(as_account, l_Pos, (PBLong)(new PBInt(1)));
			}

			l_Pos += (PBLong)1;
		}

		// ue_apply and ue_view read this label text back, trimmed, as the account name they pass
		// to their windows.
		st_adjustment_account.Text = s_AccountName;
	}


	[PBEvent("ue_set_manager_approval_text")]
	public virtual PBBoolean ue_set_manager_approval_text()
	{
		//************************************************************************************
		//% 
		//%	Sets manager approval text
		//%
		//%	Arguments:	(none)
		//%
		//%	
		//%	Returns:		1	-success
		//%
		//%************************************************************************************


		if (ib_manager_approval)
		{
			// The label is green when approval is required (RGB 0,150,0) and red when it is not
			// (150,0,0). The method returns true in both cases.
			st_managerapproval.Text = new PBString("Manager approval IS required");
			st_managerapproval.TextColor = PBSystemFunctions.RGB(new PBInt(0), new PBInt(150), new PBInt(0));
		}
		else
		{
			st_managerapproval.Text = new PBString("Manager approval IS NOT required");
			st_managerapproval.TextColor = PBSystemFunctions.RGB(new PBInt(150), new PBInt(0), new PBInt(0));
		}

		return new PBBoolean(true);
	}


	[PBEvent("ue_get_manager_approval")]
	public virtual PBBoolean ue_get_manager_approval()
	{
		//************************************************************************************
		//% 
		//%	Gets manager approval flag
		//%
		//%	Arguments:	(none)
		//%
		//%	
		//%	Returns:	Manager approval flag
		//%
		//%************************************************************************************

		return ib_manager_approval;
	}


	[PBEvent("ue_set_settings")]
	public virtual PBBoolean ue_set_settings(PBBoolean ab_manager_approval, PBString as_account_id, PBString as_account)
	{
		//************************************************************************************
		//% 
		//%	Sets profile settings
		//%
		//%	Arguments:
		//%
		//%	Value	    Type	Description
        //%  -------      ---------------   ----------------------------------------
		//%
		//% ab_manager_approval	boolean	Manager approval required
		//% as_account_id		string	Posting account id
		//%	as_account			string	Posting account
		//%
		//%	Returns:	1	-success
		//%
		//%************************************************************************************

		if (PBSystemFunctions.IsNull(ab_manager_approval))
			ab_manager_approval = new PBBoolean(false);

		// Null ids and names are replaced by empty strings and then trimmed, so the setters below
		// never receive null.
		if (PBSystemFunctions.IsNull(as_account_id))
			as_account_id = new PBString("");

		as_account_id = PBSystemFunctions.Trim(as_account_id);

		if (PBSystemFunctions.IsNull(as_account))
			as_account = new PBString("");

		as_account = PBSystemFunctions.Trim(as_account);


		// Order matters here. The flag must be stored before the label is painted and before
		// ue_set_functionality and ue_retrieve run, because both of them test ib_manager_approval.
		ue_set_manager_approval(ab_manager_approval);
		ue_set_manager_approval_text();
		ue_set_adjustment_account_id(as_account_id);
		ue_set_adjustment_account(as_account);

		// ue_set_functionality assigns the DataWindow object and its transaction. It must run
		// before ue_retrieve, which retrieves into that DataWindow.
		ue_set_functionality();
		ue_retrieve();


		return new PBBoolean(true);
	}


	[PBEvent("ue_retrieve")]
	public virtual PBBoolean ue_retrieve()
	{
		//************************************************************************************
		//% 
		//%	Retrieves data
		//%
		//%	Argumentss:	(none)
		//%
		//%	
		//%	Returns:	1	-success
		//%
		//%************************************************************************************

		PBLong lRet = PBLong.DefaultValue;


		// The select-all box is cleared and disabled first, so it stays off when retrieval stops
		// early below, for example when approval is not required.
		cbx_selectall.Checked = new PBBoolean(false);
		cbx_selectall.Enabled = new PBBoolean(false);

		// Without manager approval nothing is reset or retrieved, and the method reports false.
		if (ib_manager_approval == new PBBoolean(false))
			return new PBBoolean(false);


		// Turns every 'M' mark in the database back into 'S', so each retrieve starts with no
		// session selected. The update runs on the shared sqlca transaction and is not committed
		// here.
		PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis,
					 new DBStatement(new string[] { "update \"InventoryAdjustment\"\r\n" +
													"   set \"QBLoaded\" ='S'\r\n" +
													"   where \"QBLoaded\" ='M' " }, (IPBValue[])null),
					 (IPBValue[])null, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);

		// gf_checksql decides whether the update succeeded. On failure the transaction is rolled
		// back and the list is not reloaded.
		if (c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)) == new PBBoolean(false))
		{
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			return new PBBoolean(false);
		}


		lRet = (PBLong)(new PBInt(0));

		//retrieve all locations
		ue_set_locations();

		//retrieve by location
		lRet = ue_get_selected_location_id();
		// ue_get_selected_location_id returns an id, 0 for all locations, or -1 when the list is
		// empty. Any value other than a positive id loads every location, so -1 and 0 both end up
		// calling ue_retrieve_by_location(0).
		if (lRet > (PBLong)(new PBInt(0)))
		{
			dw_counting_sessions.ue_retrieve_by_location(lRet);
		}
		else
		{
			dw_counting_sessions.ue_retrieve_by_location((PBLong)(new PBInt(0)));
		}

		cbx_selectall.Checked = new PBBoolean(false);


		// The buttons and the select-all box follow the row count: with at least one row all four
		// are enabled, and with none all four are disabled.
		if (dw_counting_sessions.RowCount() > (PBLong)(new PBInt(0)))
		{
			cbx_selectall.Enabled = new PBBoolean(true);
			cb_apply.Enabled = new PBBoolean(true);
			cb_view.Enabled = new PBBoolean(true);
			cb_void.Enabled = new PBBoolean(true);
			// ue_set_enabled is posted rather than called. It therefore runs after this event
			// finishes, and it can disable View and Void again when more than one row is marked.
			PBSession.CurrentSession.PostMethod(this, "ue_set_enabled", new PBArgument[0]);
		}
		else
		{
			cbx_selectall.Enabled = new PBBoolean(false);
			cb_apply.Enabled = new PBBoolean(false);
			cb_view.Enabled = new PBBoolean(false);
			cb_void.Enabled = new PBBoolean(false);
		}


		// The select-all box is shown only when a single location is chosen (a positive id). With
		// all locations, or with no location list, it is hidden.
		cbx_selectall.Visible = lRet > (PBLong)(new PBInt(0));

		//checking whether there were transactions after counts created
		if (lRet >= (PBLong)(new PBInt(0)))
		{
			// Checks run for a specific location and for all locations (0), but not when the
			// location list is empty (-1). The result is ignored; the call only warns the user.
			ue_check_transactions(lRet);
		}


		return new PBBoolean(true);
	}

	[PBEvent("ue_apply")]
	public virtual PBBoolean ue_apply()
	{
		//************************************************************************************
		//% 
		//%	Sends data to QuickBooks
		//%
		//%	Arguments:	(none)
		//%	
		//%	Returns:	1 - success
		//%
		//%************************************************************************************

		PBInt nRet = PBInt.DefaultValue;
		// Parameter structure for the preview window, filled below from the current selection.
		c__st_param lstr_param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));

		PBString s_Evaluate = PBString.DefaultValue;
		PBString s_Count = PBString.DefaultValue;
		PBLong l_LocationId = (PBLong)(new PBInt(1));


		if (dw_counting_sessions.RowCount() <= (PBLong)(new PBInt(0)))
			return new PBBoolean(false);

		// AcceptText moves a pending edit of the check column into the buffer, so the Find and
		// evaluate calls below see it.
		dw_counting_sessions.AcceptText();

		if (c__gf_getqbmultilocationmode.gf_getqbmultilocationmode())
		{
			// In multi-location mode, the location of the first marked row becomes the reference,
			// and an evaluate expression counts marked rows at any other location. For example,
			// marked rows at locations 2, 2 and 5 give l_LocationId 2 and a count of 1, so the
			// apply is refused.
			l_LocationId = (PBLong)(dw_counting_sessions.GetItemNumber(dw_counting_sessions.Find(new PBString("inventoryadjustment_qbloaded = 'M'"), (PBLong)(new PBInt(0)), dw_counting_sessions.RowCount()), new PBString("location_locationid")));
			s_Evaluate = new PBString("sum(if(inventoryadjustment_qbloaded = 'M' and location_locationid <> ") + PBSystemFunctions.String(l_LocationId) + new PBString(",1,0) for all)");
			s_Count = dw_counting_sessions.Describe(new PBString("evaluate(\"") + s_Evaluate + new PBString("\",0)"));
			if (PBSystemFunctions.IsNumber(s_Count) && (PBBoolean)(PBSystemFunctions.Long(s_Count) > (PBLong)(new PBInt(0))))
			{
				PBWinFunctions.MessageBox(new PBString("Counting Sessions"), new PBString("Counting Sessions from different Sites cannot be applied together. Please, mark Counting Sessions from the same Site."));
				return new PBBoolean(false);
			}
		}

		// uf_ifsessionsallowed queries the company file. It returns false only for a file in
		// multi-user mode on a product without Enterprise in its name.
		if (uf_ifsessionsallowed() == new PBBoolean(false))
		{
			PBWinFunctions.MessageBox(new PBString("Warning"), new PBString("Switch QuickBooks to single-user mode before applying counting session"));
			return new PBBoolean(false);
		}

		// Counts the marked rows. With two or more, the user must confirm with Yes (MessageBox
		// returns 1); a single marked row is applied without asking.
		s_Evaluate = new PBString("sum(if(inventoryadjustment_qbloaded ='M',1,0) for all)");
		s_Count = dw_counting_sessions.Describe(new PBString("evaluate(\"") + s_Evaluate + new PBString("\",0)"));
		if (PBSystemFunctions.IsNumber(s_Count) && (PBBoolean)(PBSystemFunctions.Long(s_Count) > (PBLong)(new PBInt(1))) && (PBBoolean)
				(PBWinFunctions.MessageBox(new PBString("Warning!"), new PBString("All selected counting sessions will be applied. Would you like to proceed ?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNo)) != new PBInt(1)))
		{
			return new PBBoolean(false);
		}

		// Stops when no row is marked. The count above does not catch this case, because it only
		// asks when the count exceeds 1.
		if (dw_counting_sessions.Find(new PBString("inventoryadjustment_qbloaded = 'M'"), (PBLong)(new PBInt(1)), dw_counting_sessions.RowCount()) < (PBLong)(new PBInt(1)))
		{
			PBWinFunctions.MessageBox(new PBString("Information"),
										 new PBString("There are no selected counting sessions"),
										 new PBIconValue(PBIcon.Information));
			return new PBBoolean(false);
		}

		// Update writes the rows' marks to the database. Any result other than 1 is a failure, and
		// the transaction is rolled back.
		nRet = dw_counting_sessions.Update();
		if (nRet != new PBInt(1))
		{
			PBWinFunctions.MessageBox(new PBString("Error"),
										 new PBString("Failed to mark counting sessions for posting"),
										 new PBIconValue(PBIcon.Error));
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			return new PBBoolean(false);
		}

		// These fields carry different values here than in ue_view: list_id holds the account id,
		// unit the account name, and mode the location name of the current row.
		lstr_param.list_id = ue_get_adjustment_account_id();
		lstr_param.unit = PBSystemFunctions.Trim(st_adjustment_account.Text);
		lstr_param.mode = ue_get_current_location_name();
		// ue_get_current_location_ids must run before is_adjustmentids is read on the next line,
		// because it rebuilds that field from the marked rows.
		lstr_param.location_ids = ue_get_current_location_ids();
		lstr_param.adjustment_ids = is_adjustmentids;
		lstr_param.user_name = ue_get_current_user_name();
		lstr_param.refnumber = ue_get_refnumber();
		// Location list id of the first marked row, or an empty string when no row is marked.
		lstr_param.qb_location_id = ue_get_current_location_qblistid();

		// The marks are committed before the preview opens. The commit or rollback that follows
		// therefore covers only work done on sqlca after this point.
		c__imdesktop.GetCurrentApplication().sqlca.uf_commit();

		// The preview window's result is read from message.DoubleParm on the next line. A value of
		// 100 commits, 0 rolls back without a message, and any other value rolls back and shows an
		// error.
		PBWinFunctions.OpenWithParm<c__w_counting_application_preview>(ref c__imdesktop.GetCurrentApplication().w_counting_application_preview, lstr_param);
		PBDouble l_Return = c__imdesktop.GetCurrentApplication().message.DoubleParm;

		if (l_Return == (PBDouble)(new PBInt(100)))
		{
			c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
		}
		else if (l_Return == (PBDouble)(new PBInt(0)))
		{
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			return new PBBoolean(false);
		}
		else
		{
			PBWinFunctions.MessageBox(new PBString("Error"), new PBString("Failed to post counting sessions to QuickBooks"), new PBIconValue(PBIcon.Error));
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			return new PBBoolean(false);
		}


		// Reloads the list so it reflects the applied sessions. A failed reload makes the whole
		// apply report false, even though the commit has already happened.
		if (ue_retrieve() == new PBBoolean(false))
			return new PBBoolean(false);


		return new PBBoolean(true);
	}


	[PBEvent("ue_view")]
	public virtual PBBoolean ue_view(PBLong al_row)
	{
		//************************************************************************************
		//% 
		//%	Opens preview adjustment window
		//%
		//%	Arguments:	al_row	long	row number
		//%
		//%
		//%	Returns:	1	-success
		//%
		//%************************************************************************************

		PBString s_AdjustmentId = PBString.DefaultValue;
		c__st_param lstr_param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));

		// When the View button is disabled, the call does nothing and still reports success.
		// ue_set_enabled disables that button when more than one row is marked, and this check
		// also covers double-clicks on the list.
		if (cb_view.Enabled == new PBBoolean(false))
			return new PBBoolean(true);

		if (dw_counting_sessions.RowCount() <= (PBLong)(new PBInt(0)))
			return new PBBoolean(false);

		// The row must lie between 1 and RowCount. For example, row 0 or row 6 of a five-row list
		// returns false.
		if ((PBBoolean)((PBBoolean)(al_row <= (PBLong)(new PBInt(0))) | (PBBoolean)(dw_counting_sessions.RowCount() < al_row)))
			return new PBBoolean(false);

		s_AdjustmentId = dw_counting_sessions.GetItemString(al_row, new PBString("listid"));
		if (PBSystemFunctions.IsNull(s_AdjustmentId))
			s_AdjustmentId = new PBString("");

		s_AdjustmentId = PBSystemFunctions.Trim(s_AdjustmentId);

		// A row without a listid is not opened, because the list id is the value passed to the
		// inventory counting window.
		if (s_AdjustmentId == new PBString(""))
			return new PBBoolean(false);

		lstr_param.list_id = s_AdjustmentId;
		// These fields mean something different from ue_apply: here unit holds the account id and
		// mode the account name.
		lstr_param.unit = ue_get_adjustment_account_id();
		lstr_param.mode = PBSystemFunctions.Trim(st_adjustment_account.Text);

		// Called only for its side effect of rebuilding is_adjustmentids; the returned location
		// list is discarded.
		ue_get_current_location_ids();
		lstr_param.adjustment_ids = is_adjustmentids;

		PBWinFunctions.OpenWithParm<c__w_inventory_counting>(ref c__imdesktop.GetCurrentApplication().w_inventory_counting, lstr_param);


		return new PBBoolean(true);
	}

	[PBEvent("ue_void")]
	public virtual PBBoolean ue_void()
	{
		//************************************************************************************
		//% 
		//%	Removes data
		//%
		//%	Arguments:	(none)
		//%
		//%
		//%	Returns:	1	-success
		//%
		//%************************************************************************************

		PBLong l_RowsCounter = (PBLong)(new PBInt(1));
		PBString s_QBLoaded = PBString.DefaultValue;


		// When the Void button is disabled, the call does nothing and reports success.
		if (cb_void.Enabled == new PBBoolean(false))
			return new PBBoolean(true);

		if (dw_counting_sessions.RowCount() <= (PBLong)(new PBInt(0)))
			return new PBBoolean(false);

		// Yes returns 1; any other answer cancels before any row is touched.
		if (PBWinFunctions.MessageBox(new PBString("Warning"), new PBString("All selected counting sessions will be voided and removed from the system. Do you want to continue?"),
										 new PBIconValue(PBIcon.Warning), new PBButtonValue(PBButton.YesNo)) != new PBInt(1))
		{
			return new PBBoolean(false);
		}

		// Redraw stays off while the rows are rewritten and the list is reloaded, and is turned
		// back on only at the end.
		dw_counting_sessions.SetRedraw(new PBBoolean(false));
		l_RowsCounter = (PBLong)(new PBInt(1));
		// Walks all rows and changes each marked ('M') row to 'V'. Rows that are null, empty or
		// 'S' are left alone.
		while ((PBBoolean)(l_RowsCounter <= dw_counting_sessions.RowCount()))
		{
			s_QBLoaded = dw_counting_sessions.GetItemString(l_RowsCounter, new PBString("inventoryadjustment_qbloaded"));
			if (PBSystemFunctions.IsNull(s_QBLoaded))
				s_QBLoaded = new PBString("");

			s_QBLoaded = PBSystemFunctions.Trim(s_QBLoaded);

			if (!(s_QBLoaded == new PBString("")))
			{
				if (s_QBLoaded == new PBString("M"))
				{
					dw_counting_sessions.SetItem(l_RowsCounter, new PBString("inventoryadjustment_qbloaded"),
												 new PBString("V"));
				}
			}

			l_RowsCounter += (PBLong)1;
		}


		// The 'V' values reach the database only through this Update. Success commits; failure
		// rolls back and shows an error.
		if (dw_counting_sessions.Update() == new PBInt(1))
		{
			c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
		}
		else
		{
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBWinFunctions.MessageBox(new PBString("Error"), new PBString("Failed to void counting sessions"), new PBIconValue(PBIcon.Error));
		}

		// The list is reloaded whether or not the update succeeded.
		ue_retrieve();

		dw_counting_sessions.SetRedraw(new PBBoolean(true));


		return new PBBoolean(true);
	}

	[PBEvent("ue_set_select_all_sts")]
	public virtual PBBoolean ue_set_select_all_sts()
	{
		//************************************************************************************
		//% 
		//%	Checks select all check box status
		//%
		//%	Argments: (none)
		//%	
		//%	Returns:	true	-success
		//%
		//%************************************************************************************

		PBLong l_RowCount = (PBLong)(new PBInt(0));
		PBBoolean b_Checked = new PBBoolean(false);
		PBBoolean b_NoChecked = new PBBoolean(false);


		// AcceptText runs first so the row the user just edited is counted.
		dw_counting_sessions.AcceptText();
		l_RowCount = dw_counting_sessions.RowCount();
		// The box is checked only when some rows are 'M' and none are 'S'. When it is unchecked,
		// it shows its third state for a mix of both. For example, rows M, S, M give Checked false
		// and ThirdState true.
		b_Checked = dw_counting_sessions.Find(new PBString("inventoryadjustment_qbloaded = 'M'"), (PBLong)(new PBInt(1)), l_RowCount) > (PBLong)(new PBInt(0));
		b_NoChecked = dw_counting_sessions.Find(new PBString("inventoryadjustment_qbloaded = 'S'"), (PBLong)(new PBInt(1)), l_RowCount) > (PBLong)(new PBInt(0));
		cbx_selectall.Checked = (PBBoolean)(b_Checked & !b_NoChecked);

		if (!cbx_selectall.Checked)
		{
			cbx_selectall.ThirdState = (PBBoolean)(b_Checked & b_NoChecked);
		}


		return new PBBoolean(true);
	}

	[PBEvent("ue_set_functionality")]
	public virtual PBBoolean ue_set_functionality()
	{
		//************************************************************************************
		//% 
		//%	Sets functional abilities depending to Tortenia edition
		//%
		//%	Arguments:	(none)
		//%
		//%	Returns:	true	-success
		//%
		//%************************************************************************************

		if (c__imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("SL"))
		{
			// An edition equal to "SL" uses d_counting_sessions_list. Every other value uses the
			// mobile variant and shows the location picker.
			dw_counting_sessions.DataObject = new PBString("d_counting_sessions_list");
		}
		else
		{
			dw_counting_sessions.DataObject = new PBString("d_counting_sessions_list_mobile");
		}

		if (c__imdesktop.GetCurrentApplication().gs_torteniaversion != new PBString("SL"))
		{
			st_location.Visible = new PBBoolean(true);
			ddlb_location.Visible = new PBBoolean(true);
		}

		// Assigning DataObject drops the DataWindow's transaction, so SetTransObject must follow
		// that assignment before any retrieve.
		dw_counting_sessions.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);

		// Without approval, the list and its buttons are disabled and the location picker is
		// hidden again, overriding the edition choice above.
		if (ib_manager_approval == new PBBoolean(false))
		{
			cb_apply.Enabled = new PBBoolean(false);
			cb_view.Enabled = new PBBoolean(false);
			cb_void.Enabled = new PBBoolean(false);

			st_location.Visible = new PBBoolean(false);
			ddlb_location.Visible = new PBBoolean(false);
			dw_counting_sessions.Enabled = new PBBoolean(false);
		}



		return new PBBoolean(true);
	}

	[PBEvent("ue_set_locations")]
	public virtual PBBoolean ue_set_locations()
	{
		//************************************************************************************
		//% 
		//%	Sets of locations
		//%
		//%	Arguments:	(none)
		//%
		//%
		//%	Returns:	false	-fail
		//%				true	-success
		//%
		//%************************************************************************************

		PBLong l_Loop = PBLong.DefaultValue;
		PBLong lIndex = PBLong.DefaultValue;
		PBLong l_Selected = PBLong.DefaultValue;
		PBString s_Location = PBString.DefaultValue;


		//retrieve selected location
		l_Selected = ue_get_selected_location_id();

		// The list is emptied even when approval is off, so no earlier locations stay visible.
		ddlb_location.Reset();

		if (ib_manager_approval == new PBBoolean(false))
			return new PBBoolean(false);


		// The data store is created once and reused by later refreshes; destructor releases it.
		if (PBSystemFunctions.IsValid(ids_location) == new PBBoolean(false))
		{
			ids_location = (PBDataStore)CreateInstance(typeof(PBDataStore));
			ids_location.DataObject = new PBString("d_counting_sessions_locations");
			ids_location.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		}

		ids_location.Retrieve();

		// Number of retrieved locations. A negative value is treated as failure.
		lIndex = ids_location.RowCount();

		if (lIndex < (PBLong)(new PBInt(0)))
			return new PBBoolean(false);

		// Unless exactly one location exists, the "All" entry is added and selected as item 1.
		// With zero locations the list holds only "All". For example, three locations give the
		// items All, A, B, C.
		if (lIndex != (PBLong)(new PBInt(1)))
		{
			ddlb_location.AddItem(is_all_locations);
			ddlb_location.SelectItem(new PBInt(1));
		}

		if (lIndex == (PBLong)(new PBInt(0)))
			return new PBBoolean(true);

		//populate ddlb
		l_Loop = (PBLong)(new PBInt(1));

		while ((PBBoolean)(l_Loop <= lIndex))
		{
			s_Location = ids_location.GetItemString(l_Loop, new PBString("location_name"));
			if (PBSystemFunctions.IsNull(s_Location))
				s_Location = new PBString("");

			s_Location = PBSystemFunctions.Trim(s_Location);

			// Blank names are skipped and get no list item.
			if (!(s_Location == new PBString("")))
			{
				ddlb_location.AddItem(s_Location);
			}

			l_Loop += (PBLong)1;
		}


		//retrieve by selected location
		if (!PBSystemFunctions.IsNull(l_Selected))
		{
			lIndex = ids_location.Find(new PBString("location_locationid = ") + PBSystemFunctions.String(l_Selected), (PBLong)(new PBInt(1)), ids_location.RowCount());
			if (lIndex <= (PBLong)(new PBInt(0)))
			{
				ddlb_location.SelectItem(new PBInt(1));
			}
			else
			{
				ddlb_location.Text = ids_location.GetItemString(lIndex, new PBString("location_name"));
			}
		}
		else
		{
			ddlb_location.SelectItem(new PBInt(1));
		}


		return new PBBoolean(true);
	}

	[PBEvent("ue_get_selected_location_id")]
	public virtual PBLong ue_get_selected_location_id()
	{
		//************************************************************************************
		//% 
		//%	Gets selected location
		//%
		//%	Arguments:	(none)
		//%
		//%	
		//%	Returns:	-1	-fail
		//%				 0	-all locations
		//%				id	-success
		//%
		//%************************************************************************************

		PBLong lRowCount = PBLong.DefaultValue;
		PBLong lIndex = (PBLong)(new PBInt(0));

		// An empty list or an empty location store both give -1.
		if (ddlb_location.TotalItems() <= (PBLong)(new PBInt(0)))
			return (PBLong)(new PBInt(-1));


		lRowCount = ids_location.RowCount();
		if (lRowCount <= (PBLong)(new PBInt(0)))
			return (PBLong)(new PBInt(-1));


		// "All" is only recognised when the list has more than one item, which is when the extra
		// entry was added.
		if ((PBBoolean)
				(ddlb_location.TotalItems() > (PBLong)(new PBInt(1)) & ddlb_location.Text == is_all_locations))
		{
			return (PBLong)(new PBInt(0));
		}

		//ALL
		if (lRowCount > (PBLong)(new PBInt(1)))
		{
			lIndex = (PBLong)(new PBInt(1));
		}

		return (PBLong)(ids_location.GetItemNumber(il_selected - lIndex, new PBString("location_locationid")));
	}


	[PBEvent("ue_check_transactions")]
	public virtual PBBoolean ue_check_transactions(PBLong al_location_id)
	{
		//************************************************************************************
		//% 
		//%	Checks whether there were transactions created after count session
		//%
		//%	Arguments:
		//%
		//%	Value		 Type		Description
		//%-------        --------   -----------------------------------
		//%	al_location_id long	Location id
		//%	
		//%	Returns:	1	-success
		//%
		//%************************************************************************************

		PBLong ll_RowsCount = PBLong.DefaultValue;
		PBLong ll_Row = PBLong.DefaultValue;
		PBLong ll_AdjustmentItemId = PBLong.DefaultValue;
		PBLong ll_SQLCounter = PBLong.DefaultValue;
		PBString ls_SQL = PBString.DefaultValue;
		PBString ls_SQL2 = PBString.DefaultValue;
		PBString ls_SQL3 = PBString.DefaultValue;
		PBString ls_SQLWithTime = PBString.DefaultValue;
		PBString ls_SQLWithTime2 = PBString.DefaultValue;
		PBString ls_SQLWithTime3 = PBString.DefaultValue;
		PBString ls_QBMVersion = PBString.DefaultValue;
		PBString ls_RequestMsgSet = PBString.DefaultValue;
		PBString ls_ResponseMsgSet = PBString.DefaultValue;
		PBString ls_Response2MsgSet = PBString.DefaultValue;
		PBString ls_Response3MsgSet = PBString.DefaultValue;
		PBBoolean lb_Ret = new PBBoolean(true);
		PBDataStore lds_counting_data_store = null;
		PBDataStore lds_trans_mod_cm_data_store = null;
		PBDataStore lds_trans_mod_inv_data_store = null;

		PBPointerValue lp_pointer = new PBPointerValue(); 
		PBString s_FileName = new PBString("");

		QBXMLRP2Lib.RequestProcessor2Class cRequestProcessor = null;
		System.Xml.XmlDocument cXMLDoc = null;
		System.Xml.XmlNodeList cXMLNodelist = null;
		System.Xml.XmlNode cXMLNode;

		PBString s_ErrorText = PBString.DefaultValue;
		System.Runtime.InteropServices.COMException cCOMError = null;
		System.Exception cException = null;


		// Checking is off unless it was enabled through ue_set_check_transactions, and an empty
		// list has nothing to check.
		if (ib_check_transactions == new PBBoolean(false))
			return new PBBoolean(false);

		if (dw_counting_sessions.RowCount() <= (PBLong)(new PBInt(0)))
			return new PBBoolean(false);

		//set mouse pointer
		lp_pointer = PBWinFunctions.SetPointer(new PBPointerValue(PBPointer.HourGlass));


		//check modified transactions

		ll_RowsCount = uf_check_trans_modification(al_location_id);
		if (ll_RowsCount < (PBLong)(new PBInt(0)))
		{
			PBWinFunctions.SetPointer(lp_pointer);
			return new PBBoolean(false);
		}

		// Any positive count warns the user and stops, without querying the QuickBooks file.
		if (ll_RowsCount > (PBLong)(new PBInt(0)))
		{
			PBWinFunctions.SetPointer(lp_pointer);
			PBWinFunctions.MessageBox(new PBString("Warning"),
										 new PBString("There were item receipt, invoice or credit memo transactions after inventory counting sessions created.\r\n")
										 + new PBString("Applying these sessions may cause quantity on hand integrity corruption."), new PBIconValue(PBIcon.Warning));

			return new PBBoolean(false);
		}

		// Loads the adjustment items of the sessions at this location. With no rows there is
		// nothing to compare, so the method frees the store and stops.
		lds_counting_data_store = (PBDataStore)CreateInstance(typeof(PBDataStore));
		lds_counting_data_store.DataObject = new PBString("d_inventory_adjustment_items");
		lds_counting_data_store.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		ll_RowsCount = ue_retrieve_by_location(ref lds_counting_data_store, al_location_id);
		if (ll_RowsCount <= (PBLong)(new PBInt(0)))
		{
			PBWinFunctions.SetPointer(lp_pointer);
			((IPBSession)PBSession.CurrentSession).DestroyObject(lds_counting_data_store);
			return new PBBoolean(false);
		}

		// Stores of invoice lines and credit memo lines. They are retrieved later for the same
		// location and matched against transactions deleted in the company file.
		lds_trans_mod_cm_data_store = (PBDataStore)CreateInstance(typeof(PBDataStore));
		lds_trans_mod_cm_data_store.DataObject = new PBString("d_inv_adjustment_vs_delete_creditmemo");
		lds_trans_mod_cm_data_store.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		lds_trans_mod_inv_data_store = (PBDataStore)CreateInstance(typeof(PBDataStore));
		lds_trans_mod_inv_data_store.DataObject = new PBString("d_inv_adjustment_vs_delete_invoice");
		lds_trans_mod_inv_data_store.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);

		PBDWObject dw = lds_counting_data_store.Object;
		// Reads inventoryadjustment_time from the last retrieved row (index ll_RowsCount). This
		// time becomes the start of every date range sent below, so the row order of
		// d_inventory_adjustment_items decides which time is used.
		PBDateTime ld_LastUpdatedTime = (PBDateTime)((PBExtObject)dw)[new PBString("inventoryadjustment_time"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_RowsCount }), PBBoolean.True];

		//modify SQLs
		ls_QBMVersion = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("QBXMLVersion"));
		// An empty configured QBXML version falls back to 7, which gives a header of version
		// "7.0".
		if (c__gf_empty.gf_empty(ls_QBMVersion))
		{
			ls_QBMVersion = new PBString("7");
		}

		//manually created
		ls_SQL = new PBString("<?xml version=\"1.0\" encoding=\"utf-8\" ?>") +
				new PBString("<?qbxml version=\"");
		ls_SQL += ls_QBMVersion;
		ls_SQL += new PBString(".0\"?>") +
				  new PBString("<QBXML>") +
				  new PBString("<QBXMLMsgsRq onError=\"stopOnError\">") +
				  new PBString("<ItemReceiptQueryRq metaData=\"NoMetaData\">") +
				  new PBString("<ModifiedDateRangeFilter>") +
				  new PBString("<FromModifiedDate>") +
				  PBSystemFunctions.String(ld_LastUpdatedTime, new PBString("yyyy-mm-ddThh:mm:ss")) +
				  new PBString("</FromModifiedDate>") +
				  new PBString("<ToModifiedDate>") +
				  PBSystemFunctions.String(PBSystemFunctions.Today(), new PBString("yyyy-mm-dd")) +
				  PBSystemFunctions.String(PBSystemFunctions.Now(), new PBString("Thh:mm:ss")) +
				  new PBString("</ToModifiedDate>") +
				  new PBString("</ModifiedDateRangeFilter>") +
				  new PBString("<IncludeLineItems>true</IncludeLineItems>") +
				  new PBString("</ItemReceiptQueryRq>") +
				  new PBString("</QBXMLMsgsRq>") +
				  new PBString("</QBXML>");

		//delete check
		ls_SQL3 = new PBString("<?xml version=\"1.0\" encoding=\"utf-8\" ?>") +
				 new PBString("<?qbxml version=\"");
		ls_SQL3 += ls_QBMVersion;
		ls_SQL3 += new PBString(".0\"?>") +
				   new PBString("<QBXML>") +
				   new PBString("<QBXMLMsgsRq onError=\"stopOnError\">") +
				   new PBString("<TxnDeletedQueryRq metaData=\"NoMetaData\">") +
				   new PBString("<TxnDelType >CreditMemo</TxnDelType>") +
				   new PBString("<DeletedDateRangeFilter>") +
				   new PBString("<FromDeletedDate>") +
				   PBSystemFunctions.String(ld_LastUpdatedTime, new PBString("yyyy-mm-ddThh:mm:ss")) +
				   new PBString("</FromDeletedDate>") +
				   new PBString("<ToDeletedDate>") +
				   PBSystemFunctions.String(PBSystemFunctions.Today(), new PBString("yyyy-mm-dd")) +
				   PBSystemFunctions.String(PBSystemFunctions.Now(), new PBString("Thh:mm:ss")) +
				   new PBString("</ToDeletedDate>") +
				   new PBString("</DeletedDateRangeFilter>") +
				   new PBString("<IncludeRetElement>TxnID</IncludeRetElement>") +
				   new PBString("</TxnDeletedQueryRq>") +
				   new PBString("</QBXMLMsgsRq>") +
				   new PBString("</QBXML>");

		// The same deleted-transactions request, for invoices.
		ls_SQL2 = new PBString("<?xml version=\"1.0\" encoding=\"utf-8\" ?>") +
				  new PBString("<?qbxml version=\"");
		ls_SQL2 += ls_QBMVersion;
		ls_SQL2 += new PBString(".0\"?>") +
				   new PBString("<QBXML>") +
				   new PBString("<QBXMLMsgsRq onError=\"stopOnError\">") +
				   new PBString("<TxnDeletedQueryRq metaData=\"NoMetaData\">") +
				   new PBString("<TxnDelType >Invoice</TxnDelType>") +
				   new PBString("<DeletedDateRangeFilter>") +
				   new PBString("<FromDeletedDate>") +
				   PBSystemFunctions.String(ld_LastUpdatedTime, new PBString("yyyy-mm-ddThh:mm:ss")) +
				   new PBString("</FromDeletedDate>") +
				   new PBString("<ToDeletedDate>") +
				   PBSystemFunctions.String(PBSystemFunctions.Today(), new PBString("yyyy-mm-dd")) +
				   PBSystemFunctions.String(PBSystemFunctions.Now(), new PBString("Thh:mm:ss")) +
				   new PBString("</ToDeletedDate>") +
				   new PBString("</DeletedDateRangeFilter>") +
				   new PBString("<IncludeRetElement>TxnID</IncludeRetElement>") +
				   new PBString("</TxnDeletedQueryRq>") +
				   new PBString("</QBXMLMsgsRq>") +
				   new PBString("</QBXML>");



		try
		{
			// Opens a local connection under the application's id and name. All three requests
			// share one session, which is ended and closed before any response is parsed.
			cRequestProcessor = new QBXMLRP2Lib.RequestProcessor2Class();
			cRequestProcessor.OpenConnection2((string)c__imdesktop.GetCurrentApplication().cappid, (string)c__imdesktop.GetCurrentApplication().cappname, QBXMLRP2Lib.QBXMLRPConnectionType.localQBD);

			try
			{
				// The company file path comes from the QBFile entry in the Application section of
				// the ini file. If BeginSession rejects it with a COM error, the session is begun
				// again with an empty file name.
				s_FileName = PBWinFunctions.ProfileString(c__imdesktop.GetCurrentApplication().gs_ini_file, new PBString("Application"), new PBString("QBFile"), new PBString(""));
				ls_RequestMsgSet = (PBString)cRequestProcessor.BeginSession((string)s_FileName, QBXMLRP2Lib.QBFileMode.qbFileOpenDoNotCare);
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				ls_RequestMsgSet = (PBString)cRequestProcessor.BeginSession("", QBXMLRP2Lib.QBFileMode.qbFileOpenDoNotCare);
			}

			//manually created
			ls_ResponseMsgSet = (PBString)cRequestProcessor.ProcessRequest((string)ls_RequestMsgSet, (string)ls_SQL);
			//delete
			ls_Response2MsgSet = (PBString)cRequestProcessor.ProcessRequest((string)ls_RequestMsgSet, (string)ls_SQL2);
			ls_Response3MsgSet = (PBString)cRequestProcessor.ProcessRequest((string)ls_RequestMsgSet, (string)ls_SQL3);

			cRequestProcessor.EndSession((string)ls_RequestMsgSet);
			cRequestProcessor.CloseConnection();

			cXMLDoc = new System.Xml.XmlDocument();
			cXMLDoc.LoadXml((string)ls_ResponseMsgSet);
			// Selects every ItemRef of every item receipt line in the response.
			cXMLNodelist = cXMLDoc.SelectNodes("/QBXML/QBXMLMsgsRs/ItemReceiptQueryRs/ItemReceiptRet/ItemLineRet/ItemRef");

			try
			{
				// Compares the text of the first child of each ItemRef with the
				// inventoryadjustmentitem_item value of each adjustment row. The first match frees
				// the three stores, restores the pointer, warns the user and returns false.
				// Null-reference errors from missing nodes end this loop without a message, and
				// the checks go on to deleted invoices.
				for (ll_Row = (PBLong)(new PBInt(0)); (PBBoolean)(ll_Row <= (PBLong)cXMLNodelist.Count - (PBLong)(new PBInt(1))); ll_Row += (PBLong)(new PBInt(1)))
				{
					cXMLNode = cXMLNodelist.Item((int)ll_Row);
					ls_SQLWithTime = (PBString)cXMLNode.ChildNodes[(int)((PBLong)(new PBInt(0)))].InnerText;
					for (ll_SQLCounter = (PBLong)(new PBInt(1)); (PBBoolean)(ll_SQLCounter <= lds_counting_data_store.RowCount()); ll_SQLCounter += (PBLong)(new PBInt(1)))
					{
						if ((PBBoolean)(ls_SQLWithTime == (PBString)((PBExtObject)lds_counting_data_store.Object)[new PBString("inventoryadjustmentitem_item"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_SQLCounter }), PBBoolean.True]))
						{
							((IPBSession)PBSession.CurrentSession).DestroyObject(lds_trans_mod_cm_data_store);
							((IPBSession)PBSession.CurrentSession).DestroyObject(lds_trans_mod_inv_data_store);
							((IPBSession)PBSession.CurrentSession).DestroyObject(lds_counting_data_store);
							PBWinFunctions.SetPointer(lp_pointer);
							PBWinFunctions.MessageBox(new PBString("Warning"), new PBString("There were item receipt, invoice or credit memo transactions after inventory counting sessions created.\r\n")
														 + new PBString("Applying these sessions may cause quantity on hand integrity corruption."), new PBIconValue(PBIcon.Warning));
							return new PBBoolean(false);
						}
					}
				}
			}
			catch (PBNullObjectErrorE)
			{
			}
			catch (System.NullReferenceException)
			{
			}


			// Deleted invoice IDs are matched with Find against invoiceitem_invoice in the invoice
			// store, retrieved for the same location. The matching is skipped when that store has
			// no rows.
			cXMLDoc.LoadXml((string)ls_Response2MsgSet);
			cXMLNodelist = cXMLDoc.SelectNodes("/QBXML/QBXMLMsgsRs/TxnDeletedQueryRs/TxnDeletedRet/TxnID");
			ll_RowsCount = this.ue_retrieve_by_location(ref lds_trans_mod_inv_data_store, al_location_id);
			if (ll_RowsCount > (PBLong)(new PBInt(0)))
			{
				try
				{
					for (ll_Row = (PBLong)(new PBInt(0)); (PBBoolean)(ll_Row <= (PBLong)cXMLNodelist.Count - (PBLong)(new PBInt(1))); ll_Row += (PBLong)(new PBInt(1)))
					{
						cXMLNode = cXMLNodelist.Item((int)ll_Row);
						ls_SQLWithTime2 = (PBString)cXMLNode.ChildNodes[(int)((PBLong)(new PBInt(0)))].InnerText;
						ll_AdjustmentItemId = lds_trans_mod_inv_data_store.Find(new PBString("invoiceitem_invoice = '") + ls_SQLWithTime2 + new PBString("'"), (PBLong)(new PBInt(1)),
																					ll_RowsCount);
						if (ll_AdjustmentItemId > (PBLong)(new PBInt(0)))
						{
							((IPBSession)PBSession.CurrentSession).DestroyObject(lds_trans_mod_cm_data_store);
							((IPBSession)PBSession.CurrentSession).DestroyObject(lds_trans_mod_inv_data_store);
							((IPBSession)PBSession.CurrentSession).DestroyObject(lds_counting_data_store);
							PBWinFunctions.SetPointer(lp_pointer);
							PBWinFunctions.MessageBox(new PBString("Warning"), new PBString("There were item receipt, invoice or credit memo transactions after inventory counting sessions created.\r\n")
														 + new PBString("Applying these sessions may cause quantity on hand integrity corruption."), new PBIconValue(PBIcon.Warning));
							return new PBBoolean(false);
						}
					}
				}
				catch (PBNullObjectErrorE)
				{
				}
				catch (System.NullReferenceException)
				{
				}
			}

			//cr memo
			cXMLDoc.LoadXml((string)ls_Response3MsgSet);
			// The same matching for deleted credit memos, against creditmemoitem_creditmemo.
			cXMLNodelist = cXMLDoc.SelectNodes("/QBXML/QBXMLMsgsRs/TxnDeletedQueryRs/TxnDeletedRet/TxnID");
			ll_RowsCount = ue_retrieve_by_location(ref lds_trans_mod_cm_data_store, al_location_id);
			if (ll_RowsCount > (PBLong)(new PBInt(0)))
			{
				try
				{
					for (ll_Row = (PBLong)(new PBInt(0)); (PBBoolean)(ll_Row <= (PBLong)cXMLNodelist.Count - (PBLong)(new PBInt(1))); ll_Row += (PBLong)(new PBInt(1)))
					{
						cXMLNode = cXMLNodelist.Item((int)ll_Row);
						ls_SQLWithTime3 = (PBString)cXMLNode.ChildNodes[(int)((PBLong)(new PBInt(0)))].InnerText;

						ll_AdjustmentItemId = lds_trans_mod_cm_data_store.Find(new PBString("creditmemoitem_creditmemo = '") + ls_SQLWithTime3 + new PBString("'"), (PBLong)(new PBInt(1)),
																			   ll_RowsCount);
						if (ll_AdjustmentItemId > (PBLong)(new PBInt(0)))
						{
							((IPBSession)PBSession.CurrentSession).DestroyObject(lds_trans_mod_cm_data_store);
							((IPBSession)PBSession.CurrentSession).DestroyObject(lds_trans_mod_inv_data_store);
							((IPBSession)PBSession.CurrentSession).DestroyObject(lds_counting_data_store);
							PBWinFunctions.SetPointer(lp_pointer);
							PBWinFunctions.MessageBox(new PBString("Warning"), new PBString("There were item receipt, invoice or credit memo transactions after inventory counting sessions created.\r\n")
														 + new PBString("Applying these sessions may cause quantity on hand integrity corruption."), new PBIconValue(PBIcon.Warning));
							return new PBBoolean(false);
						}
					}
				}
				catch (PBNullObjectErrorE)
				{
				}
				catch (System.NullReferenceException)
				{
				}
			}
		}
		catch (System.Runtime.InteropServices.COMException e)
		{
			// COM failures are turned into a user message by error code. Each listed code gets its
			// own text, and any other code is shown as a number. lb_Ret becomes false, so the
			// caller sees the check as failed.
			cCOMError = e;
			PBLong lQBResult = (PBLong)cCOMError.ErrorCode;

			if (lQBResult == (PBLong)(new PBULongLong(0x80040408)))
			{
				s_ErrorText = new PBString("Cannot connect to QuickBooks. Please restart QuickBooks, close all dialog boxes showing in the QuickBooks user interface  and open ") +
							  c__imdesktop.GetCurrentApplication().cappname +
							  new PBString(" Settings again. If the problem appears again, please update QuickBooks.");
			}
			else if (lQBResult == (PBLong)(new PBULongLong(0x80040401)))
			{
				s_ErrorText = new PBString("Cannot access to QuickBooks. Please restart QuickBooks, close all dialog boxes showing in the QuickBooks user interface and open ") +
							  c__imdesktop.GetCurrentApplication().cappname +
							  new PBString(" Settings again.");
			}
			else if (lQBResult == (PBLong)(new PBULongLong(0x80040418)))
			{
				s_ErrorText = new PBString("The ") + c__imdesktop.GetCurrentApplication().cappname +
							  new PBString(" system has not been granted to access QuickBooks company file. Only the QuickBooks administrator can grant the system permission to access a QuickBooks company data file.");
			}
			else if (lQBResult == (PBLong)(new PBULongLong(0x8004041A)))
			{
				s_ErrorText = new PBString("The ") + c__imdesktop.GetCurrentApplication().cappname +
							  new PBString(" system has not been granted to access QuickBooks company file. Only the QuickBooks administrator can grant the system permission to access a QuickBooks company data file.");
			}
			else if (lQBResult == (PBLong)(new PBULongLong(0x80040420)))
			{
				s_ErrorText = new PBString("The ") + c__imdesktop.GetCurrentApplication().cappname +
							  new PBString(" system has not been granted to access QuickBooks company file. Only the QuickBooks administrator can grant the system permission to access a QuickBooks company data file.");
			}
			else if (lQBResult == (PBLong)(new PBULongLong(0x8004041D)))
			{
				s_ErrorText = new PBString("The ") + c__imdesktop.GetCurrentApplication().cappname +
							  new PBString(" system is not allowed to log into this QuickBooks company data file automatically. The QuickBooks administrator can grant permission for automatic login through the Integrated Application preferences.");
			}
			else if (lQBResult == (PBLong)(new PBULongLong(0x8004040A)))
			{
				s_ErrorText = new PBString("Opened company file is not configured to be used with the ") +
							  c__imdesktop.GetCurrentApplication().cappname +
							  new PBString(" system.");
			}
			else if (lQBResult == (PBLong)(new PBULongLong(0x80040414)))
			{
				s_ErrorText = new PBString("A modal dialog box is showing in the QuickBooks user interface. ") + c__imdesktop.GetCurrentApplication().cappname +
							  new PBString(" system cannot access QuickBooks until the dialog box is closed.");
			}
			else if (lQBResult == new PBLong(unchecked((int)0x80040423)))
			{
				s_ErrorText = new PBString("The version of QBXML that was requested is not supported or is unknown.");
			}
			else
			{
				s_ErrorText = new PBString("Cannot connect to QuickBooks. ErrorCode = ") + PBSystemFunctions.String(cCOMError.ErrorCode) + new PBString(". Please restart QuickBooks.");
			}
			lb_Ret = new PBBoolean(false);
			PBWinFunctions.MessageBox(new PBString("Warning"), s_ErrorText, new PBIconValue(PBIcon.Warning));
		}
		catch (System.Exception e)
		{
			// Any other failure shows the exception message, stack trace and source, together with
			// the configured company file path.
			cException = e;
			lb_Ret = new PBBoolean(false);
			PBWinFunctions.MessageBox(new PBString("Error"), new PBString("Failed to retrieve information from the QuickBooks company file. Please re-open the QuickBooks company file ")
										 + PBWinFunctions.ProfileString(c__imdesktop.GetCurrentApplication().gs_ini_file, new PBString("Application"), new PBString("QBFile"), new PBString("")) +
										 new PBString("and check there are no opened QuickBooks dialog windows.") +
										 new PBString("\r\n ") + (PBString)cException.Message + new PBString(" ") + (PBString)cException.StackTrace + new PBString(" ") + (PBString)cException.Source,
										 new PBIconValue(PBIcon.Warning));
		}

		((IPBSession)PBSession.CurrentSession).DestroyObject(lds_trans_mod_cm_data_store);
		((IPBSession)PBSession.CurrentSession).DestroyObject(lds_trans_mod_inv_data_store);
		((IPBSession)PBSession.CurrentSession).DestroyObject(lds_counting_data_store);

		// Reached when the checks finish with no match, or after an error has been reported. The
		// three stores have just been released.
		PBWinFunctions.SetPointer(lp_pointer);

		// True only when no match was found and no exception occurred.
		return lb_Ret;
	}


	[PBEvent("ue_retrieve_by_location")]
	public virtual PBLong ue_retrieve_by_location<T0>(ref T0 ads_data_store, PBLong al_location_id) where T0 : PBDataStore
	{
		//************************************************************************************
		//% 
		//%	Retrieves data from PowerBuilder data store by location id
		//%
		//%	Arguments:
		//%
		//%	Value	Type				Description
        //%  -------      ---------         ----------------------------------------
		//%
		//% ads_data_store	PBDataStore	data store
		//% al_location_id	long		location id
		//%
		//%	Returns:	-1	-fail
		//%				 n	-retrieved rows count
		//%
		//%************************************************************************************

		PBString ls_Select = PBString.DefaultValue;
		PBString ls_Return = PBString.DefaultValue;
		PBString ls_Criteria = PBString.DefaultValue;
		PBString ls_Ret = PBString.DefaultValue;
		PBString ls_Criteria_Without_Id = PBString.DefaultValue;
		PBLong ll_Pos = PBLong.DefaultValue;
		PBLong ll_Ret = PBLong.DefaultValue;
		PBLong ll_Int = PBLong.DefaultValue;


		// Returns -1 for an invalid store, a store without a DataWindow object, or a negative id.
		if (PBSystemFunctions.IsValid(ads_data_store) == new PBBoolean(false))
			return (PBLong)(new PBInt(-1));

		if (PBSystemFunctions.IsNull(ads_data_store.DataObject))
			return (PBLong)(new PBInt(-1));

		if (al_location_id < (PBLong)(new PBInt(0)))
			return (PBLong)(new PBInt(-1));

		//retrieve
		if (al_location_id > (PBLong)(new PBInt(0)))
		{
			// A positive id is passed straight to Retrieve in its string form.
			return ads_data_store.Retrieve(PBSystemFunctions.String(al_location_id));
		}

		// For id 0 the SELECT is rewritten for one retrieve: the location filter is replaced with
		// a pattern that matches any location, the store is retrieved, and the original SELECT is
		// put back.
		ls_Criteria = new PBString(".locationid = convert(int, :as_locationid)");
		ls_Criteria_Without_Id = new PBString(".locationid like '%'");

		ls_Select = ads_data_store.Describe(new PBString("DataWindow.Table.Select"));
		if (PBSystemFunctions.IsNull(ls_Select))
			return (PBLong)(new PBInt(-1));

		// Describe returns "!" or "?" when the property cannot be read.
		if ((PBBoolean)(ls_Select == new PBString("!") | ls_Select == new PBString("?")))
			return (PBLong)(new PBInt(-1));

		// Matching is done on a lowercased copy. The rewritten statement is therefore lowercase,
		// while the restore uses the original text.
		ls_Return = PBSystemFunctions.Lower(PBSystemFunctions.Trim(ls_Select));
		ll_Pos = PBSystemFunctions.Pos(ls_Return, ls_Criteria);
		// The filter must be present and must not start the statement. Pos returns 0 when the
		// filter is absent, which also fails this test.
		if (ll_Pos - (PBLong)(new PBInt(1)) <= (PBLong)(new PBInt(0)))
			return (PBLong)(new PBInt(-1));

		// ll_Int is the number of characters after the filter. The filter is 42 characters long,
		// so a 120-character SELECT with the filter at position 60 gives 120 - 42 - 60 + 1 = 19,
		// which are characters 102 to 120.
		ll_Int = PBSystemFunctions.Len(ls_Return) - PBSystemFunctions.Len(ls_Criteria) - ll_Pos + (PBLong)(new PBInt(1));
		if ((PBBoolean)((PBBoolean)(ll_Int < (PBLong)(new PBInt(0))) | (PBBoolean)(PBSystemFunctions.Len(ls_Return) <= ll_Int)))
			return (PBLong)(new PBInt(-1));

		// Keeps the first ll_Pos - 1 characters, inserts the match-all filter, and appends the
		// tail. In the example above that is characters 1 to 59, then the new filter, then the
		// last 19.
		ls_Return = PBSystemFunctions.Mid(ls_Return, (PBLong)(new PBInt(1)), ll_Pos - ((PBLong)(new PBInt(1)))) + ls_Criteria_Without_Id + PBSystemFunctions.Right(ls_Return, ll_Int);
		ls_Return = PBSystemFunctions.Trim(ls_Return);

		// Modify returns an empty string on success. Any other text is an error and stops the
		// method before retrieving.
		ls_Ret = ads_data_store.Modify(new PBString("DataWindow.Table.Select = \"") + ls_Return + new PBString("\""));
		if (ls_Ret != new PBString(""))
			return (PBLong)(new PBInt(-1));

		// The argument is still supplied, although the rewritten SELECT no longer refers to it.
		ll_Ret = ads_data_store.Retrieve(PBSystemFunctions.String(al_location_id));

		// Puts back the original SELECT so later retrievals by a positive id filter again. If this
		// restore fails, the method returns -1 even though rows were retrieved.
		ls_Ret = ads_data_store.Modify(new PBString("DataWindow.Table.Select = \"") + ls_Select + new PBString("\""));
		if (ls_Ret != new PBString(""))
			return (PBLong)(new PBInt(-1));

		return ll_Ret;
	}


	[PBEvent("ue_refresh")]
	public virtual PBBoolean ue_refresh()
	{
		//************************************************************************************
		//% 
		//%	Refreshes counting sessions
		//%
		//%	Arguments: (none)
		//%	
		//%	Returns:	1	-success
		//%
		//%************************************************************************************

		ue_retrieve();

		return new PBBoolean(true);
	}

	[PBEvent("ue_set_check_transactions")]
	public virtual void ue_set_check_transactions(PBBoolean ab_check_transactions)
	{
		//************************************************************************************
		//% 
		//%	Sets check transactions flag
		//%
		//%	Arguments:
		//%
		//%	Value		Type	Description
        //%  -------      ---------   ----------------------------------------
        //%	ab_check_transactions	boolean	Checking transaction flag
		//%
		//%	Returns:	(none)
		//%
		//%************************************************************************************

		if (PBSystemFunctions.IsNull(ab_check_transactions))
			ab_check_transactions = new PBBoolean(false);

		// A null argument was turned into false above, so it switches the checks off. The stored
		// value is read by ue_check_transactions at the next retrieve.
		ib_check_transactions = ab_check_transactions;
	}

	[PBEvent("ue_get_check_transactions")]
	public virtual PBBoolean ue_get_check_transactions()
	{
		//************************************************************************************
		//% 
		//%	Gets checking transaction flag
		//%
		//%	Arguments:	(none)
		//%
		//%	Returns:	Checking transaction flag
		//%
		//%************************************************************************************

		return ib_check_transactions;
	}

	[PBEvent("ue_set_adjustment_account_id")]
	public virtual void ue_set_adjustment_account_id(PBString as_account_id)
	{
		//************************************************************************************
		//% 
		//%	Sets posting account id
		//%
		//%	Arguments:
		//%
		//%	Value		Type	Description
        //%  -------      ---------   ----------------------------------------
        //%	as_account_id	string	adjustment account id
		//%
		//%	Returns:	(none)
		//%
		//%************************************************************************************

		if (PBSystemFunctions.IsNull(as_account_id))
			as_account_id = new PBString("");

		as_account_id = PBSystemFunctions.Trim(as_account_id);
		// A null id becomes an empty string, and surrounding spaces are removed before it is
		// stored.
		is_adjustment_account_id = as_account_id;
	}

	[PBEvent("ue_get_adjustment_account_id")]
	public virtual PBString ue_get_adjustment_account_id()
	{
		//************************************************************************************
		//% 
		//%	Gets posting account id
		//%
		//%	Arguments:	(none)
		//%
		//%	Returns:	Posting account id
		//%
		//%************************************************************************************

		return is_adjustment_account_id;
	}


	[PBEvent("ue_get_current_location_name")]
	public virtual PBString ue_get_current_location_name()
	{
		//************************************************************************************
		//% 
		//%	Gets current location name
		//%
		//%	Arguments:	(none)
		//%
		//%
		//%	Returns:	Current location name
		//%
		//%************************************************************************************

		PBString s_Location = PBString.DefaultValue;
		PBLong l_Row = PBLong.DefaultValue;

		// Uses the DataWindow's current row, not a marked row. With no current row, the default
		// PBString value is returned.
		l_Row = dw_counting_sessions.GetRow();
		if (l_Row > (PBLong)(new PBInt(0)))
		{
			s_Location = dw_counting_sessions.GetItemString(l_Row, new PBString("location_name"));
			if (PBSystemFunctions.IsNull(s_Location))
				s_Location = new PBString("");

			s_Location = PBSystemFunctions.Trim(s_Location);
		}


		return s_Location;
	}

	[PBEvent("ue_get_current_location_id")]
	public virtual PBLong ue_get_current_location_id()
	{
		//************************************************************************************
		//% 
		//%	Gets current location id
		//%
		//%	Arguments:	(none)
		//%
		//%
		//%	Returns:	Current location id
		//%
		//%************************************************************************************

		PBLong l_Id = PBLong.DefaultValue;
		PBLong l_Row = PBLong.DefaultValue;


		// -1 is returned both when there is no current row and when that row's location id is
		// null.
		l_Id = (PBLong)(new PBInt(-1));
		l_Row = dw_counting_sessions.GetRow();

		if (l_Row > (PBLong)(new PBInt(0)))
		{
			l_Id = (PBLong)(dw_counting_sessions.GetItemNumber(l_Row, new PBString("location_locationid")));
			if (PBSystemFunctions.IsNull(l_Id))
				l_Id = (PBLong)(new PBInt(-1));
		}


		return l_Id;
	}

	[PBEvent("ue_get_current_location_ids")]
	public virtual PBString ue_get_current_location_ids()
	{
		//************************************************************************************
		//% 
		//%	Gets current location ids
		//%
		//%	Arguments:	(none)
		//%
		//%
		//%	Returns:	Comma separated location ids
		//%
		//%************************************************************************************

		PBLong l_Row = PBLong.DefaultValue;
		PBLong l_Location = PBLong.DefaultValue;
		PBString s_Location = PBString.DefaultValue;
		PBString s_LocationIdSequence = PBString.DefaultValue;
		PBString s_AdjustmentId = PBString.DefaultValue;


		//id sequence
		s_Location = new PBString("");

		//id sequence with reference marks
		is_adjustmentids = new PBString("( ");
		s_LocationIdSequence = new PBString("");

		// When no row is marked (Find returns 0), the list holds only the current row's listid,
		// for example "( 'X')", and an empty location list is returned.
		if (dw_counting_sessions.Find(new PBString("inventoryadjustment_qbloaded = 'M'"), (PBLong)(new PBInt(1)), dw_counting_sessions.RowCount()) == (PBLong)(new PBInt(0)))
		{
			is_adjustmentids += new PBString("'") + dw_counting_sessions.GetItemString(dw_counting_sessions.GetRow(), new PBString("listid")) +
								new PBString("')");
			return s_Location;
		}


		//get location ids
		l_Row = (PBLong)(new PBInt(1));

		// Collects the distinct location ids of marked rows, in row order. s_LocationIdSequence
		// stores each id wrapped in commas, like ",3,,5,", so a search for ",3," finds 3 but not
		// 13.
		while ((PBBoolean)(l_Row <= dw_counting_sessions.RowCount()))
		{
			PBDWObject dw = dw_counting_sessions.Object;
			if ((PBBoolean)(((PBString)((PBExtObject)dw)[new PBString("inventoryadjustment_qbloaded"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { l_Row }), PBBoolean.True]) == new PBString("M")))
			{
				l_Location = (PBLong)(dw_counting_sessions.GetItemNumber(l_Row, new PBString("location_locationid")));
				if (!PBSystemFunctions.IsNull(l_Location) &&
						(PBBoolean)(PBSystemFunctions.Pos(s_LocationIdSequence, new PBString(",") + PBSystemFunctions.String(l_Location) + new PBString(",")) == (PBLong)(new PBInt(0))))
				{
					if (s_Location != new PBString(""))
						s_Location += new PBString(",");
					s_Location += PBSystemFunctions.String(l_Location);
					s_LocationIdSequence += new PBString(",") + PBSystemFunctions.String(l_Location) + new PBString(",");
				}


				//get adjustment ids
				s_AdjustmentId = dw_counting_sessions.GetItemString(l_Row, new PBString("listid"));
				// Every marked row adds its listid, including rows whose location repeats; null
				// listids are left out.
				if (!PBSystemFunctions.IsNull(s_AdjustmentId))
				{
					is_adjustmentids = is_adjustmentids + new PBString(" '") + s_AdjustmentId + new PBString("',");
				}
			}

			l_Row += (PBLong)1;
		}

		// Drops the trailing comma and closes the bracket. Marked rows X, Y, Z at locations 3, 5,
		// 3 return "3,5" and leave is_adjustmentids as "(  'X', 'Y', 'Z')".
		is_adjustmentids = PBSystemFunctions.Left(is_adjustmentids, PBSystemFunctions.Len(is_adjustmentids) - (PBLong)(new PBInt(1))) + new PBString(")");


		return s_Location;
	}

	[PBEvent("ue_set_enabled")]
	public virtual void ue_set_enabled()
	{
		PBString s_Evaluate = PBString.DefaultValue;
		PBString s_Count = PBString.DefaultValue;

		s_Evaluate = new PBString("sum(if(inventoryadjustment_qbloaded ='M',1,0) for all)");
		s_Count = dw_counting_sessions.Describe(new PBString("evaluate(\"") + s_Evaluate + new PBString("\",0)"));

		// View and Void are enabled first, then disabled again when the evaluate count of marked
		// rows is above 1, for example with two marked rows. Apply is not changed here. The method
		// is posted from retrieval, from the select-all box and from edits of the check column.
		cb_view.Enabled = new PBBoolean(true);
		cb_void.Enabled = new PBBoolean(true);
		if (PBSystemFunctions.IsNumber(s_Count) && (PBBoolean)(PBSystemFunctions.Long(s_Count) > (PBLong)(new PBInt(1))))
		{
			cb_view.Enabled = new PBBoolean(false);
			cb_void.Enabled = new PBBoolean(false);
		}
	}

	[PBEvent("ue_set_location_qbloaded")]
	public virtual void ue_set_location_qbloaded()
	{
	}


	[PBEvent("ue_get_current_user_name")]
	public virtual PBString ue_get_current_user_name()
	{
		//************************************************************************************
		//% 
		//%	Gets current user name
		//%
		//%	Arguments:	(none)
		//%
		//%
		//%	Returns:	Current user name
		//%
		//%************************************************************************************

		PBString s_User = PBString.DefaultValue;
		PBLong l_Row = PBLong.DefaultValue;


		// Taken from the current row. Without a current row, the default PBString value is
		// returned.
		l_Row = dw_counting_sessions.GetRow();
		if (l_Row > (PBLong)(new PBInt(0)))
		{
			s_User = dw_counting_sessions.GetItemString(l_Row, new PBString("systemuser_name"));
		}


		return s_User;
	}

	[PBEvent("ue_get_refnumber")]
	public virtual PBString ue_get_refnumber()
	{
		//************************************************************************************
		//% 
		//%	Gets current refnumber
		//%
		//%	Arguments:	(none)
		//%
		//%
		//%	Returns:	Current refnumber
		//%
		//%************************************************************************************

		PBString s_RefNumber = PBString.DefaultValue;
		PBLong l_Row = PBLong.DefaultValue;


		l_Row = dw_counting_sessions.GetRow();
		if (l_Row > (PBLong)(new PBInt(0)))
		{
			// Reference number of the current row, which ue_apply passes to the preview as
			// refnumber.
			s_RefNumber = dw_counting_sessions.GetItemString(l_Row, new PBString("refnumber"));
		}


		return s_RefNumber;
	}

	[PBEvent("ue_check_location_selected")]
	public virtual void ue_check_location_selected(PBLong al_row)
	{
		//Validate Counting Session Site
		PBString s_Evaluate = PBString.DefaultValue;
		PBString s_Count = PBString.DefaultValue;
		PBLong l_LocationId = (PBLong)(new PBInt(1));

		// Runs only when multi-location mode is off. It is posted from the DataWindow's
		// itemchanged handler when the check column changes.
		if (c__gf_getqbmultilocationmode.gf_getqbmultilocationmode() == new PBBoolean(false))
		{
			// AcceptText makes the edited row's new value count in the evaluate below.
			dw_counting_sessions.AcceptText();
			l_LocationId = (PBLong)(dw_counting_sessions.GetItemNumber(al_row, new PBString("location_locationid")));
			// Counts marked rows at a location other than this row's. If there are any, the edit
			// is undone by setting this row back to 'S', and the user is warned. For example, when
			// the rows at locations 2 and 5 are both marked, the count for the row at 5 is 1.
			s_Evaluate = new PBString("sum(if(inventoryadjustment_qbloaded = 'M' and location_locationid <> ") + PBSystemFunctions.String(l_LocationId) + new PBString(",1,0) for all)");
			s_Count = dw_counting_sessions.Describe(new PBString("evaluate(\"") + s_Evaluate + new PBString("\",0)"));
			if (PBSystemFunctions.IsNumber(s_Count) && (PBBoolean)(PBSystemFunctions.Long(s_Count) > (PBLong)(new PBInt(0))))
			{
				dw_counting_sessions.SetItem(al_row, new PBString("inventoryadjustment_qbloaded"), new PBString("S"));
				dw_counting_sessions.AcceptText();

				PBWinFunctions.MessageBox(new PBString("Counting Sessions"), new PBString("Counting sessions from different sites ")
											 + new PBString("cannot be applied together. Please, mark counting session from the same site"),
											 new PBIconValue(PBIcon.Warning));
			}
		}
	}

	[PBEvent("ue_get_current_location_qblistid")]
	public virtual PBString ue_get_current_location_qblistid()
	{
		PBLong l_Row = PBLong.DefaultValue;

		// Uses the first marked row, and returns an empty string when no row is marked.
		l_Row = dw_counting_sessions.Find(new PBString("inventoryadjustment_qbloaded = 'M'"), (PBLong)(new PBInt(1)), dw_counting_sessions.RowCount());

		if (l_Row > (PBLong)(new PBInt(0)))
		{
			return dw_counting_sessions.GetItemString(l_Row, new PBString("location_qblistid"));
		}

		return new PBString("");
	}


	[PBFunction("uf_check_trans_modification", new string[] { "long" }, PBModifier.NOT_DEFINED, PBFunctionType.Public)]
	public virtual PBLong uf_check_trans_modification(PBLong al_location_id)
	{
		//************************************************************************************
		//% 
		//%	Checks whether there were transactions modified after count session created
		//%
		//%	Arguments:
		//%
		//%	Value		 Type		Description
		//%-------        --------   ----------------------------------------------------
		//%	al_location_id long	Location id
		//%	
		//%	Returns:	-1	-fail
		//%				 n	-count of modified transactions
		//%
		//%************************************************************************************

		PBLong ll_RowsCount = PBLong.DefaultValue;
		IPBValue[] lv_Result = null;

		// Null or negative ids fail with -1 before any query runs.
		if (PBSystemFunctions.IsNull(al_location_id))
			return (PBLong)(new PBInt(-1));

		if (al_location_id < (PBLong)(new PBInt(0)))
			return (PBLong)(new PBInt(-1));

		// For id 0 the query covers every location except location id 1, both for the sessions and
		// for the invoices and credit memos. Otherwise each of the three LocationID tests uses
		// al_location_id.
		if (al_location_id == (PBLong)(new PBInt(0)))
		{
			lv_Result = new IPBValue[] { ll_RowsCount };
			// Counts adjustment items of sessions in state 'S' or 'M' whose inventory item appears
			// on an invoice or credit memo modified after the session's TimeCreated. Each subquery
			// yields '' when no such document exists, and the outer filter keeps a row when either
			// value is non-empty.
			PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis,
						 new DBStatement(new DBStatement(new string[] {
							 "select count (*)\r\n" +
							 "   from (select IsNull ((select first ii.inventoryitem\r\n" +
							 "      from invoiceItem ii,invoice i\r\n" +
							 "      where i.listId = ii.invoice\r\n" +
							 "      and ii.InventoryItem = iai.InventoryItem\r\n" +
							 "      and ia.TimeCreated < i.TimeModified\r\n" +
							 "      and i.LocationID <> 1\r\n" +
							 "      order by i.TimeModified \r\n" +
							 "   ),'')as \"invoice\",  \r\n" +
							 "   IsNull ((select first cmi.inventoryitem\r\n" +
							 "      from CreditMemoItem cmi,CreditMemo cm\r\n" +
							 "      where cm.listId = cmi.creditmemo\r\n" +
							 "      and cmi.InventoryItem = iai.InventoryItem\r\n" +
							 "      and ia.TimeCreated < cm.TimeModified\r\n" +
							 "      and cm.LocationID <> 1\r\n" +
							 "      order by cm.TimeModified \r\n" +
							 "   ),'')as \"creditmemo\"\r\n" +
							 "   from InventoryAdjustmentItem iai,InventoryAdjustment ia\r\n" +
							 "   where ia.ListId = iai.InventoryAdjustment\r\n" +
							 "   and ia.QBLoaded in ('S','M')\r\n" +
							 "  and ia.LocationID <> 1\r\n" +
							 "   and (invoice <>'' or creditmemo <>'')\r\n" +
							 " )I " }, (IPBValue[])null),
							 new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
						 (IPBValue[])null, lv_Result, new PBDataType[] { PBDataType.Long },
						 (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			ll_RowsCount = (PBLong)lv_Result[0];
		}
		else
		{
			lv_Result = new IPBValue[] { ll_RowsCount };
			// The statement text is split where the id goes, and the three values in the array
			// fill the three gaps in order.
			PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis,
						 new DBStatement(new DBStatement(new string[] {
							 "select count (*)\r\n" +
							 "   from (select IsNull ((select first ii.inventoryitem\r\n" +
							 "      from invoiceItem ii,invoice i\r\n" +
							 "      where i.listId = ii.invoice\r\n" +
							 "      and ii.InventoryItem = iai.InventoryItem\r\n" +
							 "      and ia.TimeCreated < i.TimeModified\r\n" +
							 "      and i.LocationID = ",
							 "\r\n" +
							 "      order by i.TimeModified \r\n" +
							 "   ),'')as \"invoice\",  \r\n" +
							 "   IsNull ((select first cmi.inventoryitem\r\n" +
							 "      from CreditMemoItem cmi,CreditMemo cm\r\n" +
							 "      where cm.listId = cmi.creditmemo\r\n" +
							 "      and cmi.InventoryItem = iai.InventoryItem\r\n" +
							 "      and ia.TimeCreated < cm.TimeModified\r\n" +
							 "      and cm.LocationID = ",
							 "\r\n" +
							 "      order by cm.TimeModified \r\n" +
							 "   ),'')as \"creditmemo\"\r\n" +
							 "   from InventoryAdjustmentItem iai,InventoryAdjustment ia\r\n" +
							 "   where ia.ListId = iai.InventoryAdjustment\r\n" +
							 "   and ia.QBLoaded in ('S','M')\r\n" +
							 "   and ia.LocationID = ",
							 "\r\n" +
							 "   and (invoice <>'' or creditmemo <>'')\r\n" +
							 " )I " },
							 new IPBValue[] { al_location_id, al_location_id, al_location_id }),
							 new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
						 new IPBValue[] { al_location_id, al_location_id, al_location_id }, lv_Result, new PBDataType[] { PBDataType.Long },
						 (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			ll_RowsCount = (PBLong)lv_Result[0];
		}

		// Any nonzero SQLCode shows the database error text and returns -1, and
		// ue_check_transactions then stops without a further message.
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0)))
		{
			PBWinFunctions.MessageBox(new PBString("SQL error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			return (PBLong)(new PBInt(-1));
		}


		return ll_RowsCount;
	}


	[PBFunction("uf_ifsessionsallowed", new string[] { }, PBModifier.NOT_DEFINED, PBFunctionType.Public)]
	public virtual PBBoolean uf_ifsessionsallowed()
	{
		//************************************************************
		// Checks whether multiuser mode enabled
		//
		// Return:
		//	True
		//	False
		//
		//************************************************************
		PBBoolean b_AllowSession = new PBBoolean(false);
		PBBoolean b_EnterpriseFlag = new PBBoolean(false);
		PBString s_QBRequestRule = new PBString("");
		PBString s_QBFileMode = new PBString("");
		PBString s_QBProductName = new PBString("");

		// The request is a HostQuery, built with the configured QBXML version, or 7 when none is
		// set.
		PBString s_RequestMsgSet = new PBString("<?xml version=\"1.0\" encoding=\"utf-8\"?>") +
								   new PBString("<?qbxml version=\"");
		PBString ls_QBMVersion = new PBString("");
		PBString ls_RequestMsgSet = new PBString("");

		QBXMLRP2Lib.RequestProcessor2Class cRequestProcessor = null;
		PBString ls_ResponseMsgSet = PBString.DefaultValue;
		System.Xml.XmlDocument cXMLDoc = null;
		System.Exception cException = null;


		ls_QBMVersion = PBSystemFunctions.Trim(c__gf_getconfigvalue.gf_getconfigvalue(new PBString("QBXMLVersion")));
		if (c__gf_empty.gf_empty(ls_QBMVersion))
		{
			ls_QBMVersion = new PBString("7");
		}

		s_RequestMsgSet += ls_QBMVersion;
		s_RequestMsgSet += new PBString(".0\"?>") +
						   new PBString("<QBXML>") +
						   new PBString("<QBXMLMsgsRq onError=\"stopOnError\">") +
						   new PBString("<HostQueryRq>") +
						   new PBString("</HostQueryRq>") +
						   new PBString("</QBXMLMsgsRq>") +
						   new PBString("</QBXML>");


		try
		{
			cRequestProcessor = new QBXMLRP2Lib.RequestProcessor2Class();
			cRequestProcessor.OpenConnection2((string)c__imdesktop.GetCurrentApplication().cappid, (string)c__imdesktop.GetCurrentApplication().cappname, QBXMLRP2Lib.QBXMLRPConnectionType.localQBD);
			s_QBRequestRule = PBWinFunctions.ProfileString(c__imdesktop.GetCurrentApplication().gs_ini_file, new PBString("Application"), new PBString("QBFile"), new PBString(""));


			try
			{
				// The same fallback as in ue_check_transactions: a COM error on the configured
				// path leads to a retry with an empty file name.
				ls_RequestMsgSet = (PBString)cRequestProcessor.BeginSession((string)s_QBRequestRule, QBXMLRP2Lib.QBFileMode.qbFileOpenDoNotCare);
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				ls_RequestMsgSet = (PBString)cRequestProcessor.BeginSession("", QBXMLRP2Lib.QBFileMode.qbFileOpenDoNotCare);
			}


			ls_ResponseMsgSet = (PBString)cRequestProcessor.ProcessRequest((string)ls_RequestMsgSet, (string)s_RequestMsgSet);
			cRequestProcessor.EndSession((string)ls_RequestMsgSet);
			cRequestProcessor.CloseConnection();

			cXMLDoc = new System.Xml.XmlDocument();
			cXMLDoc.LoadXml((string)ls_ResponseMsgSet);

			//retrieve information about file mode
			try
			{
				// Missing nodes raise null-reference errors, which are caught and treated as empty
				// text.
				s_QBFileMode = (PBString)cXMLDoc.SelectSingleNode("/QBXML/QBXMLMsgsRs/HostQueryRs/HostRet/QBFileMode").InnerText;
			}
			catch (PBNullObjectErrorE)
			{
				s_QBFileMode = new PBString("");
			}
			catch (System.NullReferenceException)
			{
				s_QBFileMode = new PBString("");
			}

			// Only the exact text MultiUser counts as multi-user mode.
			if (s_QBFileMode == new PBString("MultiUser"))
			{
				b_AllowSession = new PBBoolean(true);
			}


			//retrieve information about product name
			try
			{
				s_QBProductName = (PBString)cXMLDoc.SelectSingleNode("/QBXML/QBXMLMsgsRs/HostQueryRs/HostRet/ProductName").InnerText;
			}
			catch (PBNullObjectErrorE)
			{
				s_QBProductName = new PBString("");
			}
			catch (System.NullReferenceException)
			{
				s_QBProductName = new PBString("");
			}

			// Any product name containing Enterprise sets the flag.
			if (PBSystemFunctions.Pos(s_QBProductName, new PBString("Enterprise"), (PBLong)(new PBInt(1))) > (PBLong)(new PBInt(0)))
			{
				b_EnterpriseFlag = new PBBoolean(true);
			}
		}
		catch (System.Exception e)
		{
			// On any failure the message is shown and both flags stay false, so the method returns
			// true.
			cException = e;
			PBWinFunctions.MessageBox(new PBString("Error"),
										 new PBString("Failed to retrieve information from the QuickBooks company file. Please re-open the QuickBooks company file ")
										 + PBWinFunctions.ProfileString(c__imdesktop.GetCurrentApplication().gs_ini_file, new PBString("Application"), new PBString("QBFile"), new PBString("")) +
										 new PBString("and check there are no opened QuickBooks dialog windows.") +
										 new PBString("\r\n ") + (PBString)cException.Message + new PBString(" ") + (PBString)cException.StackTrace + new PBString(" ") + (PBString)cException.Source,
										 new PBIconValue(PBIcon.Warning));
		}

		// Returns true unless the file is in multi-user mode on a product without Enterprise in
		// its name. For example, MultiUser with a non-Enterprise product gives false, while the
		// same mode on an Enterprise product, or single-user mode, gives true.
		return (!b_AllowSession | b_EnterpriseFlag);
	}


	[PBEvent("create")]
	public override void create()
	{
		// Creates each child control, owned by this object; destroy releases the same twelve.
		cb_close = (c__uo_counting_sessions.c__cb_close)CreateInstance(this, "c__cb_close");
		ddlb_location = (c__uo_counting_sessions.c__ddlb_location)CreateInstance(this, "c__ddlb_location");
		st_location = (c__uo_counting_sessions.c__st_location)CreateInstance(this, "c__st_location");
		cbx_selectall = (c__uo_counting_sessions.c__cbx_selectall)CreateInstance(this, "c__cbx_selectall");
		st_adjustment_account = (c__uo_counting_sessions.c__st_adjustment_account)CreateInstance(this, "c__st_adjustment_account");
		st_text_account = (c__uo_counting_sessions.c__st_text_account)CreateInstance(this, "c__st_text_account");
		st_managerapproval = (c__uo_counting_sessions.c__st_managerapproval)CreateInstance(this, "c__st_managerapproval");
		cb_refresh = (c__uo_counting_sessions.c__cb_refresh)CreateInstance(this, "c__cb_refresh");
		cb_void = (c__uo_counting_sessions.c__cb_void)CreateInstance(this, "c__cb_void");
		cb_view = (c__uo_counting_sessions.c__cb_view)CreateInstance(this, "c__cb_view");
		cb_apply = (c__uo_counting_sessions.c__cb_apply)CreateInstance(this, "c__cb_apply");
		dw_counting_sessions = (c__uo_counting_sessions.c__dw_counting_sessions)CreateInstance(this, "c__dw_counting_sessions");
		// Registers the twelve children in the Control array, with bounds 1 to 12, in the order
		// they were created.
		Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] { 1, 12 }), new PBDragObject[] { cb_close, ddlb_location, st_location, cbx_selectall, st_adjustment_account, st_text_account, st_managerapproval, cb_refresh, cb_void, cb_view, cb_apply, dw_counting_sessions }));
	}

	[PBEvent("destroy")]
	public override void destroy()
	{
		((IPBSession)PBSession.CurrentSession).DestroyObject(cb_close);
		((IPBSession)PBSession.CurrentSession).DestroyObject(ddlb_location);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_location);
		((IPBSession)PBSession.CurrentSession).DestroyObject(cbx_selectall);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_adjustment_account);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_text_account);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_managerapproval);
		((IPBSession)PBSession.CurrentSession).DestroyObject(cb_refresh);
		((IPBSession)PBSession.CurrentSession).DestroyObject(cb_void);
		((IPBSession)PBSession.CurrentSession).DestroyObject(cb_view);
		((IPBSession)PBSession.CurrentSession).DestroyObject(cb_apply);
		((IPBSession)PBSession.CurrentSession).DestroyObject(dw_counting_sessions);
	}

	[PBEventToken(PBEventTokens.DestructorDefined)]
	[PBEvent("destructor")]
	public override PBLong destructor()
	{
		// ids_location exists only after ue_set_locations has created it, hence the validity
		// check.
		if (PBSystemFunctions.IsValid(ids_location))
		{
			((IPBSession)PBSession.CurrentSession).DestroyObject(ids_location);
		}


		return new PBLong(0);
	}

	[PBEvent("constructor")]
	[PBEventToken(PBEventTokens.ConstructorDefined)]
	public override PBLong constructor()
	{
		// The location picker starts hidden. ue_set_functionality shows it for editions other than
		// SL and hides it again when approval is not required.
		st_location.Visible = new PBBoolean(false);
		ddlb_location.Visible = new PBBoolean(false);

		return new PBLong(0);
	}
}
