/*
 * A PowerBuilder user object for editing a stock transfer, with a header DataWindow, a details
 * grid of item lines and their child bin rows, and command buttons. ue_postopen must run after
 * create() has built the controls: it binds the details grid to the application transaction and
 * lays out its columns. The bin functions use embedded SQL on the same transaction to read on-hand
 * and available quantities. The unit-of-measure functions rescale quantity columns in place, and
 * uf_transfer_available trims each line to its bin's availability, deleting rows as it goes.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using PBDataStore = Sybase.PowerBuilder.Win.PBDataStore;

[PBGroup("uo_edit_transfer_qbml", PBGroupType.UserObject, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
[PBFieldInfoCollection("Width", 3840, typeof(PBInt), "Height", 2264, typeof(PBInt), "BackColor", 67108864, typeof(PBLong), "Text", "none", typeof(PBString), "TabTextColor", 33554432, typeof(PBLong), "PictureMaskColor", 536870912, typeof(PBLong))]
public partial class c__uo_edit_transfer_qbml : PBUserObject
{
	#region Instance variables
	/// <summary>
	/// Child controls are null until create() instantiates them, so every event and function below
	/// depends on create() having run first.
	/// </summary>
	public c__cb_available cb_available;
	public c__cb_delete_bin cb_delete_bin;
	public c__cb_add_bin cb_add_bin;
	public c__dw_header dw_header;
	public c__dw_details dw_details;
	public c__cb_add_line cb_add_line;
	public c__cb_delete_line cb_delete_line;
	public c__cb_save cb_save;
	public c__cb_apply cb_apply;
	public c__cb_print cb_print;
	public c__cb_cancel cb_cancel;
	#endregion
	#region User variables
	[PBVariable(VariableTypeKind.Instance, "ids_transfer_items", null, "uo_edit_transfer_qbml", null, null, PBModifier.None, "")]
	public PBDataStore ids_transfer_items;
	[PBVariable(VariableTypeKind.Instance, "caller", null, "uo_edit_transfer_qbml", null, null, PBModifier.None, "")]
	public PBWindow caller;
	#endregion
	#region Event methods

	//User Event
	[PBEvent("ue_print")]
	public virtual void ue_print()
	{
		((PBPowerObject)this.Parent).TriggerEvent("ue_print");
	}


	// <summary>
	// The event to set up the details grid
	// </summary>
	[PBEvent("ue_postopen")]
	public virtual void ue_postopen()
	{
		PBInt li_replenish_width = new PBInt(0);
		dw_details.DataObject = is_details_dataobject;
		dw_details.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		// GetChild fills idwc_items with the item dropdown; any return other than 1 only shows a
		// message, and setup carries on without it.
		if (dw_details.GetChild<PBDataWindowChild>("inventoryitem", ref idwc_items) != 1)
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Error", "Cannot initialize DropDownListBox for Items", new PBIconValue(PBIcon.StopSign));
		}
		cb_add_bin.Enabled = !ib_read_only;
		cb_delete_bin.Enabled = !ib_read_only;
		// Adding and deleting lines is blocked when the object is read-only and also for the
		// "receive" type, compared in lower case, while bins can still be edited there.
		cb_delete_line.Enabled = !ib_read_only & PBSystemFunctions.Lower(is_type) != "receive";
		// Must follow the previous line, because it copies the flag that was just computed.
		cb_add_line.Enabled = cb_delete_line.Enabled;

		// When a replenish column is shown, each of the item and description columns gives up half
		// its width, so the row keeps its total width; a replenish width of 400 takes 200 from
		// each.
		if (ib_replenish_sales_rates || ib_replenish_desired)
		{
			li_replenish_width = PBSystemFunctions.Integer(dw_details.Describe("replenish.width"));
			dw_details.Modify("inventoryitem.width=" + PBSystemFunctions.String((PBDouble)PBSystemFunctions.Integer(dw_details.Describe("inventoryitem.width")) - (PBDouble)li_replenish_width / (PBDouble)2));
			dw_details.Modify("description.width=" + PBSystemFunctions.String((PBDouble)PBSystemFunctions.Integer(dw_details.Describe("description.width")) - (PBDouble)li_replenish_width / (PBDouble)2));
		}
		else
		{
			dw_details.Modify("replenish.visible=0");
		}
		// Moves the b_info button to the x position of column_info so it lines up with that
		// column.
		dw_details.Modify("b_info.x=" + dw_details.Describe("column_info.x"));
	}


	// <summary>
	// The event to determine whether there are any changes on header and details datawindows
	// </summary>
	[PBEvent("ue_ischanged")]
	public virtual PBBoolean ue_ischanged()
	{
		PBBoolean lb_changed1 = PBBoolean.DefaultValue;
		lb_changed1 = new PBBoolean(false);
		// The details grid is checked only when the header reports no change, so a changed header
		// returns true at once.
		lb_changed1 = dw_header.ue_ischanged();
		if (lb_changed1 == false)
		{
			lb_changed1 = dw_details.ue_ischanged();
		}
		return lb_changed1;
	}
	#endregion
	#region User Functions
	[PBFunction("uf_get_bin_qoh", new string[] {"string", "string"}, PBModifier.None, PBFunctionType.Protected)]
	public virtual PBDouble uf_get_bin_qoh(PBString as_item, PBString as_bin)
	{
		PBDecimal ldec_qoh = new PBDecimal( 0);

		#region Select result Set decleration

		IPBValue[] localSelect1 = new IPBValue[1];
		localSelect1[0] = ldec_qoh;

		#endregion

		{ 
			nint rtthis1 = PBSession.CurrentSession.rtthis;
			// The SQL text is split into fragments, and the bound values as_bin and as_item go
			// into the gaps in that order.
			DBStatement dbStm1 = new DBStatement ( new string[] { "select isnull (QuantityOnHand,0) from inventorybin " +
				"   where bin = ", 
	"    and inventoryitem = ", 
	" " } , new IPBValue[] { as_bin, as_item} );
			DBStatement dbStmSP1 = new DBStatement(dbStm1, new DBOutputVarInfo[] { new DBOutputVarInfo(false)});

			#region Select statement

			PBDataType[] localSelect2 = new PBDataType[1];
			localSelect2[0] = PBDataType.PBDecimal;
			PBSQL.Select(rtthis1, dbStmSP1, new IPBValue[] {as_bin, as_item}, localSelect1, localSelect2, c__imdesktop.GetCurrentApplication().sqlca);

			#endregion
		}
		// The decimal is read back from the result array after the select and returned as a
		// double; it starts at 0.
		ldec_qoh = (PBDecimal)localSelect1[0];
		return (PBDouble) ldec_qoh;
	}


	// <summary>
	// This function converts quantityonhand, fuannty, quantityonorder and ordered quantity when unit of measure is changed
	// </summary>
	[PBFunction("uf_set_qoh", new string[] { }, PBModifier.None, PBFunctionType.Protected)]
	public virtual void uf_set_qoh()
	{
		PBLong ll_index = new PBLong(0);
		PBLong ll_count = new PBLong(0);
		PBDecimal div = new PBDecimal(0);

		dw_details.SetRedraw(false);
		ll_count = dw_details.RowCount();
		// Each row's quantities are divided by that row's own conversionratio; with a ratio of 12,
		// an orderquantity of 24 becomes 2.
		for (ll_index = (PBLong)1; ll_index <= ll_count; ll_index += (PBLong)1)
		{
			div.AssignFrom( dw_details.GetItemDecimal(ll_index, "conversionratio"));
			dw_details.SetItem(ll_index, "orderquantity", dw_details.GetItemDecimal(ll_index, "orderquantity") / div);
			dw_details.SetItem(ll_index, "bin_qoh", dw_details.GetItemDecimal(ll_index, "bin_qoh") / div);
			dw_details.SetItem(ll_index, "inventory_quantityonhand", dw_details.GetItemDecimal(ll_index, "inventory_quantityonhand") / div);
			dw_details.SetItem(ll_index, "filledquantity", dw_details.GetItemDecimal(ll_index, "filledquantity") / div);
			dw_details.SetItem(ll_index, "quantityonorder", dw_details.GetItemDecimal(ll_index, "quantityonorder") / div);
		}
		dw_details.SetRedraw(true);
		return;
	}


	// <summary>
	// This function returns default bin for an item. It is bin with highest available quantity, else it is unassigned bin
	// </summary>
	[PBFunction("uf_get_bin_max", new string[] {"long", "string"}, PBModifier.None, PBFunctionType.Protected)]
	public virtual PBString uf_get_bin_max(PBLong al_location, PBString as_item)
	{
		PBString ls_bin = new PBString ();

		#region Select result Set decleration

		IPBValue[] localSelect1 = new IPBValue[1];
		localSelect1[0] = ls_bin;

		#endregion

		{ 
			nint rtthis2 = PBSession.CurrentSession.rtthis;
			// Looks only at bins under the location's site that have positive free stock (on hand
			// minus on sales order) and takes the first one when sorted by free stock in
			// descending order, which is the largest.
			DBStatement dbStm2 = new DBStatement ( new string[] { "select first Bin " +
				" from InventoryBin where InventoryItem = ", 
	" and Bin in " +
	"(select ListID from Bin where ParentSite = (select QBListID from Location where LocationID = ", 
	"))" +
	"and (QuantityOnHand - QuantityOnSalesOrder)> 0.0 " +
	"order by (QuantityOnHand - QuantityOnSalesOrder)desc " } , new IPBValue[] { as_item, al_location} );
			DBStatement dbStmSP2 = new DBStatement(dbStm2, new DBOutputVarInfo[] { new DBOutputVarInfo(false)});

			#region Select statement

			PBDataType[] localSelect2 = new PBDataType[1];
			localSelect2[0] = PBDataType.PBString;
			PBSQL.Select(rtthis2, dbStmSP2, new IPBValue[] {as_item, al_location}, localSelect1, localSelect2, c__imdesktop.GetCurrentApplication().sqlca);

			#endregion
		}
		ls_bin = (PBString)localSelect1[0];
		// The result of gf_checksql is ignored here, so a failed select just leads to the
		// empty-bin fallback below.
		c__gf_checksql.gf_checksql("", new PBInt(0));
		// When no bin has free stock, the item's bin named 'Unassigned' at the same site is used
		// instead; if that also comes back empty, an empty string is returned.
		if (c__gf_empty.gf_empty(ls_bin))
		{
			#region Select result Set decleration

			IPBValue[] localSelect3 = new IPBValue[1];
			localSelect3[0] = ls_bin;

			#endregion

			{ 
				nint rtthis3 = PBSession.CurrentSession.rtthis;
				DBStatement dbStm3 = new DBStatement ( new string[] { "select first Bin " +
					" from InventoryBin where InventoryItem = ", 
		" and Bin in (select ListID from Bin where Name ='Unassigned' and ParentSite = (select QBListID from Location where LocationID = ", 
		"))" } , new IPBValue[] { as_item, al_location} );
				DBStatement dbStmSP3 = new DBStatement(dbStm3, new DBOutputVarInfo[] { new DBOutputVarInfo(false)});

				#region Select statement

				PBDataType[] localSelect4 = new PBDataType[1];
				localSelect4[0] = PBDataType.PBString;
				PBSQL.Select(rtthis3, dbStmSP3, new IPBValue[] {as_item, al_location}, localSelect3, localSelect4, c__imdesktop.GetCurrentApplication().sqlca);

				#endregion
			}
			ls_bin = (PBString)localSelect3[0];
			c__gf_checksql.gf_checksql("", new PBInt(0));
		}
		return ls_bin;
	}


	// <summary>
	// This function deletes sub bins in a specified line
	// </summary>
	[PBFunction("uf_delete_child_bin", new string[] {"long"}, PBModifier.None, PBFunctionType.Protected)]
	public virtual void uf_delete_child_bin(PBLong al_row)
	{
		PBString ls_linelistid = new PBString();

		// Rows at or before 0, or at or past the last row, are skipped; the last row cannot have
		// child rows after it anyway.
		if (al_row <= (PBLong)0 || al_row >= dw_details.RowCount())
		{
			return;
		}
		ls_linelistid = dw_details.GetItemString(al_row, "lineid");
		// Child rows follow their parent one after another. After each delete the next row moves
		// up to al_row + 1, so that same index is checked again. For example, with row 3 as the
		// parent and rows 4 and 5 as its children, it deletes 4, then the old 5, and stops at the
		// old 6.
		while ((PBBoolean)true)
		{
			if (al_row + (PBLong)1 > dw_details.RowCount())
			{
				return;
			}
			if (!(dw_details.GetItemString(al_row + (PBLong)1, "parent") == ls_linelistid))
			{
				break;
			}
			dw_details.DeleteRow(al_row + (PBLong)1);
		}
		return;
	}


	// <summary>
	// This function changes the unit of measure for a line item
	// </summary>
	[PBFunction("uf_set_unitofmeasure", new string[] {"long", "decimal"}, PBModifier.None, PBFunctionType.Protected)]
	public virtual void uf_set_unitofmeasure(PBLong al_row, PBDecimal adec_conversionration)
	{
		PBLong ll_index = new PBLong();
		PBDecimal ldec_conversionratio = new PBDecimal();
		PBString ls_uomset = new PBString();
		PBString ls_uom = new PBString();

		// Only top-level lines, whose parent is empty, pass their unit of measure down; a call on
		// a child row does nothing.
		if (!c__gf_empty.gf_empty(dw_details.GetItemString(al_row, "parent")))
		{
			return;
		}
		// The scan moves down from the line and stops at the first row that is not its child.
		for (ll_index = al_row + (PBLong)1; ll_index <= dw_details.RowCount(); ll_index += (PBLong)1)
		{
			if (!(dw_details.GetItemString(ll_index, "parent") == dw_details.GetItemString(al_row, "lineid")))
			{
				break;
			}
			// The child takes over the parent's unit-of-measure set, unit and conversion ratio.
			ls_uomset = dw_details.GetItemString(al_row, "unitofmeasureset");
			dw_details.SetItem(ll_index, "unitofmeasureset", ls_uomset);
			ls_uom = dw_details.GetItemString(al_row, "unitofmeasure");
			dw_details.SetItem(ll_index, "unitofmeasure", ls_uom);
			ldec_conversionratio.AssignFrom( dw_details.GetItemDecimal(al_row, "conversionratio"));
			dw_details.SetItem(ll_index, "conversionratio", ldec_conversionratio);
			// ldec_conversionratio is reused from here on as a scratch value. Each child quantity
			// is multiplied by the passed factor, so a factor of 12 turns 2 into 24.
			ldec_conversionratio.AssignFrom( dw_details.GetItemDecimal(ll_index, "orderquantity"));
			ldec_conversionratio.AssignFrom( ldec_conversionratio * adec_conversionration);
			dw_details.SetItem(ll_index, "orderquantity", ldec_conversionratio);
			ldec_conversionratio.AssignFrom( dw_details.GetItemDecimal(ll_index, "bin_qoh"));
			ldec_conversionratio.AssignFrom( ldec_conversionratio * adec_conversionration);
			dw_details.SetItem(ll_index, "bin_qoh", ldec_conversionratio);
			ldec_conversionratio.AssignFrom( dw_details.GetItemDecimal(ll_index, "filledquantity"));
			ldec_conversionratio.AssignFrom( ldec_conversionratio * adec_conversionration);
			dw_details.SetItem(ll_index, "filledquantity", ldec_conversionratio);
			ldec_conversionratio.AssignFrom( dw_details.GetItemDecimal(ll_index, "inventory_quantityonhand"));
			ldec_conversionratio.AssignFrom( ldec_conversionratio * adec_conversionration);
			dw_details.SetItem(ll_index, "inventory_quantityonhand", ldec_conversionratio);
		}
		return;
	}


	// <summary>
		// this fucntion converts transer quantity to available quantity for transfer items.
	// </summary>
	[PBFunction("uf_transfer_available", new string[] { }, PBModifier.None, PBFunctionType.Protected)]
	public virtual void uf_transfer_available()
	{
		PBString ls_item = new PBString();
		PBString ls_bin = new PBString();
		PBLong ll_row = new PBLong();
		PBLong ll_old_row = new PBLong();
		PBDecimal ldec_orderqty = new PBDecimal();
		PBDecimal ldec_avail = new PBDecimal();

		if (dw_details.RowCount() == (PBLong)0)
		{
			return;
		}
		// MessageBox returns 1 for OK; a Cancel or a closed box leaves the grid as it is.
		if (Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Confirmation", "Do you want to reduce transfer quantity to available quantity? Items with zero transfer quantity will be removed from the list.", new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.OKCancel)) != 1)
		{
			return;
		}
		ll_old_row = dw_details.GetRow();
		dw_details.SetRedraw(false);
		// AcceptText commits any value still being edited, so the quantity read below is the one
		// on screen.
		dw_details.AcceptText();
		ll_row = (PBLong)1;
		while ((PBBoolean)true)
		{
			if (ll_row > dw_details.RowCount())
			{
				break;
			}
			// Focus is moved to the row first, because the delete events are called without a row
			// number.
			dw_details.rowfocuschanged(ll_row);
			ldec_orderqty.AssignFrom( dw_details.GetItemDecimal(ll_row, "orderquantity"));
			if (ldec_orderqty == new PBDecimal(0.0m))
			{
				// A top-level line is removed with ue_delete_item, and a child bin row with
				// ue_delete_row.
				if (c__gf_empty.gf_empty(dw_details.GetItemString(ll_row, "parent")))
				{
					dw_details.ue_delete_item();
				}
				else
				{
					dw_details.ue_delete_row();
				}
				// Deleting changes row numbers, so the scan starts over from row 1.
				ll_row = (PBLong)1;
				continue;
			}
			ls_item = dw_details.GetItemString(ll_row, "inventoryitem");

			#region Select result Set decleration

			IPBValue[] localSelect9 = new IPBValue[1];
			localSelect9[0] = ldec_avail;

			#endregion
			ls_bin = dw_details.GetItemString(ll_row, "bin_listid");

			{ 
				nint rtthis4 = PBSession.CurrentSession.rtthis;
				// Free quantity is on hand minus on sales order, with each null treated as 0, for
				// this row's item and bin.
				DBStatement dbStm4 = new DBStatement ( new string[] { "select isnull (QuantityOnHand,0.0)" +
					"- isnull (QuantityOnSalesOrder,0.0) " +
					"   from InventoryBin " +
					"   where InventoryItem = ", 
		" and Bin = ", 
		" " } , new IPBValue[] { ls_item, ls_bin} );
				DBStatement dbStmSP4 = new DBStatement(dbStm4, new DBOutputVarInfo[] { new DBOutputVarInfo(false)});

				#region Select statement

				PBDataType[] localSelect10 = new PBDataType[1];
				localSelect10[0] = PBDataType.PBDecimal;
				PBSQL.Select(rtthis4, dbStmSP4, new IPBValue[] {ls_item, ls_bin}, localSelect9, localSelect10, c__imdesktop.GetCurrentApplication().sqlca);

				#endregion
			}
			ldec_avail = (PBDecimal)localSelect9[0];
			// A failed select ends the loop, but redraw and focus are still restored below.
			if (c__gf_checksql.gf_checksql("", new PBInt(0)) == false)
			{
				break;
			}
			// A bin with negative free stock has its row deleted, in the same way as a
			// zero-quantity row, and the scan restarts.
			if (ldec_avail < new PBDecimal(0.0m))
			{
				if (c__gf_empty.gf_empty(dw_details.GetItemString(ll_row, "parent")))
				{
					dw_details.ue_delete_item();
				}
				else
				{
					dw_details.ue_delete_row();
				}
				ll_row = (PBLong)1;
				continue;
			}
			// Only quantities above the free stock are lowered; an order of 10 with 4 free becomes
			// 4, and an order of 3 stays 3.
			if (ldec_orderqty > ldec_avail)
			{
				dw_details.SetItem(ll_row, "orderquantity", ldec_avail);
			}
			ll_row += (PBLong)1;
		}
		// Focus goes back to the row that was current before, if it still exists, and otherwise to
		// row 1.
		if (dw_details.RowCount() >= ll_old_row)
		{
			dw_details.rowfocuschanged(ll_old_row);
		}
		else if (dw_details.RowCount() >= (PBLong)0)
		{
			dw_details.rowfocuschanged((PBLong)1);
		}
		dw_details.SetRedraw(true);
		return;
	}
	#endregion
	#region Control creation method override
	[PBEvent("create")]
	public override void create()
	{
		cb_available = (c__cb_available)CreateInstance(this, "c__cb_available");
		cb_delete_bin = (c__cb_delete_bin)CreateInstance(this, "c__cb_delete_bin");
		cb_add_bin = (c__cb_add_bin)CreateInstance(this, "c__cb_add_bin");
		dw_header = (c__dw_header)CreateInstance(this, "c__dw_header");
		dw_details = (c__dw_details)CreateInstance(this, "c__dw_details");
		cb_add_line = (c__cb_add_line)CreateInstance(this, "c__cb_add_line");
		cb_delete_line = (c__cb_delete_line)CreateInstance(this, "c__cb_delete_line");
		cb_save = (c__cb_save)CreateInstance(this, "c__cb_save");
		cb_apply = (c__cb_apply)CreateInstance(this, "c__cb_apply");
		cb_print = (c__cb_print)CreateInstance(this, "c__cb_print");
		cb_cancel = (c__cb_cancel)CreateInstance(this, "c__cb_cancel");
		// Registers the eleven controls in Control as elements 1 to 11, in the same order they
		// were created.
		Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] {1, 11}), new PBDragObject[] {cb_available, cb_delete_bin, cb_add_bin, dw_header, dw_details, cb_add_line, cb_delete_line, cb_save, cb_apply, cb_print, cb_cancel}));
	}
	#endregion
}
