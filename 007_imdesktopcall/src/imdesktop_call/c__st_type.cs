/*
 * Defines the Transaction type caption for the type drop-down; it has no events.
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
        /// X 2025 plus width 448 ends at 2473, just before ddlb_txn_type at X 2501, on the same top
        /// row as the Item caption at Y 84.
        /// </summary>
        [PBFieldInfoCollection(new object[] { "X", 2025, typeof(PBInt), "Y", 84, typeof(PBInt), "Width", 448, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Transaction type", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
        public class c__st_type : PBStaticText {
            
            private void _init() {
                X = new PBInt(2025);  // Assignment
                Y = new PBInt(84);  // Assignment
                Width = new PBInt(448);  // Assignment
                Height = new PBInt(64);  // Assignment
                TextSize = new PBInt(-10);  // Assignment
                Weight = new PBInt(400);  // Assignment
                FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);  // Assignment
                FontPitch = new PBFontPitchValue(PBFontPitch.Variable);  // Assignment
                FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);  // Assignment
                FaceName = new PBString("Tahoma");  // Assignment
                TextColor = new PBLong(33554432);  // Assignment
                // BackColor is the same value the window uses, so the label matches the window
                // background.
                BackColor = new PBLong(67108864);  // Assignment
                Text = new PBString("Transaction type");  // Assignment
                // With FocusRectangle false, no focus outline is drawn around the caption.
                FocusRectangle = new PBBoolean(false);  // Assignment
                OnInitialUpdate();
            }
            public c__st_type() {
                _init();
            }
        }
    }
}
