	/*
	 * Lets the user pick an Excel (.xls) or CSV file of per-site desired quantity-on-hand values,
	 * loads its rows into the dw_list grid, and writes the chosen values to the Inventory table.
	 * The "..." button calls uf_load_file, which stores the path in is_filename and, going by the
	 * file extension, runs ue_retrieve_from_xls or ue_retrieve_from_csv. Both events retrieve a
	 * location list and an item-location list through SQLCA and resolve each row's site and item
	 * against them. They set row_type to 0 (usable), 1 (desired value out of range) or 2 (site or
	 * item not found). The user can then tick or edit rows, and after a Yes confirmation the
	 * Import button calls uf_import, which updates only ticked rows with row_type 0 inside one
	 * transaction.
	 */
	using System;
	using Sybase.PowerBuilder;
	using Sybase.PowerBuilder.Win;
	using PBFunctions = Sybase.PowerBuilder.PBSystemFunctions;
	using PBWinFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;
	using PBWinSession = Sybase.PowerBuilder.Win.PBSession;
	using PBWinDataStore = Sybase.PowerBuilder.Win.PBDataStore;
	using PBBaseDataStore = Sybase.PowerBuilder.PBDataStore;

	[PBGroup("w_import_desired_qoh", PBGroupType.WINDOW, "imdesktop.pbl", null)]
	[PBFieldInfoCollection(new object[] {"Width",3506,typeof(PBInt),"Height",2776,typeof(PBInt),"TitleBar",true,typeof(PBBoolean),"Title","Import desired qoh",typeof(PBString),"ControlMenu",true,typeof(PBBoolean),"MinBox",true,typeof(PBBoolean),"BackColor",67108864,typeof(PBLong),"Icon","AppIcon!",typeof(PBString),"Center",true,typeof(PBBoolean)})]
	public partial class c__w_import_desired_qoh : PBWindow {

		// Child controls, built in create and freed in destroy; st_rows shows read progress, pb_ok
		// runs the confirmed import and pb_filename opens the file dialog.
		public c__st_rows st_rows;		public c__pb_ok pb_ok;
		public c__pb_filename pb_filename;
		// Display-only box whose text uf_load_file sets to the chosen path.
		public c__sle_filename sle_filename;
		public c__st_filename st_filename;
		// Grid with one row per file row; both retrieve events fill its columns (nn, row_type,
		// is_select, the *_xls values, locationid, inventoryitem) and uf_import reads them back.
		public c__dw_list dw_list;
		// Full path of the selected file. uf_load_file sets it only after a file is chosen, and
		// the next file dialog starts from it. Both retrieve events read it and stop with a
		// warning if the file does not exist.
		[PBVariable(Sybase.PowerBuilder.VariableTypeKind.INSTANCE, "is_filename", null, "w_import_desired_qoh", "", typeof(PBString), PBModifier.PUBLIC, "is_filename = \"\"")]
		public PBString is_filename = new PBString("");
		[PBVariable(Sybase.PowerBuilder.VariableTypeKind.INSTANCE, "ids_barcodes", null, "w_import_desired_qoh", null, null, PBModifier.PUBLIC, "")]
		public c__uo_datastore ids_barcodes;
		[PBVariable(Sybase.PowerBuilder.VariableTypeKind.INSTANCE, "ib_notuniquebarcode", null, "w_import_desired_qoh", false, typeof(PBBoolean), PBModifier.PUBLIC, "ib_notuniquebarcode = false")]
		public PBBoolean ib_notuniquebarcode = new PBBoolean(false);

		// Event stub whose body only returns a null boolean.
		[PBEvent("ue_open"), PBNoImplement()]
		public virtual PBBoolean ue_open() {
			return PBBoolean.NullValue;
		}

		// Event stub whose body only returns a null boolean.
		[PBEvent("ue_postopen"), PBNoImplement()]
		public virtual PBBoolean ue_postopen() {
			return PBBoolean.NullValue;
		}

		// Reads the first worksheet of the workbook at is_filename through OLE automation and
		// fills dw_list. It returns the grid's row count, or 0 when the file is missing or the OLE
		// connection fails. Both lookup datastores are retrieved once up front, so each sheet row
		// is matched in memory with Find rather than by a query per row. Excel is hidden with
		// alerts turned off while the workbook opens. After the loop the workbook is closed and
		// the OLE objects and datastores are destroyed.
		[PBEvent("ue_retrieve_from_xls")]
		public virtual PBLong ue_retrieve_from_xls() {
			// Connection made by ConnectToObject; its Application property supplies the Excel
			// instance that opens the workbook.
			PBOleObject ole_pc = null;
			// Workbook returned by Workbooks.Open; every cell is read through its
			// WorkSheets(1).Cells(row, column).Value.
			PBOleObject ole_excel = null;
			// Result of ConnectToObject; 0 means connected, and any other value ends the event
			// with a warning.
			PBLong ll_excel_sess = PBLong.DefaultValue;
			// Current sheet row; it starts at 2, so row 1 is treated as a header and never
			// imported.
			PBLong ll_rows = PBLong.DefaultValue;
			// Becomes dw_list's row_type: 0 valid, 1 desired value outside 0 to 99999.99, 2 site
			// or item not found. A later lookup failure overwrites 1 with 2.
			PBLong ll_addrow = PBLong.DefaultValue;
			// Row returned by the latest Find, reused for the location and then the item lookup; a
			// value below 1 means no match.
			PBLong ll_found = PBLong.DefaultValue;
			// locationid of the matched site. It stays 0 when the site is not found, so the item
			// lookup then searches with locationid = 0.
			PBLong ll_loc = PBLong.DefaultValue;
			// Row number that InsertRow(0) returns for the appended dw_list row, also written into
			// column nn.
			PBLong ll_row_type = PBLong.DefaultValue;
			// Initial checkbox value: 1 (ticked) only while row_type stays 0, so any row with a
			// problem starts unticked.
			PBLong ll_is_select = PBLong.DefaultValue;
			// Text of cells 1 to 5 of the row: site, item name, description, QOH and desired QOH.
			PBString ls_loc = PBString.DefaultValue;
			PBString ls_item = PBString.DefaultValue;
			PBString ls_desc = PBString.DefaultValue;
			// The two quantity texts are kept as strings for the range check and converted with
			// Dec only when stored in the grid.
			PBString ls_qoh = PBString.DefaultValue;
			PBString ls_desiredqoh = PBString.DefaultValue;
			// listid of the matched item-location row; it goes into dw_list's inventoryitem, which
			// uf_import uses as the key of the Inventory update.
			PBString ls_loc_item = PBString.DefaultValue;
			// Location list (d_locations_dddw), searched on its location column to turn a site
			// name into a locationid.
			PBBaseDataStore lds_object = null;
			// Item-location list (d_inventoryitems_locations), searched by fullname and locationid
			// to obtain listid.
			PBBaseDataStore ldsListItemLocation = null;
			// Row counts used as the upper bound of each Find, so the whole retrieved list is
			// searched every time.
			PBLong ll_rows_locs = PBLong.DefaultValue;
			PBLong ll_rows_list = PBLong.DefaultValue;

			//IF NOT FileExists(is_filename) THEN
			if ((bool) !PBWinFunctions.FileExists(is_filename)) {
				//MessageBox("Warning", "File " + is_filename + " not exists", Exclamation!)
				PBWinFunctions.MessageBox(new PBString("Warning"), new PBString("File ") + is_filename + (new PBString(" not exists")), new PBIconValue(PBIcon.EXCLAMATION));
				// This return happens before dw_list.Reset, so rows loaded from an earlier file
				// stay shown.
				return (PBLong) (new PBInt(0));
			}
			//dw_list.Reset()
			dw_list.Reset();
			//dw_list.SetRedraw(FALSE)
			dw_list.SetRedraw(new PBBoolean(false));
			//lds_object = CREATE PBDataStore
			lds_object = (PBBaseDataStore) (object) this.CreateInstance(typeof(PBWinDataStore));
			//lds_object.DataObject = "d_locations_dddw"
			lds_object.DataObject = new PBString("d_locations_dddw");
			//lds_object.SetTransObject(SQLCA)
			lds_object.SetTransObject(((c__imdesktop)(c__imdesktop.GetCurrentApplication())).sqlca);
			//lds_object.Retrieve()
			lds_object.Retrieve();
			//ll_rows_locs = lds_object.RowCount()
			ll_rows_locs = lds_object.RowCount();
			//ldsListItemLocation = CREATE PBDataStore
			ldsListItemLocation = (PBBaseDataStore) (object) this.CreateInstance(typeof(PBWinDataStore));
			//ldsListItemLocation.DataObject = "d_inventoryitems_locations"
			ldsListItemLocation.DataObject = new PBString("d_inventoryitems_locations");
			//ldsListItemLocation.SetTransObject(SQLCA)
			ldsListItemLocation.SetTransObject(((c__imdesktop)(c__imdesktop.GetCurrentApplication())).sqlca);
			//ldsListItemLocation.Retrieve()
			ldsListItemLocation.Retrieve();
			//ll_rows_list = ldsListItemLocation.RowCount()
			ll_rows_list = ldsListItemLocation.RowCount();
			//ole_pc = CREATE PBOleObject
			ole_pc = (PBOleObject) (object) this.CreateInstance(typeof(PBOleObject));
			//ole_excel = CREATE PBOleObject
			ole_excel = (PBOleObject) (object) this.CreateInstance(typeof(PBOleObject));
			//ll_excel_sess = ole_pc.ConnectToObject(is_filename)
			ll_excel_sess = (PBLong) (ole_pc.connectToObject(is_filename));
			//IF ll_excel_sess <> 0 THEN
			if ((bool) (ll_excel_sess != new PBLong(0))) {
				//DESTROY(ole_pc)
				((IPBSession) PBWinSession.CurrentSession).DestroyObject(ole_pc);
				//MessageBox('Warning', 'Can not load Excel file '+is_filename+"'", Exclamation!)
				PBWinFunctions.MessageBox(new PBString("Warning"), new PBString("Can not load Excel file '") + is_filename + (new PBString("'")), new PBIconValue(PBIcon.EXCLAMATION));
				//RETURN 0
				return (PBLong) (new PBInt(0));
			}
			//ole_pc.Application.Visible = FALSE
			((PBExtObject) (object) ((PBExtObject) ole_pc)[new PBString("application"), PBBoolean.False].Value)[new PBString("visible")] = (PBAny) new PBBoolean(false);
			//ole_pc.Application.DisplayAlerts = FALSE
			((PBExtObject) (object) ((PBExtObject) ole_pc)[new PBString("application"), PBBoolean.False].Value)[new PBString("displayalerts")] = (PBAny) new PBBoolean(false);
			//ole_excel = ole_pc.Application.Workbooks.Open (is_filename)
			ole_excel = (PBOleObject) (object) (PBPowerObject) ((PBExtObject) (object) ((PBExtObject) (object) ((PBExtObject) ole_pc)[new PBString("application"), PBBoolean.False].Value)[new PBString("workbooks"), PBBoolean.False].Value).__invoke_method(new PBString("open"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {(PBAny) is_filename}), PBBoolean.True);
			//FOR ll_rows = 2 TO 65000
			ll_rows = (PBLong) (new PBInt(2));
			// Covers at most 64999 passes, for sheet rows 2 through 65000, and stops at the first
			// row whose column 1 is null or blank after Trim; if row 2 is empty, no rows are
			// added. Each pass shows "Read: n row(s)" with n one less than the sheet row, so sheet
			// row 5 shows 4. Yield lets the label repaint during a long load. Example: a desired
			// QOH of 120000 sets row_type 1; if the site is also unknown, the location Find
			// changes it to 2. Either way is_select is 0.
			for(; (bool) (ll_rows <= new PBLong(65000)); ll_rows+=(PBLong)1) {
				//IF IsNull(ole_excel.WorkSheets(1).Cells(ll_rows, 1).Value) THEN EXIT
				if ((bool) PBFunctions.IsNull(((PBExtObject) (object) ((PBExtObject) (object) (PBPowerObject) ((PBExtObject) ole_excel).__invoke_method(new PBString("worksheets"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {(PBAny) new PBInt(1)}), PBBoolean.True)).__invoke_method(new PBString("cells"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {(PBAny) ll_rows, (PBAny) new PBInt(1)}), PBBoolean.True).Value)[new PBString("value"), PBBoolean.True]))
					break;
				//IF Trim(String(ole_excel.WorkSheets(1).Cells(ll_rows, 1).Value)) = "" THEN EXIT
				if ((bool) (PBFunctions.Trim(PBFunctions.String(((PBExtObject) (object) ((PBExtObject) (object) (PBPowerObject) ((PBExtObject) ole_excel).__invoke_method(new PBString("worksheets"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {(PBAny) new PBInt(1)}), PBBoolean.True)).__invoke_method(new PBString("cells"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {(PBAny) ll_rows, (PBAny) new PBInt(1)}), PBBoolean.True).Value)[new PBString("value"), PBBoolean.True])) == new PBString("")))
					break;
				//st_rows.text = "Read: " + String(ll_rows - 1) + " row(s)"
				st_rows.Text = new PBString("Read: ") + PBFunctions.String((PBAny) (ll_rows - new PBLong(1))) + (new PBString(" row(s)"));
				//yield()
				PBWinFunctions.Yield();
				//ll_addrow = 0
				ll_addrow = (PBLong) (new PBInt(0));
				//ll_is_select = 1
				ll_is_select = (PBLong) (new PBInt(1));
				//ll_loc = 0
				ll_loc = (PBLong) (new PBInt(0));
				//ls_loc = ole_excel.WorkSheets(1).Cells(ll_rows, 1).Value
				ls_loc = PBFunctions.String(((PBExtObject) (object) ((PBExtObject) (object) (PBPowerObject) ((PBExtObject) ole_excel).__invoke_method(new PBString("worksheets"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {(PBAny) new PBInt(1)}), PBBoolean.True)).__invoke_method(new PBString("cells"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {(PBAny) ll_rows, (PBAny) new PBInt(1)}), PBBoolean.True).Value)[new PBString("value"), PBBoolean.True]);
				//ls_item = ole_excel.WorkSheets(1).Cells(ll_rows, 2).Value
				ls_item = PBFunctions.String(((PBExtObject) (object) ((PBExtObject) (object) (PBPowerObject) ((PBExtObject) ole_excel).__invoke_method(new PBString("worksheets"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {(PBAny) new PBInt(1)}), PBBoolean.True)).__invoke_method(new PBString("cells"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {(PBAny) ll_rows, (PBAny) new PBInt(2)}), PBBoolean.True).Value)[new PBString("value"), PBBoolean.True]);
				//ls_desc = ole_excel.WorkSheets(1).Cells(ll_rows, 3).Value
				ls_desc = PBFunctions.String(((PBExtObject) (object) ((PBExtObject) (object) (PBPowerObject) ((PBExtObject) ole_excel).__invoke_method(new PBString("worksheets"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {(PBAny) new PBInt(1)}), PBBoolean.True)).__invoke_method(new PBString("cells"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {(PBAny) ll_rows, (PBAny) new PBInt(3)}), PBBoolean.True).Value)[new PBString("value"), PBBoolean.True]);
				//ls_qoh = String(ole_excel.WorkSheets(1).Cells(ll_rows, 4).Value)
				ls_qoh = PBFunctions.String(((PBExtObject) (object) ((PBExtObject) (object) (PBPowerObject) ((PBExtObject) ole_excel).__invoke_method(new PBString("worksheets"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {(PBAny) new PBInt(1)}), PBBoolean.True)).__invoke_method(new PBString("cells"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {(PBAny) ll_rows, (PBAny) new PBInt(4)}), PBBoolean.True).Value)[new PBString("value"), PBBoolean.True]);
				//ls_desiredqoh = String(ole_excel.WorkSheets(1).Cells(ll_rows, 5).Value)
				ls_desiredqoh = PBFunctions.String(((PBExtObject) (object) ((PBExtObject) (object) (PBPowerObject) ((PBExtObject) ole_excel).__invoke_method(new PBString("worksheets"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {(PBAny) new PBInt(1)}), PBBoolean.True)).__invoke_method(new PBString("cells"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {(PBAny) ll_rows, (PBAny) new PBInt(5)}), PBBoolean.True).Value)[new PBString("value"), PBBoolean.True]);
				//IF Dec(ls_desiredqoh) > 99999.99 OR Dec(ls_desiredqoh) < 0 THEN
				if ((bool) (new PBDecimal(new decimal(9999999,0,0,false, (byte) (2))) < PBFunctions.Dec((PBAny) ls_desiredqoh) | PBFunctions.Dec((PBAny) ls_desiredqoh) < new PBDecimal(new decimal(0)))) {
					//ll_addrow = 1
					ll_addrow = (PBLong) (new PBInt(1));
					//ll_is_select = 0
					ll_is_select = (PBLong) (new PBInt(0));
				}
				//ll_found = lds_object.Find("location = '" + ls_loc + "'", 1, ll_rows_locs)
				ll_found = (PBLong) (lds_object.Find(new PBString("location = '") + (PBString) (c__gf_replace.gf_replace(ls_loc, new PBString("'"), new PBString("~'"))) + (new PBString("'")), (PBLong) (new PBInt(1)), ll_rows_locs));
				//IF ll_found < 1 THEN
				if ((bool) (ll_found < new PBLong(1))) {
					//ll_addrow = 2
					ll_addrow = (PBLong) (new PBInt(2));
					//ll_is_select = 0
					ll_is_select = (PBLong) (new PBInt(0));
				} //ELSE
				else {
					//ll_loc = lds_object.Object.locationid[ll_found]
					ll_loc = (PBLong) ((PBExtObject) lds_object.Object)[new PBString("locationid"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_found}), PBBoolean.True];
				}
				//ll_found = ldsListItemLocation.Find("fullname = '" + ls_item + "' and locationid = " + String(ll_loc), 1, ll_rows_list)
				ll_found = (PBLong) (ldsListItemLocation.Find(new PBString("fullname = '") + (PBString) (c__gf_replace.gf_replace(ls_item, new PBString("'"), new PBString("~'"))) + (new PBString("' and locationid = ")) + PBFunctions.String((PBAny) (ll_loc)), (PBLong) (new PBInt(1)), ll_rows_list));
				//IF ll_found < 1 THEN
				if ((bool) (ll_found < new PBLong(1))) {
					//ll_addrow = 2
					ll_addrow = (PBLong) (new PBInt(2));
					//ll_is_select = 0
					ll_is_select = (PBLong) (new PBInt(0));
				} //ELSE
				else {
					//ls_loc_item = ldsListItemLocation.Object.listid[ll_found]
					ls_loc_item = (PBString) ((PBExtObject) ldsListItemLocation.Object)[new PBString("listid"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_found}), PBBoolean.True];
				}
				//ll_row_type = dw_list.InsertRow(0)
				ll_row_type = (PBLong) (dw_list.InsertRow((PBLong) (new PBInt(0))));
				//dw_list.Object.nn[ll_row_type] = ll_row_type
				((PBExtObject) dw_list.Object)[new PBString("nn"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_row_type})] = (PBAny) ll_row_type;
				//dw_list.Object.row_type[ll_row_type] = ll_addrow
				((PBExtObject) dw_list.Object)[new PBString("row_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_row_type})] = (PBAny) ll_addrow;
				//dw_list.Object.is_select[ll_row_type] = ll_is_select
				((PBExtObject) dw_list.Object)[new PBString("is_select"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_row_type})] = (PBAny) ll_is_select;
				//dw_list.Object.location_name_xls[ll_row_type] = ls_loc
				((PBExtObject) dw_list.Object)[new PBString("location_name_xls"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_row_type})] = (PBAny) ls_loc;
				//dw_list.Object.item_name_xls[ll_row_type] = ls_item
				((PBExtObject) dw_list.Object)[new PBString("item_name_xls"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_row_type})] = (PBAny) ls_item;
				//dw_list.Object.description_xls[ll_row_type] = ls_desc
				((PBExtObject) dw_list.Object)[new PBString("description_xls"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_row_type})] = (PBAny) ls_desc;
				//dw_list.Object.qoh_xls[ll_row_type] = Dec(ls_qoh)
				((PBExtObject) dw_list.Object)[new PBString("qoh_xls"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_row_type})] = (PBAny) PBFunctions.Dec((PBAny) ls_qoh);
				//dw_list.Object.desiredqoh_xls[ll_row_type] = Dec(ls_desiredqoh)
				((PBExtObject) dw_list.Object)[new PBString("desiredqoh_xls"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_row_type})] = (PBAny) PBFunctions.Dec((PBAny) ls_desiredqoh);
				//dw_list.Object.locationid[ll_row_type] = ll_loc
				((PBExtObject) dw_list.Object)[new PBString("locationid"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_row_type})] = (PBAny) ll_loc;
				//dw_list.Object.inventoryitem[ll_row_type] = ls_loc_item
				((PBExtObject) dw_list.Object)[new PBString("inventoryitem"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_row_type})] = (PBAny) ls_loc_item;
			}
			//ole_excel.Close()
			((PBExtObject) ole_excel).__invoke_method(new PBString("close"), new PBUInt(0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
			//DESTROY(ole_excel)
			((IPBSession) PBWinSession.CurrentSession).DestroyObject(ole_excel);
			//ole_pc.DisconnectObject()
			ole_pc.disconnectObject();
			//DESTROY(ole_pc)
			((IPBSession) PBWinSession.CurrentSession).DestroyObject(ole_pc);
			//IF IsValid(lds_object) THEN DESTROY(lds_object)
			if ((bool) PBFunctions.IsValid(lds_object))
				((IPBSession) PBWinSession.CurrentSession).DestroyObject(lds_object);
			//IF IsValid(ldsListItemLocation) THEN DESTROY(ldsListItemLocation)
			if ((bool) PBFunctions.IsValid(ldsListItemLocation))
				((IPBSession) PBWinSession.CurrentSession).DestroyObject(ldsListItemLocation);
			//dw_list.SetRedraw(TRUE)
			dw_list.SetRedraw(new PBBoolean(true));
			//RETURN dw_list.RowCount()
			return (PBLong) (dw_list.RowCount());
		}

		// CSV counterpart of ue_retrieve_from_xls. ImportFile loads the file into a
		// d_desired_qoh_report datastore starting at file row 2, which skips the header line. The
		// Site, Item, Description, QOH and Desired_QOH columns are then read by name. The same
		// lookups and row_type rules as the XLS path fill dw_list. The read count is shown once
		// after the loop rather than on every row, and the event returns nothing. The loop ends at
		// ids_excel.RowCount() instead of at a blank cell.
		[PBEvent("ue_retrieve_from_csv")]
		public virtual void ue_retrieve_from_csv() {
			// Same location list that lds_object holds in the XLS path, searched by location name.
			PBBaseDataStore ldsItemLocations = null;
			PBBaseDataStore ldsListItemLocation = null;
			// Holds the imported CSV rows; it is destroyed with the other datastores after the
			// loop.
			PBBaseDataStore ids_excel = null;
			PBLong ll_rows_locs = PBLong.DefaultValue;
			PBLong ll_rows_list = PBLong.DefaultValue;
			// Row index into ids_excel, running from 1 to its RowCount.
			PBInt i = PBInt.DefaultValue;
			// Same codes as ll_addrow in the XLS path: 0 usable, 1 desired value out of range, 2
			// site or item not found.
			PBInt li_addrow = PBInt.DefaultValue;
			PBInt ll_is_select = PBInt.DefaultValue;
			// Reset to 0 on every pass and left at 0 when the site lookup fails.
			PBInt ll_loc = PBInt.DefaultValue;
			PBInt ll_found = PBInt.DefaultValue;
			PBInt ll_row = PBInt.DefaultValue;
			PBString ls_loc = PBString.DefaultValue;
			PBString ls_item = PBString.DefaultValue;
			PBString ls_desc = PBString.DefaultValue;
			PBString ls_qoh = PBString.DefaultValue;
			PBString ls_loc_item = PBString.DefaultValue;
			// Read directly as a decimal with GetItemDecimal, so no string conversion is involved
			// as in the XLS path. It is compared with 0 and 99999.99 and stored unchanged in
			// desiredqoh_xls.
			PBDecimal ldc_desiredqoh = new PBDecimal(new decimal(0));
			// Copy of the item name with quotes tilde-escaped, used only inside the Find
			// expression; dw_list shows the unescaped ls_item.
			PBString ls_item_new = PBString.DefaultValue;

			//IF NOT FileExists(is_filename) THEN
			if ((bool) !PBWinFunctions.FileExists(is_filename)) {
				//MessageBox("Warning", "File " + is_filename + " not exists", Exclamation!)
				PBWinFunctions.MessageBox(new PBString("Warning"), new PBString("File ") + is_filename + (new PBString(" not exists")), new PBIconValue(PBIcon.EXCLAMATION));
				// When the file is missing, nothing is reset or loaded.
				return;
			}
			//dw_list.Reset()
			dw_list.Reset();
			//dw_list.SetRedraw(FALSE)
			dw_list.SetRedraw(new PBBoolean(false));
			//ldsItemLocations = CREATE datastore
			ldsItemLocations = (PBBaseDataStore) (object) this.CreateInstance(typeof(PBWinDataStore));
			//ldsItemLocations.DataObject = 'd_locations_dddw'
			ldsItemLocations.DataObject = new PBString("d_locations_dddw");
			//ldsItemLocations.SetTransObject( SQLCA )
			ldsItemLocations.SetTransObject(((c__imdesktop)(c__imdesktop.GetCurrentApplication())).sqlca);
			//ldsItemLocations.Retrieve()
			ldsItemLocations.Retrieve();
			//ll_rows_locs = ldsItemLocations.RowCount()
			ll_rows_locs = ldsItemLocations.RowCount();
			//ldsListItemLocation = CREATE datastore
			ldsListItemLocation = (PBBaseDataStore) (object) this.CreateInstance(typeof(PBWinDataStore));
			//ldsListItemLocation.DataObject = 'd_inventoryitems_locations'
			ldsListItemLocation.DataObject = new PBString("d_inventoryitems_locations");
			//ldsListItemLocation.SetTransObject( SQLCA )
			ldsListItemLocation.SetTransObject(((c__imdesktop)(c__imdesktop.GetCurrentApplication())).sqlca);
			//ldsListItemLocation.Retrieve()
			ldsListItemLocation.Retrieve();
			//ll_rows_list = ldsListItemLocation.RowCount()
			ll_rows_list = ldsListItemLocation.RowCount();
			//ids_excel = CREATE datastore
			ids_excel = (PBBaseDataStore) (object) this.CreateInstance(typeof(PBWinDataStore));
			//ids_excel.DataObject = 'd_desired_qoh_report'
			ids_excel.DataObject = new PBString("d_desired_qoh_report");
			//ids_excel.ImportFile( CSV!, is_filename, 2)
			ids_excel.ImportFile(new PBSaveAsTypeValue(PBSaveAsType.CSV), is_filename, new PBAny[] {(PBAny) new PBInt(2)});
			//FOR i = 1 TO ids_excel.RowCount()
			i = (PBInt) (new PBInt(1));
			// Each pass resets the flags and checks the desired value. It then resolves the site
			// into ll_loc and the item at that location into ls_loc_item. Finally it appends one
			// dw_list row carrying the file values, the flags and the resolved keys.
			for(; (bool) (i <= (PBInt) ids_excel.RowCount()); i += new PBInt(1)) {
				//li_addrow = 0
				li_addrow = (PBInt) (new PBInt(0));
				//ll_is_select = 1
				ll_is_select = (PBInt) (new PBInt(1));
				//ll_loc = 0
				ll_loc = (PBInt) (new PBInt(0));
				//ls_loc = ids_excel.GetItemString(i, "Site")
				ls_loc = (PBString) (ids_excel.GetItemString((PBLong) (i), new PBString("Site")));
				//ls_item = ids_excel.GetItemString(i, "Item")
				ls_item = (PBString) (ids_excel.GetItemString((PBLong) (i), new PBString("Item")));
				//ls_desc = ids_excel.GetItemString(i, "Description")
				ls_desc = (PBString) (ids_excel.GetItemString((PBLong) (i), new PBString("Description")));
				//ls_qoh = String(ids_excel.GetItemDecimal(i, "QOH"))
				ls_qoh = (PBString) (PBFunctions.String((PBAny) (ids_excel.GetItemDecimal((PBLong) (i), new PBString("QOH")))));
				//ldc_desiredqoh = ids_excel.GetItemDecimal(i, "Desired_QOH")
				ldc_desiredqoh.AssignFrom((PBDecimal) (ids_excel.GetItemDecimal((PBLong) (i), new PBString("Desired_QOH"))));
				//IF ldc_desiredqoh > 99999.99 OR ldc_desiredqoh < 0 THEN
				if ((bool) (new PBDecimal(new decimal(9999999,0,0,false, (byte) (2))) < ldc_desiredqoh | ldc_desiredqoh < new PBDecimal(new decimal(0)))) {
					//li_addrow = 1
					li_addrow = (PBInt) (new PBInt(1));
					//ll_is_select = 0
					ll_is_select = (PBInt) (new PBInt(0));
				}
				//ll_found = ldsItemLocations.Find("location = '" + ls_loc + "'", 1, ll_rows_locs)
				ll_found = (PBInt) (ldsItemLocations.Find(new PBString("location = '") + (PBString) (c__gf_replace.gf_replace(ls_loc, new PBString("'"), new PBString("~'"))) + (new PBString("'")), (PBLong) (new PBInt(1)), ll_rows_locs));
				//IF ll_found < 1 THEN
				if ((bool) ((PBLong) ll_found < new PBLong(1))) {
					//li_addrow = 2
					li_addrow = (PBInt) (new PBInt(2));
					//ll_is_select = 0
					ll_is_select = (PBInt) (new PBInt(0));
				} //ELSE
				else {
					//ll_loc = ldsItemLocations.Object.locationid[ll_found]
					ll_loc = (PBInt) ((PBExtObject) ldsItemLocations.Object)[new PBString("locationid"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {(PBLong) ll_found}), PBBoolean.True];
				}
				//ls_item_new = ls_item
				ls_item_new = (PBString) (ls_item);
				//IF Pos(ls_item, "'" ) > 0 THEN ls_item_new = gf_replace(ls_item_new, "'", "~'")
				if ((bool) (PBFunctions.Pos(ls_item, new PBString("'"), new PBLong(1)) > new PBLong(0)))
					ls_item_new = (PBString) (c__gf_replace.gf_replace(ls_item_new, new PBString("'"), new PBString("~'")));
				//ll_found = ldsListItemLocation.Find("fullname = '" + ls_item_new + "' and locationid = " + String(ll_loc), 1, ll_rows_list)
				ll_found = (PBInt) (ldsListItemLocation.Find(new PBString("fullname = '") + ls_item_new + (new PBString("' and locationid = ")) + PBFunctions.String((PBAny) (ll_loc)), (PBLong) (new PBInt(1)), ll_rows_list));
				//IF ll_found < 1 THEN
				if ((bool) ((PBLong) ll_found < new PBLong(1))) {
					//li_addrow = 2
					li_addrow = (PBInt) (new PBInt(2));
					//ll_is_select = 0
					ll_is_select = (PBInt) (new PBInt(0));
				} //ELSE
				else {
					//ls_loc_item = ldsListItemLocation.Object.listid[ll_found]
					ls_loc_item = (PBString) ((PBExtObject) ldsListItemLocation.Object)[new PBString("listid"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {(PBLong) ll_found}), PBBoolean.True];
				}
				//ll_row = dw_list.InsertRow( 0 )
				ll_row = (PBInt) (dw_list.InsertRow((PBLong) (new PBInt(0))));
				//dw_list.Object.nn[ll_row] = ll_row
				((PBExtObject) dw_list.Object)[new PBString("nn"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {(PBLong) ll_row})] = (PBAny) ll_row;
				//dw_list.Object.row_type[ll_row] = li_addrow
				((PBExtObject) dw_list.Object)[new PBString("row_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {(PBLong) ll_row})] = (PBAny) li_addrow;
				//dw_list.Object.is_select[ll_row] = ll_is_select
				((PBExtObject) dw_list.Object)[new PBString("is_select"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {(PBLong) ll_row})] = (PBAny) ll_is_select;
				//dw_list.Object.location_name_xls[ll_row] = ls_loc
				((PBExtObject) dw_list.Object)[new PBString("location_name_xls"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {(PBLong) ll_row})] = (PBAny) ls_loc;
				//dw_list.Object.item_name_xls[ll_row] = ls_item
				((PBExtObject) dw_list.Object)[new PBString("item_name_xls"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {(PBLong) ll_row})] = (PBAny) ls_item;
				//dw_list.Object.description_xls[ll_row] = ls_desc
				((PBExtObject) dw_list.Object)[new PBString("description_xls"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {(PBLong) ll_row})] = (PBAny) ls_desc;
				//dw_list.Object.qoh_xls[ll_row] = Dec(ls_qoh)
				((PBExtObject) dw_list.Object)[new PBString("qoh_xls"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {(PBLong) ll_row})] = (PBAny) PBFunctions.Dec((PBAny) ls_qoh);
				//dw_list.Object.desiredqoh_xls[ll_row] = ldc_desiredqoh
				((PBExtObject) dw_list.Object)[new PBString("desiredqoh_xls"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {(PBLong) ll_row})] = (PBAny) ldc_desiredqoh;
				//dw_list.Object.locationid[ll_row] = ll_loc
				((PBExtObject) dw_list.Object)[new PBString("locationid"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {(PBLong) ll_row})] = (PBAny) ll_loc;
				//dw_list.Object.inventoryitem[ll_row] = ls_loc_item
				((PBExtObject) dw_list.Object)[new PBString("inventoryitem"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {(PBLong) ll_row})] = (PBAny) ls_loc_item;
			}
			//st_rows.text = "Read: " + String(ids_excel.RowCount()) + " row(s)"
			st_rows.Text = new PBString("Read: ") + PBFunctions.String((PBAny) (ids_excel.RowCount())) + (new PBString(" row(s)"));
			//IF IsValid(ldsItemLocations) THEN DESTROY(ldsItemLocations)
			if ((bool) PBFunctions.IsValid(ldsItemLocations))
				((IPBSession) PBWinSession.CurrentSession).DestroyObject(ldsItemLocations);
			//IF IsValid(ldsListItemLocation) THEN DESTROY(ldsListItemLocation)
			if ((bool) PBFunctions.IsValid(ldsListItemLocation)) {
				((IPBSession) PBWinSession.CurrentSession).DestroyObject(ldsListItemLocation);
			}
			//IF IsValid(ids_excel) THEN DESTROY(ids_excel)
			if ((bool) PBFunctions.IsValid(ids_excel))
				((IPBSession) PBWinSession.CurrentSession).DestroyObject(ids_excel);
			//dw_list.SetRedraw(TRUE)
			dw_list.SetRedraw(new PBBoolean(true));
		}

		// Writes the desired quantities to Inventory. It first filters dw_list down to rows that
		// are ticked and have row_type 0, so rows that failed a lookup or hold an out-of-range
		// value are never written. It then opens a transaction with EXECUTE IMMEDIATE and issues
		// one UPDATE per remaining row, keyed by InventoryItem and LocationID. The first failure
		// reported by gf_checksql rolls back all earlier updates of this run and returns with the
		// window still open. Otherwise the work is committed, a success message is shown, the
		// window closes and w_desired_qoh_level gets focus if it is open.
		[PBFunction("uf_import", new string[] {}, PBModifier.PUBLIC, PBFunctionType.NONE)]
		public virtual void uf_import() {
			PBLong ll_row = PBLong.DefaultValue;
			PBLong ll_loc = PBLong.DefaultValue;
			// Value sent to DesiredQOH, taken from desiredqoh_xls, which holds either the file
			// value or the user's accepted edit.
			PBDecimal ld_desiredqoh = new PBDecimal(new decimal(0));
			// listid stored in inventoryitem at load time; together with ll_loc it forms the WHERE
			// key of the update.
			PBString ls_item = PBString.DefaultValue;

			//dw_list.SetRedraw(FALSE)
			dw_list.SetRedraw(new PBBoolean(false));
			//dw_list.SetFilter("is_select = 1 and row_type = 0" )
			dw_list.SetFilter(new PBString("is_select = 1 and row_type = 0"));
			//dw_list.Filter()
			dw_list.Filter();
			//EXECUTE IMMEDIATE "BEGIN TRANSACTION" USING SQLCA;
			Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(PBWinSession.CurrentSession.rtthis, new PBString("begin transaction").Value, ((c__imdesktop)(c__imdesktop.GetCurrentApplication())).sqlca);
			//FOR ll_row = 1 TO dw_list.RowCount()
			ll_row = (PBLong) (new PBInt(1));
			// After Filter, RowCount counts only the rows that passed, so ll_row walks the
			// filtered rows. Yield lets the window handle messages between updates.
			for(; (bool) (ll_row <= dw_list.RowCount()); ll_row+=(PBLong)1) {
				//yield()
				PBWinFunctions.Yield();
				//ld_desiredqoh = dw_list.Object.desiredqoh_xls[ll_row]
				ld_desiredqoh.AssignFrom((PBDecimal) ((PBExtObject) dw_list.Object)[new PBString("desiredqoh_xls"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_row}), PBBoolean.True]);
				//ls_item = dw_list.Object.inventoryitem[ll_row]
				ls_item = (PBString) ((PBExtObject) dw_list.Object)[new PBString("inventoryitem"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_row}), PBBoolean.True];
				//ll_loc = dw_list.Object.locationid[ll_row]
				ll_loc = (PBLong) ((PBExtObject) dw_list.Object)[new PBString("locationid"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_row}), PBBoolean.True];
				//Update Inventory
				//   Set  DesiredQOH =:ld_desiredqoh   
				//	Where  InventoryItem =:ls_item 
				//	and LocationID =:ll_loc using SQLCA;
				Sybase.PowerBuilder.DB.PBSQL.Update(PBWinSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[]{"update Inventory    set DesiredQOH = ", "    where    InventoryItem = ", "    and LocationID = ", " "}, new IPBValue[] {ld_desiredqoh, ls_item, ll_loc}), new IPBValue[] {ld_desiredqoh, ls_item, ll_loc}, ((c__imdesktop)(c__imdesktop.GetCurrentApplication())).sqlca);
				//IF NOT gf_checksql("") THEN
				//	ROLLBACK USING SQLCA;
				//	RETURN
				//END IF
				if ((bool) !c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0))) {
					((c__imdesktop)(c__imdesktop.GetCurrentApplication())).sqlca.uf_rollback();
					// Stops at the first failing row, and rows after it are not attempted.
					return;
				}
			}
			//COMMIT USING SQLCA;
			((c__imdesktop)(c__imdesktop.GetCurrentApplication())).sqlca.uf_commit();
			//MessageBox("Import Desired QOH", "The Desired QOH are successfully imported!")
			PBWinFunctions.MessageBox(new PBString("Import Desired QOH"), new PBString("The Desired QOH are successfully imported!"));
			//Close (this)
			PBWinFunctions.Close(this);
			//IF IsValid(w_desired_qoh_level) THEN w_desired_qoh_level.SetFocus()
			if ((bool) PBFunctions.IsValid(((c__imdesktop)(c__imdesktop.GetCurrentApplication())).w_desired_qoh_level))
				((c__imdesktop)(c__imdesktop.GetCurrentApplication())).w_desired_qoh_level.SetFocus();
		}

		// Shows a file-open dialog for .xls or .csv files. When a file is picked, it stores the
		// path in is_filename, shows it in sle_filename and loads it. The extension is the text
		// after the last dot. For C:\data\qoh.csv, Len is 15 and LastPos of "." is 12, so Right
		// keeps 3 characters, "csv", which Upper turns into "CSV" and routes to
		// ue_retrieve_from_csv. Only XLS and CSV are accepted; a name ending in .xlsx yields
		// "XLSX" and gets the "Wrong file extension" warning without loading anything.
		[PBFunction("uf_load_file", new string[] {}, PBModifier.PUBLIC, PBFunctionType.NONE)]
		public virtual void uf_load_file() {
			// Place where the dialog opens: the current directory on first use and the last chosen
			// file afterwards. GetFileOpenName writes the chosen full path back into it by
			// reference.
			PBString ls_path = new PBString("");
			// Receives the selected file names. An upper bound of 0 means no file came back, and
			// is_filename and dw_list then stay as they were.
			PBUnboundedStringArray lsa_files = new PBUnboundedStringArray();
			// Dialog filter written as comma-separated pairs of description and pattern.
			PBString ls_filter = PBString.DefaultValue;
			// Extension text after the last dot, without the dot itself.
			PBString ls_ext = PBString.DefaultValue;

			//IF is_filename = "" THEN 
			if ((bool) (is_filename == new PBString(""))) {
				//ls_path = GetCurrentDirectory()
				ls_path = (PBString) (PBWinFunctions.GetCurrentDirectory());
			} //ELSE
			else {
				//ls_path = is_filename
				ls_path = (PBString) (is_filename);
			}
			//ls_filter = "Microsoft Excel (*.xls),*xls,"+&
			//				"CSV file (*.csv),*.csv"
			ls_filter = (PBString) (new PBString("Microsoft Excel (*.xls),*xls,") + new PBString("CSV file (*.csv),*.csv"));
			//GetFileOpenName ( "Select file for import", &
			//				ls_path, lsa_files, "XLS", ls_filter)
			PBWinFunctions.GetFileOpenName(new PBString("Select file for import"), ref  ls_path, ref lsa_files, new PBString("XLS"), ls_filter);
			//ChangeDirectory(ls_path)
			PBWinFunctions.ChangeDirectory(ls_path);
			//IF UpperBound(lsa_files) > 0 THEN 
			if ((bool) (PBFunctions.UpperBound((PBAny) (PBArray) lsa_files) > new PBLong(0))) {
				//is_filename = ls_path
				is_filename = (PBString) (ls_path);
				//sle_filename.text = is_filename
				sle_filename.Text = is_filename;
				//ls_ext = Right(is_filename, Len(is_filename) - LastPos(is_filename, "."))
				ls_ext = (PBString) (PBFunctions.Right(is_filename, PBFunctions.Len(is_filename) - PBFunctions.LastPos(is_filename, new PBString("."))));
				//CHOOSE CASE upper(ls_ext)
				PBString caseTest0 = PBFunctions.Upper(ls_ext);
				//CASE "XLS"
				if ((bool) (caseTest0 == new PBString("XLS"))) { 
					//ue_retrieve_from_xls()
					ue_retrieve_from_xls();
				} //CASE "CSV"
				else if ((bool) (caseTest0 == new PBString("CSV"))) { 
					//ue_retrieve_from_csv()
					ue_retrieve_from_csv();
				} //CASE ELSE
				else { 
					//MessageBox("Warning", "Wrong file extension", Exclamation!)
					PBWinFunctions.MessageBox(new PBString("Warning"), new PBString("Wrong file extension"), new PBIconValue(PBIcon.EXCLAMATION));
				}
			}
		}

		public c__w_import_desired_qoh() {
			_init();
		}

		// Frees the six child controls that create made.
		[PBEvent("destroy")]
		public override void destroy() {
			((IPBSession) PBWinSession.CurrentSession).DestroyObject(this.st_rows);
			((IPBSession) PBWinSession.CurrentSession).DestroyObject(this.pb_ok);
			((IPBSession) PBWinSession.CurrentSession).DestroyObject(this.pb_filename);
			((IPBSession) PBWinSession.CurrentSession).DestroyObject(this.sle_filename);
			((IPBSession) PBWinSession.CurrentSession).DestroyObject(this.st_filename);
			((IPBSession) PBWinSession.CurrentSession).DestroyObject(this.dw_list);
		}

		// Creates the six child controls with this window as their parent. It registers them in
		// the Control array, bounds 1 to 6, in the order st_rows, pb_ok, pb_filename,
		// sle_filename, st_filename, dw_list.
		[PBEvent("create")]
		public override void create() {
			this.st_rows = (c__st_rows) (object) this.CreateInstance(this, "c__st_rows");
			this.pb_ok = (c__pb_ok) (object) this.CreateInstance(this, "c__pb_ok");
			this.pb_filename = (c__pb_filename) (object) this.CreateInstance(this, "c__pb_filename");
			this.sle_filename = (c__sle_filename) (object) this.CreateInstance(this, "c__sle_filename");
			this.st_filename = (c__st_filename) (object) this.CreateInstance(this, "c__st_filename");
			this.dw_list = (c__dw_list) (object) this.CreateInstance(this, "c__dw_list");
			((PBArray) this.Control).AssignFrom(new PBBoundedArray(typeof(Sybase.PowerBuilder.Win.PBDragObject),new PBArray.ArrayBounds(new int[] {1,6}),(Array) (new Sybase.PowerBuilder.Win.PBDragObject[] {this.st_rows,this.pb_ok,this.pb_filename,this.sle_filename,this.st_filename,this.dw_list})));
		}

		// Clears the design-time "Read: 0 rows" text, so the label stays empty until a file is
		// loaded.
		[PBEvent("open"), PBEventToken(PBEventTokens.pbm_open)]
		public override PBLong open() {
			//st_rows.text = ""
			this.st_rows.Text = new PBString("");
			return new PBLong(0);
		}

		//{{PowerBuilder
		[PBFieldInfoCollection(new object[] {"X",14,typeof(PBInt),"Y",2580,typeof(PBInt),"Width",690,typeof(PBInt),"Height",64,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"TextColor",33554432,typeof(PBLong),"BackColor",67108864,typeof(PBLong),"Text","Read: 0 rows",typeof(PBString),"FocusRectangle",false,typeof(PBBoolean)})]
		public class c__st_rows : PBStaticText {
			// Places the row-count label just below the grid, which ends at Y 2556, at the bottom
			// left. A negative TextSize gives a size in points, here 10. Both retrieve events
			// overwrite the text.
			private void _init() {
				this.X = new PBInt(14);
				this.Y = new PBInt(2580);
				this.Width = new PBInt(690);
				this.Height = new PBInt(64);
				this.TextSize = new PBInt(-10);
				this.Weight = new PBInt(400);
				this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
				this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
				this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
				this.FaceName = new PBString("Tahoma");
				this.TextColor = new PBLong(33554432);
				this.BackColor = new PBLong(67108864);
				this.Text = new PBString("Read: 0 rows");
				this.FocusRectangle = new PBBoolean(false);
				this.OnInitialUpdate();
			}

			public c__st_rows() {
				_init();
			}
		}
		//}}

		//{{PowerBuilder
		[PBFieldInfoCollection(new object[] {"X",1472,typeof(PBInt),"Y",2576,typeof(PBInt),"Width",402,typeof(PBInt),"Height",108,typeof(PBInt),"TabOrder",20,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"Text","Import",typeof(PBString),"OriginalSize",true,typeof(PBBoolean),"BackColor",67108864,typeof(PBLong)})]
		public partial class c__pb_ok : PBPictureButton {
			// Import button. It first commits any pending grid edit with AcceptText, then requires
			// at least one ticked row before asking for confirmation. Yes (MessageBox returns 1)
			// runs uf_import; No (2) returns without changes. A tick alone does not ensure a
			// write, because uf_import also drops rows whose row_type is not 0.
			[PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_bnclicked)]
			public override PBLong clicked() {
				// True when Find locates any row with is_select = 1 across all rows; Find returns
				// 0 when none match.
				PBBoolean lb_select = PBBoolean.DefaultValue;
				PBLong ll = PBLong.DefaultValue;

				//parent.dw_list.AcceptText()
				((c__w_import_desired_qoh) (object) (this.Parent)).dw_list.AcceptText();
				//lb_select = parent.dw_list.Find("is_select = 1", 1, parent.dw_list.RowCount()) > 0
				lb_select = ((c__w_import_desired_qoh) (object) (this.Parent)).dw_list.Find(new PBString("is_select = 1"), new PBLong(1), ((c__w_import_desired_qoh) (object) (this.Parent)).dw_list.RowCount()) > new PBLong(0);
				//IF NOT lb_select THEN
				if ((bool) !lb_select) {
					//MessageBox("Warning", "Please, select items to import")
					PBWinFunctions.MessageBox(new PBString("Warning"), new PBString("Please, select items to import"));
					//RETURN
					return new PBLong(0);
				}
				//ll = MessageBox("Confirmation", "Do you want to save  changes?", Question!, YesNo!)
				ll = (PBLong) (PBWinFunctions.MessageBox(new PBString("Confirmation"), new PBString("Do you want to save  changes?"), new PBIconValue(PBIcon.QUESTION), new PBButtonValue(PBButton.YESNO)));
				//CHOOSE CASE ll
				PBLong caseTest1 = ll;
				//CASE 1
				if ((bool) (caseTest1 == new PBLong(1))) {
					//parent.uf_import()
					((c__w_import_desired_qoh) (object) (this.Parent)).uf_import();
				} //CASE 2
				else if ((bool) (caseTest1 == new PBLong(2))) { 
					//RETURN
					return new PBLong(0);
				}
				// Also reached after uf_import runs; the event result is 0 either way.
				return new PBLong(0);
			}

			public c__pb_ok() {
				_init();
			}
		}
		//}}

		//{{PowerBuilder
		[PBFieldInfoCollection(new object[] {"X",3365,typeof(PBInt),"Y",12,typeof(PBInt),"Width",110,typeof(PBInt),"Height",88,typeof(PBInt),"TabOrder",20,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"Text","...",typeof(PBString),"OriginalSize",true,typeof(PBBoolean),"BackColor",67108864,typeof(PBLong)})]
		public partial class c__pb_filename : PBPictureButton {
			// "..." button beside the file name box; it only hands off to uf_load_file.
			[PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_bnclicked)]
			public override PBLong clicked() {
				//parent.uf_load_file()
				((c__w_import_desired_qoh) (object) (this.Parent)).uf_load_file();
				return new PBLong(0);
			}

			public c__pb_filename() {
				_init();
			}
		}
		//}}

		//{{PowerBuilder
		[PBFieldInfoCollection(new object[] {"X",293,typeof(PBInt),"Y",16,typeof(PBInt),"Width",3045,typeof(PBInt),"Height",80,typeof(PBInt),"TabOrder",10,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"TextColor",33554432,typeof(PBLong),"DisplayOnly",true,typeof(PBBoolean)})]
		public class c__sle_filename : PBSingleLineEdit {
			// Read-only (DisplayOnly) box that shows the chosen path, wide enough to span from the
			// caption to the "..." button.
			private void _init() {
				this.X = new PBInt(293);
				this.Y = new PBInt(16);
				this.Width = new PBInt(3045);
				this.Height = new PBInt(80);
				this.TabOrder = new PBInt(10);
				this.TextSize = new PBInt(-10);
				this.Weight = new PBInt(400);
				this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
				this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
				this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
				this.FaceName = new PBString("Tahoma");
				this.TextColor = new PBLong(33554432);
				this.DisplayOnly = new PBBoolean(true);
				this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
				this.OnInitialUpdate();
			}

			public c__sle_filename() {
				_init();
			}
		}
		//}}

		//{{PowerBuilder
		[PBFieldInfoCollection(new object[] {"Y",20,typeof(PBInt),"Width",274,typeof(PBInt),"Height",64,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"TextColor",33554432,typeof(PBLong),"BackColor",67108864,typeof(PBLong),"Text","Filename",typeof(PBString),"FocusRectangle",false,typeof(PBBoolean)})]
		public class c__st_filename : PBStaticText {
			// Static "Filename" caption at the left of the path box, centred within its 274-unit
			// width.
			private void _init() {
				this.Y = new PBInt(20);
				this.Width = new PBInt(274);
				this.Height = new PBInt(64);
				this.TextSize = new PBInt(-10);
				this.Weight = new PBInt(400);
				this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
				this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
				this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
				this.FaceName = new PBString("Tahoma");
				this.TextColor = new PBLong(33554432);
				this.BackColor = new PBLong(67108864);
				this.Text = new PBString("Filename");
				this.Alignment = new PBAlignmentValue(PBAlignment.Center);
				this.FocusRectangle = new PBBoolean(false);
				this.OnInitialUpdate();
			}

			public c__st_filename() {
				_init();
			}
		}
		//}}

		//{{PowerBuilder
		[PBFieldInfoCollection(new object[] {"X",5,typeof(PBInt),"Y",112,typeof(PBInt),"Width",3483,typeof(PBInt),"Height",2444,typeof(PBInt),"TabOrder",10,typeof(PBInt),"Title","none",typeof(PBString),"DataObject","d_desired_qoh_xls",typeof(PBString),"HScrollBar",true,typeof(PBBoolean),"VScrollBar",true,typeof(PBBoolean),"LiveScroll",true,typeof(PBBoolean)})]
		public class c__dw_list : PBDataWindow {
			// A click on the is_select checkbox of a row whose row_type is not 0 returns 1, so the
			// click is not acted on and rows with a lookup or range problem stay unticked. Any
			// other click runs losefocus to accept pending text. Row 0, a click outside any data
			// row, skips the row_type read.
			[PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_dwnlbuttonclk)]
			public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo) {
				//IF dwo.name = 'is_select' AND row > 0 THEN
				if ((bool) ((PBString) ((PBExtObject) dwo)[new PBString("name"), PBBoolean.True] == new PBString("is_select")) && (bool) (row > new PBLong(0))) {
					//IF this.Object.row_type[ row ] <> 0 THEN
					if ((bool) ((PBInt) ((PBExtObject) this.Object)[new PBString("row_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {row}), PBBoolean.True] != new PBInt(0))) {
						//RETURN 1
						return (PBLong) (new PBInt(1));
					}
				}
				//losefocus()
				this.losefocus();
				return new PBLong(0);
			}

			// Accepts the edit in progress into the buffer when the grid loses focus. clicked and
			// doubleclicked also call it directly, so a value typed into desiredqoh_xls reaches
			// itemchanged's checks.
			[PBEvent("losefocus"), PBEventToken(PBEventTokens.pbm_dwnkillfocus)]
			public override PBLong losefocus() {
				//AcceptText()
				this.AcceptText();
				return new PBLong(0);
			}

			// Same guard as clicked for double-clicks, so a double-click also cannot change the
			// checkbox of a row whose row_type is not 0.
			[PBEvent("doubleclicked"), PBEventToken(PBEventTokens.pbm_dwnlbuttondblclk)]
			public override PBLong doubleclicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo) {
				//IF dwo.name = 'is_select' AND row > 0 THEN
				if ((bool) ((PBString) ((PBExtObject) dwo)[new PBString("name"), PBBoolean.True] == new PBString("is_select")) && (bool) (row > new PBLong(0))) {
					//IF this.Object.row_type[ row ] <> 0 THEN RETURN 1
					if ((bool) ((PBInt) ((PBExtObject) this.Object)[new PBString("row_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {row}), PBBoolean.True] != new PBInt(0)))
						return (PBLong) (new PBInt(1));
				}
				//losefocus()
				this.losefocus();
				return new PBLong(0);
			}

			// When focus moves into desiredqoh_xls on a data row, selects characters 1 to 999 of
			// the edit text, in effect the whole value, so typing replaces it.
			[PBEvent("itemfocuschanged"), PBEventToken(PBEventTokens.pbm_dwnitemchangefocus)]
			public override PBLong itemfocuschanged(PBLong row, PBDWObject dwo) {
				//IF  row > 0 AND dwo.name = 'desiredqoh_xls' THEN
				if ((bool) (row > new PBLong(0) & (PBString) ((PBExtObject) dwo)[new PBString("name"), PBBoolean.True] == new PBString("desiredqoh_xls"))) {
					//SelectText(1, 999)
					SelectText(new PBInt(1), new PBInt(999));
				}
				return new PBLong(0);
			}

			// Checks an edited desired quantity. A negative value, or one above 99999.99, restores
			// the original buffer value and returns 2 to reject the entry. The warning message
			// states a larger limit than the check actually uses. A valid value resets row_type
			// from 1 to 0; a row whose site or item lookup failed keeps row_type 2. An
			// empty entry is not checked at all.
			[PBEvent("itemchanged"), PBEventToken(PBEventTokens.pbm_dwnitemchange)]
			public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data) {
				// The entered text converted with Dec, then tested against 0 and then against
				// 99999.99.
				PBDecimal ld_desiredqoh = new PBDecimal(new decimal(0));

				//IF dwo.name = 'desiredqoh_xls' AND data <> "" THEN
				if ((bool) ((PBString) ((PBExtObject) dwo)[new PBString("name"), PBBoolean.True] == new PBString("desiredqoh_xls")) && (bool) (data != new PBString(""))) {
					//ld_desiredqoh = Dec(data)
					ld_desiredqoh.AssignFrom((PBDecimal) (PBFunctions.Dec((PBAny) data)));
					//IF ld_desiredqoh < 0 THEN
					if ((bool) (ld_desiredqoh < new PBDecimal(new decimal(0)))) {
						//parent.dw_list.Object.desiredqoh_xls[ row ] = parent.dw_list.GetItemDecimal(row, 'desiredqoh_xls', Primary!, true)
						((PBExtObject) ((c__w_import_desired_qoh) (object) (this.Parent)).dw_list.Object)[new PBString("desiredqoh_xls"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {row})] = (PBAny) ((c__w_import_desired_qoh) (object) (this.Parent)).dw_list.GetItemDecimal(row, new PBString("desiredqoh_xls"), new PBDWBufferValue(PBDWBuffer.PRIMARY), new PBBoolean(true));
						//MessageBox("Warning", "New desired qoh value cannot be negative.", StopSign!)
						PBWinFunctions.MessageBox(new PBString("Warning"), new PBString("New desired qoh value cannot be negative."), new PBIconValue(PBIcon.STOPSIGN));
						//Post rowfocuschanged(Row)
						PBWinSession.CurrentSession.PostMethod(this, "rowfocuschanged", new PBArgument[] {new PBArgument(row, ParameterStyle.ByValue, typeof(PBLong))});
						//RETURN 2
						return (PBLong) (new PBInt(2));
					} //ELSEIF ld_desiredqoh > 99999.99 THEN
					else {
						// 99999.99 is the same ceiling the retrieve events use when they set
						// row_type 1. A value accepted here is therefore one that would have
						// loaded with row_type 0 if its lookups had succeeded.
						if ((bool) (ld_desiredqoh > new PBDecimal(new decimal(9999999,0,0,false, (byte) (2))))) {
							//parent.dw_list.Object.desiredqoh_xls[ row ] = parent.dw_list.GetItemDecimal(row, 'desiredqoh_xls', Primary!, true)
							((PBExtObject) ((c__w_import_desired_qoh) (object) (this.Parent)).dw_list.Object)[new PBString("desiredqoh_xls"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {row})] = (PBAny) ((c__w_import_desired_qoh) (object) (this.Parent)).dw_list.GetItemDecimal(row, new PBString("desiredqoh_xls"), new PBDWBufferValue(PBDWBuffer.PRIMARY), new PBBoolean(true));
							//MessageBox("Warning", "The number is larger than the maximum allowed.~n~r(The maximum number allowed is 99,999,999.99).", StopSign!)
							PBWinFunctions.MessageBox(new PBString("Warning"), new PBString("The number is larger than the maximum allowed.\n\r(The maximum number allowed is 99,999,999.99)."), new PBIconValue(PBIcon.STOPSIGN));
							//Post rowfocuschanged(Row)
							PBWinSession.CurrentSession.PostMethod(this, "rowfocuschanged", new PBArgument[] {new PBArgument(row, ParameterStyle.ByValue, typeof(PBLong))});
							//RETURN 2
							return (PBLong) (new PBInt(2));
						} //ELSE
						else {
							//SetItem(ROW, "desiredqoh_xls", ld_desiredqoh)
							this.SetItem(row, new PBString("desiredqoh_xls"), (PBAny) ld_desiredqoh);
							//SetItem(row, "row_type", 0)
							if ((bool) ((PBInt) ((PBExtObject) this.Object)[new PBString("row_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {row}), PBBoolean.True] == new PBInt(1)))
								this.SetItem(row, new PBString("row_type"), (PBAny) new PBInt(0));
							//AcceptText()
							this.AcceptText();
							//Post rowfocuschanged(Row)
							PBWinSession.CurrentSession.PostMethod(this, "rowfocuschanged", new PBArgument[] {new PBArgument(row, ParameterStyle.ByValue, typeof(PBLong))});
						}
					}
				}
				// Returning 0 accepts the entry; empty data and edits to other columns also end
				// here unchecked.
				return new PBLong(0);
			}

			// Sets the grid's position, size and DataObject d_desired_qoh_xls, with both scroll
			// bars and live scrolling. It attaches the five handlers above to the DataWindow
			// events.
			private void _init() {
				this.X = new PBInt(5);
				this.Y = new PBInt(112);
				this.Width = new PBInt(3483);
				this.Height = new PBInt(2444);
				this.TabOrder = new PBInt(10);
				this.Title = new PBString("none");
				this.DataObject = new PBString("d_desired_qoh_xls");
				this.HScrollBar = new PBBoolean(true);
				this.VScrollBar = new PBBoolean(true);
				this.LiveScroll = new PBBoolean(true);
				this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
				base.ClickedEvent += new PBM_EventHandler_dwn_iildw(this.clicked);
				base.LoseFocusEvent += new PBM_EventHandler(this.losefocus);
				base.DoubleClickedEvent += new PBM_EventHandler_dwn_iildw(this.doubleclicked);
				base.ItemFocusChangedEvent += new PBM_EventHandler_dwn_ldw(this.itemfocuschanged);
				// itemchanged is the only code after loading that can move row_type from 1 back to
				// 0, which makes a corrected row eligible for uf_import.
				base.ItemChangedEvent += new PBM_EventHandler_dwn_ldws(this.itemchanged);
				OnInitialUpdate();
			}

			public c__dw_list() {
				_init();
			}
		}
		//}}
	}
