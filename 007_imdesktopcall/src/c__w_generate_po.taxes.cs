/*
 * Works out the tax code, tax rate and taxed cost of purchase-order lines held in the dw_list
 * grid, one row at a time. uf_retrieve_vendor_tax looks up the row's vendor in the database and
 * stores its tax code, taxable flag, tax item and rate in the row's vendor_* columns.
 * uf_assign_taxcode reads those columns, then the item_* and default_* columns, and writes the
 * chosen code and rate into poitem_taxcode and poitem_taxrate. uf_set_item_rate_with_taxes reads
 * poitem_taxrate to set Cost, so running the three in that order gives each step its input.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Interop;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;


public partial class c__w_generate_po:c__uo_window {

	/// <summary>
	/// Returns 0 and changes nothing when tax is disabled, the country is "US" or the row is
	/// outside 1..RowCount; otherwise it always returns 1 after writing a code and a rate, taking
	/// the vendor's first, then the item's, then the row's defaults.
	/// </summary>
	[PBFunction("uf_assign_taxcode", new string[] {"integer"}, PBModifier.None, PBFunctionType.Local)]
	public virtual PBInt uf_assign_taxcode (PBInt li_row) {
		PBString ls_vendor_taxcode = PBString.DefaultValue;
		PBString ls_item_taxcode = PBString.DefaultValue;
		PBString ls_item_taxitem = PBString.DefaultValue;
		PBString ls_vendor_taxitem = PBString.DefaultValue;
		PBBoolean lb_taxable = PBBoolean.DefaultValue;
		PBDouble ldec_item_taxrate = PBDouble.DefaultValue;
		PBDouble ldec_vendor_taxrate = PBDouble.DefaultValue;
		// Both conditions are evaluated (non-short-circuit |), which is harmless here since
		// neither has side effects.
		if ((PBBoolean)(!ib_taxenabled | qbcountry == "US")) {
			return new PBInt(0);
		}
		if ((PBBoolean)(li_row < 1 | li_row > dw_list.RowCount())) {
			return new PBInt(0);
		}
		ls_vendor_taxcode = (PBString)dw_list.Object.vendor_taxcode[1, new PBUnboundedLongArray(li_row)];
		ls_vendor_taxitem = (PBString)dw_list.Object.vendor_taxitem[1, new PBUnboundedLongArray(li_row)];
		ldec_vendor_taxrate = (PBDouble)dw_list.Object.vendor_taxrate[1, new PBUnboundedLongArray(li_row)];
		// The flag is true only when the column holds 1; any other number counts as not taxable.
		lb_taxable = (PBInt)(PBInt)dw_list.Object.vendor_taxcodeistaxable[1, new PBUnboundedLongArray(li_row)] == 1;
		// A source qualifies when it has a tax code and either a tax item or a non-taxable code,
		// so a non-taxable code needs no tax item; a taxable code without an item falls through to
		// the item's values.
		if ((PBBoolean)(!c__gf_empty.gf_empty(ls_vendor_taxcode) & !c__gf_empty.gf_empty(ls_vendor_taxitem) | !c__gf_empty.gf_empty(ls_vendor_taxcode) & !lb_taxable)) {
			dw_list.Object.poitem_taxcode[1, new PBUnboundedLongArray(li_row)] = ls_vendor_taxcode;
			dw_list.Object.poitem_taxrate[1, new PBUnboundedLongArray(li_row)] = ldec_vendor_taxrate;
			return new PBInt(1);
		}
		ls_item_taxcode = (PBString)dw_list.Object.item_taxcode[1, new PBUnboundedLongArray(li_row)];
		ls_item_taxitem = (PBString)dw_list.Object.item_taxitem[1, new PBUnboundedLongArray(li_row)];
		ldec_item_taxrate = (PBDouble)dw_list.Object.item_taxrate[1, new PBUnboundedLongArray(li_row)];
		lb_taxable = (PBInt)(PBInt)dw_list.Object.item_taxcodeistaxable[1, new PBUnboundedLongArray(li_row)] == 1;
		// The same rule as for the vendor is applied to the item's columns.
		if ((PBBoolean)(!c__gf_empty.gf_empty(ls_item_taxcode) & !c__gf_empty.gf_empty(ls_item_taxitem) | !c__gf_empty.gf_empty(ls_item_taxcode) & !lb_taxable)) {
			dw_list.Object.poitem_taxcode[1, new PBUnboundedLongArray(li_row)] = ls_item_taxcode;
			dw_list.Object.poitem_taxrate[1, new PBUnboundedLongArray(li_row)] = ldec_item_taxrate;
			return new PBInt(1);
		}
		// Reached when neither vendor nor item qualifies; the defaults are copied as they are,
		// even if they are empty.
		dw_list.Object.poitem_taxcode[1, new PBUnboundedLongArray(li_row)] = dw_list.Object.default_taxcode[1, new PBUnboundedLongArray(li_row)];
		dw_list.Object.poitem_taxrate[1, new PBUnboundedLongArray(li_row)] = dw_list.Object.default_taxrate[1, new PBUnboundedLongArray(li_row)];
		return new PBInt(1);
	}

	/// <summary>
	/// Sets Cost to originalcost raised by poitem_taxrate read as a percentage; for example cost
	/// 100 at rate 8 gives 100 + 100 * 8 / 100 = 108. Unlike the other two methods it does not
	/// check the row range first.
	/// </summary>
	[PBFunction("uf_set_item_rate_with_taxes", new string[] {"integer"}, PBModifier.None, PBFunctionType.Local)]
	public virtual PBInt uf_set_item_rate_with_taxes (PBInt li_row) {
		PBDouble ldec_vendor_taxrate = PBDouble.DefaultValue;
		PBDouble ldec_originalcost = PBDouble.DefaultValue;
		ldec_originalcost = (PBDouble)dw_list.Object.originalcost[1, new PBUnboundedLongArray(li_row)];
		ldec_vendor_taxrate = (PBDouble)dw_list.Object.poitem_taxrate[1, new PBUnboundedLongArray(li_row)];
		dw_list.SetItem(li_row, "Cost", ldec_originalcost + ldec_originalcost * ldec_vendor_taxrate / 100m);
		return new PBInt(1);
	}

	/// <summary>
	/// Returns 0 for a row outside 1..RowCount, an empty vendor or a failed query, and 1 after
	/// copying the four vendor tax values into the row.
	/// </summary>
	[PBFunction("uf_retrieve_vendor_tax", new string[] {"integer"}, PBModifier.None, PBFunctionType.Local)]
	public virtual PBInt uf_retrieve_vendor_tax (PBInt li_row) {
		PBString ls_vendor_taxcode = PBString.DefaultValue;
		PBString ls_vendor = PBString.DefaultValue;
		PBString ls_vendor_taxitem = PBString.DefaultValue;
		PBInt ls_vendor_taxcodeistaxable = PBInt.DefaultValue;
		PBDouble ldec_vendor_taxrate = PBDouble.DefaultValue;
		if ((PBBoolean)(li_row < 1 | li_row > dw_list.RowCount())) {
			return new PBInt(0);
		}
		ls_vendor = (PBString)dw_list.Object.vendor[1, new PBUnboundedLongArray(li_row)];
		if ((PBBoolean)c__gf_empty.gf_empty(ls_vendor)) {
			return new PBInt(0);
		}
		// Output slots for the query's four columns, in select order; they are read back from _out
		// after the call.
		IPBValue[] _out = {ls_vendor_taxcode as IPBValue, ls_vendor_taxcodeistaxable as IPBValue, ls_vendor_taxitem as IPBValue, ldec_vendor_taxrate as IPBValue};
		// The left joins keep the vendor row when it has no tax code or purchase tax item, and
		// isnull turns a missing rate into 0.00; the vendor id is passed as a bound value, not
		// pasted into the text.
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select Vendor.SalesTaxCode as Vendor_TaxCode,   SalesTaxCode.IsTaxable as isTaxable,   itemsalestax.listid as Vendor_TaxItem,   isnull (itemsalestax.TaxRate,0.00)as Vendor_TaxRate     from vendor left join SalesTaxCode on SalesTaxCode.listid = vendor.salestaxcode    left join itemsalestax on SalesTaxCode.ItemPurchaseTax = itemsalestax.listid    WHERE vendor.listid = ", "    "}, new IPBValue[] {ls_vendor as IPBValue}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_vendor as IPBValue}, _out, new PBDataType[] {PBDataType.PBString, PBDataType.PBLong, PBDataType.PBString, PBDataType.PBDouble}, c__imdesktop.GetCurrentApplication().sqlca);
		ls_vendor_taxcode = (PBString)_out[0];
		ls_vendor_taxcodeistaxable = (PBInt)_out[1];
		ls_vendor_taxitem = (PBString)_out[2];
		ldec_vendor_taxrate = (PBDouble)_out[3];
		// Any nonzero SQLCode, including no matching vendor, shows the error text and leaves the
		// row's vendor columns unchanged.
		if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)) {
			PBSystemFunctions.MessageBox("SQL error", c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			return new PBInt(0);
		}
		dw_list.Object.vendor_taxcode[1, new PBUnboundedLongArray(li_row)] = ls_vendor_taxcode;
		dw_list.Object.vendor_taxcodeistaxable[1, new PBUnboundedLongArray(li_row)] = ls_vendor_taxcodeistaxable;
		dw_list.Object.vendor_taxitem[1, new PBUnboundedLongArray(li_row)] = ls_vendor_taxitem;
		dw_list.Object.vendor_taxrate[1, new PBUnboundedLongArray(li_row)] = ldec_vendor_taxrate;
		return new PBInt(1);
	}

}
