/*
 * Writes a SQL script, named after the report and placed beside the executable, that seeds default
 * settings for a report's objects. It loads the report into a datastore only to read its layout
 * through Describe, and queries the ReportSetting table once per object through the application
 * transaction. An object with no saved settings gets one INSERT holding its X or X1 value. The
 * script file is opened before the datastore is created, and both are released at the end.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBSession = Sybase.PowerBuilder.Win.PBSession;
using PBWinFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

[PBGroup("gf_add_missing_objects", PBGroupType.PBFunction, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\reports.pbl", null)]
public class c__gf_add_missing_objects : PBFunction_Object
{
    [PBFunction("gf_add_missing_objects", new string[] { "string" }, PBModifier.Default, PBFunctionType.Global)]
    public static PBBoolean gf_add_missing_objects(PBString as_report)
    {
        PBString ls_filename = PBString.DefaultValue;
        PBString ls_CobjName = PBString.DefaultValue;
        PBUnboundedStringArray lsa_CobjNames = new PBUnboundedStringArray();
        PBString ls_Cval = PBString.DefaultValue;
        PBString ls_path = PBString.DefaultValue;
        // Receives the per-object settings count from the SELECT, by way of the lva_into array.
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_total = PBLong.DefaultValue;
        PBInt li_sqlfile = PBInt.DefaultValue;

        c__uo_datastore lds_1 = null;

        ls_path = (PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        // For example, an executable in C:\App and a report named sales give C:\App\sales.sql.
        ls_filename = ls_path + new PBString("\\") + as_report + new PBString(".sql");

        // Open existing file - start from scratch
        li_sqlfile = PBWinFunctions.FileOpen(ls_filename, new PBFileModeValue(PBFileMode.LineMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.LockReadWrite), new PBWriteModeValue(PBWriteMode.Replace));
        // An open failure returns false before the datastore exists, so there is nothing to
        // destroy.
        if ((bool)(li_sqlfile == new PBInt(-1)))
        {
            PBWinFunctions.MessageBox(new PBString("Error"), new PBString("Can not create/open file"));
            return new PBBoolean(false);
        }
        lds_1 = (c__uo_datastore)(object)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(c__uo_datastore));
        // Setting DataObject to the report name makes every Describe call below read that report's
        // layout.
        lds_1.DataObject = as_report;
        lds_1.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        // The tab-separated object list from Describe is passed to gf_str2array, and the loop runs
        // only when that call returns a value above zero.
        if ((bool)(c__gf_str2array.gf_str2array((PBUnboundedCharArray)lds_1.Describe(new PBString("DataWindow.Objects")), (PBUnboundedCharArray)new PBString("\t"), ref lsa_CobjNames) > (PBLong)new PBInt(0)))
        {
            for (ll_count = (PBLong)new PBInt(1); (bool)(ll_count <= PBSystemFunctions.UpperBound((PBAny)(PBArray)lsa_CobjNames)); ll_count += (PBLong)1)
            {
                ls_CobjName = (PBString)(object)((PBArray)lsa_CobjNames)[ll_count];
                {
                    // The select writes its result into this array rather than into ll_total
                    // itself, so the value is copied back after the call.
                    IPBValue[] lva_into = new IPBValue[] { (IPBValue)ll_total };
                    // Counts this report's settings whose Name starts with the object name plus a dot, compared
                    // case-insensitively, so any saved property counts as existing settings.
                    PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis,
                                 new DBStatement(new DBStatement(new string[] { "select count (\"Name\") from \"ReportSetting\"    where Upper (\"Name\")like Upper (", " +'.%') and \"Report\" = ", "" }, new IPBValue[] { (IPBValue)ls_CobjName, (IPBValue)as_report }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                                 new IPBValue[] { (IPBValue)ls_CobjName, (IPBValue)as_report },
                                 lva_into,
                                 new PBDataType[] { PBDataType.Long },
                                 (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
                    ll_total = (PBLong)(object)lva_into[0];
                }
                
                // A failed query shows the database error text but does not stop the loop, so this
                // object is still evaluated below.
                if ((bool)(((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca).SQLCode != (PBLong)new PBInt(0)))
                {
                    PBWinFunctions.MessageBox(new PBString("Error"), ((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca).SQLErrText, new PBIconValue(PBIcon.StopSign));
                }
                
                // Only objects with no stored settings at all get a default written.
                if (!(bool)(ll_total > (PBLong)new PBInt(0)))
                {
                    // Describe returns "!" for an invalid property and "?" for one with no value,
                    // so X is used when it is readable and X1 is the fallback.
                    if ((bool)(lds_1.Describe(ls_CobjName + new PBString(".X")) != new PBString("!") & lds_1.Describe(ls_CobjName + new PBString(".X")) != new PBString("?")))
                    {
                        // The name now carries the property, for example title.X, and it becomes
                        // the Name column of the insert.
                        ls_CobjName += new PBString(".X");
                    }
                    else if ((bool)(lds_1.Describe(ls_CobjName + new PBString(".X1")) != new PBString("!") & lds_1.Describe(ls_CobjName + new PBString(".X1")) != new PBString("?")))
                    {
                        ls_CobjName += new PBString(".X1");
                    }
                    else
                    {
                        // Objects with neither property readable are skipped and write nothing.
                        continue;
                    }
                    
                    // Doubling single quotes keeps the value a valid SQL literal, so a value of
                    // it's is written as it''s.
                    ls_Cval = c__gf_replace.gf_replace(lds_1.Describe(ls_CobjName), new PBString("'"), new PBString("''"));
                    // Tabs become ~t, the PowerBuilder escape, so a value stays on its single
                    // script line.
                    ls_Cval = c__gf_replace.gf_replace(ls_Cval, new PBString("\t"), new PBString("~t"));
                    // Each row gets a LineID from gf_uid.
                    PBWinFunctions.FileWrite(li_sqlfile, new PBString("INSERT INTO ReportSetting (\"Report\", \"LineID\", \"Name\", \"Value\") ") + new PBString("VALUES ('") + as_report + new PBString("', '") + c__gf_uid.gf_uid() + new PBString("', '") + ls_CobjName + new PBString("', '") + ls_Cval + new PBString("');"));
                }
            }
        }

        // The commit is written even when no inserts were produced, leaving a script that holds
        // only this line.
        PBWinFunctions.FileWrite(li_sqlfile, new PBString("commit;"));
        PBWinFunctions.FileClose(li_sqlfile);
        if ((bool)PBSystemFunctions.IsValid((PBPowerObject)lds_1))
        {
            ((IPBSession)PBSession.CurrentSession).DestroyObject((object)lds_1);
        }
        // True means only that the file was opened, whatever happened in the queries.
        return new PBBoolean(true);
    }
}
