/*
 * Loads rows of site, bin, description and barcode from a chosen file into the dw_barcodes grid,
 * matches each row against bins retrieved from the database, and saves the selected barcodes into
 * a reservation datastore. When the window opens it takes the file name from the application
 * message and posts ue_postopen, which runs ue_retrieve; choosing another file through the "..."
 * button runs it again. ue_retrieve reads the first worksheet through OLE automation or hands CSV
 * files to uf_load_data_from_csv, then runs the uniqueness and emptiness checks. uf_import writes
 * the selected matched rows inside one transaction and closes the window, whose close event
 * returns st_mess carrying the mode that closequery set.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using WinSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

[PBFieldInfoCollection(new object[] { "Width", 2779, typeof(PBInt), "Height", 2792, typeof(PBInt), "TitleBar", true, typeof(PBBoolean), "Title", "Import bin barcodes", typeof(PBString), "ControlMenu", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong), "Icon", "AppIcon!", typeof(PBString), "ClientEdge", true, typeof(PBBoolean), "Center", true, typeof(PBBoolean) })]
[PBGroup("w_import_bin_barcodes", PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
public partial class c__w_import_bin_barcodes : PBWindow
{
	// W klasie znajduje sie 7 kontrolek
	public c__st_rows st_rows; // kontrolka 1
	public c__pb_filename pb_filename; // kontrolka 2
	public c__sle_filename sle_filename; // kontrolka 3
	public c__st_filename st_filename; // kontrolka 4
	public c__pb_ok pb_ok; // kontrolka 5
	public c__pb_close pb_close; // kontrolka 6
	// The grid the whole window works on. Each row holds one file line in bin_xls, site_xls,
	// barcode_xls and description_xls, the matched ids in bin_qb and site_qb, its own row number
	// in nn, and the flags type, is_select and highlight.
	public c__dw_barcodes dw_barcodes; // kontrolka 7

	// Bin lookup that ue_retrieve creates and retrieves on every run. The loaders match file rows
	// against it by bin_name and location_name, and uf_checkbarcode searches it for barcodes that
	// already belong to some other bin or site.
	[PBVariable(VariableTypeKind.Instance, "ids_barcodes", null, "w_import_bin_barcodes", null, null, PBModifier.Public, "")]
	public c__uo_datastore ids_barcodes;

	// Returns the number of grid rows after loading. It returns 0 when the file is missing, when
	// the bin lookup retrieves nothing, or when the spreadsheet cannot be connected.
	[PBEvent("ue_retrieve")]
	public virtual PBInt ue_retrieve()
	{
		PBOleObject lo_excel = null;
		PBOleObject lo_workbook = null;
		PBExtObject lo_workbooks = null;
		PBExtObject lo_sheet = null;
		PBAny la_cell = PBAny.DefaultValue;
		PBLong ll_connect = PBLong.DefaultValue;
		PBLong ll_xlsrow = PBLong.DefaultValue;
		PBLong ll_newrow = PBLong.DefaultValue;
		PBLong ll_found = PBLong.DefaultValue;
		PBLong ll_type = PBLong.DefaultValue;
		PBLong ll_qbrows = PBLong.DefaultValue;
		PBString ls_site = PBString.DefaultValue;
		PBString ls_bin = PBString.DefaultValue;
		PBString ls_description = PBString.DefaultValue;
		PBString ls_barcode = PBString.DefaultValue;
		PBString ls_qbbin = PBString.DefaultValue;
		PBString ls_qbsite = PBString.DefaultValue;
		// Close stays disabled while rows are being read and is enabled again once loading has
		// finished.
		pb_close.Enabled = new PBBoolean(value: false);
		// This check runs again here because both ue_postopen and uf_getfilename lead into this
		// event.
		if (!WinSystemFunctions.FileExists(is_filename))
		{
			WinSystemFunctions.MessageBox(new PBString("Warning"), new PBString("File ") + is_filename + new PBString(" not exists"), new PBIconValue(PBIcon.Exclamation));
			return new PBInt(0);
		}
		// A new lookup datastore is built on each run and bound to the application's shared sqlca
		// transaction.
		ids_barcodes = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
		ids_barcodes.DataObject = new PBString("d_bin_barcode_list");
		ids_barcodes.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		ll_qbrows = ids_barcodes.Retrieve();
		// Retrieve returns the row count, or -1 on error. Zero rows and an error both stop the
		// load, because no file row could match an empty lookup.
		if (ll_qbrows <= new PBLong(0))
		{
			WinSystemFunctions.MessageBox(new PBString("Error!"), new PBString("Cannot get information about barcodes!"), new PBIconValue(PBIcon.Exclamation));
			return new PBInt(0);
		}
		// Reset makes a reload replace the previous rows instead of adding to them. Redraw stays
		// off until both checks have run at the end.
		dw_barcodes.Reset();
		dw_barcodes.SetRedraw(new PBBoolean(value: false));
		// fileextension holds the last three characters of the path, so "Data.CSV" gives "csv" and
		// takes the CSV path. Any other ending, such as "lsx" from an .xlsx file, goes to the
		// spreadsheet path.
		if (PBSystemFunctions.Lower(fileextension) == new PBString("csv"))
		{
			uf_load_data_from_csv();
		}
		else
		{
			lo_excel = (PBOleObject)CreateInstance(typeof(PBOleObject));
			lo_workbook = (PBOleObject)CreateInstance(typeof(PBOleObject));
			// connectToObject returns 0 on success. Any other value drops the automation object,
			// warns, and ends the load.
			ll_connect = (PBLong)lo_excel.connectToObject(is_filename);
			if (ll_connect != new PBLong(0))
			{
				((IPBSession)PBSession.CurrentSession).DestroyObject(lo_excel);
				WinSystemFunctions.MessageBox(new PBString("Warning"), new PBString("Can not load Excel file '") + is_filename + new PBString("'"), new PBIconValue(PBIcon.Exclamation));
				return new PBInt(0);
			}
			((PBExtObject)((PBExtObject)lo_excel)[new PBString("application"), PBBoolean.False].Value)[new PBString("visible")] = new PBAny(new PBBoolean(value: false));
			((PBExtObject)((PBExtObject)lo_excel)[new PBString("application"), PBBoolean.False].Value)[new PBString("displayalerts")] = new PBAny(new PBBoolean(value: false));
			// The two lines above hide the automation application and turn off its prompts. This
			// line takes its Workbooks collection, and the next line opens the file in it.
			lo_workbooks = (PBExtObject)((PBExtObject)((PBExtObject)lo_excel)[new PBString("application"), PBBoolean.False].Value)[new PBString("workbooks"), PBBoolean.False].Value;
			lo_workbook = (PBOleObject)(object)(PBPowerObject)lo_workbooks.__invoke_method(new PBString("open"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[1] { new PBAny(is_filename) }), PBBoolean.True);
			// Reading starts at sheet row 2, so row 1 is treated as a header. The loop ends at row
			// 65000 or at the first row whose column 1 is null or blank.
			ll_xlsrow = new PBLong(2);
			while (ll_xlsrow <= new PBLong(65000))
			{
				// Every cell access first fetches worksheet 1 again and then calls cells(row,
				// column). Columns 1 to 4 hold site, bin, description and barcode.
				lo_sheet = (PBExtObject)(object)(PBPowerObject)((PBExtObject)lo_workbook).__invoke_method(new PBString("worksheets"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[1] { new PBAny(new PBInt(1)) }), PBBoolean.True);
				la_cell = lo_sheet.__invoke_method(new PBString("cells"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[2] { new PBAny(ll_xlsrow), new PBAny(new PBInt(1)) }), PBBoolean.True);
				// A null value in column 1 means there is no more data.
				if (PBSystemFunctions.IsNull(((PBExtObject)la_cell.Value)[new PBString("value"), PBBoolean.True]))
				{
					break;
				}
				lo_sheet = (PBExtObject)(object)(PBPowerObject)((PBExtObject)lo_workbook).__invoke_method(new PBString("worksheets"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[1] { new PBAny(new PBInt(1)) }), PBBoolean.True);
				la_cell = lo_sheet.__invoke_method(new PBString("cells"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[2] { new PBAny(ll_xlsrow), new PBAny(new PBInt(1)) }), PBBoolean.True);
				// A column 1 value that is only spaces also ends the data, because it trims to an
				// empty string.
				if (PBSystemFunctions.Trim(PBSystemFunctions.String(((PBExtObject)la_cell.Value)[new PBString("value"), PBBoolean.True])) == new PBString(""))
				{
					break;
				}
				// The counter subtracts the header row, so while sheet row 2 is read it shows
				// "Read: 1 row(s)". Yield lets the label repaint and keeps the window responsive
				// during a long read.
				st_rows.Text = new PBString("Read: ") + PBSystemFunctions.String(new PBAny(ll_xlsrow - new PBLong(1))) + new PBString(" row(s)");
				WinSystemFunctions.Yield();
				lo_sheet = (PBExtObject)(object)(PBPowerObject)((PBExtObject)lo_workbook).__invoke_method(new PBString("worksheets"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[1] { new PBAny(new PBInt(1)) }), PBBoolean.True);
				la_cell = lo_sheet.__invoke_method(new PBString("cells"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[2] { new PBAny(ll_xlsrow), new PBAny(new PBInt(1)) }), PBBoolean.True);
				ls_site = PBSystemFunctions.String(((PBExtObject)la_cell.Value)[new PBString("value"), PBBoolean.True]);
				lo_sheet = (PBExtObject)(object)(PBPowerObject)((PBExtObject)lo_workbook).__invoke_method(new PBString("worksheets"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[1] { new PBAny(new PBInt(1)) }), PBBoolean.True);
				la_cell = lo_sheet.__invoke_method(new PBString("cells"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[2] { new PBAny(ll_xlsrow), new PBAny(new PBInt(2)) }), PBBoolean.True);
				ls_bin = PBSystemFunctions.String(((PBExtObject)la_cell.Value)[new PBString("value"), PBBoolean.True]);
				lo_sheet = (PBExtObject)(object)(PBPowerObject)((PBExtObject)lo_workbook).__invoke_method(new PBString("worksheets"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[1] { new PBAny(new PBInt(1)) }), PBBoolean.True);
				la_cell = lo_sheet.__invoke_method(new PBString("cells"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[2] { new PBAny(ll_xlsrow), new PBAny(new PBInt(3)) }), PBBoolean.True);
				ls_description = PBSystemFunctions.String(((PBExtObject)la_cell.Value)[new PBString("value"), PBBoolean.True]);
				lo_sheet = (PBExtObject)(object)(PBPowerObject)((PBExtObject)lo_workbook).__invoke_method(new PBString("worksheets"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[1] { new PBAny(new PBInt(1)) }), PBBoolean.True);
				la_cell = lo_sheet.__invoke_method(new PBString("cells"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[2] { new PBAny(ll_xlsrow), new PBAny(new PBInt(4)) }), PBBoolean.True);
				ls_barcode = PBSystemFunctions.String(((PBExtObject)la_cell.Value)[new PBString("value"), PBBoolean.True]);
				ll_found = new PBLong(0);
				// The bin and site names are passed through gf_preparestringforsearching before
				// they go inside the quoted find expression. Find searches rows 1 to ll_qbrows and
				// returns 0 when nothing matches, so only a positive result counts as a match.
				ll_found = ids_barcodes.Find(new PBString("bin_name = '") + c__gf_preparestringforsearching.gf_preparestringforsearching(ls_bin) + new PBString("' and location_name = '") + c__gf_preparestringforsearching.gf_preparestringforsearching(ls_site) + new PBString("'"), new PBLong(1), ll_qbrows);
				if (ll_found > new PBLong(0))
				{
					// Type 0 marks a matched row, and the next two lines keep the database bin and
					// location ids for it. Type 1 below marks a row with no matching bin.
					ll_type = new PBLong(0);
					ls_qbbin = ids_barcodes.GetItemString(ll_found, new PBString("bin_listid"));
					ls_qbsite = ids_barcodes.GetItemString(ll_found, new PBString("location_locationid"));
				}
				else
				{
					ll_type = new PBLong(1);
				}
				// InsertRow(0) appends the row. nn records its row number so that uf_checkbarcode
				// can leave the row itself out of its duplicate search.
				ll_newrow = dw_barcodes.InsertRow(new PBLong(0));
				((PBExtObject)dw_barcodes.Object)[new PBString("nn"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ll_newrow);
				// A matched row is preselected only when it has a barcode. Unmatched rows get no
				// is_select value here, and the grid's clicked event stops them from being ticked.
				if (ll_type == new PBLong(0))
				{
					if (c__gf_empty.gf_empty(ls_barcode))
					{
						((PBExtObject)dw_barcodes.Object)[new PBString("is_select"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(new PBInt(0));
					}
					else
					{
						((PBExtObject)dw_barcodes.Object)[new PBString("is_select"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(new PBInt(1));
					}
					// For matched rows, sheet columns 1 to 3 (site, bin and description) are
					// shaded with colour index 2. The save call after the loop writes this shading
					// into the file itself.
					lo_sheet = (PBExtObject)(object)(PBPowerObject)((PBExtObject)lo_workbook).__invoke_method(new PBString("worksheets"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[1] { new PBAny(new PBInt(1)) }), PBBoolean.True);
					la_cell = lo_sheet.__invoke_method(new PBString("cells"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[2] { new PBAny(ll_xlsrow), new PBAny(new PBInt(1)) }), PBBoolean.True);
					((PBExtObject)((PBExtObject)la_cell.Value)[new PBString("interior"), PBBoolean.False].Value)[new PBString("colorindex")] = new PBAny(new PBInt(2));
					lo_sheet = (PBExtObject)(object)(PBPowerObject)((PBExtObject)lo_workbook).__invoke_method(new PBString("worksheets"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[1] { new PBAny(new PBInt(1)) }), PBBoolean.True);
					la_cell = lo_sheet.__invoke_method(new PBString("cells"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[2] { new PBAny(ll_xlsrow), new PBAny(new PBInt(2)) }), PBBoolean.True);
					((PBExtObject)((PBExtObject)la_cell.Value)[new PBString("interior"), PBBoolean.False].Value)[new PBString("colorindex")] = new PBAny(new PBInt(2));
					lo_sheet = (PBExtObject)(object)(PBPowerObject)((PBExtObject)lo_workbook).__invoke_method(new PBString("worksheets"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[1] { new PBAny(new PBInt(1)) }), PBBoolean.True);
					la_cell = lo_sheet.__invoke_method(new PBString("cells"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[2] { new PBAny(ll_xlsrow), new PBAny(new PBInt(3)) }), PBBoolean.True);
					((PBExtObject)((PBExtObject)la_cell.Value)[new PBString("interior"), PBBoolean.False].Value)[new PBString("colorindex")] = new PBAny(new PBInt(2));
				}
				else
				{
					// Rows without a match get colour index 3 on the same three columns.
					lo_sheet = (PBExtObject)(object)(PBPowerObject)((PBExtObject)lo_workbook).__invoke_method(new PBString("worksheets"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[1] { new PBAny(new PBInt(1)) }), PBBoolean.True);
					la_cell = lo_sheet.__invoke_method(new PBString("cells"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[2] { new PBAny(ll_xlsrow), new PBAny(new PBInt(1)) }), PBBoolean.True);
					((PBExtObject)((PBExtObject)la_cell.Value)[new PBString("interior"), PBBoolean.False].Value)[new PBString("colorindex")] = new PBAny(new PBInt(3));
					lo_sheet = (PBExtObject)(object)(PBPowerObject)((PBExtObject)lo_workbook).__invoke_method(new PBString("worksheets"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[1] { new PBAny(new PBInt(1)) }), PBBoolean.True);
					la_cell = lo_sheet.__invoke_method(new PBString("cells"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[2] { new PBAny(ll_xlsrow), new PBAny(new PBInt(2)) }), PBBoolean.True);
					((PBExtObject)((PBExtObject)la_cell.Value)[new PBString("interior"), PBBoolean.False].Value)[new PBString("colorindex")] = new PBAny(new PBInt(3));
					lo_sheet = (PBExtObject)(object)(PBPowerObject)((PBExtObject)lo_workbook).__invoke_method(new PBString("worksheets"), new PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[1] { new PBAny(new PBInt(1)) }), PBBoolean.True);
					la_cell = lo_sheet.__invoke_method(new PBString("cells"), new PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[2] { new PBAny(ll_xlsrow), new PBAny(new PBInt(3)) }), PBBoolean.True);
					((PBExtObject)((PBExtObject)la_cell.Value)[new PBString("interior"), PBBoolean.False].Value)[new PBString("colorindex")] = new PBAny(new PBInt(3));
				}
				((PBExtObject)dw_barcodes.Object)[new PBString("type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ll_type);
				((PBExtObject)dw_barcodes.Object)[new PBString("bin_xls"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ls_bin);
				((PBExtObject)dw_barcodes.Object)[new PBString("bin_qb"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ls_qbbin);
				((PBExtObject)dw_barcodes.Object)[new PBString("site_xls"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ls_site);
				((PBExtObject)dw_barcodes.Object)[new PBString("site_qb"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ls_qbsite);
				((PBExtObject)dw_barcodes.Object)[new PBString("barcode_xls"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ls_barcode);
				((PBExtObject)dw_barcodes.Object)[new PBString("description_xls"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ls_description);
				// Moves on to the next sheet row.
				ll_xlsrow = ll_xlsrow + new PBLong(1);
			}
			((PBExtObject)lo_workbook).__invoke_method(new PBString("save"), new PBUInt((ushort)0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
			((PBExtObject)lo_workbook).__invoke_method(new PBString("close"), new PBUInt((ushort)0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
			((IPBSession)PBSession.CurrentSession).DestroyObject(lo_workbook);
			// The shutdown order is save, close and destroy the workbook, then disconnect from and
			// destroy the application object.
			lo_excel.disconnectObject();
			((IPBSession)PBSession.CurrentSession).DestroyObject(lo_excel);
		}
		// Close is enabled again here, after the grid is filled.
		pb_close.Enabled = new PBBoolean(value: true);
		// Both checks set is_select to 0 and highlight to 1 on the rows that fail. Each check
		// shows at most one message box.
		uf_checkuniquebarcodes();
		uf_checkemptybarcodes();
		dw_barcodes.SetRedraw(new PBBoolean(value: true));
		// This count is the return value seen by ue_postopen and uf_getfilename.
		return (PBInt)dw_barcodes.RowCount();
	}

	[PBEvent("ue_open")]
	public virtual PBBoolean ue_open()
	{
		// The opener passes the file path through the application Message object's StringParm.
		is_filename = c__imdesktop.GetCurrentApplication().message.StringParm;
		if (!WinSystemFunctions.FileExists(is_filename))
		{
			WinSystemFunctions.Close(this);
		}
		sle_filename.Text = is_filename;
		// Mid starts at Len - 2 and takes 3 characters, so "list.csv" (length 8) gives Mid from 6,
		// which is "csv".
		fileextension = PBSystemFunctions.Mid(is_filename, PBSystemFunctions.Len(is_filename) - new PBLong(2), new PBLong(3));
		// PostMethod queues ue_postopen, so the load runs after the open event returns instead of
		// inside it.
		PBSession.CurrentSession.PostMethod(this, "ue_postopen", new PBArgument[0]);
		return new PBBoolean(value: true);
	}

	[PBEvent("ue_postopen")]
	public virtual PBBoolean ue_postopen()
	{
		// ue_retrieve's row count is not used here.
		ue_retrieve();
		return new PBBoolean(value: true);
	}

	// Lets the user pick an .XLS or .CSV file and reloads the grid from it. Cancelling leaves the
	// current file and rows as they are.
	[PBFunction("uf_getfilename", new string[] { }, PBModifier.Public, PBFunctionType.UserFunction)]
	public virtual void uf_getfilename()
	{
		PBString Filename = new PBString("");
		PBUnboundedStringArray ls_files = new PBUnboundedStringArray();
		PBString ls_currentdir = PBString.DefaultValue;
		// The working directory is saved before the dialog and restored after it, so the dialog's
		// folder does not become the process directory.
		ls_currentdir = WinSystemFunctions.GetCurrentDirectory();
		WinSystemFunctions.GetFileOpenName(new PBString("Select file for import"), ref Filename, ref ls_files, new PBString("XLS"), new PBString("Excel Files (*.XLS),*.XLS,") + new PBString("CSV files (*.CSV), *.CSV"));
		WinSystemFunctions.ChangeDirectory(ls_currentdir);
		// An empty ls_files array means the dialog was cancelled.
		if (PBSystemFunctions.UpperBound(new PBAny(ls_files)) > new PBLong(0))
		{
			is_filename = Filename;
			sle_filename.Text = is_filename;
			// The extension is worked out the same way as in ue_open, last three characters,
			// before the reload.
			fileextension = PBSystemFunctions.Mid(is_filename, PBSystemFunctions.Len(is_filename) - new PBLong(2), new PBLong(3));
			ue_retrieve();
		}
	}

	// Returns true when as_barcode is not unique for row al_row. In that case it clears is_select
	// and sets highlight to 1; otherwise it sets highlight to 0. ab_showmessage decides whether a
	// stop message is shown.
	[PBFunction("uf_checkbarcode", new string[] { "string", "long", "boolean" }, PBModifier.Public, PBFunctionType.UserFunction)]
	public virtual PBBoolean uf_checkbarcode(PBString as_barcode, PBLong al_row, PBBoolean ab_showmessage)
	{
		PBLong ll_found = PBLong.DefaultValue;
		PBString ls_bin = PBString.DefaultValue;
		PBString ls_site = PBString.DefaultValue;
		PBBoolean lb_notunique = new PBBoolean(value: false);
		ls_bin = dw_barcodes.GetItemString(al_row, new PBString("bin_xls"));
		ls_site = dw_barcodes.GetItemString(al_row, new PBString("site_xls"));
		// First test: any other grid row (nn not equal to al_row) with the same barcode, ignoring
		// case. For example, if row 3 holds "ab1" and row 7 holds "AB1", checking row 3 finds row
		// 7 and marks row 3.
		ll_found = dw_barcodes.Find(new PBString("nn <> ") + PBSystemFunctions.String(new PBAny(al_row)) + new PBString(" and Upper(barcode_xls) = Upper(\"") + as_barcode + new PBString("\")"), new PBLong(0), dw_barcodes.RowCount());
		if (ll_found > new PBLong(0))
		{
			lb_notunique = new PBBoolean(value: true);
		}
		if (!lb_notunique)
		{
			// The second test runs only when the grid has no duplicate. It looks for the barcode,
			// ignoring case, in the database list under a different bin name or site name.
			ll_found = ids_barcodes.Find(new PBString("(Upper(barcode) = Upper('") + as_barcode + new PBString("'))") + new PBString(" and (bin_name <> '") + c__gf_preparestringforsearching.gf_preparestringforsearching(ls_bin) + new PBString("' OR") + new PBString(" site_name <> '") + c__gf_preparestringforsearching.gf_preparestringforsearching(ls_site) + new PBString("')"), new PBLong(1), ids_barcodes.RowCount());
			if (ll_found > new PBLong(0))
			{
				ls_bin = ids_barcodes.GetItemString(ll_found, new PBString("bin_name"));
				ls_site = ids_barcodes.GetItemString(ll_found, new PBString("site_name"));
				// When the barcode belongs to another bin, it is still accepted if the grid has a
				// selected row for that bin and site carrying a different barcode, since the
				// import replaces the old value there. It is rejected if that row still carries
				// this exact barcode (a case-sensitive comparison) or if no such selected row
				// exists.
				ll_found = dw_barcodes.Find(new PBString("bin_xls = '") + c__gf_preparestringforsearching.gf_preparestringforsearching(ls_bin) + new PBString("'") + new PBString(" and site_xls = '") + c__gf_preparestringforsearching.gf_preparestringforsearching(ls_site) + new PBString("'") + new PBString(" and is_select = 1"), new PBLong(0), dw_barcodes.RowCount());
				if (ll_found > new PBLong(0))
				{
					if (dw_barcodes.GetItemString(ll_found, new PBString("barcode_xls")) == as_barcode)
					{
						lb_notunique = new PBBoolean(value: true);
					}
				}
				else
				{
					lb_notunique = new PBBoolean(value: true);
				}
			}
		}
		if (lb_notunique)
		{
			// A failing row is deselected and highlighted. The clicked event then blocks it from
			// being ticked again until a recheck clears highlight.
			dw_barcodes.SetItem(al_row, new PBString("is_select"), new PBAny(new PBInt(0)));
			dw_barcodes.SetItem(al_row, new PBString("highlight"), new PBAny(new PBInt(1)));
			if (ab_showmessage)
			{
				WinSystemFunctions.MessageBox(new PBString("Import Barcodes"), new PBString("You are enter a not unique barcode."), new PBIconValue(PBIcon.StopSign), new PBButtonValue(PBButton.Ok));
			}
		}
		else
		{
			// A passing row has its highlight cleared, so a rescan after an edit removes the
			// earlier mark.
			dw_barcodes.SetItem(al_row, new PBString("highlight"), new PBAny(new PBInt(0)));
		}
		return lb_notunique;
	}

	// Walks every grid row, matched and unmatched alike. Rows with an empty barcode are deselected
	// and highlighted, and one message is shown if any were found.
	[PBFunction("uf_checkemptybarcodes", new string[] { }, PBModifier.Public, PBFunctionType.UserFunction)]
	public virtual void uf_checkemptybarcodes()
	{
		PBLong ll_row = PBLong.DefaultValue;
		PBBoolean lb_empty = new PBBoolean(value: false);
		PBString ls_barcode = PBString.DefaultValue;
		ll_row = new PBLong(1);
		while (ll_row <= dw_barcodes.RowCount())
		{
			// The barcode goes through gf_preparestringforsearching before the emptiness test, the
			// same way uf_checkuniquebarcodes reads it.
			ls_barcode = c__gf_preparestringforsearching.gf_preparestringforsearching(dw_barcodes.GetItemString(ll_row, new PBString("barcode_xls")));
			if (c__gf_empty.gf_empty(ls_barcode))
			{
				dw_barcodes.SetItem(ll_row, new PBString("is_select"), new PBAny(new PBInt(0)));
				dw_barcodes.SetItem(ll_row, new PBString("highlight"), new PBAny(new PBInt(1)));
				lb_empty = new PBBoolean(value: true);
			}
			ll_row = ll_row + new PBLong(1);
		}
		if (lb_empty)
		{
			WinSystemFunctions.MessageBox(new PBString("Import Barcodes"), new PBString("Some barcodes are empty."), new PBIconValue(PBIcon.StopSign), new PBButtonValue(PBButton.Ok));
		}
	}

	// Rechecks every non-empty barcode with messages turned off, so rows that now pass get their
	// highlight cleared. ib_notuniquebarcode records whether any row failed.
	[PBFunction("uf_checkuniquebarcodes", new string[] { }, PBModifier.Public, PBFunctionType.UserFunction)]
	public virtual void uf_checkuniquebarcodes()
	{
		PBLong ll_row = PBLong.DefaultValue;
		ib_notuniquebarcode = new PBBoolean(value: false);
		PBString ls_barcode = PBString.DefaultValue;
		ll_row = new PBLong(1);
		while (ll_row <= dw_barcodes.RowCount())
		{
			// Rows with an empty barcode are skipped here and keep whatever highlight they already
			// have.
			ls_barcode = c__gf_preparestringforsearching.gf_preparestringforsearching(dw_barcodes.GetItemString(ll_row, new PBString("barcode_xls")));
			if (!c__gf_empty.gf_empty(ls_barcode))
			{
				// The flag is reset at the start of each scan and OR-ed over every row.
				ib_notuniquebarcode |= uf_checkbarcode(ls_barcode, ll_row, new PBBoolean(value: false));
			}
			ll_row = ll_row + new PBLong(1);
		}
		// Only one message is shown per scan, after every row has been checked.
		if (ib_notuniquebarcode)
		{
			WinSystemFunctions.MessageBox(new PBString("Import Barcodes"), new PBString("Some barcodes are not unique."), new PBIconValue(PBIcon.StopSign), new PBButtonValue(PBButton.Ok));
			return;
		}
	}

	// Returns false after showing the database error and rolling back, with the window still open.
	// On success it commits, sets is_mode to "import", closes the window and returns true.
	[PBFunction("uf_import", new string[] { }, PBModifier.Public, PBFunctionType.UserFunction)]
	public virtual PBBoolean uf_import()
	{
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_found = PBLong.DefaultValue;
		PBLong ll_newrow = PBLong.DefaultValue;
		PBString ls_barcode = PBString.DefaultValue;
		PBString ls_bin = PBString.DefaultValue;
		PBString ls_site = PBString.DefaultValue;
		c__uo_datastore lds_reservation = null;
		// AcceptText moves any edit still in progress into the row buffer before the filter is
		// applied.
		dw_barcodes.AcceptText();
		dw_barcodes.SetRedraw(new PBBoolean(value: false));
		// The filter keeps only selected, matched rows, so RowCount in the loop below counts just
		// the rows to be written.
		dw_barcodes.SetFilter(new PBString("is_select = 1 and type = 0"));
		dw_barcodes.Filter();
		// The whole reservation list is retrieved. Rows are then matched in memory by bin id and
		// parent site.
		lds_reservation = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
		lds_reservation.DataObject = new PBString("d_bin_barcode_reservation");
		lds_reservation.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		lds_reservation.Retrieve();
		// Opens an explicit transaction on sqlca. It is ended by uf_commit or by uf_rollback
		// further down.
		PBSQL.ExecuteDynamically1(PBSession.CurrentSession.rtthis, new PBString("begin transaction").Value, c__imdesktop.GetCurrentApplication().sqlca);
		ll_row = new PBLong(1);
		while (ll_row <= dw_barcodes.RowCount())
		{
			// Each write takes the file barcode together with the bin and location ids that the
			// matching step stored.
			ls_barcode = (PBString)((PBExtObject)dw_barcodes.Object)[new PBString("barcode_xls"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_row }), PBBoolean.True];
			ls_bin = (PBString)((PBExtObject)dw_barcodes.Object)[new PBString("bin_qb"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_row }), PBBoolean.True];
			ls_site = (PBString)((PBExtObject)dw_barcodes.Object)[new PBString("site_qb"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_row }), PBBoolean.True];
			// site_qb holds a location id. The embedded select replaces it with that location's
			// qblistid, which is the value compared with bin_parentsite. A null site skips the
			// lookup.
			if (!PBSystemFunctions.IsNull(new PBAny(ls_site)))
			{
				IPBValue[] lv_result = new IPBValue[1] { ls_site };
				// The statement is assembled from SQL text fragments with ls_site bound as its
				// only parameter. The selected value comes back in lv_result[0].
				DBStatement lst_query = new DBStatement(new string[2]
				{
					"select \"qblistid\"     from \"location\"    where \"locationid\" = ",
					" "
				}, new IPBValue[1] { ls_site });
				DBStatement lst_select = new DBStatement(lst_query, new DBOutputVarInfo[1] { new DBOutputVarInfo(false) });
				PBSQL.Select(PBSession.CurrentSession.rtthis, lst_select, new IPBValue[1] { ls_site }, lv_result, new PBDataType[1] { PBDataType.String }, c__imdesktop.GetCurrentApplication().sqlca);
				ls_site = (PBString)lv_result[0];
			}
			// When a reservation exists for this bin and site, its barcode is changed only if it
			// differs, so unchanged rows are not marked modified. Otherwise a new reservation row
			// is added.
			ll_found = lds_reservation.Find(new PBString("bin_listid = '") + ls_bin + new PBString("'") + new PBString(" and bin_parentsite = '") + ls_site + new PBString("'"), new PBLong(1), lds_reservation.RowCount());
			if (ll_found > new PBLong(0))
			{
				if (!(bool)((PBString)((PBExtObject)lds_reservation.Object)[new PBString("bin_barcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_found }), PBBoolean.True] == ls_barcode))
				{
					((PBExtObject)lds_reservation.Object)[new PBString("bin_barcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_found })] = new PBAny(ls_barcode);
				}
			}
			else
			{
				// A new reservation row holds the barcode, the bin id and the parent site from the
				// lookup above.
				ll_newrow = lds_reservation.InsertRow(new PBLong(0));
				((PBExtObject)lds_reservation.Object)[new PBString("bin_barcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ls_barcode);
				((PBExtObject)lds_reservation.Object)[new PBString("bin_listid"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ls_bin);
				((PBExtObject)lds_reservation.Object)[new PBString("bin_parentsite"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ls_site);
			}
			ll_row = ll_row + new PBLong(1);
		}
		// Update(true, false) accepts pending text and does not reset the row update flags. A
		// negative result means the database rejected a change.
		if (lds_reservation.Update(new PBBoolean(value: true), new PBBoolean(value: false)) < new PBInt(0))
		{
			WinSystemFunctions.MessageBox(new PBString("Warning"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.Exclamation));
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			return new PBBoolean(value: false);
		}
		// Commit ends the transaction opened above, and only then is the reservation datastore
		// released.
		c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
		((IPBSession)PBSession.CurrentSession).DestroyObject(lds_reservation);
		// closequery copies this mode into st_mess, so the opener can tell a completed import from
		// a plain close.
		is_mode = new PBString("import");
		WinSystemFunctions.Close(this);
		return new PBBoolean(value: true);
	}

	// Reads the CSV through a datastore with the d_bin_barcode_export layout and fills the grid
	// with the same matching rules as the spreadsheet path. It does not shade cells or save
	// anything back to the file.
	[PBFunction("uf_load_data_from_csv", new string[] { }, PBModifier.Public, PBFunctionType.UserFunction)]
	public virtual void uf_load_data_from_csv()
	{
		PBLong ll_result = PBLong.DefaultValue;
		c__uo_datastore lds_import = null;
		PBString ls_site = PBString.DefaultValue;
		PBString ls_bin = PBString.DefaultValue;
		PBString ls_description = PBString.DefaultValue;
		PBString ls_barcode = PBString.DefaultValue;
		PBString ls_qbbin = PBString.DefaultValue;
		PBString ls_qbsite = PBString.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_rowcount = PBLong.DefaultValue;
		PBLong ll_newrow = PBLong.DefaultValue;
		PBLong ll_found = PBLong.DefaultValue;
		PBLong ll_qbrows = PBLong.DefaultValue;
		PBLong ll_type = PBLong.DefaultValue;
		lds_import = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
		lds_import.DataObject = new PBString("d_bin_barcode_export");
		// ImportFile returns the number of rows imported, or a negative error code, which is shown
		// in the message.
		ll_result = lds_import.ImportFile(new PBSaveAsTypeValue(PBSaveAsType.CSV), is_filename, new PBAny[0]);
		if (ll_result < new PBLong(0))
		{
			WinSystemFunctions.MessageBox(new PBString("Error"), is_filename + new PBString(" open is failed. Error code: ") + PBSystemFunctions.String(new PBAny(ll_result)));
		}
		ll_rowcount = lds_import.RowCount();
		ll_qbrows = ids_barcodes.RowCount();
		// Row 1 of the imported data is skipped as a header, matching the spreadsheet path.
		ll_row = new PBLong(2);
		while (ll_row <= ll_rowcount)
		{
			ls_site = lds_import.GetItemString(ll_row, new PBString("site_name"));
			ls_bin = lds_import.GetItemString(ll_row, new PBString("bin_name"));
			ls_description = lds_import.GetItemString(ll_row, new PBString("description"));
			ls_barcode = lds_import.GetItemString(ll_row, new PBString("barcode"));
			ll_found = new PBLong(0);
			// Matching works as in ue_retrieve: escaped bin and site names are searched in the
			// lookup over its full row count.
			ll_found = ids_barcodes.Find(new PBString("bin_name = '") + c__gf_preparestringforsearching.gf_preparestringforsearching(ls_bin) + new PBString("' and location_name = '") + c__gf_preparestringforsearching.gf_preparestringforsearching(ls_site) + new PBString("'"), new PBLong(1), ll_qbrows);
			if (ll_found > new PBLong(0))
			{
				ll_type = new PBLong(0);
				ls_qbbin = ids_barcodes.GetItemString(ll_found, new PBString("bin_listid"));
				ls_qbsite = ids_barcodes.GetItemString(ll_found, new PBString("location_locationid"));
			}
			else
			{
				ll_type = new PBLong(1);
			}
			// The row is appended and numbered in nn so that the duplicate check can leave it out.
			ll_newrow = dw_barcodes.InsertRow(new PBLong(0));
			((PBExtObject)dw_barcodes.Object)[new PBString("nn"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ll_newrow);
			// Matched rows with a barcode start selected. Unmatched rows keep type 1 with no
			// selection.
			if (ll_type == new PBLong(0))
			{
				if (c__gf_empty.gf_empty(ls_barcode))
				{
					((PBExtObject)dw_barcodes.Object)[new PBString("is_select"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(new PBInt(0));
				}
				else
				{
					((PBExtObject)dw_barcodes.Object)[new PBString("is_select"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(new PBInt(1));
				}
			}
			((PBExtObject)dw_barcodes.Object)[new PBString("type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ll_type);
			((PBExtObject)dw_barcodes.Object)[new PBString("bin_xls"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ls_bin);
			((PBExtObject)dw_barcodes.Object)[new PBString("bin_qb"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ls_qbbin);
			((PBExtObject)dw_barcodes.Object)[new PBString("site_xls"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ls_site);
			((PBExtObject)dw_barcodes.Object)[new PBString("site_qb"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ls_qbsite);
			((PBExtObject)dw_barcodes.Object)[new PBString("barcode_xls"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ls_barcode);
			((PBExtObject)dw_barcodes.Object)[new PBString("description_xls"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { ll_newrow })] = new PBAny(ls_description);
			ll_row = ll_row + new PBLong(1);
		}
		// ll_newrow is the last appended row number. The grid was reset before loading, so it
		// equals the number of rows read; if nothing was read it stays 0 and the label shows
		// "Read: 0 row(s)".
		st_rows.Text = new PBString("Read: ") + PBSystemFunctions.String(new PBAny(ll_newrow)) + new PBString(" row(s)");
	}

	// Creates the seven child controls and then registers them in the window's Control array, with
	// bounds 1 to 7 in this order.
	[PBEvent("create")]
	public override void create()
	{
		st_rows = (c__st_rows)CreateInstance(this, "c__st_rows");
		pb_filename = (c__pb_filename)CreateInstance(this, "c__pb_filename");
		sle_filename = (c__sle_filename)CreateInstance(this, "c__sle_filename");
		st_filename = (c__st_filename)CreateInstance(this, "c__st_filename");
		pb_ok = (c__pb_ok)CreateInstance(this, "c__pb_ok");
		pb_close = (c__pb_close)CreateInstance(this, "c__pb_close");
		dw_barcodes = (c__dw_barcodes)CreateInstance(this, "c__dw_barcodes");
		PBUnboundedArray control = Control;
		Type typeFromHandle = typeof(PBDragObject);
		PBArray.ArrayBounds arrayBounds = new PBArray.ArrayBounds(new int[2] { 1, 7 });
		PBDragObject[] value = new PBDragObject[7] { st_rows, pb_filename, sle_filename, st_filename, pb_ok, pb_close, dw_barcodes };
		control.AssignFrom(new PBBoundedArray(typeFromHandle, arrayBounds, value));
	}

	// Releases each child control created in create.
	[PBEvent("destroy")]
	public override void destroy()
	{
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_rows);
		((IPBSession)PBSession.CurrentSession).DestroyObject(pb_filename);
		((IPBSession)PBSession.CurrentSession).DestroyObject(sle_filename);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_filename);
		((IPBSession)PBSession.CurrentSession).DestroyObject(pb_ok);
		((IPBSession)PBSession.CurrentSession).DestroyObject(pb_close);
		((IPBSession)PBSession.CurrentSession).DestroyObject(dw_barcodes);
	}

	[PBEvent("open")]
	[PBEventToken(PBEventTokens.pbm_open)]
	public override PBLong open()
	{
		// All opening logic lives in ue_open.
		ue_open();
		return new PBLong(0L);
	}

	[PBEvent("closequery")]
	[PBEventToken(PBEventTokens.pbm_closequery)]
	public override PBLong closequery()
	{
		// is_mode stays "close" unless uf_import succeeded. Returning 0 lets the window close.
		st_mess.mode = is_mode;
		return new PBLong(0L);
	}

	[PBEvent("close")]
	[PBEventToken(PBEventTokens.pbm_close)]
	public override PBLong close()
	{
		// st_mess, run through PBClone, is handed to CloseWithReturn as the result object the
		// opener receives.
		WinSystemFunctions.CloseWithReturn(this, (PBPowerObject)(c__st_param)(object)PBSystemFunctions.PBClone(st_mess));
		return new PBLong(0L);
	}

	// Full path of the file being imported. It is set by ue_open or by uf_getfilename.
	[PBVariable(VariableTypeKind.Instance, "is_filename", null, "w_import_bin_barcodes", null, null, PBModifier.Public, "")]
	public PBString is_filename = PBString.DefaultValue;

	// Set by uf_checkuniquebarcodes to whether any row failed the uniqueness test. The grid's
	// itemchanged event resets it.
	[PBVariable(VariableTypeKind.Instance, "ib_notuniquebarcode", null, "w_import_bin_barcodes", false, typeof(PBBoolean), PBModifier.Public, "ib_notuniquebarcode = false")]
	public PBBoolean ib_notuniquebarcode = new PBBoolean(value: false);

	// Becomes "import" only after a successful uf_import. closequery passes it on through st_mess.
	[PBVariable(VariableTypeKind.Instance, "is_mode", null, "w_import_bin_barcodes", "close", typeof(PBString), PBModifier.Public, "is_mode = \"close\"")]
	public PBString is_mode = new PBString("close");

	[PBVariable(VariableTypeKind.Instance, "st_mess", null, "w_import_bin_barcodes", null, null, PBModifier.Public, "")]
	public c__st_param st_mess = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));

	// The last three characters of is_filename. ue_retrieve compares it, lowercased, with "csv".
	[PBVariable(VariableTypeKind.Instance, "fileextension", null, "w_import_bin_barcodes", null, null, PBModifier.Public, "")]
	public PBString fileextension = PBString.DefaultValue;

	public c__w_import_bin_barcodes()
	{
		_init();
	}

	// Label under the grid that shows the "Read: n row(s)" progress text.
	[PBFieldInfoCollection(new object[] { "X", 14, typeof(PBInt), "Y", 2580, typeof(PBInt), "Width", 690, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "FocusRectangle", false, typeof(PBBoolean) })]
	public class c__st_rows : PBStaticText
	{
		private void _init()
		{
			X = new PBInt(14);
			Y = new PBInt(2580);
			Width = new PBInt(690);
			Height = new PBInt(64);
			base.TextSize = new PBInt(-10);
			base.Weight = new PBInt(400);
			base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			base.FaceName = new PBString("Tahoma");
			base.TextColor = new PBLong(33554432L);
			base.BackColor = new PBLong(67108864L);
			FocusRectangle = new PBBoolean(value: false);
			OnInitialUpdate();
		}

		public c__st_rows()
		{
			_init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 2619, typeof(PBInt), "Y", 12, typeof(PBInt), "Width", 110, typeof(PBInt), "Height", 88, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "...", typeof(PBString), "OriginalSize", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong) })]
	public partial class c__pb_filename : PBPictureButton
	{
		// The "..." button opens the file dialog through uf_getfilename, which reloads the grid
		// when a file is chosen.
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked()
		{
			((c__w_import_bin_barcodes)Parent).uf_getfilename();
			return new PBLong(0L);
		}

		public c__pb_filename()
		{
			_init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 293, typeof(PBInt), "Y", 16, typeof(PBInt), "Width", 2318, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "DisplayOnly", true, typeof(PBBoolean) })]
	public class c__sle_filename : PBSingleLineEdit
	{
		private void _init()
		{
			X = new PBInt(293);
			Y = new PBInt(16);
			Width = new PBInt(2318);
			Height = new PBInt(80);
			TabOrder = new PBInt(10);
			base.TextSize = new PBInt(-10);
			base.Weight = new PBInt(400);
			base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			base.FaceName = new PBString("Tahoma");
			base.TextColor = new PBLong(33554432L);
			base.DisplayOnly = new PBBoolean(value: true);
			BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
			OnInitialUpdate();
		}

		public c__sle_filename()
		{
			_init();
		}
	}

	[PBFieldInfoCollection(new object[] { "Y", 20, typeof(PBInt), "Width", 274, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Filename", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
	public class c__st_filename : PBStaticText
	{
		private void _init()
		{
			Y = new PBInt(20);
			Width = new PBInt(274);
			Height = new PBInt(64);
			base.TextSize = new PBInt(-10);
			base.Weight = new PBInt(400);
			base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			base.FaceName = new PBString("Tahoma");
			base.TextColor = new PBLong(33554432L);
			base.BackColor = new PBLong(67108864L);
			base.Text = new PBString("Filename");
			Alignment = new PBAlignmentValue(PBAlignment.Center);
			FocusRectangle = new PBBoolean(value: false);
			OnInitialUpdate();
		}

		public c__st_filename()
		{
			_init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 1911, typeof(PBInt), "Y", 2576, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 108, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Import", typeof(PBString), "Default", true, typeof(PBBoolean), "OriginalSize", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong) })]
	public partial class c__pb_ok : PBPictureButton
	{
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked()
		{
			((c__w_import_bin_barcodes)Parent).uf_import();
			return new PBLong(0L);
		}

		public c__pb_ok()
		{
			_init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 2336, typeof(PBInt), "Y", 2576, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 108, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Close", typeof(PBString), "OriginalSize", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong) })]
	public partial class c__pb_close : PBPictureButton
	{
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked()
		{
			// Closing the window goes through closequery with is_mode still "close", unless an
			// import has already succeeded.
			WinSystemFunctions.Close((c__w_import_bin_barcodes)Parent);
			return new PBLong(0L);
		}

		public c__pb_close()
		{
			_init();
		}
	}

	// Grid bound to d_bin_barcode_xls. Its events stop invalid rows from being selected and
	// recheck barcodes as they are edited.
	[PBFieldInfoCollection(new object[] { "X", 5, typeof(PBInt), "Y", 112, typeof(PBInt), "Width", 2738, typeof(PBInt), "Height", 2444, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_bin_barcode_xls", typeof(PBString), "HScrollBar", true, typeof(PBBoolean), "VScrollBar", true, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean) })]
	public class c__dw_barcodes : PBDataWindow
	{
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.pbm_dwnlbuttonclk)]
		public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
		{
			// Only clicks on an is_select cell of a real row are examined. Returning 1 from
			// clicked keeps the checkbox from changing.
			if ((PBString)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True] == new PBString("is_select") && row > new PBLong(0))
			{
				// Every type other than 0 counts here, so an unmatched type 1 row can never be
				// ticked.
				PBBoolean lb_notype = (PBInt)((PBExtObject)Object)[new PBString("type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { row }), PBBoolean.True] != new PBInt(0);
				PBBoolean lb_locked = lb_notype | c__gf_empty.gf_empty((PBString)((PBExtObject)Object)[new PBString("barcode_xls"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { row }), PBBoolean.True]);
				// The click is blocked for unmatched rows, rows with an empty barcode, and rows
				// highlighted by a failed check. For example, a matched row with a barcode and
				// highlight 1 returns 1.
				if (lb_locked | (PBInt)((PBExtObject)Object)[new PBString("highlight"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[1] { row }), PBBoolean.True] == new PBInt(1))
				{
					return new PBLong(1L);
				}
			}
			return new PBLong(0L);
		}

		// Reacts to edits made in the grid. Only barcode changes on matched rows trigger a
		// recheck.
		[PBEvent("itemchanged")]
		[PBEventToken(PBEventTokens.pbm_dwnitemchange)]
		public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
		{
			((c__w_import_bin_barcodes)Parent).ib_notuniquebarcode = new PBBoolean(value: false);
			// Only barcode edits on matched rows are checked; SetItem first puts the typed
			// value into the row before the scan reads it.
			if ((PBString)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True] == new PBString("barcode_xls") && GetItemNumber(row, new PBString("type")) == new PBDouble(0))
			{
				SetItem(row, new PBString("barcode_xls"), new PBAny(data));
				// A non-empty barcode starts a full uniqueness scan, which can show one message.
				// Clearing the barcode only deselects the row, without highlighting it or showing
				// a message.
				if (!c__gf_empty.gf_empty(data))
				{
					((c__w_import_bin_barcodes)Parent).uf_checkuniquebarcodes();
				}
				else
				{
					((c__w_import_bin_barcodes)Parent).dw_barcodes.SetItem(row, new PBString("is_select"), new PBAny(new PBInt(0)));
				}
			}
			// Returning 0 accepts the new value.
			return new PBLong(0L);
		}

		[PBEvent("losefocus")]
		[PBEventToken(PBEventTokens.pbm_dwnkillfocus)]
		public override PBLong losefocus()
		{
			// Leaving the grid commits any edit in progress, which raises itemchanged for it, so
			// the checks also cover the last edit.
			AcceptText();
			return new PBLong(0L);
		}

		private void _init()
		{
			X = new PBInt(5);
			Y = new PBInt(112);
			Width = new PBInt(2738);
			Height = new PBInt(2444);
			TabOrder = new PBInt(10);
			base.Title = new PBString("none");
			base.DataObject = new PBString("d_bin_barcode_xls");
			base.HScrollBar = new PBBoolean(value: true);
			base.VScrollBar = new PBBoolean(value: true);
			base.LiveScroll = new PBBoolean(value: true);
			base.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
			// The three handlers above are attached to the grid's events here, as part of setup.
			base.ClickedEvent += clicked;
			base.ItemChangedEvent += itemchanged;
			base.LoseFocusEvent += losefocus;
			OnInitialUpdate();
		}

		public c__dw_barcodes()
		{
			_init();
		}
	}
}
