/*
 * Handles a change of transaction type in the drop-down. It rebuilds the window's txnfilter from
 * the chosen label and combines it with the saved serial searchfilter into a single filter on
 * dw_txns. txnfilter is kept on the window because load_transactions reapplies it after each
 * retrieval and Find joins it to a new serial filter in the same way. Redraw is off around the
 * Filter calls, so the grid repaints once at the end.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.IO;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.DB.Dynamic;
using Sybase.PowerBuilder.DEM;
using Sybase.PowerBuilder.DEM.Win;
using Sybase.PowerBuilder.UO;

namespace imdesktop_call {
    public partial class c__w_search_by_itemnumber {
        
        [PBFieldInfoCollection(new object[] { "X", 2501, typeof(PBInt), "Y", 76, typeof(PBInt), "Width", 677, typeof(PBInt), "Height", 528, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "VScrollBar", true, typeof(PBBoolean) })]
        public class c__ddlb_txn_type : PBDropDownListBox {
            
            [PBEvent("selectionchanged")]
            [PBEventToken(PBEventTokens.selchanged)]
            public override PBLong selectionchanged(PBInt index) {
                // PowerBuilder: Local Variables
                PBString selected_item = PBString.DefaultValue;  // Declare selected_item as PBString

                // text(index) returns the label of the entry just selected, one of the six entries
                // set in _init.
                selected_item = (PBString)(PBAny)(((c__w_search_by_itemnumber)Parent).ddlb_txn_type.text(index));  // Assignment
                ((c__w_search_by_itemnumber)Parent).dw_txns.SetRedraw(new PBBoolean(false));  // Method Call with Args
                ((c__w_search_by_itemnumber)Parent).dw_txns.SetFilter(new PBString(""));  // Method Call with Args
                ((c__w_search_by_itemnumber)Parent).dw_txns.Filter();  // Method Call
                // All clears the type filter; any other label becomes an equality test on the type
                // column, so Credit Memo gives type = 'Credit Memo'.
                if (selected_item == new PBString("All")) {  // If
                    ((c__w_search_by_itemnumber)Parent).txnfilter = (PBString)(PBAny)(new PBString(""));  // Assignment
                } else {  // Else
                    ((c__w_search_by_itemnumber)Parent).txnfilter = (PBString)(PBAny)(new PBString("type = \'") + selected_item + new PBString("\'"));  // Assignment
                }
                // There are three cases. With both filters present the result is searchfilter and
                // (txnfilter). With no serial filter, txnfilter is used alone; it may be empty,
                // and then every row shows. Otherwise the serial filter applies alone.
                if (!((bool)c__gf_empty.gf_empty(((c__w_search_by_itemnumber)Parent).searchfilter).Value) & !((bool)c__gf_empty.gf_empty(((c__w_search_by_itemnumber)Parent).txnfilter).Value)) {  // If
                    selected_item = (PBString)(PBAny)(((c__w_search_by_itemnumber)Parent).searchfilter + new PBString("and (") + ((c__w_search_by_itemnumber)Parent).txnfilter + new PBString(")"));  // Assignment
                } else if ((bool)c__gf_empty.gf_empty(((c__w_search_by_itemnumber)Parent).searchfilter).Value) {  // ElseIf
                    selected_item = (PBString)(PBAny)(((c__w_search_by_itemnumber)Parent).txnfilter);  // Assignment
                } else {  // Else
                    selected_item = (PBString)(PBAny)(((c__w_search_by_itemnumber)Parent).searchfilter);  // Assignment
                }
                ((c__w_search_by_itemnumber)Parent).dw_txns.SetFilter(selected_item);  // Method Call with Args
                ((c__w_search_by_itemnumber)Parent).dw_txns.Filter();  // Method Call
                ((c__w_search_by_itemnumber)Parent).dw_txns.SetRedraw(new PBBoolean(true));  // Method Call with Args
                // The no-transactions message appears only when From holds text, meaning a search
                // was made, and the new filter left no row visible; with From empty an empty grid
                // stays silent.
                if (((c__w_search_by_itemnumber)Parent).sle_from.Text != new PBString("") & ((c__w_search_by_itemnumber)Parent).dw_txns.RowCount() < new PBInt(1)) {  // If
                    ((c__w_search_by_itemnumber)Parent).show_no_txns_messages();  // Method Call
                }

                return new PBLong(0);
            }
            
            private void _init() {
                X = new PBInt(2501);  // Assignment
                Y = new PBInt(76);  // Assignment
                Width = new PBInt(677);  // Assignment
                Height = new PBInt(528);  // Assignment
                TabOrder = new PBInt(20);  // Assignment
                TextSize = new PBInt(-10);  // Assignment
                Weight = new PBInt(400);  // Assignment
                FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);  // Assignment
                FontPitch = new PBFontPitchValue(PBFontPitch.Variable);  // Assignment
                FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);  // Assignment
                FaceName = new PBString("Tahoma");  // Assignment
                TextColor = new PBLong(33554432);  // Assignment
                VScrollBar = new PBBoolean(true);  // Assignment
                // The entries are bounded 1 to 6 with All as entry 1, which open selects so the
                // window starts with no type filter.
                Item.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] {1, 6}), new PBString[] {new PBString("All"), new PBString("Sales Order"), new PBString("Invoice"), new PBString("Credit Memo"), new PBString("Sales Receipt"), new PBString("Item Receipt")}));  // Method Call with Args
                BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);  // Assignment
                SelectionChangedEvent += new PBM_EventHandler_i(selectionchanged);
                OnInitialUpdate();
            }
            public c__ddlb_txn_type() {
                _init();
            }
        }
    }
}
