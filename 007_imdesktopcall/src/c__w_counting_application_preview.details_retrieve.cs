/*
 * Loads the preview window's inventory-adjustment detail rows, and for each retrieval it rewrites
 * the DataWindow's SQL select, retrieves, then restores the saved select so later calls start from
 * the original text. By-location retrieval either passes the id as a retrieval argument or swaps
 * the location condition for an exclusion. The list-based events splice text held by the parent
 * window into the first empty-quote pair ('') of the lowercased select. Row focus changes
 * highlight the row, reload the parent's bins DataWindow the same way when bin tracking is on, and
 * copy the row's location into parent fields that other parent code reads.
 */
using System;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.Interop;
using QBXMLRP2Lib;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;


public partial class c__w_counting_application_preview : PBWindow
{
    public partial class c__dw_details : PBDataWindow
    {
        /// <summary>
        /// Returns -1 when no DataObject is set, when the id is negative, or when a step of the
        /// rewrite fails. A positive id retrieves with the stored select unchanged, and zero
        /// retrieves with the location condition rewritten.
        /// </summary>
        [PBEvent("ue_retrieve_by_location")]
        public virtual PBLong ue_retrieve_by_location(PBLong al_location_id)
        {
            PBString ls_sql = PBString.DefaultValue;
            PBString ls_colselect = PBString.DefaultValue;
            PBString ls_ret = PBString.DefaultValue;
            PBString ls_where_clause = PBString.DefaultValue;
            PBString ls_blank_where_clause = PBString.DefaultValue;
            PBLong ll_pos = PBLong.DefaultValue;
            PBLong ll_count = PBLong.DefaultValue;
            PBLong ll_length = PBLong.DefaultValue;

            if (PBSystemFunctions.IsNull(DataObject))
            {
                return new PBInt(-1);
            }
            if (al_location_id < new PBInt(0))
            {
                return new PBInt(-1);
            }
            else if (al_location_id > new PBInt(0))
            {
                // The id is bound to the stored select's :as_locationid argument, so no SQL
                // rewrite is needed.
                return Retrieve(PBSystemFunctions.String(al_location_id));
            }
            //Get Base Where Clause
            ls_where_clause = new PBString(".locationid = convert(int, :as_locationid)");
            // For id 0 the equality test is replaced by an exclusion of location 1, so rows from
            // every other location come back.
            ls_blank_where_clause = new PBString(".locationid <> 1");

            //Get Base SQL
            ls_colselect = Describe(new PBString("DataWindow.Table.Select"));
            // A null result, or "!" or "?" below, means Describe could not supply the select.
            if (PBSystemFunctions.IsNull(ls_colselect))
            {
                return new PBInt(-1);
            }
            if ((ls_colselect == new PBString("!")) || (ls_colselect == new PBString("?")))
            {
                return new PBInt(-1);
            }

            //Adjust Base SQL
            ls_sql = PBSystemFunctions.Lower(PBSystemFunctions.Trim(ls_colselect));
            // The select is lowercased before searching, so a match does not depend on the case of
            // the stored text. Pos is 1-based and returns 0 when the clause is not found, so the
            // test below rejects both a missing clause and one at position 1, which has no table
            // prefix in front of the dot.
            ll_pos = PBSystemFunctions.Pos(ls_sql, ls_where_clause);
            if ((ll_pos - 1) <= 0)
            {
                return new PBInt(-1);
            }

            // Counts the characters that follow the clause. The clause is 42 characters long, so
            // in a 100-character select with the clause at 50 the result is 100-42-50+1 = 9, which
            // covers characters 92 to 100.
            ll_count = PBSystemFunctions.Len(ls_sql) - PBSystemFunctions.Len(ls_where_clause) - ll_pos + 1;
            if ((ll_count < 0) || (PBSystemFunctions.Len(ls_sql) <= ll_count))
            {
                return new PBInt(-1);
            }

            // The rebuilt text stays lowercased, so any literals in the select are lowercased for
            // this retrieve only.
            ls_sql = PBSystemFunctions.Mid(ls_sql, 1, ll_pos - 1) + ls_blank_where_clause + PBSystemFunctions.Right(ls_sql, ll_count);
            ls_sql = PBSystemFunctions.Trim(ls_sql);

            //Modify Select
            ls_ret = Modify(new PBString("DataWindow.Table.Select = \"") + ls_sql + new PBString("\""));
            // Modify returns an empty string on success, and any other text is an error message.
            if (ls_ret != new PBString(""))
            {
                return new PBInt(-1);
            }
            // "0" is still passed, but the rewritten condition no longer references the argument.
            ll_length = Retrieve(PBSystemFunctions.String(al_location_id));

            //Restore Select
            ls_ret = Modify(new PBString("DataWindow.Table.Select = \"") + ls_colselect + new PBString("\""));
            // Restoring the select lets the next positive-id call find the original equality
            // condition. The row count is returned only if this restore succeeds.
            if (ls_ret != new PBString(""))
            {
                return new PBInt(-1);
            }
            return ll_length;
        }

