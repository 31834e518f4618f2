/*
 * Exports one report and its settings from the database as a SQL script named after the report id,
 * written into the executable's folder. The report row is loaded into one datastore and the
 * setting rows into another. The script gets a delete statement, one insert-or-update statement
 * for the report and one per setting row, with the columns in each statement chosen by their
 * DataWindow column type. A cursor then adds comment lines naming settings whose Value is blank,
 * and the script ends with a commit. Both datastores are destroyed before every return.
 */
using System.IO;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBWinFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;
using PBSession = Sybase.PowerBuilder.Win.PBSession;

public class c__gf_get_report_from_database : PBFunction_Object
{

		/// <summary>
		/// Returns true only after the whole script is written and the file closed. It returns
		/// false when the report has no row, the settings retrieve fails, the file cannot be
		/// opened, or either datastore lists no objects.
		/// </summary>
		public static PBBoolean gf_get_report_from_database(PBString as_report_id)
		{
			c__uo_datastore dswork;
			c__uo_datastore dssetting;
			PBString ls_file;
			PBString ls_appl_path;
			PBString ls_sql;
			PBString ls_sqlwrk;
			PBInt li_file;
			PBInt li_row;
			PBString ls_name;
			PBString ls_coltype;
			PBString ls_coltype2;
			// Reused: it is filled first with the report datastore's object names, then
			// overwritten with the setting datastore's names.
			PBUnboundedStringArray lsa_objects = new PBUnboundedStringArray();
			// Starts at the default value so the first fetch has a typed output slot to fill.
			PBString ls_value = PBString.DefaultValue;
			PBLong ll_count;
			PBLong ll_cnt;
			DBCursor lc_settings;
			IPBValue[] la_values;

			dswork = (c__uo_datastore)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(c__uo_datastore));
			dswork.DataObject = new PBString("d_report_export");
			dswork.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			
			// Retrieve returns the row count, so anything under 1 means there is no report row to
			// export or the retrieve failed.
			li_row = (PBInt)dswork.Retrieve(as_report_id);
			if (li_row < new PBInt(1)) 
			{
				if (PBSystemFunctions.IsValid(dswork))
				{
					((IPBSession)PBSession.CurrentSession).DestroyObject(dswork);
				}
				return new PBBoolean(false);
			}
			dssetting = (c__uo_datastore)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(c__uo_datastore));
			dssetting.DataObject = new PBString("d_report_settings_export");
			dssetting.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			
			// A report with zero settings is still exported; only a negative result, which is a
			// retrieve error, aborts.
			li_row = (PBInt)dssetting.Retrieve(as_report_id);
			if (li_row < new PBInt(0)) 
			{
				if (PBSystemFunctions.IsValid(dswork))
				{
					((IPBSession)PBSession.CurrentSession).DestroyObject(dswork);
				}
				if (PBSystemFunctions.IsValid(dssetting))
				{
					((IPBSession)PBSession.CurrentSession).DestroyObject(dssetting);
				}
				return new PBBoolean(false);
			}
			
			ls_appl_path = new PBString(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath));
			// For report id SALES the path is the executable's directory followed by \SALES.sql;
			// Replace mode overwrites an earlier export.
			ls_file = ls_appl_path + new PBString("\\") + as_report_id + new PBString(".sql");

			li_file = PBWinFunctions.FileOpen(ls_file, new PBFileModeValue(PBFileMode.LineMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.LockReadWrite), new PBWriteModeValue(PBWriteMode.Replace));
			if (li_file == new PBInt(-1)) 
			{
				if (PBSystemFunctions.IsValid(dswork))
				{
					((IPBSession)PBSession.CurrentSession).DestroyObject(dswork);
				}
				if (PBSystemFunctions.IsValid(dssetting))
				{
					((IPBSession)PBSession.CurrentSession).DestroyObject(dssetting);
				}
				PBWinFunctions.MessageBox( new PBString("Error"),  new PBString("Can not create/open file"));
				return new PBBoolean(false);
			}
			
			// The delete comes first so that running the script replaces the report. Upper is
			// applied to both the column and the literal, so the match ignores case.
			PBWinFunctions.FileWrite(li_file, new PBString("delete from \"Report\" where Upper(\"ListID\") = '") + PBSystemFunctions.Upper(as_report_id) + new PBString("';"));
			PBWinFunctions.FileWrite(li_file, new PBString(" "));
			// The DataWindow object names arrive tab-separated; an empty list means there are no
			// columns to build the insert from.
			if (c__gf_str2array.gf_str2array(dswork.Describe(new PBString("DataWindow.Objects")), new PBString("\t"), ref lsa_objects) > new PBInt(0))
			{
				ls_sql = new PBString("insert into \"Report\" (\"ListID\", \"Name\"");
				// The Name value is quote-escaped like the other string columns.
				ls_sqlwrk = new PBString(") on existing update values ('") + as_report_id + new PBString("', '") + c__gf_replace.gf_replace(dswork.GetItemString(1, new PBString("Name")), new PBString("'"), new PBString("''")) + new PBString("'");
				// ListID and Name are skipped here because they are already fixed at the start of
				// both the column list and the value list.
				for (ll_count = new PBLong(1); ll_count <= PBSystemFunctions.UpperBound(lsa_objects); ll_count += new PBLong(1)) 
				{
					if (!((PBSystemFunctions.Upper((PBString)lsa_objects[ll_count]) == PBSystemFunctions.Upper(new PBString("ListID"))) || (PBSystemFunctions.Upper((PBString)lsa_objects[ll_count]) == PBSystemFunctions.Upper(new PBString("Name")))))
					{
						ls_name = (PBString)lsa_objects[ll_count];
						ls_coltype = dswork.Describe(ls_name + new PBString(".coltype"));
						ls_coltype2 = c__gf_token.gf_token(ls_coltype, new PBString("()."), new PBInt(1));
						// Lower-casing the type token lets the comparisons below use lower-case
						// names only.
						ls_coltype2 = PBSystemFunctions.Lower(ls_coltype2);
						// Character columns are written only when not empty, with single quotes
						// doubled, so O'Brien becomes 'O''Brien'.
						if ((ls_coltype2 == new PBString("char")) || (ls_coltype2 == new PBString("varchar")) || (ls_coltype2 == new PBString("string"))) 
						{
							if (!c__gf_empty.gf_empty (dswork.GetItemString(1, ls_name)))
							{
								ls_sql += new PBString(", \"") + ls_name + new PBString("\"");
								ls_sqlwrk += new PBString(", '") + c__gf_replace.gf_replace(dswork.GetItemString(1, ls_name), new PBString("'"), new PBString("''")) + new PBString("'");
							}
						}  
						else if ((ls_coltype2 == new PBString("long")) || (ls_coltype2 == new PBString("number")) || (ls_coltype2 == new PBString("int")) || (ls_coltype2 == new PBString("integer")) || (ls_coltype2 == new PBString("decimal")) || (ls_coltype2 == new PBString("bit"))) 
						{
							// Numbers go in unquoted. A null number leaves its column out of both
							// lists, so the two lists stay the same length.
							if (!PBSystemFunctions.IsNull(dswork.GetItemNumber(1, ls_name)))
							{
								ls_sql += new PBString(", \"") + ls_name + new PBString("\"");
								ls_sqlwrk += new PBString(", ") + PBSystemFunctions.String(dswork.GetItemNumber(1, ls_name));
							}
						} 
						else if ((ls_coltype2 == new PBString("date")) && (!PBSystemFunctions.IsNull(dswork.GetItemDate (1, ls_name)))) 
						{
							// Dates are quoted in yyyy-mm-dd form. Columns of any type not handled
							// in these branches are left out of the report statement.
							ls_sql += new PBString(", \"") + ls_name + new PBString("\"");
							ls_sqlwrk += new PBString(", '") + PBSystemFunctions.String(dswork.GetItemDate (1, ls_name), new PBString("yyyy-mm-dd")) + new PBString("'");
						}
					}
				}
				// Closing the values list completes a statement of the form insert into "Report"
				// (cols) on existing update values (vals);.
				ls_sqlwrk += new PBString("); ");
				PBWinFunctions.FileWrite(li_file, ls_sql + ls_sqlwrk);
			} 
			else 
			{
				if (PBSystemFunctions.IsValid(dswork))
				{
					((IPBSession)PBSession.CurrentSession).DestroyObject(dswork);
				}
				if (PBSystemFunctions.IsValid(dssetting))
				{
					((IPBSession)PBSession.CurrentSession).DestroyObject(dssetting);
				}
				return new PBBoolean(false);
			}
			// Each setting row gets its own statement, with Report and Name as the fixed leading
			// columns.
			if (c__gf_str2array.gf_str2array(dssetting.Describe(new PBString("DataWindow.Objects")), new PBString("\t"), ref lsa_objects) > new PBInt(0))
			{
				for (ll_count = new PBLong(1); ll_count <= dssetting.RowCount(); ll_count += new PBLong(1))
				{
					ls_sql = new PBString("insert into \"ReportSetting\" (\"Report\", \"Name\"");
					ls_sqlwrk = new PBString(") on existing update values ('") + as_report_id + new PBString("', '") + dssetting.GetItemString(ll_count, new PBString("Name")) + new PBString("'");
					for (ll_cnt = new PBLong(1); ll_cnt <= PBSystemFunctions.UpperBound(lsa_objects); ll_cnt += new PBLong(1)) 
					{
						if (!((PBSystemFunctions.Upper((PBString)lsa_objects[ll_cnt]) == PBSystemFunctions.Upper(new PBString("Report"))) || (PBSystemFunctions.Upper((PBString)lsa_objects[ll_cnt]) == PBSystemFunctions.Upper(new PBString("Name")))))
						{
							ls_name = (PBString)lsa_objects[ll_cnt];
							ls_coltype = dssetting.Describe(ls_name + new PBString(".coltype"));
							ls_coltype2 = c__gf_token.gf_token(ls_coltype, new PBString("()."), new PBInt(1));
							ls_coltype2 = PBSystemFunctions.Lower(ls_coltype2);
							// Same type handling as the report row, except there is no date
							// branch, so date columns of settings are not exported.
							if ((ls_coltype2 == new PBString("char")) || (ls_coltype2 == new PBString("varchar")) || (ls_coltype2 == new PBString("string"))) 
							{
								if (!c__gf_empty.gf_empty (dssetting.GetItemString(ll_count, ls_name)))
								{
									ls_sql += new PBString(", \"") + ls_name + new PBString("\"");
									ls_sqlwrk += new PBString(", '") + c__gf_replace.gf_replace(dssetting.GetItemString(ll_count, ls_name), new PBString("'"), new PBString("''")) + new PBString("'");
								}
							} 
							else if ((ls_coltype2 == new PBString("long")) || (ls_coltype2 == new PBString("number")) || (ls_coltype2 == new PBString("int")) || (ls_coltype2 == new PBString("integer")) || (ls_coltype2 == new PBString("decimal")) || (ls_coltype2 == new PBString("bit"))) 
							{
								if (!PBSystemFunctions.IsNull(dssetting.GetItemNumber(ll_count, ls_name)))
								{
									ls_sql += new PBString(", \"") + ls_name + new PBString("\"");
									ls_sqlwrk += new PBString(", ") + PBSystemFunctions.String(dssetting.GetItemNumber(ll_count, ls_name));
								}
							}
						}
					}
					ls_sqlwrk += new PBString("); ");
					PBWinFunctions.FileWrite(li_file, ls_sql + ls_sqlwrk);
				}
			}
			else 
			{
				if (PBSystemFunctions.IsValid(dswork))
				{
					((IPBSession)PBSession.CurrentSession).DestroyObject(dswork);
				}
				if (PBSystemFunctions.IsValid(dssetting))
				{
					((IPBSession)PBSession.CurrentSession).DestroyObject(dssetting);
				}
				return new PBBoolean(false);
			}
			PBWinFunctions.FileWrite(li_file, new PBString(" "));
			// The cursor selects setting names whose trimmed Value is empty or null, excluding
			// names ending in the listed suffixes. The report id is bound between the two SQL
			// fragments as an input variable.
			lc_settings = new DBCursor("__DBVARPrefix_cs", new string[]{ 
               "   select Name from ReportSetting where Report = ", 
               " and Name not like'%.screen' and Name not like'%.noshow' and Name not like'%.protect' and Name not like'%.default_width' and Name not like'%.expression' and trim (isnull (Value,''))='' " }, new IPBValue[]{as_report_id}, c__imdesktop.GetCurrentApplication().sqlca);
			lc_settings.InputVars = new IPBValue[]{as_report_id};
			PBSQL.Open(((PBSessionBase)PBSession.CurrentSession).rtthis, lc_settings);
			// Open sets SQLCode. Fetching past the last row sets it to a nonzero value, which ends
			// the loop.
			while (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)) 
			{
				la_values = new IPBValue[]{ls_value};
				PBSQL.Fetch(((PBSessionBase)PBSession.CurrentSession).rtthis, lc_settings, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.OCTEXT}, la_values);
				ls_value = (PBString)la_values[0];
				// Checked again after the fetch so that the final, unsuccessful fetch writes no
				// line.
				if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)) 
				{
					// Written as an SQL comment so the line is informational and does not run when
					// the script is executed.
					PBWinFunctions.FileWrite(li_file, new PBString("-- Value parameter '") + ls_value + new PBString("' is Null"));
				}
			}
			PBSQL.Close(((PBSessionBase)PBSession.CurrentSession).rtthis, lc_settings);
			PBWinFunctions.FileWrite(li_file, new PBString(" "));
			// The commit makes the delete and the inserts take effect together when the script is
			// run.
			PBWinFunctions.FileWrite(li_file, new PBString("commit;"));
			PBWinFunctions.FileClose(li_file);
			// Destroyed only after the file is closed, because the datastores are no longer read
			// at this point.
			if (PBSystemFunctions.IsValid(dswork))
			{
				((IPBSession)PBSession.CurrentSession).DestroyObject(dswork);
			}
			if (PBSystemFunctions.IsValid(dssetting))
			{
				((IPBSession)PBSession.CurrentSession).DestroyObject(dssetting);
			}
			return new PBBoolean(true);
		}

		public c__gf_get_report_from_database () 
		{ 
		}
}
