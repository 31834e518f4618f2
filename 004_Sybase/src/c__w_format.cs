/*
 * Lets the user pick a display format and a text alignment for one field of one report, and stores
 * both as report parameters through the application's sqlca object. The opener passes a
 * c__st_param whose list_id and title become the report id and field name. open then posts
 * ue_postopen, which calls uf_begin_trans and loads the stored values into the drop-down and radio
 * buttons. Control events set ib_changed and refresh the sample text. OK, or "Yes" in closequery,
 * runs ue_save, which writes both parameters, commits and returns the report id to the caller.
 * close calls uf_rollback once for every uf_begin_trans that has not been committed, as counted in
 * il_trans_cnt.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

[PBGroup("w_format", PBGroupType.SourceControlled, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\reports.pbl", null)]
[PBFieldInfoCollection("Width", 1463, typeof(PBInt), "Height", 640, typeof(PBInt), "TitleBar", true, typeof(PBBoolean), "Title", "Format", typeof(PBString), "ControlMenu", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong), "Icon", "AppIcon!", typeof(PBString), "Center", true, typeof(PBBoolean))]
public partial class c__w_format : PBWindow
{
    /// <summary>
    /// Date shown in st_sample when the chosen pattern is one of the date formats. The value is
    /// assigned in InitUnInitedVariables, not at this declaration.
    /// </summary>
    [PBVariable(VariableTypeKind.INSTANCE, "sample_date", null, "w_format", null, null, PBModifier.NONE, "sample_date = date ( '12/31/2014' )")]
    public PBDate sample_date;
    /// <summary>
    /// First key passed to getreportparameter and setreportparameter. It is taken from the opener's
    /// list_id and handed back to the opener on a successful save.
    /// </summary>
    [PBVariable(VariableTypeKind.INSTANCE, "is_report_id", null, "w_format", null, null, PBModifier.NONE, "")]
    public PBString is_report_id = "";
    /// <summary>
    /// Second part of each parameter name: ".format" and ".alignment" are appended to it to form
    /// the two keys this window reads and writes.
    /// </summary>
    [PBVariable(VariableTypeKind.INSTANCE, "is_field_name", null, "w_format", null, null, PBModifier.NONE, "")]
    public PBString is_field_name = "";
    /// <summary>
    /// Set true by any radio-button click or drop-down selection change. It is cleared only after
    /// ue_save commits, and closequery prompts to save only while it is true.
    /// </summary>
    [PBVariable(VariableTypeKind.INSTANCE, "ib_changed", null, "w_format", false, typeof(PBBoolean), PBModifier.NONE, "ib_changed = false")]
    public PBBoolean ib_changed = new PBBoolean(false);
    /// <summary>
    /// Filled by GetEnvironment in resize, which uses it only to read the screen width and height.
    /// </summary>
    [PBVariable(VariableTypeKind.INSTANCE, "env", null, "w_format", null, null, PBModifier.NONE, "")]
    public PBEnvironment env = (PBEnvironment) PBSession.GetCurrentSession().CreateInstance(typeof(PBEnvironment));
    /// <summary>
    /// Number of uf_begin_trans calls not yet matched by a commit. ue_postopen adds one, ue_save
    /// subtracts one after uf_commit, and close calls uf_rollback while the count is positive.
    /// </summary>
    [PBVariable(VariableTypeKind.INSTANCE, "il_trans_cnt", null, "w_format", 0, typeof(PBInt), PBModifier.NONE, "il_trans_cnt = 0")]
    public PBInt il_trans_cnt = new PBInt(0);
    /// <summary>
    /// Number shown in st_sample for every non-date pattern. It is built as the scaled integer
    /// 1234567 with scale 2, which gives 12345.67, and is stored as a PBDouble.
    /// </summary>
    [PBVariable(VariableTypeKind.INSTANCE, "sample_number", null, "w_format", 12345.67, typeof(PBDecimal), PBModifier.NONE, "sample_number = 12345.67")]
    public PBDouble sample_number = (PBDouble) new PBDecimal(new decimal(1234567, 0, 0, false, 2));
    /// <summary>
    /// Child controls. create instantiates each one and destroy releases each one, so adding a
    /// control means a field here plus an entry in both events.
    /// </summary>
    public c__st_sample st_sample;
    public c__st_2 st_2;
    public c__rb_right rb_right;
    public c__rb_center rb_center;
    public c__rb_left rb_left;
    public c__ddlb_format ddlb_format;
    public c__cb_ok cb_ok;
    public c__cb_cancel cb_cancel;
    public c__gb_1 gb_1;
    public c__gb_format gb_format;
    [PBEvent("create")]
    public override void create()
    {
        // Each control is created with this window as its parent, which is what lets the nested
        // control classes cast Parent back to c__w_format.
        this.st_sample = (c__st_sample) this.CreateInstance(this, "c__st_sample");
        this.st_2 = (c__st_2) this.CreateInstance(this, "c__st_2");
        this.rb_right = (c__rb_right) this.CreateInstance(this, "c__rb_right");
        this.rb_center = (c__rb_center) this.CreateInstance(this, "c__rb_center");
        this.rb_left = (c__rb_left) this.CreateInstance(this, "c__rb_left");
        this.ddlb_format = (c__ddlb_format) this.CreateInstance(this, "c__ddlb_format");
        this.cb_ok = (c__cb_ok) this.CreateInstance(this, "c__cb_ok");
        this.cb_cancel = (c__cb_cancel) this.CreateInstance(this, "c__cb_cancel");
        this.gb_1 = (c__gb_1) this.CreateInstance(this, "c__gb_1");
        this.gb_format = (c__gb_format) this.CreateInstance(this, "c__gb_format");
        // Registers all ten controls in the window's Control array with bounds 1 to 10. The array
        // must hold the same objects that are created above and destroyed in destroy.
        this.Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] {1, 10}), new PBDragObject[]{(PBDragObject) this.st_sample, this.st_2, this.rb_right, this.rb_center, this.rb_left, this.ddlb_format, this.cb_ok, this.cb_cancel, this.gb_1, this.gb_format}));
    }

    [PBEvent("destroy")]
    public override void destroy()
    {
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.st_sample);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.st_2);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.rb_right);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.rb_center);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.rb_left);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.ddlb_format);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.cb_ok);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.cb_cancel);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.gb_1);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.gb_format);
    }

    [PBEvent("open")]
    [PBEventToken(PBEventTokens.open)]
    public override PBLong open()
    {
        // The initial "main.ico" is replaced below by the icon file's full path in the
        // executable's directory. param2 is replaced by the clone of the opener's parameter.
        PBString param1 = new PBString("main.ico");
        c__st_param param2 = (c__st_param) PBSession.GetCurrentSession().CreateInstance(typeof(c__st_param));
        PBLong rc;
        param1 = (PBString) System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\main.ico";
        this.Icon = param1;
        this.Title = "Format";
        this.BringToTop = true;
        // The window depends on the c__st_param sent by its opener. Without a valid one it closes
        // at once and returns before cloning, so ue_postopen is never posted.
        if (!PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().message.PowerObjectParm))
        {
            PBSystemFunctions.Close(this);
            rc = 0;
            return rc;
        }
        param2 = (c__st_param) (PBPowerObject) PBSystemFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
        // list_id becomes the report id and title becomes the field name; together they form the
        // parameter keys.
        this.is_report_id = param2.list_id;
        this.is_field_name = param2.title;
        // The non-short-circuit | evaluates both gf_empty checks. If either key is empty, the
        // window is closed.
        if (c__gf_empty.gf_empty(this.is_report_id) | c__gf_empty.gf_empty(this.is_field_name))
        {
            PBSystemFunctions.Close(this);
        }
        ((PBSessionBase) PBSession.CurrentSession).PostMethod(this, "ue_postopen", new PBArgument[0]);
        rc = 0;
        return rc;
    }

    [PBEvent("resize")]
    [PBEventToken(PBEventTokens.resize)]
    public override PBLong resize(PBULong sizetype, PBInt newwidth, PBInt newheight)
    {
        // Centers the window on the screen on every resize. The screen size is read in pixels and
        // converted to PowerBuilder units before the window's own Width and Height are subtracted.
        PBInt r2_x;
        PBInt r2_y;
        PBInt r2_ret;
        PBLong rc;
        r2_ret = PBSystemFunctions.GetEnvironment(ref this.env);
        // If GetEnvironment does not return 1, the screen size is unknown, so the position is left
        // unchanged.
        if (r2_ret != 1)
        {
            rc = 0;
            return rc;
        }
        r2_x = PBSystemFunctions.PixelsToUnits((PBInt) this.env.ScreenWidth, new PBConvertTypeValue(PBConvertType.XPixelsToUnits));
        r2_y = PBSystemFunctions.PixelsToUnits((PBInt) this.env.ScreenHeight, new PBConvertTypeValue(PBConvertType.YPixelsToUnits));
        // Worked example: a screen 2000 units wide and a Width of 1463 give (2000 - 1463) / 2 =
        // 268 with integer division.
        this.X = ((r2_x - this.Width) / 2);
        this.Y = ((r2_y - this.Height) / 2);
        rc = 0;
        return rc;
    }

    [PBEvent("close")]
    [PBEventToken(PBEventTokens.close)]
    public override PBLong close()
    {
        PBLong rc;
        // Rolls back every transaction counted in il_trans_cnt. After a successful ue_save the
        // count is zero and nothing is rolled back. After "No" or Cancel with unsaved edits, the
        // work begun in ue_postopen is undone.
        while (this.il_trans_cnt > 0)
        {
            c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
            this.il_trans_cnt = this.il_trans_cnt - 1;
        }
        rc = 0;
        return rc;
    }

    [PBEvent("closequery")]
    [PBEventToken(PBEventTokens.closequery)]
    public override PBLong closequery()
    {
        PBInt r6_ret;
        c__st_param r6_st_param = (c__st_param) PBSession.GetCurrentSession().CreateInstance(typeof(c__st_param));
        PBLong rc;
        // Returning 1 from this event keeps the window open and returning 0 lets it close. Without
        // unsaved changes it always returns 0.
        if (this.ib_changed)
        {
            // With YesNoCancel, MessageBox returns 1 for Yes, 2 for No and 3 for Cancel.
            r6_ret = PBSystemFunctions.MessageBox("Confirmation", "Would you like to save changes?", PBIcon.Question, PBButton.YesNoCancel);
            if (r6_ret == 1)
            {
                // A failed save keeps the window open, so the user can retry or cancel.
                if (!this.ue_save())
                {
                    rc = 1;
                    return rc;
                }
                // On a successful save the report id is returned to the opener through
                // CloseWithReturn, the same way the OK button does it.
                r6_st_param.list_id = this.is_report_id;
                PBSystemFunctions.CloseWithReturn(this, (c__st_param) PBSystemFunctions.PBClone(r6_st_param));
            }
            else if (r6_ret == 2)
            {
            }
            else if (r6_ret == 3)
            {
                // Cancel aborts the close. "No" falls through to return 0, and the close event
                // then rolls back the uncommitted work.
                rc = 1;
                return rc;
            }
        }
        rc = 0;
        return rc;
    }

    [PBEvent("ue_postopen")]
    public virtual void ue_postopen()
    {
        // Loads the stored settings into the controls. It runs once, posted from open.
        PBString lc_format = "";
        PBString lc_alignment = "";
        PBUnboundedStringArray la_format = new PBUnboundedStringArray();
        PBInt r8_ll_index;
        // The counter is raised right after uf_begin_trans, so close and ue_save can balance it.
        c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
        this.il_trans_cnt = this.il_trans_cnt + new PBInt(1);
        // ue_save stores the format wrapped in single quotes, so the quotes are stripped here
        // before comparing with the list. For example, '0.00' becomes 0.00.
        lc_format = c__gf_replace.gf_replace(c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(this.is_report_id, this.is_field_name + ".format"), "'", "");
        la_format.AssignFrom(this.ddlb_format.Item);
        // Linear search over the 1-based item list; the first exact match is selected. If the
        // stored format is in none of the twelve items, no item is selected by this loop.
        for (r8_ll_index = 1; r8_ll_index <= PBSystemFunctions.UpperBound(la_format); r8_ll_index = r8_ll_index + (short) 1)
        {
            if ((PBString) la_format[r8_ll_index] == lc_format)
            {
                this.ddlb_format.SelectItem(r8_ll_index);
                break;
            }
        }
        // Refreshes the sample after the selection is made, so it reflects the loaded format
        // rather than the design-time text "123.45".
        this.uf_format_sample();
        lc_alignment = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(this.is_report_id, this.is_field_name + ".alignment");
        // Alignment codes: "0" is left and "1" is right. Any other value, including "2", an empty
        // string or a missing parameter, selects center.
        if (lc_alignment == "0")
        {
            this.rb_left.Checked = true;
        }
        else if (lc_alignment == "1")
        {
            this.rb_right.Checked = true;
        }
        else
        {
            this.rb_center.Checked = true;
        }
        return;
    }

    [PBEvent("ue_save")]
    public virtual PBBoolean ue_save()
    {
        // Default "1" (right) is kept only if no radio button is checked.
        PBString lc_alignment = "1";
        // The chosen format is written wrapped in single quotes. ue_postopen removes them again on
        // load.
        c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(this.is_report_id, this.is_field_name + ".format", "'" + this.ddlb_format.Text + "'");
        // gf_checksql is checked after each write. On failure the method returns false before
        // committing, leaving ib_changed and il_trans_cnt unchanged, so a later close still rolls
        // the work back.
        if (!c__gf_checksql.gf_checksql("", 1))
        {
            PBBoolean rc_1 = false;
            return rc_1;
        }
        // Maps the checked button to the same codes ue_postopen reads: left "0", right "1", center
        // "2".
        if (this.rb_left.Checked)
        {
            lc_alignment = "0";
        }
        else if (this.rb_right.Checked)
        {
            lc_alignment = "1";
        }
        else if (this.rb_center.Checked)
        {
            lc_alignment = "2";
        }
        c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(this.is_report_id, this.is_field_name + ".alignment", lc_alignment);
        if (!c__gf_checksql.gf_checksql("", 1))
        {
            PBBoolean rc_2 = false;
            return rc_2;
        }
        // The commit runs only after both writes pass their checks. Lowering the counter
        // afterwards keeps close from calling uf_rollback for work that has already been
        // committed.
        c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
        this.ib_changed = false;
        this.il_trans_cnt = this.il_trans_cnt - new PBInt(1);
        PBBoolean rc = true;
        return rc;
    }

    [PBFunction("uf_format_sample", new string[] {}, PBModifier.NONE, PBFunctionType.PrivateFunction)]
    public virtual void uf_format_sample()
    {
        // These four date patterns are the only date items in the drop-down; every other text is
        // treated as a numeric format. For example, "dd/MM/yyyy" renders sample_date as 31/12/2014
        // and "MM/dd/yy" as 12/31/14.
        if (this.ddlb_format.Text == "dd/MM/yy" | this.ddlb_format.Text == "dd/MM/yyyy" | this.ddlb_format.Text == "MM/dd/yy" | this.ddlb_format.Text == "MM/dd/yyyy")
        {
            this.st_sample.Text = PBSystemFunctions.String(this.sample_date, this.ddlb_format.Text);
        }
        else
        {
            this.st_sample.Text = PBSystemFunctions.String(this.sample_number, this.ddlb_format.Text);
        }
    }

    /// <summary>
    /// Gives sample_date its value of 31 December 2014, parsed from the month/day/year string,
    /// after the base class initialises its own variables.
    /// </summary>
    public override void InitUnInitedVariables()
    {
        base.InitUnInitedVariables();
        this.sample_date = PBSystemFunctions.Date("12/31/2014");
    }

    public c__w_format()
    {
        this._init();
    }

    /// <summary>
    /// Shows the current format applied to a sample value. The design-time text "123.45" is
    /// overwritten by uf_format_sample once ue_postopen runs.
    /// </summary>
    [PBFieldInfoCollection("X", 78, typeof(PBInt), "Y", 296, typeof(PBInt), "Width", 773, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "123.45", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean))]
    public class c__st_sample : PBStaticText
    {
        private void _init()
        {
            this.X = 78;
            this.Y = 296;
            this.Width = 773;
            this.Height = 64;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.RUSSIAN;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.TextColor = 33554432L;
            this.BackColor = 67108864L;
            this.Text = "123.45";
            this.FocusRectangle = false;
            this.OnInitialUpdate();
        }

        public c__st_sample()
        {
            this._init();
        }
    }

    /// <summary>
    /// Static label "Sample:" placed just above st_sample.
    /// </summary>
    [PBFieldInfoCollection("X", 78, typeof(PBInt), "Y", 228, typeof(PBInt), "Width", 256, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Sample:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean))]
    public class c__st_2 : PBStaticText
    {
        private void _init()
        {
            this.X = 78;
            this.Y = 228;
            this.Width = 256;
            this.Height = 64;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.RUSSIAN;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.TextColor = 33554432L;
            this.BackColor = 67108864L;
            this.Text = "Sample:";
            this.FocusRectangle = false;
            this.OnInitialUpdate();
        }

        public c__st_2()
        {
            this._init();
        }
    }

    [PBFieldInfoCollection("X", 983, typeof(PBInt), "Y", 288, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Right", typeof(PBString))]
    public class c__rb_right : PBRadioButton
    {
        /// <summary>
        /// Clicking any alignment button only marks the window as changed. The stored value is read
        /// from the Checked states when ue_save runs.
        /// </summary>
        [PBEvent("clicked")]
        [PBEventToken(PBEventTokens.clicked)]
        public override PBLong clicked()
        {
            PBLong rc;
            ((c__w_format) this.Parent).ib_changed = true;
            rc = 0;
            return rc;
        }

        private void _init()
        {
            this.X = 983;
            this.Y = 288;
            this.Width = 402;
            this.Height = 80;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.RUSSIAN;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.TextColor = 33554432L;
            this.BackColor = 67108864L;
            this.Text = "Right";
            // Wires the override above to the control's clicked event. Without this line the click
            // would not set ib_changed.
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }

        public c__rb_right()
        {
            this._init();
        }
    }

    [PBFieldInfoCollection("X", 983, typeof(PBInt), "Y", 196, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Center", typeof(PBString))]
    public class c__rb_center : PBRadioButton
    {
        /// <summary>
        /// Same role as the Right button's handler: it only sets the parent's ib_changed flag.
        /// </summary>
        [PBEvent("clicked")]
        [PBEventToken(PBEventTokens.clicked)]
        public override PBLong clicked()
        {
            PBLong rc;
            ((c__w_format) this.Parent).ib_changed = true;
            rc = 0;
            return rc;
        }

        private void _init()
        {
            this.X = 983;
            this.Y = 196;
            this.Width = 402;
            this.Height = 80;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.RUSSIAN;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.TextColor = 33554432L;
            this.BackColor = 67108864L;
            this.Text = "Center";
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }

        public c__rb_center()
        {
            this._init();
        }
    }

    [PBFieldInfoCollection("X", 983, typeof(PBInt), "Y", 104, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Left", typeof(PBString))]
    public class c__rb_left : PBRadioButton
    {
        /// <summary>
        /// Same role as the other alignment handlers: it only sets the parent's ib_changed flag.
        /// </summary>
        [PBEvent("clicked")]
        [PBEventToken(PBEventTokens.clicked)]
        public override PBLong clicked()
        {
            PBLong rc;
            ((c__w_format) this.Parent).ib_changed = true;
            rc = 0;
            return rc;
        }

        private void _init()
        {
            this.X = 983;
            this.Y = 104;
            this.Width = 402;
            this.Height = 80;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.RUSSIAN;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.TextColor = 33554432L;
            this.BackColor = 67108864L;
            this.Text = "Left";
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }

        public c__rb_left()
        {
            this._init();
        }
    }

    [PBFieldInfoCollection("X", 78, typeof(PBInt), "Y", 104, typeof(PBInt), "Width", 773, typeof(PBInt), "Height", 400, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Sorted", false, typeof(PBBoolean))]
    public class c__ddlb_format : PBDropDownListBox
    {
        /// <summary>
        /// Re-renders the sample before flagging the change, so the preview always matches the
        /// newly selected pattern.
        /// </summary>
        [PBEvent("selectionchanged")]
        [PBEventToken(PBEventTokens.selectionchanged)]
        public override PBLong selectionchanged(PBInt index)
        {
            PBLong rc;
            ((c__w_format) this.Parent).uf_format_sample();
            ((c__w_format) this.Parent).ib_changed = true;
            rc = 0;
            return rc;
        }

        private void _init()
        {
            this.X = 78;
            this.Y = 104;
            this.Width = 773;
            this.Height = 400;
            this.TabOrder = 10;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.RUSSIAN;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.TextColor = 33554432L;
            this.Sorted = false;
            // Twelve items at indices 1 to 12: eight numeric patterns followed by four date
            // patterns. Any new date pattern must also be added to the test in uf_format_sample,
            // or it will be applied to sample_number instead.
            this.Item.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] {1, 12}), new PBString[]{new PBString("0.00"), new PBString("$0.00"), new PBString("0"), new PBString("$0"), new PBString("####0.00"), new PBString("$####0.00"), new PBString("###,##0.00"), new PBString("$###,##0.00"), new PBString("dd/MM/yy"), new PBString("dd/MM/yyyy"), new PBString("MM/dd/yy"), new PBString("MM/dd/yyyy")}));
            this.BorderStyle = PBBorderStyle.StyleLowered;
            this.SelectionChangedEvent += new PBM_EventHandler_i(this.selectionchanged);
            this.OnInitialUpdate();
        }

        public c__ddlb_format()
        {
            this._init();
        }
    }

    [PBFieldInfoCollection("X", 594, typeof(PBInt), "Y", 416, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "OK", typeof(PBString))]
    public class c__cb_ok : PBCommandButton
    {
        /// <summary>
        /// OK closes the window only if ue_save succeeds; on failure the window stays open and
        /// nothing is returned.
        /// </summary>
        [PBEvent("clicked")]
        [PBEventToken(PBEventTokens.clicked)]
        public override PBLong clicked()
        {
            c__st_param lst_param = (c__st_param) PBSession.GetCurrentSession().CreateInstance(typeof(c__st_param));
            PBLong rc;
            if (((c__w_format) this.Parent).ue_save())
            {
                lst_param.list_id = ((c__w_format) this.Parent).is_report_id;
                // Because ue_save has just cleared ib_changed, closequery lets this close through
                // without asking again. The opener receives a c__st_param carrying only list_id.
                PBSystemFunctions.CloseWithReturn((c__w_format) this.Parent, (c__st_param) PBSystemFunctions.PBClone(lst_param));
            }
            rc = 0;
            return rc;
        }

        private void _init()
        {
            this.X = 594;
            this.Y = 416;
            this.Width = 402;
            this.Height = 112;
            this.TabOrder = 10;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.RUSSIAN;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.Text = "OK";
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }

        public c__cb_ok()
        {
            this._init();
        }
    }

    [PBFieldInfoCollection("X", 1024, typeof(PBInt), "Y", 416, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Cancel", typeof(PBString))]
    public class c__cb_cancel : PBCommandButton
    {
        /// <summary>
        /// Cancel just requests a close. closequery still asks about unsaved changes, and close
        /// then rolls back anything uncommitted.
        /// </summary>
        [PBEvent("clicked")]
        [PBEventToken(PBEventTokens.clicked)]
        public override PBLong clicked()
        {
            PBLong rc;
            PBSystemFunctions.Close((c__w_format) this.Parent);
            rc = 0;
            return rc;
        }

        private void _init()
        {
            this.X = 1024;
            this.Y = 416;
            this.Width = 402;
            this.Height = 112;
            this.TabOrder = 10;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.RUSSIAN;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.Text = "Cancel";
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }

        public c__cb_cancel()
        {
            this._init();
        }
    }

    /// <summary>
    /// Frame titled "Alignment" whose bounds enclose the three alignment radio buttons.
    /// </summary>
    [PBFieldInfoCollection("X", 942, typeof(PBInt), "Y", 24, typeof(PBInt), "Width", 480, typeof(PBInt), "Height", 372, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Alignment", typeof(PBString))]
    public class c__gb_1 : PBGroupBox
    {
        private void _init()
        {
            this.X = 942;
            this.Y = 24;
            this.Width = 480;
            this.Height = 372;
            this.TabOrder = 20;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.RUSSIAN;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.TextColor = 33554432L;
            this.BackColor = 67108864L;
            this.Text = "Alignment";
            this.OnInitialUpdate();
        }

        public c__gb_1()
        {
            this._init();
        }
    }

    /// <summary>
    /// Frame titled "Format" whose bounds enclose the drop-down, the "Sample:" label and the sample
    /// text.
    /// </summary>
    [PBFieldInfoCollection("X", 37, typeof(PBInt), "Y", 28, typeof(PBInt), "Width", 864, typeof(PBInt), "Height", 372, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Format", typeof(PBString))]
    public class c__gb_format : PBGroupBox
    {
        private void _init()
        {
            this.X = 37;
            this.Y = 28;
            this.Width = 864;
            this.Height = 372;
            this.TabOrder = 10;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.RUSSIAN;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.TextColor = 33554432L;
            this.BackColor = 67108864L;
            this.Text = "Format";
            this.OnInitialUpdate();
        }

        public c__gb_format()
        {
            this._init();
        }
    }
}
