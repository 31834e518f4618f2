using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Sybase.PowerBuilder;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using Xunit;

// The jobs of IMDesktop.exe QOHViewer through the windows' own functions and events, on the application's
// sqlca as the program connects it: the QOH viewer, item details, desired QOH and its import, adjust quantity. Each
// test has an item of its own, carried at Main (5 on hand) and at a site of its own (7), and removes them at the end.
public class QohViewerTests : IDisposable
{
    private readonly c__imdesktop app;
    private readonly string id = "QOH-" + Guid.NewGuid().ToString("N").Substring(0, 8), siteName;
    private readonly long site;

    public QohViewerTests()
    {
        siteName = "Site " + id;
        TestDb.Sql("insert into Location(Name, IsActive) values (?, 1)", siteName);
        site = Convert.ToInt64(TestDb.Sql("select LocationID from Location where Name = ?", siteName));
        TestDb.Sql("insert into InventoryDetails(ListID, QBListID, FullName, SalesDesc, IsActive, ItemType, TotalQuantityOnHand) "
            + "values (?, ?, ?, 'Widget of the QOH tests', 1, 'InventoryPart', 12)", id, id, id);
        TestDb.Sql("insert into Inventory(InventoryItem, LocationID, QuantityOnHand) values (?, 1, 5), (?, ?, 7)", id, id, site);
        app = Desktop.Start();
    }

    public void Dispose()
    {
        app.sqlca.uf_disconnect();
        TestDb.Sql("delete from InventoryAdjustment where ListID in (select InventoryAdjustment from InventoryAdjustmentItem where InventoryItem = ?)", id);
        TestDb.Sql("delete from InventoryAdjustmentItem where InventoryItem = ?", id);
        TestDb.Sql("delete from Inventory where InventoryItem = ?", id);
        TestDb.Sql("delete from InventoryDetails where ListID = ?", id);
        TestDb.Sql("delete from Location where LocationID = ?", site);
    }

    private object Db(string sql) => TestDb.Sql(sql, id, site);

    // runs the check once the response window it is given to has opened (after its posted ue_postopen)
    private static void WhenOpen(Action check)
    {
        SynchronizationContext sc = SynchronizationContext.Current;
        sc.Post(_ => sc.Post(__ => check(), null), null);
    }

    // QOH viewer: a column per active site headed by its name, the quantity there; search; export to a file
    [Fact]
    public void TheViewerShowsAnItemAtEverySiteFindsItAndExportsIt()
    {
        PBSystemFunctions.Open(ref app.w_qohviewer);
        Desktop.Pump();
        c__w_qohviewer w = app.w_qohviewer;
        PBLong row = w.dw_list.Find(new PBString("inventorydetails_listid = '" + id + "'"), new PBLong(1), w.dw_list.RowCount());
        Assert.True((int)row > 0);
        string column = null;
        for (int i = 1; column == null && i < 100; i++)
            if (w.dw_list.Describe(new PBString("qoh_t_" + i + ".Text")).Value == siteName) column = "qoh_" + i;
        Assert.Equal("Main", w.dw_list.Describe(new PBString("qoh_t.Text")).Value);
        Assert.Equal("5", w.dw_list.GetItemString(row, new PBString("qoh")).Value);
        Assert.Equal("7", w.dw_list.GetItemString(row, new PBString(column)).Value);
        Assert.Equal(12.0, (double)w.dw_list.GetItemNumber(row, new PBString("totalqoh")));

        w.sle_search.Text = new PBString(id.ToLowerInvariant());
        w.uf_setfilter();
        Assert.Equal(1L, (long)w.dw_list.RowCount());

        // the user types a CSV file's path over the name the dialog offers (QOH Report)
        string file = Path.Combine(Path.GetTempPath(), id.ToLowerInvariant() + ".csv");
        Task save = Task.Run(() =>
        {
            IntPtr dialog = X11.Find("Export QOH Report");
            X11.Keys(dialog, "End");
            X11.Keys(dialog, "BackSpace", "BackSpace", "BackSpace", "BackSpace", "BackSpace", "BackSpace", "BackSpace", "BackSpace", "BackSpace", "BackSpace");
            X11.Type(dialog, file);
            X11.Keys(dialog, "Return");
        });
        Assert.True((bool)w.ue_export());
        Assert.True(save.Wait(20000));
        string[] lines = File.ReadAllLines(file);
        File.Delete(file);
        Assert.StartsWith("name,description,main_qoh,main_qty_on_so,main_qty_on_po," + siteName.ToLowerInvariant().Replace(' ', '_') + "_qoh,", lines[0]);
        Assert.StartsWith(id + ",Widget of the QOH tests,5,0,0,7,", lines[1]);
        PBSystemFunctions.Close(w);
    }

