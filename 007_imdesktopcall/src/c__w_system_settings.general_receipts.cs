/*
 * Sets up the layout, default state and click behaviour of several controls on the general
 * settings tab page, each declared as a class nested in that page. Every constructor runs _init,
 * which applies the same position, font and text values listed in its field-info attribute and
 * then calls OnInitialUpdate. Three checkboxes have clicked handlers that cast Parent to reach
 * sibling controls. The item-number box enables or disables the serial radio button, the lot radio
 * button and the more button to match its own check. The paid-invoice and sales-receipt boxes each
 * enable their day dropdown and also keep cbx_pack_all enabled only while at least one of three
 * pack boxes is checked.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using System.Windows.Forms;

public partial class c__w_system_settings : c__uo_window {

    public partial class c__tab_settings : PBTab {

        public partial class c__tabpage_general : PBUserObject {

            /// <summary>
            /// The field-info attribute holds the same layout and style values that _init assigns,
            /// so a changed position, size or text has to be made in both places to stay
            /// consistent.
            /// </summary>
            [PBFieldInfoCollection(new object[] {
                "X", 155, typeof(PBInt),
                "Y", 1160, typeof(PBInt),
                "Width", 512, typeof(PBInt),
                "Height", 80, typeof(PBInt),
                "TextSize", -10, typeof(PBInt),
                "Weight", 400, typeof(PBInt),
                "FaceName", "Tahoma", typeof(PBString),
                "TextColor", 33554432, typeof(PBLong),
                "BackColor", 67108864, typeof(PBLong),
                "Text", "Serial numbers", typeof(PBString),
                "Checked", true, typeof(PBBoolean),
            })]
            public class c__rb_enable_serial : PBRadioButton {
            // Copies the attribute values onto the control. It also sets font charset, pitch and
            // family, which the attribute does not list. OnInitialUpdate is called only once every
            // property has been assigned.
            void _init() {
    this.X = new PBInt(155);
    this.Y = new PBInt(1160);
    this.Width = new PBInt(512);
    this.Height = new PBInt(80);
    this.TextSize = new PBInt(-10);
    this.Weight = new PBInt(400);
    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBFontCharSetRussian);
    this.FontPitch = new PBFontPitchValue(PBFontPitch.PBFontPitchVariable);
    this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBFontFamilySwiss);
    this.FaceName = new PBString("Tahoma");
    this.TextColor = new PBLong(33554432);
    this.BackColor = new PBLong(67108864);
    this.Text = new PBString("Serial numbers");
    // Starts checked, so serial numbers is the choice selected on the page before the user picks
    // anything else.
    this.Checked = new PBBoolean(true);
    this.OnInitialUpdate();
}
            // Every control class here has a constructor that only runs _init, so the control's
            // properties are set as soon as it is created.
            public c__rb_enable_serial() {
    _init();
}
}

            /// <summary>
            /// Master switch for item numbering, with no Checked value of its own, so it starts
            /// unchecked and leaves the numbering options at whatever Enabled state they are given
            /// elsewhere.
            /// </summary>
            [PBFieldInfoCollection(new object[] {
                "X", 105, typeof(PBInt),
                "Y", 1072, typeof(PBInt),
                "Width", 841, typeof(PBInt),
                "Height", 80, typeof(PBInt),
                "TextSize", -10, typeof(PBInt),
                "Weight", 400, typeof(PBInt),
                "FaceName", "Tahoma", typeof(PBString),
                "TextColor", 33554432, typeof(PBLong),
                "BackColor", 67108864, typeof(PBLong),
                "Text", "Enable Serial or Lot numbers", typeof(PBString),
            })]
            public class c__cbx_enable_item_number : PBCheckBox {

                // Makes rb_enable_serial, rb_enable_lot and cb_more enabled exactly when this box
                // is checked. Each value is read back through the parent page's
                // cbx_enable_item_number, which is this same control. For example, unchecking the
                // box disables all three, so the user cannot change numbering options while
                // numbering is off. The radio buttons' Checked values are left as they are.
                [PBEvent("clicked")]
                [PBEventToken(PBEventTokens.CreateScript)]
                public override PBLong clicked() {
                    PBLong l_return_value_ancestor = PBLong.DefaultValue;

                    ((c__w_system_settings.c__tab_settings.c__tabpage_general)this.Parent).rb_enable_serial.Enabled = ((c__w_system_settings.c__tab_settings.c__tabpage_general)this.Parent).cbx_enable_item_number.Checked;

                    ((c__w_system_settings.c__tab_settings.c__tabpage_general)this.Parent).rb_enable_lot.Enabled = ((c__w_system_settings.c__tab_settings.c__tabpage_general)this.Parent).cbx_enable_item_number.Checked;

                    ((c__w_system_settings.c__tab_settings.c__tabpage_general)this.Parent).cb_more.Enabled = ((c__w_system_settings.c__tab_settings.c__tabpage_general)this.Parent).cbx_enable_item_number.Checked;

                    // Returns 0 whatever the box's state.
                    return new PBLong(0);
                }
            void _init() {
    this.X = new PBInt(105);
    this.Y = new PBInt(1072);
    this.Width = new PBInt(841);
    this.Height = new PBInt(80);
    this.TextSize = new PBInt(-10);
    this.Weight = new PBInt(400);
    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBFontCharSetRussian);
    this.FontPitch = new PBFontPitchValue(PBFontPitch.PBFontPitchVariable);
    this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBFontFamilySwiss);
    this.FaceName = new PBString("Tahoma");
    this.TextColor = new PBLong(33554432);
    this.BackColor = new PBLong(67108864);
    this.Text = new PBString("Enable Serial or Lot numbers");
    // The handler is attached before OnInitialUpdate runs, so it is in place once the control's
    // initial update has happened.
    this.ClickedEvent += clicked;
    this.OnInitialUpdate();
}
            public c__cbx_enable_item_number() {
    _init();
}
}

            /// <summary>
            /// Day-count dropdown paired with cbx_pack_paid_invoice, which enables it. Its Y of
            /// 1736 puts it level with that checkbox at 1752.
            /// </summary>
            [PBFieldInfoCollection(new object[] {
                "X", 1056, typeof(PBInt),
                "Y", 1736, typeof(PBInt),
                "Width", 480, typeof(PBInt),
                "Height", 300, typeof(PBInt),
                "TabOrder", 100, typeof(PBInt),
                "TextSize", -10, typeof(PBInt),
                "Weight", 400, typeof(PBInt),
                "FaceName", "Tahoma", typeof(PBString),
                "TextColor", 33554432, typeof(PBLong),
                "Enabled", false, typeof(PBBoolean),
                "Sorted", false, typeof(PBBoolean),
            })]
            public class c__ddlb_paid_invoices : PBDropDownListBox {
            void _init() {
    this.X = new PBInt(1056);
    this.Y = new PBInt(1736);
    this.Width = new PBInt(480);
    this.Height = new PBInt(300);
    this.TabOrder = new PBInt(100);
    this.TextSize = new PBInt(-10);
    this.Weight = new PBInt(400);
    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBFontCharSetAnsi);
    this.FontPitch = new PBFontPitchValue(PBFontPitch.PBFontPitchVariable);
    this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBFontFamilySwiss);
    this.FaceName = new PBString("Tahoma");
    this.TextColor = new PBLong(33554432);
    // Starts disabled because its checkbox starts unchecked. Only that checkbox's clicked handler
    // enables it.
    this.Enabled = new PBBoolean(false);
    // Sorting is off so the entries keep their given order. With text sorting, "10 days" would
    // come before "2 days" and an entry's position would no longer equal its day count.
    this.Sorted = new PBBoolean(false);
    // Loads 30 entries into a one-based array bounded 1 to 30, so entry n reads as n days. For
    // example, entry 7 is "7 days".
    this.Item.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 30 }), new PBString[] {"1 day", "2 days", "3 days", "4 days", "5 days", "6 days", "7 days", "8 days", "9 days", "10 days", "11 days", "12 days", "13 days", "14 days", "15 days ", "16 days", "17 days", "18 days", "19 days", "20 days", "21 days", "22 days ", "23 days", "24 days", "25 days", "26 days", "27 days", "28 days", "29 days", "30 days"}));
    this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.PBBorderStyleStyleLowered);
    this.OnInitialUpdate();
}
            public c__ddlb_paid_invoices() {
    _init();
}
}

            /// <summary>
            /// Checkbox that turns the paid-invoice age limit on or off. It starts unchecked, which
            /// matches its dropdown starting disabled.
            /// </summary>
            [PBFieldInfoCollection(new object[] {
                "X", 105, typeof(PBInt),
                "Y", 1752, typeof(PBInt),
                "Width", 864, typeof(PBInt),
                "Height", 80, typeof(PBInt),
                "TextSize", -10, typeof(PBInt),
                "Weight", 400, typeof(PBInt),
                "FaceName", "Tahoma", typeof(PBString),
                "TextColor", 33554432, typeof(PBLong),
                "BackColor", 67108864, typeof(PBLong),
                "Text", "Paid Invoices not older than", typeof(PBString),
            })]
            public class c__cbx_pack_paid_invoice : PBCheckBox {

                // Enables ddlb_paid_invoices to match this box's check. It then sets
                // cbx_pack_all.Enabled to the OR of this box, cbx_packorder and cbx_packreceipt.
                // The first path goes through Parent, which is the tab page. The second goes
                // Parent.Parent.Parent up to the window, then back down to the same
                // tabpage_general.
                [PBEvent("clicked")]
                [PBEventToken(PBEventTokens.CreateScript)]
                public override PBLong clicked() {
                    PBLong l_return_value_ancestor = PBLong.DefaultValue;

                    ((c__w_system_settings.c__tab_settings.c__tabpage_general)this.Parent).ddlb_paid_invoices.Enabled = this.Checked;

                    ((c__w_system_settings)this.Parent.Parent.Parent).tab_settings.tabpage_general.cbx_pack_all.Enabled = (this.Checked | ((c__w_system_settings.c__tab_settings.c__tabpage_general)this.Parent).cbx_packorder.Checked | ((c__w_system_settings.c__tab_settings.c__tabpage_general)this.Parent).cbx_packreceipt.Checked);
                    // Once no pack box is checked, cbx_pack_all is also unchecked so that it
                    // cannot stay checked while disabled. For example, with cbx_packorder and
                    // cbx_packreceipt both off, unchecking this box makes the OR false, which
                    // disables cbx_pack_all and clears it. If any box is still checked, the
                    // current check of cbx_pack_all is kept.
                    if((bool)(!((c__w_system_settings)this.Parent.Parent.Parent).tab_settings.tabpage_general.cbx_pack_all.Enabled)) {

                        ((c__w_system_settings)this.Parent.Parent.Parent).tab_settings.tabpage_general.cbx_pack_all.Checked = new PBBoolean(false);
                    }

                    // Returns 0 on both branches.
                    return new PBLong(0);
                }
            void _init() {
    this.X = new PBInt(105);
    this.Y = new PBInt(1752);
    this.Width = new PBInt(864);
    this.Height = new PBInt(80);
    this.TextSize = new PBInt(-10);
    this.Weight = new PBInt(400);
    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBFontCharSetAnsi);
    this.FontPitch = new PBFontPitchValue(PBFontPitch.PBFontPitchVariable);
    this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBFontFamilySwiss);
    this.FaceName = new PBString("Tahoma");
    this.TextColor = new PBLong(33554432);
    this.BackColor = new PBLong(67108864);
    this.Text = new PBString("Paid Invoices not older than");
    // Without this subscription, clicking would neither enable the dropdown nor update
    // cbx_pack_all.
    this.ClickedEvent += clicked;
    this.OnInitialUpdate();
}
            public c__cbx_pack_paid_invoice() {
    _init();
}
}

            /// <summary>
            /// Day-count dropdown paired with cbx_packreceipt. It sits at Y 1848, level with that
            /// checkbox at 1864.
            /// </summary>
            [PBFieldInfoCollection(new object[] {
                "X", 1056, typeof(PBInt),
                "Y", 1848, typeof(PBInt),
                "Width", 480, typeof(PBInt),
                "Height", 400, typeof(PBInt),
                "TabOrder", 100, typeof(PBInt),
                "TextSize", -10, typeof(PBInt),
                "Weight", 400, typeof(PBInt),
                "FaceName", "Tahoma", typeof(PBString),
                "TextColor", 33554432, typeof(PBLong),
                "Enabled", false, typeof(PBBoolean),
                "Sorted", false, typeof(PBBoolean),
            })]
            public class c__ddlb_receipt : PBDropDownListBox {
            void _init() {
    this.X = new PBInt(1056);
    this.Y = new PBInt(1848);
    this.Width = new PBInt(480);
    this.Height = new PBInt(400);
    this.TabOrder = new PBInt(100);
    this.TextSize = new PBInt(-10);
    this.Weight = new PBInt(400);
    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBFontCharSetAnsi);
    this.FontPitch = new PBFontPitchValue(PBFontPitch.PBFontPitchVariable);
    this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBFontFamilySwiss);
    this.FaceName = new PBString("Tahoma");
    this.TextColor = new PBLong(33554432);
    // Disabled at start. cbx_packreceipt's clicked handler is what enables it.
    this.Enabled = new PBBoolean(false);
    this.Sorted = new PBBoolean(false);
    // Same 1-to-30 day list as the paid-invoice dropdown, in unsorted order, so an entry's
    // position equals its number of days.
    this.Item.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 30 }), new PBString[] {"1 day", "2 days", "3 days", "4 days", "5 days", "6 days", "7 days", "8 days", "9 days", "10 days", "11 days", "12 days", "13 days", "14 days", "15 days", "16 days", "17 days", "18 days", "19 days", "20 days", "21 days", "22 days", "23 days", "24 days", "25 days", "26 days", "27 days", "28 days", "29 days", "30 days"}));
    this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.PBBorderStyleStyleLowered);
    this.OnInitialUpdate();
}
            public c__ddlb_receipt() {
    _init();
}
}

            /// <summary>
            /// Checkbox for the sales-receipt age limit. It takes part in the same three-way rule
            /// for cbx_pack_all as the paid-invoice box.
            /// </summary>
            [PBFieldInfoCollection(new object[] {
                "X", 105, typeof(PBInt),
                "Y", 1864, typeof(PBInt),
                "Width", 864, typeof(PBInt),
                "Height", 80, typeof(PBInt),
                "TextSize", -10, typeof(PBInt),
                "Weight", 400, typeof(PBInt),
                "FaceName", "Tahoma", typeof(PBString),
                "TextColor", 33554432, typeof(PBLong),
                "BackColor", 67108864, typeof(PBLong),
                "Text", "Sales Receipts not older than", typeof(PBString),
            })]
            public class c__cbx_packreceipt : PBCheckBox {

                // Mirrors the paid-invoice handler but enables ddlb_receipt. In the OR it uses
                // cbx_pack_paid_invoice instead of this box's own counterpart, so whichever of the
                // two is clicked, the same three boxes are tested: cbx_packorder,
                // cbx_pack_paid_invoice and cbx_packreceipt.
                [PBEvent("clicked")]
                [PBEventToken(PBEventTokens.CreateScript)]
                public override PBLong clicked() {
                    PBLong l_return_value_ancestor = PBLong.DefaultValue;

                    ((c__w_system_settings.c__tab_settings.c__tabpage_general)this.Parent).ddlb_receipt.Enabled = this.Checked;

                    ((c__w_system_settings)this.Parent.Parent.Parent).tab_settings.tabpage_general.cbx_pack_all.Enabled = (this.Checked | ((c__w_system_settings.c__tab_settings.c__tabpage_general)this.Parent).cbx_packorder.Checked | ((c__w_system_settings.c__tab_settings.c__tabpage_general)this.Parent).cbx_pack_paid_invoice.Checked);
                    // For example, if this box and cbx_pack_paid_invoice are unchecked but
                    // cbx_packorder is checked, the OR is true. cbx_pack_all stays enabled and
                    // keeps its check, and this branch is skipped.
                    if((bool)(!((c__w_system_settings)this.Parent.Parent.Parent).tab_settings.tabpage_general.cbx_pack_all.Enabled)) {

                        ((c__w_system_settings)this.Parent.Parent.Parent).tab_settings.tabpage_general.cbx_pack_all.Checked = new PBBoolean(false);
                    }

                    return new PBLong(0);
                }
            void _init() {
    this.X = new PBInt(105);
    this.Y = new PBInt(1864);
    this.Width = new PBInt(864);
    this.Height = new PBInt(80);
    this.TextSize = new PBInt(-10);
    this.Weight = new PBInt(400);
    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBFontCharSetAnsi);
    this.FontPitch = new PBFontPitchValue(PBFontPitch.PBFontPitchVariable);
    this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBFontFamilySwiss);
    this.FaceName = new PBString("Tahoma");
    this.TextColor = new PBLong(33554432);
    this.BackColor = new PBLong(67108864);
    this.Text = new PBString("Sales Receipts not older than");
    // Attached before OnInitialUpdate, the same way as the other clicked handlers here.
    this.ClickedEvent += clicked;
    this.OnInitialUpdate();
}
            public c__cbx_packreceipt() {
    _init();
}
}

            /// <summary>
            /// Plain on/off setting with no handler. Its state is only read or written by code
            /// outside this class.
            /// </summary>
            [PBFieldInfoCollection(new object[] {
                "X", 105, typeof(PBInt),
                "Y", 864, typeof(PBInt),
                "Width", 1417, typeof(PBInt),
                "Height", 80, typeof(PBInt),
                "TextSize", -10, typeof(PBInt),
                "Weight", 400, typeof(PBInt),
                "FaceName", "Tahoma", typeof(PBString),
                "TextColor", 33554432, typeof(PBLong),
                "BackColor", 67108864, typeof(PBLong),
                "Text", "All items are available at all locations", typeof(PBString),
            })]
            public class c__cbx_itemsalllocations : PBCheckBox {
            void _init() {
    this.X = new PBInt(105);
    this.Y = new PBInt(864);
    this.Width = new PBInt(1417);
    this.Height = new PBInt(80);
    this.TextSize = new PBInt(-10);
    this.Weight = new PBInt(400);
    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBFontCharSetRussian);
    this.FontPitch = new PBFontPitchValue(PBFontPitch.PBFontPitchVariable);
    this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBFontFamilySwiss);
    this.FaceName = new PBString("Tahoma");
    this.TextColor = new PBLong(33554432);
    this.BackColor = new PBLong(67108864);
    this.Text = new PBString("All items are available at all locations");
    this.OnInitialUpdate();
}
            public c__cbx_itemsalllocations() {
    _init();
}
}

            /// <summary>
            /// Plain on/off setting with no handler. It starts unchecked, since Checked is not
            /// assigned.
            /// </summary>
            [PBFieldInfoCollection(new object[] {
                "X", 105, typeof(PBInt),
                "Y", 340, typeof(PBInt),
                "Width", 901, typeof(PBInt),
                "Height", 80, typeof(PBInt),
                "TextSize", -10, typeof(PBInt),
                "Weight", 400, typeof(PBInt),
                "FaceName", "Tahoma", typeof(PBString),
                "TextColor", 33554432, typeof(PBLong),
                "BackColor", 67108864, typeof(PBLong),
                "Text", "Manager approval is required", typeof(PBString),
            })]
            public class c__cbx_managerapproval : PBCheckBox {
            // Uses the Russian charset like the other controls near the top of the page. The
            // dropdowns and the pack checkboxes use the ANSI charset.
            void _init() {
    this.X = new PBInt(105);
    this.Y = new PBInt(340);
    this.Width = new PBInt(901);
    this.Height = new PBInt(80);
    this.TextSize = new PBInt(-10);
    this.Weight = new PBInt(400);
    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBFontCharSetRussian);
    this.FontPitch = new PBFontPitchValue(PBFontPitch.PBFontPitchVariable);
    this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBFontFamilySwiss);
    this.FaceName = new PBString("Tahoma");
    this.TextColor = new PBLong(33554432);
    this.BackColor = new PBLong(67108864);
    this.Text = new PBString("Manager approval is required");
    this.OnInitialUpdate();
}
            public c__cbx_managerapproval() {
    _init();
}
}
        }
    }
}
