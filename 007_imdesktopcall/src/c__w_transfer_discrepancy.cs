/*
 * Window that lists transfer discrepancies for a date range, lets the user narrow them by item and
 * two sites, mark them resolved and print them. Opening posts ue_postopen, which fills the two
 * site dropdowns of dw_filter, each with an extra ALL row (id 0), seeds the filter row and the
 * date boxes, and retrieves dw_list. The Refresh and Reset buttons go through uf_set_filter, which
 * retrieves again when the date boxes changed and builds is_filter for dw_list; uf_print reuses
 * is_filter and the stored dates on a separate datastore. Editing the isresolved column sets
 * ib_changed, which Refresh and closequery use to offer uf_save, and uf_save writes all checked
 * rows in one transaction.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

[PBFieldInfoCollection("Width", 3831, typeof(PBInt), "Height", 2252, typeof(PBInt))]
[PBGroup("w_transfer_discrepancy", PBGroupType.Window, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl")]
public partial class c__w_transfer_discrepancy : c__uo_window {
    /// <summary>
    /// Start date text of the last successful retrieve of dw_list, in the dd-MMM-yy form of the
    /// edit masks; em_start reverts to it on a bad entry, and uf_print and the Refresh button
    /// retrieve with it.
    /// </summary>
    public PBString is_startdate = PBString.DefaultValue;
    /// <summary>
    /// End date text of the last successful retrieve, used the same way as is_startdate by em_end,
    /// uf_print and the Refresh button.
    /// </summary>
    public PBString is_enddate = PBString.DefaultValue;
    /// <summary>
    /// Filter expression last built by uf_set_filter and reused by uf_print; it starts as an
    /// always-true expression so printing works before any filter has been built.
    /// </summary>
    public PBString is_filter = new PBString("1 = 1");
    /// <summary>
    /// Set when the user edits isresolved in dw_list. Only uf_save clears it: when there is nothing
    /// to save, or after a committed save. While it is true, closequery and the Refresh button ask
    /// whether to save.
    /// </summary>
    public PBBoolean ib_changed = new PBBoolean(false);
    public c__w_transfer_discrepancy.c__cb_save cb_save;
    public c__w_transfer_discrepancy.c__cb_close cb_close;
    public c__w_transfer_discrepancy.c__cb_print cb_print;
    public c__w_transfer_discrepancy.c__cb_reset cb_reset;
    public c__w_transfer_discrepancy.c__cb_refresh cb_refresh;
    public c__w_transfer_discrepancy.c__st_2 st_2;
    public c__w_transfer_discrepancy.c__st_1 st_1;
    public c__w_transfer_discrepancy.c__em_end em_end;
    public c__w_transfer_discrepancy.c__em_start em_start;
    /// <summary>
    /// Single-row form holding the item and two site conditions; its location1 and location2
    /// columns are dropdowns whose child lists ue_postopen loads.
    /// </summary>
    public c__w_transfer_discrepancy.c__dw_filter dw_filter;
    /// <summary>
    /// Main list of discrepancy rows retrieved by a start and end date; its isresolved column is
    /// what uf_save writes back to the database.
    /// </summary>
    public c__w_transfer_discrepancy.c__dw_list dw_list;
    
    /// <summary>
    /// Posted from open, so it runs after the window appears. Loads both site dropdowns, each of
    /// which must return at least one row or the window shows an error and closes. Then it seeds
    /// the filter row and the date range and retrieves the list.
    /// </summary>
    [PBEvent("ue_postopen")]
    public virtual void ue_postopen() {
        PBLong rowCount = PBLong.DefaultValue;
        // Empty child handles are created first so GetChild can fill them by reference.
        PBDataWindowChild location1 = (PBDataWindowChild) ((IPBSession) PBSession.GetCurrentSession()).CreateInstance(typeof(PBDataWindowChild));
        PBDataWindowChild location2 = (PBDataWindowChild) ((IPBSession) PBSession.GetCurrentSession()).CreateInstance(typeof(PBDataWindowChild));
        this.dw_filter.GetChild(new PBString("location1"), ref location1);
        // The child list needs a transaction object before Retrieve; it uses the application's
        // shared sqlca.
        location1.SetTransObject ((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
        rowCount = location1.Retrieve();
        // Zero rows, or a failed retrieve returning a negative value, leaves no sites to choose
        // from, so the window closes instead of showing an empty filter.
        if((PBBoolean)(rowCount < new PBInt(1))){
            PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot find information about sites"), new PBIconValue(PBIcon.Stop));
            PBSystemFunctions.Close(this);
            return ;
        }

        // Inserts a pseudo-site named ALL with id 0 as row 1, ahead of the retrieved sites;
        // uf_set_filter treats id 0 as no site restriction.
        rowCount = location1.InsertRow(new PBInt(1));
        if((PBBoolean)(rowCount > new PBInt(0))){
            location1.SetItem(rowCount, new PBString("name"), new PBString("ALL"));
            location1.SetItem(rowCount, new PBString("locationid"), (PBAny) new PBInt(0));
        }

        // Same steps for the second site dropdown, which gets its own ALL row.
        this.dw_filter.GetChild(new PBString("location2"), ref location2);
        location2.SetTransObject ((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
        rowCount = location2.Retrieve();
        if((PBBoolean)(rowCount < new PBInt(1))){
            PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot find information about sites"), new PBIconValue(PBIcon.Stop));
            PBSystemFunctions.Close(this);
            return ;
        }

        rowCount = location2.InsertRow(new PBInt(1));
        if((PBBoolean)(rowCount > new PBInt(0))){
            location2.SetItem(rowCount, new PBString("name"), new PBString("ALL"));
            location2.SetItem(rowCount, new PBString("locationid"), (PBAny) new PBInt(0));
        }

        // InsertRow(0) appends the single filter row that every later read of dw_filter takes from
        // row 1.
        rowCount = this.dw_filter.InsertRow(new PBLong(0));
        if((PBBoolean)(rowCount > new PBInt(0))){
            // The row starts as ALL for the item and 0 for both sites, so the first filter built
            // matches every row.
            this.dw_filter.Object[new PBString("item"), new PBUInt((ushort)(1)), new PBUnboundedLongArray(rowCount)] = new PBString("ALL");
            this.dw_filter.Object[new PBString("location1"), new PBUInt((ushort)(1)), new PBUnboundedLongArray(rowCount)] = new PBInt(0);
            this.dw_filter.Object[new PBString("location2"), new PBUInt((ushort)(1)), new PBUnboundedLongArray(rowCount)] = new PBInt(0);
        }

        // Start defaults to yesterday and end to today, formatted with the same dd-MMM-yy pattern
        // as the edit masks so Date() can parse the text back.
        this.em_start.Text = 
            PBSystemFunctions.String(
                PBSystemFunctions.RelativeDate(PBSystemFunctions.Today(), new PBInt(-1))
                , new PBString("dd-MMM-yy"));
        this.em_end.Text = PBSystemFunctions.String(PBSystemFunctions.Today(), new PBString("dd-MMM-yy"));
        // Records the range actually retrieved, so uf_set_filter can later tell whether the date
        // boxes changed.
        this.is_startdate = this.em_start.Text;
        this.is_enddate = this.em_end.Text;
        rowCount = 
            this.dw_list.Retrieve((PBAny) PBSystemFunctions.Date(this.is_startdate), 
                (PBAny) PBSystemFunctions.Date(this.is_enddate));
        // Only a failed retrieve (negative) closes the window; zero rows is a valid, empty list.
        if((PBBoolean)(rowCount < new PBInt(0))){
            PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot retrieve any data"), new PBIconValue(PBIcon.Stop));
            PBSystemFunctions.Close(this);
        }
    }

    /// <summary>
    /// Applies the date boxes and the dw_filter row to dw_list and keeps the current discrepancy
    /// selected where it can. Returns -1 after an error message (the same site chosen twice, or a
    /// failed retrieve), 0 when no filter is active and 1 when one is; the Refresh and Reset
    /// buttons use 0 and 1 to disable or enable Reset.
    /// </summary>
    [PBFunction("uf_set_filter", new string[] {})]
    public virtual PBInt uf_set_filter() {
        PBString item1 = PBString.DefaultValue;
        PBString item = PBString.DefaultValue;
        PBString debutDate = PBString.DefaultValue;
        PBString endDate = PBString.DefaultValue;
        PBInt location1 = PBInt.DefaultValue;
        PBInt location2 = PBInt.DefaultValue;
        PBInt return1 = new PBInt(1);
        PBInt return0 = new PBInt(0);
        PBInt site1 = PBInt.DefaultValue;
        PBInt site2 = PBInt.DefaultValue;
        PBLong currRow = PBLong.DefaultValue;
        PBLong oldRow = PBLong.DefaultValue;
        PBLong rowCount = PBLong.DefaultValue;

        // Captures the current row's item and both site ids before any retrieve or filter changes
        // the rows, so the same discrepancy can be found again afterwards.
        currRow = this.dw_list.GetRow();
        if((PBBoolean)(currRow > new PBInt(0))){
            item = (PBString) this.dw_list.Object[
                new PBString("item"), new PBUInt((ushort)(1)), new PBUnboundedLongArray(currRow), 
                PBBoolean.True];
            site1 = (PBInt) this.dw_list.Object[
                new PBString("location_locid1"), new PBUInt((ushort)(1)), new PBUnboundedLongArray(currRow), 
                PBBoolean.True];
            site2 = (PBInt) this.dw_list.Object[
                new PBString("location_locid2"), new PBUInt((ushort)(1)), new PBUnboundedLongArray(currRow), 
                PBBoolean.True];
        }

        //Retrieve select conditions
        item1 = (PBString) this.dw_filter.Object[new PBString("item"), new PBUInt((ushort)(1)), new PBUnboundedLongArray((PBLong) new PBInt(1)), PBBoolean.True];
        // Site ids chosen in the filter row; 0 is the ALL entry added in ue_postopen.
        location1 = 
            (PBInt) this.dw_filter.Object[new PBString("location1"), new PBUInt((ushort)(1)), 
                new PBUnboundedLongArray((PBLong) new PBInt(1)), PBBoolean.True];
        location2 = 
            (PBInt) this.dw_filter.Object[new PBString("location2"), new PBUInt((ushort)(1)), 
                new PBUnboundedLongArray((PBLong) new PBInt(1)), PBBoolean.True];

        // Two equal non-zero site ids are rejected, while both at 0 (ALL) is allowed: 3 and 3
        // fails, 0 and 0 passes. The check runs before any retrieve, so an error leaves the list
        // as it was.
        if((PBBoolean)(location1 == location2 & location1 != new PBInt(0))){
            //Site1 cannot be equal to site2
            PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Site 1 cannot be equal to Site 2."), new PBIconValue(PBIcon.Stop));
            return new PBInt(-1);
        }
        // The date boxes are read as text and compared as text with the stored range.
        debutDate = this.em_start.Text;
        endDate = this.em_end.Text;
        // The list is retrieved again only when either date text differs from the range last
        // retrieved.
        if((PBBoolean)(debutDate != this.is_startdate | endDate != this.is_enddate)){
            rowCount = 
                this.dw_list.Retrieve((PBAny) PBSystemFunctions.Date(debutDate), 
                    (PBAny) PBSystemFunctions.Date(endDate));
            // On failure the stored range is kept unchanged, so the next call sees the difference
            // again and tries once more.
            if((PBBoolean)(rowCount < new PBInt(0))){
                PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot retrieve any data"), new PBIconValue(PBIcon.Stop));
                return new PBInt(-1);
            }

            // Stored only after success, so is_startdate and is_enddate always describe the rows
            // in dw_list.
            this.is_startdate = debutDate;
            this.is_enddate = endDate;
        }

        // Builds the expression by appending one clause per active condition to an always-true
        // base. Example: item ABC, site1 5, site2 ALL gives 1=1 and item = 'ABC' and
        // location_locid1 = 5.
        this.is_filter = new PBString("1=1");
        // ALL and null both mean no item condition; the item is wrapped in single quotes as a
        // string literal.
        if((PBBoolean)(item1 != new PBString("ALL") & !PBSystemFunctions.IsNull(item1))){
            this.is_filter = 
                this.is_filter + new PBString(" and item = '") + item1 + 
                new PBString("'");
        }

        // Only a real site adds a condition, since 0 is the ALL row; ids go in unquoted as
        // numbers.
        if((PBBoolean)(location1 != new PBInt(0) & !PBSystemFunctions.IsNull(location1))){
            this.is_filter = 
                this.is_filter + new PBString(" and location_locid1 = ") + 
                PBSystemFunctions.String(location1) + new PBString("");
        }

        if((PBBoolean)(location2 != new PBInt(0) & !PBSystemFunctions.IsNull(location2))){
            this.is_filter = 
                this.is_filter + new PBString(" and location_locid2 = ") + 
                PBSystemFunctions.String(location2) + new PBString("");
        }

        // With no condition added, the filter is cleared with an empty string rather than set to
        // the base expression.
        if((PBBoolean)(this.is_filter == new PBString("1=1"))){
            this.dw_list.SetFilter(new PBString(""));
        }
        else{
            this.dw_list.SetFilter(this.is_filter);
        }

        this.dw_list.Filter();
        // Searches the filtered rows for the discrepancy captured at the start, by item and both
        // site ids. Find returns 0 when that row is no longer visible and a negative value on
        // error.
        oldRow = 
            this.dw_list.Find(
                new PBString("item='") + item + new PBString("' and location_locid1= ") + 
                    PBSystemFunctions.String(site1) + 
                new PBString(" and location_locid2= ") + PBSystemFunctions.String(site2), new PBInt(1), this.dw_list.RowCount());
        // Any miss falls back to row 1, so the handler below is never given 0 or a negative row.
        if((PBBoolean)(oldRow < new PBInt(1) | oldRow > this.dw_list.RowCount())){
            oldRow = new PBInt(1);
        }

        // Calls the list's rowfocuschanged handler directly with the chosen row.
        this.dw_list.rowfocuschanged(oldRow);
        // Only the base expression remaining means no filter is active, so 0 is returned.
        if((PBBoolean)(this.is_filter == new PBString("1=1"))){
            return return0;
        }

        return return1;
    }

    /// <summary>
    /// Prints the same data as the screen through a separate datastore, using the print data
    /// object, the stored date range and is_filter; the filter refers to item and the two location
    /// columns, so the print data object needs them too. The datastore is destroyed on every return
    /// path.
    /// </summary>
    [PBFunction("uf_print", new string[] {})]
    public virtual void uf_print() {
        PBLong rowCount = PBLong.DefaultValue;
        PBLong printer = PBLong.DefaultValue;
        c__uo_datastore ds_print = null;

        ds_print = (c__uo_datastore) CreateInstance(typeof(c__uo_datastore));
        // The print layout is a different data object from the on-screen list.
        ds_print.DataObject = new PBString("d_view_transfer_discrepancy");

        ds_print.SetTransObject((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
        // Uses the stored range rather than the date boxes, so date edits not yet applied by
        // Refresh or Reset do not affect the printout.
        rowCount = ds_print.Retrieve((PBAny) PBSystemFunctions.Date(this.is_startdate), 
            (PBAny) PBSystemFunctions.Date(this.is_enddate));
        // Fewer than one row covers both an empty result and a failed retrieve.
        if((PBBoolean)(rowCount < new PBInt(1))){
            PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("There is no data to print!"));
            ((IPBSession) PBSession.CurrentSession).DestroyObject(ds_print);
            return;
        }

        // The filter is applied after the retrieve, so rows can exist in the range and still all
        // be filtered out.
        ds_print.SetFilter(this.is_filter);
        ds_print.Filter();
        // A range whose rows all fail the filter gets the same warning as an empty range.
        if((PBBoolean)(ds_print.RowCount() < new PBInt(1))){
            PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("There is no data to print!"));
            ((IPBSession) PBSession.CurrentSession).DestroyObject(ds_print);
            return;
        }

        // Opens a print job named for the report, showing the print dialog; a negative job number
        // ends the method without printing.
        printer = PBSystemFunctions.PrintOpen(new PBString("Transfer Discrepancy"), new PBBoolean(true));
        if((PBBoolean)(printer < new PBInt(0))){
            ((IPBSession) PBSession.CurrentSession).DestroyObject(ds_print);
            return;
        }

        // The job is closed and the datastore released whatever PrintDataWindow returns.
        rowCount = (PBLong) PBSystemFunctions.PrintDataWindow(printer, ds_print);
        PBSystemFunctions.PrintClose(printer);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(ds_print);
    }

    /// <summary>
    /// Writes IsResolved = 1 to the database for each list row whose isresolved column is 1, inside
    /// one transaction. Returns true when there was nothing to save, when the user declines the
    /// confirmation, or after a commit; returns false after a failed update, which rolls back every
    /// update made so far.
    /// </summary>
    [PBFunction("uf_save", new string[] {})]
    public virtual PBBoolean uf_save() {
        PBBoolean rtn1 = new PBBoolean(true);
        PBLong currRow = PBLong.DefaultValue;
        PBString item = PBString.DefaultValue;
        PBString listid = PBString.DefaultValue;

        // An empty list has nothing to save, so the change flag is cleared.
        if((PBBoolean)(this.dw_list.RowCount() == new PBInt(0))){
            this.ib_changed = new PBBoolean(false);
            return new PBBoolean(true);
        }

        // Find returns the first checked row, or 0 when none is checked; with none checked the
        // flag is cleared without touching the database.
        currRow = 
            this.dw_list.Find(new PBString("isresolved = 1"), new PBInt(1), 
                this.dw_list.RowCount());
        if((PBBoolean)(currRow == new PBInt(0))){
            //no updating
            this.ib_changed = new PBBoolean(false);
            return new PBBoolean(true);
        }

        // Any answer other than OK returns true without saving and without clearing ib_changed, so
        // later prompts still offer to save.
        if((PBBoolean)(PBSystemFunctions.MessageBox(new PBString("Confirmation"), 
            new PBString(
                "Do you want to mark the transfer discrepancies for the selected items as Resolved?"), 
            new PBIconValue(PBIcon.Question), 
            new PBButtonValue(PBButton.OKCancel)) != new PBInt(1))){
            return new PBBoolean(true); 
        }

        // The transaction opens before the loop so all updates commit or roll back together.
        c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
        // RowCount and GetItemNumber read the primary buffer, so rows hidden by the current filter
        // are not written.
        for(currRow = new PBInt(1); (PBBoolean)(currRow <= this.dw_list.RowCount()); currRow += new PBLong(1)){
            if((PBBoolean)(
                    this.dw_list.GetItemNumber(currRow, new PBString("isresolved")) == (PBDouble)new PBInt(1)
                    )){
                // The list id and item together identify the TransferItem row to update.
                listid = this.dw_list.GetItemString(currRow, new PBString("listid"));
                item = this.dw_list.GetItemString(currRow, new PBString("item"));
                // Binds listid and item into TransferID and InventoryItem. The IsResolved <> 1
                // condition leaves rows already resolved untouched, so saving the same row twice
                // updates nothing.
                PBSQL.Update(
                    ((PBSessionBase)PBSession.CurrentSession).rtthis, 
                    new DBStatement(
                        new string[] {
                            "update TransferItem " + 
                            "set    IsResolved = 1 " + 
                            "   where    TransferID = ", "    and InventoryItem = ", "    and IsResolved <> 1 "
                        }, new IPBValue[] { listid, item }), new IPBValue[] { listid, item }, 
                    (PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
                // Checked after each update; a false result rolls back, sets rtn1 to false and
                // stops the loop.
                if((PBBoolean)(!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))){
                    rtn1 = new PBBoolean(false);
                    c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
                    break;
                }

            }

        }

        // Commit runs only when every update passed its check.
        if((PBBoolean)rtn1){
            c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
            // After a good commit the flag is cleared before Refresh is posted, so the posted
            // click reloads the rows without asking to save again. Posting lets uf_save return to
            // its caller before the reload runs.
            if((PBBoolean)(c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))){
                this.ib_changed = new PBBoolean(false);
                ((PBSessionBase)PBSession.CurrentSession).PostMethod(this.cb_refresh, "clicked");
            }

        }

        return rtn1;
    }
    
    /// <summary>
    /// Runs the ancestor create first, instantiates each child control, then appends them to the
    /// Control array after the ancestor's controls so the window shows and manages them.
    /// </summary>
    [PBEvent("create")]
    public override void create() {
        PBInt rtnUB = PBInt.DefaultValue;

        base.create();
        this.cb_save = (c__w_transfer_discrepancy.c__cb_save) CreateInstance(this, "c__cb_save");
        this.cb_close = (c__w_transfer_discrepancy.c__cb_close) CreateInstance(this, "c__cb_close");
        this.cb_print = (c__w_transfer_discrepancy.c__cb_print) CreateInstance(this, "c__cb_print");
        this.cb_reset = (c__w_transfer_discrepancy.c__cb_reset) CreateInstance(this, "c__cb_reset");
        this.cb_refresh = (c__w_transfer_discrepancy.c__cb_refresh) CreateInstance(this, "c__cb_refresh");
        this.st_2 = (c__w_transfer_discrepancy.c__st_2) CreateInstance(this, "c__st_2");
        this.st_1 = (c__w_transfer_discrepancy.c__st_1) CreateInstance(this, "c__st_1");
        this.em_end = (c__w_transfer_discrepancy.c__em_end) CreateInstance(this, "c__em_end");
        this.em_start = (c__w_transfer_discrepancy.c__em_start) CreateInstance(this, "c__em_start");
        this.dw_filter = (c__w_transfer_discrepancy.c__dw_filter) CreateInstance(this, "c__dw_filter");
        this.dw_list = (c__w_transfer_discrepancy.c__dw_list) CreateInstance(this, "c__dw_list");
        // The upper bound is the count of controls already there, so the new ones follow them.
        rtnUB = (PBInt) PBSystemFunctions.UpperBound(this.Control);
        // Example: with 3 inherited controls, cb_save goes to slot 4 and dw_list to slot 14.
        this.Control[this.Control.Extend((int) ((PBLong) rtnUB + new PBLong(1)))] = this.cb_save;
        this.Control[this.Control.Extend((int) ((PBLong) rtnUB + new PBLong(2)))] = this.cb_close;
        this.Control[this.Control.Extend((int) ((PBLong) rtnUB + new PBLong(3)))] = this.cb_print;
        this.Control[this.Control.Extend((int) ((PBLong) rtnUB + new PBLong(4)))] = this.cb_reset;
        this.Control[this.Control.Extend((int) ((PBLong) rtnUB + new PBLong(5)))] = this.cb_refresh;
        this.Control[this.Control.Extend((int) ((PBLong) rtnUB + new PBLong(6)))] = this.st_2;
        this.Control[this.Control.Extend((int) ((PBLong) rtnUB + new PBLong(7)))] = this.st_1;
        this.Control[this.Control.Extend((int) ((PBLong) rtnUB + new PBLong(8)))] = this.em_end;
        this.Control[this.Control.Extend((int) ((PBLong) rtnUB + new PBLong(9)))] = this.em_start;
        this.Control[this.Control.Extend((int) ((PBLong) rtnUB + new PBLong(10)))] = this.dw_filter;
        this.Control[this.Control.Extend((int) ((PBLong) rtnUB + new PBLong(11)))] = this.dw_list;
    }
    
    [PBEvent("destroy")]
    public override void destroy() {
        // Ancestor destroy runs first, then each child created in create is released.
        base.destroy();
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.cb_save);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.cb_close);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.cb_print);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.cb_reset);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.cb_refresh);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.st_2);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.st_1);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.em_end);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.em_start);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.dw_filter);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.dw_list);
    }
    
    /// <summary>
    /// Sets the icon and title, then posts ue_postopen so data loading runs after this event
    /// returns instead of delaying the window's opening.
    /// </summary>
    [PBEvent("open")]
    [PBEventToken(PBEventTokens.pbm_open)]
    public override PBLong open() {
        PBString icon = new PBString("main.ico");
        PBLong rtn = PBLong.DefaultValue;

        // The icon is main.ico looked up in the running executable's folder.
        icon = (PBString) System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + 
                new PBString("\\main.ico");
        this.Icon = icon;
        // The caption comes from an application-wide setting rather than being fixed here.
        this.Title = c__imdesktop.GetCurrentApplication().gs_transferdiscrepancywindowname;
        this.BringToTop = new PBBoolean(true);
        ((PBSessionBase) PBSession.CurrentSession).PostMethod(this, "ue_postopen");
        return new PBLong(0);
    }
    
    [PBEventToken(PBEventTokens.pbm_size)]
    [PBEvent("resize")]
    public override PBLong resize(PBULong sizetype, PBInt newwidth, PBInt newheight) {
        PBInt buttonwidths = PBInt.DefaultValue;
        PBLong rtn = PBLong.DefaultValue;

        base.resize(sizetype, newwidth, newheight);
        buttonwidths = 
            (PBInt) ((PBLong) this.cb_save.Width + (PBLong) this.cb_print.Width + 
                (PBLong) this.cb_close.Width + (new PBInt(60) * (PBLong) new PBInt(2)));
        // Centres the Save, Print and Close row on the new width; Reset and Refresh keep their
        // positions. Example: three 402-wide buttons plus two 60-unit gaps give 1326; at width
        // 3800 Save goes to 1237, Print to 1699 and Close to 2161.
        this.cb_save.X = (PBInt) ((newwidth - (PBDouble) buttonwidths) / (PBDouble) new PBInt(2));
        this.cb_print.X = (PBInt) ((PBLong) this.cb_save.X + (PBLong) this.cb_save.Width + (PBLong) new PBInt(60));
        this.cb_close.X = (PBInt) ((PBLong) this.cb_print.X + (PBLong) this.cb_print.Width + (PBLong) new PBInt(60));
        return new PBLong(0);
    }
    
    /// <summary>
    /// Offers to save unsaved resolve marks before the window closes. Yes runs uf_save and lets the
    /// window close whatever uf_save returns, No closes without saving, and Cancel returns 1, which
    /// keeps the window open.
    /// </summary>
    [PBEventToken(PBEventTokens.pbm_closequery)]
    [PBEvent("closequery")]
    public override PBLong closequery() {
        PBInt rtn = PBInt.DefaultValue;
        PBLong lRtn = PBLong.DefaultValue;

        // The ancestor's closequery runs first, and its return value is not used.
        base.closequery();
        if((PBBoolean)(this.ib_changed)){
            rtn = 
                PBSystemFunctions.MessageBox(new PBString("Confirmation"), 
                    new PBString("Do you want to save changes?"), 
                    new PBIconValue(PBIcon.Question), 
                    new PBButtonValue(PBButton.YesNoCancel));
            // With YesNoCancel buttons, 1 is Yes, 2 is No and 3 is Cancel.
            if((PBBoolean)(rtn == new PBInt(1))){
                this.uf_save();
            }
            else if((PBBoolean)(rtn == new PBInt(3))){
                return (PBLong) new PBInt(1);
            }

        }

        // Returning 0 lets the close go ahead.
        return new PBLong(0);
    }
    
    public c__w_transfer_discrepancy() {
        this._init();
    }
    
    [PBFieldInfoCollection("X", 1161, typeof(PBInt), "Y", 2040, typeof(PBInt), "Width", 402, 
     typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", unchecked((int) 0xfffffff6), typeof(PBInt), "Weight", 400, typeof(PBInt), 
     "FaceName", "Tahoma", typeof(PBString), "Text", "Save", 
     typeof(PBString))]
    public class c__cb_save : PBCommandButton {
        [PBEventToken(PBEventTokens.pbm_bnclicked)]
        [PBEvent("clicked")]
        public override PBLong clicked() {
            PBLong rtn = PBLong.DefaultValue;
            ((c__w_transfer_discrepancy) this.Parent).uf_save();
            return new PBLong(0);
        }
        
        /// <summary>
        /// Applies the geometry and font also listed in the class attribute and subscribes clicked
        /// to ClickedEvent, so a press reaches the override.
        /// </summary>
        private void _init() {
            this.X = new PBInt(1161);
            this.Y = new PBInt(2040);
            this.Width = new PBInt(402);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(30);
            this.TextSize = new PBInt(unchecked((int) 0xfffffff6));
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.Text = new PBString("Save");
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }
        
        public c__cb_save() {
            this._init();
        }
    }
    
    [PBFieldInfoCollection("X", 2117, typeof(PBInt), "Y", 2040, typeof(PBInt), "Width", 402, 
     typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", unchecked((int) 0xfffffff6), typeof(PBInt), "Weight", 400, typeof(PBInt), 
     "FaceName", "Tahoma", typeof(PBString), "Text", "Close", 
     typeof(PBString))]
    public class c__cb_close : PBCommandButton {
        [PBEventToken(PBEventTokens.pbm_bnclicked)]
        [PBEvent("clicked")]
        public override PBLong clicked() {
            PBLong rtn = PBLong.DefaultValue;

            ((c__w_transfer_discrepancy) this.Parent).ib_current_close = new PBBoolean(true);
            PBSystemFunctions.Close((c__w_transfer_discrepancy) this.Parent);
            return new PBLong(0);
        }
        
        private void _init() {
            this.X = new PBInt(2117);
            this.Y = new PBInt(2040);
            this.Width = new PBInt(402);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(20);
            this.TextSize = new PBInt(unchecked((int) 0xfffffff6));
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.Text = new PBString("Close");
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }
        
        public c__cb_close() {
            this._init();
        }
    }
    
    [PBFieldInfoCollection("X", 1646, typeof(PBInt), "Y", 2040, typeof(PBInt), "Width", 402, 
     typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", unchecked((int) 0xfffffff6), typeof(PBInt), "Weight", 400, typeof(PBInt), 
     "FaceName", "Tahoma", typeof(PBString), "Text", "Print", 
     typeof(PBString))]
    public class c__cb_print : PBCommandButton {
        [PBEventToken(PBEventTokens.pbm_bnclicked)]
        [PBEvent("clicked")]
        public override PBLong clicked() {
            PBLong rtn = PBLong.DefaultValue;

            ((c__w_transfer_discrepancy) this.Parent).uf_print();
            return new PBLong(0);
        }
        
        private void _init() {
            this.X = new PBInt(1646);
            this.Y = new PBInt(2040);
            this.Width = new PBInt(402);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(20);
            this.TextSize = new PBInt(unchecked((int) 0xfffffff6));
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.Text = new PBString("Print");
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }
        
        public c__cb_print() {
            this._init();
        }
    }
    
    [PBFieldInfoCollection("X", 3387, typeof(PBInt), "Y", 112, typeof(PBInt), "Width", 402, 
     typeof(PBInt), "Height", 104, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", unchecked((int) 0xfffffff6), typeof(PBInt), "Weight", 400, typeof(PBInt), 
     "FaceName", "Tahoma", typeof(PBString), "Enabled", false, typeof(PBBoolean), "Text", "Reset", 
     typeof(PBString))]
    public class c__cb_reset : PBCommandButton {
        [PBEventToken(PBEventTokens.pbm_bnclicked)]
        [PBEvent("clicked")]
        public override PBLong clicked() {
            PBInt ret = PBInt.DefaultValue;
            PBLong rowCount = PBLong.DefaultValue;

            ((c__w_transfer_discrepancy) this.Parent).dw_filter.Object[new PBString("item"), new PBUInt((ushort)(1)), 
                new PBUnboundedLongArray((PBLong) new PBInt(1))] = new PBString("ALL");
            ((c__w_transfer_discrepancy) this.Parent).dw_filter.Object[
                new PBString("location1"), new PBUInt((ushort)(1)), 
                new PBUnboundedLongArray((PBLong) new PBInt(1))] = new PBInt(0);
            ((c__w_transfer_discrepancy) this.Parent).dw_filter.Object[
                new PBString("location2"), new PBUInt((ushort)(1)), 
                new PBUnboundedLongArray((PBLong) new PBInt(1))] = new PBInt(0);
            ((c__w_transfer_discrepancy) this.Parent).dw_list.SetRedraw(new PBBoolean(false));
            // uf_set_filter also picks up any change in the date boxes, so Reset can retrieve a
            // new range.
            ret = ((c__w_transfer_discrepancy) this.Parent).uf_set_filter();
            if((PBBoolean)(ret == new PBInt(1))){
                this.Enabled = new PBBoolean(true);
            }
            else if((PBBoolean)(ret == new PBInt(0))){
                this.Enabled = new PBBoolean(false);
            }

            ((c__w_transfer_discrepancy) this.Parent).dw_list.SetRedraw(new PBBoolean(true));
            return new PBLong(0);
        }
        
        private void _init() {
            this.X = new PBInt(3387);
            this.Y = new PBInt(112);
            this.Width = new PBInt(402);
            this.Height = new PBInt(104);
            this.TabOrder = new PBInt(20);
            this.TextSize = new PBInt(unchecked((int) 0xfffffff6));
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            // Starts disabled because the window opens with no filter active.
            this.Enabled = new PBBoolean(false);
            this.Text = new PBString("Reset");
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }
        
        public c__cb_reset() {
            this._init();
        }
    }
    
    [PBFieldInfoCollection("X", 2903, typeof(PBInt), "Y", 112, typeof(PBInt), "Width", 402, 
     typeof(PBInt), "Height", 104, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", unchecked((int) 0xfffffff6), typeof(PBInt), "Weight", 400, typeof(PBInt), 
     "FaceName", "Tahoma", typeof(PBString), "Text", "Refresh", 
     typeof(PBString))]
    public class c__cb_refresh : PBCommandButton {
        [PBEventToken(PBEventTokens.pbm_bnclicked)]
        [PBEvent("clicked")]
        public override PBLong clicked() {
            PBInt ret = PBInt.DefaultValue;
            PBLong rowCount = PBLong.DefaultValue;

            ((c__w_transfer_discrepancy) this.Parent).dw_list.AcceptText();
            // Only Yes saves; No and Cancel go on to the reload, which replaces the rows and drops
            // the unsaved marks.
            if((PBBoolean)(((c__w_transfer_discrepancy) this.Parent).ib_changed)){
                if((PBBoolean)(
                        PBSystemFunctions.MessageBox(new PBString("Confirmation"), 
                            new PBString("Do you want to save changes?"), 
                            new PBIconValue(PBIcon.Question), 
                            new PBButtonValue(PBButton.YesNoCancel)
                            ) == new PBInt(1))){
                    ((c__w_transfer_discrepancy) this.Parent).uf_save();
                }

            }

            // Retrieves with the stored range; uf_set_filter below retrieves again if the date
            // boxes hold a different range.
            rowCount = 
                ((c__w_transfer_discrepancy) this.Parent).dw_list.Retrieve(
                    (PBAny) PBSystemFunctions.Date(((c__w_transfer_discrepancy) this.Parent).is_startdate), 
                    (PBAny) PBSystemFunctions.Date(((c__w_transfer_discrepancy) this.Parent).is_enddate));
            ((c__w_transfer_discrepancy) this.Parent).dw_list.SetRedraw(new PBBoolean(false));
            // The filter result sets Reset: 1 enables it, 0 disables it, and -1 leaves it
            // unchanged.
            ret = ((c__w_transfer_discrepancy) this.Parent).uf_set_filter();
            if((PBBoolean)(ret == new PBInt(1))){
                ((c__w_transfer_discrepancy) this.Parent).cb_reset.Enabled = new PBBoolean(true);
            }
            else if((PBBoolean)(ret == new PBInt(0))){
                ((c__w_transfer_discrepancy) this.Parent).cb_reset.Enabled = new PBBoolean(false);
            }

            ((c__w_transfer_discrepancy) this.Parent).dw_list.SetRedraw(new PBBoolean(true));
            return new PBLong(0);
        }
        
        private void _init() {
            this.X = new PBInt(2903);
            this.Y = new PBInt(112);
            this.Width = new PBInt(402);
            this.Height = new PBInt(104);
            this.TabOrder = new PBInt(20);
            this.TextSize = new PBInt(unchecked((int) 0xfffffff6));
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.Text = new PBString("Refresh");
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }
        
        public c__cb_refresh() {
            this._init();
        }
    }
    
    [PBFieldInfoCollection("X", 832, typeof(PBInt), "Y", 132, typeof(PBInt), "Width", 69, 
     typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", unchecked((int) 0xfffffff6), typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", 
     "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, 
     typeof(PBLong), "Text", "to", typeof(PBString), 
     "FocusRectangle", false, typeof(PBBoolean))]
    public class c__st_2 : PBStaticText {
        /// <summary>
        /// Label placed between the start and end date boxes.
        /// </summary>
        private void _init() {
            this.X = new PBInt(832);
            this.Y = new PBInt(132);
            this.Width = new PBInt(69);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(unchecked((int) 0xfffffff6));
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("to");
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
        
        public c__st_2() {
            this._init();
        }
    }
    
    [PBFieldInfoCollection("X", 82, typeof(PBInt), "Y", 132, typeof(PBInt), "Width", 311, 
     typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", unchecked((int) 0xfffffff6), typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", 
     "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, 
     typeof(PBLong), "Text", "Dates from", typeof(PBString), 
     "FocusRectangle", false, typeof(PBBoolean))]
    public class c__st_1 : PBStaticText {
        /// <summary>
        /// Label placed in front of the start date box.
        /// </summary>
        private void _init() {
            this.X = new PBInt(82);
            this.Y = new PBInt(132);
            this.Width = new PBInt(311);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(unchecked((int) 0xfffffff6));
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("Dates from");
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
        
        public c__st_1() {
            this._init();
        }
    }
    
    [PBFieldInfoCollection("X", 905, typeof(PBInt), "Y", 120, typeof(PBInt), "Width", 421, 
     typeof(PBInt), "Height", 88, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", unchecked((int) 0xfffffff6), typeof(PBInt), "Weight", 400, typeof(PBInt), 
     "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Text", "none", 
     typeof(PBString), "Mask", "dd-MMM-yy", typeof(PBString), "DropDownCalendar", true, 
     typeof(PBBoolean))]
    public partial class c__em_end : PBEditMask {
        [PBEventToken(PBEventTokens.pbm_enmodified)]
        [PBEvent("modified")]
        public override PBLong modified() {
            PBLong rtn = PBLong.DefaultValue;

            if((PBBoolean)(
                    PBSystemFunctions.Date(((c__w_transfer_discrepancy) this.Parent).em_start.Text) > 
                        PBSystemFunctions.Date(this.Text)
                    )){
                PBSystemFunctions.MessageBox(new PBString("Error"), 
                    new PBString("End date cannot be before start date."), 
                    new PBIconValue(PBIcon.Exclamation));
                // Reverting to the stored value keeps the box consistent with the rows currently
                // shown.
                this.Text = ((c__w_transfer_discrepancy) this.Parent).is_enddate;
            }

            if((PBBoolean)(PBSystemFunctions.Today() < PBSystemFunctions.Date(this.Text))){
                PBSystemFunctions.MessageBox(new PBString("Error"), 
                    new PBString("End date cannot be in the future."), 
                    new PBIconValue(PBIcon.Exclamation));
                this.Text = ((c__w_transfer_discrepancy) this.Parent).is_enddate;
            }

            return new PBLong(0);
        }
        
        public c__em_end() {
            this._init();
        }
    }
    
    [PBFieldInfoCollection("X", 393, typeof(PBInt), "Y", 120, typeof(PBInt), "Width", 421, 
     typeof(PBInt), "Height", 88, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", unchecked((int) 0xfffffff6), typeof(PBInt), "Weight", 400, typeof(PBInt), 
     "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Text", "none", 
     typeof(PBString), "Mask", "dd-MMM-yy", typeof(PBString), "DropDownCalendar", true, 
     typeof(PBBoolean))]
    public partial class c__em_start : PBEditMask {
        [PBEventToken(PBEventTokens.pbm_enmodified)]
        [PBEvent("modified")]
        public override PBLong modified() {
            PBLong rtn = PBLong.DefaultValue;

            if((PBBoolean)(
                    PBSystemFunctions.Date(((c__w_transfer_discrepancy) this.Parent).em_end.Text) < 
                        PBSystemFunctions.Date(this.Text)
                    )){
                PBSystemFunctions.MessageBox(new PBString("Error"), 
                    new PBString("Start date cannot be after end date."), 
                    new PBIconValue(PBIcon.Exclamation));
                // Reverts to the start of the range last retrieved.
                this.Text = ((c__w_transfer_discrepancy) this.Parent).is_startdate;
            }

            return new PBLong(0);
        }
        
        public c__em_start() {
            this._init();
        }
    }
    
    [PBFieldInfoCollection("X", 46, typeof(PBInt), "Y", 36, typeof(PBInt), "Width", 2738, 
     typeof(PBInt), "Height", 300, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "DataObject", "d_transfer_discrepancy_filter", 
     typeof(PBString), "Border", false, typeof(PBBoolean))]
    public class c__dw_filter : c__uo_datawindow {
        [PBEventToken(PBEventTokens.pbm_dwnrowchange)]
        [PBEvent("rowfocuschanged")]
        public override PBLong rowfocuschanged(PBLong currentrow) {
            PBLong rtn = PBLong.DefaultValue;

            return new PBLong(0);
        }
        
        [PBEventToken(PBEventTokens.pbm_dwnlbuttonclk)]
        [PBEvent("clicked")]
        public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo) {
            PBLong rtn = PBLong.DefaultValue;

            return new PBLong(0);
        }
        
        /// <summary>
        /// Removes this class's rowfocuschanged and clicked handlers from their events; within this
        /// class, filter edits take effect only when Refresh or Reset calls uf_set_filter.
        /// </summary>
        private void _init() {
            this.X = new PBInt(46);
            this.Y = new PBInt(36);
            this.Width = new PBInt(2738);
            this.Height = new PBInt(300);
            this.TabOrder = new PBInt(10);
            this.DataObject = new PBString("d_transfer_discrepancy_filter");
            this.Border = new PBBoolean(false);
            this.RowFocusChangedEvent -= new PBM_EventHandler_l(this.rowfocuschanged);
            this.ClickedEvent -= new PBM_EventHandler_dwn_iildw(this.clicked);
            this.OnInitialUpdate();
        }
        
        public c__dw_filter() {
            this._init();
        }
    }
    
    [PBFieldInfoCollection("X", 32, typeof(PBInt), "Y", 360, typeof(PBInt), "Width", 3758, 
     typeof(PBInt), "Height", 1648, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "DataObject", "d_transfer_discrepancy", 
     typeof(PBString), "VScrollBar", true, typeof(PBBoolean))]
    public class c__dw_list : c__uo_datawindow {
        [PBEventToken(PBEventTokens.pbm_dwnitemchange)]
        [PBEvent("itemchanged")]
        public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data) {
            PBLong rtn = PBLong.DefaultValue;

            base.itemchanged(row, dwo, data);
            if((PBBoolean)(
                    (PBString) ((PBExtObject) dwo)[new PBString("name"), PBBoolean.True] == 
                        new PBString("isresolved")
                    )){
                ((c__w_transfer_discrepancy) this.Parent).ib_changed = new PBBoolean(true);
            }

            return new PBLong(0);
        }
        
        [PBEventToken(PBEventTokens.pbm_dwnlbuttondblclk)]
        [PBEvent("doubleclicked")]
        public override PBLong doubleclicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo) {
            PBWindow w_view_invoice = null;
            c__st_param l_param = 
                (c__st_param) ((IPBSession) PBSession.GetCurrentSession()).CreateInstance(
                    typeof(c__st_param));
            PBLong rtn = PBLong.DefaultValue;

            base.doubleclicked(xpos, ypos, row, dwo);
            if((PBBoolean)(row <= new PBInt(0))){
                return new PBLong(0);
            }

            // The list id of the clicked row is passed through the parameter structure to the
            // opened window.
            l_param.list_id = 
                (PBString) this.Object[new PBString("listid"), new PBUInt((ushort)(1)), new PBUnboundedLongArray(row), 
                    PBBoolean.True];
            l_param.mode = new PBString("Transfer;Receive");
            PBSystemFunctions.OpenWithParm(ref w_view_invoice, l_param, new PBString("w_view_invoice"));
            return new PBLong(0);
        }
        
        private void _init() {
            this.X = new PBInt(32);
            this.Y = new PBInt(360);
            this.Width = new PBInt(3758);
            this.Height = new PBInt(1648);
            this.TabOrder = new PBInt(10);
            this.DataObject = new PBString("d_transfer_discrepancy");
            this.VScrollBar = new PBBoolean(true);
            this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.Lowered);
            // Subscribes itemchanged and doubleclicked so edits and double-clicks reach the
            // overrides.
            this.ItemChangedEvent += new PBM_EventHandler_dwn_ldws(this.itemchanged);
            this.DoubleClickedEvent += new PBM_EventHandler_dwn_iildw(this.doubleclicked);
            this.OnInitialUpdate();
        }
        
        public c__dw_list() {
            this._init();
        }
    }
}
