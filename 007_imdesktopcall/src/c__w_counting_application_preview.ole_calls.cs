/*
 * Builds a QuickBooks inventory adjustment request from the selected rows of this counting
 * preview, sends it, and reports whether QuickBooks accepted it. uf_load_to_qb first checks the
 * rows, the configuration and the item counts. It then creates a QBFC12 session manager, fills one
 * InventoryAdjustmentAdd request from dw_header and dw_details, and marks each row as loaded in
 * the database. The request is sent as XML over an IPC remoting endpoint; only if that call raises
 * a RemotingException does it open a direct QuickBooks session and run the request there. The two
 * static helpers wrap late-bound OLE method calls and property-path walks, and every SDK call in
 * the method goes through them. While the upload runs, the window's controls are disabled and the
 * progress control is shown; the finally block restores both.
 */
using System;

using Sybase.PowerBuilder;

using Sybase.PowerBuilder.DB;

using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

	public partial class c__w_counting_application_preview : PBWindow
	{
		/// <summary>
		/// Returns true only when ll_result ends as 0. Each failure inside the outer try shows its
		/// own message and rethrows a PBThrowableE, which the outer catch swallows, so the caller
		/// simply sees false.
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute("uf_load_to_qb", new string[] {}, (PBModifier)0, (PBFunctionType)4)]
		virtual public PBBoolean uf_load_to_qb()
		{
			PBString ls_response = PBString.DefaultValue;
			PBString ls_location_ids = PBString.DefaultValue;
			PBString ls_item_listid = PBString.DefaultValue;
			PBString ls_listid = PBString.DefaultValue;
			PBString ls_qbversion = PBString.DefaultValue;
			PBString ls_lineid = PBString.DefaultValue;
			// Starts at -1 so the method returns false when neither send path assigns a result,
			// for example when a non-remoting exception is swallowed further down.
			PBInt ll_result = new PBInt(-1);
			PBString ls_qbfile = new PBString("");
			PBString ls_ref_number = new PBString("");
			PBString ls_itemsname = new PBString("");
			// Zero with one decimal place. It holds each line's quantity in turn; AssignFrom
			// overwrites it for each line, and gettotalquantityonhand writes it through its ref
			// argument.
			PBDecimal ldec_qty_finish = new PBDecimal(new decimal(0, 0, 0, false, (byte)1));
			PBLong ll_inventoryitems = PBLong.DefaultValue;
			PBLong ll_count_inventoryitem = PBLong.DefaultValue;
			PBLong ll_locationid = PBLong.DefaultValue;
			PBLong ll_count_items = (PBLong)new PBInt(0);
			PBOleObject loo_sessionmanager = null;
			PBOleObject loo_inventoryadjustmentadd = null;
			PBOleObject loo_adjustmentrq = null;
			PBOleObject loo_inventoryadjustmentline = null;
			PBOleObject loo_response = null;
			PBInt ll_rtn = PBInt.DefaultValue;
			PBThrowable lth_t = null;
			PBLong ll_item = PBLong.DefaultValue;
			PBLong ll_previtem = PBLong.DefaultValue;
			PBLong ll_count_lotserial = PBLong.DefaultValue;
			PBBoolean lb_found = PBBoolean.DefaultValue;
			c__uo_datastore lds_itemlots = null;
			PBInt ll_lotitem = new PBInt(0);
			PBString ls_sql = PBString.DefaultValue;
			PBString ls_modify_sequence = PBString.DefaultValue;
			PBLong ll_pos = PBLong.DefaultValue;
			PBLong ll_newpos = PBLong.DefaultValue;
			PBString lstarr_shelfbins = PBString.DefaultValue;
			PBString ls_current_lot_listid = PBString.DefaultValue;
			PBThrowable lth_err1 = null;
			TorteNiaRemotingInterface lws_im = null;
			Galbevex.Visual.CVisualComponents ucs = null;
			PBThrowable lth_err2 = null;
			PBThrowable lth_err3 = null;
			PBThrowable lth_err4 = null;
			PBThrowable lth_err = null;
			// The trimmed value is later passed through Integer() as the version argument to
			// createmsgsetrequest; a blank setting falls back to "7".
			ls_qbversion = PBSystemFunctions.Trim(c__gf_getconfigvalue.gf_getconfigvalue(new PBString("QBXMLVersion")));
			if ((bool)c__gf_empty.gf_empty(ls_qbversion))
			{
				ls_qbversion = new PBString("7");
			}
			ll_count_items = dw_details.RowCount();
			// Find searches rows 1 to the row count; a result of zero or less means no selected
			// row was found, which includes an empty detail list.
			if ((bool)(dw_details.Find(new PBString("selected = 1"), (PBLong)new PBInt(1), ll_count_items) <= (PBLong)new PBInt(0)))
			{
				PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("There are no items selected."), new PBIconValue((PBIcon)2));
				return new PBBoolean(false);
			}
			// Holds the number of selected rows. It stays equal to the row count unless some row
			// has selected = 0.
			ll_inventoryitems = ll_count_items;
			if ((bool)(dw_details.Find(new PBString("selected = 0"), (PBLong)new PBInt(1), dw_details.RowCount()) > (PBLong)new PBInt(0)))
			{
				// Sum(selected) counts the selected rows only while selected holds 0 or 1. With 10
				// rows and 7 selected, the prompt reads "3 of 10 counted items...", and the method
				// goes on only if the first button is chosen.
				ll_inventoryitems = PBSystemFunctions.Long((PBAny)dw_details.Describe(new PBString("Evaluate('Sum(selected)', 0)")));
				if ((bool)(PBSystemFunctions.MessageBox(new PBString("Confirmation"), PBSystemFunctions.String((PBAny)(ll_count_items - ll_inventoryitems)) + new PBString(" of ") + PBSystemFunctions.String((PBAny)ll_count_items) + new PBString(" counted items are not selected as to be applied and will be voided.") + new PBString("Would you like to proceed?"), new PBIconValue((PBIcon)3), new PBButtonValue((PBButton)4)) != new PBInt(1)))
				{
					return new PBBoolean(false);
				}
			}
			// An empty QbFile entry in the Application section of the ini file aborts before any
			// SDK call. The session manager created just above is left unused in that case.
			ls_qbfile = PBSystemFunctions.ProfileString(c__imdesktop.GetCurrentApplication().gs_ini_file, new PBString("Application"), new PBString("QbFile"), new PBString(""));
			// Pushes any pending edit in the header into its buffer so the GetItem reads below see
			// it.
			dw_header.AcceptText();
			loo_sessionmanager = (PBOleObject)CreateInstance(typeof(PBOleObject));
			if ((bool)(ls_qbfile == new PBString("")))
			{
				uo_progressctl.Visible = new PBBoolean(false);
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot find the QuickBooks file"), new PBIconValue((PBIcon)2));
				return new PBBoolean(false);
			}
			ll_count_inventoryitem = (PBLong)new PBInt(0);
			ls_location_ids = PBSystemFunctions.Trim(st_parameters.location_ids);
			ll_count_inventoryitem = c__imdesktop.GetCurrentApplication().sqlca.count_adjustmentitems(ls_location_ids);
			// Fewer adjustment items in the database than selected rows means items were removed
			// after counting. The details are reloaded, by adjustment ids when bins are tracked
			// and by locations otherwise, and the upload is refused.
			if ((bool)(ll_count_inventoryitem < ll_inventoryitems))
			{
				PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("Some items were deleted from the QuickBooks after counting sessions were created.\r\n") + new PBString("Please review items list again"), new PBIconValue((PBIcon)2));
				dw_details.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				if ((bool)ib_qbtrackbinlocations)
				{
					dw_details.ue_retrieve_by_adjustmentids();
				}
				else
				{
					dw_details.ue_retrieve_by_locations();
				}
				uo_progressctl.Visible = new PBBoolean(false);
				return new PBBoolean(false);
			}
			// The range is the row count plus 9. The loop below steps once per row, selected or
			// not, and the send stages add a few more steps, so the bar stays within range.
			uo_progressctl.hpb_progress.SetRange(new PBInt(0), (PBInt)(dw_details.RowCount() + (PBLong)new PBInt(9)));
			uo_progressctl.hpb_progress.OffsetPos(new PBInt(0));
			uo_progressctl.st_status.Text = new PBString("Creating request...");
			uo_progressctl.Visible = new PBBoolean(true);
			// These controls stay disabled for the whole upload; the finally block below
			// re-enables them on every exit from the try.
			dw_details.Enabled = new PBBoolean(false);
			dw_header.Enabled = new PBBoolean(false);
			cb_cancel.Enabled = new PBBoolean(false);
			cb_save.Enabled = new PBBoolean(false);
			try
			{
				try
				{
					// An exception here means the QBFC12 COM class could not be created. It is
					// reported and rethrown, ending the upload with false.
					ll_rtn = loo_sessionmanager.connectToNewObject(new PBString("QBFC12.QBSessionManager"));
				}
				catch (PBThrowableE lth_pbex)
				{
					lth_t = lth_pbex.E;
					PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("QuickBooks SDK was not found."), new PBIconValue((PBIcon)2));
					throw new PBThrowableE(lth_t);
				}
				// A non-zero return code and a null session manager are both treated as a failed
				// connection.
				if ((bool)(ll_rtn != new PBInt(0) | PBSystemFunctions.IsNull((PBAny)(PBPowerObject)(PBOleObject)(object)PBSystemFunctions.PBCheckNull((PBPowerObject)loo_sessionmanager))))
				{
					PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to connect to QuickBooks."), new PBIconValue((PBIcon)1));
					throw new PBThrowableE((PBThrowable)CreateInstance(typeof(PBThrowable)));
				}
				try
				{
					uo_progressctl.st_status.Text = new PBString("Adding adjustment information...");
					uo_progressctl.hpb_progress.StepIt();
					// The request set is built before any QuickBooks connection is opened. That
					// allows the same object to be serialized for the remoting path or passed to
					// DoRequests on the fallback path.
					loo_adjustmentrq = (PBOleObject)(object)(PBPowerObject)uf_ole_invoke((PBExtObject)loo_sessionmanager, "createmsgsetrequest", (PBAny)new PBString("US"), (PBAny)PBSystemFunctions.Integer((PBAny)ls_qbversion), (PBAny)new PBInt(0));
					if ((bool)PBSystemFunctions.IsNull((PBAny)(PBPowerObject)(PBOleObject)(object)PBSystemFunctions.PBCheckNull((PBPowerObject)loo_adjustmentrq)))
					{
						PBSystemFunctions.MessageBox(new PBString("Error!"), new PBString("Failed to create request set"), new PBIconValue((PBIcon)1));
						throw new PBThrowableE((PBThrowable)CreateInstance(typeof(PBThrowable)));
					}
					// Everything appended below goes onto this single InventoryAdjustmentAdd, so
					// each selected item becomes a line of one transaction.
					loo_inventoryadjustmentadd = (PBOleObject)(object)(PBPowerObject)uf_ole_invoke((PBExtObject)loo_adjustmentrq, "appendinventoryadjustmentaddrq");
					uf_ole_invoke(uf_ole_property((PBExtObject)loo_inventoryadjustmentadd, "accountref", "listid"), "setvalue", (PBAny)dw_header.GetItemString((PBLong)new PBInt(1), new PBString("account_listid")));
					uf_ole_invoke(uf_ole_property((PBExtObject)loo_inventoryadjustmentadd, "txndate"), "setvalue", (PBAny)dw_header.GetItemDate((PBLong)new PBInt(1), new PBString("adjustmentdate")));
					// A null or blank reference number is not sent. It changes only the wording of
					// ls_itemsname, which is used in the upload-failure warning.
					ls_ref_number = dw_header.GetItemString((PBLong)new PBInt(1), new PBString("refnumber"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false));
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_ref_number))
					{
						ls_ref_number = new PBString("");
					}
					ls_ref_number = PBSystemFunctions.Trim(ls_ref_number);
					if ((bool)(ls_ref_number != new PBString("")))
					{
						uf_ole_invoke(uf_ole_property((PBExtObject)loo_inventoryadjustmentadd, "refnumber"), "setvalue", (PBAny)ls_ref_number);
						ls_itemsname = new PBString("inventory adjustment #") + ls_ref_number;
					}
					else
					{
						ls_itemsname = new PBString("inventory adjustment with no reference number");
					}
					// The site reference is sent only when ib_isquickbooksmlenabled is set.
					if ((bool)ib_isquickbooksmlenabled)
					{
						uf_ole_invoke(uf_ole_property((PBExtObject)loo_inventoryadjustmentadd, "inventorysiteref", "listid"), "setvalue", (PBAny)dw_header.GetItemString((PBLong)new PBInt(1), new PBString("location_qblistid")));
					}
					// ls_ref_number is reused here to hold the memo, with the same null and blank
					// handling as the reference number.
					ls_ref_number = dw_header.GetItemString((PBLong)new PBInt(1), new PBString("inventoryadjustment_memo"));
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_ref_number))
					{
						ls_ref_number = new PBString("");
					}
					ls_ref_number = PBSystemFunctions.Trim(ls_ref_number);
					if ((bool)(ls_ref_number != new PBString("")))
					{
						uf_ole_invoke(uf_ole_property((PBExtObject)loo_inventoryadjustmentadd, "memo"), "setvalue", (PBAny)ls_ref_number);
					}
					// These entries limit the returned elements to the transaction id, the
					// reference number and the adjustment lines.
					uf_ole_invoke(uf_ole_property((PBExtObject)loo_inventoryadjustmentadd, "includeretelementlist"), "add", (PBAny)new PBString("TxnID"));
					uf_ole_invoke(uf_ole_property((PBExtObject)loo_inventoryadjustmentadd, "includeretelementlist"), "add", (PBAny)new PBString("RefNumber"));
					uf_ole_invoke(uf_ole_property((PBExtObject)loo_inventoryadjustmentadd, "includeretelementlist"), "add", (PBAny)new PBString("InventoryAdjustmentLineRet"));
					uo_progressctl.st_status.Text = new PBString("Adding adjustment items...");
					uo_progressctl.hpb_progress.StepIt();
					// This datastore is used only on the bin-tracking path, to list the locator
					// rows of each item.
					lds_itemlots = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
					lds_itemlots.DataObject = new PBString("d_adjustmentitem_locatorids");
					lds_itemlots.SetTrans((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
					ll_item = (PBLong)new PBInt(1);
					// Walks every row so that the progress bar steps once per row; unselected rows
					// are skipped after the step.
					for (; (bool)(ll_item <= ll_count_items); ll_item += (PBLong)new PBInt(1))
					{
						uo_progressctl.hpb_progress.StepIt();
						if ((bool)(dw_details.GetItemNumber(ll_item, new PBString("selected")) == (PBDouble)new PBInt(0)))
						{
							continue;
						}

						// With bin tracking, each locator row of the item becomes its own
						// adjustment line carrying a quantity difference rather than a new
						// quantity.
						if ((bool)ib_qbtrackbinlocations)
						{
							ls_item_listid = dw_details.GetItemString(ll_item, new PBString("inventorydetails_qblistid"));
							// The original SELECT is kept so that it can be restored after the
							// retrieve. The next row then finds the '' placeholder again.
							ls_modify_sequence = lds_itemlots.GetSQLSelect();
							ls_sql = PBSystemFunctions.Lower(PBSystemFunctions.Trim(ls_modify_sequence));
							ll_pos = PBSystemFunctions.Pos(ls_sql, new PBString("''"));
							ll_newpos = ll_pos + PBSystemFunctions.Len(new PBString("''"));
							// Replaces the first '' in the lowercased SQL with is_list_id minus
							// its first and last characters. For an is_list_id of "#12,34#",
							// Mid(…, 2, 5) gives "12,34", which takes the place of the two quotes.
							ls_sql = PBSystemFunctions.Mid(ls_sql, (PBLong)new PBInt(1), ll_pos - (PBLong)new PBInt(1)) + PBSystemFunctions.Mid(is_list_id, (PBLong)new PBInt(2), PBSystemFunctions.Len(is_list_id) - (PBLong)new PBInt(2)) + PBSystemFunctions.Mid(ls_sql, ll_newpos);
							lds_itemlots.SetSQLSelect(ls_sql);
							lds_itemlots.Retrieve((PBAny)ls_item_listid, new PBAny[0]);
							lds_itemlots.SetSQLSelect(ls_modify_sequence);
							// The filter keeps only the locator rows of this row's item; rows it
							// removes are not counted by RowCount. If no rows remain, no line is
							// added for the item and nothing is marked loaded.
							lds_itemlots.SetFilter(new PBString("inventoryadjustmentitem_inventoryitem = '") + dw_details.GetItemString(ll_item, new PBString("inventorydetails_listid")) + new PBString("'"));
							lds_itemlots.Filter();
							for (ll_lotitem = new PBInt(1); (bool)(ll_lotitem <= (PBInt)lds_itemlots.RowCount()); ll_lotitem += new PBInt(1))
							{
								loo_inventoryadjustmentline = (PBOleObject)(object)(PBPowerObject)uf_ole_invoke(uf_ole_property((PBExtObject)loo_inventoryadjustmentadd, "inventoryadjustmentlineaddlist"), "append");
								uf_ole_invoke(uf_ole_property((PBExtObject)loo_inventoryadjustmentline, "itemref", "listid"), "setvalue", (PBAny)ls_item_listid);
								ll_count_lotserial = (PBLong)new PBInt(0);
								// new_qty is sent as a difference, formatted with at least one
								// integer digit and at most five decimal places.
								ldec_qty_finish.AssignFrom((PBDecimal)lds_itemlots.GetItemNumber((PBLong)ll_lotitem, new PBString("new_qty")));
								uf_ole_invoke(uf_ole_property((PBExtObject)loo_inventoryadjustmentline, "ortypeadjustment", "quantityadjustment", "orquantityadjustment", "quantitydifference"), "setvalue", (PBAny)PBSystemFunctions.String((PBAny)ldec_qty_finish, new PBString("######0.#####")));
								ls_current_lot_listid = lds_itemlots.GetItemString((PBLong)ll_lotitem, new PBString("locatorid"));
								// An embedded SELECT looks up the bin's qblistId for the locator
								// id through sqlca; the one output value is read back into
								// lstarr_shelfbins.
								IPBValue[] argOutputValues3 = new IPBValue[]{ lstarr_shelfbins };
								IntPtr argContext3 = ((PBSessionBase)PBSession.CurrentSession).rtthis;
								string[] argQuery3 = new string[]{"select qblistId  from bin    where listid = ", " "};
								DBStatement argInto3 = new DBStatement(argQuery3, new IPBValue[]{ ls_current_lot_listid });
								DBOutputVarInfo[] sqlsInfo3 = new DBOutputVarInfo[1];
								sqlsInfo3[0] = new DBOutputVarInfo(false);
								DBStatement argStatement3 = new DBStatement(argInto3, sqlsInfo3);
								IPBValue[] argInputValues3 = new IPBValue[]{ ls_current_lot_listid };
								PBDataType[] argDataTypes3 = new PBDataType[]{PBDataType.STRING};
								PBSQL.Select(argContext3, argStatement3, argInputValues3, argOutputValues3, argDataTypes3, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
								lstarr_shelfbins = (PBString)(object)argOutputValues3[0];
								uf_ole_invoke(uf_ole_property((PBExtObject)loo_inventoryadjustmentline, "ortypeadjustment", "quantityadjustment", "inventorysitelocationref", "listid"), "setvalue", (PBAny)lstarr_shelfbins);
								ll_locationid = (PBLong)dw_details.GetItemNumber(ll_item, new PBString("inventoryadjustment_locationid"));
								ls_lineid = lds_itemlots.GetItemString((PBLong)ll_lotitem, new PBString("lineid"));
								// A non-zero count returned through the ref argument is treated as
								// a failed database update. Controls are restored and the message
								// is shown before throwing, and the catch around the fill stage
								// adds its own message.
								c__imdesktop.GetCurrentApplication().sqlca.setqbloadedinventoryadjustment(new PBString("M"), new PBString("Y"), ls_lineid, ll_locationid, ref ll_count_lotserial);
								if ((bool)(ll_count_lotserial != (PBLong)new PBInt(0)))
								{
									dw_details.Enabled = new PBBoolean(true);
									dw_header.Enabled = new PBBoolean(true);
									cb_cancel.Enabled = new PBBoolean(true);
									cb_save.Enabled = new PBBoolean(true);
									uo_progressctl.Visible = new PBBoolean(false);
									PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to set  data in table InventoryAdjustment"), new PBIconValue((PBIcon)1));
									throw new PBThrowableE((PBThrowable)CreateInstance(typeof(PBThrowable)));
								}
							}
						}
						else
						{
							// Without bin tracking, one line per distinct QuickBooks item id
							// carries an absolute new quantity.
							ls_item_listid = dw_details.GetItemString(ll_item, new PBString("inventorydetails_qblistid"));
							ll_locationid = (PBLong)dw_details.GetItemNumber(ll_item, new PBString("inventoryadjustment_locationid"));
							ls_listid = dw_details.GetItemString(ll_item, new PBString("inventorydetails_listid"));
							lb_found = new PBBoolean(false);
							// Rows sharing a QuickBooks item id get one adjustment line only,
							// taken from the first such selected row. Later duplicates are still
							// marked loaded below.
							for (ll_previtem = (PBLong)new PBInt(1); (bool)(ll_previtem <= ll_item - (PBLong)new PBInt(1)); ll_previtem += (PBLong)new PBInt(1))
							{
								if ((bool)(dw_details.GetItemNumber(ll_previtem, new PBString("selected")) == (PBDouble)new PBInt(0)))
								{
									continue;
								}
								if ((bool)(ls_item_listid == dw_details.GetItemString(ll_previtem, new PBString("inventorydetails_qblistid"))))
								{
									lb_found = new PBBoolean(true);
									break;
								}
							}
							if ((bool)!lb_found)
							{
								loo_inventoryadjustmentline = (PBOleObject)(object)(PBPowerObject)uf_ole_invoke(uf_ole_property((PBExtObject)loo_inventoryadjustmentadd, "inventoryadjustmentlineaddlist"), "append");
								uf_ole_invoke(uf_ole_property((PBExtObject)loo_inventoryadjustmentline, "itemref", "listid"), "setvalue", (PBAny)ls_item_listid);
								// The quantity comes from the row's new_qty when
								// ib_isquickbooksmlenabled is set. Otherwise
								// gettotalquantityonhand supplies the item's total, and any
								// non-zero error count aborts the upload.
								if ((bool)ib_isquickbooksmlenabled)
								{
									ldec_qty_finish.AssignFrom((PBDecimal)dw_details.GetItemNumber(ll_item, new PBString("new_qty")));
								}
								else
								{
									ll_count_lotserial = (PBLong)new PBInt(0);
									c__imdesktop.GetCurrentApplication().sqlca.gettotalquantityonhand(ls_listid, ref ll_count_lotserial, ref ldec_qty_finish);
									if ((bool)(ll_count_lotserial != (PBLong)new PBInt(0)))
									{
										dw_details.Enabled = new PBBoolean(true);
										dw_header.Enabled = new PBBoolean(true);
										cb_cancel.Enabled = new PBBoolean(true);
										cb_save.Enabled = new PBBoolean(true);
										uo_progressctl.Visible = new PBBoolean(false);
										PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to get  total quantity of item ") + ls_listid, new PBIconValue((PBIcon)1));
										throw new PBThrowableE((PBThrowable)CreateInstance(typeof(PBThrowable)));
									}
								}
								// Set only for the first row with this item id, so the item's
								// quantity is sent once.
								uf_ole_invoke(uf_ole_property((PBExtObject)loo_inventoryadjustmentline, "ortypeadjustment", "quantityadjustment", "orquantityadjustment", "newquantity"), "setvalue", (PBAny)PBSystemFunctions.String((PBAny)ldec_qty_finish, new PBString("######0.#####")));
							}
							// Called for every selected row, duplicates included, using that row's
							// location id; a non-zero count aborts the upload as in the bin path.
							c__imdesktop.GetCurrentApplication().sqlca.setqbloadedinventoryadjustment(new PBString("M"), new PBString("Y"), ls_lineid, ll_locationid, ref ll_count_lotserial);
							if ((bool)(ll_count_lotserial != (PBLong)new PBInt(0)))
							{
								dw_details.Enabled = new PBBoolean(true);
								dw_header.Enabled = new PBBoolean(true);
								cb_cancel.Enabled = new PBBoolean(true);
								cb_save.Enabled = new PBBoolean(true);
								uo_progressctl.Visible = new PBBoolean(false);
								PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to set  data in table InventoryAdjustment"), new PBIconValue((PBIcon)1));
								throw new PBThrowableE((PBThrowable)CreateInstance(typeof(PBThrowable)));
							}
						}
					}
				}
				catch (PBThrowableE lth_pbex)
				{
					// Any failure while building the request is reported here and rethrown, so
					// nothing is sent.
					lth_err1 = lth_pbex.E;
					PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to fill adjustment request to be sent to QuickBooks."), new PBIconValue((PBIcon)2));
					throw new PBThrowableE(lth_err1);
				}
				try
				{
					lws_im = new TorteNiaRemotingInterface();
					lws_im = (TorteNiaRemotingInterface)Activator.GetObject(lws_im.GetType(), (string)(new PBString("ipc://") + c__imdesktop.GetCurrentApplication().cappname + new PBString("Main/") + c__imdesktop.GetCurrentApplication().cappname));
					// The payload is the literal "UploadInventoryAdjustment" followed directly by
					// the request XML. uf_read_response_xml turns the reply into the result code.
					ls_response = (PBString)lws_im.sendRequestWithResponse((string)(PBString)((PBAny)new PBString("UploadInventoryAdjustment") + uf_ole_invoke((PBExtObject)loo_adjustmentrq, "toxmlstring")));
					ll_result = uf_read_response_xml(ls_response);
				}
				catch (System.Runtime.Remoting.RemotingException)
				{
					ucs = new Galbevex.Visual.CVisualComponents();
					try
					{
						uo_progressctl.st_status.Text = new PBString("Connecting to QuickBooks...");
						uo_progressctl.hpb_progress.StepIt();
						// The direct fallback opens the connection before starting a session on
						// the configured company file; the progress window appears only after both
						// succeed.
						uf_ole_invoke((PBExtObject)loo_sessionmanager, "openconnection2", (PBAny)c__imdesktop.GetCurrentApplication().cappid, (PBAny)c__imdesktop.GetCurrentApplication().cappname, (PBAny)new PBInt(3));
						uf_ole_invoke((PBExtObject)loo_sessionmanager, "beginsession", (PBAny)ls_qbfile, (PBAny)new PBInt(2));
						ucs.showProgressWnd("Uploading inventory adjustment...", 1000, true);
					}
					catch (PBThrowableE lth_pbex)
					{
						lth_err2 = lth_pbex.E;
						ucs.closeProgressWnd();
						PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to connect to QuickBooks."), new PBIconValue((PBIcon)2));
						throw new PBThrowableE(lth_err2);
					}
					try
					{
						uo_progressctl.st_status.Text = new PBString("Executing request...");
						uo_progressctl.hpb_progress.StepIt();
						// DoRequests sends the whole request set. Each failure path in this block
						// closes the progress window before rethrowing.
						loo_response = (PBOleObject)(object)(PBPowerObject)uf_ole_invoke((PBExtObject)loo_sessionmanager, "dorequests", (PBAny)(PBPowerObject)loo_adjustmentrq);
					}
					catch (PBThrowableE lth_pbex)
					{
						lth_err3 = lth_pbex.E;
						ucs.closeProgressWnd();
						PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to apply inventory adjustment to QuickBooks."), new PBIconValue((PBIcon)2));
						throw new PBThrowableE(lth_err3);
					}
					// The set holds one request, so response 0 carries its status message.
					uo_progressctl.st_status.Text = (PBString)((PBExtObject)(object)uf_ole_invoke(uf_ole_property((PBExtObject)loo_response, "responselist"), "getat", (PBAny)new PBInt(0)).Value)[new PBString("statusmessage"), PBBoolean.True];
					uo_progressctl.hpb_progress.StepIt();
					try
					{
						uo_progressctl.st_status.Text = new PBString("Closing connection...");
						uo_progressctl.hpb_progress.StepIt();
						// The session is ended before the connection is closed.
						uf_ole_invoke((PBExtObject)loo_sessionmanager, "endsession");
						uf_ole_invoke((PBExtObject)loo_sessionmanager, "closeconnection");
					}
					catch (PBThrowableE lth_pbex)
					{
						lth_err4 = lth_pbex.E;
						ucs.closeProgressWnd();
						PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to disconnect from QuickBooks."), new PBIconValue((PBIcon)2));
						throw new PBThrowableE(lth_err4);
					}
					ucs.closeProgressWnd();
					// Any status code other than 0 produces the warning below, and the method then
					// falls through to return false.
					ll_result = PBSystemFunctions.Integer(((PBExtObject)(object)uf_ole_invoke(uf_ole_property((PBExtObject)loo_response, "responselist"), "getat", (PBAny)new PBInt(0)).Value)[new PBString("statuscode"), PBBoolean.True]);
					if ((bool)(ll_result != new PBInt(0)))
					{
						PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("Failed to upload ") + ls_itemsname + new PBString(" to QuickBooks.") + new PBString(" Make sure QuickBooks company file is opened in single-user mode and ") + c__imdesktop.GetCurrentApplication().cappname + new PBString(" has permission to connect to company file."), new PBIconValue((PBIcon)2));
					}
				}
				catch (Exception e)
				{
					// do nothing
				}
				// Reached after either send path, and also when a non-remoting exception was
				// swallowed, with ll_result still at -1 in that case.
				c__imdesktop.setforegroundwindow((PBULong)PBSystemFunctions.Handle(this));
				try
				{
					// This return still runs the finally block, which re-enables the controls.
					if ((bool)(ll_result == new PBInt(0)))
					{
						return new PBBoolean(true);
					}
				}
				catch (PBThrowableE lth_pbex)
				{
					lth_err = lth_pbex.E;
					PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to update adjustments in the database."), new PBIconValue((PBIcon)2));
					throw new PBThrowableE(lth_err);
				}
			}
			catch (PBThrowableE)
			{
			}
			finally
			{
				// Runs on success, on swallowed errors and on the false return alike, undoing the
				// disabling done before the upload.
				dw_details.Enabled = new PBBoolean(true);
				dw_header.Enabled = new PBBoolean(true);
				cb_cancel.Enabled = new PBBoolean(true);
				cb_save.Enabled = new PBBoolean(true);
				uo_progressctl.Visible = new PBBoolean(false);
			}
			// Reached when the result code is non-zero or when the outer catch swallowed a
			// PBThrowableE.
			return new PBBoolean(false);
		}

		/// <summary>
		/// Calls a method by name on an OLE object, passing the argument count and the arguments as
		/// one unbounded any array. For example, uf_ole_invoke(x, "add", "TxnID") invokes "add"
		/// with a count of 1.
		/// </summary>
		private static PBAny uf_ole_invoke(PBExtObject aeo_target, string as_method, params PBAny[] aa_args)
		{
			return aeo_target.__invoke_method(new PBString(as_method), new PBUInt((ushort)aa_args.Length), new PBUnboundedAnyArray(aa_args), PBBoolean.True);
		}

		/// <summary>
		/// Follows a chain of property names, reading each name from the current object and casting
		/// its value to PBExtObject. Given "itemref", "listid", it returns the listid element, on
		/// which the caller then invokes setvalue. With no names, it returns the target itself.
		/// </summary>
		private static PBExtObject uf_ole_property(PBExtObject aeo_target, params string[] as_names)
		{
			PBExtObject leo_current = aeo_target;
			foreach (string ls_name in as_names)
			{
				leo_current = (PBExtObject)(object)leo_current[new PBString(ls_name), PBBoolean.False].Value;
			}
			return leo_current;
		}
	}
