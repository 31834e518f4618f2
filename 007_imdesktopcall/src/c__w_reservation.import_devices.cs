/*
 * Merges device setup exported as XML files in is_path_for_import into the database in four
 * stages: sites, devices, transaction prefixes, then transaction numbering through
 * uf_import_trannumbering. When the device and numbering files exist but the
 * site-or-multi-location plus prefix condition fails, the work goes to uf_import_devices_sales
 * instead. Each stage retrieves the current rows into one datastore and imports the file into a
 * second datastore with the same DataObject. It then walks the imported rows, updating matches or
 * inserting new rows, and saves. Any failure shows a message box and returns false, and earlier
 * stages are not undone here.
 */
using System;
using System.Collections;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Interop;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using PBWinFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;
using PBDataStore = Sybase.PowerBuilder.PBDataStore;

public partial class c__w_reservation : c__uo_window {
	/// <summary>
	/// Returns true only when every stage, including uf_import_trannumbering, completes. The site
	/// stage runs only when multi-location mode is off.
	/// </summary>
	[PBFunctionAttribute("uf_import_devices",new string[]{})]
	public virtual PBBoolean uf_import_devices()
	{
		PBString ls_find = PBString.DefaultValue;
		PBLong row = PBLong.DefaultValue;
		PBLong count = PBLong.DefaultValue;
		PBLong li_insert = PBLong.DefaultValue;
		PBLong li_find = PBLong.DefaultValue;
		PBLong li_row = PBLong.DefaultValue;
		PBString ls_message = "";
		PBString ls_listid = PBString.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		PBUnboundedStringArray lstr_files = new PBUnboundedStringArray();
		// Holds the names of sites inserted in this run, so their ids can be rewritten after the
		// site save.
		Stack lsa_list = (Stack)null;
		c__uo_datastore syslocation = (c__uo_datastore)null;
		c__uo_datastore ln_location = (c__uo_datastore)null;
		PBBoolean is_master = PBBoolean.DefaultValue;
		PBBoolean is_mobile = PBBoolean.DefaultValue;
		PBInt li_index = PBInt.DefaultValue;
		PBInt id = PBInt.DefaultValue;
		PBInt li_stack_count = PBInt.DefaultValue;
		PBString ls_name_t = PBString.DefaultValue;
		PBInt fileref = PBInt.DefaultValue;
		PBString contents = PBString.DefaultValue;
		ArrayList larraylist = (ArrayList)null;
		ArrayList larraylist1 = (ArrayList)null;
		IPBValue[] la_output;
		
		lsa_list = new Stack();
		// is_master needs both the device file and the numbering file to exist.
		is_master = PBWinFunctions.FileExists(is_path_for_import + "\\" + c__imdesktop.GetCurrentApplication().gs_devicexml) & PBWinFunctions.FileExists(is_path_for_import + "\\" + c__imdesktop.GetCurrentApplication().gs_tran_numbering_xml);
		// is_mobile is true unless the prefix file exists together with either the location file
		// or multi-location mode. Example: in multi-location mode with a prefix file present,
		// is_mobile is false and the full import below runs.
		is_mobile = !((PBWinFunctions.FileExists(is_path_for_import + "\\" + c__imdesktop.GetCurrentApplication().gs_locationxml) | c__gf_getqbmultilocationmode.gf_getqbmultilocationmode()) & PBWinFunctions.FileExists(is_path_for_import + "\\" + c__imdesktop.GetCurrentApplication().gs_transprefixxml));
		// Both flags true means the reduced file set is present, so the sales variant does the
		// whole import and this method returns its result.
		if ((bool)(is_master & is_mobile)) 
		{
			return uf_import_devices_sales();
		}
		// Multi-location mode does not need the location file, so only three names are checked;
		// otherwise the location file is required as a fourth.
		if ((bool)c__gf_getqbmultilocationmode.gf_getqbmultilocationmode()) 
		{
			lstr_files.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[]{1,3}), new PBString[]{(PBString)(object)c__imdesktop.GetCurrentApplication().gs_devicexml, 
			(PBString)(object)c__imdesktop.GetCurrentApplication().gs_transprefixxml, 
			(PBString)(object)c__imdesktop.GetCurrentApplication().gs_tran_numbering_xml}));
		}
		else 
		{
			lstr_files.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[]{1,4}), new PBString[]{(PBString)(object)c__imdesktop.GetCurrentApplication().gs_devicexml, 
			(PBString)(object)c__imdesktop.GetCurrentApplication().gs_transprefixxml, 
			(PBString)(object)c__imdesktop.GetCurrentApplication().gs_tran_numbering_xml, 
			(PBString)(object)c__imdesktop.GetCurrentApplication().gs_locationxml}));
		}
		// A non-empty message lists what is missing, and nothing is imported in that case.
		ls_message = (PBString)(object)uf_check_for_missing_files(is_path_for_import, (PBUnboundedStringArray)((PBArray)lstr_files).ToUnbounded(typeof(PBString)));
		if ((bool)!c__gf_empty.gf_empty(ls_message)) 
		{
			PBWinFunctions.MessageBox((PBString)"Could not import", ls_message, new PBIconValue(PBIcon.Exclamation));
			return (PBBoolean)false;
		}
		uo_progressctrl.st_status.Text = (PBString)"Importing " + is_devices;
		// The range is 4 for the four StepIt calls below. In multi-location mode only three steps
		// are made because the site stage is skipped.
		uo_progressctrl.hpb_progress.SetRange((PBInt)0, (PBInt)4);
		uo_progressctrl.hpb_progress.OffsetPos((PBInt)0);
		
		try 
		{
			// Site stage: the database copy of the sites is in syslocation, and the file copy is
			// in ln_location.
			if ((bool)!c__gf_getqbmultilocationmode.gf_getqbmultilocationmode()) 
			{
				syslocation = (c__uo_datastore)(object)this.CreateInstance(typeof(c__uo_datastore));
				syslocation.DataObject = "d_location_reservation";
				syslocation.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				count = (PBLong)(object)syslocation.Retrieve();
				ln_location = (c__uo_datastore)(object)this.CreateInstance(typeof(c__uo_datastore));
				ln_location.DataObject = "d_location_reservation";
				ln_location.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				// Unlike the later stages, this stage needs a positive count, so a site file with
				// no rows goes to the error branch.
				count = (PBLong)((PBDataStore)ln_location).ImportFile(new PBSaveAsTypeValue(PBSaveAsType.XML), is_path_for_import + "\\" + c__imdesktop.GetCurrentApplication().gs_locationxml, new PBAny[]{});
				if ((bool)(count > (PBLong)0)) 
				{
					// li_find is the row count before any insert. Every Find below searches only
					// rows 1..li_find, so rows inserted during this loop are never matched.
					li_row = ln_location.RowCount();
					li_find = syslocation.RowCount();
					// Imported rows are processed in ascending locationid order.
					ln_location.SetSort((PBString)"locationid asc");
					ln_location.Sort();
					for (row = (PBLong)1; (bool)(row <= li_row); row += (PBLong)1) 
					{
						// Only rows with a locationid and IsActive equal to 1 are merged; all
						// other rows are ignored.
						if (!(bool)PBSystemFunctions.IsNull(ln_location.GetItemNumber(row, "locationid")) && (bool)(ln_location.GetItemNumber(row, "IsActive") == (PBDouble)1)) 
						{
							// A site whose locationid is already stored is reported and left
							// untouched, even if its name matches.
							if ((bool)(syslocation.Find((PBString)"locationid = " + PBSystemFunctions.String(ln_location.GetItemNumber(row, "locationid")), (PBLong)1, li_find) > (PBLong)0)) 
							{
								PBWinFunctions.MessageBox((PBString)"Warning", (PBString)"Could not import site because its locationid already exists in the system.", new PBIconValue(PBIcon.StopSign));
							}
							else 
							{
								// With a new id, a site whose name matches updates only isactive
								// and comment. Otherwise a new row is inserted, except when the
								// name is "Main".
								ls_find = (PBString)("Name = '" + PBSystemFunctions.String(ln_location.GetItemString(row, "name")) + "'");
								count = (PBLong)syslocation.Find(ls_find, (PBLong)1, li_find);
								if ((bool)(count > (PBLong)0)) 
								{
									syslocation.Object["isactive", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{count})] = (PBAny)ln_location.GetItemNumber(row, "IsActive");
									syslocation.Object["comment", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{count})] = (PBAny)ln_location.GetItemString(row, "Comment");
								}
								else if ((bool)(ln_location.GetItemString(row, "name") != (PBString)"Main")) 
								{
									li_insert = (PBLong)syslocation.InsertRow((PBLong)0);
									// The name is pushed so the id fix-up after the save can find
									// this site.
									lsa_list.Push(ln_location.GetItemString(row, "name").Value);
									syslocation.Object["locationid", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ln_location.GetItemNumber(row, "LocationID");
									syslocation.Object["name", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ln_location.GetItemString(row, "name");
									syslocation.Object["isactive", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ln_location.GetItemNumber(row, "IsActive");
									syslocation.Object["comment", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ln_location.GetItemString(row, "Comment");
								}
							}
						}
					}
					// Saves with AcceptText on and without resetting row status. count keeps this
					// result for the check further down, because the id loop below does not
					// overwrite it.
					count = (PBLong)syslocation.Update((PBBoolean)true, (PBBoolean)false);
					li_index = (PBInt)(short)lsa_list.Count;
					if ((bool)((PBLong)li_index > (PBLong)0)) 
					{
						// Runs once per pushed name. Pop gives them in reverse order of insertion,
						// which does not matter since each update is keyed by name.
						for (id = (PBInt)0; (bool)(id <= (PBInt)((PBLong)li_index-(PBLong)1)); id += (PBInt)1) 
						{
							ls_name_t = PBConvert.ToPBType<PBString>(lsa_list.Pop());
							// Finds the site by name in the imported rows and takes its LocationID
							// from the file.
							li_stack_count = (PBInt)ln_location.GetItemNumber(ln_location.Find((PBString)"name = '" + ls_name_t + "'", (PBLong)1, li_row), "LocationID");
							// Rewrites the stored locationid to the value from the file for every
							// row with that name whose id differs, with the values bound as
							// parameters.
							PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"update location set locationid = ", " where name = ", " and locationid <> ", " "}, new IPBValue[]{li_stack_count, ls_name_t, li_stack_count}), new IPBValue[]{li_stack_count, ls_name_t, li_stack_count}, c__imdesktop.GetCurrentApplication().sqlca);
						}
						// One commit covers all the id updates, and it happens only when
						// gf_checksql returns true.
						if ((bool)c__gf_checksql.gf_checksql((PBString)"", (PBInt)0)) 
						{
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__imdesktop.GetCurrentApplication().sqlca);
						}
					}
					// The save result is checked only after the id fix-up, so an id update can run
					// even when the save failed.
					if ((bool)(count < (PBLong)0)) 
					{
						PBWinFunctions.MessageBox((PBString)"Could not import", (PBString)"Failed to save site data, an internal error occured. \r\nErrorCode: " + PBSystemFunctions.String(count), new PBIconValue(PBIcon.Exclamation));
						return (PBBoolean)false;
					}
				}
				else 
				{
					// Reached when the site file imported zero rows or returned an error code.
					PBWinFunctions.MessageBox((PBString)"Could not import", (PBString)"Failed to import site data, an internal error occured. \r\nErrorCode: " + PBSystemFunctions.String(count), new PBIconValue(PBIcon.Exclamation));
					return (PBBoolean)false;
				}
				uo_progressctrl.hpb_progress.StepIt();
			}
			// Device stage: new datastores are created with d_device_reservation, and the same
			// variables are reused for the device rows.
			syslocation = (c__uo_datastore)(object)this.CreateInstance(typeof(c__uo_datastore));
			syslocation.DataObject = "d_device_reservation";
			syslocation.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			count = (PBLong)(object)syslocation.Retrieve();
			ln_location = (c__uo_datastore)(object)this.CreateInstance(typeof(c__uo_datastore));
			ln_location.DataObject = "d_device_reservation";
			ln_location.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			count = (PBLong)((PBDataStore)ln_location).ImportFile(new PBSaveAsTypeValue(PBSaveAsType.XML), is_path_for_import + "\\" + c__imdesktop.GetCurrentApplication().gs_devicexml, new PBAny[]{});
			// When ImportFile returns -4, the raw file is read as text, reshaped by
			// uf_prepare_old_devices, and imported again with ImportString. Its result then
			// decides the branch below.
			if ((bool)(count == (PBLong)(-4))) 
			{
				fileref = PBWinFunctions.FileOpen(is_path_for_import + "\\" + c__imdesktop.GetCurrentApplication().gs_devicexml, new PBFileModeValue(PBFileMode.TextMode));
				PBWinFunctions.FileReadEx(fileref, ref contents);
				PBWinFunctions.FileClose(fileref);
				count = (PBLong)ln_location.ImportString(new PBSaveAsTypeValue(PBSaveAsType.XML), (PBString)(object)this.uf_prepare_old_devices(contents), new PBAny[]{(PBAny)(PBInt)0});
			}
			// -1: the list was exported with no rows, so there is nothing to merge.
			if ((bool)(count >= (PBLong)(-1))) 
			{
				// As in the site stage, li_find fixes the search range to the rows retrieved from
				// the database.
				li_row = ln_location.RowCount();
				li_find = syslocation.RowCount();
				// The ListID and name of each merged device are appended to larraylist in pairs.
				larraylist = new ArrayList();
				for (row = (PBLong)1; (bool)(row <= li_row); row += (PBLong)1) 
				{
					// Only devices with a ListID and IsActive equal to 1 are merged.
					if (!(bool)PBSystemFunctions.IsNull(ln_location.GetItemString(row, "ListID")) && (bool)(ln_location.GetItemNumber(row, "IsActive") == (PBDouble)1)) 
					{
						larraylist1 = larraylist;
						larraylist1.Add(ln_location.GetItemString(row, "ListID").Value);
						larraylist1.Add(ln_location.GetItemString(row, "name").Value);
						ls_find = (PBString)"ListID = '" + PBSystemFunctions.String(ln_location.Object["listid", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{row}), PBBoolean.True]) + "'";
						// Devices are matched by ListID, not by name.
						count = (PBLong)syslocation.Find(ls_find, (PBLong)1, li_find);
						if ((bool)(count > (PBLong)0)) 
						{
							// A null name is replaced by a single space before it is copied onto
							// the existing row. The insert branch below copies the name as it is.
							if ((bool)PBSystemFunctions.IsNull(ln_location.GetItemString(row, "name"))) 
							{
								ln_location.Object["name", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{row})] = (PBAny)(PBString)" ";
							}
							syslocation.Object["name", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{count})] = (PBAny)ln_location.GetItemString(row, "name");
							syslocation.Object["isactive", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{count})] = (PBAny)ln_location.GetItemNumber(row, "IsActive");
							syslocation.Object["dbremoteid", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{count})] = (PBAny)ln_location.GetItemString(row, "DBRemoteID");
							syslocation.Object["comment", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{count})] = (PBAny)ln_location.GetItemString(row, "Comment");
							// An empty OS becomes "WindowsCE" and an empty OSVersion becomes
							// "6.0.0", both here and in the insert branch.
							if ((bool)c__gf_empty.gf_empty(ln_location.GetItemString(row, "OS"))) 
							{
								syslocation.Object["os", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{count})] = (PBAny)(PBString)"WindowsCE";
							}
							else 
							{
								syslocation.Object["os", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{count})] = (PBAny)ln_location.GetItemString(row, "OS");
							}
							if ((bool)c__gf_empty.gf_empty(ln_location.GetItemString(row, "OSVersion"))) 
							{
								syslocation.Object["osversion", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{count})] = (PBAny)(PBString)"6.0.0";
							}
							else 
							{
								syslocation.Object["osversion", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{count})] = (PBAny)ln_location.GetItemString(row, "OSVersion");
							}
							syslocation.Object["qbloaded", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{count})] = (PBAny)ln_location.GetItemString(row, "QBLoaded");
						}
						else 
						{
							// InsertRow(0) appends after the last row, so the new row lies outside
							// 1..li_find.
							li_insert = (PBLong)syslocation.InsertRow((PBLong)0);
							syslocation.Object["listid", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ln_location.GetItemString(row, "listid");
							syslocation.Object["name", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ln_location.GetItemString(row, "name");
							syslocation.Object["isactive", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ln_location.GetItemNumber(row, "IsActive");
							syslocation.Object["dbremoteid", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ln_location.GetItemString(row, "DBRemoteID");
							syslocation.Object["comment", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ln_location.GetItemString(row, "Comment");
							if ((bool)c__gf_empty.gf_empty(ln_location.GetItemString(row, "OS"))) 
							{
								syslocation.Object["os", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)(PBString)"WindowsCE";
							}
							else 
							{
								syslocation.Object["os", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ln_location.GetItemString(row, "OS");
							}
							if ((bool)c__gf_empty.gf_empty(ln_location.GetItemString(row, "OSVersion"))) 
							{
								syslocation.Object["osversion", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)(PBString)"6.0.0";
							}
							else 
							{
								syslocation.Object["osversion", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ln_location.GetItemString(row, "OSVersion");
							}
							syslocation.Object["qbloaded", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ln_location.GetItemString(row, "QBLoaded");
						}
						// The device datastore is saved after each merged row. The default reset
						// means each save writes only that row's changes.
						count = (PBLong)syslocation.Update((PBBoolean)true);
						// Update returns 1 on success. Any other value stops the import, and
						// devices saved before this row stay saved.
						if (!(bool)(count > (PBLong)0)) 
						{
							PBWinFunctions.MessageBox((PBString)"Could not import", (PBString)"Failed to save devices data, an internal error occured. \r\nErrorCode: " + PBSystemFunctions.String(count), new PBIconValue(PBIcon.Exclamation));
							return (PBBoolean)false;
						}
					}
				}
			}
			else 
			{
				PBWinFunctions.MessageBox((PBString)"Could not import", (PBString)"Failed to import devices data, an internal error occured. \r\nErrorCode: " + PBSystemFunctions.String(count), new PBIconValue(PBIcon.Exclamation));
				return (PBBoolean)false;
			}
			uo_progressctrl.hpb_progress.StepIt();
			// Prefix stage: setting DataObject again replaces the device columns and rows in both
			// datastores with the prefix layout.
			syslocation.DataObject = "d_TransPrefix_reservation";
			syslocation.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			count = (PBLong)(object)syslocation.Retrieve();
			ln_location.DataObject = "d_TransPrefix_reservation";
			ln_location.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			count = (PBLong)((PBDataStore)ln_location).ImportFile(new PBSaveAsTypeValue(PBSaveAsType.XML), is_path_for_import + "\\" + c__imdesktop.GetCurrentApplication().gs_transprefixxml, new PBAny[]{});
			// As with devices, -1 and 0 are accepted. Any lower code goes to the error branch.
			if ((bool)(count >= (PBLong)(-1))) 
			{
				li_row = ln_location.RowCount();
				li_find = syslocation.RowCount();
				for (row = (PBLong)1; (bool)(row <= li_row); row += (PBLong)1) 
				{
					// Rows lacking either a prefix id or a WorkPointID are skipped.
					if (!(bool)PBSystemFunctions.IsNull(ln_location.GetItemString(row, "transprefixid")) && !(bool)PBSystemFunctions.IsNull(ln_location.GetItemString(row, "WorkPointID"))) 
					{
						ls_find = (PBString)"WorkPointID = '" + PBSystemFunctions.String(ln_location.Object["workpointid", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{row}), PBBoolean.True]) + "'";
						// The first match is by workpoint. The null guards that follow make count
						// 0 and ls_find empty rather than null.
						count = (PBLong)syslocation.Find(ls_find, (PBLong)1, li_find);
						if ((bool)PBSystemFunctions.IsNull(count)) 
						{
							count = (PBLong)0;
						}
						if ((bool)PBSystemFunctions.IsNull(ls_find)) 
						{
							ls_find = (PBString)"";
						}
						if ((bool)(count > (PBLong)0)) 
						{
							// When the workpoint already has a prefix row, it is updated only if
							// the incoming prefix is not used by any other row. Otherwise it is reported
							// and left unchanged.
							if ((bool)(syslocation.Find((PBString)"TransPrefix = '" + ln_location.GetItemString(row, "TransPrefix") + "' and GetRow() <> " + PBSystemFunctions.String(count), (PBLong)1, li_find) > (PBLong)0)) 
							{
								PBWinFunctions.MessageBox((PBString)"Error", (PBString)"Could not import device because it contains transaction prefix which already exists in the system.", new PBIconValue(PBIcon.StopSign));
							}
							else 
							{
								syslocation.Object["transprefix", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{count})] = (PBAny)ln_location.GetItemString(row, "TransPrefix");
								syslocation.Object["locationid", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{count})] = (PBAny)ln_location.GetItemNumber(row, "LocationID");
								syslocation.Object["comment", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{count})] = (PBAny)ln_location.GetItemString(row, "Comment");
							}
						}
						else 
						{
							// The workpoint is not stored yet, so the search is repeated by prefix
							// text.
							ls_find = (PBString)"TransPrefix = '" + PBSystemFunctions.String(ln_location.Object["transprefix", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{row}), PBBoolean.True]) + "'";
							count = (PBLong)syslocation.Find(ls_find, (PBLong)1, li_find);
							if ((bool)(count > (PBLong)0)) 
							{
								// The prefix exists, so the search is narrowed to rows with the
								// same prefix and the same LocationID.
								ls_find = ls_find + " and LocationID = " + PBSystemFunctions.String(ln_location.GetItemNumber(row, "LocationID"));
								count = (PBLong)syslocation.Find(ls_find, (PBLong)1, li_find);
								if ((bool)(count > (PBLong)0)) 
								{
									// The same prefix at the same site is reused. It is linked to
									// the workpoint only if workpoint has that listid, and an
									// empty result is stored as null.
									ls_listid = ln_location.GetItemString(row, "WorkPointID");
									ls_name.SetNull();
									la_output = new IPBValue[]{ls_name};
									PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select listid  from workpoint where listid = ", " "}, new IPBValue[]{ls_listid}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_listid}, la_output, new PBDataType[]{PBDataType.String}, c__imdesktop.GetCurrentApplication().sqlca);
									ls_name = (PBString)la_output[0];
									if ((bool)c__gf_empty.gf_empty(ls_name)) 
									{
										ls_name.SetNull();
									}
									syslocation.Object["workpointid", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{count})] = (PBAny)ls_name;
									syslocation.Object["comment", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{count})] = (PBAny)ln_location.GetItemString(row, "Comment");
								}
								else 
								{
									// The prefix belongs to another site, so a fresh one is
									// generated: "Main" for LocationID 1, "Mobile" for any other
									// value.
									if ((bool)(ln_location.GetItemNumber(row, "LocationID") != (PBDouble)1)) 
									{
										ls_find = c__imdesktop.GetCurrentApplication().sqlca.hf_get_next_transactions_prefix((PBString)"Mobile");
									}
									else 
									{
										ls_find = c__imdesktop.GetCurrentApplication().sqlca.hf_get_next_transactions_prefix((PBString)"Main");
									}
									// A nonzero SQLCode after prefix generation stops the whole
									// import.
									if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != (PBLong)0)) 
									{
										PBWinFunctions.MessageBox((PBString)"Error", (PBString)"Can not receive transaction prefix. SQL Error:\n\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
										return (PBBoolean)false;
									}
									if ((bool)PBSystemFunctions.IsNull(ls_find)) 
									{
										ls_find = (PBString)"";
									}
									// A null generated prefix becomes an empty string, and then
									// surrounding spaces are trimmed.
									ls_find = PBSystemFunctions.Trim(ls_find);
									// The new row gets the generated prefix, not the one from the
									// file. Its workpoint is looked up the same way as above.
									li_insert = (PBLong)syslocation.InsertRow((PBLong)0);
									syslocation.Object["locationid", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ln_location.GetItemNumber(row, "LocationID");
									ls_listid = ln_location.GetItemString(row, "WorkPointID");
									ls_name.SetNull();
									la_output = new IPBValue[]{ls_name};
									PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select listid  from workpoint where listid = ", " "}, new IPBValue[]{ls_listid}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_listid}, la_output, new PBDataType[]{PBDataType.String}, c__imdesktop.GetCurrentApplication().sqlca);
									ls_name = (PBString)la_output[0];
									if ((bool)c__gf_empty.gf_empty(ls_name)) 
									{
										ls_name.SetNull();
									}
									syslocation.Object["workpointid", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ls_name;
									syslocation.Object["transprefix", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ls_find;
									syslocation.Object["comment", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ln_location.GetItemString(row, "Comment");
								}
							}
							else 
							{
								// The prefix is unused, so a row is inserted with the prefix from
								// the file.
								li_insert = (PBLong)syslocation.InsertRow((PBLong)0);
								syslocation.Object["locationid", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ln_location.GetItemNumber(row, "LocationID");
								ls_listid = ln_location.GetItemString(row, "WorkPointID");
								// The workpoint lookup runs only when the file gives a non-empty
								// WorkPointID; otherwise the link is null.
								if ((bool)!c__gf_empty.gf_empty(ls_listid)) 
								{
									ls_name.SetNull();
									la_output = new IPBValue[]{ls_name};
									PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select listid  from workpoint where listid = ", " "}, new IPBValue[]{ls_listid}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_listid}, la_output, new PBDataType[]{PBDataType.String}, c__imdesktop.GetCurrentApplication().sqlca);
									ls_name = (PBString)la_output[0];
								}
								else 
								{
									ls_name.SetNull();
								}
								syslocation.Object["workpointid", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ls_name;
								syslocation.Object["transprefix", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ln_location.GetItemString(row, "TransPrefix");
								syslocation.Object["comment", (PBUInt)1, (PBUnboundedLongArray)new PBUnboundedLongArray(new PBLong[]{li_insert})] = (PBAny)ln_location.GetItemString(row, "Comment");
							}
						}
					}
				}
				// All prefix changes are saved at once, without resetting row status. A negative
				// result stops the import.
				count = (PBLong)syslocation.Update((PBBoolean)true, (PBBoolean)false);
				if ((bool)(count < (PBLong)0)) 
				{
					PBWinFunctions.MessageBox((PBString)"Could not import", (PBString)"Failed to save TransPrefix data, an internal error occured. \r\nErrorCode: " + PBSystemFunctions.String(count), new PBIconValue(PBIcon.Exclamation));
					return (PBBoolean)false;
				}
			}
			else 
			{
				// Reached when the prefix file import returns a code below -1.
				PBWinFunctions.MessageBox((PBString)"Could not import", (PBString)"Failed to import TransPrefix data, an internal error occured. \r\nErrorCode: " + PBSystemFunctions.String(count), new PBIconValue(PBIcon.Exclamation));
				return (PBBoolean)false;
			}
			uo_progressctrl.hpb_progress.StepIt();
			// Transaction numbering is the last stage, and its failure makes this method return
			// false.
			if ((bool)!this.uf_import_trannumbering()) 
			{
				return (PBBoolean)false;
			}
			uo_progressctrl.hpb_progress.StepIt();
		}
		catch (DivideByZeroException ) 
		{
			// Each caught .NET exception is turned into the matching PowerBuilder runtime error.
			// The finally block still destroys the current datastores.
			PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero);
			throw new Exception();
		}
		catch (NullReferenceException ) 
		{
			PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReferenced);
			throw new Exception();
		}
		catch (IndexOutOfRangeException ) 
		{
			PBRuntimeError.Throw(RuntimeErrorCode.OutOfBounds);
			throw new Exception();
		}
		finally 
		{
			((IPBSession)PBSession.CurrentSession).DestroyObject(syslocation);
			((IPBSession)PBSession.CurrentSession).DestroyObject(ln_location);
		}
		// Reached only after all stages have saved without error.
		return (PBBoolean)true;
	}
}
