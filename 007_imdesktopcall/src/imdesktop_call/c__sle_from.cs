/*
 * Implements the From box for the serial or lot number; its only behaviour is enabling the To box
 * while it holds text. Find reads its text as the single search value or as the lower end of a
 * range, and the window's clicked handler copies it into an empty To box.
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
        /// It runs from X 233 to 1115 on row Y 364, to the right of the From label and to the left
        /// of the To label at 1262.
        /// </summary>
        [PBFieldInfoCollection(new object[] { "X", 233, typeof(PBInt), "Y", 364, typeof(PBInt), "Width", 882, typeof(PBInt), "Height", 84, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong) })]
        public class c__sle_from : PBSingleLineEdit {
            
            [PBEvent("modified")]
            [PBEventToken(PBEventTokens.modified)]
            public override PBLong modified() {
                ((c__w_search_by_itemnumber)Parent).sle_to.Enabled = this.Text != new PBString("");  // Assignment

                return new PBLong(0);
            }
            
            private void _init() {
                X = new PBInt(233);  // Assignment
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
                BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);  // Assignment
                ModifiedEvent += new PBM_EventHandler(modified);
                OnInitialUpdate();
            }
            public c__sle_from() {
                _init();
            }
        }
    }
}
