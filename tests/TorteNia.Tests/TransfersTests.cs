using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using Xunit;

// The jobs of IMDesktop.exe TransferCenter and TransferDiscrepancy through the windows' own functions and
// events. Each test seeds its own sites (ids 17xx), items and transfers and removes them at the end.
public class TransfersTests : IDisposable
{
    private readonly c__imdesktop app;
    private readonly string id = "T17" + Guid.NewGuid().ToString("N").Substring(0, 8);
    private readonly int from, to;

    public TransfersTests()
    {
        app = Desktop.Start();
        from = 1700 + new Random().Next(0, 4000) * 2;
        to = from + 1;
        TestDb.Sql("insert into Location (LocationID, Name, IsActive) values (?, ?, 1), (?, ?, 1)", from, id + " From", to, id + " To");
        TestDb.Sql("insert into UnitOfMeasure (ListID, Name, Abbreviation) values (?, 'Each', 'ea')", id + "U");
        TestDb.Sql("insert into UnitOfMeasureSetItem (UnitOfMeasureSet, UnitOfMeasure, BaseUnit, ConversionRatio) values (?, ?, 1, 1)", id + "S", id + "U");
        TestDb.Sql("insert into InventoryDetails (QBListID, ListID, Name, FullName, IsActive, ItemType, UnitOfMeasureSet) values (?, ?, ?, ?, 1, 'InventoryPart', ?)",
            id + "I", id + "I", id + " Item", id + " Item", id + "S");
        TestDb.Sql("insert into Inventory (InventoryItem, LocationID, QuantityOnHand) values (?, ?, 10), (?, ?, 2)", id + "I", from, id + "I", to);
    }

    public void Dispose()
    {
        foreach (PBWindow w in new PBWindow[] { app.w_generate_transfer, app.w_transfer_discrepancy, app.w_transfer_discrepancy_qbml })
            if (w != null && (bool)PBSystemFunctions.IsValid(w))
                PBSystemFunctions.Close(w);
        Desktop.Pump();
        app.sqlca.uf_disconnect();
        TestDb.Sql("delete from TransferItem where InventoryItem = ?", id + "I");
        TestDb.Sql("delete from Transfer where FillLocationID = ? or RecvLocationID = ?", from, to);
        TestDb.Sql("delete from Inventory where InventoryItem = ?", id + "I");
        TestDb.Sql("delete from InventoryDetails where ListID = ?", id + "I");
        TestDb.Sql("delete from UnitOfMeasureSetItem where UnitOfMeasureSet = ?", id + "S");
        TestDb.Sql("delete from UnitOfMeasure where ListID = ?", id + "U");
        TestDb.Sql("delete from Location where LocationID in (?, ?)", from, to);
    }

    // a transfer from the test's sites, dated today, with one line of 4 (filled 4, received as given)
    private void Seed(string listId, string type, string status, double received)
    {
        TestDb.Sql("insert into Transfer (QBListID, ListID, RefNumber, TransferDate, FillLocationID, RecvLocationID, Type, Status, QBLoaded) " +
            "values (?, ?, ?, current_date, ?, ?, ?, ?, 'N')", listId, listId, listId, from, to, type, status);
        TestDb.Sql("insert into TransferItem (TransferID, QBLineID, LineID, InventoryItem, UnitOfMeasureSet, UnitOfMeasure, OrderQuantity, FillQuantity, ReceiveQuantity, ConversionRatio) " +
            "values (?, ?, ?, ?, ?, ?, 4, 4, ?, 1)", listId, listId + "L", listId + "L", id + "I", id + "S", id + "U", received);
    }

    private static string Text(string sql, params object[] values)
    {
        return Convert.ToString(TestDb.Sql(sql, values));
    }

