/*
 * Opens the report for the transaction on dw_txns' current row when View is pressed, passing that
 * row's listid and type to gf_view_transaction_report. The button reads the grid and changes
 * nothing on the window.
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
        
        /// <summary>
        /// X 850 and Y 1920 put View on the same bottom row as Close, which sits at X 2107; both
        /// buttons are 402 by 112.
        /// </summary>
        [PBFieldInfoCollection(new object[] { "X", 850, typeof(PBInt), "Y", 1920, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "View", typeof(PBString) })]
        public class c__cb_view : PBCommandButton {
            
            [PBEvent("clicked")]
            [PBEventToken(PBEventTokens.clicked)]
            public override PBLong clicked() {
                // PowerBuilder: Local Variables
                PBInt ltxnrow = PBInt.DefaultValue;  // Declare ltxnrow as PBInt

                // GetRow is the current row, which can differ from the highlighted row. It is 0
                // when no rows exist, and no report is then opened.
                ltxnrow = (PBInt)(PBAny)(((c__w_search_by_itemnumber)Parent).dw_txns.GetRow());  // Assignment
                if (ltxnrow.Value < 1) {
                    return new PBLong(0);
                }
                // The listid and type columns are read from the current row that passed the guard.
                // After a header sort, the grid's clicked handler calls SetRow on the row that was
                // current before, so View still opens the same transaction.
                c__gf_view_transaction_report.gf_view_transaction_report(((c__w_search_by_itemnumber)Parent).dw_txns.GetItemString(ltxnrow.Value, new PBString("listid")), ((c__w_search_by_itemnumber)Parent).dw_txns.GetItemString(ltxnrow.Value, new PBString("type")));  // Function Call

                return new PBLong(0);
            }
            
            private void _init() {
                X = new PBInt(850);  // Assignment
                Y = new PBInt(1920);  // Assignment
                Width = new PBInt(402);  // Assignment
                Height = new PBInt(112);  // Assignment
                TabOrder = new PBInt(10);  // Assignment
                TextSize = new PBInt(-10);  // Assignment
                Weight = new PBInt(400);  // Assignment
                FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);  // Assignment
                FontPitch = new PBFontPitchValue(PBFontPitch.Variable);  // Assignment
                FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);  // Assignment
                FaceName = new PBString("Tahoma");  // Assignment
                Text = new PBString("View");  // Assignment
                // Without this subscription, pressing View would not reach the clicked handler.
                ClickedEvent += new PBM_EventHandler(clicked);
                OnInitialUpdate();
            }
            public c__cb_view() {
                _init();
            }
        }
    }
}
