/*
 * Drives the program's windows from xUnit tests on the thread that opened them, seeding and
 * checking rows through TestDb.Sql. A call that shows a response window or a message box blocks
 * that thread until the window closes, so whatever must happen inside such a window runs on a
 * background task, either through the X11 calls or by handing work back to the saved context with
 * InWindow or ui.Send, which the window's own message loop then runs. Between actions the test
 * thread calls Desktop.Pump, and where a background click must finish first it pumps in a loop
 * until that task is done. Every seeded id starts with the per-instance prefix s, and Dispose and
 * the finally blocks delete by it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Sybase.PowerBuilder;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using Xunit;

// The jobs of IMDesktop.exe CountingSessions, GeneratePO and AssignPO through the windows' own functions
// and events, on the application's sqlca as the program connects it. Each test seeds rows with its own ids and
// removes them after the windows have closed.
public class CountingPoTests : IDisposable
{
    /// <summary>
    /// The application object from Desktop.Start; its global window variables (w_inventory_counting
    /// and the like) are how the tests reach windows the program opens itself.
    /// </summary>
    private readonly c__imdesktop app;
    /// <summary>
    /// Taken in the constructor on the thread that then opens every window; background tasks post
    /// or send work to it because Windows Forms controls may only be used from the thread that
    /// created them.
    /// </summary>
    private readonly SynchronizationContext ui;
    /// <summary>
    /// Up to eight digits of the clock's ticks, for example "CP12345678"; xUnit builds a new
    /// instance for each test, so each test gets its own prefix and the LIKE deletes in Dispose
    /// touch only its rows.
    /// </summary>
    private readonly string s = "CP" + DateTime.Now.Ticks % 100000000;
    /// <summary>
    /// True only when OpenSessions found no approval rule and added one, so Dispose removes the
    /// rule only if this test created it.
    /// </summary>
    private bool approval;

    public CountingPoTests()
    {
        app = Desktop.Start();
        ui = SynchronizationContext.Current;
    }

    public void Dispose()
    {
        // The rollback drops whatever the program left uncommitted on sqlca; the item rows are
        // deleted before their sessions, which they name by id in InventoryAdjustment.
        app.sqlca.uf_rollback();
        app.sqlca.uf_disconnect();
        TestDb.Sql("delete from InventoryAdjustmentItem where InventoryAdjustment like ?", s + "%");
        TestDb.Sql("delete from InventoryAdjustment where ListID like ?", s + "%");
        if (approval)
            TestDb.Sql("delete from Config where Name = 'Manager.Approval.Adjustment'");
    }

    // a response window's work, done on the program's thread once the window titled so shows (Open waits for it)
    private Task InWindow(string title, Action work)
    {
        // Runs off the test thread, because the test thread is blocked inside the call that shows
        // the window and only that window's loop can run the posted work.
        return Task.Run(() =>
        {
            // If the window is never found the task faults on this assertion and the caller's Wait
            // throws.
            Assert.NotEqual(IntPtr.Zero, X11.Find(title));
            Exception failed = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            // An exception from the work is caught on the program's thread and carried back, so it
            // fails the test instead of escaping into the window's loop.
            ui.Post(_ => { try { work(); } catch (Exception e) { failed = e; } done.Set(); }, null);
            // After 60 seconds the wait gives up without throwing; the task then completes
            // normally and the caller's asserts see the unset values (-1, null).
            done.Wait(60000);
            // Rethrown inside the task, so the caller's Wait reports it wrapped in an
            // AggregateException.
            if (failed != null) throw failed;
        });
    }

    // a window the program shows but keeps in no variable
    private static T Shown<T>()
    {
        // Only the direct Controls of each open form are searched; First throws
        // InvalidOperationException when none is of type T.
        return System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().SelectMany(f => f.Controls.OfType<T>()).First();
    }

    // a counting session of one line at the main site, waiting to be applied
    private void SeedSession(string id)
    {
        // QBLoaded 'S' and LocationID 1 make this a waiting session at the site the other tests
        // expect to be named Main; RefNumber repeats the id.
        TestDb.Sql("insert into InventoryAdjustment(ListID, QBLoaded, RefNumber, AdjustmentDate, TimeCreated, LocationID, Memo) values (?, 'S', ?, now(), now(), 1, 'counted')", id, id);
        // One line for item s + "I1" counted from 4 up to 7, so the preview in
        // AppliedSessionSetsTheCountedQuantity expects a difference of 7 - 4 = 3.
        TestDb.Sql("insert into InventoryAdjustmentItem(InventoryAdjustment, QBLineID, LineID, InventoryItem, OldQuantityInBaseUnit, NewQuantityInCurrentUnit) values (?, 'L1', ?, ?, 4, 7)", id, id + "L1", s + "I1");
    }

    private c__w_counting_sessions OpenSessions()
    {
        // the approval rule comes first: without it the list stays empty
        approval = TestDb.Sql("select count(*) from Config where Name = 'Manager.Approval.Adjustment'").ToString() == "0";
        if (approval)
            TestDb.Sql("insert into Config(Name, Value) values ('Manager.Approval.Adjustment', 'true')");
        c__w_counting_sessions w = null;
        // Open fills w with the new window; the pump that follows lets its opening work run before
        // the tests read its lists.
        PBSystemFunctions.Open(ref w);
        Desktop.Pump();
        return w;
    }

    // the user picks the site Main and clicks Refresh
    private static void ListAtMain(c__uo_counting_sessions uo)
    {
        // FindItem searches the texts from the start (0) and gives the item's index; SelectItem
        // does not raise selectionchanged, so the event is called next as a user's pick would
        // raise it.
        PBInt main = uo.ddlb_location.FindItem(new PBString("Main"), new PBInt(0));
        uo.ddlb_location.SelectItem(main);
        uo.ddlb_location.selectionchanged(main);
        Desktop.Pump();
        uo.cb_refresh.clicked();
        Desktop.Pump();
    }

    // Counting sessions: the waiting sessions are listed; the marked one is voided in the database
    [Fact]
    public void WaitingSessionsAreListedAndAMarkedOneIsVoided()
    {
        SeedSession(s + "A");
        c__w_counting_sessions w = OpenSessions();
        c__uo_counting_sessions uo = w.uo_single_location;
        // Find searches rows 1 to RowCount for the expression and gives 0 when no row matches,
        // which the next assert rules out.
        PBLong row = uo.dw_counting_sessions.Find(new PBString("listid = '" + s + "A'"), new PBLong(1), uo.dw_counting_sessions.RowCount());
        Assert.True((long)row > 0);
        Assert.Equal("Main", uo.dw_counting_sessions.GetItemString(row, new PBString("location_name")).Value);
        // 'M' in qbloaded is how a session is marked; ue_void and ue_apply in the later tests act
        // on marked rows.
        uo.dw_counting_sessions.SetItem(row, new PBString("inventoryadjustment_qbloaded"), new PBString("M"));
        // Started before ue_void because the confirmation ue_void shows blocks this thread until
        // someone answers it.
        Task yes = Task.Run(() => X11.Click(X11.Find("Yes")));
        Assert.True((bool)uo.ue_void());
        yes.Wait();
        // A voided session is left in the table with QBLoaded 'V', not deleted.
        Assert.Equal("V", TestDb.Sql("select QBLoaded from InventoryAdjustment where ListID = ?", s + "A"));
        PBSystemFunctions.Close(w);
        Desktop.Pump();
    }

    // Counting sessions: with a site picked, the select-all box marks every listed session on the first click
    [Fact]
    public void SelectAllMarksTheSessionsOnTheFirstClick()
    {
        SeedSession(s + "D");
        c__w_counting_sessions w = OpenSessions();
        c__uo_counting_sessions uo = w.uo_single_location;
        ListAtMain(uo);
        // The handle is read here on the program's thread; the background task only gets the
        // number.
        IntPtr box = uo.cbx_selectall.Handle;
        // The click is made from outside while this thread keeps pumping, so the box gets the
        // click as real input and its events run here.
        Task click = Task.Run(() => X11.ClickOver(box));
        while (!click.IsCompleted) Desktop.Pump();
        // One more pump for the events the click queued as the task ended.
        Desktop.Pump();
        PBLong row = uo.dw_counting_sessions.Find(new PBString("listid = '" + s + "D'"), new PBLong(1), uo.dw_counting_sessions.RowCount());
        Assert.Equal("M", uo.dw_counting_sessions.GetItemString(row, new PBString("inventoryadjustment_qbloaded")).Value);
        PBSystemFunctions.Close(w);
        Desktop.Pump();
    }

    // Counting sessions: with the sessions marked by a click on the select-all box, a click on View shows the
    // details window with the session's lines
    [Fact]
    public void ViewShowsTheMarkedSessionsDetails()
    {
        SeedSession(s + "E");
        c__w_counting_sessions w = OpenSessions();
        c__uo_counting_sessions uo = w.uo_single_location;
        ListAtMain(uo);
        IntPtr box = uo.cbx_selectall.Handle, view = uo.cb_view.Handle;
        bool shown = false;
        int lines = -1;
        // Started before the clicks so it is already waiting when View opens the details window
        // and blocks this thread inside the click's handling.
        Task details = InWindow("Inventory Counting Details", () =>
        {
            c__w_inventory_counting d = app.w_inventory_counting;
            shown = d.Visible && d.dw_details.Visible;
            // The rows are counted on the DataGridView inside dw_details; one row is expected, the
            // single line SeedSession wrote.
            lines = d.dw_details.Controls.OfType<System.Windows.Forms.DataGridView>().First().Rows.Count;
            d.cb_close.clicked();
        });
        // Select-all first, then View, in that order, so View finds the session marked.
        Task click = Task.Run(() => { X11.ClickOver(box); X11.ClickOver(view); });
        while (!details.IsCompleted) Desktop.Pump();
        // Rethrows any failure from the work inside the window.
        details.Wait();
        Assert.True(shown);
        Assert.Equal(1, lines);
        PBSystemFunctions.Close(w);
        Desktop.Pump();
    }

    // Counting sessions: a session's details open from the list, and an item's counts at a site
    [Fact]
    public void ASessionsDetailsAndAnItemsCountsAreShown()
    {
        SeedSession(s + "B");
        TestDb.Sql("insert into InventoryDetails(ListID, Name) values (?, 'Counted item')", s + "I1");
        try
        {
            c__w_counting_sessions w = OpenSessions();
            c__uo_counting_sessions uo = w.uo_single_location;
            PBLong row = uo.dw_counting_sessions.Find(new PBString("listid = '" + s + "B'"), new PBLong(1), uo.dw_counting_sessions.RowCount());
            long lines = -1;
            string memo = null;
            Task details = InWindow("Inventory Counting Details", () =>
            {
                c__w_inventory_counting d = app.w_inventory_counting;
                lines = (long)d.dw_details.RowCount();
                memo = d.dw_header.GetItemString(new PBLong(1), new PBString("inventoryadjustment_memo")).Value;
                d.cb_close.clicked();
            });
            // A double click on the session's row opens the details window, and this call returns
            // only after the work above has closed it.
            uo.dw_counting_sessions.doubleclicked(new PBInt(1), new PBInt(1), row, null);
            details.Wait();
            Assert.Equal(1, lines);
            Assert.Equal("counted", memo);

            // The parameter structure is made through the current session's CreateInstance;
            // location 1 is the site where the session was counted.
            c__st_param item = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
            item.list_id = new PBString(s + "I1");
            item.location_id = new PBLong(1);
            c__w_item_counting_info info = null;
            string name = null;
            // The lambda reads info after OpenWithParm has stored the window in it: ref passes the
            // captured variable itself, so the value set by the call is visible while the window
            // is still open.
            Task counts = InWindow("Item Counting Information", () =>
            {
                name = info.sle_fullname.Text.Value;
                lines = (long)info.dw_list.RowCount();
                info.cb_close.clicked();
            });
            PBSystemFunctions.OpenWithParm(ref info, (PBAny)(PBPowerObject)item);
            counts.Wait();
            Assert.Equal("Counted item", name);
            Assert.Equal(1, lines);
            PBSystemFunctions.Close(w);
            Desktop.Pump();
        }
        finally
        {
            // Dispose does not remove InventoryDetails, so each test that adds an item row deletes
            // it here.
            TestDb.Sql("delete from InventoryDetails where ListID = ?", s + "I1");
        }
    }

    // Counting sessions: the marked session is previewed and applying it sets the item's quantity at the site
    [Fact]
    public void AppliedSessionSetsTheCountedQuantity()
    {
        SeedSession(s + "C");
        // The item holds 4 on hand both in total and at site 1, matching the session line's old
        // quantity of 4.
        TestDb.Sql("insert into InventoryDetails(ListID, QBListID, Name, TotalQuantityOnHand) values (?, ?, 'Counted item', 4)", s + "I1", s + "Q1");
        TestDb.Sql("insert into Inventory(InventoryItem, LocationID, QuantityOnHand) values (?, 1, 4)", s + "I1");
        try
        {
            c__w_counting_sessions w = OpenSessions();
            c__uo_counting_sessions uo = w.uo_single_location;
            PBLong row = uo.dw_counting_sessions.Find(new PBString("listid = '" + s + "C'"), new PBLong(1), uo.dw_counting_sessions.RowCount());
            uo.dw_counting_sessions.SetItem(row, new PBString("inventoryadjustment_qbloaded"), new PBString("M"));
            decimal diff = 0, onHand = 0;
            bool adjusted = false;
            Task preview = InWindow("Apply Counting Sessions", () =>
            {
                c__w_counting_application_preview p = app.w_counting_application_preview;
                PBLong line = p.dw_details.Find(new PBString("inventorydetails_listid = '" + s + "I1'"), new PBLong(1), p.dw_details.RowCount());
                diff = (decimal)p.dw_details.GetItemDecimal(line, new PBString("qty_diff"));
                // uf_adjust_quantity is called directly inside the preview, then the quantity is
                // read back through d_inventory_qoh on the program's own sqlca, so it sees the
                // change whether or not it was committed.
                adjusted = (bool)p.uf_adjust_quantity();
                PBDataStore qoh = new PBDataStore { DataObject = new PBString("d_inventory_qoh") };
                qoh.SetTransObject(app.sqlca);
                qoh.Retrieve(new PBString(s + "I1"));
                onHand = (decimal)qoh.GetItemDecimal(new PBLong(1), new PBString("quantityonhand"));
                // Cancel closes the preview, after which ue_apply returns false and the session
                // keeps QBLoaded 'M', as the asserts below check.
                p.cb_cancel.clicked();
            });
            Assert.False((bool)uo.ue_apply());
            preview.Wait();
            Assert.Equal(3m, diff);
            Assert.True(adjusted);
            Assert.Equal(7m, onHand);
            Assert.Equal("M", TestDb.Sql("select QBLoaded from InventoryAdjustment where ListID = ?", s + "C"));
            PBSystemFunctions.Close(w);
            Desktop.Pump();
        }
        finally
        {
            TestDb.Sql("delete from InventoryDetails where ListID = ?", s + "I1");
            TestDb.Sql("delete from Inventory where InventoryItem = ?", s + "I1");
        }
    }

    // Assign PO: the order s + "P" of 5 of item s + "I1" (stocked at Main and at the site named last), opened from its
    // command with the order's row current, sites named as given (in that order of LocationID); the steps run in the
    // site picker (on a thread of their own); gives the order's site after, and the ids of the sites
    private int AssignPO(string[] names, Action<IntPtr, c__w_assign_po_select_location> steps, out int[] sites)
    {
        // Each site is added and its generated LocationID read back by name; the prefix s makes
        // the names unique.
        sites = new int[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            TestDb.Sql("insert into Location(Name, IsActive) values (?, 1)", names[i]);
            sites[i] = Convert.ToInt32(TestDb.Sql("select LocationID from Location where Name = ?", names[i]));
        }
        // The order starts at LocationID 1 with 5 ordered and none received.
        TestDb.Sql("insert into PurchaseOrder(ListID, RefNumber, PurchaseOrderStatus, PurchaseOrderDate, LocationID) values (?, ?, 'Open', now(), 1)", s + "P", s);
        TestDb.Sql("insert into PurchaseOrderItem(PurchaseOrder, QBLineID, LineID, InventoryItem, Quantity, ReceivedQuantity) values (?, 'L1', 'L1', ?, 5, 0)", s + "P", s + "I1");
        // Two stock rows: site 1 with the 5 on order, and the last named site with nothing; sites
        // named earlier have no row for the item.
        TestDb.Sql("insert into Inventory(InventoryItem, LocationID, QuantityOnHand, QuantityOnOrder) values (?, 1, 0, 5), (?, ?, 0, 0)", s + "I1", s + "I1", sites[names.Length - 1]);
        try
        {
            c__w_assign_po w = null;
            PBSystemFunctions.Open(ref w);
            Desktop.Pump();
            PBLong row = w.dw_list.Find(new PBString("purchaseorder_listid = '" + s + "P'"), new PBLong(1), w.dw_list.RowCount());
            Assert.True((long)row > 0);
            // SetRow makes the order's row current, since ue_assign works on the current row.
            w.dw_list.SetRow(row);
            Task pick = Task.Run(() =>
            {
                IntPtr dialog = X11.Find("Assign P.O - Select Site");
                c__w_assign_po_select_location l = null;
                // Send runs synchronously on the program's thread, which ue_assign's picker keeps
                // pumping, so l is set before steps runs.
                ui.Send(_ => l = Shown<c__w_assign_po_select_location>(), null);
                steps(dialog, l);
            });
            // Blocks until the picker closes, after steps has finished with it.
            w.ue_assign();
            pick.Wait();
            PBSystemFunctions.Close(w);
            Desktop.Pump();
            // Read after the window has closed, so it is the site the order ended up with.
            return Convert.ToInt32(TestDb.Sql("select LocationID from PurchaseOrder where ListID = ?", s + "P"));
        }
        finally
        {
            TestDb.Sql("delete from PurchaseOrderItem where PurchaseOrder = ?", s + "P");
            TestDb.Sql("delete from PurchaseOrder where ListID = ?", s + "P");
            TestDb.Sql("delete from Inventory where InventoryItem = ?", s + "I1");
        }
    }

    // Assign PO: the order moves to the site the user picks in the list of sites, with its quantity on order
    [Fact]
    public void AnOrderIsAssignedToThePickedSite()
    {
        // Named "A site" and inserted second, so it is the stocked site and sits after "Z site" in
        // LocationID order.
        string picked = s + " A site";
        try
        {
            int[] sites;
            int site = AssignPO(new[] { s + " Z site", picked }, (dialog, l) =>
            {
                int index = 0, items = 0;
                IntPtr list = IntPtr.Zero;
                // The index, the item count and the handle are read on the program's thread;
                // FindItem's index counts from 1.
                ui.Send(_ => { index = (int)l.ddlb_location.FindItem(new PBString(picked), new PBInt(0)); items = (int)l.ddlb_location.TotalItems(); list = l.ddlb_location.Handle; }, null);
                // a click opens the list, a click on the site's line picks it
                System.Collections.Generic.List<IntPtr> before = X11.TopLevels();
                X11.ClickOver(list);
                IntPtr popup = IntPtr.Zero;
                SpinWait.SpinUntil(() => (popup = X11.TopLevels().Except(before).FirstOrDefault()) != IntPtr.Zero, 5000);
                System.Drawing.Size size = X11.Size(popup);
                // Aims at the middle of the index-th of at most eight visible lines: with 2 items
                // and index 1 in a 40-pixel list, y = 40 * 1 / 4 = 10, the middle of the first
                // 20-pixel line.
                X11.Click(popup, 1, size.Width / 2, size.Height * (2 * index - 1) / (2 * Math.Min(items, 8)));
                X11.Click(X11.FindIn(dialog, "OK"));
            }, out sites);
            // sites[1] is the picked site; its LocationID is what the order must hold now.
            Assert.Equal(sites[1], site);
        }
        finally
        {
            // AssignPO removes the order and stock rows itself; the sites it added are removed
            // here by name.
            TestDb.Sql("delete from Location where Name in (?, ?)", s + " Z site", picked);
        }
    }

    // Assign PO: an order whose item the picked site does not stock is refused and stays where it is
    [Fact]
    public void AnOrderIsRefusedForASiteThatDoesNotStockItsItem()
    {
        string other = s + " bare site";
        try
        {
            int[] sites;
            // 1 is the order's site before the attempt; the refused assignment must leave it
            // there.
            Assert.Equal(1, AssignPO(new[] { other, s + " stocked site" }, (dialog, l) =>
            {
                ui.Send(_ =>
                {
                    // The bare site is the first named, which AssignPO gives no stock row for the
                    // item; the event is raised after SelectItem as a user's pick would.
                    PBInt index = l.ddlb_location.FindItem(new PBString(other), new PBInt(0));
                    l.ddlb_location.SelectItem(index);
                    l.ddlb_location.selectionchanged(index);
                }, null);
                // OK brings up the refusal in a window titled Error, which is dismissed before the
                // picker is cancelled.
                X11.Click(X11.FindIn(dialog, "OK"));
                X11.Click(X11.FindIn(X11.Find("Error"), "OK"));
                X11.Click(X11.FindIn(dialog, "Cancel"));
            }, out sites));
        }
        finally
        {
            TestDb.Sql("delete from Location where Name in (?, ?)", other, s + " stocked site");
        }
    }

    // Generate PO: an item below its desired quantity is listed and ordered from its vendor for the site picked; an item
    // with no vendor, listed before it, goes on an order of its own
    [Fact]
    public void AnOrderIsGeneratedForTheMissingQuantityAtThePickedSite()
    {
        // true means no multi-location settings existed and this test adds both, so finally
        // removes them only then.
        bool multi = TestDb.Sql("select count(*) from Config where Name like 'QB.Multi.Location.%'").ToString() == "0";
        if (multi)
            TestDb.Sql("insert into Config(Name, Value) values ('QB.Multi.Location.Available', 'true'), ('QB.Multi.Location.Enabled', 'true')");
        // null when no such numbering row exists yet; finally then deletes the one the program
        // creates.
        object numbered = TestDb.Sql("select IncrementValue from TransactionIncrements where Prefix = 'M-' and TransactionName = 'PurchaseOrderOnDesktop'");
        TestDb.Sql("insert into Vendor(ListID, Name, IsActive) values (?, ?, 1)", s + "V", s + " vendor");
        TestDb.Sql("insert into InventoryDetails(ListID, Name, FullName, IsActive, ItemType, PurchaseCost, PrefVendor) values (?, ?, ?, 1, 'InventoryPart', 2, ?)", s + "I1", s, s, s + "V");
        // Below its desired quantity by 10 - 3 = 7, the replenish value asserted below, with s +
        // "V" as its preferred vendor.
        TestDb.Sql("insert into Inventory(InventoryItem, LocationID, QuantityOnHand, DesiredQOH, QuantityOnOrder) values (?, 1, 3, 10, 0)", s + "I1");
        TestDb.Sql("insert into InventoryDetails(ListID, Name, FullName, IsActive, ItemType, PurchaseCost) values (?, ?, ?, 1, 'InventoryPart', 2)", s + "I2", s + "n", s + "n");
        // The second item has no preferred vendor and wants 1 with none on hand.
        TestDb.Sql("insert into Inventory(InventoryItem, LocationID, QuantityOnHand, DesiredQOH, QuantityOnOrder) values (?, 1, 0, 1, 0)", s + "I2");
        try
        {
            PBSystemFunctions.Open(ref app.w_generate_po);   // by its global variable, as the program opens it
            Desktop.Pump();
            c__w_generate_po w = app.w_generate_po;
            // The desired-quantity option is set before ue_retrieve, which lists the items below
            // their desired quantity.
            w.rb_desired_qoh.Checked = new PBBoolean(true);
            w.ue_retrieve();
            PBLong row = w.dw_list.Find(new PBString("item_id = '" + s + "I1'"), new PBLong(1), w.dw_list.RowCount());
            Assert.True((long)row > 0);
            Assert.Equal(7m, (decimal)w.dw_list.GetItemDecimal(row, new PBString("replenish")));
            // cbx 1 ticks a row for ordering; both items are ticked.
            w.dw_list.SetItem(row, new PBString("cbx"), new PBLong(1));
            w.dw_list.SetItem(w.dw_list.Find(new PBString("item_id = '" + s + "I2'"), new PBLong(1), w.dw_list.RowCount()), new PBString("cbx"), new PBLong(1));
            Task pick = InWindow("Generate P.O. - Select Site", () =>
            {
                c__w_generate_po_select_location l = app.w_generate_po_select_location;
                // Row 1 of the site list is given the value "1" through itemchanged, as a user's
                // tick would, before OK.
                l.dw_locations.itemchanged(new PBLong(1), null, new PBString("1"));
                l.cb_ok.clicked();
            });
            // Once the site picker is gone, the OK of the message that follows is clicked.
            Task ok = pick.ContinueWith(_ => { X11.Gone("Generate P.O. - Select Site"); X11.Click(X11.Find("OK")); });
            // Blocks through the site picker and the message; a result above 0 is expected once
            // they are answered.
            Assert.True((int)w.ue_generate() > 0);
            ok.Wait();
            Assert.Equal(1, Convert.ToInt32(TestDb.Sql("select LocationID from PurchaseOrder where Vendor = ?", s + "V")));
            // The vendor's order holds the missing 7, and its site is the one picked; the item's
            // quantity on order grows from 0 to 7.
            Assert.Equal(7.0, Convert.ToDouble(TestDb.Sql("select i.Quantity from PurchaseOrderItem i join PurchaseOrder o on o.ListID = i.PurchaseOrder where o.Vendor = ?", s + "V")));
            // The item without a vendor is on an order whose Vendor is null, apart from the
            // vendor's order.
            Assert.Equal("1", TestDb.Sql("select count(*) from PurchaseOrderItem i join PurchaseOrder o on o.ListID = i.PurchaseOrder where o.Vendor is null and i.InventoryItem = ?", s + "I2").ToString());
            Assert.Equal(7.0, Convert.ToDouble(TestDb.Sql("select QuantityOnOrder from Inventory where InventoryItem = ?", s + "I1")));
            PBSystemFunctions.Close(w);
            Desktop.Pump();
        }
        finally
        {
            // The addresses are found through the orders' ListIDs with the prefixes 'vend_' and
            // 'ship_', so they go before the orders.
            TestDb.Sql("delete from Address where ListID in (select concat('vend_', ListID) from PurchaseOrder where Vendor = ?) or ListID in (select concat('ship_', ListID) from PurchaseOrder where Vendor = ?)", s + "V", s + "V");
            TestDb.Sql("delete from Address where ListID in (select concat('ship_', PurchaseOrder) from PurchaseOrderItem where InventoryItem = ?)", s + "I2");
            // The vendorless order is found only through its item row, so the order is deleted
            // before that row.
            TestDb.Sql("delete from PurchaseOrder where ListID in (select PurchaseOrder from PurchaseOrderItem where InventoryItem = ?)", s + "I2");
            TestDb.Sql("delete from PurchaseOrderItem where InventoryItem = ?", s + "I2");
            // For the vendor's order the lines go first, found through the order's ListID, then
            // the order.
            TestDb.Sql("delete from PurchaseOrderItem where PurchaseOrder in (select ListID from PurchaseOrder where Vendor = ?)", s + "V");
            TestDb.Sql("delete from PurchaseOrder where Vendor = ?", s + "V");
            TestDb.Sql("delete from Inventory where InventoryItem in (?, ?)", s + "I1", s + "I2");
            TestDb.Sql("delete from InventoryDetails where ListID in (?, ?)", s + "I1", s + "I2");
            TestDb.Sql("delete from Vendor where ListID = ?", s + "V");
            if (multi)
                TestDb.Sql("delete from Config where Name like 'QB.Multi.Location.%'");
            if (numbered == null)
                TestDb.Sql("delete from TransactionIncrements where Prefix = 'M-' and TransactionName = 'PurchaseOrderOnDesktop'");
        }
    }
}
