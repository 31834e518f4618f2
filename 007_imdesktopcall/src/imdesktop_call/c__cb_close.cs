/*
 * Defines the Close button of the search window: a Tahoma-labelled command button whose clicked
 * handler closes the window that hosts it and returns 0.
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
        /// The field-info list repeats the values _init assigns, so any change to position, size,
        /// tab order or caption has to be made in both places for them to agree.
        /// </summary>
        [PBFieldInfoCollection(new object[] { "X", 2107, typeof(PBInt), "Y", 1920, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Close", typeof(PBString) })]
        public class c__cb_close : PBCommandButton {
            
            [PBEvent("clicked")]
            [PBEventToken(PBEventTokens.clicked)]
            public override PBLong clicked() {
                // Parent is the hosting search window, so the whole window closes, not just the
                // button.
                Sybase.PowerBuilder.Win.PBSystemFunctions.Close(Parent as PBWindow);  // Method Call with Args

                return new PBLong(0);
            }
            
            private void _init() {
                X = new PBInt(2107);  // Assignment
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
                Text = new PBString("Close");  // Assignment
                // Subscribing clicked to ClickedEvent connects a press to the handler, and
                // OnInitialUpdate comes after every property has been set.
                ClickedEvent += new PBM_EventHandler(clicked);
                OnInitialUpdate();
            }
            public c__cb_close() {
                _init();
            }
        }
    }
}
