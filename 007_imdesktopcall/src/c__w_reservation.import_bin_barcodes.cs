/*
 * Imports two reference datasets from XML files in the folder held in is_path_for_import into the
 * database, through DataStores bound to the application's sqlca transaction. The bin barcode
 * import first checks a list box of .csv files in that folder. If a file is listed and the import
 * window it opens returns a parameter, it sets ib_onlyclosed from the returned mode and returns
 * without reading any XML. Otherwise both methods retrieve reference lists and import the XML into
 * a scratch DataStore. Each imported row is checked against those lists with Find, matches are
 * written into a retrieved target DataStore, and that DataStore is saved with Update while the
 * shared progress control is stepped.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;
using PBCoreFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__w_reservation : c__uo_window
{

	/// <summary>
	/// Returns true when the .csv import window hands back a parameter, or when the XML barcode
	/// rows are merged and Update succeeds. Returns false on a missing file, an empty bin list, a
	/// failed import or a failed Update.
	/// </summary>
	[PBFunction("uf_import_bin_barcodes", new string[] {}, (PBModifier)0, (PBFunctionType)4)]
	public virtual PBBoolean uf_import_bin_barcodes()
	{
		PBString ls_find = PBString.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_new_row = PBLong.DefaultValue;
		PBLong ll_bin_count = PBLong.DefaultValue;
		PBLong ll_barcode_count = PBLong.DefaultValue;
		PBLong ll_import_count = PBLong.DefaultValue;
		PBLong ll_result = PBLong.DefaultValue;
		c__uo_datastore lds_import = null;
		c__uo_datastore lds_bins = null;
		PBString ls_current_dir = PBString.DefaultValue;
		c__st_param lst_param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
		c__uo_datastore lds_barcodes = null;
		PBString ls_listid = PBString.DefaultValue;
		PBString ls_parentsite = PBString.DefaultValue;
		PBString ls_barcode = PBString.DefaultValue;
		// The working directory is switched only so DirList reads is_path_for_import. It is
		// restored straight after, before any other code relies on it.
		ls_current_dir = PBSystemFunctions.GetCurrentDirectory();
		PBSystemFunctions.ChangeDirectory(is_path_for_import);
		// DirList runs only while the list box is empty, so entries already loaded are reused
		// rather than listed again.
		if (this.lb_filename.TotalItems() <= new PBInt(0))
		{
			this.lb_filename.DirList(new PBString("*.csv"), new PBInt(39));
		}
		PBSystemFunctions.ChangeDirectory(ls_current_dir);
		if (this.lb_filename.TotalItems() > new PBInt(0))
		{
			// Only the first listed entry is used, passed as a full path built from the import
			// folder.
			PBSystemFunctions.OpenWithParm<c__w_import_bin_barcodes>(ref c__imdesktop.GetCurrentApplication().w_import_bin_barcodes, is_path_for_import + new PBString("\\") + this.lb_filename.Text(new PBInt(1)));
			if (PBCoreFunctions.IsValid(c__imdesktop.GetCurrentApplication().message.PowerObjectParm))
			{
				// The clone gives lst_param its own copy of the returned parameter. A mode of
				// "import" clears ib_onlyclosed, and any other mode sets it.
				lst_param = (c__st_param)PBCoreFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
				if (lst_param.mode == new PBString("import"))
				{
					this.ib_onlyclosed = new PBBoolean(false);
				}
				else
				{
					this.ib_onlyclosed = new PBBoolean(true);
				}
				// This path returns before any DataStore is created, so the XML barcode import is
				// skipped entirely.
				return new PBBoolean(true);
			}
		}
		// lds_barcodes holds the rows already in the database and is the only DataStore saved.
		// lds_import uses the same data object, so imported columns line up with it.
		lds_barcodes = (c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore));
		lds_barcodes.DataObject = new PBString("d_bin_barcode_reservation");
		lds_barcodes.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		ll_result = lds_barcodes.Retrieve();
		lds_bins = (c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore));
		lds_bins.DataObject = new PBString("d_bin_listid");
		lds_bins.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		ll_bin_count = lds_bins.Retrieve();
		// At least one bin must exist, because every imported row is matched against lds_bins by
		// listid.
		if (ll_bin_count < new PBInt(1))
		{
			PBSystemFunctions.MessageBox(new PBString("Could not import"), new PBString("No one bin was found! \r\nPlease, open QuickBooks and make a first sync!"), new PBIconValue(PBIcon.Exclamation));
			return new PBBoolean(false);
		}
		lds_import = (c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore));
		lds_import.DataObject = new PBString("d_bin_barcode_reservation");
		lds_import.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		this.uo_progressctrl.st_status.Text = new PBString("Importing ") + is_bin_barcodes;
		if (!PBSystemFunctions.FileExists(is_path_for_import + new PBString("\\") + c__imdesktop.GetCurrentApplication().gs_binbarcodexml))
		{
			PBSystemFunctions.MessageBox(new PBString("Import error"), new PBString("The ") + c__imdesktop.GetCurrentApplication().gs_binbarcodexml + new PBString(" or .xls information cannot be imported. File is not found."), new PBIconValue(PBIcon.Exclamation));
			return new PBBoolean(false);
		}
		try
		{
			ll_result = lds_import.ImportFile(new PBSaveAsTypeValue(PBSaveAsType.XML), is_path_for_import + new PBString("\\") + c__imdesktop.GetCurrentApplication().gs_binbarcodexml, new PBAny[0]);
			// Every result of -1 or above is treated as a usable import. Lower codes fall through
			// to the error messages after this block.
			if (ll_result >= new PBInt(-1))
			{
				ll_import_count = lds_import.RowCount();
				ll_barcode_count = lds_barcodes.RowCount();
				// For example, 10 imported rows give a range of 0 to 11.
				this.uo_progressctrl.hpb_progress.SetRange(new PBInt(0), (PBInt)(ll_import_count + new PBInt(1)));
				this.uo_progressctrl.hpb_progress.OffsetPos(new PBInt(0));
				for (ll_row = new PBInt(1); ll_row <= ll_import_count; ll_row += new PBInt(1))
				{
					ls_barcode = lds_import.GetItemString(ll_row, new PBString("bin_barcode"));
					// Rows with a null barcode are skipped and do not step the progress bar.
					if (!PBCoreFunctions.IsNull(new PBAny(ls_barcode)))
					{
						this.uo_progressctrl.hpb_progress.StepIt();
						ls_listid = lds_import.GetItemString(ll_row, new PBString("bin_listid"));
						ls_find = new PBString(" listid = '") + ls_listid + new PBString("' ");
						// Find returns 0 when no bin matches and a negative value on error. Both
						// cases skip the row.
						ll_result = lds_bins.Find(ls_find, new PBInt(1), ll_bin_count);
						if (!(ll_result < new PBInt(1)))
						{
							ls_parentsite = lds_import.GetItemString(ll_row, new PBString("bin_parentsite"));
							ls_find = new PBString(" bin_listid = '") + ls_listid + new PBString("'") + new PBString(" and bin_parentsite = '") + ls_parentsite + new PBString("'");
							// The search range uses the count taken before the loop. Rows appended
							// by InsertRow below lie beyond it, so later import rows are matched
							// only against rows that were retrieved.
							ll_result = lds_barcodes.Find(ls_find, new PBInt(1), ll_barcode_count);
							if (ll_result > new PBInt(0))
							{
								// Only a changed barcode is written, so matching rows stay
								// unmodified and Update sends nothing for them.
								if (!(lds_barcodes.GetItemString(ll_result, new PBString("bin_barcode")) == ls_barcode))
								{
									lds_barcodes.SetItem(ll_result, new PBString("bin_listid"), ls_listid);
									lds_barcodes.SetItem(ll_result, new PBString("bin_parentsite"), ls_parentsite);
									lds_barcodes.SetItem(ll_result, new PBString("bin_barcode"), ls_barcode);
								}
							}
							else
							{
								// InsertRow(0) appends a new row at the end, which Update saves as
								// an insert.
								ll_new_row = lds_barcodes.InsertRow(new PBInt(0));
								lds_barcodes.SetItem(ll_new_row, new PBString("bin_listid"), ls_listid);
								lds_barcodes.SetItem(ll_new_row, new PBString("bin_parentsite"), ls_parentsite);
								lds_barcodes.SetItem(ll_new_row, new PBString("bin_barcode"), ls_barcode);
							}
						}
					}
				}
				// Update is called with reset flag false, so row statuses are kept after saving.
				// The method returns true here only when Update succeeds.
				ll_result = (PBLong)lds_barcodes.Update(new PBBoolean(true), new PBBoolean(false));
				return ll_result > new PBInt(0);
			}
			// These ImportFile results are reported as a corrupted file (-1, a list exported with no
			// rows, is imported above as nothing). Any other negative result gets the generic message.
			if (ll_result == new PBInt(-2) | ll_result == new PBInt(-5) | ll_result == new PBInt(-11))
			{
				PBSystemFunctions.MessageBox(new PBString("Import error"), new PBString("The ") + c__imdesktop.GetCurrentApplication().gs_binbarcodexml + new PBString(" information cannot be imported. File is corrupted."), new PBIconValue(PBIcon.Exclamation));
				return new PBBoolean(false);
			}
			// Any negative result other than the codes handled above is shown with its number.
			PBSystemFunctions.MessageBox(new PBString("Could not import"), new PBString("Failed to import bin barcodes data, an internal error occured. \r\nErrorCode: ") + PBCoreFunctions.String(ll_result), new PBIconValue(PBIcon.Exclamation));
			return new PBBoolean(false);
		}
		catch (DivideByZeroException)
		{
			// Each .NET exception caught here is reported as the matching PowerBuilder runtime
			// error. The finally block destroys the three DataStores on every exit from the try
			// block.
			PBRuntimeError.Throw(RuntimeErrorCode.DivisionByZero);
			throw new Exception();
		}
		catch (NullReferenceException)
		{
			PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
			throw new Exception();
		}
		catch (IndexOutOfRangeException)
		{
			PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
			throw new Exception();
		}
		finally
		{
			((IPBSession)PBSession.CurrentSession).DestroyObject(lds_barcodes);
			((IPBSession)PBSession.CurrentSession).DestroyObject(lds_import);
			((IPBSession)PBSession.CurrentSession).DestroyObject(lds_bins);
		}
	}

	/// <summary>
	/// Returns true only when Update of lds_qoh succeeds. A missing file, no sites, no items or a
	/// failed import returns false after a message.
	/// </summary>
	[PBFunction("uf_import_desired_qoh", new string[] {}, (PBModifier)0, (PBFunctionType)4)]
	public virtual PBBoolean uf_import_desired_qoh()
	{
		PBLong ll_qoh_count = PBLong.DefaultValue;
		PBLong ll_site_count = PBLong.DefaultValue;
		PBLong ll_import_count = PBLong.DefaultValue;
		PBLong ll_item_count = PBLong.DefaultValue;
		c__uo_datastore lds_sites = null;
		c__uo_datastore lds_qoh = null;
		c__uo_datastore lds_items = null;
		c__uo_datastore lds_import = null;
		PBLong ll_result = PBLong.DefaultValue;
		PBString ls_item = PBString.DefaultValue;
		PBString ls_location_name = PBString.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBInt li_location = PBInt.DefaultValue;
		// The file is checked before any DataStore is created, so this early return has nothing to
		// destroy.
		if (!PBSystemFunctions.FileExists(is_path_for_import + new PBString("\\") + c__imdesktop.GetCurrentApplication().gs_qoh_desiredqoh_xml))
		{
			PBSystemFunctions.MessageBox(new PBString("Could not import"), new PBString("File ") + c__imdesktop.GetCurrentApplication().gs_qoh_desiredqoh_xml + new PBString(" was not found!"), new PBIconValue(PBIcon.Exclamation));
			return new PBBoolean(false);
		}
		lds_sites = (c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore));
		lds_sites.DataObject = new PBString("d_location_reservation");
		lds_sites.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		// Sites and items must both be present, since every imported row must match one of each.
		if (lds_sites.Retrieve() < new PBInt(1))
		{
			PBSystemFunctions.MessageBox(new PBString("Could not import"), new PBString("No one site was found! \r\nPlease, create sites or import site list from the file!"), new PBIconValue(PBIcon.Exclamation));
			return new PBBoolean(false);
		}
		ll_site_count = lds_sites.RowCount();
		lds_items = (c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore));
		lds_items.DataObject = new PBString("d_inventory_details_list");
		lds_items.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		if (lds_items.Retrieve() < new PBInt(1))
		{
			PBSystemFunctions.MessageBox(new PBString("Could not import"), new PBString("No one item was found! \r\nPlease, open QuickBooks and make a first sync!"), new PBIconValue(PBIcon.Exclamation));
			return new PBBoolean(false);
		}
		ll_item_count = lds_items.RowCount();
		lds_qoh = (c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore));
		lds_qoh.DataObject = new PBString("d_qoh_reservation_desiredqoh");
		lds_qoh.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		// The Retrieve result is not checked. With no rows, every Find below misses and nothing is
		// updated.
		lds_qoh.Retrieve();
		ll_qoh_count = lds_qoh.RowCount();
		lds_import = (c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore));
		// lds_import shares lds_qoh's data object, so the imported XML columns match the target's
		// columns.
		lds_import.DataObject = new PBString("d_qoh_reservation_desiredqoh");
		lds_import.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		this.uo_progressctrl.st_status.Text = new PBString("Importing ") + is_desired_qoh;
		try
		{
			ll_result = lds_import.ImportFile(new PBSaveAsTypeValue(PBSaveAsType.XML), is_path_for_import + new PBString("\\") + c__imdesktop.GetCurrentApplication().gs_qoh_desiredqoh_xml, new PBAny[0]);
			if (ll_result >= new PBInt(-1))
			{
				ll_import_count = lds_import.RowCount();
				this.uo_progressctrl.hpb_progress.SetRange(new PBInt(0), (PBInt)(ll_import_count + new PBInt(1)));
				this.uo_progressctrl.hpb_progress.OffsetPos(new PBInt(0));
				for (ll_row = new PBInt(1); ll_row <= ll_import_count; ll_row += new PBInt(1))
				{
					// Here the bar steps for every imported row, including rows that are skipped.
					this.uo_progressctrl.hpb_progress.StepIt();
					ls_item = lds_import.GetItemString(ll_row, new PBString("inventoryitem"));
					// The location number is converted to PBInt before it is used in the Find
					// expressions.
					li_location = (PBInt)lds_import.GetItemNumber(ll_row, new PBString("locationid"));
					ls_location_name = lds_import.GetItemString(ll_row, new PBString("location_name"));
					// A row with a null item or location shows a message and is skipped. Other
					// rows continue.
					if (PBCoreFunctions.IsNull(new PBAny(ls_item)) | PBCoreFunctions.IsNull(new PBAny(li_location)))
					{
						PBSystemFunctions.MessageBox(new PBString(""), new PBString("isnull(ls_item) or isnull(li_location)"));
					}
					else if (!(lds_sites.Find(new PBString("locationid = ") + PBCoreFunctions.String(li_location) + new PBString(" and name = '") + ls_location_name + new PBString("'"), new PBInt(1), ll_site_count) < new PBInt(1)) && !(lds_items.Find(new PBString("listid = '") + ls_item + new PBString("'"), new PBInt(1), ll_item_count) < new PBInt(1)))
					{
						// This runs only when a site matches both locationid and name and the
						// item's listid exists.
						ll_result = lds_qoh.Find(new PBString("locationid = ") + PBCoreFunctions.String(li_location) + new PBString(" and inventoryitem = '") + ls_item + new PBString("'"), new PBInt(1), ll_qoh_count);
						// Only existing location and item pairs get a new desiredqoh. Pairs
						// missing from lds_qoh are not inserted.
						if (ll_result > new PBInt(0))
						{
							lds_qoh.SetItem(ll_result, new PBString("desiredqoh"), lds_import.GetItemDecimal(ll_row, new PBString("desiredqoh")));
						}
					}
				}
				ll_result = (PBLong)lds_qoh.Update(new PBBoolean(true), new PBBoolean(false));
				// Success here depends on Update, as in the barcode import.
				return ll_result > new PBInt(0);
			}
			// Any import result below -1 ends here with its code shown.
			PBSystemFunctions.MessageBox(new PBString("Could not import"), new PBString("Failed to import Quantity on Hand data, an internal error occured. \r\nErrorCode: ") + PBCoreFunctions.String(ll_result), new PBIconValue(PBIcon.Exclamation));
			return new PBBoolean(false);
		}
		catch (DivideByZeroException)
		{
			// As in the barcode import, exceptions become PowerBuilder runtime errors. The finally
			// block destroys the four DataStores.
			PBRuntimeError.Throw(RuntimeErrorCode.DivisionByZero);
			throw new Exception();
		}
		catch (NullReferenceException)
		{
			PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
			throw new Exception();
		}
		catch (IndexOutOfRangeException)
		{
			PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
			throw new Exception();
		}
		finally
		{
			((IPBSession)PBSession.CurrentSession).DestroyObject(lds_qoh);
			((IPBSession)PBSession.CurrentSession).DestroyObject(lds_import);
			((IPBSession)PBSession.CurrentSession).DestroyObject(lds_sites);
			((IPBSession)PBSession.CurrentSession).DestroyObject(lds_items);
		}
	}
}
