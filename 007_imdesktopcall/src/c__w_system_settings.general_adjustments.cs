/*
 * Builds the controls on the general tab page of the system settings window: check boxes, two
 * static texts and a DataWindow, each as a nested class that sets its own layout and font in a
 * private _init called from its constructor. Only two check boxes react to clicks, and both climb
 * three Parent levels (page, tab, window) to reach sibling controls. The pack-order box enables
 * the Pack All box while any of three pack options is checked, and clears it otherwise. The
 * take-signature box enables and clears the mandatory-signature box. The account DataWindow puts
 * the cursor on a fixed column whenever it gains focus.
 */
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

public partial class c__w_system_settings : c__uo_window {
    public partial class c__tab_settings : PBTab {
        public partial class c__tabpage_general : PBUserObject {
            /// <summary>
            /// The attribute repeats, as name, value and type triples, the values _init assigns, so
            /// a change in one place needs the same change in the other. This box starts disabled,
            /// and only the pack-order click handler below changes its Enabled state.
            /// </summary>
            [PBFieldInfoCollection("X", 105, typeof(PBInt), "Y", 1980, typeof(PBInt), "Width", 713, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Text", "Enable Pack All feature", typeof(PBString))]
            public class c__cbx_pack_all : PBCheckBox {
                /// <summary>
                /// Assigns position, size, font and colour before OnInitialUpdate runs, so that
                /// call sees the finished settings; the same pattern repeats in every control class
                /// here.
                /// </summary>
                private void _init() {
                    this.X = new PBInt(105);
                    this.Y = new PBInt(1980);
                    this.Width = new PBInt(713);
                    this.Height = new PBInt(80);
                    // In PowerBuilder a negative TextSize is a size in points rather than pixels,
                    // so -10 gives a 10-point font; every text control here uses that value.
                    this.TextSize = new PBInt(-10);
                    this.Weight = new PBInt(400);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.ANSI);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432);
                    this.BackColor = new PBLong(67108864);
                    // Starts disabled, so Pack All cannot be ticked until a pack option has been
                    // chosen through the pack-order click handler.
                    this.Enabled = new PBBoolean(false);
                    this.Text = new PBString("Enable Pack All feature");
                    ((PBWindowObject)this).OnInitialUpdate();
                }

                /// <summary>
                /// Construction is the only place _init runs, so each instance gets its layout
                /// exactly once.
                /// </summary>
                public c__cbx_pack_all() {
                    _init();
                }
            }

