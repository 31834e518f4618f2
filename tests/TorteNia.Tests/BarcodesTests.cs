using System;
using System.IO;
using System.Linq;
using System.Threading;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using Xunit;

// The jobs of IMDesktop.exe Barcodes (item and bin barcodes, label selection, barcode imports) and Reservation
// (lists exported to and imported from files) through the windows' own functions and events, on the application's
// sqlca. Each test seeds its own items and bins and removes them (and any setting it changed) at the end.
public class BarcodesTests : IDisposable
{
    private readonly c__imdesktop app;
    private readonly string id = Guid.NewGuid().ToString("N").Substring(0, 8);
    private readonly string dir = Path.Combine(Path.GetTempPath(), "barcodes-" + Guid.NewGuid().ToString("N"));

    public BarcodesTests()
    {
        app = Desktop.Start();
        TestDb.Sql("insert into InventoryDetails(ListID, QBListID, Name, FullName, IsActive, ItemType, SalesDesc, SalesPrice) values (?, ?, ?, ?, 1, 'InventoryPart', 'Test item', 4.25)",
            "BI-" + id, "BI-" + id, "Item " + id, "Item " + id);
        TestDb.Sql("insert into Location(QBListID, Name, IsActive) values (?, ?, 1)", "BL-" + id, "Site " + id);
        TestDb.Sql("insert into Bin(ListID, QBListID, Name, Description, IsActive, ParentSite) values (?, ?, ?, 'Test bin', 1, ?)",
            "BB-" + id, "BB-" + id, "Bin " + id, "BL-" + id);
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        foreach (PBWindow w in new PBWindow[] { app.w_label_selection, app.w_barcode_list, app.w_reservation })
        {
            if (w != null && (bool)PBSystemFunctions.IsValid(w))
                Sybase.PowerBuilder.Win.PBSystemFunctions.Close(w);
        }
        Desktop.Pump();
        app.sqlca.uf_disconnect();
        TestDb.Sql("delete from InventoryBarcode where InventoryItem = ?", "BI-" + id);
        TestDb.Sql("delete from InventoryDetails where ListID = ?", "BI-" + id);
        TestDb.Sql("delete from UnitOfMeasureSetItem where UnitOfMeasureSet = ?", "BS-" + id);
        TestDb.Sql("delete from UnitOfMeasure where ListID = ?", "BU-" + id);
        TestDb.Sql("delete from Bin where ListID = ?", "BB-" + id);
        TestDb.Sql("delete from InvoiceSignature where Invoice = ?", "BV-" + id);
        TestDb.Sql("delete from Invoice where ListID = ?", "BV-" + id);
        TestDb.Sql("delete from Location where QBListID = ?", "BL-" + id);
        Directory.Delete(dir, true);
    }

    private static PBLong Row(PBDataWindow dw, string expression)
    {
        PBLong row = dw.Find(new PBString(expression), new PBLong(1), dw.RowCount());
        Assert.True((long)row > 0, expression + " is not listed");
        return row;
    }

    // the user's edit of a barcode in the list, as the list raises it and then takes the value, and Save
    private static void EditAndSave(c__w_barcode_list w, string listid, string barcode)
    {
        PBLong row = Row(w.dw_list, "listid = '" + listid + "'");
        PBDWObject dwo = w.dw_list.Object.barcode;
        Assert.Equal(0L, (long)w.dw_list.itemchanged(row, dwo, new PBString(barcode)));
        w.dw_list.SetItem(row, new PBString("barcode"), new PBString(barcode));
        w.uf_save();
        Assert.False((bool)w.uf_is_changed());
    }

