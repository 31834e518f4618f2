	/*
	 * Merges a device list exported as XML into the local device table and the transaction-prefix
	 * table, then runs the transaction-numbering import. uf_import_devices_sales loads the current
	 * devices and prefixes through the application's transaction, imports the file into a third
	 * datastore, and walks the imported rows one by one. For each row it updates or appends a
	 * device row and links it to a prefix row. Update is called on both datastores after every
	 * imported row, so a failure part way through returns false after earlier rows were already
	 * sent. The three datastores are destroyed on every exit path.
	 */
	using System;
	using System.Collections;
	using Sybase.PowerBuilder;
	using Sybase.PowerBuilder.Win;
	using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

	public partial class c__w_reservation : c__uo_window
	{
		[PBFunction("uf_import_devices_sales", new string[] { }, PBModifier.Public, PBFunctionType.kUserFunction)]
		public virtual PBBoolean uf_import_devices_sales()
		{
			PBString ls_find = PBString.DefaultValue;
			PBString ls_tillid = PBString.DefaultValue;
			PBString ls_path = PBString.DefaultValue;
			PBLong ll_counter = PBLong.DefaultValue;
			PBLong ll_rows = PBLong.DefaultValue;
			PBLong ll_rows1 = PBLong.DefaultValue;
			PBLong ll_rows3 = PBLong.DefaultValue;
			PBLong ll_rows2 = PBLong.DefaultValue;
			PBLong li_startrow = PBLong.DefaultValue;
			c__uo_datastore lds_devices = null;
			c__uo_datastore lds_devices_sales = null;
			c__uo_datastore lds_prefix = null;
			ArrayList lal_devices = null;
			ArrayList lal_current = null;

			// ls_tillid stays null and is only used to detach a prefix row from its device by
			// nulling its workpointid.
			ls_tillid.SetNull();
			this.uo_progressctrl.st_status.Text = ((PBString)"Importing ") + this.is_devices;
			// The range of 0 to 2 matches the two StepIt calls: one after the device merge and one
			// after uf_import_trannumbering.
			this.uo_progressctrl.hpb_progress.SetRange(0, 2);
			this.uo_progressctrl.hpb_progress.OffsetPos(0);
			try
			{
				lds_devices = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
				lds_devices.DataObject = (PBString)"d_device_reservation";
				lds_devices.SetTransObject(((c__imdesktop)c__imdesktop.GetCurrentApplication()).sqlca);
				ll_rows = lds_devices.Retrieve();
				lds_devices_sales = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
				lds_devices_sales.DataObject = (PBString)"d_device_reservation_sales";
				lds_devices_sales.SetTransObject(((c__imdesktop)c__imdesktop.GetCurrentApplication()).sqlca);
				lds_prefix = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
				lds_prefix.DataObject = (PBString)"d_TransPrefix_reservation";
				lds_prefix.SetTransObject(((c__imdesktop)c__imdesktop.GetCurrentApplication()).sqlca);
				ll_rows = lds_prefix.Retrieve();
				// ImportFile returns the number of imported rows, -1 for a list exported with no rows
				// (nothing to merge), or another negative code, which is shown to the user.
				ll_rows = lds_devices_sales.ImportFile(new PBSaveAsTypeValue(PBSaveAsType.XML), this.is_path_for_import + (PBString)("\\") + ((c__imdesktop)c__imdesktop.GetCurrentApplication()).gs_devicexml);
				// Both -1 and a non-negative count go on to the merge loop and then to
				// uf_import_trannumbering; any lower code stops the import with false.
				if ((bool)(ll_rows >= -1))
				{
					ll_rows2 = lds_devices_sales.RowCount();
					// ll_rows3 is taken before the loop, so the device Find below searches only
					// retrieved rows, never rows appended by this loop.
					ll_rows3 = lds_devices.RowCount();
					lal_devices = new ArrayList();
					for (ll_counter = 1; (bool)(ll_counter <= ll_rows2); ll_counter += 1)
					{
						// Rows with a null ListID or the "Main" list are skipped entirely: no
						// device row, prefix row or save.
						if (!(bool)PBSystemFunctions.IsNull(lds_devices_sales.GetItemString(ll_counter, "ListID")) && !(bool)(lds_devices_sales.GetItemString(ll_counter, "ListID") == (PBString)"Main"))
						{
							lal_current = lal_devices;
							lal_current.Add(lds_devices_sales.GetItemString(ll_counter, "ListID").Value);
							lal_current.Add(lds_devices_sales.GetItemString(ll_counter, "name").Value);
							ls_find = new PBString("ListID = '") + PBSystemFunctions.String(lds_devices_sales.Object["listid", 1, new PBUnboundedLongArray(new PBLong[] { ll_counter }), PBBoolean.True]) + (PBString)("'");
							// Find returns the matching row number, or 0 when none matches. A
							// match is updated in place; otherwise a row is appended with
							// InsertRow(0).
							ll_rows = lds_devices.Find(ls_find, 1, ll_rows3);
							if ((bool)(ll_rows > 0))
							{
								// A null imported name is replaced by a single space before it is
								// copied into the device row.
								if ((bool)PBSystemFunctions.IsNull(lds_devices_sales.GetItemString(ll_counter, "name")))
								{
									lds_devices_sales.Object["name", 1, new PBUnboundedLongArray(new PBLong[] { ll_counter })] = (PBString)" ";
								}
								lds_devices.Object["name", 1, new PBUnboundedLongArray(new PBLong[] { ll_rows })] = lds_devices_sales.GetItemString(ll_counter, "name");
								// Each imported device is set active with qbloaded "N", whether it
								// was updated or newly inserted.
								lds_devices.Object["isactive", 1, new PBUnboundedLongArray(new PBLong[] { ll_rows })] = new PBInt(1);
								lds_devices.Object["qbloaded", 1, new PBUnboundedLongArray(new PBLong[] { ll_rows })] = (PBString)"N";
							}
							else
							{
								ll_rows1 = lds_devices.InsertRow(0);
								lds_devices.Object["listid", 1, new PBUnboundedLongArray(new PBLong[] { ll_rows1 })] = lds_devices_sales.GetItemString(ll_counter, "listid");
								lds_devices.Object["name", 1, new PBUnboundedLongArray(new PBLong[] { ll_rows1 })] = lds_devices_sales.GetItemString(ll_counter, "name");
								lds_devices.Object["isactive", 1, new PBUnboundedLongArray(new PBLong[] { ll_rows1 })] = new PBInt(1);
								lds_devices.Object["qbloaded", 1, new PBUnboundedLongArray(new PBLong[] { ll_rows1 })] = (PBString)"N";
							}
							ls_find = new PBString("WorkPointID = '") + PBSystemFunctions.String(lds_devices_sales.Object["listid", 1, new PBUnboundedLongArray(new PBLong[] { ll_counter }), PBBoolean.True]) + (PBString)("'");
							ll_rows = lds_prefix.Find(ls_find, 1, lds_prefix.RowCount());
							if ((bool)(ll_rows > 0))
							{
								// li_startrow marks the prefix row that will receive this device's
								// prefix.
								li_startrow = ll_rows;
								// If the found row's locationid is not 1 and multilocation mode is
								// off, that row is detached by nulling its workpointid and a new
								// location-1 row takes over. Example: found row 4 has locationid
								// 2, so row 4 loses its workpointid, a new row 9 gets locationid 1
								// and this ListID, and li_startrow becomes 9.
								if ((bool)(((PBInt)lds_prefix.Object["locationid", 1, new PBUnboundedLongArray(new PBLong[] { ll_rows }), PBBoolean.True]) != new PBInt(1) & !c__gf_getqbmultilocationmode.gf_getqbmultilocationmode()))
								{
									lds_prefix.Object["workpointid", 1, new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_tillid;
									ll_rows1 = lds_prefix.InsertRow(0);
									lds_prefix.Object["locationid", 1, new PBUnboundedLongArray(new PBLong[] { ll_rows1 })] = new PBInt(1);
									lds_prefix.Object["workpointid", 1, new PBUnboundedLongArray(new PBLong[] { ll_rows1 })] = lds_devices_sales.GetItemString(ll_counter, "ListID");
									li_startrow = ll_rows1;
								}
							}
							else
							{
								// The device has no prefix row yet, so one with locationid 1 is
								// appended and becomes the target row.
								ll_rows1 = lds_prefix.InsertRow(0);
								lds_prefix.Object["locationid", 1, new PBUnboundedLongArray(new PBLong[] { ll_rows1 })] = new PBInt(1);
								lds_prefix.Object["workpointid", 1, new PBUnboundedLongArray(new PBLong[] { ll_rows1 })] = lds_devices_sales.GetItemString(ll_counter, "ListID");
								li_startrow = ll_rows1;
							}
							// If the file's prefix is already held by any other prefix row than
							// the one just created or reused for this device, a new prefix is
							// fetched from the server for "Main" instead, so prefixes stay unique.
							ls_find = new PBString("TransPrefix = '") + PBSystemFunctions.String(lds_devices_sales.Object["prefix", 1, new PBUnboundedLongArray(new PBLong[] { ll_counter }), PBBoolean.True]) + (PBString)("'");
							// Example: li_startrow is 5 and the file's prefix "A1" already sits on
							// row 2, so Find returns 2 and a server prefix is used instead.
							ls_find = ls_find + (PBString)(" and GetRow() <> ") + PBSystemFunctions.String(li_startrow);
							ll_rows = lds_prefix.Find(ls_find, 1, lds_prefix.RowCount());
							if ((bool)(ll_rows > 0))
							{
								// ls_path holds the prefix returned for "Main", not a path. A
								// non-zero SQLCode aborts the whole import.
								ls_path = ((c__imdesktop)c__imdesktop.GetCurrentApplication()).sqlca.hf_get_next_transactions_prefix(new PBString("Main"));
								if ((bool)(((c__imdesktop)c__imdesktop.GetCurrentApplication()).sqlca.SQLCode != 0))
								{
									Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((PBString)"Error", (PBString)"Can not receive transaction prefix. SQL Error:\n\n" + ((c__imdesktop)c__imdesktop.GetCurrentApplication()).sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
									return false;
								}
								if ((bool)(PBSystemFunctions.IsNull(ls_path)))
								{
									// A null prefix is stored as an empty string after trimming.
									ls_path = (PBString)"";
								}
								ls_path = PBSystemFunctions.Trim(ls_path);
								lds_prefix.Object["transprefix", 1, new PBUnboundedLongArray(new PBLong[] { li_startrow })] = ls_path;
							}
							else
							{
								lds_prefix.Object["transprefix", 1, new PBUnboundedLongArray(new PBLong[] { li_startrow })] = lds_devices_sales.GetItemString(ll_counter, "Prefix");
							}
							// Devices are saved first. Any result not above 0 shows the code and
							// returns false, and the prefix rows for this device are then not
							// saved.
							ll_rows = (PBLong)lds_devices.Update(true);
							if ((bool)!(ll_rows > 0))
							{
								Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((PBString)"Could not import", (PBString)"Failed to save devices data, an internal error occured. \r\nErrorCode: " + PBSystemFunctions.String(ll_rows), new PBIconValue(PBIcon.Exclamation));
								return false;
							}
							ll_rows = (PBLong)lds_prefix.Update(true);
							// For the prefix datastore, only a negative Update result counts as
							// failure.
							if ((bool)(ll_rows < 0))
							{
								Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((PBString)"Could not import", (PBString)"Failed to save devices data, an internal error occured. \r\nErrorCode: " + PBSystemFunctions.String(ll_rows), new PBIconValue(PBIcon.Exclamation));
								return false;
							}
						}
					}
				}
				else
				{
					// Reached only for ImportFile codes below -1, such as a missing or unreadable
					// file.
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((PBString)"Could not import", (PBString)"Failed to import devices data, an internal error occured. \r\nErrorCode: " + PBSystemFunctions.String(ll_rows), new PBIconValue(PBIcon.Exclamation));
					return false;
				}
				this.uo_progressctrl.hpb_progress.StepIt();
				// Runs only after every imported row has been merged and saved. Its false result
				// is passed straight back.
				if ((bool)!this.uf_import_trannumbering())
				{
					return false;
				}
				this.uo_progressctrl.hpb_progress.StepIt();
			}
			catch (DivideByZeroException)
			{
				// These handlers turn .NET exceptions into PowerBuilder runtime errors. The
				// finally block below still destroys the datastores, also after each early return
				// false.
				PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero);
			}
			catch (NullReferenceException)
			{
				PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
			}
			catch (IndexOutOfRangeException)
			{
				PBRuntimeError.Throw(RuntimeErrorCode.OutOfBounds);
			}
			finally
			{
				((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_devices);
				((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_devices_sales);
				((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_prefix);
			}
			// True only when the device merge and uf_import_trannumbering have both succeeded.
			return true;
		}
	}
