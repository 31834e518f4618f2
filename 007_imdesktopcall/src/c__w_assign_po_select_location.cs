/*
 * Moves a purchase order to a different site, but only when every inventory item on the order has
 * a stock record at the new site. The open event takes the order's ListID from the application
 * message and reads the order's reference number and current site. It then fills the drop-down
 * with the active sites other than the current one, keeping the entries in the same order as the
 * rows of ids_locations. The drop-down stores the chosen index in ii_selected, and OK passes that
 * row's location ID to uf_assign. uf_assign checks each item through uf_check_availability and
 * uf_get_item_name, then updates the order inside one transaction on the application's sqlca. On
 * success the global w_assign_po window, if it is open, is asked to refresh, and this window
 * closes.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBDataStore = Sybase.PowerBuilder.Win.PBDataStore;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

[PBGroup("w_assign_po_select_location", PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
[PBFieldInfoCollection(new object[] { "Width", 1426, typeof(PBInt), "Height", 680, typeof(PBInt), "TitleBar", true, typeof(PBBoolean), "Title", "Assign P.O - Select Site", typeof(PBString), "ControlMenu", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong), "Icon", "AppIcon!", typeof(PBString), "Center", true, typeof(PBBoolean) })]
public partial class c__w_assign_po_select_location : PBWindow
{
	// Closes the window without touching the database; only a successful OK writes anything.
	[PBFieldInfoCollection(new object[] { "X", 855, typeof(PBInt), "Y", 396, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Cancel", typeof(PBString) })]
	public class c__cb_cancel : PBCommandButton
	{
		[PBEventToken(PBEventTokens.GSAll)]
		[PBEvent("clicked")]
		public override PBLong clicked()
		{
			_ = PBLong.DefaultValue;
			// Parent is the window itself, so this closes the whole dialog.
			PBSystemFunctions.Close((PBWindow)Parent);
			return new PBLong(0);
		}

		private void _init()
		{
			X = new PBInt(855);
			Y = new PBInt(396);
			Width = new PBInt(402);
			Height = new PBInt(112);
			TabOrder = new PBInt(20);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			Text = new PBString("Cancel");
			ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cb_cancel()
		{
			_init();
		}
	}

	// OK button; the only path that leads to database writes.
	[PBFieldInfoCollection(new object[] { "X", 119, typeof(PBInt), "Y", 396, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "OK", typeof(PBString) })]
	public class c__cb_ok : PBCommandButton
	{
		[PBEventToken(PBEventTokens.GSAll)]
		[PBEvent("clicked")]
		public override PBLong clicked()
		{
			PBString ls_result = PBString.DefaultValue;
			_ = PBLong.DefaultValue;
			// uf_assign returns one of three results: null after a failure it has already
			// reported, an empty string when the move was committed, or a list of unavailable item
			// names. ii_selected is used as a row of ids_locations, which works because the
			// drop-down is filled in row order and is unsorted.
			ls_result = ((c__w_assign_po_select_location)Parent).uf_assign(((c__w_assign_po_select_location)Parent).is_listid, (PBInt)((PBDataStore)((c__w_assign_po_select_location)Parent).ids_locations).GetItemNumber((PBLong)((c__w_assign_po_select_location)Parent).ii_selected, new PBString("locationid")));
			// A null result means uf_assign already showed its own error, so nothing more happens
			// here and the window stays open for another try.
			if (!Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_result.Value))
			{
				if (ls_result != new PBString(""))
				{
					// Each name in the result starts with a newline, so each unavailable item
					// appears on its own line after the colon. For example, the result
					// "\nBolt\nNut" for site "East" lists Bolt and Nut on separate lines. Focus
					// then returns to the drop-down so a different site can be picked.
					PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot reassign P.O. because following inventory items are not available at the site ") + ((PBDataStore)((c__w_assign_po_select_location)Parent).ids_locations).GetItemString((PBLong)((c__w_assign_po_select_location)Parent).ii_selected, new PBString("name")) + new PBString(":") + ls_result, new PBIconValue(PBIcon.StopSign));
					((PBDragObject)((c__w_assign_po_select_location)Parent).ddlb_location).SetFocus();
				}
				else
				{
					// w_assign_po is a global window that may already be closed, so IsValid is
					// checked before ue_refresh is invoked on it by name at run time.
					if (Sybase.PowerBuilder.PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().w_assign_po))
					{
						PBMethod.InvokeDynamic((PBSessionBase)((PBPowerObject)c__imdesktop.GetCurrentApplication().w_assign_po).Session, c__imdesktop.GetCurrentApplication().w_assign_po, "ue_refresh", new PBArgument[0], 0);
					}

					// The dialog closes whether or not the refresh ran.
					PBSystemFunctions.Close((PBWindow)Parent);
				}
			}

			return new PBLong(0);
		}

		private void _init()
		{
			X = new PBInt(119);
			Y = new PBInt(396);
			Width = new PBInt(402);
			Height = new PBInt(112);
			TabOrder = new PBInt(20);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			Text = new PBString("OK");
			ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cb_ok()
		{
			_init();
		}
	}

	// Drop-down of candidate sites, one entry per filtered row of ids_locations.
	[PBFieldInfoCollection(new object[] { "X", 82, typeof(PBInt), "Y", 208, typeof(PBInt), "Width", 1234, typeof(PBInt), "Height", 400, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Sorted", false, typeof(PBBoolean) })]
	public class c__ddlb_location : PBDropDownListBox
	{
		[PBEventToken(PBEventTokens.GSAll)]
		[PBEvent("selectionchanged")]
		public override PBLong selectionchanged(PBInt index)
		{
			// Stores the 1-based index of the chosen entry in ii_selected, which OK reads as a row
			// number of ids_locations.
			_ = PBLong.DefaultValue;
			((c__w_assign_po_select_location)Parent).ii_selected = index;
			return new PBLong(0);
		}

		private void _init()
		{
			X = new PBInt(82);
			Y = new PBInt(208);
			Width = new PBInt(1234);
			Height = new PBInt(400);
			TabOrder = new PBInt(10);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			// Sorting must stay off. If the entries were reordered, the list index would no longer
			// match the data store row, and OK would assign a different site from the one shown.
			Sorted = new PBBoolean(false);
			BorderStyle = new PBBorderStyleValue(PBBorderStyle.Shadowbox);
			SelectionChangedEvent += new PBM_EventHandler_i(selectionchanged);
			OnInitialUpdate();
		}

		public c__ddlb_location()
		{
			_init();
		}
	}

	// Prompt label; open replaces its <po_no> placeholder text with the order's reference number.
	[PBFieldInfoCollection(new object[] { "X", 73, typeof(PBInt), "Y", 72, typeof(PBInt), "Width", 1239, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Select site to assign the P.O. <po_no> to:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
	public class c__st_text : PBStaticText
	{
		private void _init()
		{
			X = new PBInt(73);
			Y = new PBInt(72);
			Width = new PBInt(1239);
			Height = new PBInt(64);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			Text = new PBString("Select site to assign the P.O. <po_no> to:");
			Alignment = new PBAlignmentValue(PBAlignment.Center);
			FocusRectangle = new PBBoolean(false);
			OnInitialUpdate();
		}

		public c__st_text()
		{
			_init();
		}
	}

	// Child controls, created in create and freed in destroy.
	public c__cb_cancel cb_cancel;

	public c__cb_ok cb_ok;

	public c__ddlb_location ddlb_location;

	public c__st_text st_text;

	// Sites retrieved in open, filtered to the active ones other than the order's current site;
	// stays null if the order lookup in open fails.
	[PBVariable(VariableTypeKind.Instance, "ids_locations", null, "w_assign_po_select_location", null, null, PBModifier.Undefined, "")]
	public PBDataStore ids_locations = null;

	// ListID of the purchase order, taken from the application message in open and passed to
	// uf_assign by OK.
	[PBVariable(VariableTypeKind.Instance, "is_listid", null, "w_assign_po_select_location", null, null, PBModifier.Undefined, "")]
	public PBString is_listid = PBString.DefaultValue;

	// Starts at 1 so the first listed site is preselected and used if the user never changes the
	// selection.
	[PBVariable(VariableTypeKind.Instance, "ii_selected", null, "w_assign_po_select_location", 1, typeof(PBInt), PBModifier.Undefined, "ii_selected = 1")]
	public PBInt ii_selected = new PBInt(1);

	// Checks every item before anything is written. On any failure the change is rolled back and
	// null is returned; otherwise everything is committed together.
	[PBFunction("uf_assign", new string[] { "string", "integer" }, PBModifier.Undefined, PBFunctionType.UserFunction)]
	public virtual PBString uf_assign(PBString as_po_listid, PBInt ai_new_locationid)
	{
		// Starts empty rather than null, so names can be appended and an order whose items are all
		// available ends up with "", meaning success.
		PBString strMsg = new PBString("");
		PBDataStore lds_items = null;
		PBLong ll_row = PBLong.DefaultValue;
		PBBoolean lb_available = PBBoolean.DefaultValue;
		PBString ls_item_name = PBString.DefaultValue;
		lds_items = (PBDataStore)CreateInstance(typeof(PBDataStore));
		// Loads the order's item lines through d_po_item_list, retrieved by the order's ListID.
		lds_items.DataObject = new PBString("d_po_item_list");
		lds_items.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		// Only a negative Retrieve is an error. Zero rows is not, so an order with no items passes
		// the check and goes straight to the update.
		if (lds_items.Retrieve((PBAny)as_po_listid, new PBAny[0]) < 0)
		{
			PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to retrieve items"), new PBIconValue(PBIcon.StopSign));
			strMsg.SetNull();
			return strMsg;
		}

		ll_row = 1;
		for (; ll_row <= lds_items.RowCount(); ll_row += 1)
		{
			lb_available = uf_check_availability(lds_items.GetItemString(ll_row, new PBString("inventoryitem")), ai_new_locationid);
			// A null from uf_check_availability means its query failed. The loop stops at once and
			// returns null, so OK does nothing further.
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(lb_available.Value))
			{
				strMsg.SetNull();
				return strMsg;
			}

			if (!lb_available)
			{
				ls_item_name = uf_get_item_name(lds_items.GetItemString(ll_row, new PBString("inventoryitem")));
				// ls_item_name is already null here, so it is returned as is to abort the whole
				// assignment.
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_item_name.Value))
				{
					return ls_item_name;
				}

				// Each missing item appends a newline and its name, so two missing items A and B
				// give "\nA\nB". The loop keeps going so the user sees every missing item at once.
				strMsg = strMsg + new PBString("\n") + ls_item_name;
			}
		}

		// Only an empty list means every item has a stock record at the new site; otherwise
		// nothing is written and the list is returned.
		if (strMsg == new PBString(""))
		{
			// updateqohfromqb runs with 2 before the location change and with 1 after it, all
			// inside the transaction begun here. Each failure rolls back the whole transaction.
			c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
			c__imdesktop.GetCurrentApplication().sqlca.updateqohfromqb(new PBString("PurchaseOrder"), as_po_listid, new PBLong(2));
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode < 0)
			{
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save P.O."), new PBIconValue(PBIcon.StopSign));
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				strMsg.SetNull();
				return strMsg;
			}

			// Sets LocationID to the new site and stamps the item rows' TimeModified, for the
			// order matching the ListID joined to its items.
			PBSQL.Update(PBSession.CurrentSession.rtthis,
				new DBStatement(new string[3]
				{
					"update \"PurchaseOrder\",\"PurchaseOrderItem\"    Set \"LocationID\" = ",
					",\"PurchaseOrderItem\".\"TimeModified\" = Now ()   Where \"ListID\" = ",
					"    And \"PurchaseOrderItem\".\"PurchaseOrder\" = \"PurchaseOrder\".\"ListID\" "
				}, new IPBValue[2] { ai_new_locationid, as_po_listid }), new IPBValue[2] { ai_new_locationid, as_po_listid }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			// An update that touched no rows is also treated as a failure and rolled back. For
			// example, no order with that ListID would give this result, so a no-op is never
			// committed.
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode < 0 | c__imdesktop.GetCurrentApplication().sqlca.SQLNRows < 1)
			{
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save P.O."), new PBIconValue(PBIcon.StopSign));
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				strMsg.SetNull();
				return strMsg;
			}

			c__imdesktop.GetCurrentApplication().sqlca.updateqohfromqb(new PBString("PurchaseOrder"), as_po_listid, new PBLong(1));
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode < 0)
			{
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save P.O."), new PBIconValue(PBIcon.StopSign));
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				strMsg.SetNull();
				return strMsg;
			}

			// Commits only after all three statements have succeeded.
			c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
		}

		// At this point strMsg is either "" after a commit or the newline-separated list of
		// unavailable items, with nothing written.
		return strMsg;
	}

	// An item counts as available when the select finds a non-null QuantityOnHand for that item
	// and site. The quantity's size is not compared, so a zero quantity still counts as available.
	// Returns null on a database error.
	[PBFunction("uf_check_availability", new string[] { "string", "integer" }, PBModifier.Undefined, PBFunctionType.UserFunction)]
	public virtual PBBoolean uf_check_availability(PBString as_item_listid, PBInt ai_locationid)
	{
		PBDecimal ldc_quantity = new PBDecimal(0m);
		PBBoolean result = PBBoolean.DefaultValue;
		// Starts null; the final test treats a null quantity as unavailable.
		ldc_quantity.SetNull();
		IPBValue[] outputs = new IPBValue[1] { ldc_quantity };
		PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[3]
			{
				"select \"QuantityOnHand\"     from \"Inventory\"    Where \"InventoryItem\" = ",
				"    And \"LocationID\" = ",
				" "
			}, new IPBValue[2] { as_item_listid, ai_locationid }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[2] { as_item_listid, ai_locationid }, outputs, new PBDataType[1] { PBDataType.PBDecimalType }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		ldc_quantity = (PBDecimal)outputs[0];
		// Only -1 is handled as an error. Any other code, such as 100 for no matching row, falls
		// through to the null test.
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == -1)
		{
			PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to check availability"), new PBIconValue(PBIcon.StopSign));
			result.SetNull();
			return result;
		}

		return !Sybase.PowerBuilder.PBSystemFunctions.IsNull(ldc_quantity.Value);
	}

	// Looks up the item's display name in InventoryDetails. Any non-zero SQLCode, including no row
	// found, shows an error and returns null.
	[PBFunction("uf_get_item_name", new string[] { "string" }, PBModifier.Undefined, PBFunctionType.UserFunction)]
	public virtual PBString uf_get_item_name(PBString as_item_listid)
	{
		PBString ls_name = PBString.DefaultValue;
		IPBValue[] outputs = new IPBValue[1] { ls_name };
		PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[2]
			{
				"select \"FullName\"     from \"InventoryDetails\"    Where \"ListID\" = ",
				" "
			}, new IPBValue[1] { as_item_listid }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[1] { as_item_listid }, outputs, new PBDataType[1] { PBDataType.PBStringType }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		ls_name = (PBString)outputs[0];
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)
		{
			PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to get item name"), new PBIconValue(PBIcon.StopSign));
			ls_name.SetNull();
		}

		return ls_name;
	}

	[PBEvent("create")]
	public override void create()
	{
		// Builds the four controls and registers them as the window's control array with bounds 1
		// to 4; destroy frees the same four.
		cb_cancel = (c__cb_cancel)CreateInstance(this, "c__cb_cancel");
		cb_ok = (c__cb_ok)CreateInstance(this, "c__cb_ok");
		ddlb_location = (c__ddlb_location)CreateInstance(this, "c__ddlb_location");
		st_text = (c__st_text)CreateInstance(this, "c__st_text");
		Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[2] { 1, 4 }), new PBDragObject[4] { cb_cancel, cb_ok, ddlb_location, st_text }));
	}

	[PBEvent("destroy")]
	public override void destroy()
	{
		PBSession.CurrentSession.DestroyObject(cb_cancel);
		PBSession.CurrentSession.DestroyObject(cb_ok);
		PBSession.CurrentSession.DestroyObject(ddlb_location);
		PBSession.CurrentSession.DestroyObject(st_text);
	}

	[PBEvent("open")]
	[PBEventToken(PBEventTokens.GSNone | PBEventTokens.GSOpen)]
	public override PBLong open()
	{
		PBString ls_refnumber = PBString.DefaultValue;
		PBString ls_locationid = PBString.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		_ = PBLong.DefaultValue;
		// The order's ListID arrives as the message's string parameter and is kept for uf_assign.
		is_listid = c__imdesktop.GetCurrentApplication().message.StringParm;
		IPBValue[] outputs = new IPBValue[2] { ls_refnumber, ls_locationid };
		// Reads the order's reference number for the prompt and its current site ID for the site
		// filter.
		PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[2]
			{
				"select \"RefNumber\",\"LocationID\"     from \"PurchaseOrder\"    Where \"ListID\" = ",
				" "
			}, new IPBValue[1] { is_listid }), new DBOutputVarInfo[2] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[1] { is_listid }, outputs, new PBDataType[2]
		{
			PBDataType.PBStringType,
			PBDataType.PBStringType
		}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		ls_refnumber = (PBString)outputs[0];
		ls_locationid = (PBString)outputs[1];
		// On failure the window stays open with OK disabled, and the list of sites is never
		// loaded.
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)
		{
			PBSystemFunctions.MessageBox(new PBString("SQL error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			// ids_locations is still null at this point, so OK is disabled to keep the
			// GetItemNumber call from running.
			cb_ok.Enabled = new PBBoolean(false);
			return new PBLong(0);
		}

		// Replaces the label's placeholder text with the actual reference number.
		st_text.Text = new PBString("Select site to assign the P.O. ") + ls_refnumber + new PBString(" to:");
		ids_locations = (PBDataStore)CreateInstance(typeof(PBDataStore));
		ids_locations.DataObject = new PBString("d_location_reservation");
		ids_locations.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		// On failure OK is disabled, so no row lookup runs against an unloaded data store.
		if (ids_locations.Retrieve() < 0)
		{
			PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Fail to retrieve sites"), new PBIconValue(PBIcon.StopSign));
			cb_ok.Enabled = new PBBoolean(false);
			return new PBLong(0);
		}

		// The current site ID is joined into the filter text, e.g. "IsActive = 1 And LocationID <>
		// 3" for site 3, so the order is never offered the site it already has.
		ids_locations.SetFilter(new PBString("IsActive = 1 And LocationID <> ") + ls_locationid);
		ids_locations.Filter();
		// With no other active site, a single "Main" entry is shown, and both the list and OK are
		// disabled, so ii_selected is never looked up in an empty data store.
		if (ids_locations.RowCount() == 0)
		{
			ddlb_location.AddItem(new PBString("Main"));
			ddlb_location.Enabled = new PBBoolean(false);
			cb_ok.Enabled = new PBBoolean(false);
		}
		else
		{
			// Entries are added in row order, so list index N corresponds to data store row N.
			ll_row = 1;
			for (; ll_row <= ids_locations.RowCount(); ll_row += 1)
			{
				ddlb_location.AddItem(ids_locations.GetItemString(ll_row, new PBString("name")));
			}
		}

		// Highlights the entry at ii_selected, 1 by default, so the display matches the row OK
		// will use.
		ddlb_location.SelectItem(ii_selected);
		return new PBLong(0);
	}

	public c__w_assign_po_select_location()
	{
		_init();
	}
}
