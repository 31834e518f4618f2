/*
 * Builds and prints a purchase-order report from the checked rows of dw_list, filters the bin
 * drop-down of dw_list by location and optionally item, and sets every row's checkbox at once.
 * uf_print looks up the location name, company name and company ship address once, then copies
 * each checked row plus those header values into a temporary report DataWindow. It prints that
 * report and destroys it. uf_print and uf_filter_dddw both read the location id from row
 * ii_selected - 1 of ids_locations, so they depend on ii_selected pointing at the current
 * location.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__w_generate_po : c__uo_window
{
	// Function to print the report
	[PBFunctionAttribute("uf_print", new string[] { }, PBModifier.None, PBFunctionType.Protected)]
	public virtual void uf_print ()
	{
		// Created inside this method and never shown on screen; it only holds rows for printing.
		PBDataWindow idw_report = null;
		PBLong ll_printjob = PBLong.DefaultValue;
		// One-based row index into dw_list, matching DataWindow row numbering.
		PBLong li_cnt = 1;
		PBLong ll_newrow = PBLong.DefaultValue;
		PBLong ll_locationid = PBLong.DefaultValue;
		PBString ls_company_name = PBString.DefaultValue;
		PBString ls_company_adr1 = PBString.DefaultValue;
		PBString ls_company_adr2 = PBString.DefaultValue;
		PBString ls_company_adr3 = PBString.DefaultValue;
		PBString ls_company_adr4 = PBString.DefaultValue;
		PBString ls_company_adr5 = PBString.DefaultValue;
		PBString ls_locationname = PBString.DefaultValue;
		PBBoolean lb_flag = PBBoolean.DefaultValue;
		// Each SELECT below writes its results into one of these arrays, and the string locals are
		// read back from the arrays afterwards.
		IPBValue[] lv_location, lv_company, lv_address;

		// *********************************
		// uf_print
		// Description: Print the report
		// Argument: None
		// Return: None
		// *********************************
		// Check if on resultset
		if ((bool)(dw_list.RowCount() == 0)) return;
		// Get checkbox value
		lb_flag = rb_avg_sales.Checked;
		// Create the datawindow instance
		idw_report = (PBDataWindow) CreateInstance(typeof(PBDataWindow));
		// The report's DataObject must define every column written in the loop below, from
		// company_name through qty.
		idw_report.DataObject = "d_generate_po_report";
		// Uses the same application sqlca transaction as the three SELECT statements that follow.
		idw_report.SetTransObject((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
		// Get the locationname
		ll_locationid = (PBLong) ids_locations.GetItemNumber(ii_selected - 1, "locationid");
		// The array only carries the slot for the output value; after Select the result sits in
		// element 0, which is why it is read back from lv_location[0].
		lv_location = new IPBValue[]{ls_locationname};
		// "select first" returns at most one row, and ll_locationid is bound into the statement
		// text after "locationid = ".
		PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[]{"select first Name  from Location where locationid = ", " "}, new IPBValue[]{ll_locationid}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ll_locationid}, lv_location, new PBDataType[]{PBDataType.STRING}, (PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
		ls_locationname = (PBString) lv_location[0];
		// Get Company information
		lv_company = new IPBValue[]{ls_company_name};
		// isnull turns a null company name into an empty string, so the header prints blank rather
		// than null.
		PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[]{"select first isnull (\"CompanyName\",'')    from \"Company\" "}, (IPBValue[]) null), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), null, lv_company, new PBDataType[]{PBDataType.STRING}, (PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
		ls_company_name = (PBString) lv_company[0];
		// All five address lines come from the first Address row whose ListId is
		// 'CompanyShipAddress'.
		lv_address = new IPBValue[]{ls_company_adr1, ls_company_adr2, ls_company_adr3, ls_company_adr4, ls_company_adr5};
		PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[]{"select first Addr1,Addr2,Addr3,Addr4,Addr5  from Address where ListId ='CompanyShipAddress' "}, (IPBValue[]) null), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), null, lv_address, new PBDataType[]{PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING, PBDataType.STRING}, (PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
		// The values are read back in the same order as the selected columns, Addr1 through Addr5.
		ls_company_adr1 = (PBString) lv_address[0];
		ls_company_adr2 = (PBString) lv_address[1];
		ls_company_adr3 = (PBString) lv_address[2];
		ls_company_adr4 = (PBString) lv_address[3];
		ls_company_adr5 = (PBString) lv_address[4];
		// Loop the resultset
		for (li_cnt = 1; (bool)(li_cnt <= dw_list.RowCount()); li_cnt += 1) {
			// Check if this row has been checked
			if (!(bool)((PBInt)((PBExtObject)dw_list.Object)[new PBString("cbx"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{li_cnt}), PBBoolean.True] == new PBInt(0))) {
				// InsertRow(0) appends at the end and returns the new row number. A result of 0 or
				// less ends the loop, and only the rows already added are printed.
				ll_newrow = idw_report.InsertRow(0);
				if (!(bool)(ll_newrow > 0))  break;

				// Add report header information ;
				((PBExtObject)idw_report.Object)[new PBString("company_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ll_newrow})] = (PBAny)ls_company_name;
				((PBExtObject)idw_report.Object)[new PBString("company_adr1"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ll_newrow})] = (PBAny)ls_company_adr1;
				((PBExtObject)idw_report.Object)[new PBString("company_adr2"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ll_newrow})] = (PBAny)ls_company_adr2;
				((PBExtObject)idw_report.Object)[new PBString("company_adr3"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ll_newrow})] = (PBAny)ls_company_adr3;
				((PBExtObject)idw_report.Object)[new PBString("company_adr4"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ll_newrow})] = (PBAny)ls_company_adr4;
				((PBExtObject)idw_report.Object)[new PBString("company_adr5"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ll_newrow})] = (PBAny)ls_company_adr5;
				((PBExtObject)idw_report.Object)[new PBString("po_date"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ll_newrow})] = (PBAny)PBSystemFunctions.Today();
				((PBExtObject)idw_report.Object)[new PBString("location_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ll_newrow})] = (PBAny)ls_locationname;
				// Add body informatoun
				((PBExtObject)idw_report.Object)[new PBString("name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ll_newrow})] = ((PBExtObject)dw_list.Object)[new PBString("name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{li_cnt}), PBBoolean.True];
				((PBExtObject)idw_report.Object)[new PBString("po_desc"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ll_newrow})] = ((PBExtObject)dw_list.Object)[new PBString("po_desc"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{li_cnt}), PBBoolean.True];
				((PBExtObject)idw_report.Object)[new PBString("cost"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ll_newrow})] = ((PBExtObject)dw_list.Object)[new PBString("cost"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{li_cnt}), PBBoolean.True];
				((PBExtObject)idw_report.Object)[new PBString("qoh"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ll_newrow})] = ((PBExtObject)dw_list.Object)[new PBString("qoh"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{li_cnt}), PBBoolean.True];
				((PBExtObject)idw_report.Object)[new PBString("replenish"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ll_newrow})] = ((PBExtObject)dw_list.Object)[new PBString("replenish"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{li_cnt}), PBBoolean.True];
				((PBExtObject)idw_report.Object)[new PBString("future_needs"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ll_newrow})] = ((PBExtObject)dw_list.Object)[new PBString("future_needs"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{li_cnt}), PBBoolean.True];
				((PBExtObject)idw_report.Object)[new PBString("vendor_pref_vendor"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ll_newrow})] = ((PBExtObject)dw_list.Object)[new PBString("vendor_pref_vendor"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{li_cnt}), PBBoolean.True];
				// lb_flag was captured from rb_avg_sales before the loop, so qty is copied only in
				// that mode; otherwise qty is left unset on the report row.
				if ((bool)lb_flag) {
					((PBExtObject)idw_report.Object)[new PBString("qty"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ll_newrow})] = ((PBExtObject)dw_list.Object)[new PBString("qty"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{li_cnt}), PBBoolean.True];
				}
			}
		}
		// Print the report
		if ((bool)(idw_report.RowCount() == 0)) {
			((IPBSession) PBSession.CurrentSession).DestroyObject(idw_report);
			// No row was checked, so nothing is printed and the report object has already been
			// destroyed.
			return;
		}
		// The second argument asks for the print dialog. A negative job number means no job was
		// opened, and the method returns.
		ll_printjob = (PBLong) PBSystemFunctions.PrintOpen("Generate PO Report", new PBBoolean(true));
		if ((bool)(ll_printjob < 0))  return;

		// The report is printed into the open job, and PrintClose then ends the job so that it is
		// sent out.
		Sybase.PowerBuilder.Win.PBSystemFunctions.PrintDataWindow(ll_printjob, idw_report);
		PBSystemFunctions.PrintClose(ll_printjob);
		// Destroy the instance
		((IPBSession) PBSession.CurrentSession).DestroyObject(idw_report);
		// The report object is destroyed only after PrintClose, because it is still in use until
		// the job ends.
		return;
	}

	// Filter the item in dropboxdowndatawindow
	[PBFunctionAttribute("uf_filter_dddw", new string[] { "boolean" }, PBModifier.None, PBFunctionType.Protected)]
	public virtual void uf_filter_dddw (PBBoolean ab_switch)
	{
		// Despite its name, this holds the item_id of the current dw_list row.
		PBString ls_locationid = PBString.DefaultValue;
		// Empty until a filter branch below fills it.
		PBString ls_bin = "";
		// When ii_selected is 1, the method returns without changing the bin list's current
		// filter.
		if ((bool)(ii_selected == 1)) {
			return;
		}
		// For example, item "A12" at location 5 gives "inventoryitem = 'A12' and locationid = 5".
		if ((bool)ab_switch) {
			// GetRow() is the row that currently has focus in dw_list, so the filter follows that
			// row's item.
			ls_locationid = dw_list.GetItemString(dw_list.GetRow(), "item_id");
			ls_bin = "inventoryitem = '" + ls_locationid + "' and locationid = " + PBSystemFunctions.String(ids_locations.GetItemNumber(ii_selected - 1, "locationid"));
		}
		else {
			// Filters only by location, for example "locationid= 5", so every bin at that location
			// is listed.
			ls_bin = "locationid= " + PBSystemFunctions.String(ids_locations.GetItemNumber(ii_selected - 1, "locationid"));
		}
		// idw_bin receives the child DataWindow behind the "bin" column. SetFilter only stores the
		// expression, and Filter() then applies it to the child's rows.
		dw_list.GetChild<PBDataWindowChild>("bin", ref idw_bin);
		idw_bin.SetFilter(ls_bin);
		idw_bin.Filter();
	}

	// Assing value to the checkbox
	[PBFunctionAttribute("uf_set_checkall", new string[] { }, PBModifier.None, PBFunctionType.Protected)]
	public virtual void uf_set_checkall ()
	{
		// Mirrors cbx_checkall as 1 or 0, the same values uf_print tests in the cbx column.
		PBInt li_flag = PBInt.DefaultValue;
		PBInt li_cnt = PBInt.DefaultValue;

		if ((bool)(cbx_checkall.Checked == true)) {
			li_flag = 1;
		}
		else {
			li_flag = 0;
		}
		// Writes the flag into every row's cbx cell. With no rows, the loop body does not run and
		// nothing changes.
		for (li_cnt = 1; (bool)(li_cnt <= dw_list.RowCount()); li_cnt += 1) {
			((PBExtObject)dw_list.Object)[new PBString("cbx"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{li_cnt})] = (PBAny)li_flag;
		}
		return;
	}
}
