/*
 * Merges barcode assignments from an import file into the reservation table held in a datastore,
 * or hands a spreadsheet off to a separate import window. A .xls or .csv file in
 * is_path_for_import short-circuits everything. The window opened with that file's path does the
 * work, and only ib_onlyclosed is set from the parameter it returns. Otherwise the gs_barcodexml
 * file is loaded into a scratch datastore. Each of its rows is checked against the inventory list
 * and the unit-of-measure sets in the database, and matching rows update or extend the reservation
 * datastore, which is then saved through sqlca.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__w_reservation : c__uo_window {
	/// <summary>
	/// Returns true when the spreadsheet window took the import, including when it hands back no
	/// parameter, or when the merge saved. Returns false on an empty inventory list, a missing or
	/// unreadable file, or a failed save.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_import_barcodes", new string[]{}, (Sybase.PowerBuilder.PBModifier)1, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual Sybase.PowerBuilder.PBBoolean uf_import_barcodes() {
		Sybase.PowerBuilder.PBString ls_curdir = PBString.DefaultValue;
		// This instance is replaced by a clone of the window's returned parameter whenever one
		// comes back.
		c__st_param lst_param = (c__st_param)(object)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
		c__uo_datastore lds_reservation = (c__uo_datastore)null;
		c__uo_datastore lds_inventory = (c__uo_datastore)null;
		Sybase.PowerBuilder.PBLong ll_inventory_count = PBLong.DefaultValue;
		c__uo_datastore lds_import = (c__uo_datastore)null;
		Sybase.PowerBuilder.PBLong ll_rc = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_reservation_count = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_import_count = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBInt li_count = PBInt.DefaultValue;
		Sybase.PowerBuilder.PBString ls_find = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_uom = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_item = PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_newrow = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_row = PBLong.DefaultValue;
		// The working directory is switched so DirList lists files from the import folder, then
		// put back before anything else runs.
		ls_curdir = Sybase.PowerBuilder.Win.PBSystemFunctions.GetCurrentDirectory();
		Sybase.PowerBuilder.Win.PBSystemFunctions.ChangeDirectory(is_path_for_import);
		// Spreadsheets take priority, and .csv files are listed only when no .xls file is present.
		lb_filename.DirList(new PBString("*.xls"), new PBInt(39));
		if ((bool)((PBLong)lb_filename.TotalItems() <= (PBLong)new PBInt(0))) {
			lb_filename.DirList(new PBString("*.csv"), new PBInt(39));
		}

		Sybase.PowerBuilder.Win.PBSystemFunctions.ChangeDirectory(ls_curdir);
		if ((bool)((PBLong)lb_filename.TotalItems() > (PBLong)new PBInt(0))) {
			// Only the first listed file is passed on, as a full path built from the import folder
			// and the item text.
			Sybase.PowerBuilder.Win.PBSystemFunctions.OpenWithParm<c__w_import_barcodes>(ref c__imdesktop.GetCurrentApplication().w_import_barcodes, is_path_for_import + new PBString("\\") + lb_filename.Text(new PBInt(1)));
			// When the window closes without a valid object in message.PowerObjectParm, the method
			// still returns true and leaves ib_onlyclosed unchanged.
			if ((bool)!PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().message.PowerObjectParm)) {
				return new PBBoolean(true);
			}

			// The parameter is cloned into lst_param. Mode "import" clears ib_onlyclosed, and any
			// other mode sets it.
			lst_param = (c__st_param)(object)(PBPowerObject)(object)PBSystemFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
			if ((bool)(lst_param.mode == new PBString("import"))) {
				ib_onlyclosed = new PBBoolean(false);
			} else {
				ib_onlyclosed = new PBBoolean(true);
			}

			return new PBBoolean(true);
		}

		// The reservation rows are retrieved once and serve both as the lookup target and as the
		// set saved at the end.
		lds_reservation = (c__uo_datastore)base.CreateInstance(typeof(c__uo_datastore));
		((Sybase.PowerBuilder.PBDataStore)lds_reservation).DataObject = new PBString("d_barcode_reservation");
		((Sybase.PowerBuilder.PBDataStore)lds_reservation).SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		((Sybase.PowerBuilder.PBDataStore)lds_reservation).Retrieve();
		lds_inventory = (c__uo_datastore)base.CreateInstance(typeof(c__uo_datastore));
		((Sybase.PowerBuilder.PBDataStore)lds_inventory).DataObject = new PBString("d_inventory_details_list");
		((Sybase.PowerBuilder.PBDataStore)lds_inventory).SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		((Sybase.PowerBuilder.PBDataStore)lds_inventory).Retrieve();
		// Without inventory rows no imported item could pass the listid check, so the import stops
		// with a prompt to sync first.
		ll_inventory_count = ((Sybase.PowerBuilder.PBDataStore)lds_inventory).RowCount();
		if ((bool)(ll_inventory_count < (PBLong)new PBInt(1))) {
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Could not import"), new PBString("No one item was found! \r\nPlease, open QuickBooks and make a first sync!"), new PBIconValue((PBIcon)2));
			return new PBBoolean(false);
		}

		// lds_import shares the reservation layout but is never retrieved, so it holds only the
		// rows ImportFile loads.
		lds_import = (c__uo_datastore)base.CreateInstance(typeof(c__uo_datastore));
		((Sybase.PowerBuilder.PBDataStore)lds_import).DataObject = new PBString("d_barcode_reservation");
		((Sybase.PowerBuilder.PBDataStore)lds_import).SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		uo_progressctrl.st_status.Text = new PBString("Importing ") + is_barcodes;
		// This path needs gs_barcodexml. The message also names the spreadsheet types because none
		// of them were found either.
		if ((bool)!Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(is_path_for_import + new PBString("\\") + c__imdesktop.GetCurrentApplication().gs_barcodexml)) {
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Import error"), new PBString("The ") + c__imdesktop.GetCurrentApplication().gs_barcodexml + new PBString(", .xls or .csv information cannot be imported. File is not found."), new PBIconValue((PBIcon)2));
			return new PBBoolean(false);
		}

		try {
			// Save-as type 15 is passed as the import format, and the result code decides which
			// branch below runs.
			ll_rc = ((Sybase.PowerBuilder.PBDataStore)lds_import).ImportFile(new PBSaveAsTypeValue((PBSaveAsType)15), is_path_for_import + new PBString("\\") + c__imdesktop.GetCurrentApplication().gs_barcodexml, new PBAny[0]);
			// -1 is a list exported with no rows: nothing to merge.
			if ((bool)(ll_rc >= (PBLong)new PBInt(-1))) {
				ll_import_count = ((Sybase.PowerBuilder.PBDataStore)lds_import).RowCount();
				// The reservation count is taken before any insert, so each reservation Find
				// searches only the retrieved rows. Rows appended earlier in this loop lie past
				// that range and are not matched.
				ll_reservation_count = ((Sybase.PowerBuilder.PBDataStore)lds_reservation).RowCount();
				// The range is one larger than the import count, and StepIt fires only for rows
				// with an item. For example, 10 imported rows with 2 blank items advance the bar 8
				// of 11 steps.
				uo_progressctrl.hpb_progress.SetRange(new PBInt(0), (PBInt)(ll_import_count + (PBLong)new PBInt(1)));
				uo_progressctrl.hpb_progress.OffsetPos(new PBInt(0));
				for (ll_row = (PBLong)new PBInt(1); (bool)(ll_row <= ll_import_count); ll_row += (PBLong)1) {
					// Rows whose inventoryitem is null are skipped entirely, without a progress
					// step.
					if (!(bool)PBSystemFunctions.IsNull(((PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_import).Object)[new PBString("inventoryitem"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True])) {
						uo_progressctrl.hpb_progress.StepIt();
						// ls_find matches a reservation by both item and unit of measure, each
						// wrapped in single quotes.
						ls_find = (PBString)((PBAny)new PBString("inventoryitem = '") + ((PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_import).Object)[new PBString("inventoryitem"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True] + (PBAny)new PBString("'") + (PBAny)new PBString(" and unitofmeasure = '") + ((PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_import).Object)[new PBString("unitofmeasure"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True] + (PBAny)new PBString("'"));
						// The imported inventoryitem must exist as a listid in the inventory list.
						// Rows naming an unknown item are dropped without a message.
						if (!(bool)(((Sybase.PowerBuilder.PBDataStore)lds_inventory).Find((PBString)((PBAny)new PBString("listid = '") + ((PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_import).Object)[new PBString("inventoryitem"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True] + (PBAny)new PBString("'")), (PBLong)new PBInt(1), ll_inventory_count) < (PBLong)new PBInt(1))) {
							ll_rc = ((Sybase.PowerBuilder.PBDataStore)lds_reservation).Find(ls_find, (PBLong)new PBInt(1), ll_reservation_count);
							if ((bool)(ll_rc > (PBLong)new PBInt(0))) {
								// A positive Find result is the matching reservation row. Item and
								// unit of measure already match the find expression, so in effect
								// only the barcode changes.
								if (!(bool)(((Sybase.PowerBuilder.PBDataStore)lds_reservation).GetItemString(ll_rc, new PBString("barcode")) == ((Sybase.PowerBuilder.PBDataStore)lds_import).GetItemString(ll_row, new PBString("barcode")))) {
									((PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_reservation).Object)[new PBString("inventoryitem"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rc })] = (PBAny)((Sybase.PowerBuilder.PBDataStore)lds_import).GetItemString(ll_row, new PBString("inventoryitem"));
									((PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_reservation).Object)[new PBString("unitofmeasure"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rc })] = (PBAny)((Sybase.PowerBuilder.PBDataStore)lds_import).GetItemString(ll_row, new PBString("unitofmeasure"));
									((PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_reservation).Object)[new PBString("barcode"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rc })] = (PBAny)((Sybase.PowerBuilder.PBDataStore)lds_import).GetItemString(ll_row, new PBString("barcode"));
								}
							} else {
								// With no reservation yet, the unit of measure must belong to the
								// item's unit-of-measure set in the database before a row is
								// added.
								ls_item = ((Sybase.PowerBuilder.PBDataStore)lds_import).GetItemString(ll_row, new PBString("inventoryitem"));
								ls_uom = ((Sybase.PowerBuilder.PBDataStore)lds_import).GetItemString(ll_row, new PBString("unitofmeasure"));
								Sybase.PowerBuilder.IPBValue[] lv_outputs = new Sybase.PowerBuilder.IPBValue[1];
								lv_outputs[0] = (Sybase.PowerBuilder.IPBValue)li_count;
								// The two host variables fill the gaps between the three statement
								// fragments, and the single count comes back through lv_outputs.
								Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[3] {
									"select count (*)    from UnitOfMeasureSetItem    where UnitOfMeasureSet in    (select UnitOfMeasureSet    from InventoryDetails    where ListID = ",
									")and    UnitOfMeasure = ",
									"    "
								}, new Sybase.PowerBuilder.IPBValue[2]
								{
									(Sybase.PowerBuilder.IPBValue)ls_item,
									(Sybase.PowerBuilder.IPBValue)ls_uom
								}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]
								{
									new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
								}), new Sybase.PowerBuilder.IPBValue[2]
								{
									(Sybase.PowerBuilder.IPBValue)ls_item,
									(Sybase.PowerBuilder.IPBValue)ls_uom
								}, lv_outputs, new PBDataType[1]
								{
									(PBDataType)7
								}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
								li_count = (PBInt)(object)lv_outputs[0];
								// A SQL error is only reported, and the loop carries on with
								// whatever li_count now holds.
								if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(-1))) {
									Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("SQL error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
								}

								if ((bool)((PBLong)li_count > (PBLong)new PBInt(0))) {
									// InsertRow(0) appends the new row after all existing rows.
									ll_newrow = ((Sybase.PowerBuilder.PBDataStore)lds_reservation).InsertRow((PBLong)new PBInt(0));
									((PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_reservation).Object)[new PBString("barcode"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_newrow })] = (PBAny)((Sybase.PowerBuilder.PBDataStore)lds_import).GetItemString(ll_row, new PBString("barcode"));
									((PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_reservation).Object)[new PBString("inventoryitem"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_newrow })] = (PBAny)((Sybase.PowerBuilder.PBDataStore)lds_import).GetItemString(ll_row, new PBString("inventoryitem"));
									((PBExtObject)((Sybase.PowerBuilder.PBDataStore)lds_reservation).Object)[new PBString("unitofmeasure"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_newrow })] = (PBAny)((Sybase.PowerBuilder.PBDataStore)lds_import).GetItemString(ll_row, new PBString("unitofmeasure"));
								}
							}
						}
					}
				}

				// The second argument leaves the row status flags unreset after the save. The
				// return code is kept in ll_rc, and a failed save returns false.
				ll_rc = (PBLong)((Sybase.PowerBuilder.PBDataStore)lds_reservation).Update(new PBBoolean(true), new PBBoolean(false));
				if ((bool)(ll_rc < (PBLong)new PBInt(1))) {
					return new PBBoolean(false);
				}
				return new PBBoolean(true);
			}

			// These ImportFile codes are reported as a corrupted file. Any other negative code
			// falls through to the generic error with the code shown.
			if ((bool)(ll_rc == (PBLong)new PBInt(-2)) || (bool)(ll_rc == (PBLong)new PBInt(-5)) || (bool)(ll_rc == (PBLong)new PBInt(-11))) {
				// These messages name gs_barcodexml as corrupted, based only on the ImportFile
				// result code.
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Import error"), new PBString("The ") + c__imdesktop.GetCurrentApplication().gs_barcodexml + new PBString(" information cannot be imported. File is corrupted."), new PBIconValue((PBIcon)2));
				return new PBBoolean(false);
			}

			// Any code below -1 other than -2, -5 or -11 ends here, with the raw value converted
			// by String and shown to the user.
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Could not import"), new PBString("Failed to import barcodes data, an internal error occured. \r\nErrorCode: ") + PBSystemFunctions.String((PBAny)ll_rc), new PBIconValue((PBIcon)2));
			return new PBBoolean(false);
		} catch (DivideByZeroException) {
			PBRuntimeError.Throw((RuntimeErrorCode)0);
			throw new Exception();
		} catch (NullReferenceException) {
			PBRuntimeError.Throw((RuntimeErrorCode)1);
			throw new Exception();
		} catch (IndexOutOfRangeException) {
			PBRuntimeError.Throw((RuntimeErrorCode)2);
			throw new Exception();
		} finally {
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject((object)lds_reservation);
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject((object)lds_import);
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject((object)lds_inventory);
		}
	}
}