    // the transfer center, opened as its command opens it, with the row of a transfer made current
    private c__w_generate_transfer Center(string listId)
    {
        PBSystemFunctions.Open(ref app.w_generate_transfer);
        Desktop.Pump();
        c__w_generate_transfer w = app.w_generate_transfer;
        PBLong row = w.dw_transfer.Find(new PBString("transfer_listid = '" + listId + "'"), new PBLong(1), w.dw_transfer.RowCount());
        Assert.True((long)row > 0, listId + " is not listed");
        w.dw_transfer.SetRow(row);
        return w;
    }

    // the answer the user gives to the message box the action raises
    private static void Answer(string button, Action action, int boxes = 1)
    {
        Task click = Task.Run(() =>
        {
            for (int i = 0; i < boxes; i++, X11.Gone(button))
                X11.Click(X11.Find(button));
        });
        action();
        Assert.True(click.Wait(20000));
    }

    // QuickBooks multi-location mode with bins (the qbml windows) for the steps, each site with a bin of its own
    private void Qbml(Action steps)
    {
        string[] names = { "QB.Multi.Location.Available", "QB.Multi.Location.Enabled", "QB.Track.Bin.Locations" };
        object[] kept = Array.ConvertAll(names, n => TestDb.Sql("select Value from Config where Name = ?", n));
        TestDb.Sql("update Location set QBListID = concat(?, LocationID) where LocationID in (?, ?)", id, from, to);
        TestDb.Sql("insert into Bin (ListID, Name, IsActive, ParentSite) values (?, ?, 1, ?), (?, ?, 1, ?)",
            id + "BF", id + " bin F", id + from, id + "BT", id + " bin T", id + to);
        TestDb.Sql("insert into InventoryBin (InventoryItem, Bin, QuantityOnHand) values (?, ?, 10)", id + "I", id + "BF");
        try
        {
            foreach (string n in names)
            {
                TestDb.Sql("delete from Config where Name = ?", n);
                TestDb.Sql("insert into Config (Name, Value) values (?, 'true')", n);
            }
            steps();
        }
        finally
        {
            for (int i = 0; i < names.Length; i++)
            {
                TestDb.Sql("delete from Config where Name = ?", names[i]);
                if (kept[i] != null) TestDb.Sql("insert into Config (Name, Value) values (?, ?)", names[i], kept[i]);
            }
            TestDb.Sql("delete from InventoryBin where InventoryItem = ?", id + "I");
            TestDb.Sql("delete from Bin where ListID in (?, ?)", id + "BF", id + "BT");
        }
    }

    // the receipt (qbml) of an applied fill of 4 from the filling bin, of the quantity into the receiving bin
    private void ReceiveQbml(decimal quantity, Action<c__w_edit_receive_transfer_qbml> finish, Action check = null)
    {
        Seed(id, "Fill", "Applied", 0);
        TestDb.Sql("update TransferItem set FillLocatorID = ? where TransferID = ?", id + "BF", id);
        Qbml(() =>
        {
            c__w_generate_transfer w = Center(id);
            Modal(() => app.w_edit_receive_transfer_qbml, () => { w.ue_create(new PBString("receive")); Desktop.Pump(); }, receive =>
            {
                Assert.Equal(1L, (long)receive.uo_transfer.dw_details.RowCount());
                receive.uo_transfer.dw_details.SetItem(new PBLong(1), new PBString("bin_listid"), new PBString(id + "BT"));
                receive.uo_transfer.dw_details.SetItem(new PBLong(1), new PBString("orderquantity"), new PBDecimal(quantity));
                finish(receive);
            });
            check?.Invoke();
        });
    }

    // the discrepancy report (qbml) of a receipt of 3 into the receiving bin for a fill of 4, its transfer ticked
    private void DiscrepancyQbml(Action<c__w_transfer_discrepancy_qbml, PBLong> steps)
    {
        Seed(id, "Receive", "Applied", 3);
        TestDb.Sql("update TransferItem set FillLocatorID = ?, ReceiveLocatorID = ? where TransferID = ?", id + "BF", id + "BT", id);
        Qbml(() =>
        {
            TestDb.Sql("insert into InventoryBin (InventoryItem, Bin, QuantityOnHand) values (?, ?, 3)", id + "I", id + "BT");
            PBSystemFunctions.Open(ref app.w_transfer_discrepancy_qbml);   // as the TransferDiscrepancy command does in this mode
            Desktop.Pump();
            c__w_transfer_discrepancy_qbml w = app.w_transfer_discrepancy_qbml;
            PBLong row = w.dw_list.Find(new PBString("transfer_listid = '" + id + "'"), new PBLong(1), w.dw_list.RowCount());
            Assert.True((long)row > 0, id + " is not listed");
            w.dw_list.SetItem(row, new PBString("cb_transfer"), new PBLong(1));
            steps(w, row);
        });
    }

