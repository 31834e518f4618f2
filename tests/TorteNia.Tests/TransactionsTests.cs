using System;
using System.Linq;
using System.Threading.Tasks;
using Sybase.PowerBuilder;
using WF = System.Windows.Forms;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using Xunit;

// The transaction jobs of IMDesktop.exe through the windows' own functions and events: inventory
// transactions with their running quantity and the view of a transaction, handheld invoices, search by
// serial/lot number, returnable items and open transactions. Each test seeds its own item, site and documents
// and removes them at the end.
public class TransactionsTests : IDisposable
{
    private readonly c__imdesktop app;
    private readonly string id = "TX" + Guid.NewGuid().ToString("N").Substring(0, 8);
    private readonly int site;

    public TransactionsTests()
    {
        app = Desktop.Start();
        TestDb.Sql("insert into Location (Name, IsActive) values (?, 1)", id);
        site = Convert.ToInt32(TestDb.Sql("select LocationID from Location where Name = ?", id));
        TestDb.Sql("insert into InventoryDetails (ListID, Name, FullName, IsActive, ItemType, TotalQuantityOnSalesOrder) values (?, ?, ?, 1, 'InventoryPart', 7)", id, id, id);
        TestDb.Sql("insert into Inventory (InventoryItem, LocationID, QuantityOnHand, QuantityOnSalesOrder) values (?, ?, 10, 7)", id, site);
        TestDb.Sql("insert into Customer (ListID, Name, FullName) values (?, ?, ?)", id, id, "Customer " + id);
    }

    public void Dispose()
    {
        Desktop.Pump();
        app.sqlca.uf_disconnect();
        foreach (string table in new[] { "Invoice", "Receipt", "SalesOrder" })
            TestDb.Sql("delete from " + table + " where ListID like ?", id + "%");
        foreach (string line in new[] { "InvoiceItem", "ReceiptItem", "SalesOrderItem" })
            TestDb.Sql("delete from " + line + " where InventoryItem = ?", id);
        foreach (string table in new[] { "Inventory", "ReturnableItem" })
            TestDb.Sql("delete from " + table + " where InventoryItem = ?", id);
        TestDb.Sql("delete from InventoryDetails where ListID = ?", id);
        TestDb.Sql("delete from Customer where ListID = ?", id);
        TestDb.Sql("delete from Location where LocationID = ?", site);
    }

    // an invoice (or sales receipt) of the item at the site, days ago, with one line of qty and serial/lot number
    private string Sale(string table, string suffix, int days, double qty, string itemNumber = null, double balance = 0)
    {
        string txn = id + suffix, date = table == "Invoice" ? "InvoiceDate" : "ReceiptDate";
        TestDb.Sql("insert into " + table + " (ListID, RefNumber, Customer, " + date + ", TimeCreated, LocationID, IsModifiedOnHandheld"
            + (table == "Invoice" ? ", BalanceRemaining" : ", TotalAmount") + ") values (?, ?, ?, current_date - interval ? day, now(), ?, 1, ?)",
            txn, suffix, id, days, site, balance);
        TestDb.Sql("insert into " + table + "Item (" + table + ", QBLineID, InventoryItem, Quantity, Amount, LocationID, ItemNumber) values (?, '1', ?, ?, 1, ?, ?)",
            txn, id, qty, site, (object)itemNumber ?? DBNull.Value);
        return txn;
    }

    // the lines of the transaction that open shows in w_view_invoice (a response window), read once its posted
    // events ran, before the window is closed: "rows item-of-row-1"
    private static string View(Action open)
    {
        string lines = null;
        WF.Timer timer = new WF.Timer { Interval = 1000 };
        timer.Tick += (s, e) =>
        {
            timer.Stop();
            foreach (WF.Form f in WF.Application.OpenForms.Cast<WF.Form>().ToList())
                if (f.Controls.Count > 0 && f.Controls[0] is c__w_view_invoice w)
                {
                    lines = (long)w.dw_list.RowCount() + " " + w.dw_list.GetItemString(new PBLong(1), new PBString("item")).Value;
                    Sybase.PowerBuilder.Win.PBSystemFunctions.Close(w);
                }
        };
        timer.Start();
        open();
        timer.Dispose();
        return lines;
    }

