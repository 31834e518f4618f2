/*
 * Methods of a window that manage a report's customization: they write the logo blob to disk,
 * apply another report's settings, look up the newest invoice or receipt ID, store DataWindow
 * syntax and lay out a list DataWindow. The SQL methods run through the current application's
 * transaction object and then check the outcome with gf_checksql. The report-specific methods all
 * use the is_report_id field to pick the Report row they read or update. uf_save_srd stores the
 * raw syntax before the parsed syntax, and uf_resize_tab changes control positions in an order
 * where each step reads the value set before it.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__w_customization : Sybase.PowerBuilder.Win.PBWindow
{
    [PBFunction("uf_create_logo_file", new string[0], (PBModifier)0, (PBFunctionType)4)]
    public virtual void uf_create_logo_file()
    {
        PBInt pBInt = default(PBInt);
        PBString pBString = default(PBString);
        // With no logo blob loaded there is nothing to write, so no file is created or replaced.
        if ((bool)PBSystemFunctions.IsNull(ib_logo))
        {
            return;
        }
        // The bitmap goes next to the running executable, not into the current working directory.
        pBString = (PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        // Stream mode writes the blob as raw bytes, and Replace overwrites any earlier logo.bmp
        // rather than appending to it.
        pBInt = Sybase.PowerBuilder.Win.PBSystemFunctions.FileOpen(pBString + new PBString("\\logo.bmp"), new PBFileModeValue(PBFileMode.StreamMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.LockWrite), new PBWriteModeValue(PBWriteMode.Replace));
        Sybase.PowerBuilder.Win.PBSystemFunctions.FileWriteEx(pBInt, ib_logo.ToPBBlob(-1));
        Sybase.PowerBuilder.Win.PBSystemFunctions.FileClose(pBInt);
    }

    [PBFunction("uf_default", new string[0], (PBModifier)0, (PBFunctionType)4)]
    public virtual void uf_default()
    {
        PBString pBString = default(PBString);
        IPBValue[] array = new IPBValue[1];
        array[0] = pBString;
        nint rtthis = Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis;
        string[] array2 = new string[3];
        // The three text pieces alternate with the two bound values: piece 0, then is_report_id,
        // then piece 1, then is_report_id, then piece 2. The query finds the active default
        // non-root report with the same TxnType and Size as the current report.
        array2[0] = "select ListID  from Report where TxnType = (select TxnType from Report where ListID = ";
        array2[1] = ")   and isDefault = 1 and isActive = 1 and isRoot = 0    and Size = (select Size from Report where ListID = ";
        array2[2] = ")";
        string[] statement = array2;
        IPBValue[] array3 = new IPBValue[2];
        // The current report ID is bound twice because both subqueries look up the same row.
        array3[0] = is_report_id;
        array3[1] = is_report_id;
        DBStatement session = new DBStatement(statement, array3);
        DBOutputVarInfo[] outputInfos = new DBOutputVarInfo[1]
        {
            new DBOutputVarInfo(bReference: false)
        };
        DBStatement session2 = new DBStatement(session, outputInfos);
        IPBValue[] valueList = new IPBValue[2]
        {
            is_report_id,
            is_report_id
        };
        IPBValue[] references = array;
        PBDataType[] dataTypes = new PBDataType[1]
        {
            (PBDataType)10
        };
        PBSQL.Select(rtthis, session2, valueList, references, dataTypes, c__imdesktop.GetCurrentApplication().sqlca);
        // The selected ListID is read back from the reference array, since PBSQL.Select fills the
        // array slot rather than the local variable.
        pBString = (PBString)array[0];
        // If gf_checksql returns false, ue_back runs, and the empty check below still runs
        // afterwards.
        if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
        {
            ue_back();
        }
        // Settings are copied only when a matching default report was found: the found ID is the
        // source and the current report is the target. The window then refreshes.
        if ((bool)!c__gf_empty.gf_empty(pBString))
        {
            c__imdesktop.GetCurrentApplication().sqlca.copyreportsettings(pBString, is_report_id);
            ue_refresh();
        }
    }

    [PBFunction("uf_gettxnid", new string[] { "string" }, (PBModifier)0, (PBFunctionType)4)]
    public virtual PBString uf_gettxnid(PBString as_current_report)
    {
        PBString pBString = new PBString("");
        PBString pBString2 = PBSystemFunctions.Upper(as_current_report);
        // Both sides are upper-cased, so "invoice" or "INVOICE" also match. Any other report name
        // skips both queries and keeps the empty initial value.
        if ((bool)(pBString2 == PBSystemFunctions.Upper(new PBString("Invoice"))))
        {
            IPBValue[] array = new IPBValue[1];
            array[0] = pBString;
            nint rtthis = Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis;
            string[] array2 = new string[1];
            // Takes the ListID of the most recently modified Invoice row. "first" keeps a single
            // row when several rows share the latest TimeModified.
            array2[0] = "select first \"ListID\"     from \"Invoice\"    where \"TimeModified\" = (select max (\"TimeModified\")from \"Invoice\")";
            string[] statement = array2;
            DBOutputVarInfo[] outputInfos = new DBOutputVarInfo[1]
            {
                new DBOutputVarInfo(bReference: false)
            };
            DBStatement session = new DBStatement(new DBStatement(statement, (IPBValue[])null), outputInfos);
            IPBValue[] references = array;
            PBDataType[] dataTypes = new PBDataType[1] { (PBDataType)10 };
            PBSQL.Select(rtthis, session, null, references, dataTypes, c__imdesktop.GetCurrentApplication().sqlca);
            pBString = (PBString)array[0];
        }
        else if ((bool)(pBString2 == PBSystemFunctions.Upper(new PBString("Sales Receipt"))))
        {
            IPBValue[] array3 = new IPBValue[1];
            array3[0] = pBString;
            nint rtthis2 = Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis;
            string[] array2 = new string[1];
            // The same lookup as the invoice branch, run against the Receipt table.
            array2[0] = "select first \"ListID\"     from \"Receipt\"    where \"TimeModified\" = (select max (\"TimeModified\")from \"Receipt\")";
            string[] statement2 = array2;
            DBOutputVarInfo[] outputInfos2 = new DBOutputVarInfo[1]
            {
                new DBOutputVarInfo(bReference: false)
            };
            DBStatement session2 = new DBStatement(new DBStatement(statement2, (IPBValue[])null), outputInfos2);
            IPBValue[] references2 = array3;
            PBDataType[] dataTypes = new PBDataType[1] { (PBDataType)10 };
            PBSQL.Select(rtthis2, session2, null, references2, dataTypes, c__imdesktop.GetCurrentApplication().sqlca);
            pBString = (PBString)array3[0];
        }
        // When gf_checksql returns false, an empty ID is returned, so callers get "" whether the
        // query failed or no branch matched.
        if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
        {
            return new PBString("");
        }
        return pBString;
    }

    [PBFunction("uf_countclolumns", new string[0], (PBModifier)0, (PBFunctionType)4)]
    public virtual PBInt uf_countclolumns()
    {
        PBInt pBInt = new PBInt(0);
        return pBInt;
    }

    [PBFunction("uf_save_srd", new string[0], (PBModifier)0, (PBFunctionType)4)]
    public virtual void uf_save_srd()
    {
        PBString pBString = new PBString("");
        PBBlob pBBlob = PBBlob.DefaultValue;
        ValviNix.ValviNix valviNix = null;
        // The DataWindow's full source syntax, as currently shown in the preview, is what gets
        // stored.
        pBString = dw_preview.Describe(new PBString("DataWindow.Syntax"));
        // Syntax that is blank after trimming is not written, which leaves both stored columns
        // unchanged.
        if ((bool)!c__gf_empty.gf_empty(c__gf_alltrim.gf_alltrim(pBString)))
        {
            // The syntax string is converted to a blob because updateblob writes binary column
            // data.
            pBBlob.AssignFrom(PBSystemFunctions.Blob(pBString));
            nint rtthis = Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis;
            string[] array = new string[3];
            // The unmodified syntax goes to SRD_Orig first, so the original stays available
            // alongside the processed copy.
            array[0] = "updateblob Report SET SRD_Orig = ";
            array[1] = " where ListID = ";
            array[2] = " ";
            string[] statement = array;
            IPBValue[] array2 = new IPBValue[2];
            array2[0] = pBBlob;
            array2[1] = is_report_id;
            DBStatement session = new DBStatement(statement, array2);
            IPBValue[] reference = new IPBValue[2]
            {
                pBBlob,
                is_report_id
            };
            PBSQL.UpdateBlob(rtthis, session, reference, pBBlob, c__imdesktop.GetCurrentApplication().sqlca);
            c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0));
            valviNix = new ValviNix.ValviNix();
            // Parse_SRD is called on the type itself, and its result replaces pBString before the
            // second write.
            pBString = (PBString)ValviNix.ValviNix.Parse_SRD((string)pBString);
            ((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(valviNix);
            // AssignFrom overwrites the same blob with the parsed syntax, so the second update
            // sends the new content, not the original.
            pBBlob.AssignFrom(PBSystemFunctions.Blob(pBString));
            nint rtthis2 = Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis;
            string[] array3 = new string[3];
            // The parsed syntax is stored in the SRD column of the same Report row.
            array3[0] = "updateblob Report SET SRD = ";
            array3[1] = " where ListID = ";
            array3[2] = " ";
            string[] statement2 = array3;
            IPBValue[] array4 = new IPBValue[2];
            array4[0] = pBBlob;
            array4[1] = is_report_id;
            DBStatement session2 = new DBStatement(statement2, array4);
            IPBValue[] reference2 = new IPBValue[2]
            {
                pBBlob,
                is_report_id
            };
            PBSQL.UpdateBlob(rtthis2, session2, reference2, pBBlob, c__imdesktop.GetCurrentApplication().sqlca);
            c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0));
        }
    }

    [PBFunction("uf_resize_tab", new string[] { "datawindow", "integer", "integer" }, (PBModifier)0, (PBFunctionType)4)]
    public virtual void uf_resize_tab(Sybase.PowerBuilder.Win.PBDataWindow adw_list, PBInt ai_tab_width, PBInt ai_tab_height)
    {
        // The DataWindow is placed at the origin and sized to fill the tab area it was given.
        adw_list.X = new PBInt(0);
        adw_list.Y = new PBInt(0);
        adw_list.Width = ai_tab_width;
        adw_list.Height = ai_tab_height;
        // format_t is right-aligned with a 34-unit margin. For example, a tab width of 2000 and a
        // format_t width of 300 give x = 2000 - 300 - 34 = 1666.
        adw_list.Modify(new PBString("format_t.x = ") + PBSystemFunctions.String((PBLong)ai_tab_width - (PBLong)PBSystemFunctions.Integer(adw_list.Describe(new PBString("format_t.width"))) - (PBLong)new PBInt(34)));
        // The button is placed 53 units right of format_t. It reads the x set just above, so 1666
        // gives 1719, and swapping these lines would use the old position.
        adw_list.Modify(new PBString("b_format.x = ") + PBSystemFunctions.String((PBLong)PBSystemFunctions.Integer(adw_list.Describe(new PBString("format_t.x"))) + (PBLong)new PBInt(53)));
        // The title stretches from its own x to 12 units before format_t. With title.x = 20 and
        // format_t.x = 1666, the width is 1666 - 20 - 12 = 1634.
        adw_list.Modify(new PBString("title.width = ") + PBSystemFunctions.String((PBLong)PBSystemFunctions.Integer(adw_list.Describe(new PBString("format_t.x"))) - (PBLong)PBSystemFunctions.Integer(adw_list.Describe(new PBString("title.x"))) - (PBLong)new PBInt(12)));
    }
}