    // runs the steps in the response window that opening shows (Open returns when the window has closed)
    private static void Modal<T>(Func<T> window, Action open, Action<T> steps) where T : PBWindow
    {
        Exception failed = null;
        Timer timer = new Timer { Interval = 700 };
        timer.Tick += (s, e) =>
        {
            timer.Stop();
            Desktop.Pump();
            try { steps(window()); }
            catch (Exception x) { failed = x; }
            if ((bool)PBSystemFunctions.IsValid(window()))
            {
                // a failed step leaves the window open: the editors' closequery lets it go once told to close
                object editor = window().GetType().GetField("uo_transfer")?.GetValue(window());
                editor?.GetType().GetField("ib_close_it").SetValue(editor, new PBBoolean(true));
                PBSystemFunctions.Close(window());
            }
        };
        timer.Start();
        open();
        timer.Dispose();
        if (failed != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failed).Throw();
    }

    // Transfer center: lists the transfers of the dates shown, with their sites
    [Fact]
    public void TheTransferCenterListsTodaysTransfersWithTheirSites()
    {
        Seed(id, "Fill", "Saved", 0);
        c__w_generate_transfer w = Center(id);
        PBLong row = w.dw_transfer.GetRow();
        Assert.Equal(id + " From", w.dw_transfer.GetItemString(row, new PBString("location_src_name")).Value);
        Assert.Equal(id + " To", w.dw_transfer.GetItemString(row, new PBString("location_dst_name")).Value);
        Assert.Equal("Saved", w.dw_transfer.GetItemString(row, new PBString("transfer_status")).Value);
    }

    // Fill transfer (ml): the lines and their Add Item button show over the header; a click there adds a line
    [Fact]
    public void AddItemShowsOverTheHeaderAndAClickAddsALine()
    {
        Seed(id, "Fill", "Saved", 0);
        c__w_generate_transfer w = Center(id);
        long lines = 0;
        Modal(() => app.w_edit_fill_transfer_ml, () => { w.ue_edit(); Desktop.Pump(); }, fill =>
        {
            Task click = Task.Run(() => X11.ClickOver(X11.Find("Add Item")));
            while (!click.IsCompleted) Desktop.Pump();
            Desktop.Pump();
            lines = (long)fill.uo_transfer.dw_details.RowCount();
        });
        Assert.Equal(2L, lines);
    }

    // Transfer center: voiding an applied fill puts its quantity back at the filling site
    [Fact]
    public void VoidingAnAppliedFillPutsTheStockBack()
    {
        Seed(id, "Fill", "Applied", 0);
        c__w_generate_transfer w = Center(id);
        Answer("Yes", () => w.ue_void());
        Desktop.Pump();
        Assert.Equal("Void", Text("select Status from Transfer where ListID = ?", id));
        Assert.Equal("14", Text("select QuantityOnHand from Inventory where InventoryItem = ? and LocationID = ?", id + "I", from));
    }

    // Transfer center: deleting a saved transfer removes it and its lines
    [Fact]
    public void DeletingASavedTransferRemovesItAndItsLines()
    {
        Seed(id, "Fill", "Saved", 0);
        c__w_generate_transfer w = Center(id);
        Answer("Yes", () => w.ue_delete());
        Desktop.Pump();
        Assert.Equal("0", Text("select count(*) from Transfer where ListID = ?", id));
        Assert.Equal("0", Text("select count(*) from TransferItem where TransferID = ?", id));
    }

