/*
 * Imports data from XML files in the import folder (is_path_for_import) into the database for the
 * reservation window. uf_import_qoh loads a quantity-on-hand file into a scratch datastore and
 * checks each row against site and item lists read through sqlca. It then merges the valid rows
 * into the stored quantity rows and saves them with one Update. uf_import_signatures reads
 * invoice-signature rows and, for each one that has a matching file in the signatures subfolder,
 * writes an invoice flag, an InvoiceSignature row and the file bytes with embedded SQL on the same
 * transaction. Both methods report progress through uo_progressctrl and destroy the datastores
 * they created in a finally block.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__w_reservation : c__uo_window
{

	#region Functions

	/// <summary>
	/// Returns true once the merged rows are saved. Returns false if neither QOH file exists, no
	/// sites or no items are stored, ImportFile returns below -1, or Update fails; only the Update
	/// failure shows no message here.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_import_qoh", new string[] { }, 0, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBBoolean uf_import_qoh()
	{
		Sybase.PowerBuilder.PBString ls_file = Sybase.PowerBuilder.PBString.DefaultValue;
		c__uo_datastore lds_import = null;
		c__uo_datastore lds_temp = null;
		Sybase.PowerBuilder.PBLong ll_oldrow = Sybase.PowerBuilder.PBLong.DefaultValue;
		c__uo_datastore lds_location = null;
		Sybase.PowerBuilder.PBLong ll_rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
		c__uo_datastore lds_stock = null;
		Sybase.PowerBuilder.PBLong ll_rowcount1 = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_rowcount2 = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBInt li_locationid = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_prow = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_newrow = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBDecimal ld_qoh = 0;
		Sybase.PowerBuilder.PBString ls_inventory = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_name = Sybase.PowerBuilder.PBString.DefaultValue;

		// The desired-QOH file is tried first, and the plain QOH file is used only when it is
		// absent. If both files exist, only the desired-QOH file is imported.
		if(Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(is_path_for_import + "\\" + c__imdesktop.GetCurrentApplication().gs_qoh_desiredqoh_xml) == false)
		{
			if(Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(is_path_for_import + "\\" + c__imdesktop.GetCurrentApplication().gs_qoh_xml) == false)
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Could not import", "File " + c__imdesktop.GetCurrentApplication().gs_qoh_desiredqoh_xml + " or " + c__imdesktop.GetCurrentApplication().gs_qoh_xml + " was not found!", new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
				return new Sybase.PowerBuilder.PBBoolean(false);
			}
			else
			{
				ls_file = c__imdesktop.GetCurrentApplication().gs_qoh_xml;
			}

		}
		else
		{
			ls_file = c__imdesktop.GetCurrentApplication().gs_qoh_desiredqoh_xml;
		}

		lds_import = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
		lds_temp = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
		// The data object follows the file that was chosen, so the scratch datastore (lds_temp)
		// and the stored rows (lds_import) share one column layout and values can be copied column
		// by column.
		if(ls_file == c__imdesktop.GetCurrentApplication().gs_qoh_xml)
		{
			lds_import.DataObject = "d_qoh_reservation";
			lds_temp.DataObject = "d_qoh_reservation";
		}
		else
		{
			lds_import.DataObject = "d_qoh_reservation_desiredqoh";
			lds_temp.DataObject = "d_qoh_reservation_desiredqoh";
		}

		lds_import.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		lds_import.Retrieve();
		// ll_oldrow fixes the upper bound of the Find on lds_import to the rows retrieved here.
		// Rows inserted later by the loop are appended past it and are not searched, so a
		// location/item pair that is new to the database and appears twice in the file gets two
		// inserted rows.
		ll_oldrow = lds_import.RowCount();
		lds_location = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
		lds_location.DataObject = "d_location_reservation";
		lds_location.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		lds_location.Retrieve();
		// ll_rowcount is reused below as the end row for every Find on the site list; ll_rowcount1
		// plays the same part for the item list.
		ll_rowcount = lds_location.RowCount();
		if(ll_rowcount < 1)
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Could not import", "No one site was found! \r\nPlease, create sites or import site list from the file!", new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
			return new Sybase.PowerBuilder.PBBoolean(false);
		}

		lds_stock = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
		lds_stock.DataObject = "d_inventory_details_list";
		lds_stock.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		lds_stock.Retrieve();
		ll_rowcount1 = lds_stock.RowCount();
		if(ll_rowcount1 < 1)
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Could not import", "No one item was found! \r\nPlease, open QuickBooks and make a first sync!", new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
			return new Sybase.PowerBuilder.PBBoolean(false);
		}

		uo_progressctrl.st_status.Text = "Importing " + is_qoh;
		try
		{
			// ImportFile returns the number of rows read, or -1 for a list exported with no rows. Any
			// other negative value ends the import, and that value is shown as the error code.
			ll_row = lds_temp.ImportFile(new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.XML), is_path_for_import + "\\" + ls_file);
			if(ll_row < -1)
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Could not import", "Failed to import Quantity on Hand data, an internal error occured. \r\nErrorCode: " + Sybase.PowerBuilder.PBSystemFunctions.String(ll_row), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
				return new Sybase.PowerBuilder.PBBoolean(false);
			}

			ll_rowcount2 = lds_temp.RowCount();
			// The range has one more step than the file has rows, and StepIt runs once per row.
			// With 10 rows the range is 0..11 and the bar stops at 10.
			uo_progressctrl.hpb_progress.SetRange(0, (Sybase.PowerBuilder.PBInt)(ll_rowcount2 + 1));
			uo_progressctrl.hpb_progress.OffsetPos(0);
			for(ll_prow = 1; (bool)(ll_prow <= (Sybase.PowerBuilder.PBLong)ll_rowcount2); ll_prow = (Sybase.PowerBuilder.PBLong)ll_prow + 1)
			{
				uo_progressctrl.hpb_progress.StepIt();
				ls_inventory = lds_temp.GetItemString(ll_prow, "inventoryitem");
				li_locationid = (Sybase.PowerBuilder.PBInt)lds_temp.GetItemNumber(ll_prow, "locationid");
				ls_name = lds_temp.GetItemString(ll_prow, "location_name");
				// A row is merged only if inventoryitem and locationid are both non-null, the site
				// list has a row with that locationid and name, and the item list has that listid.
				// Any other row is skipped without a message.
				if((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_inventory) | Sybase.PowerBuilder.PBSystemFunctions.IsNull(li_locationid)) == false && (bool)(((Sybase.PowerBuilder.PBDataStore)lds_location).Find("locationid = " + Sybase.PowerBuilder.PBSystemFunctions.String(li_locationid) + " and name = '" + ls_name + "'", 1, ll_rowcount) < 1) == false && (bool)(((Sybase.PowerBuilder.PBDataStore)lds_stock).Find("listid = '" + ls_inventory + "'", 1, ll_rowcount1) < 1) == false)
				{
					// A match on locationid plus inventoryitem updates that stored row; otherwise
					// a new row is added.
					ll_newrow = lds_import.Find("locationid = " + Sybase.PowerBuilder.PBSystemFunctions.String(li_locationid) + " and inventoryitem = '" + ls_inventory + "'", 1, ll_oldrow);
					if(ll_newrow > 0)
					{
						lds_import.SetItem(ll_newrow, "quantityonhand", lds_temp.GetItemDecimal(ll_prow, "quantityonhand"));
						lds_import.SetItem(ll_newrow, "averagecost", lds_temp.GetItemDecimal(ll_prow, "averagecost"));
						// A null or negative desired quantity is stored as 0. For example, -5
						// becomes 0 and 12.5 is kept.
						ld_qoh = lds_temp.GetItemDecimal(ll_prow, "desiredqoh");
						if((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ld_qoh) || (bool)((Sybase.PowerBuilder.PBDecimal)ld_qoh < 0)))
						{
							ld_qoh = 0;
						}

						lds_import.SetItem(ll_newrow, "desiredqoh", ld_qoh);
					}
					else
					{
						// New rows take quantityonhand and averagecost from the file and set the
						// order quantities and desiredqoh to 0. The file's desiredqoh is applied
						// only to rows that already exist.
						ll_row = lds_import.InsertRow(0);
						lds_import.SetItem(ll_row, "locationid", li_locationid);
						lds_import.SetItem(ll_row, "inventoryitem", ls_inventory);
						lds_import.SetItem(ll_row, "quantityonhand", lds_temp.GetItemDecimal(ll_prow, "quantityonhand"));
						lds_import.SetItem(ll_row, "averagecost", lds_temp.GetItemDecimal(ll_prow, "averagecost"));
						lds_import.SetItem(ll_row, "quantityonorder", 0.00m);
						lds_import.SetItem(ll_row, "quantityonsalesorder", 0.00m);
						lds_import.SetItem(ll_row, "desiredqoh", 0.00m);
					}

				}

			}

			// Update(true, false) accepts pending text and leaves the row status flags unreset. A
			// negative result means the save failed, and the method returns false.
			ll_row = lds_import.Update(true, false);
			if(ll_row < 0)
			{
				return new Sybase.PowerBuilder.PBBoolean(false);
			}
		}
		catch(System.DivideByZeroException)
		{
			// These handlers turn .NET exceptions into PowerBuilder runtime errors. The finally
			// block then destroys all four datastores, whichever way the try ends.
			Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ArithmeticError);
		}
		catch (System.NullReferenceException)
		{
			Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NullObjectReference);
		}
		catch (System.IndexOutOfRangeException)
		{
			Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ArrayBoundsException);
		}
		finally
		{
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_import);
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_temp);
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_location);
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_stock);
		}

		return new Sybase.PowerBuilder.PBBoolean(true);
	}

	/// <summary>
	/// Returns true after a message when the signature XML is missing, and true after processing.
	/// Returns false when ImportFile returns below -1 or any of the three SQL statements for a row
	/// sets a negative SQLCode.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_import_signatures", new string[] { }, 0, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBBoolean uf_import_signatures()
	{
		Sybase.PowerBuilder.PBLong ll_prow = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_rowcount1 = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_file = new Sybase.PowerBuilder.PBString("");
		Sybase.PowerBuilder.PBString ls_find = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_isexported_tohh = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBInt li_filein = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBBlob blb_data = Sybase.PowerBuilder.PBBlob.DefaultValue;
		c__uo_datastore lds_custom_temp = null;
		c__uo_datastore lds_temp = null;
		Sybase.PowerBuilder.PBString ls_descr = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_linkedlistid = Sybase.PowerBuilder.PBString.DefaultValue;
		// The helper is passed a one-element array holding the signature XML name. Text that
		// gf_empty does not count as empty is shown as the message, and the method stops.
		ls_file = uf_check_for_missing_files(is_path_for_import, (Sybase.PowerBuilder.PBUnboundedStringArray)new Sybase.PowerBuilder.PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 1 }), new Sybase.PowerBuilder.PBString[] { is_invoice_signaturexml }).ToUnbounded(typeof(Sybase.PowerBuilder.PBString)));
		if(c__gf_empty.gf_empty(ls_file) == false)
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Could not import", ls_file, new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
			return new Sybase.PowerBuilder.PBBoolean(true);
		}

		try
		{
			lds_custom_temp = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
			lds_custom_temp.DataObject = "d_invoice_signature_reservation";
			lds_custom_temp.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			// The invoice signatures already stored are loaded only to look up listids in the
			// loop.
			ll_row = lds_custom_temp.Retrieve();
			lds_temp = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
			lds_temp.DataObject = "d_invoice_signature_reservation";
			lds_temp.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			// The XML goes into a second datastore with the same layout, so both share the listid
			// column used by Find.
			ll_row = lds_temp.ImportFile(new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.XML), is_path_for_import + "\\" + is_invoice_signaturexml);
			// -1 is a list exported with no rows: nothing to merge.
			if(ll_row >= -1)
			{
				ll_rowcount = lds_temp.RowCount();
				ll_rowcount1 = lds_custom_temp.RowCount();
				uo_progressctrl.st_status.Text = "Importing " + is_signatures_on_invoices;
				// The range equals the row count, but StepIt runs only for rows that reach the SQL
				// step. Rows with no file, or with no listid match, leave the bar short of its
				// end.
				uo_progressctrl.hpb_progress.SetRange(0, (Sybase.PowerBuilder.PBInt)ll_rowcount);
				uo_progressctrl.hpb_progress.OffsetPos(0);
				for(ll_prow = 1; (bool)(ll_prow <= (Sybase.PowerBuilder.PBLong)ll_rowcount); ll_prow = (Sybase.PowerBuilder.PBLong)ll_prow + 1)
				{
					// The row's listid is the first lookup key and also the file name inside the
					// signatures subfolder.
					ls_isexported_tohh = lds_temp.GetItemString(ll_prow, "listid");
					ls_descr = lds_temp.GetItemString(ll_prow, "signaturecustomername");
					if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_isexported_tohh) == false)
					{
						ls_find = "listid = '" + lds_temp.GetItemString(ll_prow, "listid") + "'";
						ll_row = lds_custom_temp.Find(ls_find, 1, ll_rowcount1);
						// Rows with no file in the signatures folder cause no database change.
						if((bool)(Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(is_path_for_import + "\\signatures\\" + ls_isexported_tohh) == true))
						{
							li_filein = Sybase.PowerBuilder.Win.PBSystemFunctions.FileOpen(is_path_for_import + "\\signatures\\" + ls_isexported_tohh, new Sybase.PowerBuilder.PBFileModeValue(Sybase.PowerBuilder.PBFileMode.StreamMode));
							Sybase.PowerBuilder.Win.PBSystemFunctions.FileReadEx(li_filein, ref blb_data);
							Sybase.PowerBuilder.Win.PBSystemFunctions.FileClose(li_filein);
							// Find returns 0 when listid is absent from the stored rows, and then
							// qblistid is tried as the key. If that also finds nothing, the row is
							// skipped after its file has already been read. Any other result,
							// including a negative one, keeps listid as the key.
							if((bool)(ll_row == 0))
							{
								ls_isexported_tohh = lds_temp.GetItemString(ll_prow, "qblistid");
								ls_find = "listid = '" + ls_isexported_tohh + "'";
								ll_row = lds_custom_temp.Find(ls_find, 1, ll_rowcount1);
								if((bool)(ll_row == 0))
								{
									continue;
								}

							}
							else
							{
								ls_isexported_tohh = lds_temp.GetItemString(ll_prow, "listid");
							}

							// The value of the ismodifiedonhandheld column is copied into
							// invoice.ismodifiedonhandheld for every invoice whose listid or
							// qblistid equals the chosen key.
							ls_linkedlistid = lds_temp.GetItemString(ll_prow, "ismodifiedonhandheld");
							Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[]{"update invoice    set ismodifiedonhandheld = ",
"    where listid = ",
" or qblistid = ",
" "}, new Sybase.PowerBuilder.IPBValue[]{ls_linkedlistid,
ls_isexported_tohh,
ls_isexported_tohh}), new Sybase.PowerBuilder.IPBValue[]{ls_linkedlistid,
ls_isexported_tohh,
ls_isexported_tohh}, (Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
							// Each statement is checked right after it runs. On a negative SQLCode
							// the method returns false at once, and no commit or rollback is
							// issued here, so earlier statements stay as sqlca holds them.
							if((bool)(((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca).SQLCode < 0))
							{
								return new Sybase.PowerBuilder.PBBoolean(false);
							}
							// "on existing update" inserts a new InvoiceSignature row or updates
							// the one whose primary key already exists. Both timestamps are set to
							// the current time in either case.
							Sybase.PowerBuilder.DB.PBSQL.Insert(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[]{"insert into \"DBA\".\"InvoiceSignature\" (Invoice,SignatureCustomerName,TimeCreated,TimeModified)   on existing update    values (",
",",
",CURRENT TIMESTAMP,CURRENT TIMESTAMP)"}, new Sybase.PowerBuilder.IPBValue[]{ls_isexported_tohh,
ls_descr}), new Sybase.PowerBuilder.IPBValue[]{ls_isexported_tohh,
ls_descr}, (Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
							if((bool)(((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca).SQLCode < 0))
							{
								return new Sybase.PowerBuilder.PBBoolean(false);
							}
							// This statement runs after the insert so the row for this invoice
							// exists. It then stores the bytes read from the signature file in the
							// Signature column.
							Sybase.PowerBuilder.DB.PBSQL.UpdateBlob(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[]{"updateblob \"InvoiceSignature\" set \"Signature\" = ", 
" where Invoice = ", 
" "}, new Sybase.PowerBuilder.IPBValue[]{blb_data,
ls_isexported_tohh}), new Sybase.PowerBuilder.IPBValue[]{blb_data,
ls_isexported_tohh}, blb_data, (Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
							if((bool)(((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca).SQLCode < 0))
							{
								return new Sybase.PowerBuilder.PBBoolean(false);
							}
							uo_progressctrl.hpb_progress.StepIt();
						}

					}

				}

			}
			else
			{
				// This branch is reached when ImportFile returns below -1, and the returned code
				// is shown in the message.
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Could not import", "Failed to import invoice signatures data, an internal error occured. \r\nErrorCode: " + Sybase.PowerBuilder.PBSystemFunctions.String(ll_row), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
				return new Sybase.PowerBuilder.PBBoolean(false);
			}

		}
		catch(System.DivideByZeroException)
		{
			// This block follows the same pattern as uf_import_qoh. The finally block destroys
			// both datastores, including after the early returns inside the loop.
			Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ArithmeticError);
		}
		catch (System.NullReferenceException)
		{
			Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NullObjectReference);
		}
		catch (System.IndexOutOfRangeException)
		{
			Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ArrayBoundsException);
		}
		finally
		{
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_custom_temp);
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_temp);
		}

		return new Sybase.PowerBuilder.PBBoolean(true);
	}
	#endregion
}
