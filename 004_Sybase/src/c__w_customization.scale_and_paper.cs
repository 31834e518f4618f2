/*
 * Declares the controls of the customization window for print scale, paper size, orientation, a
 * handheld-print setting, saving control information and print preview. Each nested class fixes
 * its layout and font in _init and routes user actions back to the enclosing c__w_customization.
 * Most handlers do no work themselves. They cast Parent to the window and post a uf_ method named
 * by string through PBSession.CurrentSession, so the window method is queued rather than run
 * inside the event. The save button is the exception and calls its window method directly. Every
 * control except the print preview button is declared with Visible false.
 */
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;


public partial class c__w_customization : PBWindow {

    [PBFieldInfoCollection(
      "Visible", false, typeof(PBBoolean),
      "X", 2002, typeof(PBInt),
      "Y", 220, typeof(PBInt),
      "Width", 210, typeof(PBInt),
      "Height", 88, typeof(PBInt),
      "TabOrder", 40, typeof(PBInt),
      "TextSize", -10, typeof(PBInt),
      "Weight", 400, typeof(PBInt),
      "FaceName", "Tahoma", typeof(PBString),
      "TextColor", 33554432, typeof(PBLong),
      "Mask", "####", typeof(PBString),
      "Increment", 10, typeof(PBInt),
      "MinMax", "10~1000", typeof(PBString))]
    public partial class c__em_scale : PBEditMask {

        /// <summary>
        /// The edit mask is declared with a four-digit mask, MinMax 10~1000 and Increment 10. This
        /// handler only posts uf_set_scale and returns 0, so the window method applies the new
        /// scale, not this event.
        /// </summary>
        [PBEvent("modified"), PBEventToken(PBEventTokens.Modified)]
        public override PBLong modified() {
            PBLong value = PBLong.DefaultValue;
            // The cast requires the control to sit on a c__w_customization, or it throws
            // InvalidCastException. The method is named by a string the compiler cannot check, so
            // renaming uf_set_scale on the window must be repeated here.
            PBSession.CurrentSession.PostMethod((c__w_customization)Parent, "uf_set_scale");
            return new PBLong(0);
        }

        public c__em_scale() {
            _init();
        }
    }

    /// <summary>
    /// The name, value and type triples here repeat what _init assigns below, such as X 1838 and
    /// Text Scale, so the two agree only if both are edited together.
    /// </summary>
    [PBFieldInfoCollection(
      "Visible", false, typeof(PBBoolean),
      "X", 1838, typeof(PBInt),
      "Y", 228, typeof(PBInt),
      "Width", 215, typeof(PBInt),
      "Height", 64, typeof(PBInt),
      "TextSize", -10, typeof(PBInt),
      "Weight", 400, typeof(PBInt),
      "FaceName", "Tahoma", typeof(PBString),
      "TextColor", 33554432, typeof(PBLong),
      "BackColor", 67108864, typeof(PBLong),
      "Text", "Scale", typeof(PBString),
      "FocusRectangle", false, typeof(PBBoolean))]
    public class c__st_scale : PBStaticText {

        /// <summary>
        /// Assigns the same values as the attribute, so the Scale label starts hidden at X 1838, Y
        /// 228. OnInitialUpdate comes last, so it runs after every property has its final value.
        /// </summary>
        private void _init() {
            Visible = new PBBoolean(false);
            X = new PBInt(1838);
            Y = new PBInt(228);
            Width = new PBInt(215);
            Height = new PBInt(64);
            TextSize = new PBInt(-10);
            Weight = new PBInt(400);
            // Char set, pitch and family are set only in _init and are not listed in the
            // attribute. The other controls in this window repeat the same three lines.
            FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            FaceName = new PBString(@"Tahoma");
            TextColor = new PBLong(33554432);
            BackColor = new PBLong(67108864);
            Text = new PBString(@"Scale");
            FocusRectangle = new PBBoolean(false);
            OnInitialUpdate();
        }

        public c__st_scale() {
            _init();
        }
    }

