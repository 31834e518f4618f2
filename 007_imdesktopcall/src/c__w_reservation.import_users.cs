/*
 * Imports system users and their per-user settings from two XML files in the folder held in
 * is_path_for_import, writing them to the database through sqlca. It returns True when the import
 * runs to the end and False after any failure it reports. Both files must exist before anything is
 * loaded. Users are handled first: the user file is loaded into one datastore and merged, row by
 * row, into a second datastore that holds the current users, which is then saved. Settings follow
 * the same load-and-merge pattern but are added only for users present in the saved user set, so
 * the user step must come first. Fixed SQL statements then rename settings and grant settings to
 * every user.
 */
#pragma warning disable 109
using System;
using Sybase.PowerBuilder;


public partial class @c__w_reservation : c__uo_window
{
	/// <summary>
	/// The user rows are saved by their own Update before the settings file is read, so a later
	/// failure returns False with the users already written.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_import_users", new string[] {}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBBoolean @uf_import_users()
	{
		// Holds the Find expressions built from imported values. It is rebuilt before every
		// search.
		Sybase.PowerBuilder.PBString @ls_where = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong @ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong @ll_rc = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Bounds every Find on the users datastore. It is read again after the user save so that
		// the settings step can search newly added users.
		Sybase.PowerBuilder.PBLong @ll_users_to_create_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong @ll_user_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Bounds the Find on the settings datastore. It is read once, before the settings loop.
		Sybase.PowerBuilder.PBLong @ll_settings_to_create_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong @ll_new_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Becomes True only when the settings file had to be loaded through the sales layout. In
		// that case the isactive test on settings rows is bypassed.
		Sybase.PowerBuilder.PBBoolean @lb_sales = new Sybase.PowerBuilder.PBBoolean(false);
		// An empty result from the missing-files check means both files were found.
		Sybase.PowerBuilder.PBString @ls_path_missed_files = new Sybase.PowerBuilder.PBString("");
		Sybase.PowerBuilder.PBBoundedStringArray @ls_inp_files;
		c__uo_datastore @ldw_user_settings;
		c__uo_datastore @ldw_user__users_to_create;
		c__uo_datastore @ldw_import;

		// Both file names come from application globals. The bounded array from 1 to 2 is turned
		// into an unbounded one for uf_check_for_missing_files.
		@ls_inp_files = ((Sybase.PowerBuilder.PBBoundedStringArray)(new Sybase.PowerBuilder.PBBoundedStringArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[] {1, 2}), new Sybase.PowerBuilder.PBString[] {c__imdesktop.GetCurrentApplication().gs_userxml, c__imdesktop.GetCurrentApplication().gs_user_sett_xml})).ToBounded(typeof(Sybase.PowerBuilder.PBString), new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[] {1, 2})));
		@ldw_user_settings = null;
		@ldw_user__users_to_create = null;
		@ldw_import = null;

		@ls_path_missed_files = this.uf_check_for_missing_files(@is_path_for_import, ((Sybase.PowerBuilder.PBUnboundedStringArray)(@ls_inp_files).ToUnbounded(typeof(Sybase.PowerBuilder.PBString))));

		// A non-empty result from the check becomes the message text. The method then returns
		// before any datastore is created.
		if ((bool)!c__gf_empty.gf_empty(@ls_path_missed_files))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Could not import"), @ls_path_missed_files, new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.StopSign));
			return new Sybase.PowerBuilder.PBBoolean(false);
		}

		//------------------------------------
		// Import users
		//------------------------------------
		try {
		// This datastore is filled from the database with the users as they stand now. It is the
		// target that imported rows are merged into and that gets saved.
		@ldw_user__users_to_create = ((c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore)));
		@ldw_user__users_to_create.DataObject = "d_user_reservation";
		@ldw_user__users_to_create.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		@ll_rc = @ldw_user__users_to_create.Retrieve();
		// The import datastore uses the same data object, so its columns line up with the target
		// when values are copied across.
		@ldw_import = ((c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore)));
		@ldw_import.DataObject = "d_user_reservation";
		@ldw_import.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		// The file path is is_path_for_import, a backslash and the user file name. A negative
		// result sends the load down the sales-layout path below.
		@ll_rc = @ldw_import.ImportFile(new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.XML), @is_path_for_import + new Sybase.PowerBuilder.PBString("\\") + c__imdesktop.GetCurrentApplication().gs_userxml, new Sybase.PowerBuilder.PBAny[0]);
		if ((bool)(@ll_rc < (Sybase.PowerBuilder.PBLong)0))
		{
			// The same file is tried again with the sales layout. The second result replaces the
			// first and is the one the check below tests.
			@ldw_import.DataObject = "d_user_reservation_sales";
			@ldw_import.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			@ll_rc = @ldw_import.ImportFile(new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.XML), @is_path_for_import + new Sybase.PowerBuilder.PBString("\\") + c__imdesktop.GetCurrentApplication().gs_userxml, new Sybase.PowerBuilder.PBAny[0]);
		}

		// Only results below -1 stop the import here. A result of -1 falls through, and the loop
		// runs over whatever rows the import datastore holds.
		if (!(bool)(@ll_rc >= (Sybase.PowerBuilder.PBLong)(-1)))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Could not import"), new Sybase.PowerBuilder.PBString("Failed to import users data, an internal error occured. \r\nErrorCode: ") + Sybase.PowerBuilder.PBSystemFunctions.String(@ll_rc), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.StopSign));
			return new Sybase.PowerBuilder.PBBoolean(false);
		}

		// Both counts are read once. ll_user_count sizes the loop and the progress bar, and
		// ll_users_to_create_count bounds every Find in the loop.
		@ll_user_count = @ldw_import.RowCount();
		@ll_users_to_create_count = @ldw_user__users_to_create.RowCount();

		uo_progressctrl.st_status.Text = new Sybase.PowerBuilder.PBString("Importing ") + @is_users;
		// The upper bound is the imported row count cast to PBInt. Rows skipped for a null listid
		// or rejected as duplicates never step the bar, so it can stop short of the end.
		uo_progressctrl.hpb_progress.SetRange(new Sybase.PowerBuilder.PBInt(0), (Sybase.PowerBuilder.PBInt)@ll_user_count);
		uo_progressctrl.hpb_progress.OffsetPos(new Sybase.PowerBuilder.PBInt(0));

		for (@ll_row = (Sybase.PowerBuilder.PBLong)1; (bool)(@ll_row <= @ll_user_count); @ll_row += (Sybase.PowerBuilder.PBLong)1)
		{
			// Rows with a null listid are skipped entirely.
			if (!(bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(@ldw_import.GetItemString(@ll_row, new Sybase.PowerBuilder.PBString("listid"))))
			{
				// Only rows whose isactive equals 1 are merged. Inactive rows still step the
				// progress bar but never touch the target.
				if ((bool)(@ldw_import.GetItemNumber(@ll_row, new Sybase.PowerBuilder.PBString("isactive")) == (Sybase.PowerBuilder.PBDouble)(new Sybase.PowerBuilder.PBInt(1))))
				{
					// The match key is the imported listid between single quotes. For example, a
					// listid of 80 gives ListID = '80'.
					@ls_where = new Sybase.PowerBuilder.PBString("ListID = '") + Sybase.PowerBuilder.PBSystemFunctions.String(@ldw_import.Object[new Sybase.PowerBuilder.PBString("listid"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_row}), Sybase.PowerBuilder.PBBoolean.True]) + new Sybase.PowerBuilder.PBString("'");
					// Find searches from row 1 to the count read before the loop, so rows appended
					// by this loop fall outside the range.
					@ll_rc = @ldw_user__users_to_create.Find(@ls_where, (Sybase.PowerBuilder.PBLong)1, @ll_users_to_create_count);
					if ((bool)(@ll_rc > (Sybase.PowerBuilder.PBLong)0))
					{
						//when user exists update by ListID
						@ldw_user__users_to_create.Object[new Sybase.PowerBuilder.PBString("name"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_rc})] = @ldw_import.GetItemString(@ll_row, new Sybase.PowerBuilder.PBString("name"));
						// An existing user keeps its row and listid. Only name, isactive, login
						// and password are overwritten.
						@ldw_user__users_to_create.Object[new Sybase.PowerBuilder.PBString("isactive"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_rc})] = @ldw_import.GetItemNumber(@ll_row, new Sybase.PowerBuilder.PBString("isactive"));
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(@ldw_import.GetItemString(@ll_row, new Sybase.PowerBuilder.PBString("login"))))
						{
							// A null login is replaced with a single space in the import row
							// before it is copied, so an updated user never receives a null login.
							@ldw_import.Object[new Sybase.PowerBuilder.PBString("login"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_row})] = new Sybase.PowerBuilder.PBString(" ");
						}

						@ldw_user__users_to_create.Object[new Sybase.PowerBuilder.PBString("login"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_rc})] = @ldw_import.GetItemString(@ll_row, new Sybase.PowerBuilder.PBString("login"));
						// The password is copied exactly as read from the import row.
						@ldw_user__users_to_create.Object[new Sybase.PowerBuilder.PBString("password"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_rc})] = @ldw_import.GetItemString(@ll_row, new Sybase.PowerBuilder.PBString("password"));
					}
					else
					{
						//check for duplicatio by login, name
						@ls_where = new Sybase.PowerBuilder.PBString("Upper(Name) = Upper('") + @ldw_import.GetItemString(@ll_row, new Sybase.PowerBuilder.PBString("name")) + new Sybase.PowerBuilder.PBString("') or Upper(Login) = Upper('") + @ldw_import.GetItemString(@ll_row, new Sybase.PowerBuilder.PBString("login")) + new Sybase.PowerBuilder.PBString("')");
						// Upper is applied on both sides, so a name or login that differs only in
						// letter case counts as already taken.
						@ll_rc = @ldw_user__users_to_create.Find(@ls_where, (Sybase.PowerBuilder.PBLong)1, @ll_users_to_create_count);
						if ((bool)(@ll_rc > (Sybase.PowerBuilder.PBLong)0))
						{
							// Each rejected row raises its own message box, and the loop then
							// moves on to the next row.
							Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Import system user"), new Sybase.PowerBuilder.PBString("Cannot import user ") + @ldw_import.GetItemString(@ll_row, new Sybase.PowerBuilder.PBString("name")) + new Sybase.PowerBuilder.PBString(" because he contains name or login which already exists in the system."), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Information));
							// The continue jumps past StepIt, so a rejected row does not advance
							// the progress bar.
							continue;
						}

						//the user does not exists -> import
						@ll_new_row = @ldw_user__users_to_create.InsertRow((Sybase.PowerBuilder.PBLong)0);
						// InsertRow(0) appended this row at the end. It takes its five columns
						// from the import row, without the null-login replacement used for
						// updates.
						@ldw_user__users_to_create.Object[new Sybase.PowerBuilder.PBString("listid"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_new_row})] = @ldw_import.GetItemString(@ll_row, new Sybase.PowerBuilder.PBString("listid"));
						@ldw_user__users_to_create.Object[new Sybase.PowerBuilder.PBString("name"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_new_row})] = @ldw_import.GetItemString(@ll_row, new Sybase.PowerBuilder.PBString("name"));
						@ldw_user__users_to_create.Object[new Sybase.PowerBuilder.PBString("isactive"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_new_row})] = @ldw_import.GetItemNumber(@ll_row, new Sybase.PowerBuilder.PBString("isactive"));
						@ldw_user__users_to_create.Object[new Sybase.PowerBuilder.PBString("login"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_new_row})] = @ldw_import.GetItemString(@ll_row, new Sybase.PowerBuilder.PBString("login"));
						@ldw_user__users_to_create.Object[new Sybase.PowerBuilder.PBString("password"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_new_row})] = @ldw_import.GetItemString(@ll_row, new Sybase.PowerBuilder.PBString("password"));
					}
				}

				// The bar steps once for each row that has a listid and is not rejected as a
				// duplicate.
				uo_progressctrl.hpb_progress.StepIt();
			}
		}

		// Update(True, False) accepts pending edits and keeps the row flags. The datastore is
		// destroyed in finally, so the kept flags are never reused.
		@ll_rc = (Sybase.PowerBuilder.PBLong)@ldw_user__users_to_create.Update(new Sybase.PowerBuilder.PBBoolean(true), new Sybase.PowerBuilder.PBBoolean(false));
		if ((bool)(@ll_rc < (Sybase.PowerBuilder.PBLong)0))
		{
			// A negative Update result is reported with its code and stops the import before the
			// settings file is read.
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Could not import"), new Sybase.PowerBuilder.PBString("Failed to save users data. \r\nErrorCode: ") + Sybase.PowerBuilder.PBSystemFunctions.String(@ll_rc), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.StopSign));
			return new Sybase.PowerBuilder.PBBoolean(false);
		}

		//------------------------------------
		// Import settings
		//------------------------------------		
		@ldw_user_settings = ((c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore)));
		// The settings target is filled from the database with the settings as they stand now.
		@ldw_user_settings.DataObject = "d_user_sett_reservation";
		@ldw_user_settings.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		@ll_rc = @ldw_user_settings.Retrieve();
		// The same import datastore is reused with the settings layout, which replaces the user
		// rows it held.
		@ldw_import.DataObject = "d_user_sett_reservation";
		@ldw_import.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		@ll_rc = @ldw_import.ImportFile(new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.XML), @is_path_for_import + new Sybase.PowerBuilder.PBString("\\") + c__imdesktop.GetCurrentApplication().gs_user_sett_xml, new Sybase.PowerBuilder.PBAny[0]);
		if ((bool)(@ll_rc < (Sybase.PowerBuilder.PBLong)0))
		{
			@ldw_import.DataObject = "d_user_sett_reservation_sales";
			@ldw_import.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			@ll_rc = @ldw_import.ImportFile(new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.XML), @is_path_for_import + new Sybase.PowerBuilder.PBString("\\") + c__imdesktop.GetCurrentApplication().gs_user_sett_xml, new Sybase.PowerBuilder.PBAny[0]);
			// lb_sales is set even when this second load also fails. The check below then decides
			// whether the import continues.
			@lb_sales = new Sybase.PowerBuilder.PBBoolean(true);
		}

		// As with users, only results below -1 stop the import.
		if (!(bool)(@ll_rc >= (Sybase.PowerBuilder.PBLong)(-1)))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Could not import"), new Sybase.PowerBuilder.PBString("Failed to import user settings data, an internal error occured. \r\nErrorCode: ") + Sybase.PowerBuilder.PBSystemFunctions.String(@ll_rc), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.StopSign));
			return new Sybase.PowerBuilder.PBBoolean(false);
		}

		// From here ll_user_count holds the number of imported settings rows, not users.
		@ll_user_count = @ldw_import.RowCount();
		// Read again after the save, so that users appended by the first loop are included in the
		// ListID search below.
		@ll_users_to_create_count = @ldw_user__users_to_create.RowCount();
		@ll_settings_to_create_count = @ldw_user_settings.RowCount();

		for (@ll_row = (Sybase.PowerBuilder.PBLong)1; (bool)(@ll_row <= @ll_user_count); @ll_row += (Sybase.PowerBuilder.PBLong)1)
		{
			// A settings row is merged when its SystemUser is not null and either isactive equals
			// 1 or lb_sales is True. The single | evaluates both sides, so isactive is read even
			// when lb_sales is True.
			if (!(bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(@ldw_import.GetItemString(@ll_row, new Sybase.PowerBuilder.PBString("SystemUser"))) && (bool)((@ldw_import.GetItemNumber(@ll_row, new Sybase.PowerBuilder.PBString("isactive")) == (Sybase.PowerBuilder.PBDouble)(new Sybase.PowerBuilder.PBInt(1))) | @lb_sales))
			{
				// The key combines SystemUser and Setting. For example, user 80 with setting Admin
				// gives SystemUser = '80' and Setting = 'Admin'.
				@ls_where = new Sybase.PowerBuilder.PBString("SystemUser = '") + Sybase.PowerBuilder.PBSystemFunctions.String(@ldw_import.Object[new Sybase.PowerBuilder.PBString("systemuser"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_row}), Sybase.PowerBuilder.PBBoolean.True]) + new Sybase.PowerBuilder.PBString("'") + new Sybase.PowerBuilder.PBString(" and Setting = '") + Sybase.PowerBuilder.PBSystemFunctions.String(@ldw_import.Object[new Sybase.PowerBuilder.PBString("setting"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_row}), Sybase.PowerBuilder.PBBoolean.True]) + new Sybase.PowerBuilder.PBString("'");
				@ll_rc = @ldw_user_settings.Find(@ls_where, (Sybase.PowerBuilder.PBLong)1, @ll_settings_to_create_count);
				if ((bool)(@ll_rc > (Sybase.PowerBuilder.PBLong)0))
				{
					// An existing setting keeps its row. Its string, numeric and bool values are
					// overwritten from the import row.
					@ldw_user_settings.Object[new Sybase.PowerBuilder.PBString("stringvalue"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_rc})] = @ldw_import.GetItemString(@ll_row, new Sybase.PowerBuilder.PBString("StringValue"));
					@ldw_user_settings.Object[new Sybase.PowerBuilder.PBString("numericvalue"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_rc})] = @ldw_import.GetItemNumber(@ll_row, new Sybase.PowerBuilder.PBString("NumericValue"));
					@ldw_user_settings.Object[new Sybase.PowerBuilder.PBString("boolvalue"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_rc})] = @ldw_import.GetItemNumber(@ll_row, new Sybase.PowerBuilder.PBString("BoolValue"));
				}
				else
				{
					// The setting's SystemUser is compared case-insensitively with ListID in the
					// users datastore, which now includes the users just saved.
					@ls_where = new Sybase.PowerBuilder.PBString("Upper(ListID) = Upper('") + Sybase.PowerBuilder.PBSystemFunctions.String(@ldw_import.Object[new Sybase.PowerBuilder.PBString("systemuser"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_row}), Sybase.PowerBuilder.PBBoolean.True]) + new Sybase.PowerBuilder.PBString("')");
					//check if user exists in the system
					@ll_rc = @ldw_user__users_to_create.Find(@ls_where, (Sybase.PowerBuilder.PBLong)1, @ll_users_to_create_count);
					if ((bool)(@ll_rc > (Sybase.PowerBuilder.PBLong)0))
					{
						//only if the user exits, insert the setting
						@ll_new_row = @ldw_user_settings.InsertRow((Sybase.PowerBuilder.PBLong)0);
						// A new setting is appended only for a known user. A setting whose user is
						// not found is dropped without a message.
						@ldw_user_settings.Object[new Sybase.PowerBuilder.PBString("systemuser"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_new_row})] = @ldw_import.GetItemString(@ll_row, new Sybase.PowerBuilder.PBString("SystemUser"));
						@ldw_user_settings.Object[new Sybase.PowerBuilder.PBString("setting"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_new_row})] = @ldw_import.GetItemString(@ll_row, new Sybase.PowerBuilder.PBString("Setting"));
						@ldw_user_settings.Object[new Sybase.PowerBuilder.PBString("stringvalue"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_new_row})] = @ldw_import.GetItemString(@ll_row, new Sybase.PowerBuilder.PBString("StringValue"));
						@ldw_user_settings.Object[new Sybase.PowerBuilder.PBString("numericvalue"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_new_row})] = @ldw_import.GetItemNumber(@ll_row, new Sybase.PowerBuilder.PBString("NumericValue"));
						@ldw_user_settings.Object[new Sybase.PowerBuilder.PBString("boolvalue"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] {@ll_new_row})] = @ldw_import.GetItemNumber(@ll_row, new Sybase.PowerBuilder.PBString("BoolValue"));
					}
				}
			}
		}

		// Same Update arguments as the user save. A negative result is reported and returns False,
		// with the users already saved.
		@ll_rc = (Sybase.PowerBuilder.PBLong)@ldw_user_settings.Update(new Sybase.PowerBuilder.PBBoolean(true), new Sybase.PowerBuilder.PBBoolean(false));
		if ((bool)(@ll_rc < (Sybase.PowerBuilder.PBLong)0))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Could not import"), new Sybase.PowerBuilder.PBString("Failed to save user settings data. \r\nErrorCode: ") + Sybase.PowerBuilder.PBSystemFunctions.String(@ll_rc), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.StopSign));
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		// One more step on the progress bar marks the settings step as done.
		uo_progressctrl.hpb_progress.StepIt();
		}
		catch (System.DivideByZeroException pbexception)
		{
			// Each catch maps a .NET exception to the matching runtime error code.
			Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.DivideByZero);
			throw new Exception();
		}
		catch (System.NullReferenceException pbexception)
		{
			Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NullObjectReference);
			throw new Exception();
		}
		catch (System.IndexOutOfRangeException pbexception)
		{
			Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.IndexOutOfBounds);
			throw new Exception();
		}
		finally
		{
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(@ldw_user__users_to_create);
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(@ldw_import);
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(@ldw_user_settings);
		}
		// These statements run after finally has destroyed the datastores and do not use them.
		// Their results are not checked, and the method returns True whatever they do. This insert
		// copies each user's BoolValue for the combined setting into a new Invoice setting. It
		// must run before the update below, which renames the combined setting and would leave
		// this select with nothing to read.
		Sybase.PowerBuilder.DB.PBSQL.Insert(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {
"insert INTO \"SystemUserSetting\" (\"SystemUser\",\"Setting\",\"BoolValue\") " +
"  (select \"SystemUser\",'Invoice',\"BoolValue\" " +
"   from SystemUserSetting as SystemUserSettingOld " +
"   where SystemUserSettingOld.Setting ='Invoice.CreditMemo.SalesReceipt.Payment' " +
"  )"
}, null), null, c__imdesktop.GetCurrentApplication().sqlca);
		// Renames the combined setting for every user once its Invoice copy exists.
		Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {
"update SystemUserSetting " +
"   set Setting ='CreditMemo.SalesReceipt.Payment' " +
"   where Setting ='Invoice.CreditMemo.SalesReceipt.Payment' "
}, null), null, c__imdesktop.GetCurrentApplication().sqlca);
		// The on existing skip clause leaves rows that already exist untouched. Every SystemUser
		// gets Admin with BoolValue 1 only where no such row is present.
		Sybase.PowerBuilder.DB.PBSQL.Insert(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {
"insert INTO \"SystemUserSetting\" (\"SystemUser\",\"Setting\",\"BoolValue\")on existing skip " +
"   (select \"ListID\",'Admin',1 " +
"   from SystemUser)"
}, null), null, c__imdesktop.GetCurrentApplication().sqlca);
		// Same pattern for Admin:Settings, granted to every user in SystemUser.
		Sybase.PowerBuilder.DB.PBSQL.Insert(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {
"insert INTO \"SystemUserSetting\" (\"SystemUser\",\"Setting\",\"BoolValue\")on existing skip " +
"   (select \"ListID\",'Admin:Settings',1 " +
"   from SystemUser)"
}, null), null, c__imdesktop.GetCurrentApplication().sqlca);
		// Admin:Reports is granted only when gs_functionality is anything other than exactly INV.
		if ((bool)(c__imdesktop.GetCurrentApplication().gs_functionality != new Sybase.PowerBuilder.PBString("INV")))
		{
			Sybase.PowerBuilder.DB.PBSQL.Insert(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {
"insert INTO \"SystemUserSetting\" (\"SystemUser\",\"Setting\",\"BoolValue\")on existing skip " +
"   (select \"ListID\",'Admin:Reports',1 " +
"   from SystemUser)"
}, null), null, c__imdesktop.GetCurrentApplication().sqlca);
		}

		// Reached only when every checked step succeeded. The fixed statements above do not affect
		// this result.
		return new Sybase.PowerBuilder.PBBoolean(true);
	}
}
