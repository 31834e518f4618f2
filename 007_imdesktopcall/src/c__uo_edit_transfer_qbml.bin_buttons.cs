    /*
     * Part of a PowerBuilder user object for editing a transfer, with a header DataWindow and a
     * details DataWindow whose lines can carry extra bin lines grouped under a top-level line. The
     * instance fields hold the object's editing state, and destroy releases every child control
     * through the current session. Each button forwards its click to the parent object: one calls
     * uf_transfer_available, one asks dw_details to delete a row, and one inserts a copy of the
     * current detail line into that line's group and then triggers ue_add_row on the parent's own
     * parent. The header's ue_get_transfer_prefix reads a counter from the TransactionIncrements
     * table, creating the counter at 0 when it is missing, and returns "M-" followed by the
     * counter plus one.
     */
    using Sybase.PowerBuilder;
    using Sybase.PowerBuilder.Win;
    
    public partial class c__uo_edit_transfer_qbml : PBUserObject {
        /// <summary>
        /// Each attribute records the PowerBuilder name, owning object and, where given, the
        /// initial value of the field below it, so a changed initializer should be matched in its
        /// attribute.
        /// </summary>
        [PBVariableAttribute(VariableTypeKind.Instance, "is_mode", Type=null, ObjectType="uo_edit_transfer_qbml", Modifier = PBModifier.None)]
        public PBString is_mode = PBString.DefaultValue;

        /// <summary>
        /// Starts false, as both the initializer and the attribute's InitialValue say.
        /// </summary>
        [PBVariableAttribute(VariableTypeKind.Instance, "ib_replenish_sales_rates", Type=typeof(PBBoolean), ObjectType="uo_edit_transfer_qbml", InitialValue="False", Modifier = PBModifier.None)]
        public PBBoolean ib_replenish_sales_rates = new PBBoolean(false);

        [PBVariableAttribute(VariableTypeKind.Instance, "ib_replenish_desired", Type=typeof(PBBoolean), ObjectType="uo_edit_transfer_qbml", InitialValue="False", Modifier = PBModifier.None)]
        public PBBoolean ib_replenish_desired = new PBBoolean(false);

        [PBVariableAttribute(VariableTypeKind.Instance, "id_begin_date", Type=null, ObjectType="uo_edit_transfer_qbml", Modifier = PBModifier.None)]
        public PBDate id_begin_date = PBDate.DefaultValue;

        [PBVariableAttribute(VariableTypeKind.Instance, "id_end_date", Type=null, ObjectType="uo_edit_transfer_qbml", Modifier = PBModifier.None)]
        public PBDate id_end_date = PBDate.DefaultValue;

        [PBVariableAttribute(VariableTypeKind.Instance, "is_transfer_id", Type=null, ObjectType="uo_edit_transfer_qbml", Modifier = PBModifier.None)]
        public PBString is_transfer_id = PBString.DefaultValue;

        [PBVariableAttribute(VariableTypeKind.Instance, "il_location_id", Type=null, ObjectType="uo_edit_transfer_qbml", Modifier = PBModifier.None)]
        public PBLong il_location_id = PBLong.DefaultValue;

        [PBVariableAttribute(VariableTypeKind.Instance, "il_location_id_source", Type=null, ObjectType="uo_edit_transfer_qbml", Modifier = PBModifier.None)]
        public PBLong il_location_id_source = PBLong.DefaultValue;

        /// <summary>
        /// Each of these three DataWindowChild fields is created through the current session while
        /// the object is being constructed, so a session must already exist when this object is
        /// built.
        /// </summary>
        [PBVariableAttribute(VariableTypeKind.Instance, "idwc_um", Type=null, ObjectType="uo_edit_transfer_qbml", Modifier = PBModifier.None)]
        public PBDataWindowChild idwc_um = (PBDataWindowChild)PBSessionBase.GetCurrentSession().CreateInstance(typeof(PBDataWindowChild));

        [PBVariableAttribute(VariableTypeKind.Instance, "idwc_items", Type=null, ObjectType="uo_edit_transfer_qbml", Modifier = PBModifier.None)]
        public PBDataWindowChild idwc_items = (PBDataWindowChild)PBSessionBase.GetCurrentSession().CreateInstance(typeof(PBDataWindowChild));

        [PBVariableAttribute(VariableTypeKind.Instance, "idwc_bins", Type=null, ObjectType="uo_edit_transfer_qbml", Modifier = PBModifier.None)]
        public PBDataWindowChild idwc_bins = (PBDataWindowChild)PBSessionBase.GetCurrentSession().CreateInstance(typeof(PBDataWindowChild));

        [PBVariableAttribute(VariableTypeKind.Instance, "il_dddw_detail_height", Type=null, ObjectType="uo_edit_transfer_qbml", Modifier = PBModifier.None)]
        public PBLong il_dddw_detail_height = PBLong.DefaultValue;

        [PBVariableAttribute(VariableTypeKind.Instance, "ib_read_only", Type=typeof(PBBoolean), ObjectType="uo_edit_transfer_qbml", InitialValue="false", Modifier = PBModifier.None)]
        public PBBoolean ib_read_only = new PBBoolean(false);

        [PBVariableAttribute(VariableTypeKind.Instance, "ib_close_it", Type=typeof(PBBoolean), ObjectType="uo_edit_transfer_qbml", InitialValue="false", Modifier = PBModifier.None)]
        public PBBoolean ib_close_it = new PBBoolean(false);

        [PBVariableAttribute(VariableTypeKind.Instance, "is_type", Type=null, ObjectType="uo_edit_transfer_qbml", Modifier = PBModifier.None)]
        public PBString is_type = PBString.DefaultValue;

        [PBVariableAttribute(VariableTypeKind.Instance, "is_details_dataobject", Type=null, ObjectType="uo_edit_transfer_qbml", Modifier = PBModifier.None)]
        public PBString is_details_dataobject = PBString.DefaultValue;

        [PBVariableAttribute(VariableTypeKind.Instance, "ib_ischanged", Type=typeof(PBBoolean), ObjectType="uo_edit_transfer_qbml", InitialValue="false", Modifier = PBModifier.None)]
        public PBBoolean ib_ischanged = new PBBoolean(false);

        [PBVariableAttribute(VariableTypeKind.Instance, "is_parent_site", Type=null, ObjectType="uo_edit_transfer_qbml", Modifier = PBModifier.None)]
        public PBString is_parent_site = PBString.DefaultValue;

        /// <summary>
        /// Unlike the other string fields, this one starts as an explicit empty string rather than
        /// PBString.DefaultValue.
        /// </summary>
        [PBVariableAttribute(VariableTypeKind.Instance, "is_inventoryitem", Type=typeof(PBString), ObjectType="uo_edit_transfer_qbml", InitialValue="\"\"", Modifier = PBModifier.None)]
        public PBString is_inventoryitem = new PBString("");

        /// <summary>
        /// Construction runs _init, which sets up the object before any event can be handled.
        /// </summary>
        public c__uo_edit_transfer_qbml() {
            this._init();
        }

        [PBEventAttribute("destroy")]
        public override void destroy() {
            Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cb_available);
            Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cb_delete_bin);
            Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cb_add_bin);
            Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.dw_header);
            Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.dw_details);
            Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cb_add_line);
            Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cb_delete_line);
            Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cb_save);
            Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cb_apply);
            Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cb_print);
            Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cb_cancel);
        }

        /// <summary>
        /// These attribute values match what _init assigns. Because the button starts both hidden
        /// and disabled, a user cannot click it while these initial values hold.
        /// </summary>
        [PBFieldInfoCollectionAttribute(new object[] {
                "Visible",
                false,
                typeof(PBBoolean),
                "X",
                1806,
                typeof(PBInt),
                "Y",
                1688,
                typeof(PBInt),
                "Width",
                453,
                typeof(PBInt),
                "Height",
                92,
                typeof(PBInt),
                "TabOrder",
                30,
                typeof(PBInt),
                "BringToTop",
                true,
                typeof(PBBoolean),
                "TextSize",
                -8,
                typeof(PBInt),
                "Weight",
                400,
                typeof(PBInt),
                "FaceName",
                "Tahoma",
                typeof(PBString),
                "Enabled",
                false,
                typeof(PBBoolean),
                "Text",
                "Transfer available ",
                typeof(PBString)})]
        public class c__cb_available : PBCommandButton {

            // Hands all of the work to the parent's uf_transfer_available and always returns 0.
            [PBEventTokenAttribute(PBEventTokens.Parm)]
            [PBEventAttribute("clicked")]
            public override PBLong clicked() {
                PBLong ll_row = PBLong.DefaultValue;
                ((c__uo_edit_transfer_qbml)(this.Parent)).uf_transfer_available();
                return new PBLong(0);
            }

            public c__cb_available() {
                this._init();
            }

            private void _init() {
                this.Visible = new PBBoolean(false);
                this.X = new PBInt(1806);
                this.Y = new PBInt(1688);
                this.Width = new PBInt(453);
                this.Height = new PBInt(92);
                this.TabOrder = new PBInt(30);
                this.BringToTop = new PBBoolean(true);
                this.TextSize = new PBInt(-8);
                this.Weight = new PBInt(400);
                // This button sets a Russian character set, while the two bin buttons set Ansi.
                this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
                this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                this.FaceName = new PBString("Tahoma");
                Enabled = new PBBoolean(false);
                this.Text = new PBString("Transfer available ");
                // The clicked handler is attached only inside _init, just before OnInitialUpdate
                // runs, so clicks are handled only once construction has finished.
                this.ClickedEvent += new PBM_EventHandler(this.clicked);
                this.OnInitialUpdate();
            }
        }

        /// <summary>
        /// Delete Bin sits at X 3515, just to the right of Add Bin, which starts at 3200 with width
        /// 302 and ends at 3502, leaving a gap of 13 units on the same Y of 1688.
        /// </summary>
        [PBFieldInfoCollectionAttribute(new object[] {
                "X",
                3515,
                typeof(PBInt),
                "Y",
                1688,
                typeof(PBInt),
                "Width",
                302,
                typeof(PBInt),
                "Height",
                92,
                typeof(PBInt),
                "TabOrder",
                20,
                typeof(PBInt),
                "TextSize",
                -8,
                typeof(PBInt),
                "Weight",
                400,
                typeof(PBInt),
                "FaceName",
                "Tahoma",
                typeof(PBString),
                "Text",
                "Delete Bin",
                typeof(PBString)})]
        public class c__cb_delete_bin : PBCommandButton {

            // Which row is removed, and any check before removing it, is left to
            // dw_details.ue_delete_row. This handler always returns 0.
            [PBEventAttribute("clicked")]
            [PBEventTokenAttribute(PBEventTokens.Parm)]
            public override PBLong clicked() {
                PBLong ll_row = PBLong.DefaultValue;
                ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.ue_delete_row();
                return new PBLong(0);
            }

            public c__cb_delete_bin() {
                this._init();
            }

            private void _init() {
                this.X = new PBInt(3515);
                this.Y = new PBInt(1688);
                this.Width = new PBInt(302);
                this.Height = new PBInt(92);
                this.TabOrder = new PBInt(20);
                this.TextSize = new PBInt(-8);
                this.Weight = new PBInt(400);
                this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);
                this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                this.FaceName = new PBString("Tahoma");
                this.Text = new PBString("Delete Bin");
                this.ClickedEvent += new PBM_EventHandler(this.clicked);
                this.OnInitialUpdate();
            }
        }

        [PBFieldInfoCollectionAttribute(new object[] {
                "X",
                3200,
                typeof(PBInt),
                "Y",
                1688,
                typeof(PBInt),
                "Width",
                302,
                typeof(PBInt),
                "Height",
                92,
                typeof(PBInt),
                "TabOrder",
                20,
                typeof(PBInt),
                "TextSize",
                -8,
                typeof(PBInt),
                "Weight",
                400,
                typeof(PBInt),
                "FaceName",
                "Tahoma",
                typeof(PBString),
                "Text",
                "Add Bin",
                typeof(PBString)})]
        public class c__cb_add_bin : PBCommandButton {

            [PBEventTokenAttribute(PBEventTokens.Parm)]
            [PBEventAttribute("clicked")]
            public override PBLong clicked() {
                PBLong ll_row = PBLong.DefaultValue;
                PBLong ll_insert = PBLong.DefaultValue;
                // Holds the row before which the new line is inserted. A value of 0 makes
                // InsertRow append at the end.
                PBLong ll_parent = PBLong.DefaultValue;
                PBString ls_group = PBString.DefaultValue;
                PBLong ll_control_flag = PBLong.DefaultValue;
                // ll_row is the current row. Every GetItem below reads from it, so the copied
                // item, description, unit of measure and conversion ratio always come from the
                // line that was current when the button was pressed. When no row is current,
                // GetRow returns 0 and no line is added.
                ll_row = ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.GetRow();
                if((PBBoolean)(ll_row < new PBLong(1))) {
                    return new PBLong(0);
                }
                // Starts at 0, so when the current row is the last row the new line is appended.
                ll_parent = new PBLong(0);
                // When rows follow the current one, the search looks only at the rows after it for
                // the next top-level line, meaning one whose parent is null or empty. Example: row
                // 1 is top-level with lineid A, row 2 has parent A, and row 3 is top-level with
                // lineid B. With row 1 current, Find searches rows 2 to 3 and returns 3. The new
                // line is then inserted at 3, ahead of B and at the end of A's group. If no
                // top-level row follows, Find returns 0 and the line is appended.
                if((PBBoolean)(ll_row < ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.RowCount())) {
                    ll_parent = ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.Find(new PBString("isnull(parent) or parent = ''"), ll_row + new PBLong(1), ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.RowCount());
                }
                // The insert position is always after ll_row, either at ll_row+1 or later, or at
                // the end. The current line therefore keeps its row number, so the reads from
                // ll_row below still return the original line's values. Columns not set below keep
                // the values InsertRow gives a new row.
                ll_insert = ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.InsertRow(ll_parent);
                ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.SetItem(ll_insert, new PBString("lineid"), Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Today(), new PBString("mmddyyyyhhmmssffffff")) + Sybase.PowerBuilder.PBSystemFunctions.String(ll_insert));
                // When gf_empty judges the current line's parent empty, the current line is itself
                // a top-level line and its lineid becomes the group key. Otherwise the current
                // line is already a bin, and its parent is copied. A new bin therefore always
                // points at the top-level line and never at another bin. Example: a bin with
                // parent A that is copied yields a new bin with parent A, not with the bin's own
                // lineid.
                if((PBBoolean)(c__gf_empty.gf_empty(((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.GetItemString(ll_row, new PBString("parent"))))) {
                    ls_group = ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.GetItemString(ll_row, new PBString("lineid"));
                }
                else {
                    ls_group = ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.GetItemString(ll_row, new PBString("parent"));
                }
                ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.SetItem(ll_insert, new PBString("parent"), ls_group);
                ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.SetItem(ll_insert, new PBString("inventoryitem"), ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.GetItemString(ll_row, new PBString("inventoryitem")));
                ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.SetItem(ll_insert, new PBString("description"), ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.GetItemString(ll_row, new PBString("description")));
                ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.SetItem(ll_insert, new PBString("unitofmeasure"), ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.GetItemString(ll_row, new PBString("unitofmeasure")));
                ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.SetItem(ll_insert, new PBString("unitofmeasureset"), ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.GetItemString(ll_row, new PBString("unitofmeasureset")));
                ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.SetItem(ll_insert, new PBString("conversionratio"), ((c__uo_edit_transfer_qbml)(this.Parent)).dw_details.GetItemDecimal(ll_row, new PBString("conversionratio")));
                ((c__uo_edit_transfer_qbml)(this.Parent)).GetParent().TriggerEvent(new PBString("ue_add_row"), new PBLong(0), ll_insert);
                // Just before this return, the parent's parent receives ue_add_row synchronously,
                // with 0 as the word argument and the new row number as the long argument. It has
                // run by the time the handler returns 0.
                return new PBLong(0);
            }

            public c__cb_add_bin() {
                this._init();
            }

            private void _init() {
                this.X = new PBInt(3200);
                this.Y = new PBInt(1688);
                this.Width = new PBInt(302);
                this.Height = new PBInt(92);
                this.TabOrder = new PBInt(20);
                this.TextSize = new PBInt(-8);
                this.Weight = new PBInt(400);
                this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);
                this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
                this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
                this.FaceName = new PBString("Tahoma");
                this.Text = new PBString("Add Bin");
                this.ClickedEvent += new PBM_EventHandler(this.clicked);
                this.OnInitialUpdate();
            }
        }

        [PBFieldInfoCollectionAttribute(new object[] {
                "X",
                32,
                typeof(PBInt),
                "Width",
                3794,
                typeof(PBInt),
                "Height",
                2044,
                typeof(PBInt),
                "TabOrder",
                10,
                typeof(PBInt),
                "Title",
                "none",
                typeof(PBString),
                "DataObject",
                "d_transfer_header_qbml",
                typeof(PBString),
                "Border",
                false,
                typeof(PBBoolean),
                "LiveScroll",
                true,
                typeof(PBBoolean)})]
        public partial class c__dw_header : PBDataWindow {

            // Returns the next transfer number as a string, or an empty string when it cannot
            // produce one.
            [PBEventAttribute("ue_get_transfer_prefix")]
            public virtual PBString ue_get_transfer_prefix() {
                PBLong ll_count = PBLong.DefaultValue;
                PBBoolean lb_label_errored = PBBoolean.DefaultValue;
                // The number is produced only when the header holds exactly one row. With zero
                // rows or with several rows, the result is an empty string and the database is not
                // touched.
                if((PBBoolean)(RowCount() != new PBLong(1))) {
                    return new PBString("");
                }
                // This flag marks a counter row that was found but whose IncrementValue is null.
                lb_label_errored = new PBBoolean(false);
                // The select writes its single long result into this array slot, not into ll_count
                // itself, which is why ll_count is read back from lv_output_values[0] afterwards.
                Sybase.PowerBuilder.IPBValue[] lv_output_values = new Sybase.PowerBuilder.IPBValue[] {
                            ((Sybase.PowerBuilder.IPBValue)(ll_count))};
                // The prefix 'M-' and the name 'TransferOnDesktop' are fixed in this query, and
                // the return statement also starts with "M-", so the two must be changed together.
                Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)(Sybase.PowerBuilder.Win.PBSession.CurrentSession)).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new [] {
                            "select \"TransactionIncrements\".\"IncrementValue\"     from \"TransactionIncrements\"    Where \"TransactionIncrements\".\"Prefix\" ='M-' and \"TransactionIncrements\".\"TransactionName\" ='TransferOnDesktop' "}, ((Sybase.PowerBuilder.IPBValue[])(null))), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, lv_output_values, new PBDataType[] {
                            PBDataType.Long}, c__imdesktop.GetCurrentApplication().sqlca);
                ll_count = ((PBLong)(lv_output_values[0]));
                // Only SQLCode -1 is treated as a database failure. A select that finds no row
                // does not set -1, so it falls through to the SQLNRows check below.
                if((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new PBLong(-1))) {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to get Transfer No.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
                    return new PBString("");
                }
                // A null counter is flagged here so that the branch below treats it as 0 instead
                // of doing arithmetic with null.
                if((PBBoolean)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ll_count))) {
                    lb_label_errored = new PBBoolean(true);
                }
                // The counter row is created only when the select found no row; a row whose
                // IncrementValue is null is counted as 0.
                if((PBBoolean)((c__imdesktop.GetCurrentApplication().sqlca.SQLNRows == new PBLong(0)) | lb_label_errored)) {
                    // The insert runs only in the no-row case. For a null counter the existing row
                    // is left unchanged, and only the local value is reset.
                    if((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLNRows == new PBLong(0))) {
                    Sybase.PowerBuilder.DB.PBSQL.Insert(((Sybase.PowerBuilder.PBSessionBase)(Sybase.PowerBuilder.Win.PBSession.CurrentSession)).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new [] {
                                "insert into \"TransactionIncrements\" (\"Prefix\",\"TransactionName\",\"IncrementValue\")   values ('M-','TransferOnDesktop',0)"}, ((Sybase.PowerBuilder.IPBValue[])(null))), null, c__imdesktop.GetCurrentApplication().sqlca);
                    // Any nonzero SQLCode from the insert is treated as failure, so the user sees
                    // the message and the method returns an empty string.
                    if((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))) {
                        Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to get Transfer No.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
                        return new PBString("");
                    }
                    }
                    // Both the no-row case and the null case continue with a counter of 0, so the
                    // first number returned is "M-1".
                    ll_count = new PBLong(0);
                }
                // Builds the result from the counter plus one. Example: a stored IncrementValue of
                // 41 gives "M-42". Nothing in this method writes the incremented value back, so
                // repeated calls return the same number until the stored IncrementValue changes.
                return new PBString("M-") + Sybase.PowerBuilder.PBSystemFunctions.String(ll_count + new PBLong(1));
            }
        }

	}