    // InventoryTransactions: the item's movements at the site with the running quantity, and a movement viewed
    [Fact]
    public void TheMovementsRunUpToTheQuantityOnHandAndAnInvoiceIsViewed()
    {
        Sale("Invoice", "-I", 2, 3);
        Sale("Receipt", "-R", 1, 2);
        c__w_inventory_transactions w = null;
        PBSystemFunctions.Open(ref w);
        Desktop.Pump();
        w.dw_header.SetItem(new PBLong(1), new PBString("item"), new PBString(id));
        w.dw_header.SetItem(new PBLong(1), new PBString("location"), new PBLong(site));
        w.cb_retrieve.clicked();

        Assert.Equal(2L, (long)w.dw_list.RowCount());
        Assert.Equal(new[] { "Invoice", "Sales Receipt" }, new[] { w.dw_list.GetItemString(new PBLong(1), new PBString("type")).Value, w.dw_list.GetItemString(new PBLong(2), new PBString("type")).Value });
        Assert.Equal(12.0, (double)w.dw_list.GetItemNumber(new PBLong(1), new PBString("onhand")));
        Assert.Equal(10.0, (double)w.dw_list.GetItemNumber(new PBLong(2), new PBString("onhand")));
        Assert.True((bool)w.cb_print.Enabled);

        Assert.Equal("1 " + id, View(() => w.dw_list.doubleclicked(new PBInt(0), new PBInt(0), new PBLong(1), null)));
        Sybase.PowerBuilder.Win.PBSystemFunctions.Close(w);
    }

    // InventoryTransactions: the item picked in the header's drop-down list with the keyboard (the one above it
    // shown, then Down and Enter) is the header's item
    [Fact]
    public void AnItemPickedInTheHeadersListIsItsItem()
    {
        c__w_inventory_transactions w = null;
        PBSystemFunctions.Open(ref w);
        Desktop.Pump();
        WF.ComboBox item = w.dw_header.Controls.OfType<WF.Panel>().Single().Controls.OfType<WF.ComboBox>().First();
        item.Focus();
        item.SelectedIndex = item.Items.IndexOf(id) - 1;
        Task keys = Task.Run(() => X11.Keys(X11.Find("Inventory Transactions by Site"), "Down", "Return"));
        while (!keys.IsCompleted) Desktop.Pump();
        Desktop.Pump();
        Assert.Equal(id, w.dw_header.GetItemString(new PBLong(1), new PBString("item")).Value);
        Sybase.PowerBuilder.Win.PBSystemFunctions.Close(w);
    }

    // PrintInvoice: the handheld invoices with an open balance are listed (one that came in while the window was
    // open shows on Refresh) and one is previewed
    [Fact]
    public void TheOpenHandheldInvoicesAreListedAndPreviewed()
    {
        string paid = Sale("Invoice", "-P", 0, 1);
        c__w_hh_invoices w = null;
        PBSystemFunctions.Open(ref w);
        Desktop.Pump();
        string open = Sale("Invoice", "-O", 0, 1, null, 5);
        w.cb_refresh.clicked();
        Func<string, long> row = listid => (long)w.dw_list.Find(new PBString("listid = '" + listid + "'"), new PBLong(1), w.dw_list.RowCount());
        Assert.True(row(open) > 0);
        Assert.True(row(paid) < 1);

        Assert.Equal("1 " + id, View(() => w.uf_view(new PBString(open), w.dw_list.GetItemString(new PBLong(row(open)), new PBString("type")))));
        Sybase.PowerBuilder.Win.PBSystemFunctions.Close(w);
    }

    // SearchByItemNumber: the item's transactions whose serial/lot number falls in a range
    [Fact]
    public void TheTransactionsInASerialRangeAreFound()
    {
        Sale("Invoice", "-A", 1, 1, "LOT7");
        Sale("Invoice", "-B", 1, 1, "LOT8");
        Sale("Receipt", "-C", 1, 1, "LOT9");
        imdesktop_call.c__w_search_by_itemnumber w = null;
        PBSystemFunctions.Open(ref w);
        Desktop.Pump();
        w.dw_item.SetItem(new PBLong(1), new PBString("fullname"), new PBString(id));
        w.sle_from.Text = new PBString("lot7");
        w.sle_to.Text = new PBString("lot8");
        w.cb_find.clicked();

        Assert.Equal(2L, (long)w.dw_txns.RowCount());
        Assert.Equal("-A -B", w.dw_txns.GetItemString(new PBLong(1), new PBString("refnumber")).Value + " " + w.dw_txns.GetItemString(new PBLong(2), new PBString("refnumber")).Value);
        Sybase.PowerBuilder.Win.PBSystemFunctions.Close(w);
    }