    // Transfer center: a new fill transfer from the sites picked, filled with what the receiving site lacks, saved
    [Fact]
    public void AFillTransferForThePickedSitesIsFilledToTheDesiredQuantityAndSaved()
    {
        TestDb.Sql("update Inventory set DesiredQOH = 6 where InventoryItem = ? and LocationID = ?", id + "I", to);
        PBSystemFunctions.Open(ref app.w_generate_transfer);
        Desktop.Pump();
        Modal(() => app.w_transfer_location, () => app.w_generate_transfer.ue_create(new PBString("fill")), sites =>
        {
            sites.dw_locations.SetItem(new PBLong(1), new PBString("str_val"), new PBLong(from));
            sites.dw_fill_transfer_for.SetItem(new PBLong(1), new PBString("str_val"), new PBLong(to));
            sites.cbx_generate_items.Checked = new PBBoolean(true);
            sites.rb_desired.Checked = new PBBoolean(true);
            sites.rb_sales.Checked = new PBBoolean(false);
            sites.ue_next();
        });
        string saved = null;
        Modal(() => app.w_edit_fill_transfer_ml, Desktop.Pump, fill =>
        {
            Assert.Equal(1L, (long)fill.uo_transfer.dw_details.RowCount());
            Assert.Equal(4m, (decimal)fill.uo_transfer.dw_details.GetItemDecimal(new PBLong(1), new PBString("orderquantity")));
            fill.ue_save();
            saved = fill.uo_transfer.is_transfer_id.Value;
        });
        Assert.Equal("Saved", Text("select Status from Transfer where ListID = ? and FillLocationID = ? and RecvLocationID = ?", saved, from, to));
        Assert.Equal("4", Text("select FillQuantity from TransferItem where TransferID = ? and InventoryItem = ?", saved, id + "I"));
    }

    // Transfer center: the stock check of a new fill's line, its unit changed to boxes of 6, compares boxes (10 on hand
    // are 1.67 boxes)
    [Fact]
    public void TheStockCheckOfALineInBoxesComparesBoxes()
    {
        TestDb.Sql("insert into UnitOfMeasure (ListID, Name, Abbreviation) values (?, 'Box', 'bx')", id + "B");
        TestDb.Sql("insert into UnitOfMeasureSetItem (UnitOfMeasureSet, UnitOfMeasure, BaseUnit, ConversionRatio) values (?, ?, 0, 6)", id + "S", id + "B");
        // a second item at the sites: the check looks the unit up within as many rows as the item list has
        TestDb.Sql("insert into InventoryDetails (QBListID, ListID, Name, FullName, IsActive, ItemType, UnitOfMeasureSet) values (?, ?, ?, ?, 1, 'InventoryPart', ?)",
            id + "J", id + "J", id + " Other", id + " Other", id + "S");
        TestDb.Sql("insert into Inventory (InventoryItem, LocationID, QuantityOnHand) values (?, ?, 1), (?, ?, 1)", id + "J", from, id + "J", to);
        PBInt checkedBoxes = new PBInt(0);
        Task<bool> warned = null;
        try
        {
            PBSystemFunctions.Open(ref app.w_generate_transfer);
            Desktop.Pump();
            Modal(() => app.w_transfer_location, () => app.w_generate_transfer.ue_create(new PBString("fill")), sites =>
            {
                sites.dw_locations.SetItem(new PBLong(1), new PBString("str_val"), new PBLong(from));
                sites.dw_fill_transfer_for.SetItem(new PBLong(1), new PBString("str_val"), new PBLong(to));
                sites.ue_next();
            });
            Modal(() => app.w_edit_fill_transfer_ml, Desktop.Pump, fill =>
            {
                c__uo_edit_transfer_ml.c__dw_details lines = fill.uo_transfer.dw_details;
                lines.ue_set_item(new PBLong(1), new PBString(id + "I"));
                PBDWObject unit = lines.Object.unitofmeasure;
                lines.itemchanged(new PBLong(1), unit, new PBString(id + "B"));
                lines.SetItem(new PBLong(1), new PBString("unitofmeasure"), new PBString(id + "B"));
                warned = Task.Run(() => { IntPtr box = X11.Find("Warning"); if (box != IntPtr.Zero) X11.Click(X11.FindIn(box, "OK")); return box != IntPtr.Zero; });
                checkedBoxes = lines.ue_check_transfer_qoh(new PBLong(1), new PBString("1"));
                while (!warned.IsCompleted) Desktop.Pump();
            });
        }
        finally
        {
            TestDb.Sql("delete from UnitOfMeasure where ListID = ?", id + "B");
            TestDb.Sql("delete from Inventory where InventoryItem = ?", id + "J");
            TestDb.Sql("delete from InventoryDetails where ListID = ?", id + "J");
        }
        Assert.False(warned.Result);
        Assert.Equal(1, (int)checkedBoxes);
    }

