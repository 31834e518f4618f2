/*
 * Implements the transaction grid and its click handling. A click on a data row selects only that
 * row and passes it to rowfocuschanged; a click on a column heading re-sorts the grid by that
 * column. Each of the six headings keeps its sort direction in its own border property, which the
 * handler reads as a toggle, flips, and then resets on the other five, so only the clicked heading
 * remembers a direction. After sorting, the row that was current is found again by listid, then
 * re-selected, scrolled into view and made current.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.IO;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.DB.Dynamic;
using Sybase.PowerBuilder.DEM;
using Sybase.PowerBuilder.DEM.Win;
using Sybase.PowerBuilder.UO;
using System;

namespace imdesktop_call {
    using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

    public partial class c__w_search_by_itemnumber {
        
        /// <summary>
        /// The sort and filter strings in this window name the columns listid, type, site, name,
        /// refnumber, date, amount and itemnumber, so they have to exist in the
        /// d_search_by_itemnumber data object.
        /// </summary>
        [PBFieldInfoCollection(new object[] { "X", 50, typeof(PBInt), "Y", 520, typeof(PBInt), "Width", 3127, typeof(PBInt), "Height", 1336, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_search_by_itemnumber", typeof(PBString), "VScrollBar", true, typeof(PBBoolean) })]
        public class c__dw_txns : PBDataWindow {
            
            [PBEvent("clicked")]
            [PBEventToken(PBEventTokens.dwnlbuttonclk)]
            public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo) {
                // PowerBuilder: Local Variables
                PBString s = PBString.DefaultValue;  // Declare s as PBString
                PBString cv = PBString.DefaultValue;  // Declare cv as PBString
                // sort and nosort are the two border values written on a heading to mark its
                // direction. A heading whose border equals sort was last sorted descending, so its
                // next click sorts ascending.
                PBString sort = new PBString("5");  // Declare sort as PBString
                PBString nosort = new PBString("6");  // Declare nosort as PBString
                PBLong rc = PBLong.DefaultValue;  // Declare rc as PBLong
                PBLong current = PBLong.DefaultValue;  // Declare current as PBLong
                // already_sorted records that a heading matched, so the re-selection below runs
                // only after an actual sort.
                PBBoolean already_sorted = new PBBoolean(false);  // Declare already_sorted as PBBoolean

                // Every click clears all selection first; a positive row (a data row) is then
                // highlighted on its own, which gives single-row selection.
                SelectRow(new PBInt(0), new PBBoolean(false));  // Method Call with Args
                if (row > new PBInt(0)) {  // If
                    SelectRow(row, new PBBoolean(true));  // Method Call with Args
                }
                // Row 0 means the pointer was not on a data row. Sorting needs at least two rows,
                // so with one row or none a header click only clears the selection.
                if (row == new PBInt(0) & RowCount() > new PBInt(1)) {  // If
                    // Matching ^header limits sorting to clicks in the header band, because row 0
                    // also comes from clicks on empty space below the rows.
                    if (PBSystemFunctions.Match(GetBandAtPointer(), new PBString("^header")).Value) {  // If
                        // The current row's listid is read before sorting, because Sort reorders
                        // the rows and the old row number would then point at a different
                        // transaction.
                        current = (PBLong)(PBAny)(this.GetRow());  // Assignment
                        s = (PBString)((PBExtObject)this.Object)[new PBString("listid"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {current}), PBBoolean.True];  // Assignment
                        // GetObjectAtPointer returns the object name followed by a tab and a row
                        // number, so ^site_t tests the start of that text. Each later branch
                        // follows the same pattern for its own heading.
                        if (PBSystemFunctions.Match(GetObjectAtPointer(), new PBString("^site_t")).Value) {  // If
                            // Redraw is switched off only after a heading has matched; the shared
                            // SetRedraw(true) after the branches turns it back on for every
                            // header-band click.
                            SetRedraw(new PBBoolean(false));  // Method Call with Args
                            // Example: if the Site heading starts with a border other than sort,
                            // the first click gives site D and marks it sort, the second click
                            // reads sort and gives site A and marks it nosort, and a third click
                            // is descending again.
                            cv = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("site_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];  // Assignment
                            if (cv == sort) {  // If
                                // Site is the main key; type, name, refnumber and date break ties,
                                // always ascending.
                                SetSort(new PBString("site A, type A, name A, refnumber A, date A"));  // Method Call with Args
                                ((PBExtObject)((PBExtObject)this.Object)[new PBString("site_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            } else {  // Else
                                SetSort(new PBString("site D, type A, name A, refnumber A, date A"));  // Method Call with Args
                                ((PBExtObject)((PBExtObject)this.Object)[new PBString("site_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)sort;  // Assignment
                            }
                            // Sort applies the expression set just above. The other five headings
                            // are then reset to nosort, so their next click sorts descending.
                            Sort();  // Method Call
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("refnumber_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("date_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("amount_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            already_sorted = (PBBoolean)(PBAny)(new PBBoolean(true));  // Assignment
                        } else if (PBSystemFunctions.Match(GetObjectAtPointer(), new PBString("^type_t")).Value) {  // ElseIf
                            SetRedraw(new PBBoolean(false));  // Method Call with Args
                            cv = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];  // Assignment
                            // Same toggle for Type: the border equal to sort means ascending now,
                            // and anything else means descending.
                            if (cv == sort) {  // If
                                SetSort(new PBString("type A, site A, name A, refnumber A, date A"));  // Method Call with Args
                                ((PBExtObject)((PBExtObject)this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            } else {  // Else
                                // Ties on type fall back to site, name, refnumber and date, all
                                // ascending; after Sort the five other headings are reset so only
                                // Type keeps a direction.
                                SetSort(new PBString("type D, site A, name A, refnumber A, date A"));  // Method Call with Args
                                ((PBExtObject)((PBExtObject)this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)sort;  // Assignment
                            }
                            Sort();  // Method Call
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("site_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("refnumber_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("date_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("amount_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            already_sorted = (PBBoolean)(PBAny)(new PBBoolean(true));  // Assignment
                        } else if (PBSystemFunctions.Match(GetObjectAtPointer(), new PBString("^name_t")).Value) {  // ElseIf
                            SetRedraw(new PBBoolean(false));  // Method Call with Args
                            cv = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];  // Assignment
                            // Same toggle for Name.
                            if (cv == sort) {  // If
                                SetSort(new PBString("name A, site A, type A,  refnumber A, date A"));  // Method Call with Args
                                ((PBExtObject)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            } else {  // Else
                                // Ties on name fall back to site, type, refnumber and date; the
                                // other five headings are reset after Sort.
                                SetSort(new PBString("name D, site A, type A, refnumber A, date A"));  // Method Call with Args
                                ((PBExtObject)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)sort;  // Assignment
                            }
                            Sort();  // Method Call
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("site_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("refnumber_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("date_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("amount_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            already_sorted = (PBBoolean)(PBAny)(new PBBoolean(true));  // Assignment
                        } else if (PBSystemFunctions.Match(GetObjectAtPointer(), new PBString("^refnumber_t")).Value) {  // ElseIf
                            SetRedraw(new PBBoolean(false));  // Method Call with Args
                            cv = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("refnumber_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];  // Assignment
                            // Same toggle for the reference-number heading.
                            if (cv == sort) {  // If
                                SetSort(new PBString("refnumber A, site A, type A,  name A, date A"));  // Method Call with Args
                                ((PBExtObject)((PBExtObject)this.Object)[new PBString("refnumber_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            } else {  // Else
                                // Ties on refnumber fall back to site, type, name and date; the
                                // other five headings are reset after Sort.
                                SetSort(new PBString("refnumber D,  site A, type A, name A, date A"));  // Method Call with Args
                                ((PBExtObject)((PBExtObject)this.Object)[new PBString("refnumber_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)sort;  // Assignment
                            }
                            Sort();  // Method Call
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("date_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("site_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("amount_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            already_sorted = (PBBoolean)(PBAny)(new PBBoolean(true));  // Assignment
                        } else if (PBSystemFunctions.Match(GetObjectAtPointer(), new PBString("^date_t")).Value) {  // ElseIf
                            SetRedraw(new PBBoolean(false));  // Method Call with Args
                            cv = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("date_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];  // Assignment
                            // Same toggle for Date.
                            if (cv == sort) {  // If
                                SetSort(new PBString("date A, site A, type A,  name A, refnumber A"));  // Method Call with Args
                                ((PBExtObject)((PBExtObject)this.Object)[new PBString("date_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            } else {  // Else
                                // Ties on date fall back to site, type, name and refnumber; the
                                // other five headings are reset after Sort.
                                SetSort(new PBString("date D, site A, type A,  name A, refnumber A"));  // Method Call with Args
                                ((PBExtObject)((PBExtObject)this.Object)[new PBString("date_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)sort;  // Assignment
                            }
                            Sort();  // Method Call
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("site_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("refnumber_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("amount_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            already_sorted = (PBBoolean)(PBAny)(new PBBoolean(true));  // Assignment
                        } else if (PBSystemFunctions.Match(GetObjectAtPointer(), new PBString("^amount_t")).Value) {  // ElseIf
                            SetRedraw(new PBBoolean(false));  // Method Call with Args
                            cv = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("amount_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];  // Assignment
                            // Same toggle for Amount.
                            if (cv == sort) {  // If
                                SetSort(new PBString("amount A, date A, site A, name A, type A"));  // Method Call with Args
                                ((PBExtObject)((PBExtObject)this.Object)[new PBString("amount_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            } else {  // Else
                                // Ties on amount fall back to date, site, name and type; refnumber
                                // is not part of this key. The other five headings are reset after
                                // Sort.
                                SetSort(new PBString("amount D, date A, site A, name A, type A"));  // Method Call with Args
                                ((PBExtObject)((PBExtObject)this.Object)[new PBString("amount_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)sort;  // Assignment
                            }
                            Sort();  // Method Call
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("date_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("refnumber_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            ((PBExtObject)((PBExtObject)this.Object)[new PBString("site_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)nosort;  // Assignment
                            already_sorted = (PBBoolean)(PBAny)(new PBBoolean(true));  // Assignment
                        }
                        // When no heading matched, nothing was sorted, and the grid is left with
                        // no row selected by the clear-selection step above.
                        if (already_sorted.Value) {  // If
                            // Find searches every row for the saved listid and returns the first
                            // match in the new order; 0 means it was not found, and then nothing
                            // is re-selected.
                            rc = (PBLong)(PBAny)(Find(new PBString("listid=\'") + s + new PBString("\'"), new PBInt(1), this.RowCount()));  // Assignment
                            if (rc.Value > 0) {  // If
                                // The found row is highlighted alone, scrolled into view and made
                                // current, so View and any other code that reads GetRow still
                                // points at the same transaction.
                                SelectRow(new PBInt(0), new PBBoolean(false));  // Method Call with Args
                                SelectRow(rc, new PBBoolean(true));  // Method Call with Args
                                ScrollToRow(rc);  // Method Call with Args
                                SetRow(rc);  // Method Call with Args
                            }
                        }
                        // Redraw comes back on for every header-band click, whether or not a
                        // heading matched.
                        SetRedraw(new PBBoolean(true));  // Method Call with Args
                    }
                } else {  // Else
                    // A click on a data row, or any click when at most one row exists, lands here.
                    // rowfocuschanged is called directly with a data row, so it runs on every
                    // data-row click, including repeated clicks on the same row.
                    if (row > new PBInt(0) & RowCount() > new PBInt(0)) {  // If
                        rowfocuschanged(row);  // Method Call
                    }
                }

                // Every path returns 0, so the DataWindow's own click processing continues.
                return new PBLong(0);
            }
            
            private void _init() {
                X = new PBInt(50);  // Assignment
                Y = new PBInt(520);  // Assignment
                Width = new PBInt(3127);  // Assignment
                Height = new PBInt(1336);  // Assignment
                TabOrder = new PBInt(10);  // Assignment
                Title = new PBString("none");  // Assignment
                DataObject = new PBString("d_search_by_itemnumber");  // Assignment
                // VScrollBar lets the 1336-high grid scroll; the grid spans X 50 to 3177 inside
                // the 3227-wide window.
                VScrollBar = new PBBoolean(true);  // Assignment
                BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);  // Assignment
                ClickedEvent += new PBM_EventHandler_dwn_iildw(clicked);
                OnInitialUpdate();
            }
            public c__dw_txns() {
                _init();
            }
        }
    }
}