    /// <summary>
    /// A hidden button with TabOrder 50. Unlike the other action controls, its click reaches the
    /// window synchronously.
    /// </summary>
    [PBFieldInfoCollection(
      "Visible", false, typeof(PBBoolean),
      "X", 1234, typeof(PBInt),
      "Y", 1628, typeof(PBInt),
      "Width", 736, typeof(PBInt),
      "Height", 112, typeof(PBInt),
      "TabOrder", 50, typeof(PBInt),
      "TextSize", -10, typeof(PBInt),
      "Weight", 400, typeof(PBInt),
      "FaceName", "Tahoma", typeof(PBString),
      "Text", "Save Control Information", typeof(PBString))]
    public class c__cb_save_control : PBCommandButton {

        /// <summary>
        /// Calls uf_save_control_information directly instead of posting it. The save therefore
        /// finishes before clicked returns 0, and an exception thrown by it surfaces inside this
        /// click event.
        /// </summary>
        [PBEventToken(PBEventTokens.Clicked), PBEvent("clicked")]
        public override PBLong clicked() {
            PBLong value = PBLong.DefaultValue;
            ((c__w_customization)Parent).uf_save_control_information();
            return new PBLong(0);
        }

        private void _init() {
            Visible = new PBBoolean(false);
            X = new PBInt(1234);
            Y = new PBInt(1628);
            Width = new PBInt(736);
            Height = new PBInt(112);
            TabOrder = new PBInt(50);
            TextSize = new PBInt(-10);
            Weight = new PBInt(400);
            FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            FaceName = new PBString(@"Tahoma");
            Text = new PBString(@"Save Control Information");
            // Attaching the override to ClickedEvent is what connects a click on the button to
            // clicked().
            ClickedEvent += new PBM_EventHandler(clicked);
            OnInitialUpdate();
        }

        public c__cb_save_control() {
            _init();
        }
    }

    /// <summary>
    /// A hidden checkbox wide enough, at 1106, for its long caption. Its clicked handler follows
    /// the posting pattern, not a direct call.
    /// </summary>
    [PBFieldInfoCollection(
      "Visible", false, typeof(PBBoolean),
      "X", 1815, typeof(PBInt),
      "Y", 1436, typeof(PBInt),
      "Width", 1106, typeof(PBInt),
      "Height", 80, typeof(PBInt),
      "TextSize", -10, typeof(PBInt),
      "Weight", 400, typeof(PBInt),
      "FaceName", "Tahoma", typeof(PBString),
      "TextColor", 33554432, typeof(PBLong),
      "BackColor", 67108864, typeof(PBLong),
      "Text", "use preview setting for handheld print", typeof(PBString))]
    public class c__cbx_usesetting : PBCheckBox {

        /// <summary>
        /// Posts uf_set_usesetting with no arguments. Nothing about the checked state is passed
        /// along, so the window method works only from the control itself.
        /// </summary>
        [PBEvent("clicked"), PBEventToken(PBEventTokens.Clicked)]
        public override PBLong clicked() {
            PBLong value = PBLong.DefaultValue;
            // As with the other posted calls, the cast fails with InvalidCastException if Parent
            // is not a c__w_customization.
            PBSession.CurrentSession.PostMethod((c__w_customization)Parent, "uf_set_usesetting");
            return new PBLong(0);
        }

        /// <summary>
        /// The setup order matches the other controls: layout, font, colours and text first, then
        /// the event subscription, then OnInitialUpdate.
        /// </summary>
        private void _init() {
            Visible = new PBBoolean(false);
            X = new PBInt(1815);
            Y = new PBInt(1436);
            Width = new PBInt(1106);
            Height = new PBInt(80);
            TextSize = new PBInt(-10);
            Weight = new PBInt(400);
            FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            FaceName = new PBString(@"Tahoma");
            TextColor = new PBLong(33554432);
            BackColor = new PBLong(67108864);
            Text = new PBString(@"use preview setting for handheld print");
            ClickedEvent += new PBM_EventHandler(clicked);
            OnInitialUpdate();
        }

        public c__cbx_usesetting() {
            _init();
        }
    }

