/*
 * Implements a report-customization window that receives a report id from its opener, lays itself
 * out relative to the screen, and on closing offers to save, rolls back pending transactions and
 * removes logo files. The open event reads a c__st_param from the application's message object,
 * keeps its list_id, caches the four tab DataWindows and posts ue_postopen. The resize event
 * builds the whole layout from the screen size and the underline position, then hands the tab-page
 * size to uf_resize_tab for each cached DataWindow. Closequery and close run in that order when
 * the window shuts; nested classes supply initial control properties.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using System;
using PBCoreFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using PBWinFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

public partial class c__w_customization : PBWindow
{
    /// <summary>
    /// Report id taken from the opener's parameter in open; closequery sends it back to the opener
    /// and the save-script button passes it to gf_get_report_from_database.
    /// </summary>
    [PBVariable(VariableTypeKind.kInstanceVar, "is_report_id", null, "w_customization", null, null, default(PBModifier), "")]
    public PBString is_report_id = PBString.DefaultValue;
    /// <summary>
    /// Number of transactions close must undo: close calls uf_rollback once per unit until it
    /// reaches zero, so zero or a negative value means no rollback.
    /// </summary>
    [PBVariable(VariableTypeKind.kInstanceVar, "il_trans_cnt", null, "w_customization", 0, typeof(PBInt), default(PBModifier), "il_trans_cnt = 0")]
    public PBLong il_trans_cnt = (PBLong)new PBInt(0);
    [PBVariable(VariableTypeKind.kInstanceVar, "ib_changed", null, "w_customization", false, typeof(PBBoolean), default(PBModifier), "ib_changed = false")]
    public PBBoolean ib_changed = new PBBoolean(false);
    [PBVariable(VariableTypeKind.kInstanceVar, "ib_logo", null, "w_customization", null, null, default(PBModifier), "")]
    public PBBlob ib_logo = PBBlob.DefaultValue;
    [PBVariable(VariableTypeKind.kInstanceVar, "is_size", null, "w_customization", null, null, default(PBModifier), "")]
    public PBString is_size = PBString.DefaultValue;

    public c__w_customization()
    {
        this._init();
    }

    /// <summary>
    /// Returns 0 on every path; a bad or empty parameter closes the window before any controls are
    /// wired.
    /// </summary>
    [PBEventToken(PBEventTokens.pbm_open), PBEvent("open")]
    public override PBLong open()
    {
        c__st_param lst_param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
        // The opener passes its c__st_param through message.PowerObjectParm; this cast assumes
        // that type.
        lst_param = (c__st_param)PBCoreFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
        // With no valid parameter the window closes itself at once, so the tab DataWindow
        // references below stay unset.
        if ((bool)!PBCoreFunctions.IsValid(lst_param))
        {
            PBWinFunctions.Close(this);
            return new PBLong(0);
        }

        is_report_id = lst_param.list_id;
        // An id that gf_empty rejects also closes the window, because nothing could be customized
        // without it.
        if ((bool)c__gf_empty.gf_empty(is_report_id))
        {
            PBWinFunctions.Close(this);
            return new PBLong(0);
        }

        // Cached references let resize and other methods reach each tab's DataWindow without the
        // tab_template.tabpage path.
        idw_list_header = tab_template.tabpage_header.dw_list_header;
        idw_list_columns = tab_template.tabpage_columns.dw_list_columns;
        idw_list_progcols = tab_template.tabpage_progcols.dw_list_progcols;
        idw_list_footer = tab_template.tabpage_footer.dw_list_footer;
        ((PBSessionBase)PBSession.CurrentSession).PostMethod(this, "ue_postopen", new PBArgument[0]);
        return new PBLong(0);
    }

    /// <summary>
    /// sizetype, newwidth and newheight are ignored; the window is always forced to 80% of the
    /// screen and centered, and every control is placed from that size.
    /// </summary>
    [PBEventToken(PBEventTokens.pbm_size), PBEvent("resize")]
    public override PBLong resize(PBULong sizetype, PBInt newwidth, PBInt newheight)
    {
        PBEnvironment lenv = (PBEnvironment)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(PBEnvironment));
        PBInt li_rc = PBInt.DefaultValue;
        PBInt li_screen_width = PBInt.DefaultValue;
        PBInt li_screen_height = PBInt.DefaultValue;
        PBInt li_tab_width = PBInt.DefaultValue;
        PBInt li_tab_height = PBInt.DefaultValue;
        // Fixed offsets are written in pixels and turned into PowerBuilder units per axis, since X
        // and Y units differ.
        Func<int, PBLong> unitsX = pixels => (PBLong)PBCoreFunctions.PixelsToUnits(new PBInt(pixels), new PBConvertTypeValue(PBConvertType.XPixelsToUnits));
        Func<int, PBLong> unitsY = pixels => (PBLong)PBCoreFunctions.PixelsToUnits(new PBInt(pixels), new PBConvertTypeValue(PBConvertType.YPixelsToUnits));

        // GetEnvironment fills lenv; if it does not return 1 the method leaves the current layout
        // untouched.
        li_rc = PBWinFunctions.GetEnvironment<PBEnvironment>(ref lenv);
        if ((bool)(li_rc != new PBInt(1)))
        {
            return new PBLong(0);
        }

        li_screen_width = PBCoreFunctions.PixelsToUnits((PBInt)lenv.ScreenWidth, new PBConvertTypeValue(PBConvertType.XPixelsToUnits));
        li_screen_height = PBCoreFunctions.PixelsToUnits((PBInt)lenv.ScreenHeight, new PBConvertTypeValue(PBConvertType.YPixelsToUnits));
        // Worked example: a screen 1000 units high gives Height 800 and Y (1000 - 800) / 2 = 100,
        // centering the window vertically.
        base.Height = (PBInt)((PBDouble)li_screen_height * (PBDouble)new PBInt(4) / (PBDouble)new PBInt(5));
        base.Width = (PBInt)((PBDouble)li_screen_width * (PBDouble)new PBInt(4) / (PBDouble)new PBInt(5));
        base.X = (PBInt)(((PBDouble)li_screen_width - (PBDouble)base.Width) / (PBDouble)new PBInt(2));
        base.Y = (PBInt)(((PBDouble)li_screen_height - (PBDouble)base.Height) / (PBDouble)new PBInt(2));

        // The underline sits 8 pixels from the left edge, 70 pixels above the bottom and ends 16
        // pixels short of the right edge.
        ln_underline.BeginX = (PBInt)unitsX(8);
        ln_underline.BeginY = (PBInt)((PBLong)base.Height - unitsY(70));
        ln_underline.EndY = (PBInt)((PBLong)base.Height - unitsY(70));
        // The following placements read the underline's coordinates, so it must be set first: the
        // buttons sit 8 pixels below it, cb_save_control and cb_save_script chain leftward from
        // cb_basiccustomization with 10-pixel gaps, cb_default sits above it, and tab_template,
        // gb_preview and dw_preview stretch to fill the space down to it.
        ln_underline.EndX = (PBInt)((PBLong)base.Width - unitsX(16));

        ((PBDragObject)cb_cancel).X = (PBInt)((PBLong)base.Width - unitsX(102));
        ((PBDragObject)cb_cancel).Y = (PBInt)((PBLong)ln_underline.BeginY + unitsY(8));
        ((PBDragObject)cb_ok).X = (PBInt)((PBLong)base.Width - unitsX(200));
        ((PBDragObject)cb_ok).Y = (PBInt)((PBLong)ln_underline.BeginY + unitsY(8));
        ((PBDragObject)cb_basiccustomization).X = (PBInt)((PBLong)base.Width - unitsX(340));
        ((PBDragObject)cb_basiccustomization).Y = (PBInt)((PBLong)ln_underline.BeginY + unitsY(8));

        ((PBDragObject)cb_save_control).Y = ((PBDragObject)cb_basiccustomization).Y;
        ((PBDragObject)cb_save_control).X = (PBInt)((PBLong)((PBDragObject)cb_basiccustomization).X - (PBLong)((PBDragObject)cb_save_control).Width - unitsX(10));
        ((PBDragObject)cb_save_script).Y = ((PBDragObject)cb_basiccustomization).Y;
        ((PBDragObject)cb_save_script).X = (PBInt)((PBLong)((PBDragObject)cb_save_control).X - (PBLong)((PBDragObject)cb_save_script).Width - unitsX(10));

        ((PBDragObject)cb_default).Y = (PBInt)((PBLong)ln_underline.BeginY - (PBLong)((PBDragObject)cb_default).Height - unitsY(8));
        ((PBDragObject)tab_template).Height = (PBInt)((PBLong)((PBDragObject)cb_default).Y - (PBLong)((PBDragObject)tab_template).Y - unitsY(8));

        ((PBDragObject)gb_preview).Height = (PBInt)((PBLong)ln_underline.BeginY - (PBLong)((PBDragObject)gb_preview).Y - unitsY(8));
        ((PBDragObject)gb_preview).Width = (PBInt)((PBLong)ln_underline.EndX - (PBLong)((PBDragObject)gb_preview).X);

        ((PBDragObject)cb_printpreview).X = (PBInt)((PBLong)ln_underline.EndX - (PBLong)((PBDragObject)cb_printpreview).Width - unitsX(10));
        ((PBDragObject)cb_printpreview).Y = (PBInt)((PBLong)ln_underline.EndY - (PBLong)((PBDragObject)cb_printpreview).Height - unitsY(16));

        ((PBDragObject)dw_preview).Height = (PBInt)((PBLong)ln_underline.EndY - (PBLong)((PBDragObject)dw_preview).Y - unitsY(22) - (PBLong)((PBDragObject)cb_printpreview).Height);
        ((PBDragObject)dw_preview).Width = (PBInt)((PBLong)ln_underline.EndX - (PBLong)((PBDragObject)dw_preview).X - unitsX(10));

        ((PBDragObject)cbx_usesetting).Y = (PBInt)((PBLong)((PBDragObject)cb_printpreview).Y + unitsY(6));

        // The header page's size is read after tab_template has been resized, and that one size is
        // passed to all four DataWindows.
        li_tab_width = ((PBDragObject)tab_template.tabpage_header).Width;
        li_tab_height = ((PBDragObject)tab_template.tabpage_header).Height;
        uf_resize_tab(idw_list_header, li_tab_width, li_tab_height);
        uf_resize_tab(idw_list_columns, li_tab_width, li_tab_height);
        uf_resize_tab(idw_list_progcols, li_tab_width, li_tab_height);
        uf_resize_tab(idw_list_footer, li_tab_width, li_tab_height);
        return new PBLong(0);
    }

    [PBEventToken(PBEventTokens.pbm_close), PBEvent("close")]
    public override PBLong close()
    {
        PBString ls_path = new PBString("C:");
        // Example: il_trans_cnt of 2 makes two uf_rollback calls and leaves the counter at 0.
        while ((bool)(il_trans_cnt > (PBLong)new PBInt(0)))
        {
            c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
            il_trans_cnt -= (PBLong)new PBInt(1);
        }

        // ids_get_part is destroyed only when IsValid confirms it exists.
        if ((bool)PBCoreFunctions.IsValid(ids_get_part))
        {
            ((IPBSession)PBSession.CurrentSession).DestroyObject(ids_get_part);
        }

        // The directory comes from the .NET executable path; the logo files checked below live
        // there.
        ls_path = (PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        // Each of the three logo formats is deleted only if present, so a missing file is skipped.
        if ((bool)PBWinFunctions.FileExists(ls_path + new PBString("\\logo.bmp")))
        {
            PBWinFunctions.FileDelete(ls_path + new PBString("\\logo.bmp"));
        }
        if ((bool)PBWinFunctions.FileExists(ls_path + new PBString("\\logo.jpg")))
        {
            PBWinFunctions.FileDelete(ls_path + new PBString("\\logo.jpg"));
        }
        if ((bool)PBWinFunctions.FileExists(ls_path + new PBString("\\logo.gif")))
        {
            PBWinFunctions.FileDelete(ls_path + new PBString("\\logo.gif"));
        }
        return new PBLong(0);
    }

    /// <summary>
    /// Returning 1 keeps the window open; 0 lets close proceed.
    /// </summary>
    [PBEventToken(PBEventTokens.pbm_closequery), PBEvent("closequery")]
    public override PBLong closequery()
    {
        // Only carries the report id back to the opener on a successful save.
        c__st_param lst_param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
        // Without detected changes no prompt appears and the window closes.
        if ((bool)uf_ischangesoccured())
        {
            // MessageBox answers for YesNoCancel: 1 is Yes, 2 is No, 3 is Cancel.
            PBInt li_answer = PBWinFunctions.MessageBox(new PBString("Confirmation"), new PBString("Would you like to save changes?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNoCancel));
            if ((bool)(li_answer == new PBInt(1)))
            {
                // If ue_save reports failure the window stays open so no edits are lost.
                if ((bool)!ue_save())
                {
                    return (PBLong)new PBInt(1);
                }
                lst_param.list_id = is_report_id;
                // CloseWithReturn hands the report id back to the opener through the message
                // object.
                PBWinFunctions.CloseWithReturn(this, (c__st_param)PBCoreFunctions.PBClone(lst_param));
            }
            else if ((bool)(li_answer == new PBInt(3)))
            {
                // Cancel keeps the window open; No falls through to 0 and discards the changes.
                return (PBLong)new PBInt(1);
            }
        }
        return (PBLong)new PBInt(0);
    }

    /// <summary>
    /// Hidden picture control shown at its original size without a focus rectangle.
    /// </summary>
    [PBFieldInfoCollection(new object[] { "Visible", false, typeof(PBBoolean), "Y", 0x18, typeof(PBInt), "OriginalSize", true, typeof(PBBoolean), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__p_1 : PBPicture
    {
        private void _init()
        {
            this.Visible = new PBBoolean(false);
            this.Y = new PBInt(24);
            base.OriginalSize = new PBBoolean(true);
            base.FocusRectangle = new PBBoolean(false);
            ((PBWindowObject)this).OnInitialUpdate();
        }

        public c__p_1()
        {
            this._init();
        }
    }

    /// <summary>
    /// Button, hidden at start, that calls gf_get_report_from_database for the parent window's
    /// report id.
    /// </summary>
    [PBFieldInfoCollection(new object[] { "Visible", false, typeof(PBBoolean), "X", 0x29f, typeof(PBInt), "Y", 0x660, typeof(PBInt), "Width", 0x217, typeof(PBInt), "Height", 0x70, typeof(PBInt), "TabOrder", 60, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Save DB script", typeof(PBString) })]
    public class c__cb_save_script : PBCommandButton
    {
        [PBEventToken(PBEventTokens.pbm_bnclicked), PBEvent("clicked")]
        public override PBLong clicked()
        {
            // Reads is_report_id through the parent window; the call's result is ignored and
            // clicked always returns 0.
            c__gf_get_report_from_database.gf_get_report_from_database(((c__w_customization)base.Parent).is_report_id);
            return new PBLong(0);
        }

        private void _init()
        {
            this.Visible = new PBBoolean(false);
            this.X = new PBInt(663);
            this.Y = new PBInt(1632);
            this.Width = new PBInt(535);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(60);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            base.Text = new PBString("Save DB script");
            // Without this subscription the clicked handler above would never run.
            base.ClickedEvent += new PBM_EventHandler(this.clicked);
            ((PBWindowObject)this).OnInitialUpdate();
        }

        public c__cb_save_script()
        {
            this._init();
        }
    }

    /// <summary>
    /// Hidden static text showing a percent sign.
    /// </summary>
    [PBFieldInfoCollection(new object[] { "Visible", false, typeof(PBBoolean), "X", 0x8ae, typeof(PBInt), "Y", 0xe4, typeof(PBInt), "Width", 0x6e, typeof(PBInt), "Height", 0x40, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 0x2000000, typeof(PBLong), "BackColor", 0x4000000, typeof(PBLong), "Text", "%", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_scale_p : PBStaticText
    {
        private void _init()
        {
            this.Visible = new PBBoolean(false);
            this.X = new PBInt(2222);
            this.Y = new PBInt(228);
            this.Width = new PBInt(110);
            this.Height = new PBInt(64);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            base.BackColor = new PBLong(67108864);
            base.Text = new PBString("%");
            FocusRectangle = new PBBoolean(false);
            ((PBWindowObject)this).OnInitialUpdate();
        }

        public c__st_scale_p()
        {
            this._init();
        }
    }
}
