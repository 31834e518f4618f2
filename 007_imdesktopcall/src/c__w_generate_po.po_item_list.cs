/*
 * Turns a range of rows from the ids_dw_list data store into purchase order lines in ids_po_item
 * and returns their total amount. Before the loop, one SQL select looks up the bin named
 * Unassigned under the site of the window's location, to serve as a fallback locator. Each source
 * row yields one appended line carrying the PO number, a line number counting from 1, item data,
 * rate, quantity and amount. Bins are read and locators set only when ib_qbtrackbinlocation is
 * set.
 */
#region Imports
using System;
using System.Data;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;
#endregion


public partial class c__w_generate_po : c__uo_window
{

	#region Methods

	/// <summary>
	/// Copies rows li_start_row through li_end_row inclusive. The returned subtotal is the sum of
	/// every amount written to the amount column here.
	/// </summary>
	[PBFunction("uf_po_item_list", new String[] {"integer","integer","string"}, PBModifier.None, (PBFunctionType) 4)]
	public virtual PBDecimal uf_po_item_list(PBInt li_start_row, PBInt li_end_row, PBString ls_po_no)
	{
		PBInt li_line = new PBInt(1);
		PBString ls_mfnpartnumber;
		PBString ls_item;
		PBString ls_desc;
		PBInt li_act;
		PBInt li_row;
		PBString ls_umset;
		PBString ls_um_name;
		PBString ls_taxcode;
		PBString ls_bin = PBString.DefaultValue;
		PBDecimal ld_future_needs;
		PBDecimal ld_cost;
		PBDecimal ld_qty;
		PBDecimal ld_subtotal;
		PBString ls_ubin_id = PBString.DefaultValue;
		PBLong ll_po_row;
		ld_subtotal = new PBDecimal(0m);
		ld_qty = new PBDecimal(0m);

		{
			IPBValue arg___S2 = ls_ubin_id;
			// The inner select maps il_location_id to the location's QBListID, which is matched
			// against Bin.ParentSite. "first" keeps a single ListID even if several Unassigned
			// bins share that site.
			PBSQL.Select(((PBSessionBase) Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis,new DBStatement(new DBStatement(new String[]{"select first ListID  from Bin where ParentSite = (Select QBListID from Location where LocationID = ", ")and Name ='Unassigned' "}, new IPBValue[]{il_location_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{il_location_id}, new IPBValue[]{arg___S2}, new PBDataType[]{(PBDataType) 10}, c__imdesktop.GetCurrentApplication().sqlca);
			ls_ubin_id = (PBString) arg___S2;
		}
		li_act = li_start_row;
		// If the start row is above the end row, the loop body never runs and the method returns
		// 0.
		while((bool) (li_act <= li_end_row))
		{
			ls_item = (PBString) ((PBExtObject) ids_dw_list.Object)[new PBString("item_id"), (PBUInt) 1, new PBUnboundedLongArray(li_act), PBBoolean.True];
			ls_desc = (PBString) ((PBExtObject) ids_dw_list.Object)[new PBString("po_desc"), (PBUInt) 1, new PBUnboundedLongArray(li_act), PBBoolean.True];
			ld_cost = (PBDecimal) ((PBExtObject) ids_dw_list.Object)[new PBString("cost"), (PBUInt) 1, new PBUnboundedLongArray(li_act), PBBoolean.True];
			// The line's quantity is the replenish value plus the future needs, both read from the
			// same source row.
			ld_future_needs = (PBDecimal) (((PBExtObject) ids_dw_list.Object)[new PBString("replenish"), (PBUInt) 1, new PBUnboundedLongArray(li_act), PBBoolean.True] + ((PBExtObject) ids_dw_list.Object)[new PBString("future_needs"), (PBUInt) 1, new PBUnboundedLongArray(li_act), PBBoolean.True]);
			// Despite its name, ld_qty holds the line amount. With cost 2.50, replenish 3 and
			// future_needs 1, the quantity is 4 and the amount is 10.00.
			ld_qty = ld_cost * ld_future_needs;
			ls_mfnpartnumber = (PBString) ((PBExtObject) ids_dw_list.Object)[new PBString("mfnpartnumber"), (PBUInt) 1, new PBUnboundedLongArray(li_act), PBBoolean.True];
			ls_umset = (PBString) ((PBExtObject) ids_dw_list.Object)[new PBString("umset"), (PBUInt) 1, new PBUnboundedLongArray(li_act), PBBoolean.True];
			ls_um_name = (PBString) ((PBExtObject) ids_dw_list.Object)[new PBString("um_name"), (PBUInt) 1, new PBUnboundedLongArray(li_act), PBBoolean.True];
			// li_row is reused here to hold the unit conversion ratio, not a row number.
			li_row = (PBInt) ((PBExtObject) ids_dw_list.Object)[new PBString("convratio"), (PBUInt) 1, new PBUnboundedLongArray(li_act), PBBoolean.True];
			ls_taxcode = (PBString) ((PBExtObject) ids_dw_list.Object)[new PBString("poitem_taxcode"), (PBUInt) 1, new PBUnboundedLongArray(li_act), PBBoolean.True];
			// A missing unit of measure set or name forces a conversion ratio of 1, whatever
			// convratio held.
			if((bool) (c__gf_empty.gf_empty(ls_umset) | c__gf_empty.gf_empty(ls_um_name)))
			{
				li_row = new PBInt(1);
			}
			if((bool) ib_qbtrackbinlocation)
			{
				ls_bin = (PBString) ((PBExtObject) ids_dw_list.Object)[new PBString("bin"), (PBUInt) 1, new PBUnboundedLongArray(li_act), PBBoolean.True];
			}
			// Inserting at row 0 appends, so the lines keep the order of the source rows.
			ll_po_row = ids_po_item.InsertRow((PBLong) 0);
			((PBExtObject) ids_po_item.Object)[new PBString("purchaseorder"), (PBUInt) 1, new PBUnboundedLongArray(ll_po_row)] = (PBAny) ls_po_no;
			((PBExtObject) ids_po_item.Object)[new PBString("lineid"), (PBUInt) 1, new PBUnboundedLongArray(ll_po_row)] = (PBAny) PBSystemFunctions.String((PBAny) li_line);
			((PBExtObject) ids_po_item.Object)[new PBString("inventoryitem"), (PBUInt) 1, new PBUnboundedLongArray(ll_po_row)] = (PBAny) ls_item;
			((PBExtObject) ids_po_item.Object)[new PBString("manufacturerpartnumber"), (PBUInt) 1, new PBUnboundedLongArray(ll_po_row)] = (PBAny) ls_mfnpartnumber;
			((PBExtObject) ids_po_item.Object)[new PBString("desc"), (PBUInt) 1, new PBUnboundedLongArray(ll_po_row)] = (PBAny) ls_desc;
			((PBExtObject) ids_po_item.Object)[new PBString("unitofmeasureset"), (PBUInt) 1, new PBUnboundedLongArray(ll_po_row)] = (PBAny) ls_umset;
			((PBExtObject) ids_po_item.Object)[new PBString("unitofmeasure"), (PBUInt) 1, new PBUnboundedLongArray(ll_po_row)] = (PBAny) ls_um_name;
			((PBExtObject) ids_po_item.Object)[new PBString("conversionratio"), (PBUInt) 1, new PBUnboundedLongArray(ll_po_row)] = (PBAny) li_row;
			((PBExtObject) ids_po_item.Object)[new PBString("rate"), (PBUInt) 1, new PBUnboundedLongArray(ll_po_row)] = (PBAny) ld_cost;
			((PBExtObject) ids_po_item.Object)[new PBString("quantity"), (PBUInt) 1, new PBUnboundedLongArray(ll_po_row)] = (PBAny) ld_future_needs;
			((PBExtObject) ids_po_item.Object)[new PBString("amount"), (PBUInt) 1, new PBUnboundedLongArray(ll_po_row)] = (PBAny) ld_qty;
			((PBExtObject) ids_po_item.Object)[new PBString("receivedquantity"), (PBUInt) 1, new PBUnboundedLongArray(ll_po_row)] = (PBAny) new PBInt(0);
			((PBExtObject) ids_po_item.Object)[new PBString("ismanuallyclosed"), (PBUInt) 1, new PBUnboundedLongArray(ll_po_row)] = (PBAny) new PBInt(0);
			((PBExtObject) ids_po_item.Object)[new PBString("qbloaded"), (PBUInt) 1, new PBUnboundedLongArray(ll_po_row)] = (PBAny) new PBString("N");
			((PBExtObject) ids_po_item.Object)[new PBString("salestaxcode"), (PBUInt) 1, new PBUnboundedLongArray(ll_po_row)] = (PBAny) ls_taxcode;
			// The row's own bin wins. The Unassigned bin is used only when the row has none, and
			// if both are empty, locatorid is left unset.
			if((bool) ib_qbtrackbinlocation)
			{
				if((bool) !c__gf_empty.gf_empty(ls_bin))
				{
					((PBExtObject) ids_po_item.Object)[new PBString("locatorid"), (PBUInt) 1, new PBUnboundedLongArray(ll_po_row)] = (PBAny) ls_bin;
				}
				else if((bool) !c__gf_empty.gf_empty(ls_ubin_id))
				{
					((PBExtObject) ids_po_item.Object)[new PBString("locatorid"), (PBUInt) 1, new PBUnboundedLongArray(ll_po_row)] = (PBAny) ls_ubin_id;
				}
			}
			li_line = li_line + new PBInt(1);
			// The subtotal adds the same amount just written to the amount column.
			ld_subtotal = ld_subtotal + ((PBDecimal) ld_qty);
			li_act = li_act + new PBInt(1);
		}
		return ld_subtotal;
	}
	#endregion
	
} // end of class
