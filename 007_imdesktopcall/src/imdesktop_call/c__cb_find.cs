/*
 * Runs the search when Find is pressed. It checks the chosen item, turns the From/To serial or lot
 * text into a retrieval template, reloads dw_txns through the window's load_transactions, and then
 * lays the serial-number filter over the transaction-type filter. The button keeps no state of its
 * own: it writes itemnumbertemplate, the range fields betweenfrom, betweento, startnum and lennum,
 * and searchfilter on the window, and load_transactions and the type drop-down read them later.
 * check_item has to run first, because it moves the item list's current row to the typed item, and
 * load_transactions takes its list id from that row.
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
    using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

    public partial class c__w_search_by_itemnumber {
        
        [PBFieldInfoCollection(new object[] { "X", 2432, typeof(PBInt), "Y", 356, typeof(PBInt), "Width", 302, typeof(PBInt), "Height", 104, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Find", typeof(PBString) })]
        public class c__cb_find : PBCommandButton {
            
            [PBEvent("clicked")]
            [PBEventToken(PBEventTokens.clicked)]
            public override PBLong clicked() {
                // PowerBuilder: Local Variables
                PBInt rc = PBInt.DefaultValue;  // Declare rc as PBInt
                PBString selected_item = PBString.DefaultValue;  // Declare selected_item as PBString

                // check_item shows its own warning when it fails, so the handler stops here
                // without a second message.
                if (!((bool)((c__w_search_by_itemnumber)Parent).check_item().Value))  {  // If
                    return new PBLong(0);
                }
                if (c__gf_empty.gf_empty(((c__w_search_by_itemnumber)Parent).sle_from.Text).Value) {  // If
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Information"), new PBString("Please enter the Serial/Lot number first"));  // System Function
                } else {  // Else
                    // An empty To value, or one equal to From, means a single value, so the From
                    // text is used as it is. Otherwise generate_search_template builds a bracket
                    // template: From AB100 and To AC199 give [A-A][B-C] with a numeric range of
                    // 100 to 199 starting at position 3.
                    if ((bool)c__gf_empty.gf_empty(((c__w_search_by_itemnumber)Parent).sle_to.Text).Value | ((c__w_search_by_itemnumber)Parent).sle_to.Text == ((c__w_search_by_itemnumber)Parent).sle_from.Text) {  // If
                        ((c__w_search_by_itemnumber)Parent).itemnumbertemplate = (PBString)(PBAny)(((c__w_search_by_itemnumber)Parent).sle_from.Text);  // Assignment
                    } else {  // Else
                        ((c__w_search_by_itemnumber)Parent).itemnumbertemplate = (PBString)(PBAny)(((c__w_search_by_itemnumber)Parent).generate_search_template());  // Assignment
                    }
                    ((c__w_search_by_itemnumber)Parent).isserialnumbersenabled = c__gf_hf_serial_lot_number_setting.gf_hf_serial_lot_number_setting() == new PBInt(1) | c__gf_qb_serial_lot_number_setting.gf_qb_serial_lot_number_setting() == new PBInt(1);  // Assignment
                    // When either serial/lot setting function returns 1, the template becomes a
                    // contains-pattern (AB12 turns into %AB12%) and the four range fields are set
                    // to 0, which discards any range generate_search_template just set.
                    if ((bool)((c__w_search_by_itemnumber)Parent).isserialnumbersenabled.Value) {  // If
                        ((c__w_search_by_itemnumber)Parent).itemnumbertemplate = (PBString)(PBAny)(new PBString("%") + ((c__w_search_by_itemnumber)Parent).itemnumbertemplate + new PBString("%"));  // Assignment
                        ((c__w_search_by_itemnumber)Parent).betweenfrom = (PBLong)(PBAny)(new PBInt(0));  // Assignment
                        ((c__w_search_by_itemnumber)Parent).betweento = (PBLong)(PBAny)(new PBInt(0));  // Assignment
                        ((c__w_search_by_itemnumber)Parent).startnum = new PBInt(0);  // Assignment
                        ((c__w_search_by_itemnumber)Parent).lennum = new PBInt(0);  // Assignment
                    }
                    ((c__w_search_by_itemnumber)Parent).itemnumbertemplate = (PBString)(PBAny)(PBSystemFunctions.Upper(((c__w_search_by_itemnumber)Parent).itemnumbertemplate));  // Assignment
                    ((c__w_search_by_itemnumber)Parent).dw_txns.SetRedraw(new PBBoolean(false));  // Method Call with Args
                    // rc is the Retrieve result, taken before the serial filter below is applied,
                    // so it counts the rows fetched rather than the rows left visible; a failed
                    // retrieval gives -1.
                    rc = (PBInt)(PBAny)(((c__w_search_by_itemnumber)Parent).load_transactions());  // Assignment
                    if ((bool)((c__w_search_by_itemnumber)Parent).isserialnumbersenabled.Value) {  // If
                        selected_item = (PBString)(PBAny)(((c__w_search_by_itemnumber)Parent).get_filter_for_serial_numbers());  // Assignment
                        // An empty result leaves only the type filter that load_transactions
                        // reapplied, and searchfilter keeps its earlier value; only a non-empty
                        // result replaces it.
                        if (!((bool)c__gf_empty.gf_empty(selected_item).Value)) {  // If
                            ((c__w_search_by_itemnumber)Parent).searchfilter = (PBString)(PBAny)(selected_item);  // Assignment
                            if (!((bool)c__gf_empty.gf_empty(((c__w_search_by_itemnumber)Parent).txnfilter).Value)) {  // If
                                // The serial filter ends in a closing parenthesis and a space, so
                                // the join reads like ( (ITEMNUMBER LIKE 'AB12') ... ) and (type =
                                // 'Invoice').
                                selected_item = (PBString)(PBAny)(((c__w_search_by_itemnumber)Parent).searchfilter + new PBString("and (") + ((c__w_search_by_itemnumber)Parent).txnfilter + new PBString(")"));  // Assignment
                            } else {  // Else
                                selected_item = (PBString)(PBAny)(((c__w_search_by_itemnumber)Parent).searchfilter);  // Assignment
                            }
                            ((c__w_search_by_itemnumber)Parent).dw_txns.SetFilter(selected_item);  // Method Call with Args
                            ((c__w_search_by_itemnumber)Parent).dw_txns.Filter();  // Method Call
                        }
                    }
                    ((c__w_search_by_itemnumber)Parent).dw_txns.SetRedraw(new PBBoolean(true));  // Method Call with Args
                    // Redraw is turned back on before the message so the grid is painted behind
                    // it; rc below 1 covers both an empty retrieval and a failed one.
                    if (rc.Value < 1) {  // If
                        ((c__w_search_by_itemnumber)Parent).show_no_txns_messages();  // Method Call
                    }
                }

                return new PBLong(0);
            }
            
            private void _init() {
                X = new PBInt(2432);  // Assignment
                Y = new PBInt(356);  // Assignment
                Width = new PBInt(302);  // Assignment
                Height = new PBInt(104);  // Assignment
                TabOrder = new PBInt(20);  // Assignment
                TextSize = new PBInt(-10);  // Assignment
                Weight = new PBInt(400);  // Assignment
                FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);  // Assignment
                FontPitch = new PBFontPitchValue(PBFontPitch.Variable);  // Assignment
                FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);  // Assignment
                FaceName = new PBString("Tahoma");  // Assignment
                Text = new PBString("Find");  // Assignment
                ClickedEvent += new PBM_EventHandler(clicked);
                OnInitialUpdate();
            }
            public c__cb_find() {
                _init();
            }
        }
    }
}
