/*
 * Builds the controls of the advanced page in the settings window's tab. The controls are three
 * check boxes, a backup-folder picker with its label and read-only path field, a recovery-period
 * drop-down with its label, and a time entry field. Each control class puts all its setup in a
 * private _init, which its constructor calls. _init assigns layout and font properties, hooks any
 * event handler and calls OnInitialUpdate last. Only two controls act on input: the "..." button
 * writes a chosen folder into sle_backuppath, and the drop-down stores an hour count in the
 * window's ii_newrecovery. Both handlers reach the window through Parent.Parent.Parent, so they
 * depend on the nesting control, tab page, tab, window staying as it is.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

public partial class @c__w_system_settings: @c__uo_window
{
    public partial class @c__tab_settings: PBTab
    {
        public partial class @c__tabpage_advanced: PBUserObject
        {
            /// <summary>
            /// The attribute lists triples of property name, value and PB type. The values repeat
            /// those that _init assigns, so a layout or text change should be made in both places
            /// to keep them in step.
            /// </summary>
            [PBFieldInfoCollection(new object[] {
                "X",
                101,
                typeof(PBInt),
                "Y",
                948,
                typeof(PBInt),
                "Width",
                1495,
                typeof(PBInt),
                "Height",
                80,
                typeof(PBInt),
                "TextSize",
                -10,
                typeof(PBInt),
                "Weight",
                400,
                typeof(PBInt),
                "FaceName",
                "Tahoma",
                typeof(PBString),
                "TextColor",
                33554432,
                typeof(PBLong),
                "BackColor",
                67108864,
                typeof(PBLong),
                "Text",
                "Do not reassign transaction to the Main Location if it",
                typeof(PBString),
                "Checked",
                true,
                typeof(PBBoolean)
            })]
            public class @c__cbx_reassigntransaction: PBCheckBox
            {
                // Sets the same properties as the attribute plus font char set, pitch and family,
                // which only _init carries. Checked is true here, so the box starts ticked until
                // other code changes it.
                private void _init()
                {
                    this.X = new PBInt(101L);
                    this.Y = new PBInt(948L);
                    this.Width = new PBInt(1495L);
                    this.Height = new PBInt(80L);
                    this.TextSize = new PBInt(-10L);
                    this.Weight = new PBInt(400L);
                    // Font char set, pitch and family appear in every control's _init but in none
                    // of the attribute lists, so they can be changed here alone.
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBRussianCharSet);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.PBVariable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBSwiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432L);
                    this.BackColor = new PBLong(67108864L);
                    this.Text = new PBString("Do not reassign transaction to the Main Location if it");
                    this.Checked = new PBBoolean((bool)true);
                    // Called only after every property has been assigned, so whatever it does sees
                    // the final values rather than defaults.
                    this.OnInitialUpdate();
                }
                
                // All setup runs through _init, so a new instance is fully configured as soon as
                // construction returns.
                public @c__cbx_reassigntransaction()
                {
                    _init();
                }
            }
            
            /// <summary>
            /// Unlike the reassign box, this attribute has no Checked entry, so the Sales box
            /// starts in the default unchecked state.
            /// </summary>
            [PBFieldInfoCollection(new object[] {
                "X",
                105,
                typeof(PBInt),
                "Y",
                756,
                typeof(PBInt),
                "Width",
                402,
                typeof(PBInt),
                "Height",
                80,
                typeof(PBInt),
                "TextSize",
                -10,
                typeof(PBInt),
                "Weight",
                400,
                typeof(PBInt),
                "FaceName",
                "Tahoma",
                typeof(PBString),
                "TextColor",
                33554432,
                typeof(PBLong),
                "BackColor",
                67108864,
                typeof(PBLong),
                "Text",
                "Sales",
                typeof(PBString)
            })]
            public class @c__cbx_sales_desc: PBCheckBox
            {
                // Same pattern as the other check boxes, minus Checked. It sits at Y 756, directly
                // below the Purchase box at Y 672, with the same X and width.
                private void _init()
                {
                    this.X = new PBInt(105L);
                    this.Y = new PBInt(756L);
                    this.Width = new PBInt(402L);
                    this.Height = new PBInt(80L);
                    this.TextSize = new PBInt(-10L);
                    this.Weight = new PBInt(400L);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBRussianCharSet);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.PBVariable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBSwiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432L);
                    this.BackColor = new PBLong(67108864L);
                    this.Text = new PBString("Sales");
                    this.OnInitialUpdate();
                }
                
                // Runs _init so the box is laid out before it is shown.
                public @c__cbx_sales_desc()
                {
                    _init();
                }
            }
            
            /// <summary>
            /// Purchase check box, sharing X 105, width 402 and height 80 with the Sales box so the
            /// two line up as a column.
            /// </summary>
            [PBFieldInfoCollection(new object[] {
                "X",
                105,
                typeof(PBInt),
                "Y",
                672,
                typeof(PBInt),
                "Width",
                402,
                typeof(PBInt),
                "Height",
                80,
                typeof(PBInt),
                "TextSize",
                -10,
                typeof(PBInt),
                "Weight",
                400,
                typeof(PBInt),
                "FaceName",
                "Tahoma",
                typeof(PBString),
                "TextColor",
                33554432,
                typeof(PBLong),
                "BackColor",
                67108864,
                typeof(PBLong),
                "Text",
                "Purchase",
                typeof(PBString)
            })]
            public class @c__cbx_purchase_desc: PBCheckBox
            {
                // No event handler is attached, so the box only holds a state for other code to
                // read.
                private void _init()
                {
                    this.X = new PBInt(105L);
                    this.Y = new PBInt(672L);
                    this.Width = new PBInt(402L);
                    this.Height = new PBInt(80L);
                    this.TextSize = new PBInt(-10L);
                    this.Weight = new PBInt(400L);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBRussianCharSet);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.PBVariable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBSwiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432L);
                    this.BackColor = new PBLong(67108864L);
                    this.Text = new PBString("Purchase");
                    this.OnInitialUpdate();
                }
                
                // Constructor; all property setup happens in _init.
                public @c__cbx_purchase_desc()
                {
                    _init();
                }
            }
            
            /// <summary>
            /// The "..." button sits at X 1490, just right of the path field, which spans 288 to
            /// 1481 (288 + 1193). Both share TabOrder 60 and Y 220.
            /// </summary>
            [PBFieldInfoCollection(new object[] {
                "X",
                1490,
                typeof(PBInt),
                "Y",
                220,
                typeof(PBInt),
                "Width",
                133,
                typeof(PBInt),
                "Height",
                100,
                typeof(PBInt),
                "TabOrder",
                60,
                typeof(PBInt),
                "TextSize",
                -10,
                typeof(PBInt),
                "Weight",
                400,
                typeof(PBInt),
                "FaceName",
                "Tahoma",
                typeof(PBString),
                "Text",
                "...",
                typeof(PBString)
            })]
            public class @c__cb_backuppath: PBCommandButton
            {
                // Lets the user pick a backup folder, then stores its path in sle_backuppath with
                // every backslash doubled. Example: "C:\Backup\Daily" becomes "C:\\Backup\\Daily".
                // It returns 0 on every path, including cancel, so callers cannot tell from the
                // return value whether the field changed.
                [PBEventAttribute("clicked")]
                [PBEventToken(Sybase.PowerBuilder.PBEventTokens.clicked)]
                public override PBLong clicked()
                {
                    // Starts empty. GetFolder fills it through ref only when the user confirms a
                    // folder.
                    PBString @ls_folder = new PBString("");
                    PBLong @ln_pos = PBLong.DefaultValue;
                    PBLong @ln_len = PBLong.DefaultValue;
                    // GetFolder returns 1 on success. Any smaller value (cancel or error) ends the
                    // handler here, leaving the path field as it was.
                    if ((bool)((PBLong)Sybase.PowerBuilder.Win.PBSystemFunctions.GetFolder(new PBString("Select backup folder"), ref @ls_folder) < (PBLong)new PBInt(1L)))
                    {
                        return new PBLong(0L);
                    }
                    
                    // A folder that gf_empty reports as empty also leaves the field untouched, so
                    // it is only overwritten with a selected value.
                    if ((bool)c__gf_empty.gf_empty(@ls_folder))
                    {
                        return new PBLong(0L);
                    }
                    
                    // ln_len serves only as the start position 1 for the first search. After that,
                    // ln_pos carries the position forward.
                    @ln_len = new PBLong(1L);
                    // Pos returns the 1-based position of the first backslash, or 0 when there is
                    // none. A path without backslashes skips the loop and is stored unchanged.
                    @ln_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(@ls_folder, new PBString("\\"), @ln_len);
                    // Loop invariant: every backslash before ln_pos has already been doubled. The
                    // loop ends when Pos finds no further backslash and returns 0.
                    while ((bool)(@ln_pos > (PBLong)new PBInt(0L)))
                    {
                        // Replaces the single character at ln_pos with two backslashes, so the
                        // string grows by one character each pass.
                        @ls_folder = Sybase.PowerBuilder.PBSystemFunctions.Replace(@ls_folder, @ln_pos, new PBLong(1L), new PBString("\\\\"));
                        // Restarting at ln_pos + 2 skips both backslashes just written. Restarting
                        // at ln_pos would find the inserted one and loop forever. Trace for
                        // "C:\Backup\Daily": first hit at 3, next search from 5 finds 11, then the
                        // search from 13 finds none.
                        @ln_pos = (PBLong)Sybase.PowerBuilder.PBSystemFunctions.Pos(@ls_folder, new PBString("\\"), @ln_pos + (PBLong)new PBInt(2L));
                    }
                    
                    ((c__w_system_settings)(object)this.Parent.Parent.Parent).@tab_settings.@tabpage_advanced.@sle_backuppath.Text = @ls_folder;
                    // The result is always 0; the useful output is the text written into
                    // sle_backuppath.
                    return new PBLong(0L);
                }
                // Lays out the button and connects clicked to the ClickedEvent; without that
                // hookup the button would do nothing.
                private void _init()
                {
                    this.X = new PBInt(1490L);
                    this.Y = new PBInt(220L);
                    this.Width = new PBInt(133L);
                    this.Height = new PBInt(100L);
                    this.TabOrder = new PBInt(60L);
                    this.TextSize = new PBInt(-10L);
                    this.Weight = new PBInt(400L);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBRussianCharSet);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.PBVariable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBSwiss);
                    this.FaceName = new PBString("Tahoma");
                    this.Text = new PBString("...");
                    // Attaches the folder-picking handler above. It is added once per instance
                    // because _init runs once, from the constructor.
                    this.ClickedEvent += new PBM_EventHandler(clicked);
                    this.OnInitialUpdate();
                }
                
                // Constructor; setup and event wiring happen in _init.
                public @c__cb_backuppath()
                {
                    _init();
                }
            }
            
            /// <summary>
            /// DisplayOnly is true, so the user cannot type a path. Within the shown code, its text
            /// is set only by the "..." button's handler.
            /// </summary>
            [PBFieldInfoCollection(new object[] {
                "X",
                288,
                typeof(PBInt),
                "Y",
                220,
                typeof(PBInt),
                "Width",
                1193,
                typeof(PBInt),
                "Height",
                100,
                typeof(PBInt),
                "TabOrder",
                60,
                typeof(PBInt),
                "TextSize",
                -10,
                typeof(PBInt),
                "Weight",
                400,
                typeof(PBInt),
                "FaceName",
                "Tahoma",
                typeof(PBString),
                "TextColor",
                33554432,
                typeof(PBLong),
                "DisplayOnly",
                true,
                typeof(PBBoolean)
            })]
            public class @c__sle_backuppath: PBSingleLineEdit
            {
                // Lowered border and display-only mode make this field show the chosen path
                // without accepting edits. Its text starts empty until the button sets it.
                private void _init()
                {
                    this.X = new PBInt(288L);
                    this.Y = new PBInt(220L);
                    this.Width = new PBInt(1193L);
                    this.Height = new PBInt(100L);
                    this.TabOrder = new PBInt(60L);
                    this.TextSize = new PBInt(-10L);
                    this.Weight = new PBInt(400L);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBRussianCharSet);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.PBVariable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBSwiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432L);
                    // Blocks typing, so the field holds only paths that passed through the
                    // button's backslash doubling.
                    this.DisplayOnly = new PBBoolean((bool)true);
                    this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.PBStyleLowered);
                    this.OnInitialUpdate();
                }
                
                // Constructor; runs _init.
                public @c__sle_backuppath()
                {
                    _init();
                }
            }
            
            /// <summary>
            /// "Path:" label for the backup path field. At Y 236 with height 64, its middle (268)
            /// nearly matches the field's middle at Y 220 + 50 = 270.
            /// </summary>
            [PBFieldInfoCollection(new object[] {
                "X",
                110,
                typeof(PBInt),
                "Y",
                236,
                typeof(PBInt),
                "Width",
                146,
                typeof(PBInt),
                "Height",
                64,
                typeof(PBInt),
                "TextSize",
                -10,
                typeof(PBInt),
                "Weight",
                400,
                typeof(PBInt),
                "FaceName",
                "Tahoma",
                typeof(PBString),
                "TextColor",
                33554432,
                typeof(PBLong),
                "BackColor",
                67108864,
                typeof(PBLong),
                "Text",
                "Path:",
                typeof(PBString),
                "FocusRectangle",
                false,
                typeof(PBBoolean)
            })]
            public class @c__st_backuppath: PBStaticText
            {
                // Static label with FocusRectangle off and no TabOrder, so it takes no part in
                // keyboard navigation.
                private void _init()
                {
                    this.X = new PBInt(110L);
                    this.Y = new PBInt(236L);
                    this.Width = new PBInt(146L);
                    this.Height = new PBInt(64L);
                    this.TextSize = new PBInt(-10L);
                    this.Weight = new PBInt(400L);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBRussianCharSet);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.PBVariable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBSwiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432L);
                    this.BackColor = new PBLong(67108864L);
                    this.Text = new PBString("Path:");
                    this.FocusRectangle = (PBBoolean)false;
                    this.OnInitialUpdate();
                }
                
                // Constructor; runs _init.
                public @c__st_backuppath()
                {
                    _init();
                }
            }
            
            /// <summary>
            /// Drop-down for the recovery period. Sorted is false so the items keep the order
            /// listed in _init, which selectionchanged relies on to turn an index into hours.
            /// </summary>
            [PBFieldInfoCollection(new object[] {
                "X",
                1262,
                typeof(PBInt),
                "Y",
                452,
                typeof(PBInt),
                "Width",
                343,
                typeof(PBInt),
                "Height",
                400,
                typeof(PBInt),
                "TabOrder",
                80,
                typeof(PBInt),
                "TextSize",
                -10,
                typeof(PBInt),
                "Weight",
                400,
                typeof(PBInt),
                "FaceName",
                "Tahoma",
                typeof(PBString),
                "TextColor",
                33554432,
                typeof(PBLong),
                "Sorted",
                false,
                typeof(PBBoolean),
                "VScrollBar",
                true,
                typeof(PBBoolean)
            })]
            public class @c__ddlb_recovery_period: PBDropDownListBox
            {
                // Turns the picked index into an hour count on the window's ii_newrecovery. Index
                // 1 ("Off") stores 0. Any other index stores index minus 1, so "5 h" at index 6
                // stores 5 and "24 h" at index 25 stores 24. The stored value always equals the
                // hour number shown, with 0 for Off.
                [PBEventAttribute("selectionchanged")]
                [PBEventToken(Sybase.PowerBuilder.PBEventTokens.selectionchanged)]
                public override PBLong selectionchanged(PBInt index)
                {
                    // Both branches give the same number for index 1 (1 - 1 = 0). The explicit
                    // branch states that "Off" maps to 0.
                    if ((bool)(index == new PBInt(1L)))
                    {
                        ((c__w_system_settings)(object)this.Parent.Parent.Parent).@ii_newrecovery = new PBInt(0L);
                    }
                    else
                    {
                        ((c__w_system_settings)(object)this.Parent.Parent.Parent).@ii_newrecovery = (PBInt)((PBLong)index - (PBLong)new PBInt(1L));
                    }
                    
                    // Returns 0 for every index; the result of the handler is the change to
                    // ii_newrecovery.
                    return new PBLong(0L);
                }
                // Builds the 25 fixed items and attaches selectionchanged. Until the user picks an
                // item, the handler never runs and ii_newrecovery keeps whatever the window set.
                private void _init()
                {
                    this.X = new PBInt(1262L);
                    this.Y = new PBInt(452L);
                    this.Width = new PBInt(343L);
                    this.Height = new PBInt(400L);
                    this.TabOrder = new PBInt(80L);
                    this.TextSize = new PBInt(-10L);
                    this.Weight = new PBInt(400L);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBRussianCharSet);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.PBVariable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBSwiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432L);
                    // Must stay false: sorting would order the items as text, e.g. "10 h" before
                    // "2 h", breaking the index to hours mapping.
                    this.Sorted = (PBBoolean)false;
                    // VScrollBar lets the 25 items scroll inside the drop-down height. The array
                    // below is bounded 1 to 25, with "Off" at 1 and "N h" at N + 1 for N from 1 to
                    // 24.
                    this.VScrollBar = new PBBoolean((bool)true);
                    ((PBArray)this.Item).AssignFrom(
                        new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 25 }), new PBString[] {
                        new PBString("Off"),
                        new PBString("1 h"),
                        new PBString("2 h"),
                        new PBString("3 h"),
                        new PBString("4 h"),
                        new PBString("5 h"),
                        new PBString("6 h"),
                        new PBString("7 h"),
                        new PBString("8 h"),
                        new PBString("9 h"),
                        new PBString("10 h"),
                        new PBString("11 h"),
                        new PBString("12 h"),
                        new PBString("13 h"),
                        new PBString("14 h"),
                        new PBString("15 h"),
                        new PBString("16 h"),
                        new PBString("17 h"),
                        new PBString("18 h"),
                        new PBString("19 h"),
                        new PBString("20 h"),
                        new PBString("21 h"),
                        new PBString("22 h"),
                        new PBString("23 h"),
                        new PBString("24 h") })
                    );
                    // The lowered border matches the path field and the time field.
                    this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.PBStyleLowered);
                    // Hooked after the items are assigned, so selectionchanged only ever sees
                    // indexes into the full 25-item list.
                    this.SelectionChangedEvent += new PBM_EventHandler_i(selectionchanged);
                    this.OnInitialUpdate();
                }
                
                // Constructor; runs _init, which fills the items and wires the handler.
                public @c__ddlb_recovery_period()
                {
                    _init();
                }
            }
            
            /// <summary>
            /// Label for the recovery drop-down. It sits at Y 472, within the drop-down's top line
            /// at Y 452, with width 795 ending before the drop-down's X of 1262.
            /// </summary>
            [PBFieldInfoCollection(new object[] {
                "X",
                105,
                typeof(PBInt),
                "Y",
                472,
                typeof(PBInt),
                "Width",
                795,
                typeof(PBInt),
                "Height",
                64,
                typeof(PBInt),
                "TextSize",
                -10,
                typeof(PBInt),
                "Weight",
                400,
                typeof(PBInt),
                "FaceName",
                "Tahoma",
                typeof(PBString),
                "TextColor",
                33554432,
                typeof(PBLong),
                "BackColor",
                67108864,
                typeof(PBLong),
                "Text",
                "Transactions recovery period:",
                typeof(PBString),
                "FocusRectangle",
                false,
                typeof(PBBoolean)
            })]
            public class @c__st_transactions_recovery: PBStaticText
            {
                // Label setup only; no tab stop and no events.
                private void _init()
                {
                    this.X = new PBInt(105L);
                    this.Y = new PBInt(472L);
                    this.Width = new PBInt(795L);
                    this.Height = new PBInt(64L);
                    this.TextSize = new PBInt(-10L);
                    this.Weight = new PBInt(400L);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBRussianCharSet);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.PBVariable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBSwiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432L);
                    this.BackColor = new PBLong(67108864L);
                    this.Text = new PBString("Transactions recovery period:");
                    this.FocusRectangle = (PBBoolean)false;
                    this.OnInitialUpdate();
                }
                
                // Constructor; runs _init.
                public @c__st_transactions_recovery()
                {
                    _init();
                }
            }
            
            /// <summary>
            /// Time entry field at the top of the page, Y 100. TabOrder 40 makes it the first tab
            /// stop among the page's controls, ahead of the path controls (60) and the recovery
            /// drop-down (80).
            /// </summary>
            [PBFieldInfoCollection(new object[] {
                "X",
                1266,
                typeof(PBInt),
                "Y",
                100,
                typeof(PBInt),
                "Width",
                343,
                typeof(PBInt),
                "Height",
                100,
                typeof(PBInt),
                "TabOrder",
                40,
                typeof(PBInt),
                "TextSize",
                -10,
                typeof(PBInt),
                "Weight",
                400,
                typeof(PBInt),
                "FaceName",
                "Tahoma",
                typeof(PBString),
                "TextColor",
                33554432,
                typeof(PBLong),
                "Mask",
                "hh:mm AM/PM",
                typeof(PBString)
            })]
            public class @c__em_backup_time: PBEditMask
            {
                // Sets MaskDataType, which the attribute list does not carry. Keep it in step with
                // Mask when either changes.
                private void _init()
                {
                    this.X = new PBInt(1266L);
                    this.Y = new PBInt(100L);
                    this.Width = new PBInt(343L);
                    this.Height = new PBInt(100L);
                    this.TabOrder = new PBInt(40L);
                    this.TextSize = new PBInt(-10L);
                    this.Weight = new PBInt(400L);
                    this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBRussianCharSet);
                    this.FontPitch = new PBFontPitchValue(PBFontPitch.PBVariable);
                    this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBSwiss);
                    this.FaceName = new PBString("Tahoma");
                    this.TextColor = new PBLong(33554432L);
                    this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.PBStyleLowered);
                    // TimeMask makes the control read its text as a time, so the mask "hh:mm
                    // AM/PM" takes hours, minutes and an AM/PM marker rather than free text.
                    this.MaskDataType = new PBMaskDataTypeValue(PBMaskDataType.TimeMask);
                    this.Mask = new PBString("hh:mm AM/PM");
                    this.OnInitialUpdate();
                }
                
                // Constructor; runs _init so the mask is in place before the field is shown.
                public @c__em_backup_time()
                {
                    _init();
                }
            }
            
        }
        
    }
    
}