    // w_returnable_items: an item is added to the returnable items and saved, then checked, deleted and saved
    [Fact]
    public void AReturnableItemIsAddedAndDeleted()
    {
        c__w_returnable_items w = null;
        PBSystemFunctions.Open(ref w);
        Desktop.Pump();
        // the user picks the item in the drop-down
        w.dw_filter.SetItem(new PBLong(1), new PBString("listid"), new PBString(id));
        w.idwc_item.SetRow(w.idwc_item.Find(new PBString("listid = '" + id + "'"), new PBLong(1), w.idwc_item.RowCount()));
        w.cb_add.clicked();
        w.cb_save.clicked();
        Assert.Equal(id, TestDb.Sql("select InventoryItem from ReturnableItem where InventoryItem = ?", id));

        PBLong row = w.dw_list.Find(new PBString("returnableitem_inventoryitem = '" + id + "'"), new PBLong(1), w.dw_list.RowCount());
        Assert.Equal(id + " InventoryPart", w.dw_list.GetItemString(row, new PBString("inventorydetails_fullname")).Value + " " + w.dw_list.GetItemString(row, new PBString("inventorydetails_itemtype")).Value);
        w.dw_list.SetItem(row, new PBString("checked"), new PBLong(1));
        w.cb_delete.clicked();
        w.cb_save.clicked();
        Assert.Null(TestDb.Sql("select InventoryItem from ReturnableItem where InventoryItem = ?", id));

        // added again and the window closed from its title bar: it asks, and Yes saves the item
        w.cb_add.clicked();
        Task yes = Task.Run(() => X11.Click(X11.FindIn(X11.Find("Confirmation"), "Yes")));
        WF.Application.OpenForms.Cast<WF.Form>().First(f => f.Controls.Count > 0 && f.Controls[0] == w).Close();
        while (!yes.IsCompleted) Desktop.Pump();
        Desktop.Pump();
        Assert.Equal(id, TestDb.Sql("select InventoryItem from ReturnableItem where InventoryItem = ?", id));
        Assert.False((bool)PBSystemFunctions.IsValid(w));
    }

    // OpenTransactions: an open sales order is listed, closed and its reserved quantity released
    [Fact]
    public void AnOpenSalesOrderIsClosedAndItsReservationReleased()
    {
        string so = id + "-S";
        TestDb.Sql("insert into SalesOrder (ListID, RefNumber, Customer, SalesOrderDate, LocationID, SalesOrderStatus, EditSequence) values (?, ?, ?, current_date, ?, 'Open', '77')", so, so, id, site);
        TestDb.Sql("insert into SalesOrderItem (SalesOrder, QBLineID, InventoryItem, Quantity, InvoicedQuantity) values (?, '1', ?, 5, 2)", so, id);
        c__w_open_transactions w = null;
        PBSystemFunctions.Open(ref w);
        app.w_open_transactions = w;
        Desktop.Pump();
        PBLong row = w.dw_list.Find(new PBString("salesorder_listid = '" + so + "'"), new PBLong(1), w.dw_list.RowCount());
        Assert.True((long)row > 0);

        w.dw_list.SetItem(row, new PBString("checked"), new PBLong(1));
        // the window asks first (Yes), then tells the orders were closed (OK)
        Task answers = Task.Run(() => { X11.Click(X11.Find("Yes")); X11.Click(X11.FindIn(X11.Find("Sales orders"), "OK")); });
        w.cb_close_so.clicked();
        Assert.True(answers.Wait(30000));
        Assert.Equal("4 4", TestDb.Sql("select concat_ws(' ', i.QuantityOnSalesOrder, d.TotalQuantityOnSalesOrder) from Inventory i join InventoryDetails d on d.ListID = i.InventoryItem where i.InventoryItem = ?", id));
        Assert.True((long)w.dw_list.Find(new PBString("salesorder_listid = '" + so + "'"), new PBLong(1), w.dw_list.RowCount()) < 1);
        Sybase.PowerBuilder.Win.PBSystemFunctions.Close(w);
        // the last change (uploaded: LastModifiedLocationID 1) is kept by the program's next commit
        app.sqlca.uf_commit();
        Assert.Equal("1 N 1 77", TestDb.Sql("select concat_ws(' ', IsManuallyClosed, QBLoaded, LastModifiedLocationID, EditSequenceOnHandheld) from SalesOrder where ListID = ?", so));
    }
}