            /// <summary>
            /// The doubled ampersand in Text shows as a single literal "&amp;" instead of marking
            /// the next letter as a keyboard shortcut.
            /// </summary>
            [PBFieldInfoCollection("X", 105, typeof(PBInt), "Y", 1636, typeof(PBInt), "Width", 905, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Open Sales Orders && Invoices", typeof(PBString))]
            public class c__cbx_packorder : PBCheckBox {
                /// <summary>
                /// Sets Pack All's Enabled to this box's Checked, or'd with the Checked state of
                /// the receipt and paid-invoice boxes on the same page. The non-short-circuit |
                /// reads all three, and PBBoolean carries the result straight into Enabled.
                /// Example: this box unticked, receipt unticked, paid invoice ticked gives Enabled
                /// true, and Pack All keeps whatever tick it had. The casts assume this box sits on
                /// the page, the page on the tab and the tab on the window; moving it elsewhere in
                /// that nesting makes a cast throw.
                /// </summary>
                [PBEventToken(PBEventTokens.pbm_bnclicked)]
                [PBEvent("clicked")]
                public override PBLong clicked() {
                    ((c__w_system_settings)this.Parent.Parent.Parent).tab_settings.tabpage_general.cbx_pack_all.Enabled = this.Checked | ((c__tab_settings.c__tabpage_general)this.Parent).cbx_packreceipt.Checked | ((c__tab_settings.c__tabpage_general)this.Parent).cbx_pack_paid_invoice.Checked;
                    // When all three pack options are off, Pack All is also unticked, so a
                    // disabled box never keeps a stale tick. When any option is on, its Checked
                    // value is left alone.
                    if (!(bool)((c__w_system_settings)this.Parent.Parent.Parent).tab_settings.tabpage_general.cbx_pack_all.Enabled)
                    {
                        ((c__w_system_settings)this.Parent.Parent.Parent).tab_settings.tabpage_general.cbx_pack_all.Checked = new PBBoolean(false);
                    }

                    // Returns 0 as the event result; nothing in this handler varies it.
                    return new PBLong(0);
                }

                /// <summary>
                /// Same layout pattern as above, with the Russian character set, and it also wires
                /// the click handler.
                /// </summary>
                private void _init() {
                    this.X = new PBInt(105);
                    this.Y = new PBInt(1636);
                    this.Width = new PBInt(905);
                    this.Height = new PBInt(80);
                    this.TextSize = new PBInt(-10);
                    this.Weight = new PBInt(400);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432);
                    this.BackColor = new PBLong(67108864);
                    this.Text = new PBString("Open Sales Orders && Invoices");
                    // Adding clicked to ClickedEvent is what connects the handler above to the
                    // button-click notification; without this line, ticking the box would not
                    // update Pack All.
                    this.ClickedEvent += new PBM_EventHandler(clicked);
                    ((PBWindowObject)this).OnInitialUpdate();
                }

                public c__cbx_packorder() {
                    _init();
                }
            }

            /// <summary>
            /// The text uses a backtick where an apostrophe might be expected, and it is displayed
            /// as written. Enabling and clearing of this box is driven by the take-signature box
            /// below.
            /// </summary>
            [PBFieldInfoCollection("X", 105, typeof(PBInt), "Y", 1440, typeof(PBInt), "Width", 1147, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Customer`s signature is mandatory", typeof(PBString))]
            public class c__cbx_cust_sign_mandatory : PBCheckBox {
                /// <summary>
                /// No event is wired here, so this box has no click logic of its own, and _init
                /// does not set its Enabled state.
                /// </summary>
                private void _init() {
                    this.X = new PBInt(105);
                    this.Y = new PBInt(1440);
                    this.Width = new PBInt(1147);
                    this.Height = new PBInt(80);
                    this.TextSize = new PBInt(-10);
                    this.Weight = new PBInt(400);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432);
                    this.BackColor = new PBLong(67108864);
                    this.Text = new PBString("Customer`s signature is mandatory");
                    ((PBWindowObject)this).OnInitialUpdate();
                }

                public c__cbx_cust_sign_mandatory() {
                    _init();
                }
            }

            /// <summary>
            /// Controls whether the mandatory-signature box can be used: a signature cannot be
            /// required unless taking one is on.
            /// </summary>
            [PBFieldInfoCollection("X", 105, typeof(PBInt), "Y", 1356, typeof(PBInt), "Width", 869, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Take customer`s signature", typeof(PBString))]
            public class c__cbx_take_cust_sign : PBCheckBox {
                /// <summary>
                /// Sets the mandatory-signature box from this box's Checked value as it stands when
                /// the handler runs, again reaching it through the window via three Parent steps.
                /// </summary>
                [PBEvent("clicked")]
                [PBEventToken(PBEventTokens.pbm_bnclicked)]
                public override PBLong clicked() {
                    // Unticked: the mandatory box is disabled and also cleared, so no "mandatory"
                    // setting survives without "take". Ticked: it is only re-enabled, so its tick
                    // stays cleared and the user must set it again.
                    if (!(bool)this.Checked)
                    {
                        ((c__w_system_settings)this.Parent.Parent.Parent).tab_settings.tabpage_general.cbx_cust_sign_mandatory.Enabled = new PBBoolean(false);
                        ((c__w_system_settings)this.Parent.Parent.Parent).tab_settings.tabpage_general.cbx_cust_sign_mandatory.Checked = new PBBoolean(false);
                    }
                    else
                        ((c__w_system_settings)this.Parent.Parent.Parent).tab_settings.tabpage_general.cbx_cust_sign_mandatory.Enabled = new PBBoolean(true);

                    // The result is always 0.
                    return new PBLong(0);
                }

                private void _init() {
                    this.X = new PBInt(105);
                    this.Y = new PBInt(1356);
                    this.Width = new PBInt(869);
                    this.Height = new PBInt(80);
                    this.TextSize = new PBInt(-10);
                    this.Weight = new PBInt(400);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432);
                    this.BackColor = new PBLong(67108864);
                    this.Text = new PBString("Take customer`s signature");
                    // The subscription that lets clicks reach the handler above.
                    this.ClickedEvent += new PBM_EventHandler(clicked);
                    ((PBWindowObject)this).OnInitialUpdate();
                }

                public c__cbx_take_cust_sign() {
                    _init();
                }
            }

            /// <summary>
            /// A plain option with no event handler; its value is read and written elsewhere, if at
            /// all.
            /// </summary>
            [PBFieldInfoCollection("X", 105, typeof(PBInt), "Y", 764, typeof(PBInt), "Width", 1417, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Automatically generate barcodes for new items", typeof(PBString))]
            public class c__cbx_generatebarcode : PBCheckBox {
                /// <summary>
                /// Same layout pattern; nothing but appearance and text is set.
                /// </summary>
                private void _init() {
                    this.X = new PBInt(105);
                    this.Y = new PBInt(764);
                    this.Width = new PBInt(1417);
                    this.Height = new PBInt(80);
                    this.TextSize = new PBInt(-10);
                    this.Weight = new PBInt(400);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432);
                    this.BackColor = new PBLong(67108864);
                    this.Text = new PBString("Automatically generate barcodes for new items");
                    ((PBWindowObject)this).OnInitialUpdate();
                }

                public c__cbx_generatebarcode() {
                    _init();
                }
            }

            /// <summary>
            /// A DataWindow showing the d_acct_selection DataObject, placed under the "Adjustment
            /// Account:" label (Y 528 against the label's 436). No border or title bar is drawn.
            /// </summary>
            [PBFieldInfoCollection("X", 105, typeof(PBInt), "Y", 528, typeof(PBInt), "Width", 1504, typeof(PBInt), "Height", 92, typeof(PBInt), "TabOrder", 60, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_acct_selection", typeof(PBString), "Border", false, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean))]
            public class c__dw_account : PBDataWindow {
                /// <summary>
                /// Runs when the DataWindow gains focus and moves the current column to listid, so
                /// keyboard input goes into that column whichever column was current before.
                /// </summary>
                [PBEvent("getfocus")]
                [PBEventToken(PBEventTokens.pbm_dwnsetfocus)]
                public override PBLong getfocus() {
                    // If the DataObject has no column named listid, SetColumn reports failure
                    // through its return value, which is ignored here, and focus stays where it
                    // was.
                    this.SetColumn(new PBString("listid"));
                    // The value 0 is returned without regard to whether SetColumn succeeded.
                    return new PBLong(0);
                }

                /// <summary>
                /// Unlike the text controls, only layout and DataWindow settings are given here,
                /// with no font settings.
                /// </summary>
                private void _init() {
                    this.X = new PBInt(105);
                    this.Y = new PBInt(528);
                    this.Width = new PBInt(1504);
                    this.Height = new PBInt(92);
                    // TabOrder 60 fixes this control's place in the keyboard tab sequence of the
                    // page.
                    this.TabOrder = new PBInt(60);
                    this.Title = new PBString("none");
                    this.DataObject = new PBString("d_acct_selection");
                    this.Border = new PBBoolean(false);
                    // LiveScroll makes rows scroll while the scroll box is dragged, not only when
                    // it is released.
                    this.LiveScroll = new PBBoolean(true);
                    // Hooks getfocus to the focus notification so the column move above runs every
                    // time focus arrives.
                    this.GetFocusEvent += new PBM_EventHandler(getfocus);
                    ((PBWindowObject)this).OnInitialUpdate();
                }

                public c__dw_account() {
                    _init();
                }
            }

            /// <summary>
            /// Label text only; it has no events, and FocusRectangle false keeps a dotted focus
            /// outline from being drawn around it.
            /// </summary>
            [PBFieldInfoCollection("X", 105, typeof(PBInt), "Y", 436, typeof(PBInt), "Width", 626, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Adjustment Account:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean))]
            public class c__st_adj_account : PBStaticText {
                /// <summary>
                /// Same font and colour settings as the check boxes, which keeps the label in line
                /// with the controls around it.
                /// </summary>
                private void _init() {
                    this.X = new PBInt(105);
                    this.Y = new PBInt(436);
                    this.Width = new PBInt(626);
                    this.Height = new PBInt(64);
                    this.TextSize = new PBInt(-10);
                    this.Weight = new PBInt(400);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432);
                    this.BackColor = new PBLong(67108864);
                    this.Text = new PBString("Adjustment Account:");
                    this.FocusRectangle = new PBBoolean(false);
                    ((PBWindowObject)this).OnInitialUpdate();
                }

                public c__st_adj_account() {
                    _init();
                }
            }

            /// <summary>
            /// Visible by default, unlike the two location boxes beside it and the second label
            /// below, which all start hidden.
            /// </summary>
            [PBFieldInfoCollection("X", 105, typeof(PBInt), "Y", 340, typeof(PBInt), "Width", 901, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Manager approval is required", typeof(PBString))]
            public class c__cbx_managerapprovaladj : PBCheckBox {
                /// <summary>
                /// Only appearance is set; no click handler is wired here.
                /// </summary>
                private void _init() {
                    this.X = new PBInt(105);
                    this.Y = new PBInt(340);
                    this.Width = new PBInt(901);
                    this.Height = new PBInt(80);
                    this.TextSize = new PBInt(-10);
                    this.Weight = new PBInt(400);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432);
                    this.BackColor = new PBLong(67108864);
                    this.Text = new PBString("Manager approval is required");
                    ((PBWindowObject)this).OnInitialUpdate();
                }

                public c__cbx_managerapprovaladj() {
                    _init();
                }
            }

            /// <summary>
            /// Starts hidden, and nothing in this file shows it. It sits to the right of the
            /// approval box at X 1138.
            /// </summary>
            [PBFieldInfoCollection("Visible", false, typeof(PBBoolean), "X", 1138, typeof(PBInt), "Y", 388, typeof(PBInt), "Width", 571, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Mobile locations", typeof(PBString))]
            public class c__cbx_managerapprovaladjmobile : PBCheckBox {
                private void _init() {
                    // Visibility is set before position so the control is hidden when the
                    // remaining properties are applied.
                    this.Visible = new PBBoolean(false);
                    this.X = new PBInt(1138);
                    this.Y = new PBInt(388);
                    this.Width = new PBInt(571);
                    this.Height = new PBInt(80);
                    this.TextSize = new PBInt(-10);
                    this.Weight = new PBInt(400);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432);
                    this.BackColor = new PBLong(67108864);
                    this.Text = new PBString("Mobile locations");
                    ((PBWindowObject)this).OnInitialUpdate();
                }

                public c__cbx_managerapprovaladjmobile() {
                    _init();
                }
            }

            /// <summary>
            /// Also starts hidden, at X 1143 and Y 312, just above the mobile-locations box at Y
            /// 388; any code that reveals them does so outside this file.
            /// </summary>
            [PBFieldInfoCollection("Visible", false, typeof(PBBoolean), "X", 1143, typeof(PBInt), "Y", 312, typeof(PBInt), "Width", 466, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Main location", typeof(PBString))]
            public class c__cbx_managerapprovaladjmain : PBCheckBox {
                private void _init() {
                    // Hidden before the other properties are set, as with the mobile-locations
                    // box.
                    this.Visible = new PBBoolean(false);
                    this.X = new PBInt(1143);
                    this.Y = new PBInt(312);
                    this.Width = new PBInt(466);
                    this.Height = new PBInt(80);
                    this.TextSize = new PBInt(-10);
                    this.Weight = new PBInt(400);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432);
                    this.BackColor = new PBLong(67108864);
                    this.Text = new PBString("Main location");
                    ((PBWindowObject)this).OnInitialUpdate();
                }

                public c__cbx_managerapprovaladjmain() {
                    _init();
                }
            }

            /// <summary>
            /// A second label with the same text as the approval check box, placed at Y 536 and X
            /// 891 beside the account DataWindow. It starts hidden.
            /// </summary>
            [PBFieldInfoCollection("Visible", false, typeof(PBBoolean), "X", 891, typeof(PBInt), "Y", 536, typeof(PBInt), "Width", 782, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Manager approval is required", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean))]
            public class c__st_managerapprovaladj : PBStaticText {
                private void _init() {
                    // Hidden from creation; only its text and layout are set, and it has no event
                    // handler.
                    this.Visible = new PBBoolean(false);
                    this.X = new PBInt(891);
                    this.Y = new PBInt(536);
                    this.Width = new PBInt(782);
                    this.Height = new PBInt(64);
                    this.TextSize = new PBInt(-10);
                    this.Weight = new PBInt(400);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432);
                    this.BackColor = new PBLong(67108864);
                    this.Text = new PBString("Manager approval is required");
                    this.FocusRectangle = new PBBoolean(false);
                    ((PBWindowObject)this).OnInitialUpdate();
                }

                /// <summary>
                /// As with the other controls, the constructor only calls _init.
                /// </summary>
                public c__st_managerapprovaladj() {
                    _init();
                }
            }
        }
    }
}
