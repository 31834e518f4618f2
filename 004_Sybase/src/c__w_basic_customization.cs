/*
 * Window that edits one report template, identified by is_templateid, in the Report table and
 * shows a live preview of it. ue_postopen opens a transaction and raises il_trans_cnt, then runs
 * these steps in order: it looks up the template name, fills the colour list, lists the report
 * parts whose font can be changed, sets the checkboxes from stored visibility parameters, and
 * builds the preview. If the lookup or field preparation fails, the window closes with an empty
 * string. ue_save clears the logo when it is unused, saves through uf_save_srd and commits, and
 * lowers il_trans_cnt. On a failed step it rolls back instead, which also lowers il_trans_cnt.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using PBWinFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

[PBGroup("w_basic_customization", PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\reports.pbl", null),
 PBFieldInfoCollection("Width", 3767, typeof (PBInt), "Height", 1964, typeof (PBInt), "TitleBar", true, typeof (PBBoolean), "Title", "Basic Customization", typeof (PBString), "ControlMenu", true, typeof (PBBoolean), "BackColor", 67108864, typeof (PBLong))]
public partial class c__w_basic_customization : PBWindow
{
  /// <summary>
  /// Nested control classes of this window; the code below reads and sets them directly, so the
  /// preview and the stored parameters stay in step with what the user sees.
  /// </summary>
  public c__w_basic_customization.c__p_1 p_1;
  public c__w_basic_customization.c__ddlb_orientation ddlb_orientation;
  public c__w_basic_customization.c__st_orientation st_orientation;
  public c__w_basic_customization.c__ddlb_papersize ddlb_papersize;
  public c__w_basic_customization.c__st_papersize st_papersize;
  public c__w_basic_customization.c__st_zoom_p st_zoom_p;
  public c__w_basic_customization.c__em_zoom em_zoom;
  public c__w_basic_customization.c__st_zoom_custom st_zoom_custom;
  public c__w_basic_customization.c__ddlb_zoom ddlb_zoom;
  public c__w_basic_customization.c__st_zoom st_zoom;
  public c__w_basic_customization.c__cb_print cb_print;
  public c__w_basic_customization.c__cb_ok cb_ok;
  public c__w_basic_customization.c__cb_cancel cb_cancel;
  public c__w_basic_customization.c__cbx_website cbx_website;
  public c__w_basic_customization.c__cbx_email cbx_email;
  public c__w_basic_customization.c__cbx_phone cbx_phone;
  public c__w_basic_customization.c__cbx_fax cbx_fax;
  public c__w_basic_customization.c__cbx_comp_addr cbx_comp_addr;
  public c__w_basic_customization.c__cbx_comp_name cbx_comp_name;
  public c__w_basic_customization.c__cb_changefont cb_changefont;
  public c__w_basic_customization.c__lb_font_for lb_font_for;
  public c__w_basic_customization.c__st_font st_font;
  public c__w_basic_customization.c__cb_applycolor cb_applycolor;
  public c__w_basic_customization.c__ddlb_color ddlb_color;
  public c__w_basic_customization.c__st_colorscheme st_colorscheme;
  public c__w_basic_customization.c__cb_logo cb_logo;
  public c__w_basic_customization.c__cbx_logo cbx_logo;
  public c__w_basic_customization.c__st_selected_template st_selected_template;
  public c__w_basic_customization.c__gb_template gb_template;
  public c__w_basic_customization.c__gb_logo_fonts gb_logo_fonts;
  public c__w_basic_customization.c__gb_compinfo gb_compinfo;
  public c__w_basic_customization.c__gb_preview gb_preview;
  public c__w_basic_customization.c__ln_underline ln_underline;
  public c__w_basic_customization.c__dw_preview dw_preview;
  /// <summary>
  /// uf_prepare_colorscheme reads only the first column of each of the seven rows, which supplies
  /// the colour list text.
  /// </summary>
  [PBVariable((VariableTypeKind) 2, "is_colorlist", (string) null, "w_basic_customization", (object) null, (Type) null, (PBModifier) 0, "is_colorlist [ 7 , 2 ] = { \"Please select...\" , \"Black\" , \"Gray\" , \"Maroon\" , \"Green\" , \"Blue\" , \"Beige\" , \"\" , \"0\" , \"8421504\" , \"128\" , \"32768\" , \"16711680\" , \"87128164\" }"), PBArray(typeof (PBString), new int[] {1, 7, 1, 2})]
  public PBBoundedStringArray is_colorlist;

  /// <summary>
  /// Opening sequence; the transaction begun here stays open until ue_save commits it or rolls it
  /// back, with il_trans_cnt tracking the nesting.
  /// </summary>
  [PBEvent("ue_postopen")]
  public virtual void ue_postopen()
  {
    PBString templateName = PBString.DefaultValue;
    c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
    this.il_trans_cnt = (PBInt) ((PBLong) this.il_trans_cnt + (PBLong) new PBInt(1));
    IPBValue[] results = new IPBValue[1]{ (IPBValue) templateName };
    IntPtr rtthis = ((PBSessionBase) PBSession.CurrentSession).rtthis;
    // The statement text is split around the bound is_templateid, and both sides are upper-cased,
    // so the ListID match ignores case.
    string[] sqlStatement = new string[2]
    {
      "select \"Name\"     from \"Report\"    where Upper (\"ListID\")= Upper (",
      ")"
    };
    DBStatement statement = new DBStatement(sqlStatement, new IPBValue[1]
    {
      (IPBValue) this.is_templateid
    });
    DBOutputVarInfo[] outputVars = new DBOutputVarInfo[1]{ new DBOutputVarInfo(false) };
    DBStatement selectStatement = new DBStatement(statement, outputVars);
    IPBValue[] variables = new IPBValue[1]{ (IPBValue) this.is_templateid };
    PBDataType[] dataTypes = new PBDataType[1]{ (PBDataType) 10 };
    PBTransaction transaction = (PBTransaction) c__imdesktop.GetCurrentApplication().sqlca;
    // Runs the select and writes the single Name column into results[0], which is copied back into
    // templateName on the next line.
    PBSQL.Select(rtthis, selectStatement, variables, results, dataTypes, transaction);
    templateName = (PBString) (object) results[0];
    // On a failed lookup the window is closed with an empty string and the remaining steps are
    // skipped.
    if ((bool) (((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca).SQLCode != (PBLong) new PBInt(0)))
    {
      PBWinFunctions.MessageBox(new PBString("SQL error"), ((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca).SQLErrText);
      PBWinFunctions.CloseWithReturn((PBWindow) this, new PBString(""));
      return;
    }
    this.st_selected_template.Text = templateName;
    this.uf_prepare_colorscheme();
    // Stops the window when no font target exists for this template or when a parameter query
    // reports an SQL error.
    if (!(bool) this.uf_prepare_fields())
    {
      PBWinFunctions.CloseWithReturn((PBWindow) this, new PBString(""));
      return;
    }
    // Checkboxes are set before ue_refresh so that uf_load_logo has already filled ib_logo when
    // the preview is built.
    this.uf_set_checkboxes();
    this.uf_arrange();
    this.ue_refresh();
  }

  /// <summary>
  /// Returns true only after the commit; each failure path rolls back, lowers il_trans_cnt, shows a
  /// message and returns false without calling uf_save_srd.
  /// </summary>
  [PBEvent("ue_save")]
  public virtual PBBoolean ue_save()
  {
    // The logo is treated as absent when the checkbox is cleared, the blob is null, or the blob
    // has zero length; in that case the Logo column is nulled and comp_logo is hidden. A checked,
    // non-empty logo is not written here.
    if ((bool) (!this.cbx_logo.Checked | PBSystemFunctions.IsNull((PBAny) this.ib_logo) | PBSystemFunctions.Len(this.ib_logo.ToPBBlob(-1)) == (PBLong) new PBInt(0)))
    {
      IntPtr rtthis = ((PBSessionBase) PBSession.CurrentSession).rtthis;
      string[] sqlStatement = new string[2]
      {
        "update \"Report\"    set \"Logo\" = null    where \"ListID\" = ",
        " "
      };
      DBStatement statement = new DBStatement(sqlStatement, new IPBValue[1]
      {
        (IPBValue) this.is_templateid
      });
      IPBValue[] variables = new IPBValue[1]
      {
        (IPBValue) this.is_templateid
      };
      PBTransaction transaction = (PBTransaction) c__imdesktop.GetCurrentApplication().sqlca;
      PBSQL.Update(rtthis, statement, variables, transaction);
      if ((bool) (((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca).SQLCode != (PBLong) new PBInt(0)))
      {
        c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
        this.il_trans_cnt = (PBInt) ((PBLong) this.il_trans_cnt - (PBLong) new PBInt(1));
        PBWinFunctions.MessageBox(new PBString("Error"), new PBString("Could not save changes!"), new PBIconValue((PBIcon) 1));
        return new PBBoolean(false);
      }
      // The visibility flag is stored as the string "0", matching the "1" that uf_set_checkboxes
      // tests for.
      c__imdesktop.GetCurrentApplication().sqlca.setreportparametergroup(this.is_templateid, new PBString("comp_logo"), new PBString("Visible"), new PBString("0"));
      if ((bool) (((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca).SQLCode != (PBLong) new PBInt(0)))
      {
        c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
        this.il_trans_cnt = (PBInt) ((PBLong) this.il_trans_cnt - (PBLong) new PBInt(1));
        PBWinFunctions.MessageBox(new PBString("Error"), new PBString("Could not save changes!"), new PBIconValue((PBIcon) 1));
        return new PBBoolean(false);
      }
    }
    // Runs on both paths, whether or not the logo was cleared, before the transaction is
    // committed.
    this.uf_save_srd();
    c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
    this.ib_changed = new PBBoolean(false);
    this.il_trans_cnt = (PBInt) ((PBLong) this.il_trans_cnt - (PBLong) new PBInt(1));
    return new PBBoolean(true);
  }

  /// <summary>
  /// Rebuilds the preview from the stored report parameters; stored values take priority over the
  /// control defaults set along the way.
  /// </summary>
  [PBEvent("ue_refresh")]
  public virtual void ue_refresh()
  {
    PBInt index = PBInt.DefaultValue;
    PBString parameter = PBString.DefaultValue;
    PBString zoom = PBString.DefaultValue;
    PBString txnType = PBString.DefaultValue;
    PBString txnId = new PBString("");
    parameter = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(this.is_templateid, new PBString("report.size"));
    // A "2 inch" report has a fixed layout: the paper size is forced to the "2 in" item if found,
    // orientation to item 3, and both lists are disabled. txnId stays "" on this path.
    if ((bool) (parameter == new PBString("2 inch")))
    {
      index = this.ddlb_papersize.FindItem(new PBString("2 in"), new PBInt(0));
      if ((bool) ((PBLong) index > (PBLong) new PBInt(0)))
        this.ddlb_papersize.SelectItem(index);
      this.ddlb_papersize.Enabled = new PBBoolean(false);
      this.ddlb_orientation.SelectItem(new PBInt(3));
      this.ddlb_orientation.Enabled = new PBBoolean(false);
    }
    else
    {
      txnType = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(this.is_templateid, new PBString("report.txntype"));
      // The transaction type stored for the report decides which transaction id the preview
      // retrieves.
      txnId = this.uf_gettxnid(txnType);
      parameter = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(this.is_templateid, new PBString("report.papersize"));
      if ((bool) (!c__gf_empty.gf_empty(parameter) & PBSystemFunctions.IsNumber(parameter)))
      {
        // Paper size codes map to list positions by adding one, so a stored "9" selects item 10;
        // the code 256 always selects the last item, whatever the list length.
        if ((bool) (PBSystemFunctions.Integer((PBAny) parameter) == new PBInt(256)))
          this.ddlb_papersize.SelectItem((PBInt) PBSystemFunctions.UpperBound((PBAny) (PBArray) this.ddlb_papersize.Item));
        else
          this.ddlb_papersize.SelectItem((PBInt) ((PBLong) PBSystemFunctions.Integer((PBAny) parameter) + (PBLong) new PBInt(1)));
      }
      else
      {
        // With no numeric paper size stored, the defaults are item 2, zoom 71 and orientation item
        // 3; a stored zoom or orientation below can still override them.
        this.ddlb_papersize.SelectItem(new PBInt(2));
        ((PBMultiLineEdit) this.em_zoom).Text = new PBString("71");
        this.ddlb_orientation.SelectItem(new PBInt(3));
      }
    }
    // The DataWindow object is swapped before the transaction is set, because SetTransObject
    // applies to the object currently assigned.
    this.dw_preview.DataObject = c__imdesktop.GetCurrentApplication().sqlca.getreportdatawindow(this.is_templateid);
    this.dw_preview.SetTransObject((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
    ((PBDragObject) this.dw_preview).SetRedraw(new PBBoolean(false));
    this.dw_preview.Retrieve((PBAny) txnId, new PBAny[0]);
    // An empty result gets one blank row, so the layout still shows in the preview.
    if ((bool) (this.dw_preview.RowCount() == (PBLong) new PBInt(0)))
      this.dw_preview.InsertRow((PBLong) new PBInt(0));
    c__gf_updatereportbarcode.gf_updatereportbarcode(this.dw_preview);
    PBAny dataWindow = ((PBExtObject) this.dw_preview.Object)[new PBString("datawindow"), PBBoolean.False];
    ((PBExtObject) ((PBExtObject) dataWindow.Value)[new PBString("print"), PBBoolean.False].Value)[new PBString("preview")] = (PBAny) new PBString("YES");
    zoom = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(this.is_templateid, new PBString("report.zoom"));
    if ((bool) !c__gf_empty.gf_empty(zoom))
      ((PBMultiLineEdit) this.em_zoom).Text = zoom;
    parameter = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(this.is_templateid, new PBString("report.orientation"));
    // Orientation uses the same plus-one mapping as paper size; a stored "0" selects item 1.
    if ((bool) (!c__gf_empty.gf_empty(parameter) & PBSystemFunctions.IsNumber(parameter)))
      this.ddlb_orientation.SelectItem((PBInt) ((PBLong) PBSystemFunctions.Integer((PBAny) parameter) + (PBLong) new PBInt(1)));
    // The preview control is passed by reference, so the helper may replace the field itself.
    c__gf_preview_full.gf_preview_full<c__w_basic_customization.c__dw_preview>(ref this.dw_preview, this.is_templateid, this.p_1);
    // These run after the stored values have been placed in em_zoom, ddlb_papersize and
    // ddlb_orientation, so they apply the final control state to the preview.
    this.uf_set_zoom();
    this.uf_set_papersize();
    this.uf_set_orientation();
    ((PBDragObject) this.dw_preview).SetRedraw(new PBBoolean(true));
  }

  /// <summary>
  /// Closes without a return value, unlike the CloseWithReturn exits in ue_postopen.
  /// </summary>
  [PBEvent("ue_back")]
  public virtual void ue_back()
  {
    PBWinFunctions.Close((PBWindow) this);
  }

  /// <summary>
  /// Fills ddlb_color from the first column of is_colorlist, then selects the row 1 entry by its
  /// text, searching from item 1.
  /// </summary>
  [PBFunction("uf_prepare_colorscheme", new string[] {}, (PBModifier) 0, PBFunctionType.Function)]
  public virtual void uf_prepare_colorscheme()
  {
    PBInt index = PBInt.DefaultValue;
    // The bound is the first dimension of is_colorlist, 7 rows, so seven entries are added.
    for (index = new PBInt(1); (bool) (index <= (PBInt) PBSystemFunctions.UpperBound((PBAny) (PBArray) this.is_colorlist, new PBInt(1))); index += (PBInt) (short) 1)
      this.ddlb_color.AddItem((PBString) (object) ((PBArray) this.is_colorlist)[(PBLong) index, (PBLong) new PBInt(1)]);
    this.ddlb_color.SelectItem((PBString) (object) ((PBArray) this.is_colorlist)[(PBLong) new PBInt(1), (PBLong) new PBInt(1)], new PBInt(1));
  }

  /// <summary>
  /// Adds one lb_font_for entry for each group of report objects found, and returns true only if at
  /// least one entry was added.
  /// </summary>
  [PBFunction("uf_prepare_fields", new string[] {}, (PBModifier) 0, PBFunctionType.Function)]
  public virtual PBBoolean uf_prepare_fields()
  {
    PBLong objectCount = PBLong.DefaultValue;
    // Counts report objects whose names match the pattern; "txn_title.%" limits the match to
    // objects named txn_title plus a suffix.
    objectCount = (PBLong) c__imdesktop.GetCurrentApplication().sqlca.isexistsreportobject(this.is_templateid, new PBString("txn_title.%"));
    // Any SQL failure ends the method at once with false, leaving the entries added so far in the
    // list.
    if (!(bool) c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1)))
      return new PBBoolean(false);
    if ((bool) (objectCount > (PBLong) new PBInt(0)))
      this.lb_font_for.AddItem(new PBString("Title"));
    objectCount = (PBLong) c__imdesktop.GetCurrentApplication().sqlca.isexistsreportobject(this.is_templateid, new PBString("comp_name.%"));
    if (!(bool) c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1)))
      return new PBBoolean(false);
    if ((bool) (objectCount > (PBLong) new PBInt(0)))
      this.lb_font_for.AddItem(new PBString("Company Name"));
    // This pattern has no dot, unlike the others, so it matches numbered address objects such as
    // comp_addr1.
    objectCount = (PBLong) c__imdesktop.GetCurrentApplication().sqlca.isexistsreportobject(this.is_templateid, new PBString("comp_addr%"));
    if (!(bool) c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1)))
      return new PBBoolean(false);
    if ((bool) (objectCount > (PBLong) new PBInt(0)))
      this.lb_font_for.AddItem(new PBString("Company Address"));
    objectCount = (PBLong) c__imdesktop.GetCurrentApplication().sqlca.isexistsreportobject(this.is_templateid, new PBString("label_%"));
    if (!(bool) c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1)))
      return new PBBoolean(false);
    if ((bool) (objectCount > (PBLong) new PBInt(0)))
      this.lb_font_for.AddItem(new PBString("Labels"));
    objectCount = (PBLong) c__imdesktop.GetCurrentApplication().sqlca.isexistsreportobject(this.is_templateid, new PBString("data_%"));
    if (!(bool) c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1)))
      return new PBBoolean(false);
    if ((bool) (objectCount > (PBLong) new PBInt(0)))
      this.lb_font_for.AddItem(new PBString("Data"));
    objectCount = (PBLong) c__imdesktop.GetCurrentApplication().sqlca.isexistsreportobject(this.is_templateid, new PBString("subtotal_%"));
    if (!(bool) c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1)))
      return new PBBoolean(false);
    if ((bool) (objectCount > (PBLong) new PBInt(0)))
      this.lb_font_for.AddItem(new PBString("Subtotal Label"));
    objectCount = (PBLong) c__imdesktop.GetCurrentApplication().sqlca.isexistsreportobject(this.is_templateid, new PBString("total_%"));
    if (!(bool) c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1)))
      return new PBBoolean(false);
    if ((bool) (objectCount > (PBLong) new PBInt(0)))
      this.lb_font_for.AddItem(new PBString("Total Label"));
    // An empty list means the template has none of these objects, and ue_postopen then closes the
    // window.
    return (PBLong) this.lb_font_for.TotalItems() > (PBLong) new PBInt(0);
  }

  /// <summary>
  /// Sets each checkbox from its stored "Visible" parameter: "1" checks it, and any other value,
  /// including an empty one, clears it.
  /// </summary>
  [PBFunction("uf_set_checkboxes", new string[] {}, (PBModifier) 0, PBFunctionType.Function)]
  public virtual void uf_set_checkboxes()
  {
    PBString visible = PBString.DefaultValue;
    visible = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(this.is_templateid, new PBString("comp_logo.Visible"));
    // The result of gf_checksql is ignored here, so an SQL failure on one parameter does not stop
    // the remaining checkboxes from being set.
    c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1));
    // The logo checkbox is only ever set to checked; when the stored value is not "1", cbx_logo,
    // cb_logo and ib_logo are left as they were.
    if ((bool) (visible == new PBString("1")))
    {
      this.cbx_logo.Checked = new PBBoolean(true);
      this.cb_logo.Enabled = new PBBoolean(true);
      // The true or false result is not used, so a missing logo leaves ib_logo unchanged.
      this.uf_load_logo();
    }
    visible = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(this.is_templateid, new PBString("comp_name.Visible"));
    c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1));
    this.cbx_comp_name.Checked = visible == new PBString("1");
    visible = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(this.is_templateid, new PBString("comp_addr1.Visible"));
    c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1));
    this.cbx_comp_addr.Checked = visible == new PBString("1");
    // For fax, phone, email and website, the checkbox's Tag supplies the report object name that
    // prefixes ".Visible".
    visible = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(this.is_templateid, ((PBGraphicObject) this.cbx_fax).Tag + new PBString(".Visible"));
    c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1));
    this.cbx_fax.Checked = visible == new PBString("1");
    visible = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(this.is_templateid, ((PBGraphicObject) this.cbx_phone).Tag + new PBString(".Visible"));
    c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1));
    this.cbx_phone.Checked = visible == new PBString("1");
    visible = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(this.is_templateid, ((PBGraphicObject) this.cbx_email).Tag + new PBString(".Visible"));
    c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1));
    this.cbx_email.Checked = visible == new PBString("1");
    visible = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(this.is_templateid, ((PBGraphicObject) this.cbx_website).Tag + new PBString(".Visible"));
    c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1));
    this.cbx_website.Checked = visible == new PBString("1");
  }

  /// <summary>
  /// Reads the Logo column into ib_logo; it returns true only when exactly one row matched and the
  /// blob is not null.
  /// </summary>
  [PBFunction("uf_load_logo", new string[] {}, (PBModifier) 0, PBFunctionType.Function)]
  public virtual PBBoolean uf_load_logo()
  {
    PBBlob logo = PBBlob.DefaultValue;
    IPBValue[] results = new IPBValue[1]{ (IPBValue) logo };
    IntPtr rtthis = ((PBSessionBase) PBSession.CurrentSession).rtthis;
    string[] sqlStatement = new string[2]
    {
      "selectblob \"Report\".\"Logo\"     from \"Report\"    where \"Report\".\"ListID\" = ",
      " "
    };
    DBStatement statement = new DBStatement(sqlStatement, new IPBValue[1]
    {
      (IPBValue) this.is_templateid
    });
    DBOutputVarInfo[] outputVars = new DBOutputVarInfo[1]{ new DBOutputVarInfo(false) };
    DBStatement selectStatement = new DBStatement(statement, outputVars);
    IPBValue[] variables = new IPBValue[1]{ (IPBValue) this.is_templateid };
    PBTransaction transaction = (PBTransaction) c__imdesktop.GetCurrentApplication().sqlca;
    // selectblob fetches the binary column into results[0], which is copied into logo on the next
    // line.
    PBSQL.SelectBlob(rtthis, selectStatement, variables, results, transaction);
    logo = (PBBlob) (object) results[0];
    // An SQLCode of -1 is reported to the user, but the method continues to the row count check,
    // which then decides the result.
    if ((bool) (((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca).SQLCode == (PBLong) new PBInt(-1)))
      PBWinFunctions.MessageBox(new PBString("SQL error"), ((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca).SQLErrText);
    if ((bool) (((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca).SQLNRows != (PBLong) new PBInt(1)))
      return new PBBoolean(false);
    if ((bool) PBSystemFunctions.IsNull((PBAny) logo))
      return new PBBoolean(false);
    // ib_logo is filled only on success, so a failed or null read keeps its previous content,
    // which ue_save then tests.
    this.ib_logo.AssignFrom(logo);
    return new PBBoolean(true);
  }
}
