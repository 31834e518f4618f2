/*
 * Writes a SQL script, named after the report and placed beside the executable, that records a
 * fixed set of layout properties for every object in the report. The report is loaded into a
 * datastore, its object names are read through Describe, and each object is checked against 23
 * property names. Each property that has a value on an object that is not hidden yields one insert
 * statement. The script ends with a commit, and then the file and the datastore are released.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBSession = Sybase.PowerBuilder.Win.PBSession;
using PBWinFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

[PBGroup("gf_generate_report_script", PBGroupType.PBFunction, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\reports.pbl", null)]
public class c__gf_generate_report_script : PBFunction_Object
{
    [PBFunction("gf_generate_report_script", new string[] { "string" }, PBModifier.Default, PBFunctionType.Global)]
    public static PBBoolean gf_generate_report_script(PBString as_report)
    {
        // The fixed list of 23 properties read from each object. It covers text, colours, font
        // settings, format, size, expression, visibility and coordinates, with X1, X2, Y1 and Y2
        // included for line objects.
        PBUnboundedStringArray lsa_properties = (PBUnboundedStringArray)(object)((PBArray)new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 23 }), new PBString[] { new PBString("Text"), new PBString("Background.Color"), new PBString("Color"), new PBString("Font.Strikethrough"), new PBString("Font.Face"), new PBString("Font.Weight"), new PBString("Font.Italic"), new PBString("Font.Underline"), new PBString("Font.Height"), new PBString("Format"), new PBString("Height"), new PBString("Height.AutoSize"), new PBString("Expression"), new PBString("Visible"), new PBString("Width"), new PBString("Width.Autosize"), new PBString("X"), new PBString("Y"), new PBString("X1"), new PBString("X2"), new PBString("Y1"), new PBString("Y2"), new PBString("Pen.Color") })).ToUnbounded(typeof(PBString));
        PBString ls_filename = PBString.DefaultValue;
        PBString ls_CobjName = PBString.DefaultValue;
        PBUnboundedStringArray lsa_CobjNames = new PBUnboundedStringArray();
        PBString ls_Cval = PBString.DefaultValue;
        PBString ls_path = PBString.DefaultValue;
        PBLong ll_count = PBLong.DefaultValue;
        PBInt li_count2 = PBInt.DefaultValue;
        PBInt li_sqlfile = PBInt.DefaultValue;

        c__uo_datastore lds_1 = null;

        ls_path = (PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        // The name is built as in gf_add_missing_objects, so both functions write to the same file
        // for a given report.
        ls_filename = ls_path + new PBString("\\") + as_report + new PBString(".sql");

        // Open existing file - start from scratch
        li_sqlfile = PBWinFunctions.FileOpen(ls_filename, new PBFileModeValue(PBFileMode.LineMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.LockReadWrite), new PBWriteModeValue(PBWriteMode.Replace));
        // On failure the function returns false before any datastore is created.
        if ((bool)(li_sqlfile == new PBInt(-1)))
        {
            PBWinFunctions.MessageBox(new PBString("Error"), new PBString("Can not create/open file"));
            return new PBBoolean(false);
        }
        lds_1 = (c__uo_datastore)(object)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(c__uo_datastore));
        lds_1.DataObject = as_report;
        lds_1.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        // The object list is split on tabs by gf_str2array, and no rows are produced unless that
        // call returns a value above zero.
        if ((bool)(c__gf_str2array.gf_str2array((PBUnboundedCharArray)lds_1.Describe(new PBString("DataWindow.Objects")), (PBUnboundedCharArray)new PBString("\t"), ref lsa_CobjNames) > (PBLong)new PBInt(0)))
        {
            for (ll_count = (PBLong)new PBInt(1); (bool)(ll_count <= PBSystemFunctions.UpperBound((PBAny)(PBArray)lsa_CobjNames)); ll_count += (PBLong)1)
            {
                ls_CobjName = (PBString)(object)((PBArray)lsa_CobjNames)[ll_count];
                // For each object, every property is tried in turn, so three objects mean up to 69
                // property checks.
                for (li_count2 = new PBInt(1); (bool)(li_count2 <= (PBInt)PBSystemFunctions.UpperBound((PBAny)(PBArray)lsa_properties)); li_count2 += (PBInt)(short)1)
                {
                    // A property is written only when Describe returns neither "!" (invalid) nor
                    // "?" (no value), and the object's Visible value is not exactly "0". Hidden
                    // objects therefore contribute no rows at all, while a visibility expression
                    // is not equal to "0" and so still passes.
                    if ((bool)(lds_1.Describe(ls_CobjName + new PBString(".") + (PBString)(object)((PBArray)lsa_properties)[(PBLong)li_count2]) != new PBString("!") & lds_1.Describe(ls_CobjName + new PBString(".") + (PBString)(object)((PBArray)lsa_properties)[(PBLong)li_count2]) != new PBString("?") & lds_1.Describe(ls_CobjName + new PBString(".Visible")) != new PBString("0")))
                    {
                        // Single quotes are doubled so the value is a valid SQL literal.
                        ls_Cval = c__gf_replace.gf_replace(lds_1.Describe(ls_CobjName + new PBString(".") + (PBString)(object)((PBArray)lsa_properties)[(PBLong)li_count2]), new PBString("'"), new PBString("''"));
                        // Tabs become ~t so the value stays on one line of the script.
                        ls_Cval = c__gf_replace.gf_replace(ls_Cval, new PBString("\t"), new PBString("~t"));
                        // Unlike gf_add_missing_objects, no LineID is written, and the on existing
                        // update form is used instead of a plain insert. Name takes the form
                        // object.property, for example title.Font.Face.
                        PBWinFunctions.FileWrite(li_sqlfile, new PBString("insert into ReportSetting (\"Report\", \"Name\", \"Value\") on existing update ") + new PBString("values ('") + as_report + new PBString("', '") + ls_CobjName + new PBString(".") + (PBString)(object)((PBArray)lsa_properties)[(PBLong)li_count2] + new PBString("', '") + ls_Cval + new PBString("');"));
                    }
                }
            }
        }
        
        // The commit is written even when no rows qualified.
        PBWinFunctions.FileWrite(li_sqlfile, new PBString("commit;"));
        PBWinFunctions.FileClose(li_sqlfile);
        if ((bool)PBSystemFunctions.IsValid((PBPowerObject)lds_1))
        {
            ((IPBSession)PBSession.CurrentSession).DestroyObject((object)lds_1);
        }
        // True reports only that the script file could be opened.
        return new PBBoolean(true);
    }
}