    /// <summary>
    /// A drop-down that starts both hidden and disabled. Its Height of 336 is the space given to
    /// the dropped list, not the closed box.
    /// </summary>
    [PBFieldInfoCollection(
      "Visible", false, typeof(PBBoolean),
      "X", 3195, typeof(PBInt),
      "Y", 96, typeof(PBInt),
      "Width", 411, typeof(PBInt),
      "Height", 336, typeof(PBInt),
      "TabOrder", 40, typeof(PBInt),
      "TextSize", -10, typeof(PBInt),
      "Weight", 400, typeof(PBInt),
      "FaceName", "Tahoma", typeof(PBString),
      "TextColor", 33554432, typeof(PBLong),
      "Enabled", false, typeof(PBBoolean),
      "Sorted", false, typeof(PBBoolean))]
    public class c__ddlb_orientation : PBDropDownListBox {

        /// <summary>
        /// The index of the chosen item arrives as an argument but is not forwarded.
        /// uf_set_orientation is posted without arguments and returns 0 here.
        /// </summary>
        [PBEvent("selectionchanged"), PBEventToken(PBEventTokens.SelectionChanged)]
        public override PBLong selectionchanged(PBInt index) {
            PBLong value = PBLong.DefaultValue;
            PBSession.CurrentSession.PostMethod((c__w_customization)Parent, "uf_set_orientation");
            return new PBLong(0);
        }