    // Transfer center: receiving an applied fill stores the quantity received on the line
    [Fact]
    public void AReceiptOfAnAppliedFillStoresTheQuantityReceived()
    {
        Seed(id, "Fill", "Applied", 0);
        c__w_generate_transfer w = Center(id);
        Modal(() => app.w_edit_receive_transfer_ml, () => { w.ue_create(new PBString("receive")); Desktop.Pump(); }, receive =>
        {
            Assert.Equal(1L, (long)receive.uo_transfer.dw_details.RowCount());
            receive.uo_transfer.dw_details.SetItem(new PBLong(1), new PBString("orderquantity"), new PBDecimal(3m));
            receive.ue_save();
        });
        Assert.Equal("Receive Saved", Text("select concat(Type, ' ', Status) from Transfer where ListID = ?", id));
        Assert.Equal("3", Text("select ReceiveQuantity from TransferItem where TransferID = ?", id));
    }

    // Transfer discrepancy: a received transfer that differs from its fill is listed and marked resolved
    [Fact]
    public void ADiscrepancyIsListedAndMarkedResolved()
    {
        Seed(id, "Receive", "Applied", 3);
        PBSystemFunctions.Open(ref app.w_transfer_discrepancy);
        Desktop.Pump();
        c__w_transfer_discrepancy w = app.w_transfer_discrepancy;
        PBLong row = w.dw_list.Find(new PBString("listid = '" + id + "'"), new PBLong(1), w.dw_list.RowCount());
        Assert.True((long)row > 0, id + " is not listed");
        Assert.Equal(-1m, (decimal)w.dw_list.GetItemDecimal(row, new PBString("discrepancy")));
        w.dw_list.SetItem(row, new PBString("isresolved"), new PBLong(1));
        Answer("OK", () => w.uf_save());
        Assert.Equal("1", Text("select IsResolved from TransferItem where TransferID = ?", id));
    }

    // Fill transfer (qbml): a saved fill opens in the bins editor and saves the quantity from the bin picked
    [Fact]
    public void AQbmlFillIsSavedWithItsBin()
    {
        Seed(id, "Fill", "Saved", 0);
        Qbml(() =>
        {
            c__w_generate_transfer w = Center(id);
            Modal(() => app.w_edit_fill_transfer_qbml, () => { w.ue_edit(); Desktop.Pump(); }, fill =>
            {
                Assert.Equal(1L, (long)fill.uo_transfer.dw_details.RowCount());
                fill.uo_transfer.dw_details.SetItem(new PBLong(1), new PBString("bin_listid"), new PBString(id + "BF"));
                fill.uo_transfer.dw_details.SetItem(new PBLong(1), new PBString("orderquantity"), new PBDecimal(3m));
                fill.ue_save();
            });
        });
        Assert.Equal("3 " + id + "BF", Text("select concat(FillQuantity, ' ', FillLocatorID) from TransferItem where TransferID = ?", id));
    }

