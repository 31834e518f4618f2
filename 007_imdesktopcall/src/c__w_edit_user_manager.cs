/*
 * Edits one handheld user's name, login, password, sales rep and permission check boxes in a
 * PowerBuilder window. On opening, ue_postopen reads the list id passed by the opener, hides and
 * restacks controls to suit gs_functionality, and sizes the window to fit. It then either loads
 * the user through uf_load_user or sets up a blank new user. ue_close uses uf_check_changes, which
 * compares the controls with the ib_/is_ values kept for the loaded user, to offer saving, then
 * closes with is_list_id as the window's return value. uf_systemusersettings reads one setting for
 * one system user from the SystemUserSetting table.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;

[PBGroup("w_edit_user_manager", PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
[PBFieldInfoCollection(
    "Width", 1189, typeof (PBInt), "Height", 2504, typeof (PBInt), 
    "TitleBar", true, typeof (PBBoolean), "Title", "Handheld User:", 
    typeof (PBString), "ControlMenu", true, typeof (PBBoolean), "BackColor", 0x04000000, 
    typeof (PBLong), "Icon", "main.ico", typeof (PBString), "Center", true, 
    typeof (PBBoolean))]
public partial class c__w_edit_user_manager :
  PBWindow
{
  /// <summary>
  /// Child controls of the window; ue_postopen changes the visibility and Y position of several of
  /// them for each edition, so their design-time layout is not final.
  /// </summary>
  public c__w_edit_user_manager.c__cbx_switch_sites cbx_switch_sites;
  public c__w_edit_user_manager.c__cbx_quick_transfers cbx_quick_transfers;
  public c__w_edit_user_manager.c__cbx_settings cbx_settings;
  public c__w_edit_user_manager.c__cbx_reports cbx_reports;
  public c__w_edit_user_manager.c__cbx_admin cbx_admin;
  public c__w_edit_user_manager.c__cbx_credit_memos_etc cbx_credit_memos_etc;
  public c__w_edit_user_manager.c__st_filter_customers st_filter_customers;
  public c__w_edit_user_manager.c__cbx_filter_customers cbx_filter_customers;
  public c__w_edit_user_manager.c__st_inv st_inv;
  public c__w_edit_user_manager.c__cbx_usual_transfers cbx_usual_transfers;
  public c__w_edit_user_manager.c__st_payments st_payments;
  public c__w_edit_user_manager.c__cbx_edit_price cbx_edit_price;
  public c__w_edit_user_manager.c__cbx_sales_orders cbx_sales_orders;
  public c__w_edit_user_manager.c__st_rep st_rep;
  public c__w_edit_user_manager.c__cbx_invoices cbx_invoices;
  public c__w_edit_user_manager.c__cbx_credit_limit cbx_credit_limit;
  public c__w_edit_user_manager.c__cbx_sales cbx_sales;
  public c__w_edit_user_manager.c__cbx_psw cbx_psw;
  public c__w_edit_user_manager.c__sle_password sle_password;
  public c__w_edit_user_manager.c__st_3 st_3;
  public c__w_edit_user_manager.c__cbx_inv_count cbx_inv_count;
  public c__w_edit_user_manager.c__cbx_edit_bar cbx_edit_bar;
  public c__w_edit_user_manager.c__cbx_show_cost cbx_show_cost;
  public c__w_edit_user_manager.c__cbx_rec_po cbx_rec_po;
  public c__w_edit_user_manager.c__sle_login sle_login;
  public c__w_edit_user_manager.c__sle_name sle_name;
  public c__w_edit_user_manager.c__st_2 st_2;
  public c__w_edit_user_manager.c__st_1 st_1;
  public c__w_edit_user_manager.c__cb_close cb_close;
  public c__w_edit_user_manager.c__cb_save cb_save;
  public c__w_edit_user_manager.c__gb_permissions gb_permissions;
  public c__w_edit_user_manager.c__dw_sales_rep dw_sales_rep;
  /// <summary>
  /// Created and filled in ue_postopen from the d_user_manager data object over sqlca.
  /// </summary>
  [PBVariable(VariableTypeKind.Instance, "ds_user_manager", null, "w_edit_user_manager", null, null, PBModifier.Public, "")]
  public Sybase.PowerBuilder.Win.PBDataStore ds_user_manager;

  [PBEvent("ue_close")]
  public virtual void ue_close()
  {
    // With no unsaved changes the prompt is skipped and the window closes at once with the current
    // is_list_id.
    if ((bool) this.uf_check_changes())
    {
      PBInt pbInt = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Confirmation"), new PBString("Do you want to save changes?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNoCancel));
      // MessageBox returns 1, 2 or 3 for Yes, No and Cancel. On Yes, a failed uf_save returns
      // here, so the window stays open with its edits.
      if ((bool) (pbInt == new PBInt(1)))
      {
        if ((bool) !this.uf_save())
          return;
        // The list window is refreshed before closing, with is_list_id, so it can show the
        // saved user.
        c__imdesktop.GetCurrentApplication().w_user_manager.uf_refresh(this.is_list_id);
      }
      else if ((bool) (pbInt == new PBInt(2)))
        this.is_list_id = new PBString("");
      else if ((bool) (pbInt == new PBInt(3)))
        return;
    }
    // Reached after a successful save, after No, or when nothing changed. After No, is_list_id has
    // been emptied, so the opener receives an empty string.
    this.ib_close = new PBBoolean(true);
    Sybase.PowerBuilder.Win.PBSystemFunctions.CloseWithReturn((PBWindow) this, this.is_list_id);
  }

  [PBEvent("ue_postopen")]
  public virtual void ue_postopen()
  {
    PBInt pbInt = PBInt.DefaultValue;
    PBDataWindowChild pbDataWindowChild = (PBDataWindowChild) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (PBDataWindowChild));
    // The datastore retrieves all rows of d_user_manager with no retrieval arguments, once each
    // time the window opens.
    this.ds_user_manager = (Sybase.PowerBuilder.Win.PBDataStore) this.CreateInstance(typeof (Sybase.PowerBuilder.Win.PBDataStore));
    this.ds_user_manager.DataObject = new PBString("d_user_manager");
    this.ds_user_manager.SetTransObject((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
    this.ds_user_manager.Retrieve();
    // The opener passes the list id in the message object's StringParm. An empty value means a new
    // user is being created (see the end of this event).
    this.is_list_id = c__imdesktop.GetCurrentApplication().message.StringParm;
    // In the INV edition every sales control is hidden. Credit memos, payments and reports show
    // only in SAL. The transfer boxes depend on gs_torteniaversion, not on the edition.
    this.cbx_sales.Visible = c__imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV");
    this.st_rep.Visible = c__imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV");
    this.dw_sales_rep.Visible = c__imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV");
    this.cbx_sales_orders.Visible = c__imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV");
    this.cbx_invoices.Visible = c__imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV");
    this.cbx_credit_memos_etc.Visible = c__imdesktop.GetCurrentApplication().gs_functionality == new PBString("SAL");
    this.st_payments.Visible = c__imdesktop.GetCurrentApplication().gs_functionality == new PBString("SAL");
    this.cbx_credit_limit.Visible = c__imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV");
    this.cbx_edit_price.Visible = c__imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV");
    this.cbx_usual_transfers.Visible = c__imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("ML");
    this.cbx_quick_transfers.Visible = this.cbx_usual_transfers.Visible;
    this.cbx_filter_customers.Visible = c__imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV");
    this.st_filter_customers.Visible = c__imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV");
    this.cbx_reports.Visible = c__imdesktop.GetCurrentApplication().gs_functionality == new PBString("SAL");
    // In VER the credit limit and edit price boxes are moved so they sit 80 units apart, directly
    // below the invoices box.
    if ((bool) (c__imdesktop.GetCurrentApplication().gs_functionality == new PBString("VER")))
    {
      this.cbx_invoices.Text = new PBString("Invoices");
      this.cbx_credit_limit.Y = (PBInt) ((PBLong) this.cbx_invoices.Y + (PBLong) new PBInt(80));
      this.cbx_edit_price.Y = (PBInt) ((PBLong) this.cbx_credit_limit.Y + (PBLong) new PBInt(80));
    }
    if ((bool) (c__imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV")))
    {
      // GetChild replaces the instance created above with the dropdown on column str_val. That
      // dropdown needs its own transaction and retrieve, and it is filled only in editions where
      // the sales rep picker is visible.
      this.dw_sales_rep.GetChild<PBDataWindowChild>(new PBString("str_val"), ref pbDataWindowChild);
      pbDataWindowChild.SetTransObject((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
      pbDataWindowChild.Retrieve();
    }
    // Each edition restacks its visible boxes 80 units apart and ends the group box 100 units
    // below the top of cbx_switch_sites. For example, with gb_permissions.Y 100 and
    // cbx_switch_sites.Y 1500, Height becomes 1500 - 100 + 100, which is 1500. Editions other than
    // INV, SAL and VER keep the design layout.
    PBString pbString = c__imdesktop.GetCurrentApplication().gs_functionality;
    if ((bool) (pbString == new PBString("INV")))
    {
      this.cbx_usual_transfers.Y = (PBInt) ((PBLong) this.cbx_inv_count.Y + (PBLong) new PBInt(80));
      this.cbx_quick_transfers.Y = (PBInt) ((PBLong) this.cbx_usual_transfers.Y + (PBLong) new PBInt(80));
      this.cbx_admin.Y = (PBInt) ((PBLong) this.cbx_quick_transfers.Y + (PBLong) new PBInt(80));
      this.cbx_settings.Y = (PBInt) ((PBLong) this.cbx_admin.Y + (PBLong) new PBInt(80));
      this.cbx_switch_sites.Y = (PBInt) ((PBLong) this.cbx_settings.Y + (PBLong) new PBInt(80));
      this.gb_permissions.Height = (PBInt) ((PBLong) this.cbx_switch_sites.Y + (PBLong) new PBInt(100) - (PBLong) this.gb_permissions.Y);
    }
    else if ((bool) (pbString == new PBString("SAL")))
    {
      this.cbx_switch_sites.Y = (PBInt) ((PBLong) this.cbx_settings.Y + (PBLong) new PBInt(80));
      this.gb_permissions.Height = (PBInt) ((PBLong) this.cbx_switch_sites.Y + (PBLong) new PBInt(100) - (PBLong) this.gb_permissions.Y);
    }
    else if ((bool) (pbString == new PBString("VER")))
    {
      this.cbx_usual_transfers.Y = (PBInt) ((PBLong) this.cbx_edit_price.Y + (PBLong) new PBInt(80));
      this.cbx_quick_transfers.Y = (PBInt) ((PBLong) this.cbx_usual_transfers.Y + (PBLong) new PBInt(80));
      this.cbx_switch_sites.Y = (PBInt) ((PBLong) this.cbx_quick_transfers.Y + (PBLong) new PBInt(80));
      this.gb_permissions.Height = (PBInt) ((PBLong) this.cbx_switch_sites.Y + (PBLong) new PBInt(100) - (PBLong) this.gb_permissions.Y);
    }
    // The buttons go 30 units below the bottom of the group box, and the window ends 140 units
    // below the buttons. With the group box above (bottom at 1600) and a button height of 100, the
    // buttons sit at 1630 and the window Height is 1870.
    pbInt = (PBInt) ((PBLong) this.gb_permissions.Height + (PBLong) this.gb_permissions.Y + (PBLong) new PBInt(30));
    this.cb_save.Y = pbInt;
    this.cb_close.Y = pbInt;
    pbInt = (PBInt) ((PBLong) this.cb_save.Height + (PBLong) this.cb_save.Y + (PBLong) new PBInt(140));
    this.Height = pbInt;
    // gf_empty on is_list_id chooses between loading an existing user and setting up a new one.
    if ((bool) !c__gf_empty.gf_empty(this.is_list_id))
    {
      this.uf_load_user();
    }
    else
    {
      this.Title = new PBString("New Handheld User");
      // InsertRow(0) appends a blank row, so dw_sales_rep has a row to pick a rep in, and
      // uf_check_changes then reads row 1 instead of using the no-row branch.
      if ((bool) (c__imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV")))
        this.dw_sales_rep.InsertRow((PBLong) new PBInt(0));
    }
    this.BringToTop = new PBBoolean(true);
  }

  /// <summary>
  /// Returns one stored value for ls_setting and ls_sysuser as a PBAny. ls_type chooses which
  /// column is returned: "boolean" gives BoolValue, "decimal" gives NumericValue, and any other
  /// value gives StringValue.
  /// </summary>
  [PBFunction("uf_systemusersettings", new string[] {"string", "string", "string"}, PBModifier.Public, PBFunctionType.ObjectFunction)]
  public virtual PBAny uf_systemusersettings(PBString ls_setting, PBString ls_sysuser, PBString ls_type)
  {
    PBString pbString = PBString.DefaultValue;
    PBDecimal pbDecimal = new PBDecimal(new System.Decimal(0));
    PBBoolean pbBoolean = PBBoolean.DefaultValue;
    // An empty setting name skips the query and returns PBAny's default value, not a typed
    // default.
    if ((bool) (ls_setting != new PBString("")))
    {
      IPBValue[] pbinstances = new IPBValue[3]{ (IPBValue) pbString, (IPBValue) pbDecimal, (IPBValue) pbBoolean };
      // ls_setting and ls_sysuser are bound after "Setting =" and "SystemUser =". isnull turns a
      // NULL column into '', 0.00 or 0, so a matching row never yields a null.
      PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[3]
      {
        "select isnull (StringValue,'')," + "isnull (NumericValue,0.00)," + "isnull (BoolValue,0) " + "   from \"SystemUserSetting\" " + "   WHERE Setting = ",
        " and " + "   SystemUser = ",
        "    "
      }, new IPBValue[2]
      {
        (IPBValue) ls_setting,
        (IPBValue) ls_sysuser
      }), new DBOutputVarInfo[3]
      {
        new DBOutputVarInfo(false),
        new DBOutputVarInfo(false),
        new DBOutputVarInfo(false)
      }), new IPBValue[2]{ (IPBValue) ls_setting, (IPBValue) ls_sysuser }, pbinstances, new PBDataType[3]{ PBDataType.String, PBDataType.Decimal, PBDataType.Boolean }, (PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
      pbString = (PBString) pbinstances[0];
      pbDecimal = (PBDecimal) pbinstances[1];
      pbBoolean = (PBBoolean) pbinstances[2];
      // With no matching row the outputs are reset to false, an empty string and 0.00 (scale 2),
      // so a missing setting reads the same as one stored with those values.
      if ((bool) (c__imdesktop.GetCurrentApplication().sqlca.SQLNRows < new PBLong(1)))
      {
        pbBoolean = new PBBoolean(false);
        pbString = new PBString("");
        pbDecimal.AssignFrom(new PBDecimal(new System.Decimal(0, 0, 0, false, (byte) 2)));
      }
      PBString pbString1 = ls_type;
      if ((bool) (pbString1 == new PBString("boolean")))
        return (PBAny) pbBoolean;
      if ((bool) (pbString1 == new PBString("decimal")))
        return (PBAny) pbDecimal;
      return (PBAny) pbString;
    }
    return PBAny.DefaultValue;
  }

  [PBFunction("uf_check_changes", new string[] { }, PBModifier.Public, PBFunctionType.ObjectFunction)]
  public virtual PBBoolean uf_check_changes()
  {
    PBString pbString = PBString.DefaultValue;
    // The selected sales rep is column str_val of row 1. With no rows it counts as an empty
    // string.
    if ((bool) (this.dw_sales_rep.RowCount() > new PBLong(0)))
    {
      PBDWObject dwObject = this.dw_sales_rep.Object;
      PBString columnName = new PBString("str_val");
      PBUInt rowNumber = new PBUInt((System.UInt16) 1);
      PBLong[] beginRow = new PBLong[1];
      beginRow[0] = new PBLong(1);
      PBUnboundedLongArray beginRowArray = new PBUnboundedLongArray(beginRow);
      pbString = (PBString) ((PBExtObject) dwObject)[columnName, rowNumber, beginRowArray, PBBoolean.True];
    }
    else
      pbString = new PBString("");
    // A null rep is turned into an empty string so it can be compared with is_sales_rep.
    if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny) pbString))
      pbString = new PBString("");
    // Returns false only when every control matches its stored value. In INV the sales controls
    // are ignored. Otherwise cbx_sales must match ib_sales, and the rep and the sales sub-options
    // are compared only while cbx_sales is checked, so changes made under an unchecked sales box
    // do not count. Name, login, password and the switch-sites box are always compared.
    if ((bool) (this.cbx_edit_bar.Checked == this.ib_edit_bar & this.cbx_show_cost.Checked == this.ib_show_cost & this.cbx_rec_po.Checked == this.ib_rec_po & this.cbx_inv_count.Checked == this.ib_inv_count & this.cbx_usual_transfers.Checked == this.ib_usual_transfer & this.cbx_quick_transfers.Checked == this.ib_quick_transfer & this.cbx_admin.Checked == this.ib_admin & this.cbx_reports.Checked == this.ib_reports & this.cbx_settings.Checked == this.ib_settings & (c__imdesktop.GetCurrentApplication().gs_functionality == new PBString("INV") | this.cbx_sales.Checked == this.ib_sales & (!this.cbx_sales.Checked | pbString == this.is_sales_rep & this.cbx_sales_orders.Checked == this.ib_sales_order & this.cbx_credit_limit.Checked == this.ib_credit_limit & this.cbx_edit_price.Checked == this.ib_edit_price & this.cbx_filter_customers.Checked == this.ib_filter_customers & this.cbx_invoices.Checked == this.ib_invoice & this.cbx_credit_memos_etc.Checked == this.ib_credit_memo_etc)) & this.sle_name.Text == this.is_name & this.sle_login.Text == this.is_login & this.sle_password.Text == this.is_password & this.cbx_switch_sites.Checked == this.ib_switch_sites))
      return new PBBoolean(false);
    // Any difference sets ib_close to true and returns it, so the result is true.
    this.ib_close = new PBBoolean(true);
    return this.ib_close;
  }
}
