/*
 * Builds part of a PowerBuilder window for editing one user. The window keeps identity strings,
 * row and save state, and two sets of boolean permission flags: ib_* and ib_new_*. It also defines
 * checkbox controls. Each checkbox sets its own layout and font in _init, which its constructor
 * calls. Some checkboxes wire a clicked handler that casts Parent to the window and either copies
 * its Checked state into an ib_new_* flag or, for Admin, enables and checks the parent's
 * cbx_reports and cbx_settings together, or disables and clears them.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using System.Windows.Forms;

public partial class c__w_edit_user_manager : PBWindow
{
    // ---- Variables ----
    [PBVariable(VariableTypeKind.Instance, "is_list_id", null, "w_edit_user_manager", null, null, default(PBModifier), "")]
    public PBString is_list_id;

    /// <summary>
    /// Like the other PBString fields here, the attribute gives is_name no declared type or default
    /// and an empty init text, unlike the boolean flags below.
    /// </summary>
    [PBVariable(VariableTypeKind.Instance, "is_name", null, "w_edit_user_manager", null, null, default(PBModifier), "")]
    public PBString is_name;

    [PBVariable(VariableTypeKind.Instance, "is_login", null, "w_edit_user_manager", null, null, default(PBModifier), "")]
    public PBString is_login;

    [PBVariable(VariableTypeKind.Instance, "is_password", null, "w_edit_user_manager", null, null, default(PBModifier), "")]
    public PBString is_password;

    /// <summary>
    /// Each ib_* flag in this group declares false as its default in two places: the attribute's
    /// value and type arguments, and its init text. Keep them consistent when adding a flag.
    /// </summary>
    [PBVariable(VariableTypeKind.Instance, "ib_rec_po", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_rec_po = false")]
    public PBBoolean ib_rec_po;

    [PBVariable(VariableTypeKind.Instance, "ib_show_cost", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_show_cost = false")]
    public PBBoolean ib_show_cost;

    [PBVariable(VariableTypeKind.Instance, "ib_edit_bar", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_edit_bar = false")]
    public PBBoolean ib_edit_bar;

    [PBVariable(VariableTypeKind.Instance, "ib_inv_count", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_inv_count = false")]
    public PBBoolean ib_inv_count;

    [PBVariable(VariableTypeKind.Instance, "ib_sales", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_sales = false")]
    public PBBoolean ib_sales;

    [PBVariable(VariableTypeKind.Instance, "ib_credit_limit", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_credit_limit = false")]
    public PBBoolean ib_credit_limit;

    [PBVariable(VariableTypeKind.Instance, "ib_edit_price", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_edit_price = false")]
    public PBBoolean ib_edit_price;

    [PBVariable(VariableTypeKind.Instance, "ib_sales_order", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_sales_order = false")]
    public PBBoolean ib_sales_order;

    [PBVariable(VariableTypeKind.Instance, "ib_invoice", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_invoice = false")]
    public PBBoolean ib_invoice;

    [PBVariable(VariableTypeKind.Instance, "ib_credit_memo_etc", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_credit_memo_etc = false")]
    public PBBoolean ib_credit_memo_etc;

    [PBVariable(VariableTypeKind.Instance, "ib_usual_transfer", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_usual_transfer = false")]
    public PBBoolean ib_usual_transfer;

    [PBVariable(VariableTypeKind.Instance, "ib_quick_transfer", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_quick_transfer = false")]
    public PBBoolean ib_quick_transfer;

    [PBVariable(VariableTypeKind.Instance, "ib_filter_customers", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_filter_customers = false")]
    public PBBoolean ib_filter_customers;

    [PBVariable(VariableTypeKind.Instance, "ib_switch_sites", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_switch_sites = false")]
    public PBBoolean ib_switch_sites;

    [PBVariable(VariableTypeKind.Instance, "ib_admin", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_admin = false")]
    public PBBoolean ib_admin;

    [PBVariable(VariableTypeKind.Instance, "ib_reports", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_reports = false")]
    public PBBoolean ib_reports;

    [PBVariable(VariableTypeKind.Instance, "ib_settings", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_settings = false")]
    public PBBoolean ib_settings;

    /// <summary>
    /// This second group mirrors names from the first with a new_ prefix. Of these, only
    /// ib_new_switch_sites and ib_new_credit_memo_etc are assigned by the click handlers in this
    /// class.
    /// </summary>
    [PBVariable(VariableTypeKind.Instance, "ib_new_credit_limit", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_new_credit_limit = false")]
    public PBBoolean ib_new_credit_limit;

    [PBVariable(VariableTypeKind.Instance, "ib_new_edit_price", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_new_edit_price = false")]
    public PBBoolean ib_new_edit_price;

    [PBVariable(VariableTypeKind.Instance, "ib_new_inv_count", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_new_inv_count = false")]
    public PBBoolean ib_new_inv_count;

    [PBVariable(VariableTypeKind.Instance, "ib_new_rec_po", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_new_rec_po = false")]
    public PBBoolean ib_new_rec_po;

    [PBVariable(VariableTypeKind.Instance, "ib_new_sales_order", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_new_sales_order = false")]
    public PBBoolean ib_new_sales_order;

    [PBVariable(VariableTypeKind.Instance, "ib_new_invoice", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_new_invoice = false")]
    public PBBoolean ib_new_invoice;

    [PBVariable(VariableTypeKind.Instance, "ib_new_credit_memo_etc", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_new_credit_memo_etc = false")]
    public PBBoolean ib_new_credit_memo_etc;

    [PBVariable(VariableTypeKind.Instance, "ib_new_filter_customers", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_new_filter_customers = false")]
    public PBBoolean ib_new_filter_customers;

    [PBVariable(VariableTypeKind.Instance, "ib_new_switch_sites", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_new_switch_sites = false")]
    public PBBoolean ib_new_switch_sites;

    [PBVariable(VariableTypeKind.Instance, "is_sales_rep", null, "w_edit_user_manager", null, null, default(PBModifier), "")]
    public PBString is_sales_rep;

    /// <summary>
    /// Declared with no default in its attribute, like the PBString fields, so it has no initial
    /// value recorded there.
    /// </summary>
    [PBVariable(VariableTypeKind.Instance, "ii_row_count", null, "w_edit_user_manager", null, null, default(PBModifier), "")]
    public PBInt ii_row_count;

    /// <summary>
    /// Declared false by default through the same attribute pattern as the permission flags.
    /// </summary>
    [PBVariable(VariableTypeKind.Instance, "ib_perform_save", null, "w_edit_user_manager", false, typeof(PBBoolean), default(PBModifier), "ib_perform_save = false")]
    public PBBoolean ib_perform_save;

    /// <summary>
    /// This is the only field here with no PBVariable attribute, so no instance-variable name,
    /// default or init text is recorded for it as for the others.
    /// </summary>
    public PBBoolean ib_close;

    // ========================================================
    // CheckBox: cbx_switch_sites
    // ========================================================
    [PBFieldInfoCollection(
        "X", 133, typeof(PBInt),
        "Y", 2028, typeof(PBInt),
        "Width", 622, typeof(PBInt),
        "Height", 80, typeof(PBInt),
        "TextSize", -8, typeof(PBInt),
        "Weight", 400, typeof(PBInt),
        "FaceName", "Tahoma", typeof(PBString),
        "TextColor", 0x02000000, typeof(PBLong),
        "BackColor", 0x04000000, typeof(PBLong),
        "Text", "Switch sites", typeof(PBString)
    )]
    public class c__cbx_switch_sites : PBCheckBox
    {
        /// <summary>
        /// Bound to pbm_bnclicked, so it runs when the button-click notification reaches the
        /// checkbox. By then Checked already holds the state the user just toggled to.
        /// </summary>
        [PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_bnclicked)]
        public override PBLong clicked()
        {
            // ( ( w_edit_user_manager ) this.Parent ).ib_new_switch_sites = this.Checked
            ((c__w_edit_user_manager)this.Parent).ib_new_switch_sites = this.Checked;

            // Returns 0, the same value each clicked handler in this class returns.
            return new PBLong(0);
        }

        void _init()
        {
            // These layout values repeat the PBFieldInfoCollection attribute above. A change made
            // in only one place leaves the attribute and the live control disagreeing.
            this.X = new PBInt(133);
            this.Y = new PBInt(2028);
            this.Width = new PBInt(622);
            this.Height = new PBInt(80);
            // A negative TextSize in PowerBuilder means a size in points, so -8 gives 8-point
            // text. A positive value would be read as pixels.
            this.TextSize = new PBInt(-8);
            this.Weight = new PBInt(400);
            // This control uses the Ansi character set, while the other checkboxes set
            // RussianCharSet, even though all of them use Tahoma.
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(0x02000000);
            this.BackColor = new PBLong(0x04000000);
            this.Text = new PBString("Switch sites");

            // Subscribing before OnInitialUpdate makes every later click run clicked and copy
            // Checked into the window's ib_new_switch_sites.
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            // Called last, after all properties and the handler are in place, so the initial
            // update sees the finished configuration.
            this.OnInitialUpdate();
        }

        /// <summary>
        /// The constructor only runs _init, so every instance is fully laid out and wired as soon
        /// as it is created.
        /// </summary>
        public c__cbx_switch_sites() { _init(); }
    }

    // ========================================================
    // CheckBox: cbx_quick_transfers
    // ========================================================
    [PBFieldInfoCollection(
        "X", 215, typeof(PBInt),
        "Y", 1708, typeof(PBInt),
        "Width", 699, typeof(PBInt),
        "Height", 80, typeof(PBInt),
        "TabOrder", 160, typeof(PBInt),
        "TextSize", -8, typeof(PBInt),
        "Weight", 400, typeof(PBInt),
        "FaceName", "Tahoma", typeof(PBString),
        "TextColor", 0x02000000, typeof(PBLong),
        "BackColor", 0x04000000, typeof(PBLong),
        "Enabled", false, typeof(PBBoolean),
        "Text", "Quick Transfers", typeof(PBString)
    )]
    public class c__cbx_quick_transfers : PBCheckBox
    {
        /// <summary>
        /// This handler changes no window state. Clicking Quick Transfers sets none of the
        /// permission flags.
        /// </summary>
        [PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_bnclicked)]
        public override PBLong clicked()
        {
            return new PBLong(0);
        }

        void _init()
        {
            this.X = new PBInt(215);
            this.Y = new PBInt(1708);
            this.Width = new PBInt(699);
            this.Height = new PBInt(80);
            this.TabOrder = new PBInt(160);
            this.TextSize = new PBInt(-8);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(0x02000000);
            this.BackColor = new PBLong(0x04000000);
            // The control starts disabled, matching the attribute. No code in this class enables
            // it.
            this.Enabled = new PBBoolean(false);
            this.Text = new PBString("Quick Transfers");

            // This uses -= rather than +=. Removing a delegate that was never added leaves the
            // event unchanged, so ClickedEvent gets no subscription to clicked from this line.
            this.ClickedEvent -= new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }

        public c__cbx_quick_transfers() { _init(); }
    }

    // ========================================================
    // CheckBox: cbx_settings
    // ========================================================
    [PBFieldInfoCollection(
        "X", 215, typeof(PBInt),
        "Y", 1948, typeof(PBInt),
        "Width", 622, typeof(PBInt),
        "Height", 80, typeof(PBInt),
        "TabOrder", 150, typeof(PBInt),
        "TextSize", -8, typeof(PBInt),
        "Weight", 400, typeof(PBInt),
        "FaceName", "Tahoma", typeof(PBString),
        "TextColor", 0x02000000, typeof(PBLong),
        "BackColor", 0x04000000, typeof(PBLong),
        "Enabled", false, typeof(PBBoolean),
        "Text", "Settings", typeof(PBString)
    )]
    public class c__cbx_settings : PBCheckBox
    {
        /// <summary>
        /// cbx_settings overrides no clicked event and wires no handler. Its Enabled and Checked
        /// state is set from cbx_admin's clicked handler.
        /// </summary>
        void _init()
        {
            this.X = new PBInt(215);
            this.Y = new PBInt(1948);
            this.Width = new PBInt(622);
            this.Height = new PBInt(80);
            this.TabOrder = new PBInt(150);
            this.TextSize = new PBInt(-8);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(0x02000000);
            this.BackColor = new PBLong(0x04000000);
            // Starts disabled. It becomes usable only after the Admin checkbox is checked.
            this.Enabled = new PBBoolean(false);
            this.Text = new PBString("Settings");

            this.OnInitialUpdate();
        }

        /// <summary>
        /// Runs _init so every instance gets its layout on creation.
        /// </summary>
        public c__cbx_settings() { _init(); }
    }

    // ========================================================
    // CheckBox: cbx_reports
    // ========================================================
    [PBFieldInfoCollection(
        "Visible", false, typeof(PBBoolean),
        "X", 215, typeof(PBInt),
        "Y", 1868, typeof(PBInt),
        "Width", 654, typeof(PBInt),
        "Height", 80, typeof(PBInt),
        "TabOrder", 150, typeof(PBInt),
        "TextSize", -8, typeof(PBInt),
        "Weight", 400, typeof(PBInt),
        "FaceName", "Tahoma", typeof(PBString),
        "TextColor", 0x02000000, typeof(PBLong),
        "BackColor", 0x04000000, typeof(PBLong),
        "Enabled", false, typeof(PBBoolean),
        "Text", "Sales && Payment Reports", typeof(PBString)
    )]
    public class c__cbx_reports : PBCheckBox
    {
        /// <summary>
        /// Like cbx_settings, this control has no handler of its own. Admin drives its Enabled and
        /// Checked state.
        /// </summary>
        void _init()
        {
            // Hidden at creation, so Admin can enable and check it without the user ever seeing
            // it.
            this.Visible = new PBBoolean(false);
            this.X = new PBInt(215);
            this.Y = new PBInt(1868);
            this.Width = new PBInt(654);
            this.Height = new PBInt(80);
            // Shares tab order 150 with cbx_settings, so the attribute values give the two
            // controls the same position in the tab sequence.
            this.TabOrder = new PBInt(150);
            this.TextSize = new PBInt(-8);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(0x02000000);
            this.BackColor = new PBLong(0x04000000);
            this.Enabled = new PBBoolean(false);
            // A single & in button text marks a mnemonic character, so the doubled && shows as one
            // literal ampersand: Sales & Payment Reports.
            this.Text = new PBString("Sales && Payment Reports");

            this.OnInitialUpdate();
        }

        public c__cbx_reports() { _init(); }
    }

    // ========================================================
    // CheckBox: cbx_admin
    // ========================================================
    [PBFieldInfoCollection(
        "X", 137, typeof(PBInt),
        "Y", 1788, typeof(PBInt),
        "Width", 343, typeof(PBInt),
        "Height", 80, typeof(PBInt),
        "TextSize", -8, typeof(PBInt),
        "Weight", 400, typeof(PBInt),
        "FaceName", "Tahoma", typeof(PBString),
        "TextColor", 0x02000000, typeof(PBLong),
        "BackColor", 0x04000000, typeof(PBLong),
        "Text", "Admin", typeof(PBString)
    )]
    public class c__cbx_admin : PBCheckBox
    {
        /// <summary>
        /// Keeps cbx_reports and cbx_settings locked to the Admin state rather than to any flag
        /// field. Neither branch writes ib_admin, ib_reports or ib_settings.
        /// </summary>
        [PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_bnclicked)]
        public override PBLong clicked()
        {
            // The cast assumes this checkbox sits directly on a c__w_edit_user_manager. Any other
            // parent makes the cast throw InvalidCastException.
            var parent = (c__w_edit_user_manager)this.Parent;
            // Checked already reflects the new state. If the user checks Admin, Checked is true
            // and both dependent boxes become enabled and checked. If the user then unchecks
            // Admin, both are disabled and cleared, so any separate choice on them is lost.
            if (this.Checked)
            {
                // Enabling comes before checking so the control is usable once it shows as
                // selected.
                parent.cbx_reports.Enabled = new PBBoolean(true);
                parent.cbx_reports.Checked = new PBBoolean(true);

                parent.cbx_settings.Enabled = new PBBoolean(true);
                parent.cbx_settings.Checked = new PBBoolean(true);
            }
            else
            {
                // Clearing Checked together with disabling means a disabled box is never left
                // showing a granted permission.
                parent.cbx_reports.Enabled = new PBBoolean(false);
                parent.cbx_reports.Checked = new PBBoolean(false);

                parent.cbx_settings.Enabled = new PBBoolean(false);
                parent.cbx_settings.Checked = new PBBoolean(false);
            }

            // Returns 0, matching the other handlers.
            return new PBLong(0);
        }

        void _init()
        {
            // No TabOrder is set here or in the attribute, the same as cbx_switch_sites, unlike
            // the disabled checkboxes that declare one.
            this.X = new PBInt(137);
            this.Y = new PBInt(1788);
            this.Width = new PBInt(343);
            this.Height = new PBInt(80);
            this.TextSize = new PBInt(-8);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(0x02000000);
            this.BackColor = new PBLong(0x04000000);
            this.Text = new PBString("Admin");

            // Subscribed before OnInitialUpdate, so the Admin cascade to cbx_reports and
            // cbx_settings runs on every later click.
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }

        public c__cbx_admin() { _init(); }
    }

    // ========================================================
    // CheckBox: cbx_credit_memos_etc
    // ========================================================
    [PBFieldInfoCollection(
        "X", 215, typeof(PBInt),
        "Y", 1332, typeof(PBInt),
        "Width", 745, typeof(PBInt),
        "Height", 80, typeof(PBInt),
        "TabOrder", 130, typeof(PBInt),
        "TextSize", -8, typeof(PBInt),
        "Weight", 400, typeof(PBInt),
        "FaceName", "Tahoma", typeof(PBString),
        "TextColor", 0x02000000, typeof(PBLong),
        "BackColor", 0x04000000, typeof(PBLong),
        "Enabled", false, typeof(PBBoolean),
        "Text", "Credit Memos, Sales Receipts, ", typeof(PBString)
    )]
    public partial class c__cbx_credit_memos_etc : PBCheckBox
    {
        /// <summary>
        /// Copies Checked straight into the window's ib_new_credit_memo_etc on each click, the same
        /// pattern cbx_switch_sites uses for ib_new_switch_sites. The flag therefore always matches
        /// the last state the user clicked to.
        /// </summary>
        [PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_bnclicked)]
        public override PBLong clicked()
        {
            // ( ( w_edit_user_manager ) this.Parent ).ib_new_credit_memo_etc = this.Checked
            ((c__w_edit_user_manager)this.Parent).ib_new_credit_memo_etc = this.Checked;

            // Returns 0 like the other clicked handlers.
            return new PBLong(0);
        }
    }
}
