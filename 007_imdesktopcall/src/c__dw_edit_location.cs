public partial class c__w_edit_locations {
    /// <summary>
    /// DataWindow control bound to the d_edit_location data object, holding the location rows being
    /// edited. The window's buttons ask it whether anything changed. Its ue_save runs validation
    /// and a transactional update on the application's sqlca.
    /// </summary>
    [Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 32, typeof(Sybase.PowerBuilder.PBInt), "Y", 32, typeof(Sybase.PowerBuilder.PBInt), "Width", 2011, typeof(Sybase.PowerBuilder.PBInt), "Height", 452, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 10, typeof(Sybase.PowerBuilder.PBInt), "Title", "none", typeof(Sybase.PowerBuilder.PBString), "DataObject", "d_edit_location", typeof(Sybase.PowerBuilder.PBString), "Border", false, typeof(Sybase.PowerBuilder.PBBoolean), "LiveScroll", true, typeof(Sybase.PowerBuilder.PBBoolean) })]
    public class c__dw_edit_location : Sybase.PowerBuilder.Win.PBDataWindow {

        // Scans from row 1 and returns true as soon as one row of the primary buffer has a
        // row-level status (column 0) other than the two values 0 and 2. An empty DataWindow
        // returns false.
        [Sybase.PowerBuilder.PBEventAttribute("ue_ischanged")]
        public virtual Sybase.PowerBuilder.PBBoolean ue_ischanged() {
            Sybase.PowerBuilder.PBLong ll_row;
            ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBLong ll_i;
            ll_i = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBLong ll_rowcount;
            ll_rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBDWItemStatusValue le_status;
            le_status = default(Sybase.PowerBuilder.PBDWItemStatusValue);

            ll_rowcount = RowCount();

            // AcceptText moves the edit control's text into the buffer, so an edit in progress
            // updates the row status before it is read.
            AcceptText();

            ll_row = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);

            for (; (bool)(ll_row <= ll_rowcount); ll_row += (Sybase.PowerBuilder.PBLong)1)
            {
                ll_i = ll_row;
                le_status = GetItemStatus(ll_i, new Sybase.PowerBuilder.PBInt(0), new Sybase.PowerBuilder.PBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Primary));

                // The & operator evaluates both comparisons. Any status outside 0 and 2 ends the
                // scan with true.
                if ((bool)(le_status != new Sybase.PowerBuilder.PBDWItemStatusValue((Sybase.PowerBuilder.PBDWItemStatus)0) & le_status != new Sybase.PowerBuilder.PBDWItemStatusValue((Sybase.PowerBuilder.PBDWItemStatus)2)))
                {
                    return new Sybase.PowerBuilder.PBBoolean(true);
                }
            }

            return new Sybase.PowerBuilder.PBBoolean(false);
        }

        // Makes two passes over all rows. The first pass requires a non-blank location_name on
        // every row. The second checks each name against the reserved word and, through
        // ids_validate, against existing names. Each rejection shows a message, puts focus on
        // location_name and returns false, except a failed Filter, which returns false with no
        // message.
        [Sybase.PowerBuilder.PBEventAttribute("ue_validate")]
        public virtual Sybase.PowerBuilder.PBBoolean ue_validate() {
            c__w_edit_locations lw_parent;
            lw_parent = (c__w_edit_locations)this.Parent;
            Sybase.PowerBuilder.PBString ls_prefix;
            ls_prefix = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString ls_val;
            ls_val = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBLong ll_row;
            ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBLong ll_i;
            ll_i = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBLong ll_rowcount;
            ll_rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;

            ll_rowcount = RowCount();

            AcceptText();

            ll_row = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);

            for (; (bool)(ll_row <= ll_rowcount); ll_row += (Sybase.PowerBuilder.PBLong)1)
            {
                ll_i = ll_row;

                ls_val = GetItemString(ll_i, @"location_name", new Sybase.PowerBuilder.PBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Primary), new Sybase.PowerBuilder.PBBoolean(false));

                // A null name is turned into an empty string so that Trim and the comparison below
                // treat it as blank. A name of only spaces is also rejected: for example, '   '
                // trims to ''.
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_val))
                {
                    ls_val = new Sybase.PowerBuilder.PBString(@"");
                }

                ls_val = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_val);

                if ((bool)(ls_val == new Sybase.PowerBuilder.PBString(@"")))
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(@"Error"), new Sybase.PowerBuilder.PBString(@"Site Name is required field."), new Sybase.PowerBuilder.PBIconValue((Sybase.PowerBuilder.PBIcon)1));

                    SetColumn(@"location_name");

                    return new Sybase.PowerBuilder.PBBoolean(false);
                }
            }

            // The second pass starts only once every row has a name, so the first blank row is
            // reported before any duplicate or reserved name.
            ll_row = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);

            for (; (bool)(ll_row <= ll_rowcount); ll_row += (Sybase.PowerBuilder.PBLong)1)
            {
                ll_i = ll_row;

                ls_val = GetItemString(ll_i, @"location_name", new Sybase.PowerBuilder.PBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Primary), new Sybase.PowerBuilder.PBBoolean(false));

                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_val))
                {
                    ls_val = new Sybase.PowerBuilder.PBString(@"");
                }

                // Names are compared trimmed and lowercased, so ' MAIN ' and 'Main' both fail the
                // reserved-name check.
                ls_val = Sybase.PowerBuilder.PBSystemFunctions.Trim(Sybase.PowerBuilder.PBSystemFunctions.Lower(ls_val));

                // The last argument, true, reads the original value as retrieved rather than the
                // edited one. Comparing the two shows whether this row's name was changed.
                ls_prefix = GetItemString(ll_i, @"location_name", new Sybase.PowerBuilder.PBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Primary), new Sybase.PowerBuilder.PBBoolean(true));

                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_prefix))
                {
                    ls_prefix = new Sybase.PowerBuilder.PBString(@"");
                }

                ls_prefix = Sybase.PowerBuilder.PBSystemFunctions.Trim(Sybase.PowerBuilder.PBSystemFunctions.Lower(ls_prefix));

                if ((bool)(ls_val == new Sybase.PowerBuilder.PBString(@"main")))
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(@"Error"), new Sybase.PowerBuilder.PBString(@"Main is reserved name in TorteNia. Please enter another name."), new Sybase.PowerBuilder.PBIconValue((Sybase.PowerBuilder.PBIcon)1));

                    SetColumn(@"location_name");

                    return new Sybase.PowerBuilder.PBBoolean(false);
                }

                // The duplicate lookup runs only for a new location or a renamed one. In any other
                // mode an unchanged name is not looked up in ids_validate. The | operator
                // evaluates both sides.
                if ((bool)(ls_prefix != ls_val | lw_parent.is_mode == new Sybase.PowerBuilder.PBString(@"new")))
                {
                    // Escapes the name for use inside the quoted filter literal. Tildes are
                    // doubled first, then quotes get a tilde, because the reverse order would
                    // double the tildes just added. For example, o'neil~x becomes o~'neil~~x.
                    ls_val = lw_parent.uf_replace(ls_val, new Sybase.PowerBuilder.PBString(@"~"), new Sybase.PowerBuilder.PBString(@"~~"));
                    ls_val = lw_parent.uf_replace(ls_val, new Sybase.PowerBuilder.PBString(@"'"), new Sybase.PowerBuilder.PBString(@"~'"));

                    // Builds an expression that compares each ids_validate row's trimmed,
                    // lowercased location_name with the escaped name. Any return value other than
                    // 1 is shown as an error.
                    if ((bool)(lw_parent.ids_validate.SetFilter(new Sybase.PowerBuilder.PBString(@"Trim(Lower(location_name)) = '") + ls_val + new Sybase.PowerBuilder.PBString(@"'")) != new Sybase.PowerBuilder.PBInt(1)))
                    {
                        Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(@"Error"), new Sybase.PowerBuilder.PBString(@"SetFilter is incorrect in the validation process."), new Sybase.PowerBuilder.PBIconValue((Sybase.PowerBuilder.PBIcon)1));

                        return new Sybase.PowerBuilder.PBBoolean(false);
                    }

                    // Filter applies the expression, after which RowCount on ids_validate counts
                    // only the matching rows.
                    if ((bool)(lw_parent.ids_validate.Filter() != new Sybase.PowerBuilder.PBInt(1)))
                    {
                        return new Sybase.PowerBuilder.PBBoolean(false);
                    }

                    // Any matching row means the name is already present in ids_validate, so the
                    // row is rejected.
                    if ((bool)(lw_parent.ids_validate.RowCount() > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                    {
                        Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(@"Error"), new Sybase.PowerBuilder.PBString(@"Site Name is already in use for other site. Please enter another name."), new Sybase.PowerBuilder.PBIconValue((Sybase.PowerBuilder.PBIcon)1));

                        SetColumn(@"location_name");

                        return new Sybase.PowerBuilder.PBBoolean(false);
                    }
                }
            }

            return new Sybase.PowerBuilder.PBBoolean(true);
        }

        // Validates the rows, then begins a transaction on the application's sqlca and writes the
        // buffer. For a new location it fetches the generated identity, then clears the update
        // flags and commits. Every failure after the transaction begins returns false and rolls
        // back, except a failed commit.
        [Sybase.PowerBuilder.PBEventAttribute("ue_save")]
        public virtual Sybase.PowerBuilder.PBBoolean ue_save() {
            c__w_edit_locations lw_parent;
            lw_parent = (c__w_edit_locations)this.Parent;
            Sybase.PowerBuilder.PBLong ll_ret;
            ll_ret = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBString ls_mode;
            ls_mode = Sybase.PowerBuilder.PBString.DefaultValue;

            if ((bool)(ue_validate() == new Sybase.PowerBuilder.PBBoolean(false)))
            {
                return new Sybase.PowerBuilder.PBBoolean(false);
            }

            ls_mode = lw_parent.is_mode;
            // A new location is stored as active by setting location_isactive to 1, on row 1 only.
            if ((bool)(ls_mode == new Sybase.PowerBuilder.PBString(@"new")))
            {
                SetItem((Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), @"location_isactive", (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(1));
            }

            // With no rows there is nothing to write, so false is returned with no message and no
            // transaction.
            if ((bool)(RowCount() <= (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
            {
                return new Sybase.PowerBuilder.PBBoolean(false);
            }

            if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans() == new Sybase.PowerBuilder.PBBoolean(false)))
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(@"Error"), new Sybase.PowerBuilder.PBString(@"Failed to save data."), new Sybase.PowerBuilder.PBIconValue((Sybase.PowerBuilder.PBIcon)1));

                return new Sybase.PowerBuilder.PBBoolean(false);
            }

            // Update accepts pending text (first true) but leaves the update flags set (false). A
            // rollback below therefore leaves the rows still marked as changed, so a later save
            // sends them again.
            ll_ret = Update(new Sybase.PowerBuilder.PBBoolean(true), new Sybase.PowerBuilder.PBBoolean(false));

            if ((bool)(ll_ret != new Sybase.PowerBuilder.PBInt(1)))
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(@"Error"), new Sybase.PowerBuilder.PBString(@"Failed to save data."), new Sybase.PowerBuilder.PBIconValue((Sybase.PowerBuilder.PBIcon)1));

                c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();

                return new Sybase.PowerBuilder.PBBoolean(false);
            }

            // For a new row, the generated key is read through hf_identity on the same transaction
            // before commit and stored in the window's il_identity. A non-zero SQLCode after that
            // call rolls back the insert.
            if ((bool)(lw_parent.is_mode == new Sybase.PowerBuilder.PBString(@"new")))
            {
                lw_parent.il_identity = c__imdesktop.GetCurrentApplication().sqlca.hf_identity();

                if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(@"SQL Error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new Sybase.PowerBuilder.PBIconValue((Sybase.PowerBuilder.PBIcon)1));

                    c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();

                    return new Sybase.PowerBuilder.PBBoolean(false);
                }
            }

            // ResetUpdate clears the row flags only after the write and the identity read have
            // succeeded. From then on ue_ischanged reports false.
            if ((bool)(ResetUpdate() != new Sybase.PowerBuilder.PBInt(1)))
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(@"Error"), new Sybase.PowerBuilder.PBString(@"Failed to save data."), new Sybase.PowerBuilder.PBIconValue((Sybase.PowerBuilder.PBIcon)1));

                c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();

                return new Sybase.PowerBuilder.PBBoolean(false);
            }

            // A failed commit shows the error but issues no rollback here. The flags have already
            // been cleared by ResetUpdate.
            if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.uf_commit() == new Sybase.PowerBuilder.PBBoolean(false)))
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(@"Error"), new Sybase.PowerBuilder.PBString(@"Failed to save data."), new Sybase.PowerBuilder.PBIconValue((Sybase.PowerBuilder.PBIcon)1));

                return new Sybase.PowerBuilder.PBBoolean(false);
            }

            return new Sybase.PowerBuilder.PBBoolean(true);
        }

        // Binds the DataWindow to the application's shared sqlca when the control is created. The
        // Update in ue_save therefore runs inside the transaction that uf_begin_trans opened on
        // that same object.
        [Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)76)]
        [Sybase.PowerBuilder.PBEventAttribute("constructor")]
        public override Sybase.PowerBuilder.PBLong constructor() {
            Sybase.PowerBuilder.PBLong ll_tmp;
            ll_tmp = Sybase.PowerBuilder.PBLong.DefaultValue;

            SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);

            return (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        }

        private void _init() {
            X = new Sybase.PowerBuilder.PBInt(32);
            Y = new Sybase.PowerBuilder.PBInt(32);
            this.Width = new Sybase.PowerBuilder.PBInt(2011);
            this.Height = new Sybase.PowerBuilder.PBInt(452);
            TabOrder = new Sybase.PowerBuilder.PBInt(10);
            Title = new Sybase.PowerBuilder.PBString(@"none");
            DataObject = new Sybase.PowerBuilder.PBString(@"d_edit_location");
            Border = new Sybase.PowerBuilder.PBBoolean(false);
            LiveScroll = new Sybase.PowerBuilder.PBBoolean(true);
            // Only the constructor event is wired here. ue_ischanged, ue_validate and ue_save need
            // no handler because they are invoked as methods.
            ConstructorEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.constructor);
            OnInitialUpdate();
        }


        public c__dw_edit_location() {
            _init();
        }

    }
}
