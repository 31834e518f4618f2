/*
 * Exports the rows ticked in the dw_list grid to an Excel file, and keeps the check-all box in
 * step with those ticks. uf_export asks uf_get_file_name for a target path. That method may reopen
 * the save dialog until the user either accepts an overwrite or picks a new name. uf_export then
 * copies each ticked row into a temporary DataWindow built on d_export_po_report and saves it.
 * Every cell read and write goes through uf_dw_get_item and uf_dw_set_item, which address one
 * column of one row at a time.
 */
using System;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

public partial class c__w_generate_po : c__uo_window {

/// <summary>
/// Sets the check-all box only when the ticks agree: no row with cbx = 1 clears it, and no row with
/// cbx = 0 sets it. For three rows ticked 1, 0, 1, both searches find a row, so the box is left as
/// it was. An empty list also leaves it unchanged.
/// </summary>
[PBFunctionAttribute("uf_set_check", new string[] {}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.FunctionType_Integer)]
public virtual void uf_set_check () {
	if ((bool)(dw_list.RowCount() == (Sybase.PowerBuilder.PBLong)0)){
		return;
	}
	if ((bool)(dw_list.Find(new Sybase.PowerBuilder.PBString("cbx = 1"), (Sybase.PowerBuilder.PBLong)1, dw_list.RowCount()) == (Sybase.PowerBuilder.PBLong)0)){
		cbx_checkall.Checked = new Sybase.PowerBuilder.PBBoolean(false);
	}
	if ((bool)(dw_list.Find(new Sybase.PowerBuilder.PBString("cbx = 0"), (Sybase.PowerBuilder.PBLong)1, dw_list.RowCount()) == (Sybase.PowerBuilder.PBLong)0)){
		cbx_checkall.Checked = new Sybase.PowerBuilder.PBBoolean(true);
	}
}

/// <summary>
/// Reads a single cell by wrapping the row number in a one-element array and passing it, with the
/// column name, through the DataWindow object's indexer.
/// </summary>
private Sybase.PowerBuilder.PBAny uf_dw_get_item (Sybase.PowerBuilder.PBDWObject adw_object, string as_column, Sybase.PowerBuilder.PBLong al_row) {
	Sybase.PowerBuilder.PBLong[] ll_rows = new Sybase.PowerBuilder.PBLong[] { al_row };
	return ((Sybase.PowerBuilder.PBExtObject)adw_object)[new Sybase.PowerBuilder.PBString(as_column), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(ll_rows), Sybase.PowerBuilder.PBBoolean.True];
}

/// <summary>
/// Writes a single cell the same way uf_dw_get_item reads one, so both helpers address cells
/// identically.
/// </summary>
private void uf_dw_set_item (Sybase.PowerBuilder.PBDWObject adw_object, string as_column, Sybase.PowerBuilder.PBLong al_row, Sybase.PowerBuilder.PBAny aa_value) {
	Sybase.PowerBuilder.PBLong[] ll_rows = new Sybase.PowerBuilder.PBLong[] { al_row };
	((Sybase.PowerBuilder.PBExtObject)adw_object)[new Sybase.PowerBuilder.PBString(as_column), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(ll_rows)] = aa_value;
}

[PBFunctionAttribute("uf_export", new string[] {}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.FunctionType_Integer)]
public virtual void uf_export () {
	Sybase.PowerBuilder.Win.PBDataWindow ldw_export = null;
	Sybase.PowerBuilder.PBInt li_rc = Sybase.PowerBuilder.PBInt.DefaultValue;
	Sybase.PowerBuilder.PBLong ll_row = (Sybase.PowerBuilder.PBLong)1;
	Sybase.PowerBuilder.PBLong ll_new = Sybase.PowerBuilder.PBLong.DefaultValue;
	Sybase.PowerBuilder.PBString ls_path = Sybase.PowerBuilder.PBString.DefaultValue;
	Sybase.PowerBuilder.PBString ls_nothing = Sybase.PowerBuilder.PBString.DefaultValue;
	if ((bool)(dw_list.RowCount() == (Sybase.PowerBuilder.PBLong)0)){
		return;
	}
	ls_path = new Sybase.PowerBuilder.PBString("");
	ls_nothing = new Sybase.PowerBuilder.PBString("");
	// The default name passed in is empty, so uf_get_file_name falls back to "Generate PO Report".
	// A result of 0 means the user cancelled, and any value other than 1 also ends the export
	// without writing a file.
	li_rc = uf_get_file_name(ref ls_path, ref ls_nothing);
	if ((bool)(li_rc == new Sybase.PowerBuilder.PBInt(0))){
		return;
	}
	if ((bool)(li_rc != new Sybase.PowerBuilder.PBInt(1))){
		return;
	}
	// The export grid is a separate, invisible DataWindow, so dw_list keeps its own layout and
	// data. It is bound to the application's transaction object before rows are inserted.
	ldw_export = (Sybase.PowerBuilder.Win.PBDataWindow)base.CreateInstance(typeof(Sybase.PowerBuilder.Win.PBDataWindow));
	ldw_export.DataObject = new Sybase.PowerBuilder.PBString("d_export_po_report");
	ldw_export.SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
	ll_row = (Sybase.PowerBuilder.PBLong)1;
	while ((bool)(ll_row <= dw_list.RowCount())){
		// Any nonzero cbx value counts as ticked.
		if ((bool)((Sybase.PowerBuilder.PBInt)uf_dw_get_item(dw_list.Object, "cbx", ll_row) != new Sybase.PowerBuilder.PBInt(0))){
			// InsertRow(0) appends after the last row. If it fails, the loop stops, but the rows
			// already copied are still saved below.
			ll_new = ldw_export.InsertRow((Sybase.PowerBuilder.PBLong)0);
			if (!(bool)(ll_new > (Sybase.PowerBuilder.PBLong)0)){
				break;
			}
			uf_dw_set_item(ldw_export.Object, "name", ll_new, uf_dw_get_item(dw_list.Object, "name", ll_row));
			// Several export columns take their data from differently named list columns: po_desc
			// fills description, inventorydetails_po fills on_po, and inventorydetails_bo fills
			// on_so.
			uf_dw_set_item(ldw_export.Object, "description", ll_new, uf_dw_get_item(dw_list.Object, "po_desc", ll_row));
			uf_dw_set_item(ldw_export.Object, "cost", ll_new, uf_dw_get_item(dw_list.Object, "cost", ll_row));
			uf_dw_set_item(ldw_export.Object, "main_qoh", ll_new, uf_dw_get_item(dw_list.Object, "main_qoh", ll_row));
			uf_dw_set_item(ldw_export.Object, "qoh", ll_new, uf_dw_get_item(dw_list.Object, "qoh", ll_row));
			uf_dw_set_item(ldw_export.Object, "on_po", ll_new, uf_dw_get_item(dw_list.Object, "inventorydetails_po", ll_row));
			uf_dw_set_item(ldw_export.Object, "on_so", ll_new, uf_dw_get_item(dw_list.Object, "inventorydetails_bo", ll_row));
			uf_dw_set_item(ldw_export.Object, "replenish", ll_new, uf_dw_get_item(dw_list.Object, "replenish", ll_row));
			uf_dw_set_item(ldw_export.Object, "future_needs", ll_new, uf_dw_get_item(dw_list.Object, "future_needs", ll_row));
			if ((bool)ib_qbtrackbinlocation){
				// Describe with Evaluate returns the display text of the lookup rather than the
				// stored code. For row 5, the expression is "Evaluate('LookUpDisplay(bin)', 5)".
				// The bin column is filled only when bin-location tracking is on.
				uf_dw_set_item(ldw_export.Object, "bin", ll_new, (Sybase.PowerBuilder.PBAny)dw_list.Describe(new Sybase.PowerBuilder.PBString("Evaluate('LookUpDisplay(bin)', ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_row) + new Sybase.PowerBuilder.PBString(")")));
			}
			uf_dw_set_item(ldw_export.Object, "preffered_vendor", ll_new, (Sybase.PowerBuilder.PBAny)dw_list.Describe(new Sybase.PowerBuilder.PBString("Evaluate('LookUpDisplay(vendor_pref_vendor)', ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_row) + new Sybase.PowerBuilder.PBString(")")));
			uf_dw_set_item(ldw_export.Object, "vendor", ll_new, (Sybase.PowerBuilder.PBAny)dw_list.Describe(new Sybase.PowerBuilder.PBString("Evaluate('LookUpDisplay(vendor)', ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_row) + new Sybase.PowerBuilder.PBString(")")));
		}
		ll_row += (Sybase.PowerBuilder.PBLong)1;
	}
	// Saves in Excel5 format with column headings included, then releases the temporary
	// DataWindow.
	ldw_export.SaveAs(ls_path, new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.Excel5), new Sybase.PowerBuilder.PBBoolean(true));
	((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(ldw_export);
}

/// <summary>
/// Returns 1 when a path has been chosen and any overwrite has been accepted, 0 on cancel, or the
/// dialog's own result otherwise. Both arguments are updated in place, so the caller receives the
/// chosen path.
/// </summary>
[PBFunctionAttribute("uf_get_file_name", new string[] {"ref string", "ref string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.FunctionType_Integer)]
public virtual Sybase.PowerBuilder.PBInt uf_get_file_name (ref Sybase.PowerBuilder.PBString as_path_name, ref Sybase.PowerBuilder.PBString as_default_filename) {
	Sybase.PowerBuilder.PBString ls_insertionpath = Sybase.PowerBuilder.PBString.DefaultValue;
	Sybase.PowerBuilder.PBString ls_filter = Sybase.PowerBuilder.PBString.DefaultValue;
	Sybase.PowerBuilder.PBInt li_return = Sybase.PowerBuilder.PBInt.DefaultValue;
	Sybase.PowerBuilder.PBInt li_response = Sybase.PowerBuilder.PBInt.DefaultValue;
	if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)as_default_filename)){
		as_default_filename = new Sybase.PowerBuilder.PBString("");
	}
	as_default_filename = Sybase.PowerBuilder.PBSystemFunctions.Trim(as_default_filename);
	if ((bool)(as_default_filename == new Sybase.PowerBuilder.PBString(""))){
		as_default_filename = new Sybase.PowerBuilder.PBString("Generate PO Report");
	}
	if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)as_path_name)){
		as_path_name = new Sybase.PowerBuilder.PBString("");
	}
	as_path_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(as_path_name);
	// With no starting path, the dialog opens in the executable's folder. If the program runs from
	// C:\App, the path becomes C:\App\Generate PO Report.
	if ((bool)(as_path_name == new Sybase.PowerBuilder.PBString(""))){
		ls_insertionpath = (Sybase.PowerBuilder.PBString)(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath));
		as_path_name = ls_insertionpath + new Sybase.PowerBuilder.PBString("\\") + as_default_filename;
	}
	ls_filter = new Sybase.PowerBuilder.PBString("Microsoft Excel (*.xls),*xls");
	// On success, as_path_name holds the full chosen path and as_default_filename holds the file
	// name, which the overwrite warning below shows.
	li_return = Sybase.PowerBuilder.Win.PBSystemFunctions.GetFileSaveName(new Sybase.PowerBuilder.PBString("Export Generate PO Report"), ref as_path_name, ref as_default_filename, new Sybase.PowerBuilder.PBString("xls"), ls_filter);
	if ((bool)(li_return == new Sybase.PowerBuilder.PBInt(1))){
		if ((bool)Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(as_path_name)){
			// Button 2 (No) is the default, so pressing Enter does not overwrite.
			li_response = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Warning"), new Sybase.PowerBuilder.PBString("The file ") + as_default_filename + new Sybase.PowerBuilder.PBString(" already exists.\nWould you like to overwrite it?"), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation), new Sybase.PowerBuilder.PBButtonValue(Sybase.PowerBuilder.PBButton.YesNoCancel), new Sybase.PowerBuilder.PBInt(2));
			if ((bool)(li_response == new Sybase.PowerBuilder.PBInt(2))){
				// The middle button of Yes/No/Cancel means No, so the save dialog opens again,
				// starting from the name the user just picked. Yes returns 1, and Cancel returns 0
				// so that the export stops.
				return uf_get_file_name(ref as_path_name, ref as_default_filename);
			}
			if ((bool)(li_response == new Sybase.PowerBuilder.PBInt(3))){
				return new Sybase.PowerBuilder.PBInt(0);
			}
		}
	}
	return li_return;
}
 
[PBFunctionAttribute("uf_recalculate_item_cost", new string[] {}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.FunctionType_Integer)]
public virtual Sybase.PowerBuilder.PBInt uf_recalculate_item_cost () {
	Sybase.PowerBuilder.PBDouble ld_temp = Sybase.PowerBuilder.PBDouble.DefaultValue;
	Sybase.PowerBuilder.PBInt i = Sybase.PowerBuilder.PBInt.DefaultValue;
	// The cost loop runs only when this configuration value equals the string "true".
	if ((bool)(c__gf_getconfigvalue.gf_getconfigvalue(new Sybase.PowerBuilder.PBString("Is.Tax.Included.By.Default")) == new Sybase.PowerBuilder.PBString("true"))){
		i = new Sybase.PowerBuilder.PBInt(1);
		while ((bool)(i <= (Sybase.PowerBuilder.PBInt)dw_list.RowCount())){
			ld_temp = (Sybase.PowerBuilder.PBDouble)uf_dw_get_item(dw_list.Object, "cost", (Sybase.PowerBuilder.PBLong)i);
			i += (Sybase.PowerBuilder.PBInt)(short)1;
		}
	}
	// The result is 1 whichever branch was taken.
	return new Sybase.PowerBuilder.PBInt(1);
}

}