        /// <summary>
        /// Retrieves rows for the location list in the parent's st_parameters and returns RowCount.
        /// When the first row is the MAIN location, it hides the location column and widens two
        /// description columns.
        /// </summary>
        [PBEvent("ue_retrieve_by_locations")]
        public virtual PBLong ue_retrieve_by_locations()
        {
            PBString ls_sql = PBString.DefaultValue;
            PBString ls_colselect = PBString.DefaultValue;
            PBLong ll_pos = PBLong.DefaultValue;
            PBLong ll_count = PBLong.DefaultValue;
            PBLong ll_length = new PBInt(0);
            PBString ls_plmnt_codes = PBString.DefaultValue;

            if (PBSystemFunctions.IsNull(DataObject))
            {
                return new PBInt(-1);
            }
            // This text is inserted verbatim in place of the '' placeholder, so it must already be
            // valid SQL at that spot.
            ls_plmnt_codes = ((c__w_counting_application_preview)(object)Parent).st_parameters.location_ids;
            if (PBSystemFunctions.IsNull(ls_plmnt_codes))
            {
                return new PBInt(-1);
            }
            if (PBSystemFunctions.Len(ls_plmnt_codes) == 0)
            {
                return new PBInt(-1);
            }
            //Get Base SQL
            ls_colselect = this.GetSQLSelect();
            if (PBSystemFunctions.IsNull(ls_colselect))
            {	
                return new PBInt(-1);
            }
            if ((ls_colselect == new PBString("!")) || (ls_colselect == new PBString("?")))
            {	
                return new PBInt(-1);
            }

            //Adjust Base SQL
            ls_sql = PBSystemFunctions.Lower(PBSystemFunctions.Trim(ls_colselect));
            // Only the first '' in the select is replaced, and a match at position 1 is rejected
            // like a missing one.
            ll_pos = PBSystemFunctions.Pos(ls_sql, new PBString("''"));
            if ((ll_pos - 1) <= 0)
            {
                return new PBInt(-1);
            }

            // ll_count is the position just past the quotes. With '' at 40 it is 42, so the result
            // is characters 1 to 39, then the codes, then the text from 42 onward, which drops
            // exactly the two quote characters.
            ll_count = ll_pos + PBSystemFunctions.Len(new PBString("''"));
            ls_sql = PBSystemFunctions.Mid(ls_sql, 1, ll_pos - 1) + ls_plmnt_codes + PBSystemFunctions.Mid(ls_sql, ll_count);

            //Modify Select
            this.SetSQLSelect(ls_sql);

            //Retrieve Data
            Retrieve();

            //Restore Select
            this.SetSQLSelect(ls_colselect);

            //Stop Redraws
            this.SetRedraw(false);
            // Both columns are made visible first, so a MAIN result from an earlier call does not
            // leave them hidden.
            Modify(new PBString("location_name.Visible=1 location_name_t.Visible=1"));

            //Hide Location Name and Recalculate Width if MAIN location selected.
            if (RowCount() > 0)
            {
                // Only the first row's location_name decides this, and the Upper call makes the
                // MAIN comparison case-insensitive.
                if (PBSystemFunctions.Upper((PBString)((PBExtObject)Object)[new PBString("location_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { new PBLong(1) }), PBBoolean.True]) == new PBString("MAIN"))
                {
                    ((c__w_counting_application_preview)(object)Parent).ib_ismain = true;
                    this.Modify(new PBString("location_name.Visible=0 location_name_t.Visible=0"));

                    // Each description column is widened by 146 to use the space freed by the
                    // hidden location column, and only a positive described width is adjusted.
                    ll_length = PBSystemFunctions.Long(Describe(new PBString("inventorydetails_name.width")));
                    if (ll_length > 0)
                    {
                        Modify(new PBString("inventorydetails_name.width=") + PBSystemFunctions.String(ll_length + new PBInt(146)));
                    }
                    ll_length = PBSystemFunctions.Long(Describe(new PBString("inventorydetails_purchasedesc.width")));
                    if (ll_length > 0)
                    {
                        Modify(new PBString("inventorydetails_purchasedesc.width=") + PBSystemFunctions.String(ll_length + new PBInt(146)));
                    }
                }
            }
            //Start Redraws
            SetRedraw(true);

            // The result is the current row count rather than Retrieve's own return value.
            return RowCount();
        }

        /// <summary>
        /// Retrieves detail rows for the adjustment ids in the parent's is_list_id and returns
        /// RowCount.
        /// </summary>
        [PBEvent("ue_retrieve_by_adjustmentids")]
        public virtual PBLong ue_retrieve_by_adjustmentids()
        {
            PBString ls_sql = PBString.DefaultValue;
            PBString ls_colselect = PBString.DefaultValue;
            PBLong ll_pos = PBLong.DefaultValue;
            PBLong ll_count = PBLong.DefaultValue;
            
            if (PBSystemFunctions.IsNull(DataObject))
            {
                return new PBInt(-1);
            }
            //Get Base SQL
            ls_colselect = this.GetSQLSelect();
            if (PBSystemFunctions.IsNull(ls_colselect))
            {	
                return new PBInt(-1);
            }
            if ((ls_colselect == new PBString("!")) || (ls_colselect == new PBString("?")))
            {	
                return new PBInt(-1);
            }

            //Adjust Base SQL
            ls_sql = PBSystemFunctions.Lower(PBSystemFunctions.Trim(ls_colselect));
            ll_pos = PBSystemFunctions.Pos(ls_sql, new PBString("''"));
            if ((ll_pos - 1) <= 0)
            {	
                return new PBInt(-1);
            }

            ll_count = ll_pos + PBSystemFunctions.Len(new PBString("''"));
            // Drops the first and last characters of is_list_id before splicing it in. With a
            // 10-character value, Mid(…, 2, 8) keeps characters 2 to 9.
            ls_sql = PBSystemFunctions.Mid(ls_sql, 1, ll_pos - 1) + PBSystemFunctions.Mid(((c__w_counting_application_preview)(object)Parent).is_list_id, 2, PBSystemFunctions.Len(((c__w_counting_application_preview)(object)Parent).is_list_id) - 2) + PBSystemFunctions.Mid(ls_sql, ll_count);
            SetSQLSelect(ls_sql);
            Retrieve();
            SetSQLSelect(ls_colselect);
            return RowCount();
        }

        /// <summary>
        /// Opens item information only when bins are not tracked, the row is within range, and its
        /// location is MAIN in any letter case. The parent receives the row's list id and location
        /// id.
        /// </summary>
        [PBEventToken(PBEventTokens.DoubleClicked)][PBEvent("doubleclicked")] 
        public override PBLong doubleclicked( PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
        {
            if ( !(((c__w_counting_application_preview)(object)Parent).ib_qbtrackbinlocations) &&
                 (row > 0 && row <= this.RowCount()) &&
                 ( PBSystemFunctions.Upper(  this.GetItemString(row, new PBString("location_name"))) == new PBString( "MAIN"))) 
            {
                ((c__w_counting_application_preview)(object)Parent).uf_show_item_information(this.GetItemString(row, new PBString("inventorydetails_listid")),
                                                                                              (PBLong)this.GetItemNumber(row, new PBString("inventoryadjustment_LocationID")));
            }
            return new PBInt(0);
        }

        /// <summary>
        /// Brings the new row into view and highlights it, reloads the bins list for it when
        /// tracking is on, then records its location in the parent window.
        /// </summary>
        [PBEvent("rowfocuschanged")]
        [PBEventToken(PBEventTokens.RowFocusChanged)] 
        public override PBLong rowfocuschanged(PBLong currentrow)
        {
            PBString ls_sql = PBString.DefaultValue;
            PBString ls_colselect = PBString.DefaultValue;
            PBLong ll_pos = PBLong.DefaultValue;
            PBLong ll_count = PBLong.DefaultValue;
            PBLong ll_length = PBLong.DefaultValue;

            if ( currentrow <= this.RowCount() && 
                 currentrow > 0 )
            {
                this.ScrollToRow(currentrow);
                // SetRow is skipped when the row already has focus, which avoids another pass
                // through this event.
                if (currentrow != this.GetRow())
                {
                    this.SetRow(currentrow);
                }

               // Clearing all highlights before selecting keeps only one row highlighted.
               this.SelectRow(0, false);
               this.SelectRow(currentrow, true);

                // The bins DataWindow uses the same splice-retrieve-restore pattern, with its own
                // select and '' placeholder.
                if (((c__w_counting_application_preview)(object)Parent).ib_qbtrackbinlocations)
                {
                    //Get Base SQL
                    ls_colselect = ((c__w_counting_application_preview)(object)Parent).dw_bins.GetSQLSelect();
                    if (PBSystemFunctions.IsNull(ls_colselect))
                    {	
                        return new PBInt(-1);
                    }
                    if ((ls_colselect == new PBString("!")) || (ls_colselect == new PBString("?")))
                    {
                        return new PBInt(-1);
                    }

                    //Adjust Base SQL
                    ls_sql = PBSystemFunctions.Lower(PBSystemFunctions.Trim(ls_colselect));
                    ll_pos = PBSystemFunctions.Pos(ls_sql, new PBString("''"));
                    if ((ll_pos - 1) <= 0)
                    {
                        return new PBInt(-1);
                    }

                    ll_count = ll_pos + PBSystemFunctions.Len(new PBString("''"));
                    // Here is_list_id loses its first three characters and its last one. With a
                    // 12-character value, Mid(…, 4, 8) keeps characters 4 to 11.
                    ls_sql = PBSystemFunctions.Mid(ls_sql, 1, ll_pos - 1) + PBSystemFunctions.Mid(((c__w_counting_application_preview)(object)Parent).is_list_id, 4, PBSystemFunctions.Len(((c__w_counting_application_preview)(object)Parent).is_list_id) - 4) + PBSystemFunctions.Mid(ls_sql, ll_count);
                    ((c__w_counting_application_preview)(object)Parent).dw_bins.SetSQLSelect(ls_sql);
                    ((c__w_counting_application_preview)(object)Parent).dw_bins.Retrieve();
                    ((c__w_counting_application_preview)(object)Parent).dw_bins.SetSQLSelect(ls_colselect);
                    ((c__w_counting_application_preview)(object)Parent).dw_bins.SetFilter(new PBString("inventoryadjustmentitem_inventoryitem = '") + ((c__w_counting_application_preview)(object)Parent).dw_details.GetItemString(currentrow, new PBString("inventorydetails_listid")) + new PBString("'"));
                    ((c__w_counting_application_preview)(object)Parent).dw_bins.Filter();
                    // More than two filtered bins gets the wider layout with a vertical scrollbar,
                    // and otherwise the width drops to 1682.
                    if (((c__w_counting_application_preview)(object)Parent).dw_bins.RowCount() > 2)
                    {
                        ((c__w_counting_application_preview)(object)Parent).dw_bins.Width = new PBInt(1730);
                        ((c__w_counting_application_preview)(object)Parent).dw_bins.VScrollBar = true;
                    }
                    else
                    {
                        ((c__w_counting_application_preview)(object)Parent).dw_bins.Width = new PBInt(1682);
                    }
                }
            }

            ((c__w_counting_application_preview)(object)Parent).il_location_id.SetNull();
            ((c__w_counting_application_preview)(object)Parent).is_location_name = new PBString("");
            // The location fields are cleared first, so a row of 0 or less leaves them null and
            // empty.
            if (currentrow > 0)
            {
                ((c__w_counting_application_preview)(object)Parent).is_location_name = (PBString)((PBExtObject)((c__w_counting_application_preview)(object)Parent).dw_details.Object)[new PBString("location_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { currentrow }), PBBoolean.True];
                ((c__w_counting_application_preview)(object)Parent).il_location_id = (PBLong)((c__w_counting_application_preview)(object)Parent).dw_details.GetItemNumber(currentrow, new PBString("inventoryadjustment_LocationID"));
            }
            // A failed bins rewrite returns -1 earlier, and then the location fields above are not
            // updated.
            return new PBInt(0);
        }
    }
}
