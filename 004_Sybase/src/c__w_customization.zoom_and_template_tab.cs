/*
 * Builds the zoom controls, the Default button and the template tab of the customization window as
 * nested control classes. The zoom drop-down and the zoom edit mask both lead to the window's
 * uf_set_zoom. Picking a preset copies its number without "%" into em_zoom and calls uf_set_zoom
 * at once. Editing em_zoom clamps the value to 20–200 and then posts uf_set_zoom. The tab creates
 * and destroys four pages, and the header page's DataWindow sets the window's ib_changed and posts
 * uf_setreportparameter when a row's item changes. The Default button asks for confirmation before
 * calling uf_default.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

    /// <summary>
    /// PowerBuilder window: w_customization
    /// </summary>
    public partial class c__w_customization : PBWindow {

        #region PowerBuilder Controls

        /// <summary>
        /// PowerBuilder control: st_zoom_p
        /// </summary>
        [PBFieldInfoCollectionAttribute(new object[] { "X", 2784,  typeof(PBInt), "Y", 112,  typeof(PBInt), "Width", 110,  typeof(PBInt), "Height", 64,  typeof(PBInt), "TextSize", -10,  typeof(PBInt), "Weight", 400,  typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432,  typeof(PBLong), "BackColor", 67108864,  typeof(PBLong), "Text", "%", typeof(PBString), "FocusRectangle",  false,  typeof(PBBoolean) })]
        public class c__st_zoom_p : PBStaticText {

            // Lays out the "%" label that follows the em_zoom box. Every property is assigned
            // before OnInitialUpdate is called at the end. PowerBuilder reads a negative TextSize
            // as a point size, so -10 gives 10-point text.
            private void _init() { 
                X = new PBInt(2784);
                Y = new PBInt(112);
                Width = new PBInt(110);
                Height = new PBInt(64);
                TextSize = new PBInt(-10);
                Weight = new PBInt(400);
                FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
                FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                FaceName = new PBString("Tahoma");
                TextColor = new PBLong(33554432);
                BackColor = new PBLong(67108864);
                Text = new PBString("%");
                FocusRectangle = new PBBoolean(false);

                OnInitialUpdate();
            }

            // Construction does no more than run _init, so the control is fully set up as soon as
            // it exists.
            public c__st_zoom_p() { 
                _init();
            }

        }

        /// <summary>
        /// PowerBuilder control: em_zoom
        /// </summary>
        [PBFieldInfoCollectionAttribute(new object[] { "X", 2569,  typeof(PBInt), "Y", 100,  typeof(PBInt), "Width", 210,  typeof(PBInt), "Height", 88,  typeof(PBInt), "TabOrder", 30,  typeof(PBInt), "TextSize", -10,  typeof(PBInt), "Weight", 400,  typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432,  typeof(PBLong), "Mask", "###", typeof(PBString), "Increment", 10,  typeof(PBInt), "MinMax", "10~1000", typeof(PBString) })]
        public partial class c__em_zoom : PBEditMask {

            // Handles a finished edit of the zoom box by keeping the value between 20 and 200 and
            // then applying it. For example, 15 becomes "20", 350 becomes "200" and 120 is left as
            // it is. This is narrower than the 10~1000 MinMax range of the field.
            [PBEventAttribute("modified")]
            [PBEventToken(PBEventTokens.ue_modified)]
            public override PBLong modified() {
                PBInt li_value = new PBInt();
                PBLong ll_dummy = new PBLong();
                // Reads the zoom through the window's em_zoom field rather than through this
                // control's own Text. The text is converted to an integer so it can be compared
                // with the limits.
                li_value=Sybase.PowerBuilder.PBSystemFunctions.Integer((PBAny)((c__w_customization)this.Parent).em_zoom.Text);
                if ((bool)((PBLong)(li_value) < (PBLong)(new PBInt(20))))
                {
                    ((c__w_customization)this.Parent).em_zoom.Text=new PBString("20");
                }
                else
                {
                    // This is checked only when the value is not below 20, so at most one
                    // correction is made.
                    if ((bool)((PBLong)(li_value) > (PBLong)(new PBInt(200))))
                    {
                        ((c__w_customization)this.Parent).em_zoom.Text=new PBString("200");
                    }
                }
                // The call is posted rather than made directly, so uf_set_zoom runs after this
                // event returns and reads the Text as already clamped.
                PBSession.CurrentSession.PostMethod(((c__w_customization)this.Parent), "uf_set_zoom");
                return new PBLong(0);
            }

            public c__em_zoom() { 
                _init();
            }

        }

        /// <summary>
        /// PowerBuilder control: st_zoom_custom
        /// </summary>
        [PBFieldInfoCollectionAttribute(new object[] { "X", 2359,  typeof(PBInt), "Y", 112,  typeof(PBInt), "Width", 215,  typeof(PBInt), "Height", 64,  typeof(PBInt), "TextSize", -10,  typeof(PBInt), "Weight", 400,  typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432,  typeof(PBLong), "BackColor", 67108864,  typeof(PBLong), "Text", "custom", typeof(PBString), "FocusRectangle",  false,  typeof(PBBoolean) })]
        public class c__st_zoom_custom : PBStaticText {

            // Lays out the "custom" label that sits between the drop-down and the zoom box, with
            // the same font settings as the other labels.
            private void _init() { 
                X = new PBInt(2359);
                Y = new PBInt(112);
                Width = new PBInt(215);
                Height = new PBInt(64);
                TextSize = new PBInt(-10);
                Weight = new PBInt(400);
                FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
                FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                FaceName = new PBString("Tahoma");
                TextColor = new PBLong(33554432);
                BackColor = new PBLong(67108864);
                Text = new PBString("custom");
                FocusRectangle = new PBBoolean(false);

                OnInitialUpdate();
            }

            public c__st_zoom_custom() { 
                _init();
            }

        }

        /// <summary>
        /// PowerBuilder control: ddlb_zoom
        /// </summary>
        [PBFieldInfoCollectionAttribute(new object[] { "X", 2007,  typeof(PBInt), "Y", 96,  typeof(PBInt), "Width", 343,  typeof(PBInt), "Height", 828,  typeof(PBInt), "TabOrder", 20,  typeof(PBInt), "TextSize", -10,  typeof(PBInt), "Weight", 400,  typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432,  typeof(PBLong), "Sorted",  false,  typeof(PBBoolean) })]
        public class c__ddlb_zoom : PBDropDownListBox {

            // Applies a preset zoom when the user picks one, leaving em_zoom free for typing when
            // "Custom" is picked. The index is 1-based and matches the order of the items set in
            // _init.
            [PBEventToken(PBEventTokens.ue_selectionchanged)]
            [PBEventAttribute("selectionchanged")]
            public override PBLong selectionchanged(PBInt index) {
                PBLong ll_dummy = new PBLong();

                // The comparison is with the exact text "Custom", so renaming that item would make
                // it act like a preset. For a preset such as "150%" (index 5), "%" is stripped to
                // give "150", that text goes into em_zoom and uf_set_zoom is called at once.
                // em_zoom's clamping in its modified event is not involved here, but every preset
                // already lies between 20 and 200.
                if ((bool)((PBString)(object)((PBArray)Item)[(PBLong)index] 
                    != new PBString("Custom")))
                {
                    ((PBMultiLineEdit)((c__w_customization)this.Parent).em_zoom).Text=c__gf_replace.gf_replace((PBString)(object)((PBArray)Item)[(PBLong)index], new PBString("%"), new PBString(""));
                    ((c__w_customization)this.Parent).uf_set_zoom();
                }
                // The result is always 0, whether or not a preset was applied.
                return new PBLong(0);
            }

            private void _init() { 
                X = new PBInt(2007);
                Y = new PBInt(96);
                Width = new PBInt(343);
                Height = new PBInt(828);
                TabOrder = new PBInt(20);
                TextSize = new PBInt(-10);
                Weight = new PBInt(400);
                FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
                FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                FaceName = new PBString("Tahoma");
                TextColor = new PBLong(33554432);
                // Sorting is off so the items keep the order given below and the index passed to
                // selectionchanged matches that list.
                Sorted = new PBBoolean(false);
                ((PBArray)Item).AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds( new int[] { 1, 7 } ), new PBString[] { new PBString("20%"), new PBString("50%"), new PBString("75%"), new PBString("100%"), new PBString("150%"), new PBString("200%"), new PBString("Custom") }));
                BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);

                // Subscribes selectionchanged to the control's event. Without this line, choosing
                // an item would not change the zoom.
                SelectionChangedEvent += new PBM_EventHandler_i(selectionchanged);

                OnInitialUpdate();
            }

            public c__ddlb_zoom() { 
                _init();
            }

        }

        /// <summary>
        /// PowerBuilder control: st_zoom
        /// </summary>
        [PBFieldInfoCollectionAttribute(new object[] { "X", 1842,  typeof(PBInt), "Y", 112,  typeof(PBInt), "Width", 165,  typeof(PBInt), "Height", 64,  typeof(PBInt), "TextSize", -10,  typeof(PBInt), "Weight", 400,  typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432,  typeof(PBLong), "BackColor", 67108864,  typeof(PBLong), "Text", "Zoom", typeof(PBString), "FocusRectangle",  false,  typeof(PBBoolean) })]
        public class c__st_zoom : PBStaticText {

            // Lays out the "Zoom" caption to the left of the drop-down.
            private void _init() { 
                X = new PBInt(1842);
                Y = new PBInt(112);
                Width = new PBInt(165);
                Height = new PBInt(64);
                TextSize = new PBInt(-10);
                Weight = new PBInt(400);
                FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
                FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                FaceName = new PBString("Tahoma");
                TextColor = new PBLong(33554432);
                BackColor = new PBLong(67108864);
                Text = new PBString("Zoom");
                FocusRectangle = new PBBoolean(false);

                OnInitialUpdate();
            }

            public c__st_zoom() { 
                _init();
            }

        }
        /// <summary>
        /// PowerBuilder control: cb_default
        /// </summary>
        [PBFieldInfoCollectionAttribute(new object[] { "X", 1312,  typeof(PBInt), "Y", 1464,  typeof(PBInt), "Width", 402,  typeof(PBInt), "Height", 112,  typeof(PBInt), "TabOrder", 50,  typeof(PBInt), "TextSize", -10,  typeof(PBInt), "Weight", 400,  typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Default", typeof(PBString) })]
        public class c__cb_default : PBCommandButton {

            // Resets the template to its defaults only after the user confirms. The message box
            // uses Yes/No buttons with the second button, No, as the default, so pressing Enter
            // cancels.
            [PBEventAttribute("clicked")]
            [PBEventToken(PBEventTokens.ue_clicked)]
            public override PBLong clicked() {
                PBLong ll_dummy = new PBLong();

                // MessageBox returns 2 when No is chosen. That result ends the event before
                // uf_default is reached.
                if ((bool)(Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Default Customization"), new PBString("All changes you have made to this template using the Basic Customization ")+
                    new PBString("window or Customization window will be lost and the settings will be returned ")+
                    new PBString("to their default values. You cannot undo this change.\r\nDo you want to continue?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNo), new PBInt(2)) == new PBInt(2)))
                {
                    // Declining leaves every current setting untouched.
                    return new PBLong(0);
                }

                ((c__w_customization)this.Parent).uf_default();
                // Once confirmed, the whole reset is handed to the window's uf_default. This event
                // adds nothing after that call.
                return new PBLong(0);
            }

            private void _init() { 
                X = new PBInt(1312);
                Y = new PBInt(1464);
                Width = new PBInt(402);
                Height = new PBInt(112);
                TabOrder = new PBInt(50);
                TextSize = new PBInt(-10);
                Weight = new PBInt(400);
                FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
                FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                FaceName = new PBString("Tahoma");
                Text = new PBString("Default");

                // Wires clicked to the button's Clicked event.
                ClickedEvent += new PBM_EventHandler(clicked);

                OnInitialUpdate();
            }

            public c__cb_default() { 
                _init();
            }

        }

        /// <summary>
        /// PowerBuilder control: tab_template
        /// </summary>
        [PBFieldInfoCollectionAttribute(new object[] { "X", 37,  typeof(PBInt), "Y", 216,  typeof(PBInt), "Width", 1687,  typeof(PBInt), "Height", 1212,  typeof(PBInt), "TabOrder", 20,  typeof(PBInt), "TextSize", -10,  typeof(PBInt), "Weight", 400,  typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "BackColor", 67108864,  typeof(PBLong), "RaggedRight",  true,  typeof(PBBoolean), "FocusOnButtonDown",  true,  typeof(PBBoolean), "BoldSelectedText",  true,  typeof(PBBoolean), "SelectedTab", 1,  typeof(PBInt) })]
        public partial class c__tab_template : PBTab {

            // These four page fields are filled in create and released in destroy, so they are
            // only valid between those two events.
            public c__tabpage_header tabpage_header;

            public c__tabpage_columns tabpage_columns;

            public c__tabpage_progcols tabpage_progcols;

            public c__tabpage_footer tabpage_footer;

            // Instantiates each tab page with this tab as its parent. They are then stored in the
            // Control array at positions 1 to 4 in the order header, columns, progcols, footer.
            // That array is the tab's own list of its pages.
            [PBEventAttribute("create")]
            public override void create() {
                // Assign Control Array
                tabpage_header = (c__tabpage_header) CreateInstance(this, "c__tabpage_header");
                tabpage_columns = (c__tabpage_columns) CreateInstance(this, "c__tabpage_columns");
                tabpage_progcols = (c__tabpage_progcols) CreateInstance(this, "c__tabpage_progcols");
                tabpage_footer = (c__tabpage_footer) CreateInstance(this, "c__tabpage_footer");
                ((PBArray)Control).AssignFrom(new PBBoundedArray(typeof(PBUserObject), new PBArray.ArrayBounds( new int[] { 1, 4 } ), new PBUserObject[] { (PBUserObject)tabpage_header, (PBUserObject)tabpage_columns, (PBUserObject)tabpage_progcols, (PBUserObject)tabpage_footer }));
            }

            // Destroys each page created in create, one call per field.
            [PBEventAttribute("destroy")]
            public override void destroy() {
                PBSession.CurrentSession.DestroyObject(tabpage_header);
                PBSession.CurrentSession.DestroyObject(tabpage_columns);
                PBSession.CurrentSession.DestroyObject(tabpage_progcols);
                PBSession.CurrentSession.DestroyObject(tabpage_footer);
            }

            public c__tab_template() { 
                _init();
            }

            /// <summary>
            /// PowerBuilder user object: c__tabpage_header
            /// </summary>
            [PBFieldInfoCollectionAttribute(new object[] { "X", 18,  typeof(PBInt), "Y", 112,  typeof(PBInt), "Width", 1650,  typeof(PBInt), "Height", 1084,  typeof(PBInt), "BackColor", 67108864,  typeof(PBLong), "Text", "Header", typeof(PBString), "TabTextColor", 33554432,  typeof(PBLong), "PictureMaskColor", 536870912,  typeof(PBLong) })]
            public partial class c__tabpage_header : PBUserObject {

                // The single DataWindow on the header page, created in create and destroyed in
                // destroy.
                public c__dw_list_header dw_list_header;

                // Creates the DataWindow and registers it as the only entry, bounds 1 to 1, of
                // this page's Control array.
                [PBEventAttribute("create")]
                public override void create() {
                    dw_list_header = (c__dw_list_header) CreateInstance(this, "c__dw_list_header");
                    ((PBArray)Control).AssignFrom(new PBBoundedArray(typeof(c__dw_list_header), new PBArray.ArrayBounds( new int[] { 1, 1 } ), new c__dw_list_header[] { dw_list_header }));
                }

                [PBEventAttribute("destroy")]
                public override void destroy() {
                    PBSession.CurrentSession.DestroyObject(dw_list_header);
                }

                public c__tabpage_header() { 
                    _init();
                }

                /// <summary>
                /// PowerBuilder control: dw_list_header
                /// </summary>
                [PBFieldInfoCollectionAttribute(new object[] { "Y", 4,  typeof(PBInt), "Width", 1641,  typeof(PBInt), "Height", 1084,  typeof(PBInt), "TabOrder", 40,  typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_header", typeof(PBString), "Border",  false,  typeof(PBBoolean), "LiveScroll",  true,  typeof(PBBoolean) })]
                public class c__dw_list_header : PBDataWindow {

                    // Records that the header was edited and queues the window to store the new
                    // value. Parent.Parent.Parent climbs from the DataWindow to the tab page, then
                    // to the tab, then to the window.
                    [PBEventAttribute("itemchanged")]
                    [PBEventToken(PBEventTokens.ue_itemchanged)]
                    public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data) {
                        PBLong ll_dummy = new PBLong();

                        // Only real rows (row above 0) are acted on. For any other row the event
                        // returns 0 and changes nothing.
                        if ((bool)((PBLong)(row) > (PBLong)(new PBInt(0))))
                        {
                            ((c__w_customization)this.Parent.Parent.Parent).ib_changed=new PBBoolean(true);
                            // The call is posted with "header", the changed column's name taken
                            // from dwo and the row number. It runs after itemchanged returns, once
                            // the edited value has been accepted into the row.
                            PBSession.CurrentSession.PostMethod(((c__w_customization)this.Parent.Parent.Parent), "uf_setreportparameter", new PBArgument(new PBString("header"), ParameterStyle.ByValue, typeof(PBString)), new PBArgument((IPBValue)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True], ParameterStyle.ByValue, typeof(PBAny)), new PBArgument(row, ParameterStyle.ByValue, typeof(PBLong)));
                        }
                        return new PBLong(0);
                    }

                    // Commits any pending edit when focus leaves the DataWindow. A value typed but
                    // not yet accepted then passes through itemchanged and is recorded.
                    [PBEventAttribute("losefocus")]
                    [PBEventToken(PBEventTokens.ue_losefocus)]
                    public override PBLong losefocus() {
                        PBLong ll_dummy = new PBLong();

                        AcceptText();
                        return new PBLong(0);
                    }

                    // Opens field formatting for the clicked row's parameter. It takes the row's
                    // "name" column value and passes it through gf_token with "." and 1. It
                    // appends ".linkedTo" to form a key, looks that key up with the window's
                    // is_report_id through getreportparameter, and passes the result to
                    // uf_format_field.
                    [PBEventAttribute("buttonclicked")]
                    [PBEventToken(PBEventTokens.ue_buttonclicked)]
                    public override PBLong buttonclicked(PBLong row, PBLong actionreturncode, PBDWObject dwo) {
                        PBLong ll_dummy = new PBLong();

                        ((c__w_customization)this.Parent.Parent.Parent).uf_format_field(c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(((c__w_customization)this.Parent.Parent.Parent).is_report_id, c__gf_token.gf_token((PBString)((PBExtObject)Object)[new PBString("name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row }), PBBoolean.True], new PBString("."), new PBInt(1))+new PBString(".linkedTo")));
                        return new PBLong(0);
                    }

                    // Binds the DataWindow to the d_header DataObject, which supplies the columns
                    // and the "name" column that the events above read.
                    private void _init() { 
                        Y = new PBInt(4);
                        Width = new PBInt(1641);
                        Height = new PBInt(1084);
                        TabOrder = new PBInt(40);
                        Title = new PBString("none");
                        DataObject = new PBString("d_header");
                        Border = new PBBoolean(false);
                        LiveScroll = new PBBoolean(true);

                        // Wires all three events. itemchanged and losefocus together make sure
                        // edits reach uf_setreportparameter, and buttonclicked drives
                        // uf_format_field.
                        ItemChangedEvent += new PBM_EventHandler_dwn_ldws(itemchanged);
                        LoseFocusEvent += new PBM_EventHandler(losefocus);
                        ButtonClickedEvent += new PBM_EventHandler_dwn_lldw(buttonclicked);

                        OnInitialUpdate();
                    }

                    public c__dw_list_header() { 
                        _init();
                    }

                }
            }
        }
        #endregion PowerBuilder Controls

    }

