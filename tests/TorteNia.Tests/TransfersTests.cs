using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using Xunit;

// The jobs of IMDesktop.exe TransferCenter and TransferDiscrepancy (issue 17) through the windows' own functions and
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
        TestDb.Sql("insert into InventoryDetails (QBListID, ListID, Name, FullName, IsActive, ItemType) values (?, ?, ?, ?, 1, 'ItemInventory')",
            id + "I", id + "I", id + " Item", id + " Item");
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
        TestDb.Sql("delete from Location where LocationID in (?, ?)", from, to);
    }

    // a transfer from the test's sites, dated today, with one line of 4 (filled 4, received as given)
    private void Seed(string listId, string type, string status, double received)
    {
        TestDb.Sql("insert into Transfer (QBListID, ListID, RefNumber, TransferDate, FillLocationID, RecvLocationID, Type, Status, QBLoaded) " +
            "values (?, ?, ?, current_date, ?, ?, ?, ?, 'N')", listId, listId, listId, from, to, type, status);
        TestDb.Sql("insert into TransferItem (TransferID, QBLineID, LineID, InventoryItem, OrderQuantity, FillQuantity, ReceiveQuantity, ConversionRatio) " +
            "values (?, ?, ?, ?, 4, 4, ?, 1)", listId, listId + "L", listId + "L", id + "I", received);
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
    private static void Answer(string button, Action action)
    {
        Task click = Task.Run(() => X11.Click(X11.Find(button)));
        action();
        Assert.True(click.Wait(20000));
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
}
