/*
 * Event handlers for the details grid inside the transfer editor; they read and write state on the
 * parent object: the item, unit and bin child lists, the transfer type, the read-only flag and the
 * change flag. Choosing an item through ue_set_item fills the row's description, units, conversion
 * ratio, on-order and bin quantities, reloads the bin drop-down and moves focus to the order
 * quantity. For fill transfers, ue_check_transfer_qoh compares an entered quantity with the bin's
 * on-hand quantity minus the sales-order quantity. ue_delete_item removes a top-level line
 * together with its child rows and then posts ue_check_button_status, which enables the
 * availability button once any line has an item and a positive quantity. Clicks and focus changes
 * go through rowfocuschanged first.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using System;
using System.Windows.Forms;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__uo_edit_transfer_qbml : PBUserObject
{
	public partial class c__dw_details : PBDataWindow
	{
		/// <summary>
		/// Returns -1 when any input or stored value it needs is missing or invalid: the row is out
		/// of range, the text is not a number, the parent's unit list or item list is unusable, the
		/// transfer is not a fill, or the row's quantities or units are missing. Returns 0 after
		/// warning that the quantity is short, and 1 when enough is available.
		/// </summary>
		[PBEvent("ue_check_transfer_qoh")]
		public virtual PBInt ue_check_transfer_qoh (PBLong al_row, PBString as_qoh)
	{
		PBString ls_item = new PBString(PBString.DefaultValue);
		PBString ls_baseunit = new PBString(PBString.DefaultValue);
		PBString ls_unit = new PBString(PBString.DefaultValue);
		PBString ls_abbr = new PBString(PBString.DefaultValue);
		PBDecimal ldec_qoh = new PBDecimal(new decimal(0), 4);
		PBDecimal ldec_onorder = new PBDecimal(new decimal(0), 4);
		PBDecimal ldec_enter = new PBDecimal(new decimal(0), 4);
		PBLong row = new PBLong(PBLong.DefaultValue);
		PBLong products = new PBLong(PBLong.DefaultValue);
		// The row must lie between 1 and RowCount, so a row of 0 (no current row) is rejected.
		if (al_row <= (PBLong)new PBInt(0) || RowCount() < al_row) 
		{
			return new PBInt(-1);
		}
		if (PBSystemFunctions.IsNull(as_qoh)) 
		{
			return new PBInt(-1);
		}
		// The text is trimmed before the empty check, so an entry of only spaces counts as empty.
		as_qoh = PBSystemFunctions.Trim(as_qoh);
		if (as_qoh == new PBString("")) 
		{
			return new PBInt(-1);
		}
		if (PBSystemFunctions.IsNumber(as_qoh) == new PBBoolean(false)) 
		{
			return new PBInt(-1);
		}
		if (PBSystemFunctions.IsValid(((c__uo_edit_transfer_qbml)this.Parent).idwc_um) == new PBBoolean(false)) 
		{
			return new PBInt(-1);
		}
		products = ((c__uo_edit_transfer_qbml)this.Parent).idwc_items.RowCount();
		if (products <= (PBLong)new PBInt(0)) 
		{
			return new PBInt(-1);
		}
		// Only fill transfers are checked; every other type returns -1 without a warning.
		if (((c__uo_edit_transfer_qbml)this.Parent).is_type != new PBString("fill")) 
		{
			return new PBInt(-1);
		}
		ldec_enter.AssignFrom(PBSystemFunctions.Dec(as_qoh));
		// LookupDisplay gives the text shown in the drop-down for the item rather than its stored
		// id; this text is used only in the warning.
		ls_item = Describe(new PBString("Evaluate('LookupDisplay(inventoryitem)', ") + PBSystemFunctions.String(al_row) + new PBString(")"));
		ldec_qoh.AssignFrom(GetItemDecimal(al_row, new PBString("bin_qoh"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false)));
		if (PBSystemFunctions.IsNull(ldec_qoh)) 
		{
			return new PBInt(-1);
		}
		ldec_onorder.AssignFrom(GetItemDecimal(al_row, new PBString("quantityonorder"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false)));
		if (PBSystemFunctions.IsNull(ldec_onorder)) 
		{
			return new PBInt(-1);
		}
		ls_baseunit = GetItemString(al_row, new PBString("unitofmeasureset"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
		if (PBSystemFunctions.IsNull(ls_baseunit)) 
		{
			ls_baseunit = new PBString("");}
		ls_baseunit = PBSystemFunctions.Trim(ls_baseunit);
		if (ls_baseunit == new PBString("")) 
		{
			return new PBInt(-1);
		}
		ls_unit = GetItemString(al_row, new PBString("unitofmeasure"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
		if (PBSystemFunctions.IsNull(ls_unit)) 
		{
			ls_unit = new PBString("");}
		ls_unit = PBSystemFunctions.Trim(ls_unit);
		if (ls_unit == new PBString("")) 
		{
			return new PBInt(-1);
		}
		// The abbreviation is found in the parent's unit list by matching both the unit set and
		// the unit id; if nothing matches, the event returns -1.
		row = ((c__uo_edit_transfer_qbml)this.Parent).idwc_um.Find(new PBString("unitofmeasureset = '") + ls_baseunit + new PBString("' and unitofmeasure_listid = '") + ls_unit + new PBString("'"), (PBLong)new PBInt(1), ((c__uo_edit_transfer_qbml)this.Parent).idwc_um.RowCount());
		if (row <= (PBLong)new PBInt(0)) 
		{
			return new PBInt(-1);
		}
		ls_abbr = ((c__uo_edit_transfer_qbml)this.Parent).idwc_um.GetItemString(row, new PBString("unitofmeasure_abbreviation"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
		if (PBSystemFunctions.IsNull(ls_abbr)) 
		{
			ls_abbr = new PBString("");}
		ls_abbr = PBSystemFunctions.Trim(ls_abbr);
		if (ls_abbr == new PBString("")) 
		{
			return new PBInt(-1);
		}
		// A unit abbreviated NONE is shown in the message with no suffix.
		if (ls_abbr == new PBString("NONE")) 
		{
			ls_abbr = new PBString("");}
		ldec_qoh.AssignFrom(ldec_qoh);
		ldec_onorder.AssignFrom(ldec_onorder);
		// Available quantity is on hand minus on order. For example, 10 on hand and 4 on order
		// gives 6 available: entering 7 gives 6 < 7 and shows the warning, while entering 6 passes
		// and returns 1.
		if (ldec_qoh - ldec_onorder < ldec_enter) 
		{
			// After the warning, the row's edit_field is set to orderquantity and focus returns to
			// that column with its text selected, so the user can correct the figure at once.
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("There is not sufficient quantity available to transfer the item ") + ls_item + new PBString(":\n") + new PBString("Quantity on hand ") + PBSystemFunctions.String(ldec_qoh, new PBString("####,##0.00")) + new PBString(" ") + ls_abbr + new PBString("\n") + new PBString("Quantity on Sales Orders ") + PBSystemFunctions.String(ldec_onorder, new PBString("####,##0.00")) + new PBString(" ") + ls_abbr + new PBString("\n") + new PBString("------------------------------------------------\n") + new PBString("Quantity available ") + PBSystemFunctions.String(ldec_qoh - ldec_onorder, new PBString("####,##0.00")) + new PBString(" ") + ls_abbr, new PBIconValue(PBIcon.Exclamation));
			((PBExtObject)this.Object)[new PBString("edit_field"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ GetRow()})] = new PBString("orderquantity");
			SetColumn(new PBString("orderquantity"));
			this.SetFocus();
			SelectText(new PBInt(1), (PBInt)PBSystemFunctions.Len(GetText()));
			return new PBInt(0);
		}
		return new PBInt(1);
	}
		/// <summary>
		/// Deletes the group that holds the current row. A group is a top-level row (empty parent)
		/// plus the child rows that follow it, up to the next top-level row. Afterwards it posts
		/// ue_check_button_status, so the button state is recomputed once this event has finished.
		/// </summary>
		[PBEvent("ue_delete_item")]
		public virtual void ue_delete_item ()
	{
		PBLong ll_row = new PBLong(PBLong.DefaultValue);
		PBLong dcount = new PBLong(PBLong.DefaultValue);
		PBLong j = new PBLong(PBLong.DefaultValue);
		PBLong ocount = new PBLong(PBLong.DefaultValue);
		ll_row = GetRow();
		dcount = ll_row;
		// From a child row, it walks upward to the nearest row whose parent is empty and takes
		// that row as the start of the group.
		if (!c__gf_empty.gf_empty(GetItemString(dcount, new PBString("parent")))) 
		{
			dcount = ll_row;
			for (; dcount >= (PBLong)new PBInt(1); dcount += (PBLong)new PBInt(-1))
			{
				if (c__gf_empty.gf_empty(GetItemString(dcount, new PBString("parent")))) 
				{
					ocount = dcount;
					break;
				}
			}
		}
		else 
		{
			ocount = ll_row;}
		if (ocount < RowCount()) 
		{
			// The next top-level row after the current row ends the group. If there is none, the
			// group runs to the last row, so j becomes RowCount + 1.
			j = Find(new PBString("isnull(parent) or parent = ''"), ll_row + (PBLong)new PBInt(1), RowCount());
			if (j == (PBLong)new PBInt(0)) 
			{
				if (ocount < RowCount()) 
				{
					j = RowCount() + (PBLong)new PBInt(1);
				}
				else 
				{
					DeleteRow(ocount);
				}}
			dcount = j - (PBLong)new PBInt(1);
			// Rows are deleted from the bottom of the group upward so that lower row numbers don't
			// shift during the loop. Example: row 1 is top-level, rows 2 and 3 are its children,
			// row 4 is top-level, and the current row is 3; then ocount is 1, j is 4, and rows 3,
			// 2 and 1 are deleted.
			for (; dcount >= ocount; dcount += (PBLong)new PBInt(-1))
			{
				DeleteRow(dcount);
			}}
		else 
		{
			// The group starts at the last row, so it consists of that single row.
			DeleteRow(ocount);}
		((PBSessionBase)PBSession.CurrentSession).PostMethod(this, "ue_check_button_status", new PBArgument[0]);
	}
		/// <summary>
		/// Fills a details row from the item-list row whose listid matches as_inventoryitem.
		/// Nothing happens when the item list is empty. When the list has rows but none matches,
		/// the row's values stay unchanged, but its child bins are still deleted, focus moves to
		/// orderquantity and the parent is marked as changed.
		/// </summary>
		[PBEvent("ue_set_item")]
		public virtual void ue_set_item (PBLong al_row, PBString as_inventoryitem)
	{
		PBString ls_desc = new PBString(PBString.DefaultValue);
		PBString ls_base = new PBString(PBString.DefaultValue);
		PBString ls_unit = new PBString(PBString.DefaultValue);
		PBLong ll_count = new PBLong(PBLong.DefaultValue);
		PBLong ll_find = new PBLong(PBLong.DefaultValue);
		PBLong ll_filllocationid = new PBLong(PBLong.DefaultValue);
		PBLong ll_recvlocationid = new PBLong(PBLong.DefaultValue);
		PBDecimal ldec_conv = new PBDecimal(new decimal(0), 4);
		PBDecimal ldec_onorder = new PBDecimal(new decimal(0), 4);
		PBString ls_bin = new PBString(PBString.DefaultValue);
		ll_count = ((c__uo_edit_transfer_qbml)this.Parent).idwc_items.RowCount();
		if (ll_count > (PBLong)new PBInt(0)) 
		{
			ll_find = ((c__uo_edit_transfer_qbml)this.Parent).idwc_items.Find(new PBString("listid = '") + as_inventoryitem + new PBString("'"), (PBLong)new PBInt(1), ll_count);
			if (ll_find > (PBLong)new PBInt(0)) 
			{
				((c__uo_edit_transfer_qbml)this.Parent).dw_details.SetItem(al_row, new PBString("inventoryitem"), as_inventoryitem);
				ls_desc = ((c__uo_edit_transfer_qbml)this.Parent).idwc_items.GetItemString(ll_find, new PBString("description"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
				if (PBSystemFunctions.IsNull(ls_desc)) 
				{
					ls_desc = new PBString("");}
				ls_desc = PBSystemFunctions.Trim(ls_desc);
				ls_base = ((c__uo_edit_transfer_qbml)this.Parent).idwc_items.GetItemString(ll_find, new PBString("unitofmeasureset"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
				// An empty unit set is stored as NONE; likewise a null description becomes empty
				// and a null on-order quantity becomes 0.
				if (c__gf_empty.gf_empty(ls_base)) 
				{
					ls_base = new PBString("NONE");}
				ls_base = PBSystemFunctions.Trim(ls_base);
				ldec_onorder.AssignFrom(((c__uo_edit_transfer_qbml)this.Parent).idwc_items.GetItemDecimal(ll_find, new PBString("fill_qty_on_sales_orders"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false)));
				if (PBSystemFunctions.IsNull(ldec_onorder)) 
				{
					ldec_onorder.AssignFrom(new PBDecimal(new decimal(0)));}
				// The base unit and conversion ratio come from the unit set through the sibling
				// events; the ratio is also passed to the bin retrieve below.
				ls_unit = this.ue_get_baseunit_um(ls_base);
				ldec_conv.AssignFrom(this.ue_get_conversion_ratio(ls_base, ls_unit));
				this.SetItem(al_row, new PBString("description"), ls_desc);
				this.SetItem(al_row, new PBString("unitofmeasureset"), ls_base);
				this.SetItem(al_row, new PBString("unitofmeasure"), ls_unit);
				this.SetItem(al_row, new PBString("conversionratio"), ldec_conv);
				this.SetItem(al_row, new PBString("quantityonorder"), ldec_onorder);
				// bin_listid must be set before bin_qoh, because the on-hand lookup reads
				// bin_listid back from this row.
				this.SetItem(al_row, new PBString("bin_listid"), ((c__uo_edit_transfer_qbml)this.Parent).uf_get_bin_max(((c__uo_edit_transfer_qbml)this.Parent).il_location_id_source, as_inventoryitem));
				this.SetItem(al_row, new PBString("bin_qoh"), ((c__uo_edit_transfer_qbml)this.Parent).uf_get_bin_qoh(as_inventoryitem, ((c__uo_edit_transfer_qbml)this.Parent).dw_details.GetItemString(al_row, new PBString("bin_listid"))));
				this.SetItem(al_row, new PBString("inventory_quantityonhand"), ((c__uo_edit_transfer_qbml)this.Parent).idwc_items.GetItemDecimal(ll_find, new PBString("inventory_quantityonhand"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false)));
				IPBValue[] bin_max = new IPBValue[]{(IPBValue)ls_bin};
				// Reads the source location's qblistid into ls_bin through the one-element bin_max
				// output array.
				DBStatement selectStmt = new DBStatement(new DBStatement(new string[]{"select qblistid  from location    where locationid = ", " "}, new IPBValue[]{(IPBValue)((c__uo_edit_transfer_qbml)this.Parent).il_location_id_source}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
				PBSQL.Select(((PBSessionBase)(PBSession.CurrentSession)).rtthis, selectStmt, new IPBValue[]{(IPBValue)((c__uo_edit_transfer_qbml)this.Parent).il_location_id_source}, bin_max, new PBDataType[]{PBDataType.PBString}, c__imdesktop.GetCurrentApplication().sqlca);
				ls_bin = (PBString)bin_max[0];
				// GetChild returns 1 when the bin_listid column has a drop-down child; only then
				// is that child bound to the application transaction and retrieved with the
				// location qblistid, the item and the ratio.
				if (((c__uo_edit_transfer_qbml)this.Parent).dw_details.GetChild<PBDataWindowChild>(new PBString("bin_listid"), ref ((c__uo_edit_transfer_qbml)this.Parent).idwc_bins) == new PBInt(1)) 
				{
					((c__uo_edit_transfer_qbml)this.Parent).idwc_bins.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
					((c__uo_edit_transfer_qbml)this.Parent).idwc_bins.Retrieve(ls_bin, new PBAny[]{as_inventoryitem, ldec_conv});
				}
				ue_filter_um(ls_base);
				// Base-unit on-hand figures need the header's fill and receive locations, so they
				// are set only when the header holds exactly one row.
				if (((c__uo_edit_transfer_qbml)this.Parent).dw_header.RowCount() == (PBLong)new PBInt(1)) 
				{
					ll_filllocationid = (PBLong)((c__uo_edit_transfer_qbml)this.Parent).dw_header.GetItemNumber((PBLong)new PBInt(1), new PBString("filllocationid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
					ll_recvlocationid = (PBLong)((c__uo_edit_transfer_qbml)this.Parent).dw_header.GetItemNumber((PBLong)new PBInt(1), new PBString("recvlocationid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
					this.ue_set_baseunit_qoh(al_row, as_inventoryitem, ll_filllocationid, ll_recvlocationid);
				}
			}
			((c__uo_edit_transfer_qbml)this.Parent).uf_delete_child_bin(al_row);
			// Focus lands on orderquantity with its text selected, so the quantity can be typed
			// straight after choosing the item.
			SetColumn(new PBString("orderquantity"));
			this.SetFocus();
			SelectText(new PBInt(1), (PBInt)PBSystemFunctions.Len(GetText()));
			((c__uo_edit_transfer_qbml)this.Parent).ib_ischanged = new PBBoolean(true);
		}
	}
		/// <summary>
		/// Runs only for fill transfers, which show the availability button. In read-only mode the
		/// button stays visible but disabled; otherwise it is enabled only while some row has an
		/// item and an order quantity above zero.
		/// </summary>
		[PBEvent("ue_check_button_status")]
		public virtual void ue_check_button_status ()
	{
		if (((c__uo_edit_transfer_qbml)this.Parent).is_type != new PBString("fill")) 
		{
			return;
		}
		((c__uo_edit_transfer_qbml)this.Parent).cb_available.Visible = new PBBoolean(true);
		if (((c__uo_edit_transfer_qbml)this.Parent).ib_read_only) 
		{
			((c__uo_edit_transfer_qbml)this.Parent).cb_available.Enabled = new PBBoolean(false);
			return;
		}
		if (((c__uo_edit_transfer_qbml)this.Parent).dw_details.Find(new PBString("not isnull(inventoryitem) and orderquantity > 0.0"), (PBLong)new PBInt(1), ((c__uo_edit_transfer_qbml)this.Parent).dw_details.RowCount()) > (PBLong)new PBInt(0)) 
		{
			((c__uo_edit_transfer_qbml)this.Parent).cb_available.Enabled = new PBBoolean(true);}
		else 
		{
			((c__uo_edit_transfer_qbml)this.Parent).cb_available.Enabled = new PBBoolean(false);}
	}
		/// <summary>
		/// A click on any row first runs rowfocuschanged for that row. A click on b_info then calls
		/// AcceptText, which writes any pending edit to the row before bin_listid is read, and
		/// availability is shown only when the row has a bin.
		/// </summary>
		[PBEvent("clicked"),PBEventToken(PBEventTokens.evt_clicked)]
		public override PBLong clicked (PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
	{
		if (row > (PBLong)new PBInt(0)) 
		{
			this.rowfocuschanged(row);
			if (((PBString)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True]) == new PBString("b_info")) 
			{
				AcceptText();
				if (!PBSystemFunctions.IsNull(GetItemString(row, new PBString("bin_listid")))) 
				{
					this.ue_current_availability(row);
				}
			}
		}
		return new PBLong(0);
	}
		/// <summary>
		/// When there is no valid current row, such as on an empty grid where GetRow returns 0, row
		/// 1 is used, so rowfocuschanged always receives a positive row number.
		/// </summary>
		[PBEventToken(PBEventTokens.evt_getfocus),PBEvent("getfocus")]
		public override PBLong getfocus ()
	{
		PBLong ll_i = new PBLong(PBLong.DefaultValue);
		ll_i = GetRow();
		if (ll_i < (PBLong)new PBInt(1) || ll_i > RowCount()) 
		{
			ll_i = (PBLong)new PBInt(1);
		}
		rowfocuschanged(ll_i);
		return new PBLong(0);
	}
	}
}
