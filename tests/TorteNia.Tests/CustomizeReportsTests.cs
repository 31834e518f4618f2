using System;
using System.Threading.Tasks;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using Xunit;

// The jobs of IMDesktop.exe CustomizeReports (issue 16) through the window's own functions and events, on the
// application's sqlca as the program connects it. The window keeps its work in one transaction; each test
// closes it without saving, so the database stays as it was.
public class CustomizeReportsTests : IDisposable
{
    private readonly c__imdesktop app;
    private c__w_customize_reports w;

    public CustomizeReportsTests()
    {
        app = Desktop.Start();
        PBSystemFunctions.Open(ref w);
        Desktop.Pump();
    }

    public void Dispose()
    {
        w.ib_changed = new PBBoolean(false);
        PBSystemFunctions.Close(w);
        Desktop.Pump();   // the closed window leaves the display before the next test looks for windows by title
        app.sqlca.uf_disconnect();
    }

    // one value read on the window's transaction (it sees the window's uncommitted work)
    private string Select(string sql, string id)
    {
        IPBValue[] into = { PBString.DefaultValue };
        PBSQL.Select(IntPtr.Zero, new DBStatement(new DBStatement(sql.Split('?'), new IPBValue[] { new PBString(id) }),
            new[] { new DBOutputVarInfo(false) }), new IPBValue[] { new PBString(id) }, into, new[] { PBDataType.String }, app.sqlca);
        Assert.True(0L == (long)app.sqlca.SQLCode, sql + ": " + app.sqlca.SQLErrText);
        return ((PBString)into[0]).Value;
    }

    // the report type picked in the list, as the user picks it
    private void Pick(string report)
    {
        PBInt index = w.ddlb_reports.FindItem(new PBString(report), new PBInt(0));
        Assert.True((int)index > 0, report + " is not listed");
        w.ddlb_reports.SelectItem(index);
        w.ddlb_reports.selectionchanged(index);
        Desktop.Pump();
    }

    private PBLong Row(string listId)
    {
        return w.dw_report_list.Find(new PBString("ListID = '" + listId + "'"), new PBLong(1), w.dw_report_list.RowCount());
    }

    private string Name(PBLong row)
    {
        return w.dw_report_list.GetItemString(row, new PBString("name")).Value;
    }

    // the user's edit of a template's name, as the list raises it
    private PBLong Rename(PBLong row, string name)
    {
        PBDWObject dwo = w.dw_report_list.Object.name;
        return w.dw_report_list.itemchanged(row, dwo, new PBString(name));
    }

    [Fact]
    public void TheReportTypesAndTheActiveTemplatesOfATypeAreListed()
    {
        Assert.True((int)w.ddlb_reports.FindItem(new PBString("Packing Slip"), new PBInt(0)) > 0);
        Pick("Invoice");
        long active = long.Parse(Select("select count(*) from Report where TxnType = ? and isRoot = 0 and isActive = 1", "Invoice"));
        Assert.True(active > 0);
        Assert.Equal(active, (long)w.dw_report_list.RowCount());
    }

    [Fact]
    public void ARenameToANameInUseIsRefusedAndAFreeNameIsStored()
    {
        Pick("Invoice");
        PBLong first = new PBLong(1), second = new PBLong(2);
        string taken = Name(second), old = Name(first);
        // the refusal is told in a message box, which the user closes
        Task ok = Task.Run(() => X11.Click(X11.Find("OK")));
        Assert.Equal(2L, (long)Rename(first, taken.ToUpperInvariant()));
        Assert.True(ok.Wait(20000));
        Assert.Equal(old, Name(first));

        string free = "Renamed " + Guid.NewGuid().ToString("N").Substring(0, 6);
        Assert.Equal(0L, (long)Rename(first, free));
        Assert.Equal(free, Name(first));
        Assert.Equal(free, app.sqlca.getreportparameter(w.dw_report_list.GetItemString(first, new PBString("listid")), new PBString("report.name")).Value);
    }

    [Fact]
    public void ACopyGetsAGeneratedNameAndTheSettingsOfItsSource()
    {
        Pick("Invoice");
        string source = w.dw_report_list.GetItemString(new PBLong(1), new PBString("listid")).Value;
        long rows = (long)w.dw_report_list.RowCount();
        w.uf_copy(new PBString(source));
        Desktop.Pump();
        Assert.Equal(rows + 1, (long)w.dw_report_list.RowCount());
        PBLong copy = w.dw_report_list.GetSelectedRow(new PBLong(0));
        string id = w.dw_report_list.GetItemString(copy, new PBString("listid")).Value;
        Assert.NotEqual(source, id);
        Assert.Equal("Copy of " + Name(Row(source)), Name(copy));
        Assert.Equal(0L, (long)w.dw_report_list.GetItemNumber(copy, new PBString("isdefault")));
        Assert.Equal(Select("select count(*) from ReportSetting where Report = ?", source), Select("select count(*) from ReportSetting where Report = ?", id));
    }

    [Fact]
    public void ADeletedTemplateLeavesTheListAndTheDatabase()
    {
        Pick("Invoice");
        string source = w.dw_report_list.GetItemString(new PBLong(1), new PBString("listid")).Value;
        w.uf_copy(new PBString(source));
        Desktop.Pump();
        string id = w.dw_report_list.GetItemString(w.dw_report_list.GetSelectedRow(new PBLong(0)), new PBString("listid")).Value;
        long rows = (long)w.dw_report_list.RowCount();

        // the window asks first; the user answers Yes
        Task yes = Task.Run(() => X11.Click(X11.Find("Yes")));
        w.uf_delete(new PBString(id));
        Assert.True(yes.Wait(20000));
        Assert.Equal(rows - 1, (long)w.dw_report_list.RowCount());
        Assert.True((int)Row(id) < 1);
        Assert.Equal("0", Select("select count(*) from Report where ListID = ?", id));
    }
}