    // Receive transfer (qbml): an applied fill is received into a bin of the receiving site
    [Fact]
    public void AQbmlReceiptIsSavedIntoItsBin()
    {
        ReceiveQbml(4m, receive => receive.ue_save());
        Assert.Equal("Receive Saved", Text("select concat(Type, ' ', Status) from Transfer where ListID = ?", id));
        Assert.Equal("4 " + id + "BT", Text("select concat(ReceiveQuantity, ' ', ReceiveLocatorID) from TransferItem where TransferID = ?", id));
    }

    // Apply (fill, ml): applying a saved fill takes its quantity from the filling site
    [Fact]
    public void ApplyingAFillTakesTheStockFromTheFillingSite()
    {
        Seed(id, "Fill", "Saved", 0);
        c__w_generate_transfer w = Center(id);
        Modal(() => app.w_edit_fill_transfer_ml, () => { w.ue_edit(); Desktop.Pump(); }, fill => Answer("Yes", fill.ue_apply));
        Assert.Equal("Applied", Text("select Status from Transfer where ListID = ?", id));
        Assert.Equal("6", Text("select QuantityOnHand from Inventory where InventoryItem = ? and LocationID = ?", id + "I", from));
    }

    // Apply (receive, qbml): a receipt short of the fill is applied into its bin once the difference is accepted
    [Fact]
    public void ApplyingAShortQbmlReceiptAddsTheQuantityReceivedToItsBin()
    {
        ReceiveQbml(3m, receive => Answer("Yes", receive.ue_apply, 2),
            () => Assert.Equal("3", Text("select QuantityOnHand from InventoryBin where InventoryItem = ? and Bin = ?", id + "I", id + "BT")));
        Assert.Equal("Receive Applied", Text("select concat(Type, ' ', Status) from Transfer where ListID = ?", id));
        Assert.Equal("5", Text("select QuantityOnHand from Inventory where InventoryItem = ? and LocationID = ?", id + "I", to));
    }

    // Current availability: the editor's Available button on a line shows the item's quantities at the filling site
    [Fact]
    public void TheAvailableButtonShowsTheLinesQuantitiesAtTheFillingSite()
    {
        Seed(id, "Fill", "Saved", 0);
        TestDb.Sql("update Inventory set QuantityOnSalesOrder = 3 where InventoryItem = ? and LocationID = ?", id + "I", from);
        c__w_generate_transfer w = Center(id);
        string shown = null;
        Modal(() => app.w_edit_fill_transfer_ml, () => { w.ue_edit(); Desktop.Pump(); }, fill =>
            Modal(() => app.w_current_availability, () => fill.uo_transfer.dw_details.ue_current_availability(new PBLong(1)),
                available => shown = available.st_onhand.Text + "; " + available.st_available.Text));
        Assert.Equal("On hand: 10.00; Available: 7.00", shown);
    }

    // Transfer center (qbml): voiding an applied receipt takes it back from the receiving bin, not the filling one
    [Fact]
    public void VoidingAnAppliedQbmlReceiptTakesItFromTheReceivingBin()
    {
        Seed(id, "Receive", "Applied", 3);
        TestDb.Sql("update TransferItem set FillLocatorID = ?, ReceiveLocatorID = ? where TransferID = ?", id + "BF", id + "BT", id);
        Qbml(() =>
        {
            TestDb.Sql("insert into InventoryBin (InventoryItem, Bin, QuantityOnHand) values (?, ?, 3)", id + "I", id + "BT");
            PBSystemFunctions.Open(ref app.w_generate_transfer);
            Desktop.Pump();
            c__w_generate_transfer w = app.w_generate_transfer;
            w.ddlb_status.SelectItem(new PBString("Closed"), new PBInt(0));   // an applied receipt is listed among the closed
            w.dw_transfer.ue_set_filter();
            w.dw_transfer.SetRow(w.dw_transfer.Find(new PBString("transfer_listid = '" + id + "'"), new PBLong(1), w.dw_transfer.RowCount()));
            Answer("Yes", () => w.ue_void());
            Desktop.Pump();
            Assert.Equal("10 0", Text("select concat(f.QuantityOnHand, ' ', t.QuantityOnHand) from InventoryBin f join InventoryBin t on t.InventoryItem = f.InventoryItem " +
                "where f.InventoryItem = ? and f.Bin = ? and t.Bin = ?", id + "I", id + "BF", id + "BT"));
        });
    }

