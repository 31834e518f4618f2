/*
 * Shows and edits the desired quantity on hand of each inventory item at one chosen location, with
 * search, column sort, save, print, import and export. Open posts ue_postopen, which fills the
 * location list from lds_locations. Choosing a location retrieves dw_list for that location's id,
 * and uf_setfilter combines the search expression in is_window_filter with an IsActive clause.
 * itemchanged validates each des_qoh edit and sets ib_change, and ue_save writes the modified rows
 * with direct UPDATE statements on the shared sqlca transaction, committing or rolling back the
 * whole batch. closequery, ue_close, Refresh and the location list read or clear ib_change, and
 * the code relies on item i of ddlb_location matching row i of lds_locations.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;
using PBDataStore = Sybase.PowerBuilder.Win.PBDataStore;

[PBFieldInfoCollection(new object[] {"Width", 4411, typeof(PBInt), "Height", 1848, typeof(PBInt), "TitleBar", true, typeof(PBBoolean), "Title", "Untitled", typeof(PBString), "ControlMenu", true, typeof(PBBoolean), "MinBox", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong), "Icon", "AppIcon!", typeof(PBString), "Center", true, typeof(PBBoolean)})]
[PBGroupAttribute("w_desired_qoh_level", PBGroupType.window, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
public partial class c__w_desired_qoh_level : PBWindow {
	// Dirty flag for unsaved des_qoh edits. dw_list.itemchanged sets it once a value passes
	// validation. A successful ue_save, Refresh, a location change and answering No in ue_close
	// clear it. closequery and the location list check it before data is discarded.
	public PBBoolean ib_change = PBBoolean.False;
	
	// 1-based position of the chosen entry in ddlb_location. It stays 0 until the user picks a
	// location, and Refresh and Print do nothing while it is 0. ue_save, uf_export and Print turn
	// it into a location id, the first through the list text and Print through the matching
	// lds_locations row.
	public PBInt ii_current_location_index = (PBInt)0;
	
	// Search part of the dw_list filter, where "1=1" means no search restriction. cb_search
	// replaces it with a parenthesised expression, and uf_setfilter appends the IsActive clause,
	// giving for example "1=1 and IsActive = 1".
	public PBString is_window_filter = (PBString)"1=1";
	
	// Current sort of dw_list. Each title click in dw_list.clicked rewrites it, and Refresh, Reset
	// and the include-inactive checkbox reapply it, so rebuilding the filter keeps the user's
	// chosen order.
	public PBString is_sort_column = (PBString)"name A, desc A, qoh A, des_qoh A";
	
	// Sort applied whenever a location is newly selected and to the printed report, whatever the
	// title clicks have set.
	public PBString is_sort_column_default = (PBString)"name A, desc A, qoh A, des_qoh A";
	
	public c__uo_refresh uo_refresh;
	public c__cb_refresh cb_refresh;
	public c__cb_close cb_close;
	public c__cb_import cb_import;
	public c__cb_export cb_export;
	public c__cb_print cb_print;
	public c__cb_save cb_save;
	public c__cbx_include_inactive cbx_include_inactive;
	public c__dw_list dw_list;
	public c__cb_reset cb_reset;
	public c__cb_search cb_search;
	public c__ddlb_filter ddlb_filter;
	public c__st_in st_in;
	public c__sle_look_for sle_look_for;
	public c__ddlb_location ddlb_location;
	public c__st_look_for st_look_for;
	public c__st_location st_location;
	// Location lookup datastore. It is not created in create() but in ue_postopen, so
	// uf_get_location_id and Print only find rows in it after that posted event has run.
	public c__uo_datastore lds_locations;
	
	public c__w_desired_qoh_level() {
		_init();
	}
	
	// Posted from open, so it runs after open has returned. It selects "All fields" in ddlb_filter
	// and binds dw_list to the application transaction without retrieving anything; rows arrive
	// only when a location is chosen. It then loads d_locations into lds_locations and adds each
	// row's name to ddlb_location in row order, which is what makes list index i equal datastore
	// row i.
	[PBEventAttribute("ue_postopen")]
	public virtual void ue_postopen() {
		PBInt li_index = PBInt.DefaultValue;
		PBInt li_row_count = PBInt.DefaultValue;
		
		ddlb_filter.SelectItem((PBInt)1);
		// Redraw stays off while the location list is filled and is turned back on at the end of
		// the event.
		dw_list.SetRedraw((PBBoolean)false);
		dw_list.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		lds_locations = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
		lds_locations.DataObject = (PBString)"d_locations";
		lds_locations.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		lds_locations.Retrieve();
		li_row_count = (PBInt)lds_locations.RowCount();
		li_index = (PBInt)1;
		while((PBBoolean)(li_index <= li_row_count)) {
			// Items are appended and ddlb_location has Sorted set to false, so the list keeps the
			// datastore's row order.
			ddlb_location.AddItem((PBString)lds_locations.Object[(PBString)"name", (PBUInt)1, li_index]);
			li_index += (PBInt)(short)1;
		}
		dw_list.SetRedraw((PBBoolean)true);
	}
	
	// Writes every modified des_qoh in dw_list to the inventory table for the current location,
	// one UPDATE per row. It then commits all of them, or rolls back after the first failed
	// statement. Callers read ib_change afterwards, which stays true only when the save failed.
	[PBEventAttribute("ue_save")]
	public virtual void ue_save() {
		PBInt li_count = PBInt.DefaultValue;
		PBInt li_index = PBInt.DefaultValue;
		PBInt li_location_id = PBInt.DefaultValue;
		PBLong li_des_qoh = PBLong.DefaultValue;
		PBString li_list_id = PBString.DefaultValue;
		PBDWItemStatusValue li_status = default(PBDWItemStatusValue);
		PBBoolean lb_update = (PBBoolean)true;
		PBLong ll_current_row = (PBLong)(PBInt)0;
		
		// The current row is kept as a row number, not an id, and is handed back to
		// rowfocuschanged after the filter is rebuilt at the end.
		ll_current_row = dw_list.GetRow();
		dw_list.SetRedraw((PBBoolean)false);
		// Clearing the filter brings rows hidden by a search or by the IsActive clause back into
		// the primary buffer. GetItemStatus below reads only the primary buffer, so this step is
		// what lets edits in those rows be saved as well.
		dw_list.SetFilter((PBString)"");
		dw_list.Filter();
		li_count = (PBInt)dw_list.RowCount();
		li_index = (PBInt)1;
		while((PBBoolean)(li_index <= li_count)) {
			li_status = dw_list.GetItemStatus(li_index, 0, PBDWBuffer.Primary);
			// Only rows whose status is DataModified or NewModified are written, and unchanged
			// rows are skipped.
			if (li_status == PBDWItemStatus.DataModified | li_status == PBDWItemStatus.NewModified) {
				li_des_qoh = (PBLong)dw_list.Object[(PBString)"des_qoh", (PBUInt)1, li_index];
				li_list_id = (PBString)dw_list.Object[(PBString)"list_id", (PBUInt)1, li_index];
				// The location id is looked up from the selected list text for each modified row,
				// so every UPDATE in the batch targets the same location.
				li_location_id = uf_get_location_id(ddlb_location.text(ii_current_location_index));
				// A desired QOH of 0 is stored as NULL, and any other value is stored as entered;
				// for example 25 becomes DesiredQOH = 25.
				if (li_des_qoh == (PBLong)(PBInt)0) {
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new string[] {"update inventory    set DesiredQOH = null    where InventoryItem = ", " and locationid = ", " "}, new IPBValue[] {li_list_id, li_location_id}), new IPBValue[] {li_list_id, li_location_id}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				}
				else {
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new string[] {"update inventory    set DesiredQOH = ", "    where InventoryItem = ", " and locationid = ", " "}, new IPBValue[] {li_des_qoh, li_list_id, li_location_id}), new IPBValue[] {li_des_qoh, li_list_id, li_location_id}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				}
				// SQLCode -1 marks a failed statement. The loop stops at the first failure, so
				// later modified rows are not attempted, and the rollback below undoes the earlier
				// rows of this batch.
				if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == (PBLong)(PBInt)(-1)) {
					PBSystemFunctions.MessageBox((PBString)"Error", (PBString)("Failed to update desired quantity on hand." + "\r\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText));
					lb_update = (PBBoolean)false;
					break;
				}
			}
			li_index += (PBInt)(short)1;
		}
		// On success ib_change is cleared and the work is committed through the transaction's
		// uf_commit. On failure ib_change stays true, which ue_close and the location list use to
		// keep the window and the location as they are.
		if ((PBBoolean)lb_update) {
			ib_change = (PBBoolean)false;
			c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
		}
		else {
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
		}
		// The search and IsActive filter removed at the start are reapplied before the saved row
		// number is refocused. rowfocuschanged ignores that number if it now lies beyond the row
		// count.
		uf_setfilter();
		dw_list.rowfocuschanged(ll_current_row);
		dw_list.SetRedraw((PBBoolean)true);
	}
	
	// Close path with a save prompt. With no pending change it closes at once. Yes saves, and a
	// failed save leaves the window open; No drops the edits; Cancel returns. Close fires
	// closequery again, which lets the window go once ib_change is false.
	[PBEventAttribute("ue_close")]
	public virtual void ue_close() {
		PBInt li_return_code = PBInt.DefaultValue;
		
		if ((PBBoolean)(ib_change == (PBBoolean)true)) {
			// MessageBox with YesNoCancel returns 1, 2 or 3 for Yes, No and Cancel.
			li_return_code = PBSystemFunctions.MessageBox((PBString)"Confirmation", (PBString)"Do you want to save changes?", PBIcon.Question, PBButton.YesNoCancel);
			if (li_return_code == (PBInt)1) {
				ue_save();
				// ue_save leaves ib_change true only when an UPDATE failed, so this return keeps
				// the window and its edits.
				if ((PBBoolean)ib_change) {
					return;
				}
			}
			else if (li_return_code == (PBInt)2) {
				// Clearing the flag is what lets the closequery fired by Close below return 0
				// instead of posting this event again.
				ib_change = (PBBoolean)false;
			}
			else if (li_return_code == (PBInt)3) {
				return;
			}
		}
		PBSystemFunctions.Close((PBWindow)this);
	}
	
	// Guards uf_export behind a non-empty dw_list. uf_export retrieves its own report data and
	// does not read dw_list rows.
	[PBEventAttribute("ue_export")]
	public virtual void ue_export() {
		// RowCount counts only rows passing the current filter, so a search that hides every row
		// also blocks export.
		if ((PBBoolean)(dw_list.RowCount() > (PBLong)(PBInt)0)) {
			uf_export();
		}
		else {
			PBSystemFunctions.MessageBox((PBString)"Warning", (PBString)"No data to export", PBIcon.Exclamation);
		}
	}
	
	// Rebuilds the dw_list filter from is_window_filter plus an IsActive clause. With the checkbox
	// ticked, "between 0 and 1" lets active and inactive rows through; unticked, only IsActive = 1
	// passes. Filter() must follow SetFilter for the new expression to take effect.
	[PBFunctionAttribute("uf_setfilter", new string[] {}, PBModifier.Public, PBFunctionType.Function)]
	public virtual void uf_setfilter() {
		if ((PBBoolean)cbx_include_inactive.Checked) {
			dw_list.SetFilter(is_window_filter + (PBString)" and IsActive between 0 and 1");
		}
		else {
			dw_list.SetFilter(is_window_filter + (PBString)" and IsActive = 1");
		}
		dw_list.Filter();
	}
	
	// Linear search of lds_locations for the first row whose name equals location_name, returning
	// that row's locationid. When two locations share a name the first one wins. With no match, or
	// before lds_locations has rows, the loop ends and PBInt's default value is returned, which
	// callers pass on unchanged to Retrieve or the UPDATE.
	[PBFunctionAttribute("uf_get_location_id", new string[] {"string"}, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBInt uf_get_location_id(PBString location_name) {
		PBInt li_row_count = PBInt.DefaultValue;
		PBInt li_index = PBInt.DefaultValue;
		
		li_row_count = (PBInt)lds_locations.RowCount();
		li_index = (PBInt)1;
		while((PBBoolean)(li_index <= li_row_count)) {
			if ((PBBoolean)((PBString)lds_locations.Object[(PBString)"name", (PBUInt)1, li_index] == location_name)) {
				return (PBInt)lds_locations.Object[(PBString)"locationid", (PBUInt)1, li_index];
			}
			li_index += (PBInt)(short)1;
		}
		return PBInt.DefaultValue;
	}
	
	// Asks for a target file and retrieves d_desired_qoh_report for the current location into a
	// temporary datastore. It sorts the rows and saves them as Excel or CSV, depending on the
	// extension of the chosen path. uo_refresh shows "Exporting..." meanwhile and is hidden again
	// on each path that follows showing it.
	[PBFunctionAttribute("uf_export", new string[] {}, PBModifier.Public, PBFunctionType.Function)]
	public virtual void uf_export() {
		PBString ls_path = PBString.DefaultValue;
		PBString ls_original_path = PBString.DefaultValue;
		PBString ls_ext = PBString.DefaultValue;
		PBInt li_return_code = PBInt.DefaultValue;
		PBDataStore lds_data_store = null;
		PBInt li_index = PBInt.DefaultValue;
		PBInt li_row_count = PBInt.DefaultValue;
		PBString ls_temp_item = PBString.DefaultValue;
		
		ls_path = (PBString)"";
		ls_original_path = (PBString)"";
		// Arguments map by position, so ls_original_path receives the full chosen path and ls_path
		// the file name. A return of 0 (dialog cancelled), or any other value except 1, ends the
		// export without a message.
		li_return_code = uf_get_file_name(ref ls_original_path, ref ls_path);
		if (li_return_code == (PBInt)0) {
			return;
		}
		if ((PBBoolean)(li_return_code != (PBInt)1)) {
			return;
		}
		// The status overlay is shown only after a file has been chosen, so cancelling the dialog
		// never leaves it visible.
		uo_refresh.st_message.Text = (PBString)"Exporting...";
		uo_refresh.Visible = true;
		lds_data_store = (PBDataStore)CreateInstance(typeof(PBDataStore));
		lds_data_store.DataObject = (PBString)"d_desired_qoh_report";
		lds_data_store.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		// The report is retrieved fresh from the database, so edits not yet saved in dw_list do
		// not appear in the file.
		lds_data_store.Retrieve(uf_get_location_id(ddlb_location.text(ii_current_location_index)));
		// An empty result hides the status overlay before the warning is shown, so it does not
		// stay on screen.
		if ((PBBoolean)(lds_data_store.RowCount() < (PBLong)(PBInt)1)) {
			uo_refresh.st_message.Text = (PBString)"";
			uo_refresh.Visible = false;
			PBSystemFunctions.MessageBox((PBString)"Warning", (PBString)"Object, created for export, is empty", PBIcon.Exclamation);
			return;
		}
		// Report rows are sorted by site, item, Description, qoh and des_qoh, independent of the
		// order shown in dw_list.
		lds_data_store.SetSort((PBString)"site A, item A, Description A, qoh A, des_qoh A");
		lds_data_store.Sort();
		// The extension is the text after the last dot of the full path. For "report.xls" Len is
		// 10 and LastPos is 7, so Right takes 3 characters, giving "xls". Without a dot LastPos is
		// 0 and the whole path is taken, which falls to the unsupported branch. Upper makes the
		// comparison case-insensitive.
		ls_ext = (PBString)PBSystemFunctions.Right(ls_original_path, PBSystemFunctions.Len(ls_original_path) - PBSystemFunctions.LastPos(ls_original_path, (PBString)"."));
		if ((PBBoolean)(PBSystemFunctions.Upper(ls_ext) == (PBString)"XLS")) {
			// The true argument writes column headings as the first row.
			li_return_code = lds_data_store.SaveAs(ls_original_path, PBSaveAsType.Excel, true);
		}
		else if ((PBBoolean)(PBSystemFunctions.Upper(ls_ext) == (PBString)"CSV")) {
			// Before CSV output, each Item value that begins with a double quote gets extra
			// quotes, and the changed value is written back into the datastore. For example "ABC"
			// becomes """ABC""", and "ABC with no closing quote becomes """ABC".
			li_row_count = (PBInt)lds_data_store.RowCount();
			li_index = (PBInt)1;
			while((PBBoolean)(li_index <= li_row_count)) {
				ls_temp_item = (PBString)lds_data_store.GetItemString(li_index, "Item");
				// Mid(x, 1, 1) is the first character and Mid(x, Len(x), 1) the last, so the two
				// tests look at both ends of the item text.
				if ((PBBoolean)(PBSystemFunctions.Mid(ls_temp_item, (PBLong)(PBInt)1, (PBLong)(PBInt)1) == (PBString)"\"")) {
					if ((PBBoolean)(PBSystemFunctions.Mid(ls_temp_item, PBSystemFunctions.Len(ls_temp_item), (PBLong)(PBInt)1) == (PBString)"\"")) {
						ls_temp_item = (PBString)"\"\"" + ls_temp_item + (PBString)"\"\"";
					}
					else {
						ls_temp_item = (PBString)"\"\"" + ls_temp_item + (PBString)"\"";
					}
					lds_data_store.SetItem(li_index, "Item", ls_temp_item);
				}
				li_index += (PBInt)(short)1;
			}
			li_return_code = lds_data_store.SaveAs(ls_original_path, PBSaveAsType.CSV, true);
		}
		else {
			// Setting the code to 1 makes the write-error check below pass, so an unsupported
			// extension shows only its own warning.
			li_return_code = (PBInt)1;
			PBSystemFunctions.MessageBox((PBString)"Warning", (PBString)"Unable to export data. Unsupported file type!", PBIcon.Exclamation);
		}
		if ((PBBoolean)(li_return_code != (PBInt)1)) {
			PBSystemFunctions.MessageBox((PBString)"Warning", (PBString)"Unable to export data. Error writing to file!", PBIcon.Exclamation);
		}
		uo_refresh.st_message.Text = (PBString)"";
		uo_refresh.Visible = false;
	}
	
	// Fills in a default file name and folder when none is given, shows the save dialog, and asks
	// before overwriting an existing file. It returns GetFileSaveName's code: 1 when a file was
	// chosen, 0 when the dialog was cancelled. Cancel on the overwrite prompt reopens the dialog
	// by calling itself with the current values. This repeats until the user picks a new name,
	// accepts the overwrite, or cancels the dialog.
	[PBFunctionAttribute("uf_get_file_name", new string[] {"ref string", "ref string"}, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBInt uf_get_file_name(ref PBString as_path_name, ref PBString as_default_filename) {
		PBString ls_current_directory = PBString.DefaultValue;
		PBString ls_file_types = PBString.DefaultValue;
		PBInt li_return_code = PBInt.DefaultValue;
		PBInt li_return = PBInt.DefaultValue;
		
		// Set some defaults if they're not passed in
		if ((PBBoolean)PBSystemFunctions.IsNull(as_default_filename)) {
			// Null and blank arguments are normalised, so an empty file name becomes "Desired QOH
			// level Report".
			as_default_filename = (PBString)"";
		}
		as_default_filename = (PBString)PBSystemFunctions.Trim(as_default_filename);
		if (as_default_filename == (PBString)"") {
			as_default_filename = (PBString)"Desired QOH level Report";
		}
		if ((PBBoolean)PBSystemFunctions.IsNull(as_path_name)) {
			as_path_name = (PBString)"";
		}
		as_path_name = (PBString)PBSystemFunctions.Trim(as_path_name);
		// An empty path becomes the executable's folder, a backslash and the default file name.
		if (as_path_name == (PBString)"") {
			ls_current_directory = (PBString)(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath));
			as_path_name = ls_current_directory + (PBString)"\\" + as_default_filename;
		}
		ls_file_types = (PBString)"Microsoft Excel (*.xls),*xls," + (PBString)"CSV file (*.csv),*.csv";
		// "xls" is the extension the dialog adds when the user types none. ls_file_types holds
		// description and pattern pairs separated by commas.
		li_return_code = PBSystemFunctions.GetFileSaveName((PBString)"Export Desired QOH level Report", ref as_path_name, ref as_default_filename, (PBString)"xls", ls_file_types);
		// The overwrite question is asked only when the dialog returned 1 and the chosen path
		// already exists.
		if (li_return_code == (PBInt)1 && (PBBoolean)PBSystemFunctions.FileExists(as_path_name)) {
			// Button 2 (Cancel) is the default, so pressing Enter at this prompt does not
			// overwrite.
			li_return = PBSystemFunctions.MessageBox((PBString)"Warning", (PBString)"The file " + as_default_filename + (PBString)" already exists.\nWould you like to overwrite it?", PBIcon.Question, PBButton.OKCancel, 2);
			if (li_return == (PBInt)2) {
				// Recursion passes the path and name just chosen back in, so the dialog reopens on
				// them. Its return code becomes this call's result.
				return uf_get_file_name(ref as_path_name, ref as_default_filename);
			}
		}
		return li_return_code;
	}
	
	// Instantiates each child control and registers all 17 in the window's Control array, indexed
	// 1 to 17. destroy releases the same 17 controls. lds_locations is not among them.
	[PBEventAttribute("create")]
	public override void create() {
		uo_refresh = (c__uo_refresh)CreateInstance((PBPowerObject)this, "c__uo_refresh");
		cb_refresh = (c__cb_refresh)CreateInstance((PBPowerObject)this, "c__cb_refresh");
		cb_close = (c__cb_close)CreateInstance((PBPowerObject)this, "c__cb_close");
		cb_import = (c__cb_import)CreateInstance((PBPowerObject)this, "c__cb_import");
		cb_export = (c__cb_export)CreateInstance((PBPowerObject)this, "c__cb_export");
		cb_print = (c__cb_print)CreateInstance((PBPowerObject)this, "c__cb_print");
		cb_save = (c__cb_save)CreateInstance((PBPowerObject)this, "c__cb_save");
		cbx_include_inactive = (c__cbx_include_inactive)CreateInstance((PBPowerObject)this, "c__cbx_include_inactive");
		dw_list = (c__dw_list)CreateInstance((PBPowerObject)this, "c__dw_list");
		cb_reset = (c__cb_reset)CreateInstance((PBPowerObject)this, "c__cb_reset");
		cb_search = (c__cb_search)CreateInstance((PBPowerObject)this, "c__cb_search");
		ddlb_filter = (c__ddlb_filter)CreateInstance((PBPowerObject)this, "c__ddlb_filter");
		st_in = (c__st_in)CreateInstance((PBPowerObject)this, "c__st_in");
		sle_look_for = (c__sle_look_for)CreateInstance((PBPowerObject)this, "c__sle_look_for");
		ddlb_location = (c__ddlb_location)CreateInstance((PBPowerObject)this, "c__ddlb_location");
		st_look_for = (c__st_look_for)CreateInstance((PBPowerObject)this, "c__st_look_for");
		st_location = (c__st_location)CreateInstance((PBPowerObject)this, "c__st_location");
		Control.AssignFrom((PBArray)(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[]{1, 17}), new PBDragObject[]{uo_refresh, cb_refresh, cb_close, cb_import, cb_export, cb_print, cb_save, cbx_include_inactive, dw_list, cb_reset, cb_search, ddlb_filter, st_in, sle_look_for, ddlb_location, st_look_for, st_location})));
	}
	
	// Releases the child controls in the same order create made them.
	[PBEventAttribute("destroy")]
	public override void destroy() {
		PBSession.CurrentSession.DestroyObject(uo_refresh);
		PBSession.CurrentSession.DestroyObject(cb_refresh);
		PBSession.CurrentSession.DestroyObject(cb_close);
		PBSession.CurrentSession.DestroyObject(cb_import);
		PBSession.CurrentSession.DestroyObject(cb_export);
		PBSession.CurrentSession.DestroyObject(cb_print);
		PBSession.CurrentSession.DestroyObject(cb_save);
		PBSession.CurrentSession.DestroyObject(cbx_include_inactive);
		PBSession.CurrentSession.DestroyObject(dw_list);
		PBSession.CurrentSession.DestroyObject(cb_reset);
		PBSession.CurrentSession.DestroyObject(cb_search);
		PBSession.CurrentSession.DestroyObject(ddlb_filter);
		PBSession.CurrentSession.DestroyObject(st_in);
		PBSession.CurrentSession.DestroyObject(sle_look_for);
		PBSession.CurrentSession.DestroyObject(ddlb_location);
		PBSession.CurrentSession.DestroyObject(st_look_for);
		PBSession.CurrentSession.DestroyObject(st_location);
	}
	
	// Sets the window icon to main.ico in the executable's folder, sets the title and brings the
	// window to the top. Data loading is posted as ue_postopen so that it runs after this event
	// returns 0.
	[PBEventTokenAttribute(PBEventTokens.open)]
	[PBEventAttribute("open")]
	public override PBLong open() {
		PBString ls_icon = (PBString)"main.ico";
		
		ls_icon = (PBString)Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + (PBString)"\\main.ico";
		Icon = ls_icon;
		Title = (PBString)"Desired QOH level";
		BringToTop = (PBBoolean)true;
		PBSession.CurrentSession.PostMethod(this, "ue_postopen", new PBArgument[0]);
		return (PBLong)(PBInt)0;
	}
	
	// AcceptText runs first, so a value still in the edit box goes through itemchanged and can set
	// ib_change. A return of 1 cancels this close. The posted ue_close then prompts and calls
	// Close again, which comes back here and passes once ib_change is false.
	[PBEventTokenAttribute(PBEventTokens.closequery)]
	[PBEventAttribute("closequery")]
	public override PBLong closequery() {
		dw_list.AcceptText();
		if ((PBBoolean)(!ib_change)) {
			return (PBLong)(PBInt)0;
		}
		PBSession.CurrentSession.PostMethod(this, "ue_close", new PBArgument[0]);
		return (PBLong)(PBInt)1;
	}
	
	[PBFieldInfoCollection(new object[] {"Visible", false, typeof(PBBoolean), "X", 992, typeof(PBInt), "Y", 696, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "is_text", "Refreshing...", typeof(PBString)})]
	public partial class c__uo_refresh : c__uo_status {
		[PBEventAttribute("destroy")]
		public override void destroy() {
			base.destroy();
		}
		
		public c__uo_refresh() {
			_init();
		}
		
	}
	// Refresh button. It reloads the current location's rows from the database and drops unsaved
	// edits without a prompt, because ib_change is cleared first. It also resets the search:
	// ddlb_filter goes back to "All fields", is_window_filter back to "1=1", then the IsActive
	// clause and is_sort_column are reapplied. With no location chosen (index 0), only ib_change
	// is cleared.
	[PBFieldInfoCollection(new object[] {"X", 2386, typeof(PBInt), "Y", 152, typeof(PBInt), "Width", 256, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Refresh", typeof(PBString)})]
	public class c__cb_refresh : PBCommandButton {
		[PBEventTokenAttribute(PBEventTokens.clicked)]
		[PBEventAttribute("clicked")]
		public override PBLong clicked() {
			PBLong lli_location_id = PBLong.DefaultValue;
			
			((c__w_desired_qoh_level)Parent).ib_change = (PBBoolean)false;
			if ((PBBoolean)(((PBLong)((c__w_desired_qoh_level)Parent).ii_current_location_index) > (PBLong)(PBInt)0)) {
				lli_location_id = (PBLong)((c__w_desired_qoh_level)Parent).uf_get_location_id(((c__w_desired_qoh_level)Parent).ddlb_location.text(((c__w_desired_qoh_level)Parent).ii_current_location_index));
				((c__w_desired_qoh_level)Parent).dw_list.SetRedraw((PBBoolean)false);
				((c__w_desired_qoh_level)Parent).dw_list.Retrieve(lli_location_id);
				((c__w_desired_qoh_level)Parent).ddlb_filter.SelectItem((PBInt)1);
				((c__w_desired_qoh_level)Parent).dw_list.SetFilter((PBString)"");
				((c__w_desired_qoh_level)Parent).dw_list.Filter();
				((c__w_desired_qoh_level)Parent).is_window_filter = (PBString)"1=1";
				((c__w_desired_qoh_level)Parent).uf_setfilter();
				((c__w_desired_qoh_level)Parent).dw_list.SetSort(((c__w_desired_qoh_level)Parent).is_sort_column);
				((c__w_desired_qoh_level)Parent).dw_list.Sort();
				((c__w_desired_qoh_level)Parent).dw_list.SetRedraw((PBBoolean)true);
			}
			return (PBLong)(PBInt)0;
		}
		
		private void _init() {
			X = (PBInt)2386;
			Y = (PBInt)152;
			Width = (PBInt)256;
			Height = (PBInt)112;
			TabOrder = (PBInt)20;
			TextSize = (PBInt)(-10);
			Weight = (PBInt)400;
			FontCharSet = PBFontCharSetValue.ANSI_CHARSET;
			FontPitch = PBFontPitchValue.PBVariable;
			FontFamily = PBFontFamilyValue.PBSwiss;
			FaceName = (PBString)"Tahoma";
			Text = (PBString)"Refresh";
			// Subscribing clicked to ClickedEvent routes the button's click to the override above;
			// every button in this window is wired the same way.
			ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}
		
		public c__cb_refresh() {
			_init();
		}
		
	}
	[PBFieldInfoCollection(new object[] {"X", 3712, typeof(PBInt), "Y", 1600, typeof(PBInt), "Width", 453, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 40, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Close", typeof(PBString)})]
	public class c__cb_close : PBCommandButton {
		// Close goes through ue_close, so unsaved edits get the same save prompt as a close
		// started elsewhere that reaches closequery.
		[PBEventTokenAttribute(PBEventTokens.clicked)]
		[PBEventAttribute("clicked")]
		public override PBLong clicked() {
			((c__w_desired_qoh_level)Parent).ue_close();
			return (PBLong)(PBInt)0;
		}
		
		private void _init() {
			X = (PBInt)3712;
			Y = (PBInt)1600;
			Width = (PBInt)453;
			Height = (PBInt)112;
			TabOrder = (PBInt)40;
			TextSize = (PBInt)(-10);
			Weight = (PBInt)400;
			FontCharSet = PBFontCharSetValue.ANSI_CHARSET;
			FontPitch = PBFontPitchValue.PBVariable;
			FontFamily = PBFontFamilyValue.PBSwiss;
			FaceName = (PBString)"Tahoma";
			Text = (PBString)"Close";
			ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}
		
		public c__cb_close() {
			_init();
		}
		
	}
	[PBFieldInfoCollection(new object[] {"X", 2843, typeof(PBInt), "Y", 1600, typeof(PBInt), "Width", 453, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 40, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Import", typeof(PBString)})]
	public class c__cb_import : PBCommandButton {
		[PBEventTokenAttribute(PBEventTokens.clicked)]
		[PBEventAttribute("clicked")]
		public override PBLong clicked() {
			// Opens the import window through the application-wide window reference. Nothing in
			// this handler refreshes dw_list afterwards.
			PBSystemFunctions.Open<c__w_import_desired_qoh>(ref c__imdesktop.GetCurrentApplication().w_import_desired_qoh);
			return (PBLong)(PBInt)0;
		}
		
		private void _init() {
			X = (PBInt)2843;
			Y = (PBInt)1600;
			Width = (PBInt)453;
			Height = (PBInt)112;
			TabOrder = (PBInt)40;
			TextSize = (PBInt)(-10);
			Weight = (PBInt)400;
			FontCharSet = PBFontCharSetValue.ANSI_CHARSET;
			FontPitch = PBFontPitchValue.PBVariable;
			FontFamily = PBFontFamilyValue.PBSwiss;
			FaceName = (PBString)"Tahoma";
			Text = (PBString)"Import";
			ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}
		
		public c__cb_import() {
			_init();
		}
		
	}
	[PBFieldInfoCollection(new object[] {"X", 1975, typeof(PBInt), "Y", 1600, typeof(PBInt), "Width", 453, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Export", typeof(PBString)})]
	public class c__cb_export : PBCommandButton {
		// Export goes through ue_export, which checks that dw_list shows rows before calling
		// uf_export.
		[PBEventTokenAttribute(PBEventTokens.clicked)]
		[PBEventAttribute("clicked")]
		public override PBLong clicked() {
			((c__w_desired_qoh_level)Parent).ue_export();
			return (PBLong)(PBInt)0;
		}
		
		private void _init() {
			X = (PBInt)1975;
			Y = (PBInt)1600;
			Width = (PBInt)453;
			Height = (PBInt)112;
			TabOrder = (PBInt)30;
			TextSize = (PBInt)(-10);
			Weight = (PBInt)400;
			FontCharSet = PBFontCharSetValue.ANSI_CHARSET;
			FontPitch = PBFontPitchValue.PBVariable;
			FontFamily = PBFontFamilyValue.PBSwiss;
			FaceName = (PBString)"Tahoma";
			Text = (PBString)"Export";
			ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}
		
		public c__cb_export() {
			_init();
		}
		
	}
	[PBFieldInfoCollection(new object[] {"X", 1106, typeof(PBInt), "Y", 1600, typeof(PBInt), "Width", 453, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Print", typeof(PBString)})]
	public class c__cb_print : PBCommandButton {
		// Print button. It prints d_desired_qoh_report for the selected location, sorted by
		// is_sort_column_default. The location id is read from lds_locations at row
		// ii_current_location_index, which matches because ue_postopen added list items in
		// datastore row order. A new datastore is made on each click, and an empty result shows an
		// error without printing.
		[PBEventTokenAttribute(PBEventTokens.clicked)]
		[PBEventAttribute("clicked")]
		public override PBLong clicked() {
			PBLong lli_location_id = PBLong.DefaultValue;
			PBDataStore li_data_store = null;
			PBLong ll_print_job = PBLong.DefaultValue;
			
			if ((PBBoolean)(((PBLong)((c__w_desired_qoh_level)Parent).ii_current_location_index) > (PBLong)(PBInt)0)) {
				lli_location_id = (PBLong)((c__w_desired_qoh_level)Parent).lds_locations.Object[(PBString)"locationid", (PBUInt)1, ((c__w_desired_qoh_level)Parent).ii_current_location_index];
				li_data_store = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
				li_data_store.DataObject = (PBString)"d_desired_qoh_report";
				li_data_store.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				li_data_store.Retrieve(lli_location_id);
				li_data_store.SetSort(((c__w_desired_qoh_level)Parent).is_sort_column_default);
				li_data_store.Sort();
				if ((PBBoolean)(li_data_store.RowCount() < (PBLong)(PBInt)1)) {
					PBSystemFunctions.MessageBox((PBString)"Error", (PBString)"There is no data to print");
					return (PBLong)(PBInt)0;
				}
				// The job name carries the selected location's list text, and the true argument
				// shows the print dialog. A negative job number ends the event without printing.
				ll_print_job = PBSystemFunctions.PrintOpen((PBString)"Desired QOH for site " + ((c__w_desired_qoh_level)Parent).ddlb_location.text(((c__w_desired_qoh_level)Parent).ii_current_location_index), true);
				if ((PBBoolean)(ll_print_job < (PBLong)(PBInt)0)) {
					return (PBLong)(PBInt)0;
				}
				// The whole datastore is printed into the open job, and the job is closed right
				// after so that it is sent.
				PBSystemFunctions.PrintDataWindow(ll_print_job, li_data_store);
				PBSystemFunctions.PrintClose(ll_print_job);
			}
			return (PBLong)(PBInt)0;
		}
		
		private void _init() {
			X = (PBInt)1106;
			Y = (PBInt)1600;
			Width = (PBInt)453;
			Height = (PBInt)112;
			TabOrder = (PBInt)30;
			TextSize = (PBInt)(-10);
			Weight = (PBInt)400;
			FontCharSet = PBFontCharSetValue.ANSI_CHARSET;
			FontPitch = PBFontPitchValue.PBVariable;
			FontFamily = PBFontFamilyValue.PBSwiss;
			FaceName = (PBString)"Tahoma";
			Text = (PBString)"Print";
			ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}
		
		public c__cb_print() {
			_init();
		}
		
	}
	[PBFieldInfoCollection(new object[] {"X", 238, typeof(PBInt), "Y", 1600, typeof(PBInt), "Width", 453, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Save", typeof(PBString)})]
	public class c__cb_save : PBCommandButton {
		// Save calls ue_save directly, without a confirmation prompt and whether or not ib_change
		// is set.
		[PBEventTokenAttribute(PBEventTokens.clicked)]
		[PBEventAttribute("clicked")]
		public override PBLong clicked() {
			((c__w_desired_qoh_level)Parent).ue_save();
			return (PBLong)(PBInt)0;
		}
		
		private void _init() {
			X = (PBInt)238;
			Y = (PBInt)1600;
			Width = (PBInt)453;
			Height = (PBInt)112;
			TabOrder = (PBInt)30;
			TextSize = (PBInt)(-10);
			Weight = (PBInt)400;
			FontCharSet = PBFontCharSetValue.ANSI_CHARSET;
			FontPitch = PBFontPitchValue.PBVariable;
			FontFamily = PBFontFamilyValue.PBSwiss;
			FaceName = (PBString)"Tahoma";
			Text = (PBString)"Save";
			ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}
		
		public c__cb_save() {
			_init();
		}
		
	}
	[PBFieldInfoCollection(new object[] {"X", 69, typeof(PBInt), "Y", 1452, typeof(PBInt), "Width", 576, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Include inactive", typeof(PBString)})]
	public class c__cbx_include_inactive : PBCheckBox {
		// Rebuilds the filter for the new checkbox state and keeps focus on the same item. The
		// current row's list_id is captured first. After the filter is rebuilt and is_sort_column
		// reapplied, Find looks for that id again. If the item is now hidden, for example an
		// inactive row after unticking, focus goes to row 1.
		[PBEventTokenAttribute(PBEventTokens.clicked)]
		[PBEventAttribute("clicked")]
		public override PBLong clicked() {
			PBLong ll_current_row = PBLong.DefaultValue;
			PBString ls_id = PBString.DefaultValue;
			PBLong ll_row = PBLong.DefaultValue;
			
			if ((PBBoolean)(((PBLong)((c__w_desired_qoh_level)Parent).dw_list.RowCount()) > (PBLong)(PBInt)0)) {
				ll_current_row = ((c__w_desired_qoh_level)Parent).dw_list.GetRow();
				ls_id = ((c__w_desired_qoh_level)Parent).dw_list.GetItemString(ll_current_row, "list_id");
			}
			((c__w_desired_qoh_level)Parent).dw_list.SetRedraw((PBBoolean)false);
			((c__w_desired_qoh_level)Parent).uf_setfilter();
			((c__w_desired_qoh_level)Parent).dw_list.SetSort(((c__w_desired_qoh_level)Parent).is_sort_column);
			((c__w_desired_qoh_level)Parent).dw_list.Sort();
			((c__w_desired_qoh_level)Parent).dw_list.SetRedraw((PBBoolean)true);
			// The lookup runs only when a non-empty list_id was read, so an empty list skips the
			// refocus.
			if ((PBBoolean)(ls_id != (PBString)"")) {
				ll_row = ((c__w_desired_qoh_level)Parent).dw_list.Find((PBString)"list_id = '" + ls_id + (PBString)"'", (PBLong)(PBInt)1, ((c__w_desired_qoh_level)Parent).dw_list.RowCount());
				if ((PBBoolean)(ll_row > (PBLong)(PBInt)0)) {
					((c__w_desired_qoh_level)Parent).dw_list.rowfocuschanged(ll_row);
				}
				else {
					((c__w_desired_qoh_level)Parent).dw_list.rowfocuschanged((PBLong)(PBInt)1);
				}
			}
			return (PBLong)(PBInt)0;
		}
		
		private void _init() {
			X = (PBInt)69;
			Y = (PBInt)1452;
			Width = (PBInt)576;
			Height = (PBInt)80;
			TextSize = (PBInt)(-10);
			Weight = (PBInt)400;
			FontCharSet = PBFontCharSetValue.ANSI_CHARSET;
			FontPitch = PBFontPitchValue.PBVariable;
			FontFamily = PBFontFamilyValue.PBSwiss;
			FaceName = (PBString)"Tahoma";
			TextColor = (PBLong)33554432;
			BackColor = (PBLong)67108864;
			Text = (PBString)"Include inactive";
			ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}
		
		public c__cbx_include_inactive() {
			_init();
		}
		
	}
	[PBFieldInfoCollection(new object[] {"X", 32, typeof(PBInt), "Y", 288, typeof(PBInt), "Width", 4306, typeof(PBInt), "Height", 1152, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_desired_qoh", typeof(PBString), "VScrollBar", true, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean)})]
	public class c__dw_list : PBDataWindow {
		// Any click clears all highlights and highlights the clicked data row. A click in the
		// header band on one of the four column titles, with more than one row present, sorts by
		// that column and stores the sort string in is_sort_column. The item that was current
		// before the sort is then found by list_id and reselected. A click on a data row goes
		// through rowfocuschanged.
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute(PBEventTokens.Clicked)]
		public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo) {
			PBString ls_list_id = PBString.DefaultValue;
			PBString ls_border = PBString.DefaultValue;
			PBString ls_up_border = (PBString)"5";
			PBString ls_down_border = (PBString)"6";
			PBLong ll_row_id = PBLong.DefaultValue;
			PBLong ll_current_row = PBLong.DefaultValue;
			PBBoolean lb_sort = (PBBoolean)false;
			
			SelectRow(0, (PBBoolean)false);
			if ((PBBoolean)(row > (PBLong)(PBInt)0)) {
				SelectRow(row, (PBBoolean)true);
			}
			if ((PBBoolean)(row == (PBLong)(PBInt)0 && RowCount() > (PBLong)(PBInt)1)) {
				// Match with a "^" pattern tests a prefix, so "^header" accepts any header band
				// name. "^qoh_t" does not match "des_qoh_t", because the anchor needs qoh_t at the
				// very start.
				if ((PBBoolean)(PBSystemFunctions.Match(GetBandAtPointer(), (PBString)"^header"))) {
					ll_current_row = GetRow();
					// The current row's list_id is read before sorting, because Sort reorders the
					// rows and changes what the current row number points at.
					ls_list_id = (PBString)Object[(PBString)"list_id", (PBUInt)1, ll_current_row];
					if ((PBBoolean)(PBSystemFunctions.Match(GetObjectAtPointer(), (PBString)"^name_t"))) {
						SetRedraw((PBBoolean)false);
						ls_border = (PBString)Object[(PBString)"name_t", false].Value[(PBString)"border", true];
						// The clicked title's border value is the toggle. With "5", the rows sort
						// ascending on name, then desc, qoh and des_qoh, and the border becomes
						// "6". The next click sees "6" and sorts all four descending, setting "5"
						// again. Each branch lists the clicked column first, then the other three
						// in a fixed order.
						if ((PBBoolean)(ls_border == ls_up_border)) {
							SetSort((PBString)"name A, desc A, qoh A, des_qoh A");
							((c__w_desired_qoh_level)Parent).is_sort_column = (PBString)"name A, desc A, qoh A, des_qoh A";
							Object[(PBString)"name_t", false].Value[(PBString)"border"] = ls_down_border;
						}
						else {
							SetSort((PBString)"name D, desc D, qoh D, des_qoh D");
							((c__w_desired_qoh_level)Parent).is_sort_column = (PBString)"name D, desc D, qoh D, des_qoh D";
							Object[(PBString)"name_t", false].Value[(PBString)"border"] = ls_up_border;
						}
						Sort();
						// The other three titles are reset to "6", so their next click sorts
						// descending first.
						Object[(PBString)"desc_t", false].Value[(PBString)"border"] = ls_down_border;
						Object[(PBString)"qoh_t", false].Value[(PBString)"border"] = ls_down_border;
						Object[(PBString)"des_qoh_t", false].Value[(PBString)"border"] = ls_down_border;
						lb_sort = (PBBoolean)true;
					}
					else if ((PBBoolean)(PBSystemFunctions.Match(GetObjectAtPointer(), (PBString)"^desc_t"))) {
						SetRedraw((PBBoolean)false);
						ls_border = (PBString)Object[(PBString)"desc_t", false].Value[(PBString)"border", true];
						if ((PBBoolean)(ls_border == ls_up_border)) {
							SetSort((PBString)"desc A, name A, qoh A, des_qoh A");
							((c__w_desired_qoh_level)Parent).is_sort_column = (PBString)"desc A, name A, qoh A, des_qoh A";
							Object[(PBString)"desc_t", false].Value[(PBString)"border"] = ls_down_border;
						}
						else {
							SetSort((PBString)"desc D, name D, qoh D, des_qoh D");
							((c__w_desired_qoh_level)Parent).is_sort_column = (PBString)"desc D, name D, qoh D, des_qoh D";
							Object[(PBString)"desc_t", false].Value[(PBString)"border"] = ls_up_border;
						}
						Sort();
						Object[(PBString)"name_t", false].Value[(PBString)"border"] = ls_down_border;
						Object[(PBString)"qoh_t", false].Value[(PBString)"border"] = ls_down_border;
						Object[(PBString)"des_qoh_t", false].Value[(PBString)"border"] = ls_down_border;
						lb_sort = (PBBoolean)true;
					}
					else if ((PBBoolean)(PBSystemFunctions.Match(GetObjectAtPointer(), (PBString)"^qoh_t"))) {
						SetRedraw((PBBoolean)false);
						ls_border = (PBString)Object[(PBString)"qoh_t", false].Value[(PBString)"border", true];
						if ((PBBoolean)(ls_border == ls_up_border)) {
							SetSort((PBString)"qoh A, name A, desc A, des_qoh A");
							((c__w_desired_qoh_level)Parent).is_sort_column = (PBString)"qoh A, name A, desc A, des_qoh A";
							Object[(PBString)"qoh_t", false].Value[(PBString)"border"] = ls_down_border;
						}
						else {
							SetSort((PBString)"qoh D, name D, desc D, des_qoh D");
							((c__w_desired_qoh_level)Parent).is_sort_column = (PBString)"qoh D, name D, desc D, des_qoh D";
							Object[(PBString)"qoh_t", false].Value[(PBString)"border"] = ls_up_border;
						}
						Sort();
						Object[(PBString)"name_t", false].Value[(PBString)"border"] = ls_down_border;
						Object[(PBString)"desc_t", false].Value[(PBString)"border"] = ls_down_border;
						Object[(PBString)"des_qoh_t", false].Value[(PBString)"border"] = ls_down_border;
						lb_sort = (PBBoolean)true;
					}
					else if ((PBBoolean)(PBSystemFunctions.Match(GetObjectAtPointer(), (PBString)"^des_qoh_t"))) {
						SetRedraw((PBBoolean)false);
						ls_border = (PBString)Object[(PBString)"des_qoh_t", false].Value[(PBString)"border", true];
						if ((PBBoolean)(ls_border == ls_up_border)) {
							SetSort((PBString)"des_qoh A, name A, desc A, qoh A");
							((c__w_desired_qoh_level)Parent).is_sort_column = (PBString)"des_qoh A, name A, desc A, qoh A";
							Object[(PBString)"des_qoh_t", false].Value[(PBString)"border"] = ls_down_border;
						}
						else {
							SetSort((PBString)"des_qoh D, name D, desc D, qoh D");
							((c__w_desired_qoh_level)Parent).is_sort_column = (PBString)"des_qoh D, name D, desc D, qoh D";
							Object[(PBString)"des_qoh_t", false].Value[(PBString)"border"] = ls_up_border;
						}
						Sort();
						Object[(PBString)"name_t", false].Value[(PBString)"border"] = ls_down_border;
						Object[(PBString)"desc_t", false].Value[(PBString)"border"] = ls_down_border;
						Object[(PBString)"qoh_t", false].Value[(PBString)"border"] = ls_down_border;
						lb_sort = (PBBoolean)true;
					}
					// lb_sort is set only when one of the four titles was hit, so clicks elsewhere
					// in the header skip the reselect. SetRedraw(true) is called in either case.
					if ((PBBoolean)lb_sort) {
						ll_row_id = Find((PBString)"list_id='" + ls_list_id + (PBString)"'", (PBLong)(PBInt)1, RowCount());
						if ((PBBoolean)(ll_row_id > (PBLong)(PBInt)0)) {
							SelectRow(0, (PBBoolean)false);
							SelectRow(ll_row_id, (PBBoolean)true);
							ScrollToRow(ll_row_id);
							SetRow(ll_row_id);
						}
					}
					SetRedraw((PBBoolean)true);
				}
			}
			else if ((PBBoolean)(row > (PBLong)(PBInt)0 && RowCount() > (PBLong)(PBInt)0)) {
				rowfocuschanged(row);
			}
			return (PBLong)(PBInt)0;
		}
		
		// Other methods also call this directly to focus a row. For 1 ≤ currentrow ≤ RowCount it
		// scrolls to the row, makes it current if it is not already, and leaves it as the only
		// highlighted row. Any other value, such as 0 from a failed Find, does nothing.
		[PBEventAttribute("rowfocuschanged")]
		[PBEventTokenAttribute(PBEventTokens.RowFocusChanged)]
		public override PBLong rowfocuschanged(PBLong currentrow) {
			if ((PBBoolean)(currentrow <= RowCount() & currentrow > (PBLong)(PBInt)0)) {
				ScrollToRow(currentrow);
				if ((PBBoolean)(currentrow != GetRow())) {
					SetRow(currentrow);
				}
				SelectRow(0, (PBBoolean)false);
				SelectRow(currentrow, (PBBoolean)true);
			}
			return (PBLong)(PBInt)0;
		}
		
		// Commits a pending edit when the list loses focus. itemchanged then validates it and sets
		// ib_change before the clicked control acts on the data.
		[PBEventAttribute("losefocus")]
		[PBEventTokenAttribute(PBEventTokens.LoseFocus)]
		public override PBLong losefocus() {
			((c__w_desired_qoh_level)Parent).dw_list.AcceptText();
			return (PBLong)(PBInt)0;
		}
		
		// Validates edits to des_qoh only; other columns pass with 0. The typed text is converted
		// with Long and compared with the stored value, so re-entering the same number does not
		// set ib_change. Values above 99999.99 or below 0 show an error, put back the old value
		// and return 2, which rejects the new value while letting focus move. An accepted change
		// sets ib_change.
		[PBEventAttribute("itemchanged")]
		[PBEventTokenAttribute(PBEventTokens.ItemChanged)]
		public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data) {
			PBLong ll_des_qoh_old_value = PBLong.DefaultValue;
			PBLong ll_des_qoh_new_value = PBLong.DefaultValue;
			
			if ((PBBoolean)((PBString)dwo[(PBString)"name", true] == (PBString)"des_qoh")) {
				ll_des_qoh_new_value = (PBLong)PBSystemFunctions.Long(data);
				ll_des_qoh_old_value = (PBLong)GetItemNumber(row, (PBString)"des_qoh");
				if ((PBBoolean)(ll_des_qoh_old_value != ll_des_qoh_new_value)) {
					// The decimal built from 9999999 with scale 2 is 99999.99. Since the compared
					// value is a long, 99999 passes and 100000 is refused.
					if ((PBBoolean)((PBDecimal)ll_des_qoh_new_value > new decimal(9999999, 0, 0, false, (byte)2))) {
						PBSystemFunctions.MessageBox((PBString)"Error", (PBString)"Desired QOH cannot be greater than 99,999.99!", PBIcon.Exclamation);
						SetItem(row, (PBString)"des_qoh", ll_des_qoh_old_value);
						// Posting rowfocuschanged makes the row current and highlighted again
						// after this event has finished, instead of during it.
						PBSession.CurrentSession.PostMethod((PBWindowObject)this, "rowfocuschanged", new PBArgument[]{new PBArgument(row, ParameterStyle.Value, typeof(PBLong))});
						return (PBLong)(PBInt)2;
					}
					if ((PBBoolean)(ll_des_qoh_new_value < (PBLong)(PBInt)0)) {
						PBSystemFunctions.MessageBox((PBString)"Error", (PBString)"Desired QOH cannot be negative!", PBIcon.Exclamation);
						SetItem(row, (PBString)"des_qoh", ll_des_qoh_old_value);
						PBSession.CurrentSession.PostMethod((PBWindowObject)this, "rowfocuschanged", new PBArgument[]{new PBArgument(row, ParameterStyle.Value, typeof(PBLong))});
						return (PBLong)(PBInt)2;
					}
					((c__w_desired_qoh_level)Parent).ib_change = (PBBoolean)true;
					return (PBLong)(PBInt)0;
				}
			}
			return (PBLong)(PBInt)0;
		}
		
		private void _init() {
			X = (PBInt)32;
			Y = (PBInt)288;
			Width = (PBInt)4306;
			Height = (PBInt)1152;
			TabOrder = (PBInt)20;
			Title = (PBString)"none";
			DataObject = (PBString)"d_desired_qoh";
			VScrollBar = (PBBoolean)true;
			LiveScroll = (PBBoolean)true;
			BorderStyle = PBBorderStyleValue.StyleLowered;
			// All four handlers are attached here; each one is an override defined above in this
			// class.
			ClickedEvent += new PBM_EventHandler_dwn_iildw(clicked);
			RowFocusChangedEvent += new PBM_EventHandler_l(rowfocuschanged);
			LoseFocusEvent += new PBM_EventHandler(losefocus);
			ItemChangedEvent += new PBM_EventHandler_dwn_ldws(itemchanged);
			OnInitialUpdate();
		}
		
		public c__dw_list() {
			_init();
		}
		
	}
	[PBFieldInfoCollection(new object[] {"X", 2107, typeof(PBInt), "Y", 152, typeof(PBInt), "Width", 238, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Enabled", false, typeof(PBBoolean), "Text", "Reset", typeof(PBString)})]
	public class c__cb_reset : PBCommandButton {
		// Removes the search. is_window_filter goes back to "1=1", and the dw_list filter is
		// cleared entirely instead of being rebuilt through uf_setfilter, so inactive rows also
		// show until the next uf_setfilter call. The current item stays focused by list_id,
		// falling back to row 1, and Reset disables itself until the next search.
		[PBEventTokenAttribute(PBEventTokens.clicked)]
		[PBEventAttribute("clicked")]
		public override PBLong clicked() {
			PBLong ll_current_row = PBLong.DefaultValue;
			PBString ls_id = PBString.DefaultValue;
			PBLong ll_row = PBLong.DefaultValue;
			
			if ((PBBoolean)(((PBLong)((c__w_desired_qoh_level)Parent).dw_list.RowCount()) > (PBLong)(PBInt)0)) {
				ll_current_row = ((c__w_desired_qoh_level)Parent).dw_list.GetRow();
				ls_id = ((c__w_desired_qoh_level)Parent).dw_list.GetItemString(ll_current_row, "list_id");
			}
			((c__w_desired_qoh_level)Parent).is_window_filter = (PBString)"1=1";
			((c__w_desired_qoh_level)Parent).dw_list.SetRedraw((PBBoolean)false);
			((c__w_desired_qoh_level)Parent).dw_list.SetFilter((PBString)"");
			((c__w_desired_qoh_level)Parent).dw_list.Filter();
			((c__w_desired_qoh_level)Parent).dw_list.SetSort(((c__w_desired_qoh_level)Parent).is_sort_column);
			((c__w_desired_qoh_level)Parent).dw_list.Sort();
			((c__w_desired_qoh_level)Parent).dw_list.SetRedraw((PBBoolean)true);
			if ((PBBoolean)(ls_id != (PBString)"")) {
				ll_row = ((c__w_desired_qoh_level)Parent).dw_list.Find((PBString)"list_id = '" + ls_id + (PBString)"'", (PBLong)(PBInt)1, ((c__w_desired_qoh_level)Parent).dw_list.RowCount());
				if ((PBBoolean)(ll_row > (PBLong)(PBInt)0)) {
					((c__w_desired_qoh_level)Parent).dw_list.rowfocuschanged(ll_row);
				}
				else {
					((c__w_desired_qoh_level)Parent).dw_list.rowfocuschanged((PBLong)(PBInt)1);
				}
			}
			((c__w_desired_qoh_level)Parent).cb_reset.Enabled = (PBBoolean)false;
			return (PBLong)(PBInt)0;
		}
		
		private void _init() {
			X = (PBInt)2107;
			Y = (PBInt)152;
			Width = (PBInt)238;
			Height = (PBInt)112;
			TabOrder = (PBInt)30;
			TextSize = (PBInt)(-10);
			Weight = (PBInt)400;
			FontCharSet = PBFontCharSetValue.ANSI_CHARSET;
			FontPitch = PBFontPitchValue.PBVariable;
			FontFamily = PBFontFamilyValue.PBSwiss;
			FaceName = (PBString)"Tahoma";
			// Reset starts disabled, and cb_search enables it after applying a search.
			Enabled = (PBBoolean)false;
			Text = (PBString)"Reset";
			ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}
		
		public c__cb_reset() {
			_init();
		}
		
	}
	[PBFieldInfoCollection(new object[] {"X", 1819, typeof(PBInt), "Y", 152, typeof(PBInt), "Width", 256, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Search", typeof(PBString)})]
	public class c__cb_search : PBCommandButton {
		// Builds a case-insensitive contains filter from the Look for text and the field chosen in
		// ddlb_filter. It stores the filter in is_window_filter, wrapped in parentheses, and
		// applies it through uf_setfilter. Blank search text returns before anything changes. The
		// item current beforehand stays focused if it survives the filter, otherwise row 1 is
		// focused, and Reset is enabled afterwards.
		[PBEventTokenAttribute(PBEventTokens.clicked)]
		[PBEventAttribute("clicked")]
		public override PBLong clicked() {
			PBString ls_filter = PBString.DefaultValue;
			PBString ls_filter_column = PBString.DefaultValue;
			PBString ls_list_id = (PBString)"";
			PBLong ll_current_row = PBLong.DefaultValue;
			c__uo_datastore lds_uom = null;
			PBInt li_row_count = PBInt.DefaultValue;
			PBInt li_index = PBInt.DefaultValue;
			PBString ls_uom_list = (PBString)"";
			PBLong ll_row_id = PBLong.DefaultValue;
			
			((c__w_desired_qoh_level)Parent).dw_list.AcceptText();
			ll_current_row = ((c__w_desired_qoh_level)Parent).dw_list.GetRow();
			if ((PBBoolean)(ll_current_row > (PBLong)(PBInt)0)) {
				ls_list_id = (PBString)((c__w_desired_qoh_level)Parent).dw_list.Object[(PBString)"list_id", (PBUInt)1, ll_current_row];
			}
			// Trimming and upper-casing the term, together with Upper() on the columns, makes the
			// match ignore case.
			ls_filter = PBSystemFunctions.Upper(PBSystemFunctions.Trim(((c__w_desired_qoh_level)Parent).sle_look_for.Text));
			if ((PBBoolean)(ls_filter == (PBString)"")) {
				return (PBLong)(PBInt)0;
			}
			// Single quotes are escaped with the DataWindow tilde, so a term stays inside the
			// quoted like pattern; for example IT'S becomes IT~'S.
			ls_filter = (PBString)Regex.Replace(ls_filter.ToString(), "'", "~'");
			ls_filter_column = ((c__w_desired_qoh_level)Parent).ddlb_filter.Text;
			// For example, "abc" with "Description" gives "Upper(desc) like '%ABC%'". "All fields"
			// matches against one string made of name, desc, uomSetName, man_part_number and
			// pref_vendor joined by spaces.
			if ((PBBoolean)(ls_filter_column == (PBString)"All fields")) {
				ls_filter_column = (PBString)"Upper(name + ' ' + desc + ' ' +  uomSetName + ' ' + man_part_number + ' ' + pref_vendor) like '%" + ls_filter + (PBString)"%'";
			}
			else if ((PBBoolean)(ls_filter_column == (PBString)"Item Name/Number")) {
				ls_filter_column = (PBString)"Upper(name) like '%" + ls_filter + (PBString)"%'";
			}
			else if ((PBBoolean)(ls_filter_column == (PBString)"Description")) {
				ls_filter_column = (PBString)"Upper(desc) like '%" + ls_filter + (PBString)"%'";
			}
			else if ((PBBoolean)(ls_filter_column == (PBString)"Preferred Vendor")) {
				ls_filter_column = (PBString)"Upper(pref_vendor) like '%" + ls_filter + (PBString)"%'";
			}
			else if ((PBBoolean)(ls_filter_column == (PBString)"Man. Part Number")) {
				ls_filter_column = (PBString)"Upper(man_part_number) like '%" + ls_filter + (PBString)"%'";
			}
			else if ((PBBoolean)(ls_filter_column == (PBString)"U/M")) {
				// U/M search runs a separate query. d_filter_uom is retrieved with the location
				// id, found from ddlb_location.Text, and the trimmed upper-cased search text. The
				// returned list_ids become an in list; for example, ids a and b give "list_id in (
				// 'a',  'b')".
				lds_uom = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
				lds_uom.DataObject = (PBString)"d_filter_uom";
				lds_uom.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				lds_uom.Retrieve(((c__w_desired_qoh_level)Parent).uf_get_location_id(((c__w_desired_qoh_level)Parent).ddlb_location.Text), PBSystemFunctions.Upper(PBSystemFunctions.Trim(((c__w_desired_qoh_level)Parent).sle_look_for.Text)));
				li_row_count = (PBInt)lds_uom.RowCount();
				li_index = (PBInt)1;
				while((PBBoolean)(li_index <= li_row_count)) {
					ls_uom_list = (PBString)ls_uom_list + (PBString)" '" + (PBString)lds_uom.Object[(PBString)"list_id", (PBUInt)1, li_index] + (PBString)"'";
					if ((PBBoolean)(li_index != li_row_count)) {
						ls_uom_list = (PBString)ls_uom_list + (PBString)", ";
					}
					li_index += (PBInt)(short)1;
				}
				// With no matching rows the list becomes "('')", giving "list_id in ('')".
				if ((PBBoolean)(ls_uom_list == (PBString)"")) {
					ls_uom_list = (PBString)"''";
				}
				ls_uom_list = (PBString)"(" + ls_uom_list + (PBString)")";
				ls_filter_column = (PBString)"list_id in " + ls_uom_list;
			}
			else if ((PBBoolean)(ls_filter_column == (PBString)"U/M Set")) {
				ls_filter_column = (PBString)"Upper(uomSetName) like '%" + ls_filter + (PBString)"%'";
			}
			((c__w_desired_qoh_level)Parent).is_window_filter = (PBString)"(" + ls_filter_column + (PBString)")";
			((c__w_desired_qoh_level)Parent).dw_list.SetRedraw((PBBoolean)false);
			((c__w_desired_qoh_level)Parent).uf_setfilter();
			((c__w_desired_qoh_level)Parent).dw_list.SetSort((PBString)"#0 A, #1 A, #2 A, #3 A");
			((c__w_desired_qoh_level)Parent).dw_list.Sort();
			// With nothing current beforehand, ls_list_id is "" and Find looks for an empty
			// list_id. A result below 1 or past the row count falls back to row 1.
			ll_row_id = ((c__w_desired_qoh_level)Parent).dw_list.Find((PBString)"list_id='" + ls_list_id + (PBString)"'", (PBLong)(PBInt)1, ((c__w_desired_qoh_level)Parent).dw_list.RowCount());
			if ((PBBoolean)(ll_row_id < (PBLong)(PBInt)1 | ll_row_id > ((c__w_desired_qoh_level)Parent).dw_list.RowCount())) {
				ll_row_id = (PBLong)(PBInt)1;
			}
			((c__w_desired_qoh_level)Parent).dw_list.rowfocuschanged(ll_row_id);
			((c__w_desired_qoh_level)Parent).dw_list.SetRedraw((PBBoolean)true);
			((c__w_desired_qoh_level)Parent).cb_reset.Enabled = (PBBoolean)true;
			return (PBLong)(PBInt)0;
		}
		
		private void _init() {
			X = (PBInt)1819;
			Y = (PBInt)152;
			Width = (PBInt)256;
			Height = (PBInt)112;
			TabOrder = (PBInt)20;
			TextSize = (PBInt)(-10);
			Weight = (PBInt)400;
			FontCharSet = PBFontCharSetValue.ANSI_CHARSET;
			FontPitch = PBFontPitchValue.PBVariable;
			FontFamily = PBFontFamilyValue.PBSwiss;
			FaceName = (PBString)"Tahoma";
			Text = (PBString)"Search";
			ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}
		
		public c__cb_search() {
			_init();
		}
		
	}
	[PBFieldInfoCollection(new object[] {"X", 1134, typeof(PBInt), "Y", 152, typeof(PBInt), "Width", 645, typeof(PBInt), "Height", 800, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Sorted", false, typeof(PBBoolean)})]
	public class c__ddlb_filter : PBDropDownListBox {
		private void _init() {
			X = (PBInt)1134;
			Y = (PBInt)152;
			Width = (PBInt)645;
			Height = (PBInt)800;
			TabOrder = (PBInt)10;
			TextSize = (PBInt)(-10);
			Weight = (PBInt)400;
			FontCharSet = PBFontCharSetValue.ANSI_CHARSET;
			FontPitch = PBFontPitchValue.PBVariable;
			FontFamily = PBFontFamilyValue.PBSwiss;
			FaceName = (PBString)"Tahoma";
			TextColor = (PBLong)33554432;
			Sorted = (PBBoolean)false;
			// cb_search matches these seven entries by exact text, and SelectItem(1) elsewhere
			// stands for "All fields", so renaming or reordering them changes both.
			Item.AssignFrom((PBArray)(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[]{1, 7}), new PBString[]{(PBString)"All fields", (PBString)"Item Name/Number", (PBString)"Description", (PBString)"Preferred Vendor", (PBString)"Man. Part Number", (PBString)"U/M", (PBString)"U/M Set"})));
			BorderStyle = PBBorderStyleValue.StyleLowered;
			OnInitialUpdate();
		}
		
		public c__ddlb_filter() {
			_init();
		}
		
	}
	[PBFieldInfoCollection(new object[] {"X", 1038, typeof(PBInt), "Y", 160, typeof(PBInt), "Width", 101, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "in", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean)})]
	public class c__st_in : PBStaticText {
		private void _init() {
			X = (PBInt)1038;
			Y = (PBInt)160;
			Width = (PBInt)101;
			Height = (PBInt)80;
			TextSize = (PBInt)(-10);
			Weight = (PBInt)400;
			FontCharSet = PBFontCharSetValue.ANSI_CHARSET;
			FontPitch = PBFontPitchValue.PBVariable;
			FontFamily = PBFontFamilyValue.PBSwiss;
			FaceName = (PBString)"Tahoma";
			TextColor = (PBLong)33554432;
			BackColor = (PBLong)67108864;
			Text = (PBString)"in";
			FocusRectangle = (PBBoolean)false;
			OnInitialUpdate();
		}
		
		public c__st_in() {
			_init();
		}
		
	}
	[PBFieldInfoCollection(new object[] {"X", 320, typeof(PBInt), "Y", 144, typeof(PBInt), "Width", 677, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong)})]
	public class c__sle_look_for : PBSingleLineEdit {
		// cb_search reads this box's Text when Search is clicked. No handler is wired here, so
		// typing alone changes nothing.
		private void _init() {
			X = (PBInt)320;
			Y = (PBInt)144;
			Width = (PBInt)677;
			Height = (PBInt)112;
			TabOrder = (PBInt)20;
			TextSize = (PBInt)(-10);
			Weight = (PBInt)400;
			FontCharSet = PBFontCharSetValue.ANSI_CHARSET;
			FontPitch = PBFontPitchValue.PBVariable;
			FontFamily = PBFontFamilyValue.PBSwiss;
			FaceName = (PBString)"Tahoma";
			TextColor = (PBLong)33554432;
			BorderStyle = PBBorderStyleValue.StyleLowered;
			OnInitialUpdate();
		}
		
		public c__sle_look_for() {
			_init();
		}
		
	}
	[PBFieldInfoCollection(new object[] {"X", 315, typeof(PBInt), "Y", 20, typeof(PBInt), "Width", 891, typeof(PBInt), "Height", 400, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Sorted", false, typeof(PBBoolean)})]
	public class c__ddlb_location : PBDropDownListBox {
		// Switches the list to the chosen location after guarding unsaved edits. Cancel reselects
		// the previous entry and keeps the data, while No falls through and drops the edits. Then
		// the new index is stored, the rows for the location id found by name are retrieved,
		// ddlb_filter resets to "All fields", and the default sort is applied. is_window_filter is
		// left unchanged, so a search still in force also filters the new location's rows.
		[PBEventTokenAttribute(PBEventTokens.selectionchanged)]
		[PBEventAttribute("selectionchanged")]
		public override PBLong selectionchanged(PBInt index) {
			PBInt li_return_code = PBInt.DefaultValue;
			
			if ((PBBoolean)(((c__w_desired_qoh_level)Parent).ib_change == (PBBoolean)true)) {
				li_return_code = PBSystemFunctions.MessageBox((PBString)"Confirmation", (PBString)"Do you want to save  changes?", PBIcon.Question, PBButton.YesNoCancel);
				// After Yes, a failed save keeps the old location and the edits; otherwise
				// ib_change is cleared just below.
				if (li_return_code == (PBInt)1) {
					((c__w_desired_qoh_level)Parent).ue_save();
					if ((PBBoolean)((c__w_desired_qoh_level)Parent).ib_change) {
						// ii_current_location_index still holds the previous entry, because it is
						// updated only after the prompt, so SelectItem restores it exactly.
						SelectItem(((c__w_desired_qoh_level)Parent).ii_current_location_index);
						return (PBLong)(PBInt)0;
					}
				}
				else if (li_return_code == (PBInt)3) {
					SelectItem(((c__w_desired_qoh_level)Parent).ii_current_location_index);
					return (PBLong)(PBInt)0;
				}
			}
			((c__w_desired_qoh_level)Parent).ib_change = (PBBoolean)false;
			((c__w_desired_qoh_level)Parent).ii_current_location_index = index;
			((c__w_desired_qoh_level)Parent).dw_list.SetRedraw((PBBoolean)false);
			((c__w_desired_qoh_level)Parent).dw_list.Retrieve(((c__w_desired_qoh_level)Parent).uf_get_location_id(((c__w_desired_qoh_level)Parent).ddlb_location.text(index)));
			((c__w_desired_qoh_level)Parent).ddlb_filter.SelectItem((PBInt)1);
			((c__w_desired_qoh_level)Parent).uf_setfilter();
			((c__w_desired_qoh_level)Parent).dw_list.SetSort(((c__w_desired_qoh_level)Parent).is_sort_column_default);
			((c__w_desired_qoh_level)Parent).dw_list.Sort();
			((c__w_desired_qoh_level)Parent).dw_list.SetRedraw((PBBoolean)true);
			return (PBLong)(PBInt)0;
		}
		
		private void _init() {
			X = (PBInt)315;
			Y = (PBInt)20;
			Width = (PBInt)891;
			Height = (PBInt)400;
			TabOrder = (PBInt)10;
			TextSize = (PBInt)(-10);
			Weight = (PBInt)400;
			FontCharSet = PBFontCharSetValue.ANSI_CHARSET;
			FontPitch = PBFontPitchValue.PBVariable;
			FontFamily = PBFontFamilyValue.PBSwiss;
			FaceName = (PBString)"Tahoma";
			TextColor = (PBLong)33554432;
			Sorted = (PBBoolean)false;
			BorderStyle = PBBorderStyleValue.StyleLowered;
			SelectionChangedEvent += new PBM_EventHandler_i(selectionchanged);
			OnInitialUpdate();
		}
		
		public c__ddlb_location() {
			_init();
		}
		
	}
	[PBFieldInfoCollection(new object[] {"X", 78, typeof(PBInt), "Y", 160, typeof(PBInt), "Width", 375, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Look for", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean)})]
	public class c__st_look_for : PBStaticText {
		private void _init() {
			X = (PBInt)78;
			Y = (PBInt)160;
			Width = (PBInt)375;
			Height = (PBInt)80;
			TextSize = (PBInt)(-10);
			Weight = (PBInt)400;
			FontCharSet = PBFontCharSetValue.ANSI_CHARSET;
			FontPitch = PBFontPitchValue.PBVariable;
			FontFamily = PBFontFamilyValue.PBSwiss;
			FaceName = (PBString)"Tahoma";
			TextColor = (PBLong)33554432;
			BackColor = (PBLong)67108864;
			Text = (PBString)"Look for";
			FocusRectangle = (PBBoolean)false;
			OnInitialUpdate();
		}
		
		public c__st_look_for() {
			_init();
		}
		
	}
	[PBFieldInfoCollection(new object[] {"X", 73, typeof(PBInt), "Y", 28, typeof(PBInt), "Width", 270, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Location", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean)})]
	public class c__st_location : PBStaticText {
		// Static label next to ddlb_location. Like the other labels here it wires no events, so
		// only layout and font values are set.
		private void _init() {
			X = (PBInt)73;
			Y = (PBInt)28;
			Width = (PBInt)270;
			Height = (PBInt)80;
			TextSize = (PBInt)(-10);
			Weight = (PBInt)400;
			FontCharSet = PBFontCharSetValue.ANSI_CHARSET;
			FontPitch = PBFontPitchValue.PBVariable;
			FontFamily = PBFontFamilyValue.PBSwiss;
			FaceName = (PBString)"Tahoma";
			TextColor = (PBLong)33554432;
			BackColor = (PBLong)67108864;
			Text = (PBString)"Location";
			FocusRectangle = (PBBoolean)false;
			OnInitialUpdate();
		}
		
		public c__st_location() {
			_init();
		}
		
	}
}