    // item details: the item's quantities per site and its totals
    [Fact]
    public void TheDetailsOfAnItemShowItsQuantityAtEachSite()
    {
        long rows = 0;
        string onHand = null;
        WhenOpen(() =>
        {
            c__w_item_details w = app.w_item_details;
            rows = (long)w.dw_list.RowCount();
            onHand = w.st_totalonhand.Text.Value;
            PBSystemFunctions.Close(w);
        });
        PBSystemFunctions.OpenWithParm(ref app.w_item_details, new PBAny(new PBString(id)));
        Assert.Equal(2L, rows);
        Assert.Equal("12.00", onHand);
    }

    // desired QOH typed in the list's cell as the user does (the edit ended by moving to the next cell) and saved
    [Fact]
    public void ADesiredQuantityTypedInTheListIsSaved()
    {
        PBSystemFunctions.Open(ref app.w_desired_qoh_level);
        Desktop.Pump();
        c__w_desired_qoh_level w = app.w_desired_qoh_level;
        PBInt index = w.ddlb_location.FindItem(new PBString(siteName), new PBInt(0));
        w.ddlb_location.SelectItem(index);
        w.ddlb_location.selectionchanged(index);
        Desktop.Pump();
        int row = (int)w.dw_list.Find(new PBString("list_id = '" + id + "'"), new PBLong(1), w.dw_list.RowCount()) - 1;
        System.Windows.Forms.DataGridView grid = w.dw_list.Controls.OfType<System.Windows.Forms.DataGridView>().Single();
        grid.Focus();
        grid.CurrentCell = grid["des_qoh", row];
        Desktop.Pump();
        Assert.True(grid.BeginEdit(true));
        grid.EditingControl.Text = "25";
        grid.CurrentCell = grid["isactive", row];
        Desktop.Pump();
        w.ue_save();
        Assert.Equal(25.0, Convert.ToDouble(Db("select DesiredQOH from Inventory where InventoryItem = ? and LocationID = ?")));
        PBSystemFunctions.Close(w);
    }

    // desired QOH import: the rows of a CSV file checked against the sites and items; the good ones stored
    [Fact]
    public void DesiredQuantitiesImportedFromACsvFileAreStored()
    {
        string file = Path.Combine(Path.GetTempPath(), id + ".csv");
        File.WriteAllLines(file, new[] { "Site,Item,Description,QOH,Desired QOH", siteName + "," + id + ",Widget,7,15", siteName + ",No such item,,0,3" });
        PBSystemFunctions.Open(ref app.w_import_desired_qoh);
        Desktop.Pump();
        c__w_import_desired_qoh w = app.w_import_desired_qoh;
        w.is_filename = new PBString(file);
        w.ue_retrieve_from_csv();
        File.Delete(file);
        Assert.Equal(2L, (long)w.dw_list.RowCount());
        Assert.Equal(0.0, (double)w.dw_list.GetItemNumber(new PBLong(1), new PBString("row_type")));
        Assert.Equal(2.0, (double)w.dw_list.GetItemNumber(new PBLong(2), new PBString("row_type")));

        Task ok = Task.Run(() => X11.Click(X11.Find("OK")));
        w.uf_import();
        Assert.True(ok.Wait(20000));
        Assert.Equal(15.0, Convert.ToDouble(Db("select DesiredQOH from Inventory where InventoryItem = ? and LocationID = ?")));
    }

