/*
 * Loads item names, units of measure and barcodes from a CSV file or an OLE-opened spreadsheet
 * into the dw_barcodes grid. Each line is matched against the items retrieved into ids_barcodes,
 * and chosen barcodes are saved into a reservation table. Opening reads the path from the
 * application message and posts ue_postopen, which runs ue_retrieve; the file button reaches
 * ue_retrieve again through uf_getfilename. After loading, uf_checkuniquebarcodes and
 * uf_checkemptybarcodes untick and highlight rows that cannot be imported, and barcode edits rerun
 * them. Import runs uf_import, which writes selected matched rows in one transaction and closes
 * returning st_mess with mode "import"; Close returns the current is_mode.
 */
using System;
using System.ComponentModel;
using System.IO;

using Sybase.PowerBuilder;

[PBFieldInfoCollection(new object[] { "Width", 2779, typeof(PBInt), "Height", 2792, typeof(PBInt), "TitleBar", true, typeof(PBBoolean), "Title", "Import barcodes", typeof(PBString), "ControlMenu", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong), "Icon", "AppIcon!", typeof(PBString), "ClientEdge", true, typeof(PBBoolean), "Center", true, typeof(PBBoolean) })]
public partial class c__w_import_barcodes : Sybase.PowerBuilder.Win.PBWindow
{
	// The seven controls below are created in create, registered there in the window's Control
	// array in this same order, and destroyed in destroy.
	public c__st_rows st_rows;
	// Disabled for the whole of ue_retrieve and enabled again on every exit path, so this button
	// cannot be used while a file is being read.
	public c__pb_close pb_close;
	public c__pb_ok pb_ok;
	public c__pb_filename pb_filename;
	public c__sle_filename sle_filename;
	public c__st_filename st_filename;
	// Each grid row carries the file values (name_xls, um_xls, barcode_xls), the match result in
	// type, the matched ids in item and um_qb, its own row number in nn, and the is_select and
	// highlight flags that decide and show what uf_import will write.
	public c__dw_barcodes dw_barcodes;

	// Reference list of existing items on d_barcode_list, created and retrieved anew by each
	// ue_retrieve call and searched by both loaders and by uf_checkbarcode; closequery destroys it
	// when it is valid.
	public c__uo_datastore ids_barcodes;

	// Path of the file being loaded; ue_open takes it from the opener's message and uf_getfilename
	// replaces it with the dialog choice before calling ue_retrieve.
	public PBString is_filename = PBString.DefaultValue;
	// Accumulates with OR across every row in uf_checkuniquebarcodes and is reset to false only by
	// the grid's itemchanged handler, so a true value from one pass carries into later passes that
	// do not go through that handler, such as a reload from uf_getfilename.
	public PBBoolean ib_notuniquebarcode = new Sybase.PowerBuilder.PBBoolean(false);
	
	// Copied into st_mess.mode on both ways out of the window: the Close button handler and the
	// success branch of uf_import.
	public PBString is_mode = new Sybase.PowerBuilder.PBString("close");
	
