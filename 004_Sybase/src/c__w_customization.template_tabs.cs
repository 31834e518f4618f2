/*
 * Builds the template tab pages and the Cancel button of the customization window. Each of the
 * three pages (columns, prog cols, footer) holds one DataWindow, created in the page's create
 * event and freed in its destroy event. Editing a row marks the window as changed and posts
 * uf_setreportparameter with a section tag, the column name and the row. Pressing a button inside
 * a row looks up a ".linkedTo" report parameter for the window's is_report_id and hands it to
 * uf_format_field. Each DataWindow reaches the window through Parent.Parent.Parent (tab page, tab,
 * window).
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

public partial class c__w_customization : PBWindow
{
    public partial class c__tab_template : PBTab
    {
        [PBFieldInfoCollection("X", 18, typeof(PBInt), "Y", 112, typeof(PBInt), "Width", 1650, typeof(PBInt), "Height", 1084, typeof(PBInt), "BackColor", 67108864, typeof(PBLong), "Text", "Columns", typeof(PBString), "TabTextColor", 33554432, typeof(PBLong), "PictureMaskColor", 536870912, typeof(PBLong))]
        public partial class c__tabpage_columns : PBUserObject
        {
            /// <summary>
            /// The only child of this page; it stays null until create runs and is freed in
            /// destroy.
            /// </summary>
            public c__dw_list_columns dw_list_columns;
            [PBEvent("create")]
            public override void create()
            {
                // The object is built from its class name string, so the name must match the cast
                // type or the cast fails.
                dw_list_columns = (c__dw_list_columns)CreateInstance(this, "c__dw_list_columns");
                // Replaces the page's control array with a one-element array bounded 1..1, so the
                // DataWindow is the page's only registered control.
                Control.AssignFrom(new PBBoundedArray(typeof(c__dw_list_columns), new PBArray.ArrayBounds(new int[] { 1, 1 }), new c__dw_list_columns[] { dw_list_columns }));
            }
            [PBEvent("destroy")]
            public override void destroy()
            {
                // Frees the DataWindow built in create, so destroy relies on create having run
                // first.
                PBSession.CurrentSession.DestroyObject(dw_list_columns);
            }
            public c__tabpage_columns()
            {
                _init();
            }
            /// <summary>
            /// These design values are the same ones that _init assigns at construction.
            /// </summary>
            [PBFieldInfoCollection("Y", 4, typeof(PBInt), "Width", 1646, typeof(PBInt), "Height", 964, typeof(PBInt), "TabOrder", 40, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_columns", typeof(PBString), "Border", false, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean))]
            public class c__dw_list_columns : PBDataWindow
            {
                [PBEventToken(PBEventTokens.pbm_dwnitemchange)]
                [PBEvent("itemchanged")]
                public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
                {
                    // Skips the flag and the post when row is 0 or negative, so only edits to real
                    // rows count.
                    if ((row > 0))
                    {
                        ((c__w_customization)Parent.Parent.Parent).ib_changed = true;
                        // The call is posted, not made directly, so it runs after this event
                        // returns. The new value itself is not passed; only the section tag
                        // "columns", the edited column's name and the row go along.
                        PBSession.CurrentSession.PostMethod((c__w_customization)Parent.Parent.Parent, "uf_setreportparameter", new PBArgument(new PBString("columns"), ParameterStyle.ByValue, typeof(PBString)), new PBArgument(dwo["name", PBBoolean.True], ParameterStyle.ByValue, typeof(PBAny)), new PBArgument(row, ParameterStyle.ByValue, typeof(PBLong)));
                    }
                    // A return of 0 accepts the new value into the DataWindow.
                    return 0;
                }
                [PBEventToken(PBEventTokens.pbm_dwnlbuttonclk)]
                [PBEvent("clicked")]
                public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
                {
                    return 0;
                }
                /// <summary>
                /// Reads the "name" column of the clicked row, runs it through gf_token with
                /// separator "." and index 1, and appends ".linkedTo" to form the parameter key.
                /// The application's sqlca fetches that parameter for the window's is_report_id,
                /// and the result is passed to uf_format_field.
                /// </summary>
                [PBEventToken(PBEventTokens.pbm_dwnbuttonclicked)]
                [PBEvent("buttonclicked")]
                public override PBLong buttonclicked(PBLong row, PBLong actionreturncode, PBDWObject dwo)
                {
                    ((c__w_customization)Parent.Parent.Parent).uf_format_field(c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(((c__w_customization)Parent.Parent.Parent).is_report_id, c__gf_token.gf_token((PBString)Object["name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { row }), PBBoolean.True], ".", 1) + ".linkedTo"));
                    return 0;
                }
                /// <summary>
                /// Runs from the constructor and sets layout, data object and handlers before
                /// OnInitialUpdate.
                /// </summary>
                private void _init()
                {
                    Y = 4;
                    Width = 1646;
                    Height = 964;
                    TabOrder = 40;
                    Title = new PBString("none");
                    // The rows come from the d_columns data object, which the Prog Cols page also
                    // uses.
                    DataObject = new PBString("d_columns");
                    Border = new PBBoolean(false);
                    LiveScroll = new PBBoolean(true);
                    // Connects itemchanged and buttonclicked to their events, so edits and row
                    // buttons reach the window.
                    ItemChangedEvent += new PBM_EventHandler_dwn_ldws(itemchanged);
                    ClickedEvent -= new PBM_EventHandler_dwn_iildw(clicked);
                    ButtonClickedEvent += new PBM_EventHandler_dwn_lldw(buttonclicked);
                    // Called last, once all properties and handlers are in place.
                    OnInitialUpdate();
                }
                public c__dw_list_columns()
                {
                    _init();
                }
            }
        }
        [PBFieldInfoCollection("X", 18, typeof(PBInt), "Y", 112, typeof(PBInt), "Width", 1650, typeof(PBInt), "Height", 1084, typeof(PBInt), "BackColor", 67108864, typeof(PBLong), "Text", "Prog Cols", typeof(PBString), "TabTextColor", 33554432, typeof(PBLong), "PictureMaskColor", 536870912, typeof(PBLong))]
        public partial class c__tabpage_progcols : PBUserObject
        {
            /// <summary>
            /// Child of the Prog Cols page, built and freed the same way as the Columns page's
            /// list.
            /// </summary>
            public c__dw_list_progcols dw_list_progcols;
            [PBEvent("create")]
            public override void create()
            {
                // The class name string must match the cast type.
                dw_list_progcols = (c__dw_list_progcols)CreateInstance(this, "c__dw_list_progcols");
                // Makes this DataWindow the page's only control, with bounds 1..1.
                Control.AssignFrom(new PBBoundedArray(typeof(c__dw_list_progcols), new PBArray.ArrayBounds(new int[] { 1, 1 }), new c__dw_list_progcols[] { dw_list_progcols }));
            }
            [PBEvent("destroy")]
            public override void destroy()
            {
                // Frees the list created in create.
                PBSession.CurrentSession.DestroyObject(dw_list_progcols);
            }
            public c__tabpage_progcols()
            {
                _init();
            }
            /// <summary>
            /// Same data object as the Columns list but a shorter height, 752 against 964.
            /// </summary>
            [PBFieldInfoCollection("Y", 4, typeof(PBInt), "Width", 1646, typeof(PBInt), "Height", 752, typeof(PBInt), "TabOrder", 40, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_columns", typeof(PBString), "Border", false, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean))]
            public class c__dw_list_progcols : PBDataWindow
            {
                [PBEventToken(PBEventTokens.pbm_dwnitemchange)]
                [PBEvent("itemchanged")]
                public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
                {
                    // Edits to rows at or below 0 are ignored.
                    if ((row > 0))
                    {
                        ((c__w_customization)Parent.Parent.Parent).ib_changed = true;
                        // Same posted call as on the Columns page, but tagged "progcols" so the
                        // window can tell which section the edit came from.
                        PBSession.CurrentSession.PostMethod((c__w_customization)Parent.Parent.Parent, "uf_setreportparameter", new PBArgument(new PBString("progcols"), ParameterStyle.ByValue, typeof(PBString)), new PBArgument(dwo["name", PBBoolean.True], ParameterStyle.ByValue, typeof(PBAny)), new PBArgument(row, ParameterStyle.ByValue, typeof(PBLong)));
                    }
                    // Accepts the edited value.
                    return 0;
                }
                [PBEventToken(PBEventTokens.pbm_dwnlbuttonclk)]
                [PBEvent("clicked")]
                public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
                {
                    return 0;
                }
                /// <summary>
                /// Builds the same ".linkedTo" key from the row's "name" column and formats the
                /// field it names.
                /// </summary>
                [PBEventToken(PBEventTokens.pbm_dwnbuttonclicked)]
                [PBEvent("buttonclicked")]
                public override PBLong buttonclicked(PBLong row, PBLong actionreturncode, PBDWObject dwo)
                {
                    ((c__w_customization)Parent.Parent.Parent).uf_format_field(c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(((c__w_customization)Parent.Parent.Parent).is_report_id, c__gf_token.gf_token((PBString)Object["name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { row }), PBBoolean.True], ".", 1) + ".linkedTo"));
                    return 0;
                }
                /// <summary>
                /// Sets the same properties as the Columns list apart from Height.
                /// </summary>
                private void _init()
                {
                    Y = 4;
                    Width = 1646;
                    Height = 752;
                    TabOrder = 40;
                    Title = new PBString("none");
                    // Uses d_columns, so both lists share one layout and differ only in the
                    // section tag they post.
                    DataObject = new PBString("d_columns");
                    Border = new PBBoolean(false);
                    LiveScroll = new PBBoolean(true);
                    // Wires item changes and button clicks to this list's handlers.
                    ItemChangedEvent += new PBM_EventHandler_dwn_ldws(itemchanged);
                    ClickedEvent -= new PBM_EventHandler_dwn_iildw(clicked);
                    ButtonClickedEvent += new PBM_EventHandler_dwn_lldw(buttonclicked);
                    // Runs after the properties and handlers are set.
                    OnInitialUpdate();
                }
                public c__dw_list_progcols()
                {
                    _init();
                }
            }
        }
        [PBFieldInfoCollection("X", 18, typeof(PBInt), "Y", 112, typeof(PBInt), "Width", 1650, typeof(PBInt), "Height", 1084, typeof(PBInt), "BackColor", 67108864, typeof(PBLong), "Text", "Footer", typeof(PBString), "TabTextColor", 33554432, typeof(PBLong), "PictureMaskColor", 536870912, typeof(PBLong))]
        public partial class c__tabpage_footer : PBUserObject
        {
            /// <summary>
            /// Child of the Footer page, made in create and freed in destroy.
            /// </summary>
            public c__dw_list_footer dw_list_footer;
            [PBEvent("create")]
            public override void create()
            {
                // The class name string must match the cast type.
                dw_list_footer = (c__dw_list_footer)CreateInstance(this, "c__dw_list_footer");
                // Leaves this list as the page's single control, with bounds 1..1.
                Control.AssignFrom(new PBBoundedArray(typeof(c__dw_list_footer), new PBArray.ArrayBounds(new int[] { 1, 1 }), new c__dw_list_footer[] { dw_list_footer }));
            }
            [PBEvent("destroy")]
            public override void destroy()
            {
                // Frees the list made in create.
                PBSession.CurrentSession.DestroyObject(dw_list_footer);
            }
            public c__tabpage_footer()
            {
                _init();
            }
            /// <summary>
            /// Unlike the other two lists, this one shows d_header and has TabOrder 50.
            /// </summary>
            [PBFieldInfoCollection("Y", 4, typeof(PBInt), "Width", 1646, typeof(PBInt), "Height", 796, typeof(PBInt), "TabOrder", 50, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_header", typeof(PBString), "Border", false, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean))]
            public class c__dw_list_footer : PBDataWindow
            {
                [PBEventToken(PBEventTokens.pbm_dwnitemchange)]
                [PBEvent("itemchanged")]
                public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
                {
                    // Row 0 or less neither flags the window nor posts.
                    if ((row > 0))
                    {
                        ((c__w_customization)Parent.Parent.Parent).ib_changed = true;
                        // Posts with the tag "footer", so the window files the edit under the
                        // footer section.
                        PBSession.CurrentSession.PostMethod((c__w_customization)Parent.Parent.Parent, "uf_setreportparameter", new PBArgument(new PBString("footer"), ParameterStyle.ByValue, typeof(PBString)), new PBArgument(dwo["name", PBBoolean.True], ParameterStyle.ByValue, typeof(PBAny)), new PBArgument(row, ParameterStyle.ByValue, typeof(PBLong)));
                    }
                    // Accepts the edit.
                    return 0;
                }
                /// <summary>
                /// Looks up "&lt;token&gt;.linkedTo" for this row's name and passes the result to
                /// uf_format_field, as the other lists do.
                /// </summary>
                [PBEventToken(PBEventTokens.pbm_dwnbuttonclicked)]
                [PBEvent("buttonclicked")]
                public override PBLong buttonclicked(PBLong row, PBLong actionreturncode, PBDWObject dwo)
                {
                    ((c__w_customization)Parent.Parent.Parent).uf_format_field(c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(((c__w_customization)Parent.Parent.Parent).is_report_id, c__gf_token.gf_token((PBString)Object["name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { row }), PBBoolean.True], ".", 1) + ".linkedTo"));
                    return 0;
                }
                /// <summary>
                /// This list wires no clicked handler, only item changes and button clicks.
                /// </summary>
                private void _init()
                {
                    Y = 4;
                    Width = 1646;
                    Height = 796;
                    TabOrder = 50;
                    Title = new PBString("none");
                    // The footer rows come from d_header.
                    DataObject = new PBString("d_header");
                    Border = new PBBoolean(false);
                    LiveScroll = new PBBoolean(true);
                    ItemChangedEvent += new PBM_EventHandler_dwn_ldws(itemchanged);
                    ButtonClickedEvent += new PBM_EventHandler_dwn_lldw(buttonclicked);
                    // Called after the handlers are attached.
                    OnInitialUpdate();
                }
                public c__dw_list_footer()
                {
                    _init();
                }
            }
        }
    }
    /// <summary>
    /// Sits outside the tab control, so its Parent is the window itself.
    /// </summary>
    [PBFieldInfoCollection("X", 3054, typeof(PBInt), "Y", 1628, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 40, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Cancel", typeof(PBString))]
    public class c__cb_cancel : PBCommandButton
    {
        [PBEventToken(PBEventTokens.pbm_bnclicked)]
        [PBEvent("clicked")]
        public override PBLong clicked()
        {
            // Closes the window at once; this handler neither reads ib_changed nor saves anything
            // first.
            PBSystemFunctions.Close((c__w_customization)Parent);
            // The value returned from clicked is 0.
            return 0;
        }
        private void _init()
        {
            X = 3054;
            Y = 1628;
            Width = 402;
            Height = 112;
            TabOrder = 40;
            // A negative TextSize gives the size in points, here 10 point.
            TextSize = -10;
            Weight = 400;
            // Sets the font character set to Russian alongside Tahoma.
            FontCharSet = PBFontCharSet.Russian;
            FontPitch = PBFontPitch.Variable;
            FontFamily = PBFontFamily.Swiss;
            FaceName = new PBString("Tahoma");
            Text = new PBString("Cancel");
            // Without this line a click on the button would not close the window.
            ClickedEvent += new PBM_EventHandler(clicked);
            OnInitialUpdate();
        }
        public c__cb_cancel()
        {
            _init();
        }
    }
}