    // adjust quantity (multi-location mode): the item at every site; a new quantity at a site saved as a pending
    // adjustment with its line, the site's quantity and the item's total; the total from the sites (key join)
    [Fact]
    public void AnAdjustedQuantityIsSavedWithItsAdjustment()
    {
        string[] names = { "QB.Multi.Location.Available", "QB.Multi.Location.Enabled", "Adjustment.Account" };
        object[] before = new object[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            before[i] = TestDb.Sql("select count(*) from Config where Name = ?", names[i]) is object n && Convert.ToInt64(n) > 0 ? TestDb.Sql("select Value from Config where Name = ?", names[i]) ?? DBNull.Value : null;
            string value = i < 2 ? "true" : id;
            TestDb.Sql("insert into Config(Name, Value) values (?, ?) on duplicate key update Value = ?", names[i], value, value);
        }
        TestDb.Sql("insert into Account(ListID, Name, FullName) values (?, 'Adjustments', 'Adjustments')", id);
        // the item's total as the host's (not read in multi-location mode, so 0), else the window warns they differ
        TestDb.Sql("update InventoryDetails set TotalQuantityOnHand = 0 where ListID = ?", id);
        try
        {
            double siteQoh = 0, total = 0;
            bool changes = false;
            Exception failed = null;
            WhenOpen(() =>
            {
                try
                {
                    c__w_adjust_quantity w = adjust;
                    PBLong row = w.dw_list.Find(new PBString("location_locationid = " + site), new PBLong(1), w.dw_list.RowCount());
                    siteQoh = (double)w.dw_list.GetItemNumber(row, new PBString("inventory_qoh"));
                    total = (double)w.uf_get_totalqohhf();
                    PBDWObject dwo = w.dw_list.Object.newquantity;
                    w.dw_list.itemchanged(row, dwo, new PBString("10"));
                    changes = (bool)w.uf_ischanges_occured();
                    w.uf_save();   // posting to the service (IPC) is not part of this test
                }
                catch (Exception e) { failed = e; }
                finally { PBSystemFunctions.Close(adjust); }
            });
            PBSystemFunctions.OpenWithParm(ref adjust, new PBAny(new PBString(id)));
            Assert.True(failed == null, failed?.ToString());
            Assert.Equal(7.0, siteQoh);
            Assert.Equal(12.0, total);
            Assert.True(changes);
            Assert.Equal(10.0, Convert.ToDouble(Db("select QuantityOnHand from Inventory where InventoryItem = ? and LocationID = ?")));
            Assert.Equal(15.0, Convert.ToDouble(TestDb.Sql("select TotalQuantityOnHand from InventoryDetails where ListID = ?", id)));
            Assert.Equal("7|10|P|" + site, TestDb.Sql("select concat(i.OldQuantityInBaseUnit, '|', i.NewQuantityInCurrentUnit, '|', a.QBLoaded, '|', a.LocationID) "
                + "from InventoryAdjustmentItem i join InventoryAdjustment a on a.ListID = i.InventoryAdjustment where i.InventoryItem = ?", id));
        }
        finally
        {
            TestDb.Sql("delete from Account where ListID = ?", id);
            for (int i = 0; i < names.Length; i++)
                if (before[i] == null) TestDb.Sql("delete from Config where Name = ?", names[i]);
                else TestDb.Sql("update Config set Value = ? where Name = ?", before[i] is DBNull ? null : before[i], names[i]);
        }
    }

    private c__w_adjust_quantity adjust;
}
