/*
 * Handles row editing for the detail DataWindow of a transfer-editing window. It adds, inserts and
 * deletes detail rows, and reports whether any row holds unsaved changes. It loads the item
 * dropdown using the fill and receive locations from the header DataWindow. It also reads units of
 * measure and conversion ratios from the U/M dropdown to decide whether enough stock is available
 * to transfer. The constructor binds the dropdown child references idwc_um and idwc_items on the
 * parent window, and every later lookup reaches them through Parent. The lookups check IsValid on
 * idwc_um and fall back to a default or -1 when that binding failed.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

/// <summary>Window w_edit_transfer</summary>
public partial class c__w_edit_transfer : PBWindow
{
    /// <summary>DataWindow dw_details</summary>
    public partial class c__dw_details : PBDataWindow
    {
        #region Event ue_add_row
        /// <summary>When Add Row pushbutton clicked, new row inserted and item number initialized.
        /// </summary>
        [PBEvent(@"ue_add_row")]
        public virtual PBLong ue_add_row()
        {
            PBLong ll_new = PBLong.DefaultValue;

            // When Add Row pushbutton clicked, new row inserted and item
            // number initialized.
            ll_new = InsertRow(new PBInt(0));
            // InsertRow(0) appends at the end, so the new row's number is RowCount(). Order
            // quantity starts at 0 rather than null, so quantity checks and arithmetic on a fresh
            // row get a number.
            SetItem(ll_new, "orderquantity", new PBInt(0));
            // Runs the rowfocuschanged event code directly for the new row number, so the focus
            // handling happens without waiting for the user to click the row.
            rowfocuschanged(ll_new);

            return ll_new;
        }
        #endregion

        #region Event ue_delete_row
        /// <summary>deletes a row if rows available</summary>
        [PBEvent(@"ue_delete_row")]
        public virtual PBLong ue_delete_row()
        {

            // With no rows there is no current row, so the method reports -1 before calling
            // DeleteRow.
            if (RowCount() <= new PBInt(0))
            {
                // No rows available
                return new PBInt(-1);
            }

            // DeleteRow(0) removes the current row and returns 1 on success.
            if ((DeleteRow(new PBInt(0))) != new PBInt(1))
            {
                // Delete roq went wrong
                return new PBInt(-1);
            }

            // Returns the number of rows left, so 0 means the last row was deleted successfully
            // and is distinct from the -1 failure value.
            return RowCount();
        }
        #endregion

        #region Event ue_insert_row
        /// <summary>Insert tow row</summary>
        [PBEvent(@"ue_insert_row")]
        public virtual PBLong ue_insert_row()
        {
            PBLong ll_row = PBLong.DefaultValue;
            PBLong ll_currentrow = PBLong.DefaultValue;

            // GetRow returns 0 when no row is current.
            ll_currentrow = GetRow();
            if (ll_currentrow <= new PBInt(0))
            {
                // Clamping to 0 makes InsertRow append at the end when nothing is selected.
                ll_currentrow = new PBInt(0);
            }

            // A positive row number inserts before that row, so with row 3 current the new row
            // becomes row 3 and the old row 3 moves to 4.
            ll_row = InsertRow(ll_currentrow);

            // Gives the inserted row the same focus handling that ue_add_row gives an appended
            // row. Unlike ue_add_row, it does not preset orderquantity.
            rowfocuschanged(ll_row);

            return ll_row;
        }
        #endregion

        #region Event ue_retrieve_items
        /// <summary>Retrieve Items</summary>
        [PBEvent(@"ue_retrieve_items")]
        public virtual PBLong ue_retrieve_items()
        {
            PBLong ll_From = PBLong.DefaultValue;
            PBLong ll_To = PBLong.DefaultValue;

            // The locations come from the single header row, so zero or several header rows return
            // -1 without retrieving.
            if (((c__w_edit_transfer)Parent).dw_header.RowCount() != new PBInt(1))
            {
                return new PBInt(-1);
            }

            // The fill and receive location ids are passed as the two retrieval arguments of the
            // item dropdown, in that order. A null id is passed through unchanged.
            ll_From = (PBLong)((c__w_edit_transfer)Parent).dw_header.GetItemNumber(new PBInt(1), "filllocationid", PBDWBuffer.Primary, false);
            ll_To = (PBLong)((c__w_edit_transfer)Parent).dw_header.GetItemNumber(new PBInt(1), "recvlocationid", PBDWBuffer.Primary, false);

            ((c__w_edit_transfer)Parent).idwc_items.SetTransObject((PBTransaction)((c__imdesktop)c__imdesktop.GetCurrentApplication()).sqlca);
            // Returns the Retrieve result, which is the number of rows loaded or -1 on error.
            return ((c__w_edit_transfer)Parent).idwc_items.Retrieve((PBAny)ll_From, (PBAny)ll_To);
        }
        #endregion

        #region Event ue_ischanged
        /// <summary>Returns True if Datawindow is changed</summary>
        [PBEvent(@"ue_ischanged")]
        public virtual PBBoolean ue_ischanged()
        {
            PBLong ll_RowCount = PBLong.DefaultValue;
            PBLong ll_Counter = PBLong.DefaultValue;
            PBDWItemStatusValue ldws_Status = new PBDWItemStatusValue();

            ll_RowCount = RowCount();

            // AcceptText first moves any value still being typed into the buffer, so an edit in
            // progress also counts as a change.
            AcceptText();

            // Checks every primary-buffer row. Deleted rows are in another buffer and are not
            // checked here.
            for (ll_Counter = new PBInt(1); ll_Counter <= ll_RowCount; ll_Counter += new PBLong(1))
            {
                // Column 0 asks for the row status instead of a single column's status.
                ldws_Status = GetItemStatus(ll_Counter, new PBInt(0), PBDWBuffer.Primary);
                // Returns true at the first row that is DataModified or NewModified. Untouched
                // existing rows and untouched inserted rows do not count as changes.
                if ((ldws_Status != new PBDWItemStatusValue(PBDWItemStatus.NotModified)) & (ldws_Status != new PBDWItemStatusValue(PBDWItemStatus.New)))
                {

                    // Same as a status of 0 and 2.
                    return new PBBoolean(true);
                }
            }

            return new PBBoolean(false);
        }
        #endregion

        #region Event ue_get_baseunit_um
        /// <summary>Returns UM</summary>
        [PBEvent(@"ue_get_baseunit_um")]
        public virtual PBString ue_get_baseunit_um(PBString as_unitofmeasureset)
        {
            PBString ls_return = new PBString("NONE");
            PBString ls_unitofmeasure = PBString.DefaultValue;
            PBLong ll_rows = PBLong.DefaultValue;
            PBLong ll_find = PBLong.DefaultValue;

            // Returns UM
            if (c__gf_empty.gf_empty(as_unitofmeasureset) == new PBBoolean(true))
            {
                // An empty set name is replaced with NONE, so it matches rows whose set is
                // literally NONE.
                as_unitofmeasureset = new PBString("NONE");
            }

            as_unitofmeasureset = PBSystemFunctions.Trim(as_unitofmeasureset);
            // Check if dropdowndatawindow "unitofmeasure" is initialized
            if (PBSystemFunctions.IsValid(((c__w_edit_transfer)Parent).idwc_um) == new PBBoolean(false))
            {
                return ls_return;
            }

            // Filter on unitofmeasureset
            ((c__w_edit_transfer)Parent).idwc_um.SetFilter(new PBString("unitofmeasureset = '") + as_unitofmeasureset + new PBString("'"));
            ((c__w_edit_transfer)Parent).idwc_um.Filter();
            // The filter is used only to count rows of the requested set. A set with no rows
            // returns NONE before any Find.
            ll_rows = ((c__w_edit_transfer)Parent).idwc_um.RowCount();
            ((c__w_edit_transfer)Parent).idwc_um.SetFilter(new PBString(""));
            ((c__w_edit_transfer)Parent).idwc_um.Filter();
            if (ll_rows <= new PBInt(0))
            {
                return ls_return;
            }

            // The filter above is only used to count rows of this set and is cleared again, so
            // later Find calls see all rows. The set is repeated in the Find expression instead.
            ll_find = ((c__w_edit_transfer)Parent).idwc_um.Find(new PBString("baseunit = 1 and unitofmeasureset = '") + as_unitofmeasureset + new PBString("'"), new PBInt(1), ((c__w_edit_transfer)Parent).idwc_um.RowCount());
            if (ll_find <= new PBInt(0))
            {
                // Not found
                return ls_return;
            }

            // Returns the list id of the base unit, not its abbreviation. For example, a set whose
            // first baseunit = 1 row has list id EA returns EA.
            ls_unitofmeasure = ((c__w_edit_transfer)Parent).idwc_um.GetItemString(ll_find, @"unitofmeasure_listid", PBDWBuffer.Primary, false);
            if (c__gf_empty.gf_empty(ls_unitofmeasure) == new PBBoolean(true))
            {
                // A base-unit row with an empty list id also yields NONE, so callers see a single
                // value meaning no unit.
                ls_unitofmeasure = new PBString("NONE");
            }

            ls_return = ls_unitofmeasure;

            return ls_return;
        }
        #endregion

        #region Event ue_get_conversion_ratio
        /// <summary>Returns conversion ratio</summary>
        [PBEvent(@"ue_get_conversion_ratio")]
        public virtual PBDecimal ue_get_conversion_ratio(PBString as_unitofmeasureset, PBString as_unitofmeasure)
        {
            PBLong ll_find = PBLong.DefaultValue;
            PBLong ll_rows = PBLong.DefaultValue;
            // The result defaults to 1 with four decimals, so every failure path leaves quantities
            // unscaled.
            PBDecimal ldec_return = new PBDecimal(0, 4);
            PBDecimal ldec_ratio = new PBDecimal(0, 4);

            // Returns conversion ratio
            // Mustn't execute is_base_um to get um from um with baseunit = 1
            // because it can be wrong um wile some set have more than one.

            ldec_return.AssignFrom(new PBDecimal(1.0m));

            if (c__gf_empty.gf_empty(as_unitofmeasureset) == new PBBoolean(true))
            {
                as_unitofmeasureset = new PBString("NONE");
            }

            if (c__gf_empty.gf_empty(as_unitofmeasure) == new PBBoolean(true))
            {
                as_unitofmeasure = new PBString("NONE");
            }

            // Check if dropdowndatawindow "unitofmeasure" is initialized
            if (PBSystemFunctions.IsValid(((c__w_edit_transfer)Parent).idwc_um) == new PBBoolean(false))
            {
                return ldec_return;
            }

            ((c__w_edit_transfer)Parent).idwc_um.SetFilter(new PBString(""));
            ((c__w_edit_transfer)Parent).idwc_um.Filter();
            ll_rows = ((c__w_edit_transfer)Parent).idwc_um.RowCount();

            if (ll_rows <= new PBInt(0))
            {
                return ldec_return;
            }

            // Matches on both set and list id. For example, set BOX and unit CASE12 with
            // conversionratio 12 return 12.
            ll_find = ((c__w_edit_transfer)Parent).idwc_um.Find(new PBString("unitofmeasureset = '") + as_unitofmeasureset + new PBString("' and unitofmeasure_listid = '") + as_unitofmeasure + new PBString("'"), new PBInt(1), ll_rows);
            // A negative Find result means the expression failed, and 0 means no match. Both
            // return the default ratio of 1.
            if (ll_find < new PBInt(0))
            {
                return ldec_return;
            }

            if (ll_find == new PBInt(0))
            {
                return ldec_return;
            }

            ldec_ratio.AssignFrom(((c__w_edit_transfer)Parent).idwc_um.GetItemDecimal(ll_find, @"conversionratio", PBDWBuffer.Primary, false));

            // A matching row with a null ratio also falls back to 1 instead of propagating null.
            if (PBSystemFunctions.IsNull(ldec_ratio) == new PBBoolean(true))
            {
                return ldec_return;
            }

            ldec_return.AssignFrom(ldec_ratio);

            return ldec_return;
        }
        #endregion

        #region Event ue_check_transfer_qoh
        /// <summary>Check if item has sufficient QOH for transfer
        /// <para>al_Row	Current row</para>
        /// <para>returns	-1 : error</para>
        /// <para>                     0 : QOH to low</para>
        /// <para>                       1 : QOH high enough</para>
        /// </summary>
        [PBEvent(@"ue_check_transfer_qoh")]
        public virtual PBInt ue_check_transfer_qoh(PBLong al_row, PBString as_qoh)
        {
            PBString ls_item = PBString.DefaultValue;
            PBString ls_itemunitofmeasureset = PBString.DefaultValue;
            PBString ls_itemum = PBString.DefaultValue;
            PBString ls_ummeasurename = PBString.DefaultValue;
            PBDecimal ld_qoh = new PBDecimal(0, 4);
            PBDecimal ld_QoOnOrders = new PBDecimal(0, 4);
            PBDecimal ld_conversionratio = new PBDecimal(0, 4);
            PBDecimal ld_qty = new PBDecimal(0, 4);
            PBLong ll_find = PBLong.DefaultValue;
            PBLong ll_rows = PBLong.DefaultValue;

            // Check if item has sufficient QOH for transfer
            // al_Row	Current row
            // returns	-1 : error
            //                      0 : QOH to low
            //                        1 : QOH high enough

            // Check row
            if ((al_row <= new PBInt(0)) | (RowCount() < al_row))
            {
                return new PBInt(-1);
            }

            // Check QOH
            if (PBSystemFunctions.IsNull(as_qoh) == new PBBoolean(true))
            {
                return new PBInt(-1);
            }

            // as_qoh holds the quantity the caller wants to transfer. After trimming, it must be a
            // non-empty number, or the method returns -1.
            as_qoh = PBSystemFunctions.Trim(as_qoh);
            if (as_qoh == new PBString(""))
            {
                return new PBInt(-1);
            }

            if (PBSystemFunctions.IsNumber(as_qoh) == new PBBoolean(false))
            {
                return new PBInt(-1);
            }

            // Check if idws_itemum is initialized and has rows
            if (PBSystemFunctions.IsValid(((c__w_edit_transfer)Parent).idwc_um) == new PBBoolean(false))
            {
                return new PBInt(-1);
            }

            ((c__w_edit_transfer)Parent).idwc_um.SetFilter(new PBString(""));
            ((c__w_edit_transfer)Parent).idwc_um.Filter();
            ll_rows = ((c__w_edit_transfer)Parent).idwc_um.RowCount();
            if (ll_rows <= new PBInt(0))
            {
                return new PBInt(-1);
            }

            // Only a transfer whose type is fill is checked. Any other type returns -1, which
            // callers must tell apart from 0.
            if (((c__w_edit_transfer)Parent).is_type != new PBString("fill"))
            {
                return new PBInt(-1);
            }

            // The requested quantity is already in the row's unit of measure.
            ld_qty.AssignFrom(PBSystemFunctions.Dec(as_qoh));

            // Only fill which have QOH.
            ls_item = Describe(new PBString("Evaluate('LookupDisplay(inventoryitem)', ") + PBSystemFunctions.String(al_row) + new PBString(")"));
            // qoh and fill_qty_on_sales_orders are divided by conversionratio below, which puts
            // them in the row's unit. A null value in any of the three columns returns -1.
            ld_qoh.AssignFrom(GetItemDecimal(al_row, @"qoh", PBDWBuffer.Primary, false));
            if (PBSystemFunctions.IsNull(ld_qoh) == new PBBoolean(true))
            {
                return new PBInt(-1);
            }

            ld_QoOnOrders.AssignFrom(GetItemDecimal(al_row, @"fill_qty_on_sales_orders", PBDWBuffer.Primary, false));
            if (PBSystemFunctions.IsNull(ld_QoOnOrders) == new PBBoolean(true))
            {
                return new PBInt(-1);
            }

            ld_conversionratio.AssignFrom(GetItemDecimal(al_row, @"conversionratio", PBDWBuffer.Primary, false));
            if (PBSystemFunctions.IsNull(ld_conversionratio) == new PBBoolean(true))
            {
                return new PBInt(-1);
            }

            ls_itemunitofmeasureset = GetItemString(al_row, @"unitofmeasureset", PBDWBuffer.Primary, false);
            if (PBSystemFunctions.IsNull(ls_itemunitofmeasureset) == new PBBoolean(true))
            {
                ls_itemunitofmeasureset = new PBString("");
            }

            ls_itemunitofmeasureset = PBSystemFunctions.Trim(ls_itemunitofmeasureset);
            if (ls_itemunitofmeasureset == new PBString(""))
            {
                return new PBInt(-1);
            }

            ls_itemum = GetItemString(al_row, @"unitofmeasure", PBDWBuffer.Primary, false);
            if (PBSystemFunctions.IsNull(ls_itemum) == new PBBoolean(true))
            {
                ls_itemum = new PBString("");
            }

            ls_itemum = PBSystemFunctions.Trim(ls_itemum);
            if (ls_itemum == new PBString(""))
            {
                return new PBInt(-1);
            }

            // The unit row is looked up only to get its abbreviation for the message. The ratio
            // comes from the detail row's own column.
            ll_find = ((c__w_edit_transfer)Parent).idwc_um.Find(new PBString("unitofmeasureset = '") + ls_itemunitofmeasureset + new PBString("' and unitofmeasure_listid = '") + ls_itemum + new PBString("'"), new PBInt(1), ll_rows);
            if (ll_find <= new PBInt(0))
            {
                return new PBInt(-1);
            }

            ls_ummeasurename = ((c__w_edit_transfer)Parent).idwc_um.GetItemString(ll_find, @"unitofmeasure_abbreviation", PBDWBuffer.Primary, false);
            if (PBSystemFunctions.IsNull(ls_ummeasurename) == new PBBoolean(true))
            {
                ls_ummeasurename = new PBString("");
            }

            ls_ummeasurename = PBSystemFunctions.Trim(ls_ummeasurename);
            if (ls_ummeasurename == new PBString(""))
            {
                return new PBInt(-1);
            }

            // Don't use NONE if NONE
            if (ls_ummeasurename == new PBString("NONE"))
            {
                ls_ummeasurename = new PBString("");
            }

            // Calulate QOH available in desired um
            ld_qoh.AssignFrom(ld_qoh / ld_conversionratio);
            ld_QoOnOrders.AssignFrom(ld_QoOnOrders / ld_conversionratio);
            // Quantity already committed to sales orders is subtracted before comparing, so
            // equality counts as enough.
            if ((ld_qoh - ld_QoOnOrders) < ld_qty)
            {
                // Not enough
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("There is not sufficient quantity available to transfer the item ") + ls_item + new PBString(":\r\n") + new PBString("Quantity on hand ") + PBSystemFunctions.String(ld_qoh, new PBString("####,##0.00")) + new PBString(" ") + ls_ummeasurename + new PBString("\r\n") + new PBString("Quantity on Sales Orders ") + PBSystemFunctions.String(ld_QoOnOrders, new PBString("####,##0.00")) + new PBString(" ") + ls_ummeasurename + new PBString("\r\n") + new PBString("------------------------------------------------\r\n") + new PBString("Quantity available ") + PBSystemFunctions.String(ld_qoh - ld_QoOnOrders, new PBString("####,##0.00")) + new PBString(" ") + ls_ummeasurename, PBIcon.Exclamation);
                // 0 means the user was warned. The caller decides whether to reject the entry.
                return new PBInt(0);
            }

            // Enouth
            return new PBInt(1);
        }
        #endregion

        #region Event constructor
        [PBEventToken((PBEventTokens)76)]
        [PBEvent(@"constructor")]
        public override PBLong constructor()
        {
            PBLong ll_rtn = PBLong.DefaultValue;

            // Binds this DataWindow to the application's sqlca transaction. The child dropdowns
            // fetched below share this transaction when it is set before GetChild.
            SetTransObject((PBTransaction)((c__imdesktop)c__imdesktop.GetCurrentApplication()).sqlca);
            // GetChild stores the unit-of-measure dropdown in the parent's idwc_um, which every
            // unit lookup in this class reads. On failure only a message appears, and those
            // lookups then return defaults.
            if ((GetChild(new PBString("unitofmeasure"), ref ((c__w_edit_transfer)Parent).idwc_um)) != new PBInt(1))
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot initialize DropDownListBox for U/M"), PBIcon.StopSign);
            }

            // Fills the parent's idwc_items, which ue_retrieve_items later retrieves with the
            // header's location ids.
            if ((GetChild(new PBString("inventoryitem"), ref ((c__w_edit_transfer)Parent).idwc_items)) != new PBInt(1))
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot initialize DropDownListBox for Items"), PBIcon.StopSign);
            }
            // Returns 0 even if a dropdown could not be bound, so the window still opens.
            return new PBLong(0);
        }
        #endregion

        #region Event retrieveend
        [PBEventToken((PBEventTokens)211)]
        [PBEvent(@"retrieveend")]
        public override PBLong retrieveend(PBLong rowcount)
        {
            PBLong ll_rcservices = PBLong.DefaultValue;

            // Returns 0 for every retrieve, whatever rowcount is.
            return new PBLong(0);
        }
        #endregion
    }
}