    // the barcode list opened from its command; with QB.Track.Bin.Locations true it shows the item and bin tabs
    private c__w_barcode_list OpenList(bool bins)
    {
        object track = TestDb.Sql("select Value from Config where Name = 'QB.Track.Bin.Locations'");
        TestDb.Sql("delete from Config where Name = 'QB.Track.Bin.Locations'");
        TestDb.Sql("insert into Config(Name, Value) values ('QB.Track.Bin.Locations', ?)", bins ? "true" : "false");
        try
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.Open(ref app.w_barcode_list);
            Desktop.Pump();
        }
        finally
        {
            TestDb.Sql("delete from Config where Name = 'QB.Track.Bin.Locations'");
            if (track != null)
                TestDb.Sql("insert into Config(Name, Value) values ('QB.Track.Bin.Locations', ?)", track);
        }
        return app.w_barcode_list;
    }

    // the Export/Import window's import from a folder holding one file: it opens the import window (a response
    // window) for the file, whose OK is clicked once it shows the file's rows
    private void Import(string file, string text, Func<PBWindow> window, Func<PBDataWindow> rows, Action ok, Func<PBBoolean> import)
    {
        File.WriteAllText(Path.Combine(dir, file), text);
        Sybase.PowerBuilder.Win.PBSystemFunctions.Open(ref app.w_reservation);
        Desktop.Pump();
        app.w_reservation.is_path_for_import = new PBString(dir);
        WhenShown(() => window() != null && (bool)PBSystemFunctions.IsValid(window()) && (long)rows().RowCount() > 0, ok);
        Assert.True((bool)import());
    }

    private static void WhenShown(Func<bool> shown, Action act)
    {
        SynchronizationContext.Current.Post(_ =>
        {
            if (shown()) act();
            else { Thread.Sleep(50); WhenShown(shown, act); }
        }, null);
    }

    // Barcodes: the item list shows an item without a barcode; a barcode typed in is saved to InventoryBarcode
    [Fact]
    public void AnItemBarcodeTypedInTheListIsSaved()
    {
        c__w_barcode_list w = OpenList(false);
        Assert.Equal("NONE", w.dw_list.GetItemString(Row(w.dw_list, "listid = 'BI-" + id + "'"), new PBString("um_id")).Value);
        EditAndSave(w, "BI-" + id, "I" + id);
        Assert.Equal("BI-" + id, TestDb.Sql("select InventoryItem from InventoryBarcode where Barcode = ? and UnitOfMeasure = 'NONE'", "I" + id));
    }

    // Barcodes: the bins tab lists a site's bins; a barcode typed in is saved to Bin.Barcode
    [Fact]
    public void ABinBarcodeTypedOnTheBinsTabIsSaved()
    {
        c__w_barcode_list w = OpenBins();
        EditAndSave(w, "BB-" + id, "B" + id);
        Assert.Equal("B" + id, TestDb.Sql("select Barcode from Bin where ListID = ?", "BB-" + id));
    }

    // the list in bin tracking mode, on the bins tab with the test's site picked
    private c__w_barcode_list OpenBins()
    {
        c__w_barcode_list w = OpenList(true);
        c__w_barcode_list.c__tab_items_bins.c__tabpage_bins bins = w.tab_items_bins.tabpage_bins;
        w.tab_items_bins.SelectTab(new PBInt(2));
        w.tab_items_bins.selectionchanged(new PBInt(1), new PBInt(2));
        PBInt site = bins.ddlb_sites.FindItem(new PBString("Site " + id), new PBInt(0));
        Assert.True((int)site > 0);
        bins.ddlb_sites.SelectItem(site);
        bins.ddlb_sites.selectionchanged(site);
        return w;
    }

    // the label window that Print Label opens for the list's row, checked with the copies
    private c__w_label_selection Labels(c__w_barcode_list w, string listid, int copies)
    {
        PBLong row = Row(w.dw_list, "listid = '" + listid + "'");
        w.dw_list.SetItem(row, new PBString("checked"), new PBInt(1));
        w.dw_list.SetItem(row, new PBString("copynumber"), new PBInt(copies));
        w.uf_open_label_selection((PBInt)row);
        Desktop.Pump();
        return app.w_label_selection;
    }

    // Barcodes (bin tracking): Generate clicked before any tab is gives the Items tab's items without one a barcode
    [Fact]
    public void GenerateBeforeATabIsClickedFillsTheItemsBarcodes()
    {
        c__w_barcode_list w = OpenList(true);
        System.Threading.Tasks.Task click = System.Threading.Tasks.Task.Run(() =>
        {
            X11.Click(X11.FindIn(X11.Find("Barcodes List"), "Generate"));
            X11.Click(X11.FindIn(X11.Find("Attention"), "Yes"));
        });
        while (!click.IsCompleted) Desktop.Pump();
        PBDataWindow items = w.tab_items_bins.tabpage_items.dw_list;
        Assert.NotEqual("", items.GetItemString(Row(items, "listid = 'BI-" + id + "'"), new PBString("barcode")).Value ?? "");
        System.Threading.Tasks.Task yes = System.Threading.Tasks.Task.Run(() => X11.Click(X11.FindIn(X11.Find("Confirmation"), "Yes")));
        Sybase.PowerBuilder.Win.PBSystemFunctions.Close(w);   // saving the changes
        while (!yes.IsCompleted) Desktop.Pump();
    }

    // Label selection: Print Label passes the checked rows to the label window, whose print stores the label size
    [Fact]
    public void PrintingLabelsKeepsTheChosenLabelSize()
    {
        TestDb.Sql("insert into InventoryBarcode(Barcode, InventoryItem, UnitOfMeasure) values (?, ?, 'NONE')", "L" + id, "BI-" + id);
        object size = TestDb.Sql("select Value from Config where Name = 'Item.Label.Size'");
        c__w_label_selection labels = Labels(OpenList(false), "BI-" + id, 2);
        Assert.Equal(1L, (long)labels.ids_param.RowCount());
        Assert.Equal("L" + id, labels.ids_param.GetItemString(new PBLong(1), new PBString("barcode")).Value);
        try
        {
            labels.uo_items.ddlb_size.SelectItem(new PBString("Large"), new PBInt(0));
            labels.ue_print_from_application();
            Assert.Equal("Large", TestDb.Sql("select Value from Config where Name = 'Item.Label.Size'"));
        }
        finally
        {
            TestDb.Sql("delete from Config where Name = 'Item.Label.Size'");
            if (size != null)
                TestDb.Sql("insert into Config(Name, Value) values ('Item.Label.Size', ?)", size);
        }
    }

    // Label selection (bins): Print with none of the bin label's fields ticked warns and prints nothing
    [Fact]
    public void PrintingBinLabelsWithNoFieldTickedWarns()
    {
        TestDb.Sql("update Bin set Barcode = ? where ListID = ?", "B" + id, "BB-" + id);
        c__w_label_selection labels = Labels(OpenBins(), "BB-" + id, 1);
        Assert.Equal("bins_list", labels.ls_print_label_mode.Value);
        foreach (PBCheckBox box in new PBCheckBox[] { labels.uo_bins.cbx_company, labels.uo_bins.cbx_site, labels.uo_bins.cbx_bin_desc, labels.uo_bins.cbx_bin_name })
            box.Checked = new PBBoolean(false);
        System.Threading.Tasks.Task<bool> warned = System.Threading.Tasks.Task.Run(() => { IntPtr box = X11.Find("Warning!"); if (box != IntPtr.Zero) X11.Click(X11.FindIn(box, "OK")); return box != IntPtr.Zero; });
        labels.cb_print.clicked();
        while (!warned.IsCompleted) Desktop.Pump();
        Assert.True(warned.Result);
        Assert.True((bool)Sybase.PowerBuilder.Win.PBSystemFunctions.IsValid(labels));
    }

    // Barcode import: the Export/Import window hands a CSV file found in the folder to the import window (titled and
    // sized as its sibling), whose Import button writes the barcodes of the matched items
    [Fact]
    public void ABarcodeFileIsImportedThroughTheImportWindow()
    {
        SynchronizationContext ui = SynchronizationContext.Current;
        Import("barcodes.csv", "Item,U/M,Barcode\r\nItem " + id + ",,C" + id + "\r\n", () => app.w_import_barcodes,
            () => app.w_import_barcodes.dw_barcodes, () => System.Threading.Tasks.Task.Run(() =>
            {
                // the user clicks Import in the window titled so; without it the window is closed, nothing imported
                IntPtr window = X11.Find("Import barcodes"), import = window == IntPtr.Zero ? IntPtr.Zero : X11.FindIn(window, "Import");
                if (import != IntPtr.Zero) X11.Click(import);
                else ui.Post(_ => Sybase.PowerBuilder.Win.PBSystemFunctions.Close(app.w_import_barcodes), null);
            }), () => app.w_reservation.uf_import_barcodes());
        Assert.Equal("BI-" + id, TestDb.Sql("select InventoryItem from InventoryBarcode where Barcode = ?", "C" + id));
    }

    // Bin barcode import: a bin barcode file is read by the bin import window, whose OK writes the bins' barcodes
    [Fact]
    public void ABinBarcodeFileIsImportedThroughTheImportWindow()
    {
        Import("binbarcodes.csv", "Site,Bin,Description,Barcode\r\nSite " + id + ",Bin " + id + ",Test bin,D" + id + "\r\n",
            () => app.w_import_bin_barcodes, () => app.w_import_bin_barcodes.dw_barcodes, () => app.w_import_bin_barcodes.pb_ok.clicked(),
            () => app.w_reservation.uf_import_bin_barcodes());
        Assert.Equal("D" + id, TestDb.Sql("select Barcode from Bin where ListID = ?", "BB-" + id));
    }

    // Export/Import: the barcodes list is exported to its XML file and imported back from it into the database
    // (an imported barcode is taken for a unit of the item's unit of measure set; an item without one has the set 'NONE')
    [Theory]
    [InlineData("BU-")]
    [InlineData("NONE")]
    public void BarcodesExportedToXmlAreImportedBack(string unit)
    {
        if (unit != "NONE")
        {
            unit += id;
            TestDb.Sql("insert into UnitOfMeasure(ListID, Name) values (?, 'Box')", unit);
            TestDb.Sql("insert into UnitOfMeasureSetItem(UnitOfMeasureSet, UnitOfMeasure) values (?, ?)", "BS-" + id, unit);
            TestDb.Sql("update InventoryDetails set UnitOfMeasureSet = ? where ListID = ?", "BS-" + id, "BI-" + id);
        }
        TestDb.Sql("insert into InventoryBarcode(Barcode, InventoryItem, UnitOfMeasure) values (?, ?, ?)", "X" + id, "BI-" + id, unit);
        Sybase.PowerBuilder.Win.PBSystemFunctions.Open(ref app.w_reservation);
        Desktop.Pump();
        c__w_reservation w = app.w_reservation;
        Assert.True((long)w.dw_list.RowCount() >= 6);
        w.is_path_to_export = new PBString(dir);
        Assert.True((bool)w.uf_export_barcodes());
        Assert.Contains("X" + id, File.ReadAllText(Path.Combine(dir, "barcodes.xml")));

        TestDb.Sql("delete from InventoryBarcode where InventoryItem = ?", "BI-" + id);
        w.is_path_for_import = new PBString(dir);
        Assert.True((bool)w.uf_import_barcodes());
        app.sqlca.uf_commit();
        Assert.Equal("BI-" + id, TestDb.Sql("select InventoryItem from InventoryBarcode where Barcode = ?", "X" + id));
    }

    // Export/Import: the open invoices' signatures go to their XML list and signature files and are imported back
    [Fact]
    public void InvoiceSignaturesExportedAreImportedBack()
    {
        TestDb.Sql("insert into Invoice(ListID, QBListID, LocationID, IsModifiedOnHandheld) values (?, ?, 1, 1)", "BV-" + id, "BV-" + id);
        TestDb.Sql("insert into InvoiceSignature(Invoice, SignatureCustomerName, Signature) values (?, 'Signer', ?)", "BV-" + id, new byte[] { 1, 2, 3 });
        Sybase.PowerBuilder.Win.PBSystemFunctions.Open(ref app.w_reservation);
        Desktop.Pump();
        c__w_reservation w = app.w_reservation;
        w.is_path_to_export = new PBString(dir);
        Assert.True((bool)w.uf_export_signatures());

        TestDb.Sql("delete from InvoiceSignature where Invoice = ?", "BV-" + id);
        w.is_path_for_import = new PBString(dir);
        Assert.True((bool)w.uf_import_signatures());
        app.sqlca.uf_commit();
        Assert.Equal("Signer", TestDb.Sql("select SignatureCustomerName from InvoiceSignature where Invoice = ?", "BV-" + id));
        Assert.Equal(new byte[] { 1, 2, 3 }, TestDb.Sql("select Signature from InvoiceSignature where Invoice = ?", "BV-" + id));
    }

    // Export/Import: a list exported with no rows (here the user's settings) imports as nothing, and the import goes
    // on with the list beside it (the user); a "Could not import" box is closed and counted
    [Fact]
    public void AListExportedWithNoRowsImportsAsNothing()
    {
        TestDb.Sql("insert into SystemUser(ListID, Name, Login, Password, IsActive) values (?, ?, ?, 'pw', 1)", "BU-" + id, "User " + id, "u" + id);
        int refused = 0;
        System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
        closer.Tick += (s, e) =>
        {
            foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Text == "Could not import").ToList())
            {
                refused++;
                f.Close();
            }
        };
        try
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.Open(ref app.w_reservation);
            Desktop.Pump();
            c__w_reservation w = app.w_reservation;
            Sybase.PowerBuilder.Win.PBDataStore lds = new Sybase.PowerBuilder.Win.PBDataStore();
            Assert.True((bool)w.uf_export_transaction_Sybase_PowerBuilder_Win_PBDataStore(new PBString("users"), new PBString("d_user_reservation"), ref lds,
                new PBString(Path.Combine(dir, "users.xml")), new PBString("listid = 'BU-" + id + "'")));
            Assert.True((bool)w.uf_export_transaction_Sybase_PowerBuilder_Win_PBDataStore(new PBString("settings"), new PBString("d_user_sett_reservation"), ref lds,
                new PBString(Path.Combine(dir, "usersettings.xml")), new PBString("systemuser = 'BU-" + id + "'")));

            TestDb.Sql("delete from SystemUser where ListID = ?", "BU-" + id);
            w.is_path_for_import = new PBString(dir);
            closer.Start();
            Assert.True((bool)w.uf_import_users());
            Assert.Equal(0, refused);
            app.sqlca.uf_commit();
            Assert.Equal("User " + id, TestDb.Sql("select Name from SystemUser where ListID = ?", "BU-" + id));
        }
        finally
        {
            closer.Dispose();
            TestDb.Sql("delete from SystemUserSetting where SystemUser = ?", "BU-" + id);
            TestDb.Sql("delete from SystemUser where ListID = ?", "BU-" + id);
        }
    }
}
