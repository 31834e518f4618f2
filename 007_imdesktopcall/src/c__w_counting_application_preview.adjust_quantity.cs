public partial class c__w_counting_application_preview : Sybase.PowerBuilder.Win.PBWindow {
    #region Methods

    /// <summary>
    /// Runs as a single pass over the selected count rows. It writes each row's new quantity on
    /// hand per location and adds its difference to the item total. It then saves and trims the
    /// adjustment lines, and returns false on any failure after restoring the grid.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_adjust_quantity", new string[] { }, (Sybase.PowerBuilder.PBModifier) 0, (Sybase.PowerBuilder.PBFunctionType) 4)]
    public virtual Sybase.PowerBuilder.PBBoolean uf_adjust_quantity() {
        Sybase.PowerBuilder.PBLong i = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue, ll_newrow = Sybase.PowerBuilder.PBLong.DefaultValue;
        // These decimals are created once and refilled through AssignFrom on each loop pass, so
        // each pass holds only the current detail row's values.
        Sybase.PowerBuilder.PBDecimal ld_newqty = new Sybase.PowerBuilder.PBDecimal(0), ld_diffqty = new Sybase.PowerBuilder.PBDecimal(0);
        Sybase.PowerBuilder.PBInt li_location = Sybase.PowerBuilder.PBInt.DefaultValue, li_updated = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBString ls_item = Sybase.PowerBuilder.PBString.DefaultValue, ls_adjustment = Sybase.PowerBuilder.PBString.DefaultValue;
        // The three datastores are created by this method and share the application's sqlca
        // transaction. Nothing in this method commits, so every write stays in that transaction
        // until the caller ends it.
        c__uo_datastore ldw_qoh = null, ldw_adjitems = null, ldw_list = null;
        ((Sybase.PowerBuilder.Win.PBDragObject) this.dw_details).SetRedraw(new Sybase.PowerBuilder.PBBoolean(false));
        // The filter keeps only rows that are selected and have a counted quantity, so later
        // RowCount and row indexes see just those rows. All other rows move to the filter buffer,
        // which the second loop reads.
        dw_details.SetFilter(new Sybase.PowerBuilder.PBString("selected = 1 and not isnull(new_qty)"));
        this.dw_details.Filter();
        // After filtering, RowCount counts only rows that passed the filter; zero means nothing
        // was both selected and counted.
        if (this.dw_details.RowCount() <= new Sybase.PowerBuilder.PBInt(0)) {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Warning"), new Sybase.PowerBuilder.PBString("There are no items selected."), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
            // These restore steps match the ones on every other exit path, so the grid never stays
            // filtered or frozen.
            dw_details.SetFilter(new Sybase.PowerBuilder.PBString(""));
            this.dw_details.Filter();
            ((Sybase.PowerBuilder.Win.PBDragObject) this.dw_details).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
        // ldw_qoh is re-retrieved per item inside the loop, so it only ever holds the quantity
        // rows of one item at a time.
        ldw_qoh = ((c__uo_datastore) (this.CreateInstance(typeof(c__uo_datastore))));
        ldw_qoh.DataObject = "d_inventory_qoh";
        ldw_qoh.SetTransObject((Sybase.PowerBuilder.PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
        ldw_adjitems = ((c__uo_datastore) (this.CreateInstance(typeof(c__uo_datastore))));
        ldw_adjitems.DataObject = "d_adjustment_items";
        ldw_adjitems.SetTransObject((Sybase.PowerBuilder.PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
        // All adjustment lines are fetched once, with no arguments, before the loop; every later
        // Find and DeleteRow works on this one in-memory set.
        ldw_adjitems.Retrieve();
        // With no adjustment lines, nothing can be recorded or deleted, so the run stops before
        // any inventory is changed. Like every failure below, it restores the filter and redraw.
        if (ldw_adjitems.RowCount() <= new Sybase.PowerBuilder.PBInt(0)) {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Failed to apply Inventory Adjustments"), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
            dw_details.SetFilter(new Sybase.PowerBuilder.PBString(""));
            this.dw_details.Filter();
            ((Sybase.PowerBuilder.Win.PBDragObject) this.dw_details).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
        // ldw_list is never retrieved or saved here. It only gathers the distinct adjustment ids
        // touched in the first loop, for the deletion pass to test against.
        ldw_list = ((c__uo_datastore) (this.CreateInstance(typeof(c__uo_datastore))));
        ldw_list.DataObject = "d_counting_sessions_list";
        ldw_list.SetTransObject((Sybase.PowerBuilder.PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
        i = new Sybase.PowerBuilder.PBInt(1);
        // Walks only the primary buffer, that is the selected rows with a new quantity.
        for (; i <= this.dw_details.RowCount(); i += new Sybase.PowerBuilder.PBInt(1)) {
            ls_item = (Sybase.PowerBuilder.PBString) this.dw_details.Object["inventorydetails_listid", new Sybase.PowerBuilder.PBUInt((ushort) 1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { i }), Sybase.PowerBuilder.PBBoolean.True];
            // Retrieving by item replaces the previous item's rows, so the Find below searches
            // only this item's locations.
            ldw_qoh.Retrieve(ls_item);
            li_location = (Sybase.PowerBuilder.PBInt) this.dw_details.Object["inventoryadjustment_locationid", new Sybase.PowerBuilder.PBUInt((ushort) 1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { i }), Sybase.PowerBuilder.PBBoolean.True];
            ld_newqty.AssignFrom((Sybase.PowerBuilder.PBDecimal) this.dw_details.Object["new_qty", new Sybase.PowerBuilder.PBUInt((ushort) 1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { i }), Sybase.PowerBuilder.PBBoolean.True]);
            // qty_diff is read from the grid rather than worked out here; it is the amount added
            // to the item total further down.
            ld_diffqty.AssignFrom((Sybase.PowerBuilder.PBDecimal) this.dw_details.Object["qty_diff", new Sybase.PowerBuilder.PBUInt((ushort) 1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { i }), Sybase.PowerBuilder.PBBoolean.True]);
            // The filter text is built from the location number, so location 3 gives "locationid =
            // 3". A positive result is the row to overwrite, and 0 means the item has no row for
            // that location yet.
            ll_row = ldw_qoh.Find((new Sybase.PowerBuilder.PBString("locationid = ") + Sybase.PowerBuilder.PBSystemFunctions.String(li_location)), new Sybase.PowerBuilder.PBInt(1), ldw_qoh.RowCount());
            if (ll_row > new Sybase.PowerBuilder.PBInt(0)) {
                ((Sybase.PowerBuilder.PBDataStore) ldw_qoh).Object["quantityonhand", new Sybase.PowerBuilder.PBUInt((ushort) 1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_row })] = ld_newqty;
            } else {
                // InsertRow(0) appends a new row for the missing location. It gets the counted
                // quantity, zero on-order and sales-order quantities, and qbloaded set to "Y".
                ll_newrow = ldw_qoh.InsertRow(new Sybase.PowerBuilder.PBInt(0));
                ((Sybase.PowerBuilder.PBDataStore) ldw_qoh).Object["locationid", new Sybase.PowerBuilder.PBUInt((ushort) 1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_newrow })] = li_location;
                ((Sybase.PowerBuilder.PBDataStore) ldw_qoh).Object["inventoryitem", new Sybase.PowerBuilder.PBUInt((ushort) 1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_newrow })] = ls_item;
                ((Sybase.PowerBuilder.PBDataStore) ldw_qoh).Object["quantityonhand", new Sybase.PowerBuilder.PBUInt((ushort) 1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_newrow })] = ld_newqty;
                ((Sybase.PowerBuilder.PBDataStore) ldw_qoh).Object["quantityonorder", new Sybase.PowerBuilder.PBUInt((ushort) 1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_newrow })] = new Sybase.PowerBuilder.PBDecimal(0.00m);
                ((Sybase.PowerBuilder.PBDataStore) ldw_qoh).Object["quantityonsalesorder", new Sybase.PowerBuilder.PBUInt((ushort) 1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_newrow })] = new Sybase.PowerBuilder.PBDecimal(0.00m);
                ((Sybase.PowerBuilder.PBDataStore) ldw_qoh).Object["qbloaded", new Sybase.PowerBuilder.PBUInt((ushort) 1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_newrow })] = new Sybase.PowerBuilder.PBString("Y");
            }
            // The quantity on hand is saved once per detail row. A later failure returns false, and
            // uf_save rolls back the rows written before it.
            li_updated = ldw_qoh.Update(new Sybase.PowerBuilder.PBBoolean(true), new Sybase.PowerBuilder.PBBoolean(false));
            if (li_updated == new Sybase.PowerBuilder.PBInt(-1)) {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("SQL error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
                dw_details.SetFilter(new Sybase.PowerBuilder.PBString(""));
                this.dw_details.Filter();
                ((Sybase.PowerBuilder.Win.PBDragObject) this.dw_details).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
                return new Sybase.PowerBuilder.PBBoolean(false);
            }
            // This matches adjustment lines on both location and item. For location 3 and item X,
            // the filter text is "locationid = 3 and inventoryitem = 'X'".
            ll_row = ldw_adjitems.Find((((new Sybase.PowerBuilder.PBString("locationid = ") + Sybase.PowerBuilder.PBSystemFunctions.String(li_location)) + new Sybase.PowerBuilder.PBString(" and inventoryitem = '")) + ls_item) + new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBInt(1), ldw_adjitems.RowCount());
            // For each matching line, curr_qty is copied into oldquantityinbaseunit, and the
            // line's adjustment id is recorded once in ldw_list.
            while (ll_row > new Sybase.PowerBuilder.PBInt(0)) {
                ((Sybase.PowerBuilder.PBDataStore) ldw_adjitems).Object["oldquantityinbaseunit", new Sybase.PowerBuilder.PBUInt((ushort) 1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_row })] = ((Sybase.PowerBuilder.PBDataStore) ldw_adjitems).Object["curr_qty", new Sybase.PowerBuilder.PBUInt((ushort) 1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_row }), Sybase.PowerBuilder.PBBoolean.True];
                ls_adjustment = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBDataStore) ldw_adjitems).Object["inventoryadjustment", new Sybase.PowerBuilder.PBUInt((ushort) 1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_row }), Sybase.PowerBuilder.PBBoolean.True];
                // The lookup first guards against duplicates, so an adjustment shared by several
                // lines is added to ldw_list only once.
                if (ldw_list.Find((new Sybase.PowerBuilder.PBString("listid = '") + ls_adjustment) + new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBInt(1), ldw_list.RowCount()) <= new Sybase.PowerBuilder.PBInt(0)) {
                    ll_newrow = ldw_list.InsertRow(new Sybase.PowerBuilder.PBInt(0));
                    ldw_list.SetItem(ll_newrow, new Sybase.PowerBuilder.PBString("listid"), ls_adjustment);
                }
                // A match on the last row leaves no row to resume from, since the next search
                // would start past RowCount; the loop ends here.
                if (ll_row == ldw_adjitems.RowCount()) {
                    break;
                }
                // The search resumes one row after the current match, so each matching line is
                // visited once, in row order.
                ll_row = ldw_adjitems.Find((((new Sybase.PowerBuilder.PBString("locationid = ") + Sybase.PowerBuilder.PBSystemFunctions.String(li_location)) + new Sybase.PowerBuilder.PBString(" and inventoryitem = '")) + ls_item) + new Sybase.PowerBuilder.PBString("'"), ll_row + new Sybase.PowerBuilder.PBInt(1), ldw_adjitems.RowCount());
            }
            // This session handle is passed to PBSQL.Update to run the embedded statement below.
            System.IntPtr hSqlca = ((Sybase.PowerBuilder.PBSessionBase) Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis;
            // The statement text is split around its two host variables. They are filled in order:
            // ld_diffqty, then ls_item.
            string[] update1 = new string[] {
            @"update inventoryDetails set TotalQuantityOnHand = TotalQuantityOnHand + ",
            @" where listid = ",
            @"    "
            };
            Sybase.PowerBuilder.IPBValue[] update2 = new Sybase.PowerBuilder.IPBValue[] {
            ld_diffqty,
            ls_item
            };
            Sybase.PowerBuilder.DB.DBStatement statement = new Sybase.PowerBuilder.DB.DBStatement(update1, update2);
            Sybase.PowerBuilder.IPBValue[] hostVariables = new Sybase.PowerBuilder.IPBValue[] {
            ld_diffqty,
            ls_item
            };
            // Adds the difference to the item's total rather than setting it outright; for
            // example, a total of 10 with qty_diff -2 becomes 8.
            Sybase.PowerBuilder.DB.PBSQL.Update(hSqlca, statement, hostVariables, (Sybase.PowerBuilder.PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
            // Any nonzero SQLCode counts as failure; the SQL error text is shown and the run
            // stops.
            if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)) {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("SQL error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
                dw_details.SetFilter(new Sybase.PowerBuilder.PBString(""));
                this.dw_details.Filter();
                ((Sybase.PowerBuilder.Win.PBDragObject) this.dw_details).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
                return new Sybase.PowerBuilder.PBBoolean(false);
            }
        }
        i = new Sybase.PowerBuilder.PBInt(1);
        // FilteredCount and the Filter buffer reach the rows the filter hid, the unselected or
        // uncounted ones. For each of those items and locations, matching adjustment lines whose
        // adjustment id was gathered in ldw_list are deleted.
        for (; i <= this.dw_details.FilteredCount(); i += new Sybase.PowerBuilder.PBInt(1)) {
            ls_item = this.dw_details.GetItemString((Sybase.PowerBuilder.PBLong) i, new Sybase.PowerBuilder.PBString("inventorydetails_listid"), new Sybase.PowerBuilder.PBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Filter), new Sybase.PowerBuilder.PBBoolean(false));
            li_location = (Sybase.PowerBuilder.PBInt) this.dw_details.GetItemNumber((Sybase.PowerBuilder.PBLong) i, new Sybase.PowerBuilder.PBString("inventoryadjustment_locationid"), new Sybase.PowerBuilder.PBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Filter), new Sybase.PowerBuilder.PBBoolean(false));
            ll_row = ldw_adjitems.Find((((new Sybase.PowerBuilder.PBString("locationid = ") + Sybase.PowerBuilder.PBSystemFunctions.String(li_location)) + new Sybase.PowerBuilder.PBString(" and inventoryitem = '")) + ls_item) + new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBInt(1), ldw_adjitems.RowCount());
            while (ll_row > new Sybase.PowerBuilder.PBInt(0)) {
                ls_adjustment = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBDataStore) ldw_adjitems).Object["inventoryadjustment", new Sybase.PowerBuilder.PBUInt((ushort) 1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_row }), Sybase.PowerBuilder.PBBoolean.True];
                if (ldw_list.Find((new Sybase.PowerBuilder.PBString("listid = '") + ls_adjustment) + new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBInt(1), ldw_list.RowCount()) > new Sybase.PowerBuilder.PBInt(0)) {
                    // Deleting a row shifts later rows up one place, so ll_row is left as is. If
                    // rows 4 and 5 both match, deleting 4 moves the old row 5 to index 4, and the
                    // next search from 4 finds it.
                    ldw_adjitems.DeleteRow(ll_row);
                } else {
                    // A line whose adjustment was not gathered is kept, so the search moves past
                    // it.
                    ll_row = ll_row + new Sybase.PowerBuilder.PBInt(1);
                }
                // Once ll_row passes the last row, because of an advance or a delete at the end,
                // no rows remain to search.
                if (ll_row > ldw_adjitems.RowCount()) {
                    break;
                }
                // Unlike the first loop, the search starts at ll_row itself, because ll_row
                // already points at the next unchecked row.
                ll_row = ldw_adjitems.Find((((new Sybase.PowerBuilder.PBString("locationid = ") + Sybase.PowerBuilder.PBSystemFunctions.String(li_location)) + new Sybase.PowerBuilder.PBString(" and inventoryitem = '")) + ls_item) + new Sybase.PowerBuilder.PBString("'"), ll_row, ldw_adjitems.RowCount());
            }
        }
        // One Update saves both the oldquantityinbaseunit changes from the first loop and the
        // deletions from the second. -1 means the save failed.
        li_updated = ldw_adjitems.Update(new Sybase.PowerBuilder.PBBoolean(true), new Sybase.PowerBuilder.PBBoolean(false));
        if (li_updated == new Sybase.PowerBuilder.PBInt(-1)) {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("SQL error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
            dw_details.SetFilter(new Sybase.PowerBuilder.PBString(""));
            this.dw_details.Filter();
            ((Sybase.PowerBuilder.Win.PBDragObject) this.dw_details).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
        ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(((object) (ldw_qoh)));
        ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(((object) (ldw_adjitems)));
        ((Sybase.PowerBuilder.IPBSession) Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(((object) (ldw_list)));
        // This is the same filter and redraw restore as the failure paths, done before reporting
        // success.
        dw_details.SetFilter(new Sybase.PowerBuilder.PBString(""));
        this.dw_details.Filter();
        ((Sybase.PowerBuilder.Win.PBDragObject) this.dw_details).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
        return new Sybase.PowerBuilder.PBBoolean(true);
    }
    #endregion
}