    // Fill transfer (qbml): reducing to what is available removes a line of nothing and keeps the lines after it
    [Fact]
    public void TransferAvailableRemovesTheEmptyLineOnly()
    {
        Seed(id, "Fill", "Saved", 0);
        TestDb.Sql("insert into TransferItem (TransferID, QBLineID, LineID, InventoryItem, UnitOfMeasureSet, UnitOfMeasure, OrderQuantity, FillQuantity, ReceiveQuantity, ConversionRatio) " +
            "values (?, ?, ?, ?, ?, ?, 0, 0, 0, 1)", id, id + "A", id + "A", id + "I", id + "S", id + "U");
        TestDb.Sql("update TransferItem set FillLocatorID = ? where TransferID = ?", id + "BF", id);
        long lines = 0;
        Qbml(() =>
        {
            c__w_generate_transfer w = Center(id);
            Modal(() => app.w_edit_fill_transfer_qbml, () => { w.ue_edit(); Desktop.Pump(); }, fill =>
            {
                Assert.Equal(2L, (long)fill.uo_transfer.dw_details.RowCount());
                Answer("OK", () => fill.uo_transfer.cb_available.clicked());
                lines = (long)fill.uo_transfer.dw_details.RowCount();
            });
        });
        Assert.Equal(1L, lines);
    }

    // Transfer discrepancy (qbml): voiding a received transfer takes the receipt back from the receiving site and bin
    [Fact]
    public void VoidingADiscrepantReceiptRevertsItToItsFill()
    {
        DiscrepancyQbml((w, row) =>
        {
            Answer("OK", () => w.cb_4.clicked());
            Assert.Equal("0", Text("select QuantityOnHand from InventoryBin where InventoryItem = ? and Bin = ?", id + "I", id + "BT"));
        });
        Assert.Equal("Fill Applied", Text("select concat(Type, ' ', Status) from Transfer where ListID = ?", id));
        Assert.Equal("0 -1", Text("select concat(t.ReceiveQuantity, ' ', i.QuantityOnHand) from TransferItem t join Inventory i on i.InventoryItem = t.InventoryItem and i.LocationID = ? where t.TransferID = ?", to, id));
    }

    // Transfer discrepancy (qbml): uploading a transfer with its received quantity picked makes that the filled one;
    // a second line of the transfer, with its filled quantity picked, keeps its own
    [Fact]
    public void UploadingADiscrepancyTakesTheQuantityPicked()
    {
        TestDb.Sql("insert into TransferItem (TransferID, QBLineID, LineID, InventoryItem, UnitOfMeasureSet, UnitOfMeasure, OrderQuantity, FillQuantity, ReceiveQuantity, ConversionRatio) " +
            "values (?, ?, ?, ?, ?, ?, 5, 5, 2, 1)", id, id + "M", id + "M", id + "I", id + "S", id + "U");
        DiscrepancyQbml((w, row) =>
        {
            w.dw_list.SetItem(w.dw_list.Find(new PBString("transferitem_lineid = '" + id + "L'"), new PBLong(1), w.dw_list.RowCount()), new PBString("cb_recv_item"), new PBLong(1));
            w.dw_list.SetItem(w.dw_list.Find(new PBString("transferitem_lineid = '" + id + "M'"), new PBLong(1), w.dw_list.RowCount()), new PBString("cb_item"), new PBLong(1));
            Answer("OK", w.uf_upload_transfer);
        });
        Assert.Equal("3 3", Text("select concat(FillQuantity, ' ', ReceiveQuantity) from TransferItem where LineID = ?", id + "L"));
        Assert.Equal("5 5", Text("select concat(FillQuantity, ' ', ReceiveQuantity) from TransferItem where LineID = ?", id + "M"));
    }
}
