    public partial class c__w_system_settings : c__uo_window
    {
        public partial class c__tab_settings : Sybase.PowerBuilder.Win.PBTab
        {
            public partial class c__tabpage_advanced : Sybase.PowerBuilder.Win.PBUserObject
            {
                /// <summary>
                /// Builds every control on the advanced tab page and registers them with the page.
                /// Each field is filled by CreateInstance with the nested class's name as a string,
                /// so the string and the cast type must name the same class. All 23 controls are
                /// created before any of them is placed in the Control array, so the array never
                /// holds an unassigned field.
                /// </summary>
                [Sybase.PowerBuilder.PBEventAttribute("create")]
                public override void create()
                {
                    // The checkboxes and labels come first and the five group boxes come last. The
                    // same order is repeated in the array passed to Control.AssignFrom below, and
                    // in destroy.
                    cbx_salesreps = (c__cbx_salesreps)this.CreateInstance(this, "c__cbx_salesreps");
                    st_salesrep = (c__st_salesrep)this.CreateInstance(this, "c__st_salesrep");
                    st_2 = (c__st_2)this.CreateInstance(this, "c__st_2");
                    st_1 = (c__st_1)this.CreateInstance(this, "c__st_1");
                    cbx_get_cm_and_pays_on_recovery = (c__cbx_get_cm_and_pays_on_recovery)this.CreateInstance(this, "c__cbx_get_cm_and_pays_on_recovery");
                    cbx_get_data_if_hh_synch = (c__cbx_get_data_if_hh_synch)this.CreateInstance(this, "c__cbx_get_data_if_hh_synch");
                    st_reassigntransaction = (c__st_reassigntransaction)this.CreateInstance(this, "c__st_reassigntransaction");
                    cbx_reassigntransaction = (c__cbx_reassigntransaction)this.CreateInstance(this, "c__cbx_reassigntransaction");
                    cbx_sales_desc = (c__cbx_sales_desc)this.CreateInstance(this, "c__cbx_sales_desc");
                    cbx_purchase_desc = (c__cbx_purchase_desc)this.CreateInstance(this, "c__cbx_purchase_desc");
                    cb_backuppath = (c__cb_backuppath)this.CreateInstance(this, "c__cb_backuppath");
                    sle_backuppath = (c__sle_backuppath)this.CreateInstance(this, "c__sle_backuppath");
                    st_backuppath = (c__st_backuppath)this.CreateInstance(this, "c__st_backuppath");
                    ddlb_recovery_period = (c__ddlb_recovery_period)this.CreateInstance(this, "c__ddlb_recovery_period");
                    st_transactions_recovery = (c__st_transactions_recovery)this.CreateInstance(this, "c__st_transactions_recovery");
                    em_backup_time = (c__em_backup_time)this.CreateInstance(this, "c__em_backup_time");
                    st_db_text = (c__st_db_text)this.CreateInstance(this, "c__st_db_text");
                    // The five gb_ fields close the creation sequence. Their classes are declared
                    // elsewhere in this partial class, so only their construction and teardown
                    // happen here.
                    gb_db_backup = (c__gb_db_backup)this.CreateInstance(this, "c__gb_db_backup");
                    gb_transactions_recovery = (c__gb_transactions_recovery)this.CreateInstance(this, "c__gb_transactions_recovery");
                    gb_description = (c__gb_description)this.CreateInstance(this, "c__gb_description");
                    gb_reassigntransaction = (c__gb_reassigntransaction)this.CreateInstance(this, "c__gb_reassigntransaction");
                    gb_salesrep = (c__gb_salesrep)this.CreateInstance(this, "c__gb_salesrep");
                    gb_2 = (c__gb_2)this.CreateInstance(this, "c__gb_2");
                    // Control.AssignFrom takes a PowerBuilder bounded array whose bounds are 1 to
                    // 23, so the upper bound must equal the number of listed controls. Adding a
                    // control therefore needs three matching edits: a CreateInstance line above,
                    // an entry here with the bound raised (for example to 24), and a DestroyObject
                    // call in destroy.
                    Control.AssignFrom(new Sybase.PowerBuilder.PBBoundedArray(typeof(Sybase.PowerBuilder.Win.PBDragObject), new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[]{1, 23}), new Sybase.PowerBuilder.Win.PBDragObject[]{cbx_salesreps, st_salesrep, st_2, st_1, cbx_get_cm_and_pays_on_recovery, cbx_get_data_if_hh_synch, st_reassigntransaction, cbx_reassigntransaction, cbx_sales_desc, cbx_purchase_desc, cb_backuppath, sle_backuppath, st_backuppath, ddlb_recovery_period, st_transactions_recovery, em_backup_time, st_db_text, gb_db_backup, gb_transactions_recovery, gb_description, gb_reassigntransaction, gb_salesrep, gb_2}));
                }
                /// <summary>
                /// Releases, through the current PowerBuilder session, each control that create
                /// instantiated. There is one call per field, in the same order as create. A
                /// control added to create but left out here is not passed to DestroyObject when
                /// the page is destroyed.
                /// </summary>
                [Sybase.PowerBuilder.PBEventAttribute("destroy")]
                public override void destroy()
                {
                    // Each call passes one field to PBSession.CurrentSession.DestroyObject. The
                    // fields are not set to null afterwards, so nothing here should read them
                    // after destroy has run.
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(cbx_salesreps);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(st_salesrep);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(st_2);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(st_1);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(cbx_get_cm_and_pays_on_recovery);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(cbx_get_data_if_hh_synch);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(st_reassigntransaction);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(cbx_reassigntransaction);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(cbx_sales_desc);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(cbx_purchase_desc);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(cb_backuppath);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(sle_backuppath);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(st_backuppath);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(ddlb_recovery_period);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(st_transactions_recovery);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(em_backup_time);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(st_db_text);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(gb_db_backup);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(gb_transactions_recovery);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(gb_description);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(gb_reassigntransaction);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(gb_salesrep);
                    Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(gb_2);
                }
                /// <summary>
                /// The constructor calls the page's _init, which is defined outside the code shown
                /// here; it does not call create itself.
                /// </summary>
                public c__tabpage_advanced()
                {
                    this._init();
                }
                /// <summary>
                /// The attribute repeats, as name, value and type triples, the values that _init
                /// assigns below: position, size, font, colours and caption. The font character
                /// set, pitch and family appear only in _init. If a value is edited in one place
                /// and not the other, the two disagree.
                /// </summary>
                [Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 101, typeof(Sybase.PowerBuilder.PBInt), "Y", 1664, typeof(Sybase.PowerBuilder.PBInt), "Width", 1467, typeof(Sybase.PowerBuilder.PBInt), "Height", 80, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Keep Sales Rep of the transaction if it is edited by ", typeof(Sybase.PowerBuilder.PBString) })]
                public class c__cbx_salesreps : Sybase.PowerBuilder.Win.PBCheckBox
                {
                    // Sets the checkbox's layout, font and caption, then calls OnInitialUpdate
                    // last. The checkbox sits at X 101, Y 1664 with height 80, so its bottom edge
                    // is at 1744, exactly where the label c__st_salesrep begins.
                    void _init()
                    {
                        this.X = new Sybase.PowerBuilder.PBInt(101);
                        this.Y = new Sybase.PowerBuilder.PBInt(1664);
                        this.Width = new Sybase.PowerBuilder.PBInt(1467);
                        this.Height = new Sybase.PowerBuilder.PBInt(80);
                        this.TextSize = new Sybase.PowerBuilder.PBInt(-10);
                        this.Weight = new Sybase.PowerBuilder.PBInt(400);
                        // Character set, pitch and family are set here but are not listed in the
                        // class attribute above, unlike every other property this method assigns.
                        this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Russian);
                        this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
                        this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
                        this.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
                        this.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
                        this.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
                        // The caption ends in "edited by " with a trailing space, and the sentence
                        // is finished by the c__st_salesrep label placed directly underneath,
                        // which reads "a handheld user".
                        this.Text = new Sybase.PowerBuilder.PBString("Keep Sales Rep of the transaction if it is edited by ");
                        // OnInitialUpdate comes after every property assignment, so it runs with
                        // the final values of position, font, colours and caption rather than with
                        // partly set ones.
                        this.OnInitialUpdate();
                    }
                    // The constructor is the only caller of _init in this class, so the layout is
                    // applied once per instance, at construction.
                    public c__cbx_salesreps()
                    {
                        this._init();
                    }
                }
                /// <summary>
                /// Describes the label that continues the caption of c__cbx_salesreps on a second
                /// line. Its values are repeated in _init and have to be kept equal to them.
                /// </summary>
                [Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 197, typeof(Sybase.PowerBuilder.PBInt), "Y", 1744, typeof(Sybase.PowerBuilder.PBInt), "Width", 608, typeof(Sybase.PowerBuilder.PBInt), "Height", 60, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "a handheld user", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean) })]
                public class c__st_salesrep : Sybase.PowerBuilder.Win.PBStaticText
                {
                    void _init()
                    {
                        // X 197 is 96 units to the right of the checkbox's X of 101, and Y 1744
                        // equals 1664 + 80, the checkbox's Y plus its height. The label therefore
                        // starts right under the checkbox, indented from its left edge.
                        this.X = new Sybase.PowerBuilder.PBInt(197);
                        this.Y = new Sybase.PowerBuilder.PBInt(1744);
                        this.Width = new Sybase.PowerBuilder.PBInt(608);
                        this.Height = new Sybase.PowerBuilder.PBInt(60);
                        this.TextSize = new Sybase.PowerBuilder.PBInt(-10);
                        this.Weight = new Sybase.PowerBuilder.PBInt(400);
                        this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Russian);
                        this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
                        this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
                        this.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
                        this.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
                        this.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
                        // Together with the checkbox caption this gives "Keep Sales Rep of the
                        // transaction if it is edited by a handheld user". The full sentence
                        // exists only as these two controls, so changing either text changes what
                        // the sentence says.
                        this.Text = new Sybase.PowerBuilder.PBString("a handheld user");
                        // FocusRectangle is turned off for this label. The same setting appears on
                        // every static text class here and on none of the checkbox classes.
                        this.FocusRectangle = new Sybase.PowerBuilder.PBBoolean(false);
                        this.OnInitialUpdate();
                    }
                    public c__st_salesrep()
                    {
                        this._init();
                    }
                }
                /// <summary>
                /// Describes the second-line label for c__cbx_get_cm_and_pays_on_recovery. Its
                /// coordinates and text are repeated in _init and have to be kept equal to them.
                /// </summary>
                [Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 192, typeof(Sybase.PowerBuilder.PBInt), "Y", 1452, typeof(Sybase.PowerBuilder.PBInt), "Width", 608, typeof(Sybase.PowerBuilder.PBInt), "Height", 60, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "on every recovery", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean) })]
                public class c__st_2 : Sybase.PowerBuilder.Win.PBStaticText
                {
                    void _init()
                    {
                        // Y 1452 equals 1372 + 80, the Y and height of
                        // c__cbx_get_cm_and_pays_on_recovery, so this label sits directly below
                        // that checkbox. X 192 indents it by 91 units relative to the checkbox's X
                        // of 101.
                        this.X = new Sybase.PowerBuilder.PBInt(192);
                        this.Y = new Sybase.PowerBuilder.PBInt(1452);
                        this.Width = new Sybase.PowerBuilder.PBInt(608);
                        this.Height = new Sybase.PowerBuilder.PBInt(60);
                        this.TextSize = new Sybase.PowerBuilder.PBInt(-10);
                        this.Weight = new Sybase.PowerBuilder.PBInt(400);
                        this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Russian);
                        this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
                        this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
                        this.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
                        this.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
                        this.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
                        // This continues "Download open credit memos and payments " to read
                        // "Download open credit memos and payments on every recovery".
                        this.Text = new Sybase.PowerBuilder.PBString("on every recovery");
                        this.FocusRectangle = new Sybase.PowerBuilder.PBBoolean(false);
                        this.OnInitialUpdate();
                    }
                    public c__st_2()
                    {
                        this._init();
                    }
                }
                /// <summary>
                /// Describes the second-line label for c__cbx_get_data_if_hh_synch. The values must
                /// match those set in _init.
                /// </summary>
                [Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 197, typeof(Sybase.PowerBuilder.PBInt), "Y", 1300, typeof(Sybase.PowerBuilder.PBInt), "Width", 608, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "is synchronizing", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean) })]
                public class c__st_1 : Sybase.PowerBuilder.Win.PBStaticText
                {
                    void _init()
                    {
                        this.X = new Sybase.PowerBuilder.PBInt(197);
                        // Y 1300 is 4 units below the checkbox's bottom edge, since 1216 + 80 =
                        // 1296, unlike the other label pairs, which touch exactly. The height is
                        // 64 instead of the 60 used by c__st_salesrep and c__st_2.
                        this.Y = new Sybase.PowerBuilder.PBInt(1300);
                        this.Width = new Sybase.PowerBuilder.PBInt(608);
                        this.Height = new Sybase.PowerBuilder.PBInt(64);
                        this.TextSize = new Sybase.PowerBuilder.PBInt(-10);
                        this.Weight = new Sybase.PowerBuilder.PBInt(400);
                        this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Russian);
                        this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
                        this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
                        this.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
                        this.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
                        this.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
                        this.Text = new Sybase.PowerBuilder.PBString("is synchronizing");
                        this.FocusRectangle = new Sybase.PowerBuilder.PBBoolean(false);
                        this.OnInitialUpdate();
                    }
                    public c__st_1()
                    {
                        this._init();
                    }
                }
                /// <summary>
                /// Describes the checkbox whose caption is finished by c__st_2. Its width of 1499
                /// is larger than the 1467 of c__cbx_salesreps, while its height of 80 is the same.
                /// </summary>
                [Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 101, typeof(Sybase.PowerBuilder.PBInt), "Y", 1372, typeof(Sybase.PowerBuilder.PBInt), "Width", 1499, typeof(Sybase.PowerBuilder.PBInt), "Height", 80, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Download open credit memos and payments ", typeof(Sybase.PowerBuilder.PBString) })]
                public class c__cbx_get_cm_and_pays_on_recovery : Sybase.PowerBuilder.Win.PBCheckBox
                {
                    void _init()
                    {
                        this.X = new Sybase.PowerBuilder.PBInt(101);
                        this.Y = new Sybase.PowerBuilder.PBInt(1372);
                        this.Width = new Sybase.PowerBuilder.PBInt(1499);
                        this.Height = new Sybase.PowerBuilder.PBInt(80);
                        this.TextSize = new Sybase.PowerBuilder.PBInt(-10);
                        this.Weight = new Sybase.PowerBuilder.PBInt(400);
                        this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Russian);
                        this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
                        this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
                        this.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
                        this.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
                        this.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
                        // The trailing space in the caption separates it from the label text "on
                        // every recovery", which is placed below it.
                        this.Text = new Sybase.PowerBuilder.PBString("Download open credit memos and payments ");
                        this.OnInitialUpdate();
                    }
                    public c__cbx_get_cm_and_pays_on_recovery()
                    {
                        this._init();
                    }
                }
                /// <summary>
                /// Describes the topmost of the three checkboxes defined in this file. Its caption
                /// is finished by the c__st_1 label.
                /// </summary>
                [Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 101, typeof(Sybase.PowerBuilder.PBInt), "Y", 1216, typeof(Sybase.PowerBuilder.PBInt), "Width", 1499, typeof(Sybase.PowerBuilder.PBInt), "Height", 80, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Download data from QuickBooks while handheld", typeof(Sybase.PowerBuilder.PBString) })]
                public class c__cbx_get_data_if_hh_synch : Sybase.PowerBuilder.Win.PBCheckBox
                {
                    void _init()
                    {
                        this.X = new Sybase.PowerBuilder.PBInt(101);
                        // Y 1216 places this checkbox above c__cbx_get_cm_and_pays_on_recovery at
                        // Y 1372. The vertical order of the checkboxes comes only from these Y
                        // values, not from the order of the classes or of the create calls.
                        this.Y = new Sybase.PowerBuilder.PBInt(1216);
                        this.Width = new Sybase.PowerBuilder.PBInt(1499);
                        this.Height = new Sybase.PowerBuilder.PBInt(80);
                        this.TextSize = new Sybase.PowerBuilder.PBInt(-10);
                        this.Weight = new Sybase.PowerBuilder.PBInt(400);
                        this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Russian);
                        this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
                        this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
                        this.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
                        this.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
                        this.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
                        // Joined with c__st_1 the caption reads "Download data from QuickBooks
                        // while handheld is synchronizing". Unlike the other two checkbox
                        // captions, this one ends without a trailing space.
                        this.Text = new Sybase.PowerBuilder.PBString("Download data from QuickBooks while handheld");
                        this.OnInitialUpdate();
                    }
                    public c__cbx_get_data_if_hh_synch()
                    {
                        this._init();
                    }
                }
                /// <summary>
                /// Describes a label at Y 1032, above every checkbox in this file, with the text
                /// "is edited in QuickBooks". Its values are repeated in _init and have to be kept
                /// equal to them.
                /// </summary>
                [Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 192, typeof(Sybase.PowerBuilder.PBInt), "Y", 1032, typeof(Sybase.PowerBuilder.PBInt), "Width", 608, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "is edited in QuickBooks", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean) })]
                public class c__st_reassigntransaction : Sybase.PowerBuilder.Win.PBStaticText
                {
                    void _init()
                    {
                        this.X = new Sybase.PowerBuilder.PBInt(192);
                        // X 192 and width 608 match c__st_2, so the two labels line up on the left
                        // at X 192, while the other two labels start at X 197.
                        this.Y = new Sybase.PowerBuilder.PBInt(1032);
                        this.Width = new Sybase.PowerBuilder.PBInt(608);
                        this.Height = new Sybase.PowerBuilder.PBInt(64);
                        this.TextSize = new Sybase.PowerBuilder.PBInt(-10);
                        this.Weight = new Sybase.PowerBuilder.PBInt(400);
                        this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Russian);
                        this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
                        this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
                        this.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
                        this.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
                        this.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
                        // This label is created and destroyed together with
                        // cbx_reassigntransaction, whose class is declared elsewhere in this
                        // partial class. The pairing is visible only through the field names and
                        // through their adjacent positions in create and destroy.
                        this.Text = new Sybase.PowerBuilder.PBString("is edited in QuickBooks");
                        this.FocusRectangle = new Sybase.PowerBuilder.PBBoolean(false);
                        this.OnInitialUpdate();
                    }
                    // Like the other nested constructors, it applies the fixed layout through
                    // _init. Any position change for this label therefore has to go into _init and
                    // into the class attribute.
                    public c__st_reassigntransaction()
                    {
                        this._init();
                    }
                }
            }
        }
    }
