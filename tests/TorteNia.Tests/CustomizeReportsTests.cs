using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using Xunit;

// The jobs of IMDesktop.exe CustomizeReports through the window's own functions and events, on the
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

    // the user's edit of a template's name, typed in the list's cell and ended by moving to the next cell
    private void Rename(PBLong row, string name)
    {
        DataGridView grid = w.dw_report_list.Controls.OfType<DataGridView>().Single();
        grid.Focus();
        grid.CurrentCell = grid["name", (int)row - 1];
        Desktop.Pump();
        Assert.True(grid.BeginEdit(true));
        grid.EditingControl.Text = name;
        grid.CurrentCell = grid["size", (int)row - 1];
        Desktop.Pump();
    }


    // a copy of the template, made in the list as the user makes it (in the window's transaction); its ListID
    private string Copy(string source)
    {
        Pick("Invoice");
        w.uf_copy(new PBString(source));
        Desktop.Pump();
        return w.dw_report_list.GetItemString(w.dw_report_list.GetSelectedRow(new PBLong(0)), new PBString("listid")).Value;
    }

    // in w_customization of a copy of the Letter invoice template, made in the list; the copy, which the windows'
    // saving commits, is taken away after `then`
    private void Customize(Action<string> act, Action<string> then = null)
    {
        string id = Copy("d_report_invoice_letter_default");
        try
        {
            While("Customization", f => act(id), () => w.uf_customize(new PBString(id)));
            then?.Invoke(id);
        }
        finally
        {
            TestDb.Sql("{call deleteReport(?)}", id);
        }
    }

    // does `act` in the window titled `title` that `open` shows modally (after the events it posts on opening), and
    // returns when `open` does; a window `act` leaves open is closed without saving
    private static void While(string title, Action<Form> act, Action open)
    {
        Exception failed = null;
        Timer t = new Timer { Interval = 100 };
        t.Tick += (s, e) =>
        {
            Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text == title && x.Visible);
            if (f == null)
                return;
            t.Stop();
            try { Desktop.Pump(); act(f); }
            catch (Exception x) { failed = x; }
            if (f.IsDisposed || !f.Visible)
                return;
            foreach (Control c in f.Controls)
                c.GetType().GetField("ib_changed")?.SetValue(c, new PBBoolean(false));
            f.Close();
        };
        t.Start();
        open();
        t.Dispose();
        if (failed != null)
            ExceptionDispatchInfo.Capture(failed).Throw();
    }

    // the setting of a template as the window's transaction sees it
    private string Setting(string id, string name)
    {
        return app.sqlca.getreportparameter(new PBString(id), new PBString(name)).Value;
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
        Rename(first, taken.ToUpperInvariant());
        Assert.True(ok.Wait(20000));
        Assert.Equal(old, Name(first));

        string free = "Renamed " + Guid.NewGuid().ToString("N").Substring(0, 6);
        Rename(first, free);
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

    // preview at a zoom: the template picked shows in its report's layout with its settings, at the zoom picked
    [Fact]
    public void APickedTemplatePreviewsInItsLayoutAtThePickedZoom()
    {
        Pick("Invoice");
        PBLong row = Row("d_report_invoice_letter_default");
        w.dw_report_list.rowfocuschanged(row);
        Desktop.Pump();
        Assert.Equal("d_report_invoice_letter", w.dw_preview.DataObject.Value);
        Assert.Equal("Qty", w.dw_preview.Describe(new PBString("qty.text")).Value);
        w.ddlb_zoom.SelectItem(new PBString("150%"), new PBInt(1));
        w.ddlb_zoom.selectionchanged(w.ddlb_zoom.FindItem(new PBString("150%"), new PBInt(0)));
        Assert.Equal("150", w.dw_preview.Describe(new PBString("DataWindow.Print.Preview.Zoom")).Value);
        Assert.Equal("150%", w.ddlb_zoom.Text.Value);
    }

    // customize columns, header and footer: a title, a print flag and an order edited in the lists are stored
    [Fact]
    public void EditsInTheColumnHeaderAndFooterListsAreStored()
    {
        Customize(id =>
        {
            c__w_customization c = app.w_customization;
            Sybase.PowerBuilder.Win.PBDataWindow header = c.idw_list_header, columns = c.idw_list_columns, footer = c.idw_list_footer;
            Assert.True((long)columns.RowCount() > 1 && (long)header.RowCount() > 0 && (long)footer.RowCount() > 0);
            PBLong one = new PBLong(1), two = new PBLong(2);
            string title = header.GetItemString(one, new PBString("name")).Value, column = columns.GetItemString(two, new PBString("name")).Value;
            Edit(header, one, "title", "My Title");
            Edit(columns, two, "isprint", "0");
            Edit(columns, two, "order", "1");
            Edit(footer, one, "isprint", "0");
            Assert.Equal("'My Title'", Setting(id, title + ".text"));
            Assert.Equal("0", Setting(id, column + ".Visible"));
            Assert.Equal("1", Setting(id, column + ".order"));
            Assert.Equal(2L, (long)columns.GetItemNumber(one, new PBString("order")));
            Assert.Equal("0", Setting(id, footer.GetItemString(one, new PBString("name")).Value + ".screen"));
            Assert.Equal("My Title", c.dw_preview.Describe(new PBString(title + ".text")).Value);
        });
    }

    // the preview drawn as a report: the template's header texts and its columns' headings, and no column whose
    // print box the user turned off
    [Fact]
    public void ThePreviewIsDrawnAsTheReportWithoutAHiddenColumn()
    {
        Customize(id =>
        {
            c__w_customization c = app.w_customization;
            Func<string[]> report = () => c.dw_preview.Controls.Cast<Control>().Single(x => x.Visible).Text.Split('\n');
            Assert.Contains("Invoice", report());
            Assert.Contains("Description", report());
            Sybase.PowerBuilder.Win.PBDataWindow columns = c.idw_list_columns;
            Edit(columns, columns.Find(new PBString("name = 'description'"), new PBLong(1), columns.RowCount()), "isprint", "0");
            Assert.Contains("Invoice", report());
            Assert.DoesNotContain("Description", report());
        });
    }

    // the user's edit of a cell in a list of w_customization, as the list raises it
    private static void Edit(Sybase.PowerBuilder.Win.PBDataWindow list, PBLong row, string column, string value)
    {
        if (column == "title")
            list.SetItem(row, new PBString(column), new PBString(value));
        else
            list.SetItem(row, new PBString(column), new PBLong(long.Parse(value)));
        dynamic o = list.Object;
        list.itemchanged(row, column == "title" ? (PBDWObject)o.title : column == "isprint" ? (PBDWObject)o.isprint : (PBDWObject)o.order, new PBString(value));
        Desktop.Pump();
    }

    // format a field: a click on the Format button of a column's row opens Format; a mask and an alignment picked
    // there are stored for its field
    [Fact]
    public void AFormatPickedForAColumnIsStoredForItsField()
    {
        Customize(id =>
        {
            Sybase.PowerBuilder.Win.PBDataWindow columns = app.w_customization.idw_list_columns;
            PBLong row = columns.Find(new PBString("name = 'qty'"), new PBLong(1), columns.RowCount());
            While("Format", g =>
            {
                c__w_format format = app.w_format;
                format.ddlb_format.SelectItem(new PBString("###,##0.00"), new PBInt(1));
                format.ddlb_format.selectionchanged(format.ddlb_format.FindItem(new PBString("###,##0.00"), new PBInt(0)));
                Assert.Equal("12,345.67", format.st_sample.Text.Value);
                format.rb_center.Checked = new PBBoolean(true);
                format.cb_ok.clicked();
            }, () => ClickCell(columns, (int)row - 1, "b_format"));
            Assert.Equal("'###,##0.00'", Setting(id, "qty.format"));
            Assert.Equal("2", Setting(id, "qty.alignment"));
            Assert.Equal("###,##0.00", app.w_customization.dw_preview.Describe(new PBString("qty.format")).Value);
        });
    }

    // basic customization: a colour scheme, a font, the company details shown and a logo are stored for the template;
    // a face picked with a space in its name (as "Nimbus Sans") is kept whole in the stored layout
    [Fact]
    public void BasicCustomizationStoresTheColoursFontsCompanyDetailsAndLogo()
    {
        string face = null;
        string logo = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "reports_logo_" + Guid.NewGuid().ToString("N") + ".bmp");
        using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(20, 10))
            bmp.Save(logo, System.Drawing.Imaging.ImageFormat.Bmp);
        try
        {
            Customize(id => While("Basic Customization", g =>
            {
                c__w_basic_customization b = app.w_basic_customization;
                b.ddlb_color.SelectItem(new PBString("Blue"), new PBInt(1));
                b.ddlb_color.selectionchanged(b.ddlb_color.FindItem(new PBString("Blue"), new PBInt(0)));
                b.cb_applycolor.clicked();
                b.lb_font_for.SelectItem(new PBInt(1));
                Assert.Equal("Title", b.lb_font_for.SelectedItem().Value);
                While("Font", h =>
                {
                    var families = new System.Collections.Generic.HashSet<string>(System.Drawing.FontFamily.Families.Select(f => f.Name));
                    ListBox faces = All(h).OfType<ListBox>().OrderByDescending(l => l.Items.Cast<object>().Count(x => families.Contains(l.GetItemText(x)))).First();
                    faces.SelectedIndex = faces.Items.Cast<object>().ToList().FindIndex(x => faces.GetItemText(x).Contains(" "));
                    face = faces.GetItemText(faces.SelectedItem);
                    Click(h, "OK");
                }, () => b.cb_changefont.clicked());
                b.cbx_fax.Checked = new PBBoolean(false);
                b.cbx_fax.clicked();
                b.cbx_logo.Checked = new PBBoolean(true);
                b.cbx_logo.clicked();
                While("Open logo picture", h =>
                {
                    // to the picture's folder first, as a user does: for "C:\\" Mono opens the folder last used, else
                    // ~/Desktop, and refuses Open while the folder it shows is missing
                    ComboBox name = All(h).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    name.Text = System.IO.Path.GetDirectoryName(logo);
                    Click(h, "Open");
                    name.Text = logo;
                    Click(h, "Open");
                }, () => b.cb_logo.clicked());
                b.cb_ok.clicked();
            }, () => app.w_customization.cb_basiccustomization.clicked()), id =>
            {
                Assert.Equal("16711680", Setting(id, "txn_title.Color"));
                Assert.Equal("16711680", Setting(id, "label_fax.Color"));
                Assert.Equal(face, Setting(id, "txn_title.Font.Face"));
                Assert.Contains("font.face=\"" + face + "\"", System.Text.Encoding.Unicode.GetString((byte[])TestDb.Sql("select SRD_Orig from Report where ListID = ?", id)));
                Assert.Equal("0", Setting(id, "label_fax.Visible"));
                Assert.Equal("1", Setting(id, "comp_logo.Visible"));
                Assert.Equal(new System.IO.FileInfo(logo).Length, Convert.ToInt64(TestDb.Sql("select length(Logo) from Report where ListID = ?", id)));
            });
        }
        finally
        {
            System.IO.File.Delete(logo);
        }
    }

    // the controls of a dialog, at every depth
    private static System.Collections.Generic.IEnumerable<Control> All(Control c)
    {
        return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
    }

    // a mouse click on a DataWindow's cell (its row from 0, its column by name), sent through the display
    private static void ClickCell(Control dw, int row, string column)
    {
        DataGridView grid = All(dw).OfType<DataGridView>().First();
        grid.FirstDisplayedScrollingColumnIndex = grid.Columns[column].Index;
        System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns[column].Index, row, false);
        X11.Click(grid.Handle, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
        Desktop.Pump();
    }

    // a click on the dialog's button of that caption
    private static void Click(Form dialog, string caption)
    {
        All(dialog).OfType<Button>().First(x => x.Text.Replace("&", "") == caption).PerformClick();
        Desktop.Pump();
    }

    // save: OK stores the template's layout as the preview has it and its SRD, the layout normalised by ValviNix
    [Fact]
    public void OKStoresTheLayoutAndItsNormalisedForm()
    {
        Customize(id =>
        {
            Edit(app.w_customization.idw_list_columns, new PBLong(1), "title", "Part No.");
            app.w_customization.cb_ok.clicked();
        }, id =>
        {
            string layout = System.Text.Encoding.Unicode.GetString((byte[])TestDb.Sql("select SRD_Orig from Report where ListID = ?", id));
            string srd = System.Text.Encoding.Unicode.GetString((byte[])TestDb.Sql("select SRD from Report where ListID = ?", id));
            Assert.Contains("text=\"Part No.\"", layout);
            Assert.StartsWith("release 9;", srd);
            Assert.Equal(ValviNix.ValviNix.Parse_SRD(layout), srd);
            Assert.Contains("column(name=item visible=1 band=detail id=22 x=", srd);
            Assert.Equal("0", Convert.ToString(TestDb.Sql("select getreportneedfullrefresh(?)", id)));
        });
    }
}
