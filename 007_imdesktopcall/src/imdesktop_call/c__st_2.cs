/*
 * Defines the From label shown before the first serial/lot box; it has no events and only sets
 * layout and font.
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
        /// X 50 with width 233 ends exactly where sle_from starts at X 233, and both share Y 364
        /// and height 84, so the caption lines up with the box.
        /// </summary>
        [PBFieldInfoCollection(new object[] { "X", 50, typeof(PBInt), "Y", 364, typeof(PBInt), "Width", 233, typeof(PBInt), "Height", 84, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "From", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
        public class c__st_2 : PBStaticText {
            
            private void _init() {
                X = new PBInt(50);  // Assignment
                Y = new PBInt(364);  // Assignment
                Width = new PBInt(233);  // Assignment
                Height = new PBInt(84);  // Assignment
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
                Text = new PBString("From");  // Assignment
                // With FocusRectangle false, no focus outline is drawn around the caption.
                FocusRectangle = new PBBoolean(false);  // Assignment
                OnInitialUpdate();
            }
            public c__st_2() {
                _init();
            }
        }
    }
}