        private void _init() {
            Visible = new PBBoolean(false);
            X = new PBInt(3195);
            Y = new PBInt(96);
            Width = new PBInt(411);
            Height = new PBInt(336);
            TabOrder = new PBInt(40);
            TextSize = new PBInt(-10);
            Weight = new PBInt(400);
            FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            FaceName = new PBString(@"Tahoma");
            TextColor = new PBLong(33554432);
            // While Enabled stays false the user cannot open the list, so no selectionchanged is
            // raised by the user.
            Enabled = new PBBoolean(false);
            Sorted = new PBBoolean(false);
            // Bounds 1 to 3 hold the three strings in order, so index 1 is Default, 2 Landscape
            // and 3 Portrait. With Sorted false, the displayed order and the indexes stay the same
            // as written here.
            Item.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds( new int[] { 1,3 }),
                  new PBString(@"Default"), new PBString(@"Landscape"), new PBString(@"Portrait")));
            BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
            // Subscribing selectionchanged after the items are assigned keeps the list-filling
            // step ahead of the handler hookup.
            SelectionChangedEvent += new PBM_EventHandler_i(selectionchanged);
            OnInitialUpdate();
        }

        public c__ddlb_orientation() {
            _init();
        }
    }

    /// <summary>
    /// A hidden caption placed just left of the orientation list, at X 2889 against the list's
    /// 3195.
    /// </summary>
    [PBFieldInfoCollection(
      "Visible", false, typeof(PBBoolean),
      "X", 2889, typeof(PBInt),
      "Y", 112, typeof(PBInt),
      "Width", 302, typeof(PBInt),
      "Height", 64, typeof(PBInt),
      "TextSize", -10, typeof(PBInt),
      "Weight", 400, typeof(PBInt),
      "FaceName", "Tahoma", typeof(PBString),
      "TextColor", 33554432, typeof(PBLong),
      "BackColor", 67108864, typeof(PBLong),
      "Text", "Orientation", typeof(PBString),
      "FocusRectangle", false, typeof(PBBoolean))]
    public class c__st_orientation : PBStaticText {

        private void _init() {
            Visible = new PBBoolean(false);
            X = new PBInt(2889);
            Y = new PBInt(112);
            Width = new PBInt(302);
            Height = new PBInt(64);
            TextSize = new PBInt(-10);
            Weight = new PBInt(400);
            FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            FaceName = new PBString(@"Tahoma");
            TextColor = new PBLong(33554432);
            BackColor = new PBLong(67108864);
            Text = new PBString(@"Orientation");
            FocusRectangle = new PBBoolean(false);
            OnInitialUpdate();
        }

        public c__st_orientation() {
            _init();
        }
    }

    /// <summary>
    /// A hidden list of paper sizes. VScrollBar is on because its 43 entries do not fit the
    /// 828-unit drop height.
    /// </summary>
    [PBFieldInfoCollection(
      "Visible", false, typeof(PBBoolean),
      "X", 2880, typeof(PBInt),
      "Y", 216, typeof(PBInt),
      "Width", 987, typeof(PBInt),
      "Height", 828, typeof(PBInt),
      "TabOrder", 40, typeof(PBInt),
      "TextSize", -10, typeof(PBInt),
      "Weight", 400, typeof(PBInt),
      "FaceName", "Tahoma", typeof(PBString),
      "TextColor", 33554432, typeof(PBLong),
      "Sorted", false, typeof(PBBoolean),
      "VScrollBar", true, typeof(PBBoolean))]
    public class c__ddlb_papersize : PBDropDownListBox {

        /// <summary>
        /// Like the orientation list, the selected index is dropped and only the window method name
        /// travels with the post.
        /// </summary>
        [PBEvent("selectionchanged"), PBEventToken(PBEventTokens.SelectionChanged)]
        public override PBLong selectionchanged(PBInt index) {
            PBLong value = PBLong.DefaultValue;
            // uf_set_papersize must exist on c__w_customization under exactly this name for the
            // posted call to find it.
            PBSession.CurrentSession.PostMethod((c__w_customization)Parent, "uf_set_papersize");
            return new PBLong(0);
        }

        private void _init() {
            Visible = new PBBoolean(false);
            X = new PBInt(2880);
            Y = new PBInt(216);
            Width = new PBInt(987);
            Height = new PBInt(828);
            TabOrder = new PBInt(40);
            TextSize = new PBInt(-10);
            Weight = new PBInt(400);
            FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            FaceName = new PBString(@"Tahoma");
            TextColor = new PBLong(33554432);
            Sorted = new PBBoolean(false);
            VScrollBar = new PBBoolean(true);
            // Bounds 1 to 43 hold exactly the 43 strings that follow, so item 1 is the printer
            // default, item 2 Letter and item 10 A4 210 x 297 mm. Because Sorted is false,
            // position equals index, and inserting or reordering an entry shifts the index of
            // every entry after it.
            Item.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds( new int[] { 1,43 }),
                  new PBString(@"Default paper size for the printer"), new PBString(@"Letter 8 1/2 x 11 in"), new PBString(@"LetterSmall 8 1/2 x 11 in"), new PBString(@"Tabloid 17 x 11 in"), new PBString(@"Ledger 17 x 11 in"), new PBString(@"Legal 8 1/2 x 14 in"), new PBString(@"Statement 5 1/2 x 8 1/2 in"), new PBString(@"Executive 7 1/4 x 10 1/2 in"), new PBString(@"A3 297 x 420 mm"), new PBString(@"A4 210 x 297 mm"), new PBString(@"A4 Small 210 x 297 mm"), new PBString(@"A5 148 x 210 mm"), new PBString(@"B4 250 x 354 mm"), new PBString(@"B5 182 x 257 mm"), new PBString(@"Folio 8 1/2 x 13 in"), new PBString(@"Quarto 215 x 275 mm"), new PBString(@"10x14 in"), new PBString(@"11x17 in"), new PBString(@"Note 8 1/2 x 11 in"), new PBString(@"Envelope #9 3 7/8 x 8 7/8"), new PBString(@"Envelope #10 4 1/8 x 9 1/2"), new PBString(@"Envelope #11 4 1/2 x 10 3/8"), new PBString(@"Envelope #12 4 x 11 1/276"), new PBString(@"Envelope #14 5 x 11 1/2"), new PBString(@"C size sheet"), new PBString(@"D size sheet"), new PBString(@"E size sheet"), new PBString(@"Envelope DL 110 x 220 mm"), new PBString(@"Envelope C5 162 x 229 mm"), new PBString(@"Envelope C3 324 x 458 mm"), new PBString(@"Envelope C4 229 x 324 mm"), new PBString(@"Envelope C6 114 x 162 mm"), new PBString(@"Envelope C65 114 x 229 mm"), new PBString(@"Envelope B4 250 x 353 mm"), new PBString(@"Envelope B5 176 x 250 mm"), new PBString(@"Envelope B6 176 x 125 mm"), new PBString(@"Envelope 110 x 230 mm"), new PBString(@"Envelope Monarch 3.875 x 7.5 in"), new PBString(@"6 3/4 Envelope 3 5/8 x 6 1/2 in"), new PBString(@"US Std Fanfold 14 7/8 x 11 in"), new PBString(@"German Std Fanfold 8 1/2 x 12 in"), new PBString(@"German Legal Fanfold 8 1/2 x 13 in"), new PBString(@"2 in")));
            BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
            SelectionChangedEvent += new PBM_EventHandler_i(selectionchanged);
            OnInitialUpdate();
        }

        public c__ddlb_papersize() {
            _init();
        }
    }

    /// <summary>
    /// A hidden caption for the paper size list, sitting at X 2574 with its right edge at 2867,
    /// just before the list's X of 2880.
    /// </summary>
    [PBFieldInfoCollection(
      "Visible", false, typeof(PBBoolean),
      "X", 2574, typeof(PBInt),
      "Y", 236, typeof(PBInt),
      "Width", 293, typeof(PBInt),
      "Height", 64, typeof(PBInt),
      "TextSize", -10, typeof(PBInt),
      "Weight", 400, typeof(PBInt),
      "FaceName", "Tahoma", typeof(PBString),
      "TextColor", 33554432, typeof(PBLong),
      "BackColor", 67108864, typeof(PBLong),
      "Text", "Paper Size", typeof(PBString),
      "FocusRectangle", false, typeof(PBBoolean))]
    public class c__st_papersize : PBStaticText {

        private void _init() {
            Visible = new PBBoolean(false);
            X = new PBInt(2574);
            Y = new PBInt(236);
            Width = new PBInt(293);
            Height = new PBInt(64);
            TextSize = new PBInt(-10);
            Weight = new PBInt(400);
            FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            FaceName = new PBString(@"Tahoma");
            TextColor = new PBLong(33554432);
            BackColor = new PBLong(67108864);
            Text = new PBString(@"Paper Size");
            FocusRectangle = new PBBoolean(false);
            OnInitialUpdate();
        }

        public c__st_papersize() {
            _init();
        }
    }

    /// <summary>
    /// The only control here with no Visible entry in its attribute or _init. It keeps the
    /// control's default visibility while all the others start hidden.
    /// </summary>
    [PBFieldInfoCollection(
      "X", 3003, typeof(PBInt),
      "Y", 1416, typeof(PBInt),
      "Width", 421, typeof(PBInt),
      "Height", 112, typeof(PBInt),
      "TabOrder", 60, typeof(PBInt),
      "TextSize", -10, typeof(PBInt),
      "Weight", 400, typeof(PBInt),
      "FaceName", "Tahoma", typeof(PBString),
      "Text", "Print Preview", typeof(PBString))]
    public class c__cb_printpreview : PBCommandButton {

        /// <summary>
        /// Posts uf_print instead of calling it, so the click event returns 0 before the window's
        /// print work runs.
        /// </summary>
        [PBEvent("clicked"), PBEventToken(PBEventTokens.Clicked)]
        public override PBLong clicked() {
            PBLong value = PBLong.DefaultValue;
            PBSession.CurrentSession.PostMethod((c__w_customization)Parent, "uf_print");
            return new PBLong(0);
        }

        private void _init() {
            // Leaving Visible unset here is what separates this button from the hidden controls
            // above. Adding a Visible line would change how the window first appears.
            X = new PBInt(3003);
            Y = new PBInt(1416);
            Width = new PBInt(421);
            Height = new PBInt(112);
            TabOrder = new PBInt(60);
            TextSize = new PBInt(-10);
            Weight = new PBInt(400);
            FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            FaceName = new PBString(@"Tahoma");
            Text = new PBString(@"Print Preview");
            ClickedEvent += new PBM_EventHandler(clicked);
            OnInitialUpdate();
        }

        public c__cb_printpreview() {
            _init();
        }
    }
}
