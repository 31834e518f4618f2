/*
 * Holds events of the details DataWindow nested in the transfer editor: one widens drop-down lists
 * to fit their longest display value, one filters the parent's unit-of-measure child list by set,
 * and one loads quantity-on-hand and fill figures for a row from the database. Parent state flows
 * in through casts of Parent to the editor: the unit child idwc_um, the source location
 * il_location_id_source, the mode is_type and the transfer key is_transfer_id. The quantity event
 * funnels each single-value query through of_select_decimal and then reads the application's sqlca
 * to tell "no row" from an error.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__uo_edit_transfer_qbml : PBUserObject
{
    [PBFieldInfoCollection(
        "Y", 248, typeof(PBInt), 
        "Width", 3831, typeof(PBInt), 
        "Height", 1408, typeof(PBInt), 
        "TabOrder", 10, typeof(PBInt), 
        "BringToTop", true, typeof(PBBoolean), 
        "Title", "none", typeof(PBString), 
        "Border", false, typeof(PBBoolean), 
        "LiveScroll", true, typeof(PBBoolean)
    )]
    public partial class c__dw_details : PBDataWindow
    {
        /// <summary>
        /// Returns -1 when the column count cannot be read as a number, otherwise 1 after walking
        /// every column. Columns whose drop-down holds no rows, or has no display column, keep
        /// their width.
        /// </summary>
        [PBEvent("ue_fit_dwc")]
        public virtual PBInt ue_fit_dwc()
        {
            PBString ls_dddw_null = PBString.DefaultValue;
            PBString ls_dddw = PBString.DefaultValue;
            PBString ls_columnname = PBString.DefaultValue;
            PBString ls_displaycolumn = PBString.DefaultValue;
            PBLong li_i = new PBLong();
            PBLong li_colcount = new PBLong();
            PBLong li_char_width = new PBLong();
            PBLong li_numrows = new PBLong();
            PBLong li_width = new PBLong();
            PBLong li_width_new = new PBLong();
            PBLong li_max_len = new PBLong();
            PBLong li_len = new PBLong();
            PBLong li_j = new PBLong();
            PBLong li_percent_width = new PBLong();
            PBDataWindowChild idwc_child;

            // A single child instance is reused for each drop-down column; GetChild rebinds it on
            // every pass.
            idwc_child = (PBDataWindowChild)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(PBDataWindowChild));
            // Find the edit lookup columns
            li_char_width = 36;
            // ls_dddw_null is scratch for every Describe result; each is nulled-to-empty and
            // trimmed, and Describe's "!" (error) and "?" (no value) replies are turned into empty
            // so one empty test covers every failure.
            ls_dddw_null = Describe("DataWindow.Column.Count");
            if (PBSystemFunctions.IsNull(ls_dddw_null)) ls_dddw_null = new PBString("");
            ls_dddw_null = PBSystemFunctions.Trim(ls_dddw_null);
            if (ls_dddw_null == "!" || ls_dddw_null == "?") ls_dddw_null = new PBString("");
            if (PBSystemFunctions.IsNumber(ls_dddw_null) == false) ls_dddw_null = new PBString("");
            if (ls_dddw_null == "") return new PBInt(-1);
            li_colcount = PBSystemFunctions.Long(ls_dddw_null);
            // Columns are addressed by position ("#3.Edit.Style") until the name is known, then by
            // name.
            for (li_i = 1; li_i <= li_colcount; li_i += 1)
            {
                ls_dddw_null = Describe("#" + PBSystemFunctions.String(li_i) + ".Edit.Style");
                if (PBSystemFunctions.IsNull(ls_dddw_null)) ls_dddw_null = new PBString("");
                ls_dddw_null = PBSystemFunctions.Trim(PBSystemFunctions.Lower(ls_dddw_null));
                if (ls_dddw_null == "!" || ls_dddw_null == "?") ls_dddw_null = new PBString("");
                // The style is lowered before comparing, so "DDDW" and "dddw" both match.
                if (ls_dddw_null != "" && ls_dddw_null == "dddw")
                {
                    ls_dddw_null = Describe("#" + PBSystemFunctions.String(li_i) + ".Name");
                    if (PBSystemFunctions.IsNull(ls_dddw_null)) ls_dddw_null = new PBString("");
                    ls_dddw_null = PBSystemFunctions.Trim(ls_dddw_null);
                    if (ls_dddw_null == "!" || ls_dddw_null == "?") ls_dddw_null = new PBString("");
                    if (ls_dddw_null != "")
                    {
                        ls_columnname = ls_dddw_null;
                        ls_dddw_null = Describe(ls_columnname + ".Width");
                        if (PBSystemFunctions.IsNull(ls_dddw_null)) ls_dddw_null = new PBString("");
                        ls_dddw_null = PBSystemFunctions.Trim(ls_dddw_null);
                        if (ls_dddw_null == "!" || ls_dddw_null == "?") ls_dddw_null = new PBString("");
                        // A non-numeric width skips the column rather than letting Long() produce
                        // a wrong width.
                        if (PBSystemFunctions.IsNumber(ls_dddw_null) == false) ls_dddw_null = new PBString("");
                        if (ls_dddw_null != "")
                        {
                            li_width = PBSystemFunctions.Long(ls_dddw_null);
                            GetChild(ls_columnname, ref idwc_child);
                            li_numrows = idwc_child.RowCount();
                            if (li_numrows > 0)
                            {
                                ls_dddw_null = Describe(ls_columnname + ".DDDW.DisplayColumn");
                                if (PBSystemFunctions.IsNull(ls_dddw_null)) ls_dddw_null = new PBString("");
                                ls_dddw_null = PBSystemFunctions.Trim(ls_dddw_null);
                                if (ls_dddw_null == "!" || ls_dddw_null == "?") ls_dddw_null = new PBString("");
                                if (ls_dddw_null != "")
                                {
                                    ls_displaycolumn = ls_dddw_null;
                                    li_max_len = 0;
                                    // Finds the longest trimmed display value across the child's
                                    // primary rows; null or blank values are skipped, so an
                                    // all-blank list leaves li_max_len at 0 and nothing is
                                    // resized.
                                    for (li_j = 1; li_j <= li_numrows; li_j += 1)
                                    {
                                        ls_dddw = idwc_child.GetItemString(li_j, ls_displaycolumn, new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
                                        if (PBSystemFunctions.IsNull(ls_dddw)) ls_dddw = new PBString("");
                                        ls_dddw = PBSystemFunctions.Trim(ls_dddw);
                                        if (ls_dddw != "")
                                        {
                                            if (PBSystemFunctions.Len(ls_dddw) > li_max_len) li_max_len = PBSystemFunctions.Len(ls_dddw);
                                        }
                                    }
                                    li_len = li_max_len;
                                    // The needed width is 36 units per character. Example: a
                                    // 400-wide column whose longest value has 20 characters needs
                                    // 720, so it is widened.
                                    if (li_width < (li_char_width * li_len))
                                    {
                                        // The drop-down width is expressed as a percentage of the
                                        // column width plus 1: for 720 over 400 that is 100 * 1.8
                                        // + 1 = 181.
                                        li_percent_width = (PBLong)((PBDouble)new PBInt(100) * ((PBDouble)li_char_width * (PBDouble)li_len / (PBDouble)li_width) + (PBDouble)new PBInt(1));
                                        li_width_new = li_char_width * li_len;
                                        // The drop-down is widened through PercentWidth on this
                                        // DataWindow, while the display column inside the child
                                        // gets the absolute width, so the list and its text both
                                        // fit.
                                        this.Modify(ls_columnname + ".DDDW.PercentWidth=" + PBSystemFunctions.String(li_percent_width));
                                        idwc_child.Modify(ls_displaycolumn + ".Width=" + PBSystemFunctions.String(li_width_new));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // 1 is returned whether or not any column was changed.
            return new PBInt(1);
        }

        /// <summary>
        /// Returns -1 when the parent's unit child is not valid or has no rows in either its
        /// primary or filter buffer, so a list that is fully filtered out can still be refiltered.
        /// </summary>
        [PBEvent("ue_filter_um")]
        public virtual PBInt ue_filter_um(PBString as_unitofmeasureset)
        {
            if (PBSystemFunctions.IsNull(as_unitofmeasureset)) as_unitofmeasureset = new PBString("");
            as_unitofmeasureset = PBSystemFunctions.Trim(as_unitofmeasureset);
            if (PBSystemFunctions.IsValid(((c__uo_edit_transfer_qbml)(this.Parent)).idwc_um) == false) return new PBInt(-1);
            if (((c__uo_edit_transfer_qbml)(this.Parent)).idwc_um.RowCount() + ((c__uo_edit_transfer_qbml)(this.Parent)).idwc_um.FilteredCount() <= 0) return new PBInt(-1);
            // An empty set uses the filter "0 <> 1", which is true for every row and so shows the
            // whole list again.
            if (as_unitofmeasureset == "")
            {
                ((c__uo_edit_transfer_qbml)(this.Parent)).idwc_um.SetFilter("0 <> 1");
            }
            else
            {
                ((c__uo_edit_transfer_qbml)(this.Parent)).idwc_um.SetFilter("unitofmeasureset = '" + as_unitofmeasureset + "'");
            }
            ((c__uo_edit_transfer_qbml)(this.Parent)).idwc_um.Filter();
            return new PBInt(1);
        }

        /// <summary>
        /// Fills three columns of row al_row: qoh with stock at the parent's source location, and
        /// both inventory_quantityonhand and filledquantity with a second figure chosen by the
        /// parent's is_type. Returns -1 on bad input or a SQL error, 1 otherwise.
        /// </summary>
        [PBEvent("ue_set_baseunit_qoh")]
        public virtual PBInt ue_set_baseunit_qoh(PBLong al_row, PBString as_inventory_item_id, PBLong al_fill_location_id, PBLong al_receive_location_id)
        {
            PBDecimal ld_qoh;
            PBDecimal ld_qty;
            
            // Both values start at zero with four decimal places, matching the value used when a
            // query finds no row.
            ld_qoh = new PBDecimal(0m, 4);
            ld_qty = new PBDecimal(0m, 4);
            
            // A null row becomes 0 and is rejected by the next test along with any non-positive
            // row.
            if (PBSystemFunctions.IsNull(al_row)) al_row = new PBLong(0);
            if (al_row <= 0) return new PBInt(-1);
            if (PBSystemFunctions.IsNull(as_inventory_item_id)) as_inventory_item_id = new PBString("");
            as_inventory_item_id = PBSystemFunctions.Trim(as_inventory_item_id);
            if (as_inventory_item_id == "") return new PBInt(-1);
            if (PBSystemFunctions.IsNull(al_fill_location_id)) return new PBInt(-1);
            if (PBSystemFunctions.IsNull(al_receive_location_id)) return new PBInt(-1);
            
            // The SQL fragments are joined around the arguments, so the location id follows
            // "LocationID =" and the item id follows "InventoryItem =".
            of_select_decimal(
                ref ld_qoh,
                new string[] { "select \"Inventory\".\"QuantityOnHand\"     from \"Inventory\"    WHERE \"Inventory\".\"LocationID\" = ", " and \"Inventory\".\"InventoryItem\" = ", " " },
                ((c__uo_edit_transfer_qbml)(this.Parent)).il_location_id_source, as_inventory_item_id
            );
            // SQLCode 100 means no matching Inventory row, which counts as zero stock rather than
            // as an error.
            if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == 100) ld_qoh = new PBDecimal(0m, 4);
            // A negative SQLCode shows the database error text and stops before any column is set,
            // so the row keeps its old values.
            if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode < 0)
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Error", "Can not receive QOH. SQL Error:\n\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
                return new PBInt(-1);
            }
            
            // In "fill" mode the second figure is the stock held at the receiving location.
            if (((c__uo_edit_transfer_qbml)(this.Parent)).is_type == "fill")
            {
                of_select_decimal(
                    ref ld_qty,
                    new string[] { "select \"Inventory\".\"QuantityOnHand\"     from \"Inventory\"    WHERE \"Inventory\".\"LocationID\" = ", " and \"Inventory\".\"InventoryItem\" = ", " " },
                    al_receive_location_id, as_inventory_item_id
                );
                if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == 100) ld_qty = new PBDecimal(0m, 4);
                if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode < 0)
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Error", "Can not receive QOH. SQL Error:\n\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
                    return new PBInt(-1);
                }
            }
            else
            {
                // In any other mode the second figure is the quantity already filled for this item
                // on the parent's transfer, looked up by transfer listid.
                of_select_decimal(
                    ref ld_qty,
                    new string[] { "select \"transferitem\".\"fillquantity\"     from \"transferitem\"    join \"transfer\" on \"transfer\".\"listid\" = \"transferitem\".\"transferid\"    where \"transfer\".\"listid\" = ", "    and \"transferitem\".\"inventoryitem\" = ", " " },
                    ((c__uo_edit_transfer_qbml)(this.Parent)).is_transfer_id, as_inventory_item_id
                );
                if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == 100) ld_qty = new PBDecimal(0m, 4);
                if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode < 0)
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Error", "Can not get fill Qty. SQL Error:\n\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
                    return new PBInt(-1);
                }
            }
            
            // qoh always gets the source-location stock; the other two columns get the same
            // mode-dependent figure.
            this.SetItem(al_row, "qoh", ld_qoh);
            this.SetItem(al_row, "inventory_quantityonhand", ld_qty);
            this.SetItem(al_row, "filledquantity", ld_qty);
            
            return new PBInt(1);
        }

        /// <summary>
        /// Runs a single-value select into a decimal: as_sql holds the text pieces around each
        /// argument in aa_args, and the fetched value is written back through ad_value. The outcome
        /// is left in the application's sqlca for callers to read.
        /// </summary>
        private void of_select_decimal(ref PBDecimal ad_value, string[] as_sql, params IPBValue[] aa_args)
        {
            // The output array holds ad_value because PBSQL.Select fills an array of targets
            // rather than a ref parameter.
            IPBValue[] la_into = new IPBValue[] { ad_value };
            // The inner statement binds the arguments into the text; the outer one adds a single
            // decimal output column.
            DBStatement lst_statement = new DBStatement(new DBStatement(as_sql, aa_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
            PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, lst_statement, aa_args, la_into, new PBDataType[] { PBDataType.Decimal }, c__imdesktop.GetCurrentApplication().sqlca);
            // The result is copied back from the array because Select may have replaced the slot's
            // value.
            ad_value = (PBDecimal)la_into[0];
        }
    }
}
