/*
 * Merges transfer numbering settings and transfer records, exported as XML files in the folder
 * held in is_path_for_import, into the database through datastores bound to the application's
 * sqlca transaction. Each method retrieves the current rows into one datastore and imports the
 * file into a second datastore of matching layout. It then walks the imported rows, finds the
 * matching retrieved row by key (prefix plus transaction name, listid, or lineid), and updates it
 * or appends a new row before saving with Update. Datastores live only inside the try block and
 * are destroyed in finally. Common .NET exceptions are turned into PowerBuilder runtime errors.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

public partial class c__w_reservation : c__uo_window
{

	[Sybase.PowerBuilder.PBFunctionAttribute("uf_import_trannumbering", new string[] {
	}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBBoolean uf_import_trannumbering()
	{
		Sybase.PowerBuilder.PBString lstr_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_imported_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_found = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_existing_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_new_row = Sybase.PowerBuilder.PBLong.DefaultValue;
	// lnvo_tran_num holds the database rows and receives the merge and save, while lnvo_tmp only
	// buffers the file contents; both use the same DataObject so the column names match.
	c__uo_datastore lnvo_tran_num = null;
	c__uo_datastore lnvo_tmp = null;
	try
	{
		lnvo_tran_num = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
		lnvo_tmp = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
		lnvo_tran_num.DataObject = "d_tran_num_reservation";
		lnvo_tran_num.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		// This count is overwritten by the import result below; the retrieved row count is read
		// again later through RowCount.
		ll_imported_rows = lnvo_tran_num.Retrieve();
		lnvo_tmp.DataObject = "d_tran_num_reservation";
		lnvo_tmp.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		ll_imported_rows = lnvo_tmp.ImportFile(new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.XML), is_path_for_import + "\\" + c__imdesktop.GetCurrentApplication().gs_tran_numbering_xml);
		// ImportFile returns the number of rows read or a negative code; -1 is a list exported with
		// no rows, which leaves nothing to merge. Any other code is reported as an import error.
		if (ll_imported_rows >= -1)
		{
			ll_existing_rows = lnvo_tmp.RowCount();
			// ll_found is a snapshot of the retrieved row count and is the end row for Find, so
			// rows appended during the loop are never searched. Example: with 3 retrieved rows, a
			// new key is appended as row 4, and a second file row with the same key appends row 5
			// rather than updating row 4.
			ll_found = lnvo_tran_num.RowCount();
			ll_row = 1;
			while (ll_row <= ll_existing_rows)
			{
				// File rows with a null Prefix are skipped entirely and never reach the database.
				if (true != Sybase.PowerBuilder.PBSystemFunctions.IsNull(lnvo_tmp.GetItemString(ll_row, "Prefix"))) 
				{
					lstr_name = "Prefix = '" + Sybase.PowerBuilder.PBSystemFunctions.String(lnvo_tmp.Object["prefix", 1, new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_row }), true]) + "'";
					lstr_name = lstr_name + " and TransactionName = '" + Sybase.PowerBuilder.PBSystemFunctions.String(lnvo_tmp.Object["transactionname", 1, new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_row }), true]) + "'";
					// Find returns the first matching row number in 1..ll_found, or 0 when none
					// matches; ll_imported_rows is reused here to hold that row number.
					ll_imported_rows = lnvo_tran_num.Find(lstr_name, 1, ll_found);
					// Any non-positive result, including a negative Find error, takes the insert
					// branch.
					if (ll_imported_rows > 0)
					{
						// On a match only the increment value changes, since prefix and
						// transaction name already equal the key.
						lnvo_tran_num.Object["incrementvalue", 1, new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_imported_rows })] = lnvo_tmp.GetItemNumber(ll_row, "incrementvalue");
					}
					else
					{
						// InsertRow(0) appends after the last row and returns the new row's
						// number, which the three assignments below fill from the file row.
						ll_new_row = lnvo_tran_num.InsertRow(0);
						lnvo_tran_num.Object["prefix", 1, new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_new_row })] = lnvo_tmp.GetItemString(ll_row, "Prefix");
						lnvo_tran_num.Object["transactionname", 1, new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_new_row })] = lnvo_tmp.GetItemString(ll_row, "TransactionName");
						lnvo_tran_num.Object["incrementvalue", 1, new PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_new_row })] = lnvo_tmp.GetItemNumber(ll_row, "IncrementValue");
					}
				}
				ll_row += 1;
			}
			// A single Update writes all inserts and changes made in the loop; a negative result
			// ends the method with false.
			if (lnvo_tran_num.Update(true, false) < 0)
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Could not import", "Failed to save transaction numbering data, an internal error occured. \r\nErrorCode: " + Sybase.PowerBuilder.PBSystemFunctions.String(ll_imported_rows), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
				return new Sybase.PowerBuilder.PBBoolean(false);
			}
		}
		else
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Could not import", "Failed to import transaction numbering data, an internal error occured. \r\nErrorCode: " + Sybase.PowerBuilder.PBSystemFunctions.String(ll_imported_rows), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
	}
	catch (DivideByZeroException)
	{
		// Each catch reports the matching PowerBuilder runtime error, and the throw that follows
		// ends the path so control never reaches the final return true.
		PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.DivideByZero);
		throw new Exception();
	}
	catch (NullReferenceException)
	{
		PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.AccessNullObject);
		throw new Exception();
	}
	catch (IndexOutOfRangeException)
	{
		PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ArrayBoundsExceeded);
		throw new Exception();
	}
	finally
	{
		// Runs on every exit, including the early returns inside try, so both datastores are
		// destroyed exactly once.
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(lnvo_tran_num);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(lnvo_tmp);
	}
	// Reached only when the import result was acceptable and the save did not fail.
	return new Sybase.PowerBuilder.PBBoolean(true);
	}

	[Sybase.PowerBuilder.PBFunctionAttribute("uf_import_transfers", new string[] {
	}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBBoolean uf_import_transfers()
	{
		Sybase.PowerBuilder.PBString lstr_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_Msg = new Sybase.PowerBuilder.PBString("");
		Sybase.PowerBuilder.PBString ls_listid = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_found = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_imported_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_existing_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
	c__uo_datastore lnvo_transfer_num = null;
	c__uo_datastore lnvo_transfer = null;
	c__uo_datastore lnvo_tmp = null;
	c__uo_datastore lnvo_tmp2 = null;
	c__w_reservation w_res_transfers = this;
	// Only the header file name is passed in a one-element array; a non-empty message means a
	// listed file is missing.
	ls_Msg = w_res_transfers.uf_check_for_missing_files(is_path_for_import, (Sybase.PowerBuilder.PBUnboundedStringArray)new Sybase.PowerBuilder.PBBoundedStringArray(new PBArray.ArrayBounds(new int[]{1, 1}), new PBString[]{is_transferxml}).ToUnbounded(typeof(PBString)));
	if (true != c__gf_empty.gf_empty(ls_Msg)) 
	{
		Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Could not import", ls_Msg, new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
		// The method returns true here, not false, after showing which file is missing, and no
		// import is attempted.
		return new Sybase.PowerBuilder.PBBoolean(true);
	}
	else
	{
		try
		{
			// Four datastores take part: lnvo_transfer_num and lnvo_transfer hold retrieved header
			// and item rows for merging and saving, while lnvo_tmp and lnvo_tmp2 buffer the two
			// files.
			lnvo_transfer_num = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
			lnvo_transfer_num.DataObject = "d_transfer_reservation";
			lnvo_transfer_num.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			lnvo_transfer_num.Retrieve();
			lnvo_tmp = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
			lnvo_tmp.DataObject = "d_transfer_reservation";
			lnvo_tmp.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			lnvo_tmp2 = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
			lnvo_tmp2.DataObject = "d_transferitem_reservation";
			lnvo_tmp2.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			lnvo_transfer = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
			lnvo_transfer.DataObject = "d_transferitem_reservation";
			lnvo_transfer.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			lnvo_transfer.Retrieve();
			// This trial import picks the item layout; any negative result, including -1 for an
			// empty list, switches lnvo_tmp2 to the no_bins DataObject before the real import.
			if (lnvo_tmp2.ImportFile(new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.XML), is_path_for_import + "\\" + is_transferitemxml) < 0)
			{
				lnvo_tmp2.DataObject = "d_transferitem_reservation_no_bins";
			}
			else
			{
				// Discards the trial rows so the import below does not load every item line a
				// second time.
				lnvo_tmp2.Reset();
			}
			// Non-short-circuit & means both files are always imported, even when the header
			// import fails. Each import must return its rows or -1 (a list exported with no rows),
			// so an unreadable file sends control to the error message.
			if (lnvo_tmp.ImportFile(new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.XML), is_path_for_import + "\\" + is_transferxml) >= -1 & lnvo_tmp2.ImportFile(new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.XML), is_path_for_import + "\\" + is_transferitemxml) >= -1)
			{
				ll_existing_rows = lnvo_tmp.RowCount();
				ll_imported_rows = lnvo_transfer_num.RowCount();
				uo_progressctrl.st_status.Text = "Importing " + is_transfers;
				// The range is the number of imported header rows, but StepIt runs only for rows
				// with a listid, so the bar stops short when some rows are skipped.
				uo_progressctrl.hpb_progress.SetRange(0, (Sybase.PowerBuilder.PBInt)ll_existing_rows);
				uo_progressctrl.hpb_progress.OffsetPos(0);
				ll_row = 1;
				while (ll_row <= ll_existing_rows)
				{
					ls_listid = lnvo_tmp.GetItemString(ll_row, "listid");
					if (true != Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_listid)) 
					{
						lstr_name = "listid = '" + ls_listid + "'";
						// The search covers only the retrieved rows 1..ll_imported_rows, never
						// rows appended during this loop.
						ll_found = lnvo_transfer_num.Find(lstr_name, 1, ll_imported_rows);
						// After this block ll_found points at either the matched row or a new row
						// carrying the listid, and the SetItem calls below overwrite every other
						// header field from the file.
						if (ll_found <= 0)
						{
							ll_found = lnvo_transfer_num.InsertRow(0);
							lnvo_transfer_num.SetItem(ll_found, "listid", ls_listid);
						}
						lnvo_transfer_num.SetItem(ll_found, "locationid", lnvo_tmp.GetItemNumber(ll_row, "locationid"));
						lnvo_transfer_num.SetItem(ll_found, "filllocationid", lnvo_tmp.GetItemNumber(ll_row, "filllocationid"));
						lnvo_transfer_num.SetItem(ll_found, "recvlocationid", lnvo_tmp.GetItemNumber(ll_row, "recvlocationid"));
						lnvo_transfer_num.SetItem(ll_found, "transferdate", lnvo_tmp.GetItemDate(ll_row, "transferdate"));
						lnvo_transfer_num.SetItem(ll_found, "refnumber", lnvo_tmp.GetItemString(ll_row, "refnumber"));
						lnvo_transfer_num.SetItem(ll_found, "memo", lnvo_tmp.GetItemString(ll_row, "memo"));
						lnvo_transfer_num.SetItem(ll_found, "type", lnvo_tmp.GetItemString(ll_row, "type"));
						lnvo_transfer_num.SetItem(ll_found, "systemuser", lnvo_tmp.GetItemString(ll_row, "systemuser"));
						lnvo_transfer_num.SetItem(ll_found, "status", lnvo_tmp.GetItemString(ll_row, "status"));
						uo_progressctrl.hpb_progress.StepIt();
					}
					ll_row += 1;
				}
				ll_imported_rows = lnvo_transfer.RowCount();
				ll_existing_rows = lnvo_tmp2.RowCount();
				ll_row = 1;
				while (ll_row <= ll_existing_rows)
				{
					// Item lines are keyed by lineid within the retrieved item rows; unlike the
					// header loop, there is no null check on the key.
					ll_found = lnvo_transfer.Find("lineid = '" + lnvo_tmp2.GetItemString(ll_row, "lineid") + "'", 1, ll_imported_rows);
					if (ll_found <= 0)
					{
						// transferid is written only for new lines; existing lines keep their
						// stored transferid and get all other fields overwritten.
						ll_found = lnvo_transfer.InsertRow(0);
						lnvo_transfer.SetItem(ll_found, "lineid", lnvo_tmp2.GetItemString(ll_row, "lineid"));
						lnvo_transfer.SetItem(ll_found, "transferid", lnvo_tmp2.GetItemString(ll_row, "transferid"));
					}
					lnvo_transfer.SetItem(ll_found, "orderquantity", lnvo_tmp2.GetItemNumber(ll_row, "orderquantity"));
					lnvo_transfer.SetItem(ll_found, "fillquantity", lnvo_tmp2.GetItemNumber(ll_row, "fillquantity"));
					lnvo_transfer.SetItem(ll_found, "receivequantity", lnvo_tmp2.GetItemNumber(ll_row, "receivequantity"));
					lnvo_transfer.SetItem(ll_found, "inventoryitem", lnvo_tmp2.GetItemString(ll_row, "inventoryitem"));
					lnvo_transfer.SetItem(ll_found, "description", lnvo_tmp2.GetItemString(ll_row, "description"));
					lnvo_transfer.SetItem(ll_found, "unitofmeasure", lnvo_tmp2.GetItemString(ll_row, "unitofmeasure"));
					lnvo_transfer.SetItem(ll_found, "unitofmeasureset", lnvo_tmp2.GetItemString(ll_row, "unitofmeasureset"));
					lnvo_transfer.SetItem(ll_found, "parent", lnvo_tmp2.GetItemString(ll_row, "parent"));
					lnvo_transfer.SetItem(ll_found, "filllocatorid", lnvo_tmp2.GetItemString(ll_row, "filllocatorid"));
					lnvo_transfer.SetItem(ll_found, "receivelocatorid", lnvo_tmp2.GetItemString(ll_row, "receivelocatorid"));
					ll_row += 1;
				}
				// Headers are saved before items; a failure in either is passed to gf_checksql,
				// the item save is still attempted after a header failure, and the method goes on
				// to return true.
				if (lnvo_transfer_num.Update(true, false) != 1)
				{
					c__gf_checksql.gf_checksql("Cannot update transfers", 0);
				}
				if (lnvo_transfer.Update(true, false) != 1)
				{
					c__gf_checksql.gf_checksql("Cannot update transfer items", 0);
				}
			}
			else
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Could not import", "Failed to import transfers data, an internal error occured. \r\nErrorCode: " + Sybase.PowerBuilder.PBSystemFunctions.String(ll_found), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
				return new Sybase.PowerBuilder.PBBoolean(false);
			}
		}
	catch (DivideByZeroException)
	{
		// As in the numbering import, each exception is reported as a PowerBuilder runtime error
		// and the throw keeps control from reaching the final return.
		PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.DivideByZero);
		throw new Exception();
	}
	catch (NullReferenceException)
	{
		PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.AccessNullObject);
		throw new Exception();
	}
	catch (IndexOutOfRangeException)
	{
		PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ArrayBoundsExceeded);
		throw new Exception();
	}
	finally
	{
		// Destroys all four datastores on every exit from the try block, including the return
		// after a failed import.
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(lnvo_transfer_num);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(lnvo_tmp);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(lnvo_transfer);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(lnvo_tmp2);
	}
	}
		// Reached after the missing-file check passes and both imports succeed, whether or not the
		// saves succeeded.
		return new Sybase.PowerBuilder.PBBoolean(true);
	}
}