	// Parameter object created through the current session when the window is built; both close
	// paths pass a PBClone of it to CloseWithReturn, so the opener receives its mode.
	public c__st_param st_mess = ((c__st_param)(object)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param)));
	
	// Holds the last three characters of is_filename and is set only in ue_open. ue_retrieve
	// compares its lowercase form with "csv" to choose the loader. uf_getfilename does not
	// recompute it, so a file picked in the dialog is read by the route chosen for the file the
	// window opened with.
	public PBString fileextension = PBString.DefaultValue;
	
	// Runs from the open event. After filling the path box and the extension it posts ue_postopen
	// rather than calling ue_retrieve directly, so the load starts only after the open event has
	// returned and the window can show first.
	[PBEventAttribute("ue_open")]
	public virtual Sybase.PowerBuilder.PBBoolean ue_open()
	{
		// StringParm must hold the full path; an empty or wrong value fails the existence test
		// below.
		is_filename = c__imdesktop.GetCurrentApplication().message.StringParm;
		// No return follows this Close call, so the path box, the extension and the posted
		// ue_postopen are still set up in this method even when the file is missing.
		if ((bool)!Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(is_filename))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.Close((Sybase.PowerBuilder.Win.PBWindow)this);
		}

		sle_filename.Text = is_filename;
		// Mid(path, Len - 2, 3) takes the final three characters. For "C:\in\codes.csv" Len is 15,
		// so the start is 13 and the result is "csv", which picks the CSV loader. For "list.xlsx"
		// Len is 9, so the start is 7 and the result is "lsx", which goes to the OLE route like
		// any other ending that is not "csv".
		fileextension = PBSystemFunctions.Mid(is_filename, PBSystemFunctions.Len(is_filename) - (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(2), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(3));

		((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod(this, "ue_postopen", new PBArgument[0]);

		// Reports success to the caller whether or not the file was found; open ignores the value.
		return new Sybase.PowerBuilder.PBBoolean(true);
	}
	
	// Rebuilds the grid from is_filename and returns its row count. It returns 0 when the file is
	// missing, the item list cannot be retrieved or the workbook cannot be connected. Each of
	// those exits shows a message and re-enables pb_close; the OLE failure also turns grid redraw
	// back on, while the first two exits return before redraw is turned off. A successful run ends
	// with both checks and redraw restored, so callers see the grid already marked.
	[PBEventAttribute("ue_retrieve")]
	public virtual Sybase.PowerBuilder.PBLong ue_retrieve()
	{
		Sybase.PowerBuilder.PBOleObject oleworkbook = null;
		Sybase.PowerBuilder.PBOleObject olesheet = null;

		Sybase.PowerBuilder.PBLong rc = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_connect = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong nRow = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_rc = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_type = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_rowrc = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_fullname = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_barcode = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_um = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_listid = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_um_id = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_lowerum = PBString.DefaultValue;
		((Sybase.PowerBuilder.Win.PBCommandButton)pb_close).Enabled = new Sybase.PowerBuilder.PBBoolean(false);

		// Checked again here because uf_getfilename calls this method directly, and because
		// ue_open does not stop when the file is missing.
		if ((bool)!Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(is_filename))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Warning"), new Sybase.PowerBuilder.PBString("File ") + is_filename + new Sybase.PowerBuilder.PBString(" not exists"), new Sybase.PowerBuilder.PBIconValue((Sybase.PowerBuilder.PBIcon)2));
			((Sybase.PowerBuilder.Win.PBCommandButton)pb_close).Enabled = new Sybase.PowerBuilder.PBBoolean(true);
			return (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		}

		// A new datastore is made on each call, so a reload from the dialog searches freshly
		// retrieved items.
		ids_barcodes = (c__uo_datastore)(object)CreateInstance(typeof(c__uo_datastore));
		((Sybase.PowerBuilder.PBDataStore)ids_barcodes).DataObject = new Sybase.PowerBuilder.PBString("d_barcode_list");
		((Sybase.PowerBuilder.PBDataStore)ids_barcodes).SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		// rc is the number of retrieved items; besides the check below it is the last row searched
		// by the Find in the OLE loop.
		rc = ((Sybase.PowerBuilder.PBDataStore)ids_barcodes).Retrieve(new PBAny[0]);
		// Zero rows and a failed retrieve are treated alike, and the load stops here with the grid
		// left as it was.
		if ((bool)(rc <= (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error!"), new Sybase.PowerBuilder.PBString("Cannot get information about barcodes!"), new Sybase.PowerBuilder.PBIconValue((Sybase.PowerBuilder.PBIcon)2));
			((Sybase.PowerBuilder.Win.PBCommandButton)pb_close).Enabled = new Sybase.PowerBuilder.PBBoolean(true);
			return (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		}

		// The grid is emptied before loading, so row numbers restart at 1 and each new row's
		// number equals its position, which the nn column relies on. Redraw is switched off next
		// so rows are not repainted one by one.
		dw_barcodes.Reset();
		((Sybase.PowerBuilder.Win.PBDragObject)dw_barcodes).SetRedraw(new Sybase.PowerBuilder.PBBoolean(false));

		// Lower makes the test case-insensitive, so "CSV" and "Csv" endings also take the CSV
		// loader.
		if ((bool)(PBSystemFunctions.Lower(fileextension) == new Sybase.PowerBuilder.PBString("csv")))
		{
			uf_load_data_from_csv();
		}
		else
		{
			// olesheet is replaced by the workbook returned from the open call further down;
			// oleworkbook is the object connected to the file path.
			olesheet = ((Sybase.PowerBuilder.PBOleObject)(object)CreateInstance(typeof(Sybase.PowerBuilder.PBOleObject)));
			oleworkbook = ((Sybase.PowerBuilder.PBOleObject)(object)CreateInstance(typeof(Sybase.PowerBuilder.PBOleObject)));
			// connectToObject returns 0 on success; any other value sends control to the cleanup
			// branch below.
			ll_connect = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBOmObject)oleworkbook).connectToObject(is_filename);
			// Undoes what this call has set up so far: destroys the workbook object, restores grid
			// redraw and the Close button, then warns and returns 0.
			if ((bool)(ll_connect != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(oleworkbook);
				((Sybase.PowerBuilder.Win.PBDragObject)dw_barcodes).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
				((Sybase.PowerBuilder.Win.PBCommandButton)pb_close).Enabled = new Sybase.PowerBuilder.PBBoolean(true);

				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Warning"), new Sybase.PowerBuilder.PBString("Cannot load Excel file '") + is_filename + new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBIconValue((Sybase.PowerBuilder.PBIcon)2));
				return (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			}

			// The application behind the connected workbook is made invisible and its alerts are
			// turned off before anything is opened, so nothing is shown to the user and the save
			// after the loop runs without confirmation prompts.
			PBAny pbvar8 = ((PBExtObject)oleworkbook)[new Sybase.PowerBuilder.PBString("application"), PBBoolean.False];
			((PBExtObject)(object)pbvar8.Value)[new Sybase.PowerBuilder.PBString("visible")] = (PBAny)new Sybase.PowerBuilder.PBBoolean(false);
			PBAny pbvar9 = ((PBExtObject)oleworkbook)[new Sybase.PowerBuilder.PBString("application"), PBBoolean.False];
			((PBExtObject)(object)pbvar9.Value)[new Sybase.PowerBuilder.PBString("displayalerts")] = (PBAny)new Sybase.PowerBuilder.PBBoolean(false);

			// Workbooks.Open is called with the same path; the returned workbook is the object
			// that every cell read, the final save and the close go through, always on its first
			// worksheet.
			PBAny pbvar12 = ((PBExtObject)oleworkbook)[new Sybase.PowerBuilder.PBString("application"), PBBoolean.False];
			PBAny pbvar13 = ((PBExtObject)(object)pbvar12.Value)[new Sybase.PowerBuilder.PBString("workbooks"), PBBoolean.False];
			olesheet = (Sybase.PowerBuilder.PBOleObject)(object)((PBPowerObject)((PBExtObject)(object)pbvar13.Value).__invoke_method(new Sybase.PowerBuilder.PBString("open"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)is_filename }), PBBoolean.True));

			// Row 1 is treated as a header and skipped; reading goes down from row 2 to at most
			// row 65000. Column A holds the item full name, B the unit of measure and C the
			// barcode.
			for (nRow = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(2); (bool)(nRow <= new Sybase.PowerBuilder.PBLong(65000)); nRow += (Sybase.PowerBuilder.PBLong)1)
			{
				PBAny pbvar16 = ((PBExtObject)olesheet).__invoke_method(new Sybase.PowerBuilder.PBString("worksheets"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new Sybase.PowerBuilder.PBInt(1) }), PBBoolean.True);
				PBAny pbvar17 = (((PBExtObject)(object)pbvar16.Value).__invoke_method(new Sybase.PowerBuilder.PBString("cells"), new Sybase.PowerBuilder.PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)nRow, (PBAny)new Sybase.PowerBuilder.PBInt(1) }), PBBoolean.True));
				// Two stop tests on column A: a null cell value, then a value that trims to an
				// empty string, so a cell holding only spaces also ends reading. Rows after the
				// first such gap are never read.
				if ((bool)PBSystemFunctions.IsNull(((PBExtObject)(object)pbvar17.Value)[new Sybase.PowerBuilder.PBString("value"), PBBoolean.True]))
				{
					break;
				}

				PBAny pbvar18 = ((PBExtObject)olesheet).__invoke_method(new Sybase.PowerBuilder.PBString("worksheets"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new Sybase.PowerBuilder.PBInt(1) }), PBBoolean.True);
				PBAny pbvar19 = (((PBExtObject)(object)pbvar18.Value).__invoke_method(new Sybase.PowerBuilder.PBString("cells"), new Sybase.PowerBuilder.PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)nRow, (PBAny)new Sybase.PowerBuilder.PBInt(1) }), PBBoolean.True));
				if ((bool)(PBSystemFunctions.Trim(PBSystemFunctions.String(((PBExtObject)(object)pbvar19.Value)[new Sybase.PowerBuilder.PBString("value"), PBBoolean.True])) == new Sybase.PowerBuilder.PBString("")))
				{
					break;
				}

				// Shows rows read so far as nRow - 1 because data starts on row 2: at nRow = 2 the
				// label reads "Read: 1 row(s)". Yield lets the label repaint and pending messages
				// run while the loop is busy.
				st_rows.Text = new Sybase.PowerBuilder.PBString("Read: ") + PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)(nRow - (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))) + new Sybase.PowerBuilder.PBString(" row(s)");
				Sybase.PowerBuilder.Win.PBSystemFunctions.Yield();

				PBAny pbvar20 = ((PBExtObject)olesheet).__invoke_method(new Sybase.PowerBuilder.PBString("worksheets"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new Sybase.PowerBuilder.PBInt(1) }), PBBoolean.True);
				PBAny pbvar21 = (((PBExtObject)(object)pbvar20.Value).__invoke_method(new Sybase.PowerBuilder.PBString("cells"), new Sybase.PowerBuilder.PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)nRow, (PBAny)new Sybase.PowerBuilder.PBInt(1) }), PBBoolean.True));
				// Column A is read again into ls_fullname after the stop tests; each cell access
				// goes through worksheets(1).cells(row, column) anew.
				ls_fullname = PBSystemFunctions.String(((PBExtObject)(object)pbvar21.Value)[new Sybase.PowerBuilder.PBString("value"), PBBoolean.True]);

				PBAny pbvar22 = ((PBExtObject)olesheet).__invoke_method(new Sybase.PowerBuilder.PBString("worksheets"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new Sybase.PowerBuilder.PBInt(1) }), PBBoolean.True);
				PBAny pbvar23 = (((PBExtObject)(object)pbvar22.Value).__invoke_method(new Sybase.PowerBuilder.PBString("cells"), new Sybase.PowerBuilder.PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)nRow, (PBAny)new Sybase.PowerBuilder.PBInt(2) }), PBBoolean.True));
				ls_um = PBSystemFunctions.String(((PBExtObject)(object)pbvar23.Value)[new Sybase.PowerBuilder.PBString("value"), PBBoolean.True]);

				PBAny pbvar24 = ((PBExtObject)olesheet).__invoke_method(new Sybase.PowerBuilder.PBString("worksheets"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new Sybase.PowerBuilder.PBInt(1) }), PBBoolean.True);
				PBAny pbvar25 = (((PBExtObject)(object)pbvar24.Value).__invoke_method(new Sybase.PowerBuilder.PBString("cells"), new Sybase.PowerBuilder.PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)nRow, (PBAny)new Sybase.PowerBuilder.PBInt(3) }), PBBoolean.True));
				ls_barcode = PBSystemFunctions.String(((PBExtObject)(object)pbvar25.Value)[new Sybase.PowerBuilder.PBString("value"), PBBoolean.True]);

				// Units are normalized before matching. A unit for which gf_empty returns true, or
				// one equal to "none" in any letter case, becomes "NONE", so "None" and "none"
				// both match items stored with unit "NONE".
				ls_lowerum = PBSystemFunctions.Lower(ls_um);
				if ((bool)(c__gf_empty.gf_empty(ls_um) | ls_lowerum == new Sybase.PowerBuilder.PBString("none")))
				{
					ls_um = new Sybase.PowerBuilder.PBString("NONE");
				}

				ll_rowrc = new Sybase.PowerBuilder.PBLong(0);
				// Both search values go through gf_preparestringforsearching before being put
				// between single quotes in the Find expression. The search covers rows 1 to rc of
				// the item list, and a match needs both full name and unit.
				ll_rowrc = ((Sybase.PowerBuilder.PBDataStore)ids_barcodes).Find(new Sybase.PowerBuilder.PBString("fullname = '") + c__gf_preparestringforsearching.gf_preparestringforsearching(ls_fullname) + new Sybase.PowerBuilder.PBString("' and unitofmeasure = '") + c__gf_preparestringforsearching.gf_preparestringforsearching(ls_um) + new Sybase.PowerBuilder.PBString("'"), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), rc);
				// A hit gives type 0 and takes the item's listid and um_id; a miss gives type 1.
				// On a miss ls_listid and ls_um_id keep whatever an earlier row set, but uf_import
				// filters on type = 0, so item and um_qb of type 1 rows are not read there.
				if ((bool)(ll_rowrc > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
				{
					ll_type = new Sybase.PowerBuilder.PBLong(0);
					ls_listid = ((Sybase.PowerBuilder.PBDataStore)ids_barcodes).GetItemString(ll_rowrc, new Sybase.PowerBuilder.PBString("listid"));
					ls_um_id = ((Sybase.PowerBuilder.PBDataStore)ids_barcodes).GetItemString(ll_rowrc, new Sybase.PowerBuilder.PBString("um_id"));
				}
				else
				{
					ll_type = new Sybase.PowerBuilder.PBLong(1);
				}

				// InsertRow(0) appends, and since the grid was reset the returned number equals
				// the row's position; storing it in nn gives uf_checkbarcode a value to exclude
				// the row itself with "nn <> row".
				ll_rc = dw_barcodes.InsertRow((Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));

				((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("nn"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rc })] = (Sybase.PowerBuilder.PBAny)ll_rc;

				// Matched rows start ticked only when they have a barcode; unmatched rows get no
				// is_select value here, and the grid's clicked handler blocks ticking them by
				// hand.
				if ((bool)(ll_type == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
				{
					if ((bool)c__gf_empty.gf_empty(ls_barcode))
					{
						((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("is_select"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rc })] = (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(0);
					}
					else
					{
						((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("is_select"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rc })] = (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(1);
					}

					// Matched rows get colorindex 2 in columns A to C and unmatched rows
					// colorindex 3. These colors are stored in the workbook itself, because it is
					// saved before it is closed after the loop.
					PBAny pbvar26 = ((PBExtObject)olesheet).__invoke_method(new Sybase.PowerBuilder.PBString("worksheets"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new Sybase.PowerBuilder.PBInt(1) }), PBBoolean.True);
					PBAny pbvar27 = (((PBExtObject)(object)pbvar26.Value).__invoke_method(new Sybase.PowerBuilder.PBString("cells"), new Sybase.PowerBuilder.PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)nRow, (PBAny)new Sybase.PowerBuilder.PBInt(1) }), PBBoolean.True));
					PBAny pbvar28 = ((PBExtObject)(object)pbvar27.Value)[new Sybase.PowerBuilder.PBString("interior"), PBBoolean.False];
					((PBExtObject)(object)pbvar28.Value)[new Sybase.PowerBuilder.PBString("colorindex")] = (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(2);

					PBAny pbvar29 = ((PBExtObject)olesheet).__invoke_method(new Sybase.PowerBuilder.PBString("worksheets"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new Sybase.PowerBuilder.PBInt(1) }), PBBoolean.True);
					PBAny pbvar30 = (((PBExtObject)(object)pbvar29.Value).__invoke_method(new Sybase.PowerBuilder.PBString("cells"), new Sybase.PowerBuilder.PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)nRow, (PBAny)new Sybase.PowerBuilder.PBInt(2) }), PBBoolean.True));
					PBAny pbvar31 = ((PBExtObject)(object)pbvar30.Value)[new Sybase.PowerBuilder.PBString("interior"), PBBoolean.False];
					((PBExtObject)(object)pbvar31.Value)[new Sybase.PowerBuilder.PBString("colorindex")] = (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(2);

					PBAny pbvar32 = ((PBExtObject)olesheet).__invoke_method(new Sybase.PowerBuilder.PBString("worksheets"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new Sybase.PowerBuilder.PBInt(1) }), PBBoolean.True);
					PBAny pbvar33 = (((PBExtObject)(object)pbvar32.Value).__invoke_method(new Sybase.PowerBuilder.PBString("cells"), new Sybase.PowerBuilder.PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)nRow, (PBAny)new Sybase.PowerBuilder.PBInt(3) }), PBBoolean.True));
					PBAny pbvar34 = ((PBExtObject)(object)pbvar33.Value)[new Sybase.PowerBuilder.PBString("interior"), PBBoolean.False];
					((PBExtObject)(object)pbvar34.Value)[new Sybase.PowerBuilder.PBString("colorindex")] = (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(2);
				}
				else
				{
					PBAny pbvar35 = ((PBExtObject)olesheet).__invoke_method(new Sybase.PowerBuilder.PBString("worksheets"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new Sybase.PowerBuilder.PBInt(1) }), PBBoolean.True);
					PBAny pbvar36 = (((PBExtObject)(object)pbvar35.Value).__invoke_method(new Sybase.PowerBuilder.PBString("cells"), new Sybase.PowerBuilder.PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)nRow, (PBAny)new Sybase.PowerBuilder.PBInt(1) }), PBBoolean.True));
					PBAny pbvar37 = ((PBExtObject)(object)pbvar36.Value)[new Sybase.PowerBuilder.PBString("interior"), PBBoolean.False];
					((PBExtObject)(object)pbvar37.Value)[new Sybase.PowerBuilder.PBString("colorindex")] = (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(3);

					PBAny pbvar38 = ((PBExtObject)olesheet).__invoke_method(new Sybase.PowerBuilder.PBString("worksheets"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new Sybase.PowerBuilder.PBInt(1) }), PBBoolean.True);
					PBAny pbvar39 = (((PBExtObject)(object)pbvar38.Value).__invoke_method(new Sybase.PowerBuilder.PBString("cells"), new Sybase.PowerBuilder.PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)nRow, (PBAny)new Sybase.PowerBuilder.PBInt(2) }), PBBoolean.True));
					PBAny pbvar40 = ((PBExtObject)(object)pbvar39.Value)[new Sybase.PowerBuilder.PBString("interior"), PBBoolean.False];
					((PBExtObject)(object)pbvar40.Value)[new Sybase.PowerBuilder.PBString("colorindex")] = (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(3);

					PBAny pbvar41 = ((PBExtObject)olesheet).__invoke_method(new Sybase.PowerBuilder.PBString("worksheets"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedAnyArray(new PBAny[] { (PBAny)new Sybase.PowerBuilder.PBInt(1) }), PBBoolean.True);
					PBAny pbvar42 = (((PBExtObject)(object)pbvar41.Value).__invoke_method(new Sybase.PowerBuilder.PBString("cells"), new Sybase.PowerBuilder.PBUInt((ushort)2), new PBUnboundedAnyArray(new PBAny[] { (PBAny)nRow, (PBAny)new Sybase.PowerBuilder.PBInt(3) }), PBBoolean.True));
					PBAny pbvar43 = ((PBExtObject)(object)pbvar42.Value)[new Sybase.PowerBuilder.PBString("interior"), PBBoolean.False];
					((PBExtObject)(object)pbvar43.Value)[new Sybase.PowerBuilder.PBString("colorindex")] = (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(3);
				}

				((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("type"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rc })] = (Sybase.PowerBuilder.PBAny)ll_type;
				((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("name_xls"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rc })] = (Sybase.PowerBuilder.PBAny)ls_fullname;
				((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("um_xls"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rc })] = (Sybase.PowerBuilder.PBAny)ls_um;
				((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("barcode_xls"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rc })] = (Sybase.PowerBuilder.PBAny)ls_barcode;
				((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("item"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rc })] = (Sybase.PowerBuilder.PBAny)ls_listid;
				((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("um_qb"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rc })] = (Sybase.PowerBuilder.PBAny)ls_um_id;
			}

			((PBExtObject)olesheet).__invoke_method(new Sybase.PowerBuilder.PBString("save"), new Sybase.PowerBuilder.PBUInt((ushort)0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
			((PBExtObject)olesheet).__invoke_method(new Sybase.PowerBuilder.PBString("close"), new Sybase.PowerBuilder.PBUInt((ushort)0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
			((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(olesheet);

			((Sybase.PowerBuilder.PBOmObject)oleworkbook).disconnectObject();
			((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(oleworkbook);
		}

		((Sybase.PowerBuilder.Win.PBCommandButton)pb_close).Enabled = new Sybase.PowerBuilder.PBBoolean(true);

		// The uniqueness pass runs before the empty-barcode pass, so a row with a null barcode
		// that the first pass ticked is unticked and highlighted again by the second; each pass
		// shows at most one summary message.
		uf_checkuniquebarcodes();
		uf_checkemptybarcodes();

		((Sybase.PowerBuilder.Win.PBDragObject)dw_barcodes).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));

		// Counts every grid row, matched or not.
		return dw_barcodes.RowCount();
	}
	
	// Posted from ue_open so that loading runs after the open event; the row count from
	// ue_retrieve is not used.
	[PBEventAttribute("ue_postopen")]
	public virtual Sybase.PowerBuilder.PBBoolean ue_postopen()
	{
		ue_retrieve();
		return new Sybase.PowerBuilder.PBBoolean(true);
	}
	
	// Writes the barcodes of ticked matched rows into d_barcode_reservation and closes on success.
	// A filter of is_select = 1 and type = 0 is applied first, so RowCount and row numbers in the
	// loop refer only to those rows. Each row updates the reservation with the same item and unit
	// when its barcode differs, or adds a new reservation; one Update then saves them all. On
	// failure the error is shown, the transaction rolled back, the filter cleared and false
	// returned with the window left open.
	[PBFunctionAttribute("uf_import", new string[] { }, (Sybase.PowerBuilder.PBModifier)0, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual Sybase.PowerBuilder.PBBoolean uf_import()
	{
		Sybase.PowerBuilder.PBLong i = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_row = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_newrow = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_barcode = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_fullname = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_um = PBString.DefaultValue;
		c__uo_datastore ds_reservation = null;

		// Moves any edit still in the grid's edit control into the buffer before filtering, so a
		// barcode typed just before pressing Import is included.
		dw_barcodes.AcceptText();

		((Sybase.PowerBuilder.Win.PBDragObject)dw_barcodes).SetRedraw(new Sybase.PowerBuilder.PBBoolean(false));

		// Only rows still ticked that also matched an existing item pass this filter; rows
		// unticked by the duplicate and empty checks are left out.
		dw_barcodes.SetFilter(new Sybase.PowerBuilder.PBString("is_select = 1 and type = 0"));
		dw_barcodes.Filter();
		// The whole reservation table is retrieved; matching below happens in memory through Find.
		ds_reservation = (c__uo_datastore)(object)CreateInstance(typeof(c__uo_datastore));
		((Sybase.PowerBuilder.PBDataStore)ds_reservation).DataObject = new Sybase.PowerBuilder.PBString("d_barcode_reservation");
		((Sybase.PowerBuilder.PBDataStore)ds_reservation).SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		((Sybase.PowerBuilder.PBDataStore)ds_reservation).Retrieve(new PBAny[0]);

		// An explicit transaction is opened on the application transaction object, so the Update
		// below is either undone as a whole by uf_rollback or kept by uf_commit.
		Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.PBString("begin transaction").Value, (Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);

		for (i = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(i <= dw_barcodes.RowCount()); i += (Sybase.PowerBuilder.PBLong)1)
		{
			// item holds the matched listid and um_qb the matched um_id, so the reservation lookup
			// uses the stored ids rather than the names from the file; ls_fullname here contains
			// the listid.
			ls_barcode = (Sybase.PowerBuilder.PBString)((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("barcode_xls"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { i }), PBBoolean.True];
			ls_fullname = (Sybase.PowerBuilder.PBString)((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("item"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { i }), PBBoolean.True];
			ls_um = (Sybase.PowerBuilder.PBString)((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("um_qb"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { i }), PBBoolean.True];

			// Find searches up to the current RowCount, which includes rows inserted earlier in
			// this loop. Two filtered rows with the same item and unit therefore end on the same
			// reservation row, and the later row's barcode is the one saved.
			ll_row = ((Sybase.PowerBuilder.PBDataStore)ds_reservation).Find(new Sybase.PowerBuilder.PBString("inventoryitem = '") + ls_fullname + new Sybase.PowerBuilder.PBString("'") + new Sybase.PowerBuilder.PBString(" and unitofmeasure = '") + ls_um + new Sybase.PowerBuilder.PBString("'"), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), ((Sybase.PowerBuilder.PBDataStore)ds_reservation).RowCount());
			if ((bool)(ll_row > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				// A reservation already holding this exact barcode is left untouched, so no value
				// is written to it.
				if (!(bool)((Sybase.PowerBuilder.PBString)((PBExtObject)((Sybase.PowerBuilder.PBDataStore)ds_reservation).Object)[new Sybase.PowerBuilder.PBString("barcode"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_row }), PBBoolean.True] == ls_barcode))
				{
					((PBExtObject)((Sybase.PowerBuilder.PBDataStore)ds_reservation).Object)[new Sybase.PowerBuilder.PBString("barcode"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_row })] = (Sybase.PowerBuilder.PBAny)ls_barcode;
				}
			}
			else
			{
				// With no reservation for this item and unit yet, a new row is appended with
				// barcode, item and unit, and becomes an insert when Update runs.
				ll_newrow = ((Sybase.PowerBuilder.PBDataStore)ds_reservation).InsertRow((Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
				((PBExtObject)((Sybase.PowerBuilder.PBDataStore)ds_reservation).Object)[new Sybase.PowerBuilder.PBString("barcode"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_newrow })] = (Sybase.PowerBuilder.PBAny)ls_barcode;
				((PBExtObject)((Sybase.PowerBuilder.PBDataStore)ds_reservation).Object)[new Sybase.PowerBuilder.PBString("inventoryitem"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_newrow })] = (Sybase.PowerBuilder.PBAny)ls_fullname;
				((PBExtObject)((Sybase.PowerBuilder.PBDataStore)ds_reservation).Object)[new Sybase.PowerBuilder.PBString("unitofmeasure"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_newrow })] = (Sybase.PowerBuilder.PBAny)ls_um;
			}
		}

		// Update is called with its first argument true and its second false; a negative result is
		// treated as failure.
		if ((bool)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBDataStore)ds_reservation).Update(new Sybase.PowerBuilder.PBBoolean(true), new Sybase.PowerBuilder.PBBoolean(false)) < (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Warning"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new Sybase.PowerBuilder.PBIconValue((Sybase.PowerBuilder.PBIcon)2));

			// Rollback undoes the reservation writes; the datastore is then destroyed and the grid
			// filter removed so all rows show again for the user to correct and retry.
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(ds_reservation);
			dw_barcodes.SetFilter(new Sybase.PowerBuilder.PBString(""));
			dw_barcodes.Filter();
			((Sybase.PowerBuilder.Win.PBDragObject)dw_barcodes).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		else
		{
			// Commit keeps the writes; the window then closes through CloseWithReturn, and the
			// true below is returned after that close request.
			c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
			((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(ds_reservation);
			// is_mode becomes "import" and is returned to the caller as a completed import.
			// Before this it stays at its default of "close".
			is_mode = new Sybase.PowerBuilder.PBString("import");
			// st_mess carries the mode back to the opener; the Close button does the same with
			// whatever is_mode holds at that moment.
			st_mess.mode = is_mode;
			Sybase.PowerBuilder.Win.PBSystemFunctions.CloseWithReturn((Sybase.PowerBuilder.Win.PBWindow)this, (PBPowerObject)(c__st_param)(object)PBSystemFunctions.PBClone((PBPowerObject)st_mess));

			return new Sybase.PowerBuilder.PBBoolean(true);
		}
	}
	
	// Lets the user pick a file with the open-file dialog and reloads the grid from it. The
	// current directory is read before the dialog and restored after it, so picking a file in
	// another folder does not change the working directory for later code. When the dialog returns
	// no names, such as on cancel, the path, the box and the grid are left unchanged.
	[PBFunctionAttribute("uf_getfilename", new string[] { }, (Sybase.PowerBuilder.PBModifier)0, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual void uf_getfilename()
	{
		Sybase.PowerBuilder.PBString ls_pathname = new Sybase.PowerBuilder.PBString("");
		PBUnboundedStringArray l_names = new PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString lc_curdir = PBString.DefaultValue;

		lc_curdir = Sybase.PowerBuilder.Win.PBSystemFunctions.GetCurrentDirectory();
		// The default extension is XLS and the filter list offers *.XLS and *.CSV; the chosen full
		// path comes back in ls_pathname and the file names in l_names.
		Sybase.PowerBuilder.Win.PBSystemFunctions.GetFileOpenName(new Sybase.PowerBuilder.PBString("Select file for import"), ref ls_pathname, ref l_names, new Sybase.PowerBuilder.PBString("XLS"), new Sybase.PowerBuilder.PBString("Excel Files (*.XLS),*.XLS,") + new Sybase.PowerBuilder.PBString("CSV files (*.CSV), *.CSV"));
		Sybase.PowerBuilder.Win.PBSystemFunctions.ChangeDirectory(lc_curdir);

		// An upper bound of l_names above 0 means at least one file was chosen.
		if ((bool)(PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(PBArray)l_names) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			is_filename = ls_pathname;
			sle_filename.Text = is_filename;
			ue_retrieve();
		}
	}
	
	// Runs uf_checkbarcode on every grid row with messages suppressed, ORs each result into
	// ib_notuniquebarcode and shows one summary message if the flag is set. Each barcode passes
	// through gf_preparestringforsearching first because uf_checkbarcode places it inside Find
	// expressions. Rows are ticked, unticked and highlighted as a side effect of the per-row
	// calls.
	[PBFunctionAttribute("uf_checkuniquebarcodes", new string[] { }, (Sybase.PowerBuilder.PBModifier)0, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual void uf_checkuniquebarcodes()
	{
		Sybase.PowerBuilder.PBLong i = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_barcode = PBString.DefaultValue;

		// RowCount is read on each pass, but this loop only sets items and never adds or removes
		// rows, so the bound stays fixed.
		for (i = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(i <= dw_barcodes.RowCount()); i += (Sybase.PowerBuilder.PBLong)1)
		{
			ls_barcode = c__gf_preparestringforsearching.gf_preparestringforsearching(((Sybase.PowerBuilder.PBString)(dw_barcodes.GetItemString(i, new Sybase.PowerBuilder.PBString("barcode_xls")))));
			// The message flag is false so that many duplicates produce the single summary below
			// instead of one box per row.
			ib_notuniquebarcode |= uf_checkbarcode(ls_barcode, i, new Sybase.PowerBuilder.PBBoolean(false));
		}

		if ((bool)ib_notuniquebarcode)
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Import Barcodes"), new Sybase.PowerBuilder.PBString("Some barcodes are not unique."), new Sybase.PowerBuilder.PBIconValue((Sybase.PowerBuilder.PBIcon)1), new Sybase.PowerBuilder.PBButtonValue((Sybase.PowerBuilder.PBButton)0));
		}
	}
	
	// Returns true when the barcode of row al_row clashes. On a clash is_select becomes 0 and
	// highlight 1, with a message when ab_showmessage is true; without a clash a matched row (type
	// 0) is ticked again with highlight 0, and an unmatched row is left as it is. A clash is
	// another matched grid row with the same barcode ignoring case, or, for a matched row, an item
	// in ids_barcodes holding that barcode under another name or unit whose own ticked grid line
	// does not carry a different barcode.
	[PBFunctionAttribute("uf_checkbarcode", new string[] { "string", "long", "boolean" }, (Sybase.PowerBuilder.PBModifier)0, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual Sybase.PowerBuilder.PBBoolean uf_checkbarcode(Sybase.PowerBuilder.PBString as_barcode, Sybase.PowerBuilder.PBLong al_row, Sybase.PowerBuilder.PBBoolean ab_showmessage)
	{
		Sybase.PowerBuilder.PBLong ll_row = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_fullname = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_um = PBString.DefaultValue;
		Sybase.PowerBuilder.PBDecimal ll_type = new Sybase.PowerBuilder.PBDecimal(new decimal(0));
		Sybase.PowerBuilder.PBBoolean ib_return = new Sybase.PowerBuilder.PBBoolean(false);

		// Name, type and unit of the row are read first because the item-list search below must
		// exclude the row's own item and unit.
		ls_fullname = (Sybase.PowerBuilder.PBString)dw_barcodes.GetItemString(al_row, new Sybase.PowerBuilder.PBString("name_xls"));
		ll_type.AssignFrom((Sybase.PowerBuilder.PBDecimal)dw_barcodes.GetItemNumber(al_row, new Sybase.PowerBuilder.PBString("type")));
		ls_um = (Sybase.PowerBuilder.PBString)dw_barcodes.GetItemString(al_row, new Sybase.PowerBuilder.PBString("um_xls"));

		// Looks for another row (nn differs from al_row) of type 0 whose barcode equals as_barcode
		// after Upper on both sides. Example: matched rows 3 and 7 hold "ab12" and "AB12";
		// checking row 3 finds row 7, and checking row 7 finds row 3, so both end unticked.
		ll_row = dw_barcodes.Find(new Sybase.PowerBuilder.PBString("nn <> ") + PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)al_row) + new Sybase.PowerBuilder.PBString(" and Upper(barcode_xls) = Upper(\"") + as_barcode + new Sybase.PowerBuilder.PBString("\")") + new Sybase.PowerBuilder.PBString(" and type = 0"), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0), dw_barcodes.RowCount());
		if ((bool)(ll_row > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			ib_return = new Sybase.PowerBuilder.PBBoolean(true);
		}

		// The item-list test runs only when no grid clash was found and the row itself matched an
		// item; unmatched rows never reach it.
		if ((bool)!ib_return & (bool)(ll_type == new Sybase.PowerBuilder.PBDecimal(new decimal(0))))
		{
			// Finds an existing item that already uses this barcode, ignoring case, under another
			// full name or another unit; a barcode already stored for the row's own item and unit
			// is not a clash.
			ll_row = ((Sybase.PowerBuilder.PBDataStore)ids_barcodes).Find(new Sybase.PowerBuilder.PBString("(Upper(barcode) = Upper('") + as_barcode + new Sybase.PowerBuilder.PBString("'))") + new Sybase.PowerBuilder.PBString(" and (fullname <> '") + c__gf_preparestringforsearching.gf_preparestringforsearching(ls_fullname) + new Sybase.PowerBuilder.PBString("' OR") + new Sybase.PowerBuilder.PBString(" unitofmeasure <> '") + c__gf_preparestringforsearching.gf_preparestringforsearching(ls_um) + new Sybase.PowerBuilder.PBString("')"), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), ((Sybase.PowerBuilder.PBDataStore)ids_barcodes).RowCount());
			if ((bool)(ll_row > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				ls_fullname = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBDataStore)ids_barcodes).GetItemString(ll_row, new Sybase.PowerBuilder.PBString("fullname"));
				ls_um = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBDataStore)ids_barcodes).GetItemString(ll_row, new Sybase.PowerBuilder.PBString("unitofmeasure"));
				// Looks in the grid for a ticked line of that other item and unit. If it holds
				// exactly the same barcode, this row clashes; if it holds a different barcode,
				// this row passes; if no such ticked line exists, the stored barcode stands and
				// this row clashes.
				ll_row = dw_barcodes.Find(new Sybase.PowerBuilder.PBString("name_xls = '") + c__gf_preparestringforsearching.gf_preparestringforsearching(ls_fullname) + new Sybase.PowerBuilder.PBString("'") + new Sybase.PowerBuilder.PBString(" and um_xls = '") + c__gf_preparestringforsearching.gf_preparestringforsearching(ls_um) + new Sybase.PowerBuilder.PBString("'") + new Sybase.PowerBuilder.PBString(" and is_select = 1"), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0), dw_barcodes.RowCount());
				if ((bool)(ll_row > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
				{
					if ((bool)((Sybase.PowerBuilder.PBString)(dw_barcodes.GetItemString(ll_row, new Sybase.PowerBuilder.PBString("barcode_xls"))) == as_barcode))
					{
						ib_return = new Sybase.PowerBuilder.PBBoolean(true);
					}
				}
				else
				{
					ib_return = new Sybase.PowerBuilder.PBBoolean(true);
				}
			}
		}
		if ((bool)ib_return)
		{
			// Unticking keeps the row out of uf_import, whose filter requires is_select = 1;
			// highlight is the flag the grid's clicked handler checks to stop the row being ticked
			// again by hand.
			dw_barcodes.SetItem(al_row, new Sybase.PowerBuilder.PBString("is_select"), (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(0));
			dw_barcodes.SetItem(al_row, new Sybase.PowerBuilder.PBString("highlight"), (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(1));
			if ((bool)ab_showmessage)
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Import Barcodes"), new Sybase.PowerBuilder.PBString("You are enter a not unique barcode."), new Sybase.PowerBuilder.PBIconValue((Sybase.PowerBuilder.PBIcon)1), new Sybase.PowerBuilder.PBButtonValue((Sybase.PowerBuilder.PBButton)0));
			}
		}
		else
		{
			// Only matched rows are ticked again, so a row that clashed on an earlier pass is
			// restored once the conflict is gone, for example after the other row's barcode was
			// edited.
			if ((bool)(ll_type == new Sybase.PowerBuilder.PBDecimal(new decimal(0))))
			{
				dw_barcodes.SetItem(al_row, new Sybase.PowerBuilder.PBString("is_select"), (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(1));
				dw_barcodes.SetItem(al_row, new Sybase.PowerBuilder.PBString("highlight"), (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(0));
			}
		}

		return ib_return;
	}
	
	// Unticks and highlights every grid row whose barcode_xls is null and shows one message if any
	// were found. Only null values match isnull, so a barcode holding an empty string is not
	// caught here. It runs after the uniqueness pass in both ue_retrieve and the itemchanged
	// handler, so its unticking has the final say for those rows.
	[PBFunctionAttribute("uf_checkemptybarcodes", new string[] { }, (Sybase.PowerBuilder.PBModifier)0, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual void uf_checkemptybarcodes()
	{
		Sybase.PowerBuilder.PBLong ll_row = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_return = new Sybase.PowerBuilder.PBBoolean(false);

		ll_row = dw_barcodes.Find(new Sybase.PowerBuilder.PBString("isnull(barcode_xls)"), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), dw_barcodes.RowCount());
		while ((bool)(ll_row > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			dw_barcodes.SetItem(ll_row, new Sybase.PowerBuilder.PBString("is_select"), (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(0));
			dw_barcodes.SetItem(ll_row, new Sybase.PowerBuilder.PBString("highlight"), (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(1));

			// Each further search starts one row after the last hit, and a hit on the last row
			// ends the loop without searching past the end. Example with 5 rows and null barcodes
			// in rows 2 and 5: the first find gives 2, the next search over 3 to 5 gives 5, and
			// since 5 is not below 5 the value becomes 0 and the loop stops.
			ll_row = (bool)(ll_row < dw_barcodes.RowCount()) ? dw_barcodes.Find(new Sybase.PowerBuilder.PBString("isnull(barcode_xls)"), ll_row + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), dw_barcodes.RowCount()) : new Sybase.PowerBuilder.PBLong(0);
			lb_return = new Sybase.PowerBuilder.PBBoolean(true);
		}

		// The message is shown once after the loop, however many rows were marked.
		if ((bool)lb_return)
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Import Barcodes"), new Sybase.PowerBuilder.PBString("Some barcodes are empty."), new Sybase.PowerBuilder.PBIconValue((Sybase.PowerBuilder.PBIcon)1), new Sybase.PowerBuilder.PBButtonValue((Sybase.PowerBuilder.PBButton)0));
		}
	}
	
	// Reads is_filename into a datastore with the d_barcode_list columns and fills the grid the
	// same way as the OLE loop in ue_retrieve. Units are normalized to "NONE", each line is looked
	// up in ids_barcodes by full name and unit, a hit gives type 0 with listid and um_id, a miss
	// type 1, and is_select 1 goes only to matched rows with a barcode. No colors are written
	// back, and the row label is set once at the end.
	[PBFunctionAttribute("uf_load_data_from_csv", new string[] { }, (Sybase.PowerBuilder.PBModifier)0, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual void uf_load_data_from_csv()
	{
		Sybase.PowerBuilder.PBLong ll_rc = PBLong.DefaultValue;
		Sybase.PowerBuilder.Win.PBDataStore ds_file = null;
		Sybase.PowerBuilder.PBString ls_fullname = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_um = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_barcode = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_listid = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_um_id = PBString.DefaultValue;
		Sybase.PowerBuilder.PBInt ll_rowcount = PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt ll_filerowcount = PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt i = PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt ll_rowrc = PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt ll_type = PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt ll_newrow = PBInt.DefaultValue;
		Sybase.PowerBuilder.PBString ls_lowerum = PBString.DefaultValue;

		ds_file = ((c__uo_datastore)(object)CreateInstance(typeof(c__uo_datastore)));
		((Sybase.PowerBuilder.PBDataStore)ds_file).DataObject = new Sybase.PowerBuilder.PBString("d_barcode_list");
		// ImportFile fills ds_file from the file's fields; a negative return is a failure code.
		ll_rc = ((Sybase.PowerBuilder.PBDataStore)ds_file).ImportFile(new Sybase.PowerBuilder.PBSaveAsTypeValue((Sybase.PowerBuilder.PBSaveAsType)2), is_filename, new PBAny[0]);
		// The error message does not stop the method; the loop below runs on whatever rows ds_file
		// holds.
		if ((bool)(ll_rc < (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), is_filename + new Sybase.PowerBuilder.PBString(" open is failed. Error code: ") + PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_rc));
		}

		// Both counts are taken once before the loop; ll_rowcount bounds every Find in the item
		// list.
		ll_rowcount = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBDataStore)ids_barcodes).RowCount();
		ll_filerowcount = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBDataStore)ds_file).RowCount();

		// Starts at 2, so the first imported line is skipped as a header, like row 1 in the
		// spreadsheet route. Unlike that route, blank lines do not stop reading; every line up to
		// the file's row count is loaded.
		for (i = new Sybase.PowerBuilder.PBInt(2); (bool)(i <= ll_filerowcount); i += new Sybase.PowerBuilder.PBInt(1))
		{
			ls_fullname = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBDataStore)ds_file).GetItemString((Sybase.PowerBuilder.PBLong)i, new Sybase.PowerBuilder.PBString("fullname"));
			ls_um = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBDataStore)ds_file).GetItemString((Sybase.PowerBuilder.PBLong)i, new Sybase.PowerBuilder.PBString("unitofmeasure"));
			ls_barcode = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBDataStore)ds_file).GetItemString((Sybase.PowerBuilder.PBLong)i, new Sybase.PowerBuilder.PBString("barcode"));

			ls_lowerum = PBSystemFunctions.Lower(ls_um);
			if ((bool)(c__gf_empty.gf_empty(ls_um) | ls_lowerum == new Sybase.PowerBuilder.PBString("none")))
			{
				ls_um = new Sybase.PowerBuilder.PBString("NONE");
			}
			ll_rowrc = new Sybase.PowerBuilder.PBInt(0);
			ll_rowrc = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBDataStore)ids_barcodes).Find(new Sybase.PowerBuilder.PBString("fullname = '") + c__gf_preparestringforsearching.gf_preparestringforsearching(ls_fullname) + new Sybase.PowerBuilder.PBString("' and unitofmeasure = '") + c__gf_preparestringforsearching.gf_preparestringforsearching(ls_um) + new Sybase.PowerBuilder.PBString("'"), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), (Sybase.PowerBuilder.PBLong)ll_rowcount);
			if ((bool)((Sybase.PowerBuilder.PBLong)ll_rowrc > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				ll_type = new Sybase.PowerBuilder.PBInt(0);
				ls_listid = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBDataStore)ids_barcodes).GetItemString((Sybase.PowerBuilder.PBLong)ll_rowrc, new Sybase.PowerBuilder.PBString("listid"));
				ls_um_id = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBDataStore)ids_barcodes).GetItemString((Sybase.PowerBuilder.PBLong)ll_rowrc, new Sybase.PowerBuilder.PBString("um_id"));
			}
			else
			{
				ll_type = new Sybase.PowerBuilder.PBInt(1);
			}

			// As in the OLE route, the appended row number is also written to nn for
			// uf_checkbarcode's self-exclusion.
			ll_newrow = (Sybase.PowerBuilder.PBInt)dw_barcodes.InsertRow((Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
			((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("nn"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)ll_newrow })] = (Sybase.PowerBuilder.PBAny)ll_newrow;

			if ((bool)(ll_type == new Sybase.PowerBuilder.PBInt(0)))
			{
				if ((bool)c__gf_empty.gf_empty(ls_barcode))
				{
					((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("is_select"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)ll_newrow })] = (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(0);
				}
				else
				{
					((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("is_select"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)ll_newrow })] = (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(1);
				}
			}

			((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("type"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)ll_newrow })] = (Sybase.PowerBuilder.PBAny)ll_type;
			((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("name_xls"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)ll_newrow })] = (Sybase.PowerBuilder.PBAny)ls_fullname;
			((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("um_xls"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)ll_newrow })] = (Sybase.PowerBuilder.PBAny)ls_um;
			((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("barcode_xls"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)ll_newrow })] = (Sybase.PowerBuilder.PBAny)ls_barcode;
			((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("item"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)ll_newrow })] = (Sybase.PowerBuilder.PBAny)ls_listid;
			((PBExtObject)dw_barcodes.Object)[new Sybase.PowerBuilder.PBString("um_qb"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)ll_newrow })] = (Sybase.PowerBuilder.PBAny)ls_um_id;
		}

		// ll_newrow is the last row appended, which equals the number of lines loaded because the
		// grid was reset first; a file with only a header line leaves it at its default of 0,
		// giving "Read: 0 row(s)".
		st_rows.Text = new Sybase.PowerBuilder.PBString("Read: ") + PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)ll_newrow) + new Sybase.PowerBuilder.PBString(" row(s)");
	}
	
	// Instantiates the seven child controls with this window as parent and places them in the
	// Control array at indexes 1 to 7 in the order shown.
	[PBEventAttribute("create")]
	public override void create()
	{
		st_rows = (c__st_rows)(object)CreateInstance(this, "c__st_rows");
		pb_close = (c__pb_close)(object)CreateInstance(this, "c__pb_close");
		pb_ok = (c__pb_ok)(object)CreateInstance(this, "c__pb_ok");
		pb_filename = (c__pb_filename)(object)CreateInstance(this, "c__pb_filename");
		sle_filename = (c__sle_filename)(object)CreateInstance(this, "c__sle_filename");
		st_filename = (c__st_filename)(object)CreateInstance(this, "c__st_filename");
		dw_barcodes = (c__dw_barcodes)(object)CreateInstance(this, "c__dw_barcodes");
		((PBArray)Control).AssignFrom((PBArray)new PBBoundedArray(typeof(Sybase.PowerBuilder.Win.PBDragObject), new PBArray.ArrayBounds(new int[] { 1, 7 }), new Sybase.PowerBuilder.Win.PBDragObject[] { st_rows, pb_close, pb_ok, pb_filename, sle_filename, st_filename, dw_barcodes }));
	}

	[PBEventAttribute("destroy")]
	public override void destroy()
	{
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(st_rows);
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(pb_close);
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(pb_ok);
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(pb_filename);
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(sle_filename);
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(st_filename);
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(dw_barcodes);
	}

	// Delegates to ue_open and always returns 0.
	[PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)453)]
	[PBEventAttribute("open")]
	public override Sybase.PowerBuilder.PBLong open()
	{
		ue_open();
		return new Sybase.PowerBuilder.PBLong(0);
	}

	// Frees the item list before the window closes; IsValid covers the case where ue_retrieve
	// returned before creating it, such as a missing file. Returning 0 lets the close go ahead.
	[PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)71)]
	[PBEventAttribute("closequery")]
	public override Sybase.PowerBuilder.PBLong closequery()
	{
		if ((bool)PBSystemFunctions.IsValid((PBPowerObject)ids_barcodes))
		{
			((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(ids_barcodes);
		}
		return new Sybase.PowerBuilder.PBLong(0);
	}

	// Progress label at the bottom of the window; both loaders write "Read: n row(s)" into it.
	public class c__st_rows : Sybase.PowerBuilder.Win.PBStaticText
	{
		private void _init()
		{
			X = new Sybase.PowerBuilder.PBInt(14);
			Y = new Sybase.PowerBuilder.PBInt(2580);
			Width = new Sybase.PowerBuilder.PBInt(690);
			Height = new Sybase.PowerBuilder.PBInt(64);
			TextSize = new Sybase.PowerBuilder.PBInt(-10);
			Weight = new Sybase.PowerBuilder.PBInt(400);
			FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue((Sybase.PowerBuilder.PBFontCharSet)204);
			FontPitch = new Sybase.PowerBuilder.PBFontPitchValue((Sybase.PowerBuilder.PBFontPitch)2);
			FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue((Sybase.PowerBuilder.PBFontFamily)2);
			FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			TextColor = new Sybase.PowerBuilder.PBLong(33554432);
			BackColor = new Sybase.PowerBuilder.PBLong(67108864);
			FocusRectangle = new Sybase.PowerBuilder.PBBoolean(false);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__st_rows()
		{
			_init();
		}
	}
	
	[PBFieldInfoCollection(new object[] { "X", 2336, typeof(PBInt), "Y", 2576, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 108, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Close", typeof(PBString), "OriginalSize", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong) })]
	public partial class c__pb_close : Sybase.PowerBuilder.Win.PBPictureButton
	{
		// Copies the current is_mode into st_mess and closes the window, returning a PBClone of
		// st_mess to the opener.
		[PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)8)]
		[PBEventAttribute("clicked")]
		public override Sybase.PowerBuilder.PBLong clicked()
		{
			((c__w_import_barcodes)(object)Parent).st_mess.mode = ((c__w_import_barcodes)(object)Parent).is_mode;
			
			Sybase.PowerBuilder.Win.PBSystemFunctions.CloseWithReturn((Sybase.PowerBuilder.Win.PBWindow)(c__w_import_barcodes)(object)Parent, (PBPowerObject)(c__st_param)(object)PBSystemFunctions.PBClone((PBPowerObject)((c__w_import_barcodes)(object)Parent).st_mess));

			return new Sybase.PowerBuilder.PBLong(0);
		}

		public c__pb_close()
		{
			_init();
		}
	}
	
	[PBFieldInfoCollection(new object[] { "X", 1911, typeof(PBInt), "Y", 2576, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 108, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Import", typeof(PBString), "Default", true, typeof(PBBoolean), "OriginalSize", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong) })]
	public partial class c__pb_ok : Sybase.PowerBuilder.Win.PBPictureButton
	{
		// Starts uf_import; after a failed save the window stays open with its grid unfiltered, so
		// the user can correct rows and press it again.
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)8)]
		public override Sybase.PowerBuilder.PBLong clicked()
		{
			((c__w_import_barcodes)(object)Parent).uf_import();
			return new Sybase.PowerBuilder.PBLong(0);
		}

		public c__pb_ok()
		{
			_init();
		}
	}
	
	[PBFieldInfoCollection(new object[] { "X", 2619, typeof(PBInt), "Y", 12, typeof(PBInt), "Width", 110, typeof(PBInt), "Height", 88, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "...", typeof(PBString), "OriginalSize", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong) })]
	public partial class c__pb_filename : Sybase.PowerBuilder.Win.PBPictureButton
	{
		// Opens the file dialog through uf_getfilename, which reloads the grid when a file is
		// chosen.
		[PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)8)]
		[PBEventAttribute("clicked")]
		public override Sybase.PowerBuilder.PBLong clicked()
		{
			((c__w_import_barcodes)(object)Parent).uf_getfilename();
			return new Sybase.PowerBuilder.PBLong(0);
		}

		public c__pb_filename()
		{
			_init();
		}
	}
	
	// Display-only box showing is_filename; ue_open and uf_getfilename set its text.
	public class c__sle_filename : Sybase.PowerBuilder.Win.PBSingleLineEdit
	{
		private void _init()
		{
			X = new Sybase.PowerBuilder.PBInt(293);
			Y = new Sybase.PowerBuilder.PBInt(16);
			Width = new Sybase.PowerBuilder.PBInt(2318);
			Height = new Sybase.PowerBuilder.PBInt(80);
			TabOrder = new Sybase.PowerBuilder.PBInt(10);
			TextSize = new Sybase.PowerBuilder.PBInt(-10);
			Weight = new Sybase.PowerBuilder.PBInt(400);
			FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue((Sybase.PowerBuilder.PBFontCharSet)204);
			FontPitch = new Sybase.PowerBuilder.PBFontPitchValue((Sybase.PowerBuilder.PBFontPitch)2);
			FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue((Sybase.PowerBuilder.PBFontFamily)2);
			FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			TextColor = new Sybase.PowerBuilder.PBLong(33554432);
			DisplayOnly = new Sybase.PowerBuilder.PBBoolean(true);
			BorderStyle = new Sybase.PowerBuilder.PBBorderStyleValue((Sybase.PowerBuilder.PBBorderStyle)5);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__sle_filename()
		{
			_init();
		}
	}
	
	public class c__st_filename : Sybase.PowerBuilder.Win.PBStaticText
	{
		private void _init()
		{
			Y = new Sybase.PowerBuilder.PBInt(20);
			Width = new Sybase.PowerBuilder.PBInt(274);
			Height = new Sybase.PowerBuilder.PBInt(64);
			TextSize = new Sybase.PowerBuilder.PBInt(-10);
			Weight = new Sybase.PowerBuilder.PBInt(400);
			FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue((Sybase.PowerBuilder.PBFontCharSet)204);
			FontPitch = new Sybase.PowerBuilder.PBFontPitchValue((Sybase.PowerBuilder.PBFontPitch)2);
			FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue((Sybase.PowerBuilder.PBFontFamily)2);
			FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			TextColor = new Sybase.PowerBuilder.PBLong(33554432);
			BackColor = new Sybase.PowerBuilder.PBLong(67108864);
			Text = new Sybase.PowerBuilder.PBString("Filename");
			Alignment = new Sybase.PowerBuilder.PBAlignmentValue((Sybase.PowerBuilder.PBAlignment)2);
			FocusRectangle = new Sybase.PowerBuilder.PBBoolean(false);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__st_filename()
		{
			_init();
		}
	}
	
	public class c__dw_barcodes : Sybase.PowerBuilder.Win.PBDataWindow
	{
		/// <summary>
		/// Blocks clicks on the is_select column of a data row when the row is unmatched (type not
		/// 0), its barcode makes gf_empty return true, or a check has highlighted it; returning 1
		/// instead of 0 is how this handler stops those clicks. Clicks on other columns, on row 0
		/// and on allowed rows return 0, so only matched, non-empty, unhighlighted rows can be
		/// ticked by hand.
		/// </summary>
		[PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)197)]
		[PBEventAttribute("clicked")]
		public override Sybase.PowerBuilder.PBLong clicked(Sybase.PowerBuilder.PBInt xpos, Sybase.PowerBuilder.PBInt ypos, Sybase.PowerBuilder.PBLong row, Sybase.PowerBuilder.PBDWObject dwo)
		{
			if ((bool)((Sybase.PowerBuilder.PBString)(((PBExtObject)dwo)[new Sybase.PowerBuilder.PBString("name"), PBBoolean.True]) == new Sybase.PowerBuilder.PBString("is_select")) && (bool)(row > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				if ((bool)((Sybase.PowerBuilder.PBInt)(((PBExtObject)base.Object)[new Sybase.PowerBuilder.PBString("type"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { row }), PBBoolean.True]) != new Sybase.PowerBuilder.PBInt(0) | c__gf_empty.gf_empty((Sybase.PowerBuilder.PBString)(((PBExtObject)base.Object)[new Sybase.PowerBuilder.PBString("barcode_xls"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { row }), PBBoolean.True])) | (Sybase.PowerBuilder.PBInt)(((PBExtObject)base.Object)[new Sybase.PowerBuilder.PBString("highlight"), new Sybase.PowerBuilder.PBUInt((ushort)1), new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { row }), PBBoolean.True]) == new Sybase.PowerBuilder.PBInt(1)))
				{
						return new Sybase.PowerBuilder.PBLong(1);
				}
			}

			return new Sybase.PowerBuilder.PBLong(0);
		}

		/// <summary>
		/// Pushes a pending edit into the buffer when the grid loses focus, which also raises
		/// itemchanged for a changed barcode before the user's next action takes effect.
		/// </summary>
		[PBEventAttribute("losefocus")]
		[PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)196)]
		public override Sybase.PowerBuilder.PBLong losefocus()
		{
			base.AcceptText();
			return new Sybase.PowerBuilder.PBLong(0);
		}

		/// <summary>
		/// The flag is cleared first so the summary message of the following uniqueness pass
		/// reflects only the current barcodes. Edits to other columns, and barcode edits on
		/// unmatched rows, pass through with no checks; returning 0 accepts the new value.
		/// </summary>
		[PBEventAttribute("itemchanged")]
		[PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)192)]
		public override Sybase.PowerBuilder.PBLong itemchanged(Sybase.PowerBuilder.PBLong row, Sybase.PowerBuilder.PBDWObject dwo, Sybase.PowerBuilder.PBString data)
		{
			((c__w_import_barcodes)(object)Parent).ib_notuniquebarcode = new Sybase.PowerBuilder.PBBoolean(false);
			
			// Only barcode edits on matched rows are checked again. SetItem runs first so that
			// the new value is in the buffer before the full uniqueness pass reads it.
			if ((bool)((Sybase.PowerBuilder.PBString)(((PBExtObject)dwo)[new Sybase.PowerBuilder.PBString("name"), PBBoolean.True]) == new Sybase.PowerBuilder.PBString("barcode_xls")) && (bool)(GetItemNumber(row, new Sybase.PowerBuilder.PBString("type")) == (Sybase.PowerBuilder.PBDouble)new Sybase.PowerBuilder.PBInt(0)))
			{
				SetItem(row, new Sybase.PowerBuilder.PBString("barcode_xls"), (Sybase.PowerBuilder.PBAny)data);
				// A value for which gf_empty returns true only unticks the row; highlight is left
				// as it was and both full checks are skipped.
				if ((bool)!c__gf_empty.gf_empty(data))
				{
					((c__w_import_barcodes)(object)Parent).uf_checkuniquebarcodes();
					((c__w_import_barcodes)(object)Parent).uf_checkemptybarcodes();
				}
				else
				{
					((c__w_import_barcodes)(object)Parent).dw_barcodes.SetItem(row, new Sybase.PowerBuilder.PBString("is_select"), (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(0));
				}
			}

			return new Sybase.PowerBuilder.PBLong(0);
		}

		private void _init()
		{
			X = new Sybase.PowerBuilder.PBInt(5);
			Y = new Sybase.PowerBuilder.PBInt(112);
			Width = new Sybase.PowerBuilder.PBInt(2738);
			Height = new Sybase.PowerBuilder.PBInt(2444);
			TabOrder = new Sybase.PowerBuilder.PBInt(10);
			Title = new Sybase.PowerBuilder.PBString("none");
			// The grid's columns include the names the loaders, checks and uf_import read and
			// write, such as nn, type, is_select, highlight and barcode_xls.
			DataObject = new Sybase.PowerBuilder.PBString("d_barcodes_xls");
			HScrollBar = new Sybase.PowerBuilder.PBBoolean(true);
			VScrollBar = new Sybase.PowerBuilder.PBBoolean(true);
			LiveScroll = new Sybase.PowerBuilder.PBBoolean(true);
			BorderStyle = new Sybase.PowerBuilder.PBBorderStyleValue((Sybase.PowerBuilder.PBBorderStyle)5);
			// Connects the three overrides above to the grid control's events.
			ClickedEvent += new PBM_EventHandler_dwn_iildw(clicked);
			LoseFocusEvent += new PBM_EventHandler(losefocus);
			ItemChangedEvent += new PBM_EventHandler_dwn_ldws(itemchanged);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__dw_barcodes()
		{
			_init();
		}
	}
			
	public c__w_import_barcodes()
	{
		_init();
	}
}
