/*
 * Defines the To box for the upper end of a serial or lot range. It has no handlers and starts
 * disabled, so it becomes usable only when sle_from's modified event or a click on the window
 * background enables it.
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
        /// X 1376 with width 882 puts it to the right of the To label, ending at 2258 on the same
        /// row as From.
        /// </summary>
        [PBFieldInfoCollection(new object[] { "X", 1376, typeof(PBInt), "Y", 364, typeof(PBInt), "Width", 882, typeof(PBInt), "Height", 84, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Enabled", false, typeof(PBBoolean) })]
        public class c__sle_to : PBSingleLineEdit {
            
            private void _init() {
                X = new PBInt(1376);  // Assignment
                Y = new PBInt(364);  // Assignment
                Width = new PBInt(882);  // Assignment
                Height = new PBInt(84);  // Assignment
                TabOrder = new PBInt(30);  // Assignment
                TextSize = new PBInt(-10);  // Assignment
                Weight = new PBInt(400);  // Assignment
                FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);  // Assignment
                FontPitch = new PBFontPitchValue(PBFontPitch.Variable);  // Assignment
                FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);  // Assignment
                FaceName = new PBString("Tahoma");  // Assignment
                TextColor = new PBLong(33554432);  // Assignment
                // It starts disabled until From has text. Find treats an empty To value, or one
                // equal to From, as a single-value search.
                Enabled = new PBBoolean(false);  // Assignment
                BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);  // Assignment
                OnInitialUpdate();
            }
            public c__sle_to() {
                _init();
            }
        }
    }
}
