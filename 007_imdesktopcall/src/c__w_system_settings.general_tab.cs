/*
 * Builds the system settings window's Cancel button and its tab control, which holds a General
 * page and an Advanced page, and fills the General page with its controls. When the tab is created
 * it creates both pages. Each page's create event then creates its child controls with the page as
 * parent and lists them in the page's 1-based Control array. The destroy events release the same
 * objects through the current session. The General page's More button checks whether the serial
 * radio button on the same page is selected. It passes a matching mode string in a parameter
 * object when it opens the additional serial and lot settings window.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

///<summary>
///PowerBuilder window:w_system_settings
///</summary>
public partial class c__w_system_settings : c__uo_window
{
  public partial class c__cb_cancel : PBCommandButton
  {
    /// <summary>
    /// Sets the Cancel button's layout, font and caption, then connects its click handler. A
    /// TextSize of -10 follows the PowerBuilder rule that a negative size is in points, so the
    /// caption is 10 point Tahoma.
    /// </summary>
    private void _init()
    {
      X = new PBInt(1147);
      Y = new PBInt(2284);
      Width = new PBInt(402);
      Height = new PBInt(108);
      TabOrder = new PBInt(30);
      TextSize = new PBInt(-10);
      Weight = new PBInt(400);
      FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
      FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
      FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
      FaceName = new PBString("Tahoma");
      Text = new PBString("Cancel");
      // Without this subscription a click on Cancel would raise the event but run no handler.
      // Every property is assigned before this line and before OnInitialUpdate.
      ClickedEvent += clicked;
      OnInitialUpdate();
    }

    /// <summary>
    /// All of the button's state comes from _init, so the button is fully configured once the
    /// constructor returns.
    /// </summary>
    public c__cb_cancel()
    {
      _init();
    }

    //C__CB_CANCEL	X	1147	X
    //C__CB_CANCEL	Y	2284	Y
    //C__CB_CANCEL	Width	402	Width
    //C__CB_CANCEL	Height	108	Height
    //C__CB_CANCEL	TabOrder	30	TabOrder
    //C__CB_CANCEL	TextSize	-10	TextSize
    //C__CB_CANCEL	Weight	400	FontWeight
    //C__CB_CANCEL	FaceName	Tahoma	FontName
    //C__CB_CANCEL	Text	Cancel	CaptionText
  }

  [PBFieldInfoCollection(new object[] {"X", 27, typeof (PBInt), "Y", 24, typeof (PBInt), "Width", 1710, typeof (PBInt), "Height", 2228, typeof (PBInt), "TabOrder", 10, typeof (PBInt), "TextSize", -10, typeof (PBInt), "Weight", 400, typeof (PBInt), "FaceName", "Tahoma", typeof (PBString), "BackColor", 67108864, typeof (PBLong), "RaggedRight", true, typeof (PBBoolean), "FocusOnButtonDown", true, typeof (PBBoolean), "SelectedTab", 1, typeof (PBInt)})]
  public partial class c__tab_settings : PBTab
  {
    // Assigned in the tab's create event and released in its destroy event, so it is null before
    // create runs.
    public c__tabpage_general tabpage_general;

    [PBFieldInfoCollection(new object[] {"X", 18, typeof (PBInt), "Y", 112, typeof (PBInt), "Width", 1673, typeof (PBInt), "Height", 2100, typeof (PBInt), "BackColor", 67108864, typeof (PBLong), "Text", "General", typeof (PBString), "TabTextColor", 33554432, typeof (PBLong), "PictureMaskColor", 536870912, typeof (PBLong)})]
    public partial class c__tabpage_general : PBUserObject
    {
      // Created in the page's create event with the page as its parent. The button's clicked
      // handler depends on that parent link.
      public c__cb_more cb_more;

      public c__rb_enable_lot rb_enable_lot;

      [PBFieldInfoCollection(new object[] {"X", 1225, typeof (PBInt), "Y", 1160, typeof (PBInt), "Width", 320, typeof (PBInt), "Height", 88, typeof (PBInt), "TabOrder", 50, typeof (PBInt), "TextSize", -10, typeof (PBInt), "Weight", 400, typeof (PBInt), "FaceName", "Tahoma", typeof (PBString), "Text", "More", typeof (PBString)})]
      public class c__cb_more : PBCommandButton
      {
        // Chooses the mode from the page's radio buttons, opens the additional settings window
        // with that mode, and returns 0.
        [PBEvent("clicked")]
        [PBEventToken(PBEventTokens.ExtendedDescriptor)]
        public override PBLong clicked()
        {
          // The parameter object is created through the current session's CreateInstance and not
          // with new.
          c__st_param _st_param = (c__st_param) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_param));
          // The cast works only while the button's parent is the General page, which the page's
          // create event sets up. Only a checked serial radio button gives "SerialNumber". Any
          // other state, including lot checked or neither checked, falls to the else branch.
          if (((c__tabpage_general)Parent).rb_enable_serial.Checked.BooleanValue)
          {
            // Serial mode is chosen when rb_enable_serial is selected.
            _st_param.mode = new PBString("SerialNumber");
          }
          else
          {
            // Lot mode is the fallback for every state in which the serial button is not checked.
            _st_param.mode = new PBString("LotNumber");
          }
          // The application's window reference is passed by ref, so after this call it points to
          // the opened window. That window receives _st_param as its open parameter.
          PBSystemFunctions.OpenWithParm<c__w_additional_serial_lot_settings>(ref c__imdesktop.GetCurrentApplication().w_additional_serial_lot_settings, _st_param);
          // Returns 0 whichever mode was chosen.
          return new PBLong(0);
        }

        // Assigns the same position, size, tab order and font values that the class attribute
        // lists, then connects the click handler.
        private void _init()
        {
          X = new PBInt(1225);
          Y = new PBInt(1160);
          Width = new PBInt(320);
          Height = new PBInt(88);
          TabOrder = new PBInt(50);
          TextSize = new PBInt(-10);
          Weight = new PBInt(400);
          FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
          FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
          FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
          FaceName = new PBString("Tahoma");
          Text = new PBString("More");
          // Connects the clicked override above so that pressing More runs the mode choice and
          // opens the window.
          ClickedEvent += clicked;
          OnInitialUpdate();
        }

        // The constructor only delegates to _init, so all of the More button's setup lives there.
        public c__cb_more()
        {
          _init();
        }

        //C__TABPAGE_GENERAL.C__CB_MORE	X	1225	X
        //C__TABPAGE_GENERAL.C__CB_MORE	Y	1160	Y
        //C__TABPAGE_GENERAL.C__CB_MORE	Width	320	Width
        //C__TABPAGE_GENERAL.C__CB_MORE	Height	88	Height
        //C__TABPAGE_GENERAL.C__CB_MORE	TabOrder	50	TabOrder
        //C__TABPAGE_GENERAL.C__CB_MORE	TextSize	-10	TextSize
        //C__TABPAGE_GENERAL.C__CB_MORE	Weight	400	FontWeight
        //C__TABPAGE_GENERAL.C__CB_MORE	FaceName	Tahoma	FontName
        //C__TABPAGE_GENERAL.C__CB_MORE	Text	More	CaptionText
      }

      // The attribute holds the same layout and text values that _init assigns to this radio
      // button.
      [PBFieldInfoCollection(new object[] {"X", 731, typeof (PBInt), "Y", 1160, typeof (PBInt), "Width", 448, typeof (PBInt), "Height", 80, typeof (PBInt), "TextSize", -10, typeof (PBInt), "Weight", 400, typeof (PBInt), "FaceName", "Tahoma", typeof (PBString), "TextColor", 33554432, typeof (PBLong), "BackColor", 67108864, typeof (PBLong), "Text", "Lot numbers", typeof (PBString)})]
      public class c__rb_enable_lot : PBRadioButton
      {
        // Sets the lot radio button's layout, font, colours and caption. No tab order and no event
        // handler are assigned here, unlike the two buttons.
        private void _init()
        {
          X = new PBInt(731);
          Y = new PBInt(1160);
          Width = new PBInt(448);
          Height = new PBInt(80);
          TextSize = new PBInt(-10);
          Weight = new PBInt(400);
          FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
          FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
          FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
          FaceName = new PBString("Tahoma");
          TextColor = new PBLong(33554432);
          BackColor = new PBLong(67108864);
          // The caption is the only visible label. The clicked handler of the More button reads
          // the serial button, not this one.
          Text = new PBString("Lot numbers");
          OnInitialUpdate();
        }

        // Construction runs _init, so the radio button is fully set up before the page's create
        // event adds it to the Control array.
        public c__rb_enable_lot()
        {
          _init();
        }
      }

      // Read by cb_more's clicked handler to decide between serial and lot mode.
      public c__rb_enable_serial rb_enable_serial;
      public c__cbx_enable_item_number cbx_enable_item_number;
      public c__ddlb_paid_invoices ddlb_paid_invoices;
      public c__cbx_pack_paid_invoice cbx_pack_paid_invoice;
      public c__ddlb_receipt ddlb_receipt;

      public c__cbx_packreceipt cbx_packreceipt;

      public c__cbx_itemsalllocations cbx_itemsalllocations;

      public c__cbx_managerapproval cbx_managerapproval;

      public c__cbx_pack_all cbx_pack_all;

      public c__cbx_packorder cbx_packorder;

      public c__cbx_cust_sign_mandatory cbx_cust_sign_mandatory;

      public c__cbx_take_cust_sign cbx_take_cust_sign;

      public c__cbx_generatebarcode cbx_generatebarcode;

      public c__dw_account dw_account;

      public c__st_adj_account st_adj_account;

      public c__cbx_managerapprovaladj cbx_managerapprovaladj;

      public c__cbx_managerapprovaladjmobile cbx_managerapprovaladjmobile;

      public c__cbx_managerapprovaladjmain cbx_managerapprovaladjmain;

      public c__st_managerapprovaladj st_managerapprovaladj;

      public c__cb_browse cb_browse;

      public c__sle_qbfile sle_qbfile;

      public c__gb_qbfile gb_qbfile;

      public c__gb_adjustment gb_adjustment;

      public c__gb_inventory gb_inventory;

      public c__gb_signature gb_signature;

      public c__gb_packorder gb_packorder;

      public c__gb_serial_and_lot gb_serial_and_lot;

      // Creates each child control in a fixed order with this page as parent, then replaces the
      // page's Control array with them. To add or remove a control, change the field, this create
      // event, the array bounds and contents, and the destroy event together.
      [PBEvent("create")]
      public override void create()
      {
        cb_more = (c__cb_more) CreateInstance(this, "c__cb_more");
        rb_enable_lot = (c__rb_enable_lot) CreateInstance(this, "c__rb_enable_lot");
        rb_enable_serial = (c__rb_enable_serial) CreateInstance(this, "c__rb_enable_serial");
        cbx_enable_item_number = (c__cbx_enable_item_number) CreateInstance(this, "c__cbx_enable_item_number");
        ddlb_paid_invoices = (c__ddlb_paid_invoices) CreateInstance(this, "c__ddlb_paid_invoices");
        cbx_pack_paid_invoice = (c__cbx_pack_paid_invoice) CreateInstance(this, "c__cbx_pack_paid_invoice");
        ddlb_receipt = (c__ddlb_receipt) CreateInstance(this, "c__ddlb_receipt");
        cbx_packreceipt = (c__cbx_packreceipt) CreateInstance(this, "c__cbx_packreceipt");
        cbx_itemsalllocations = (c__cbx_itemsalllocations) CreateInstance(this, "c__cbx_itemsalllocations");
        cbx_managerapproval = (c__cbx_managerapproval) CreateInstance(this, "c__cbx_managerapproval");
        cbx_pack_all = (c__cbx_pack_all) CreateInstance(this, "c__cbx_pack_all");
        cbx_packorder = (c__cbx_packorder) CreateInstance(this, "c__cbx_packorder");
        cbx_cust_sign_mandatory = (c__cbx_cust_sign_mandatory) CreateInstance(this, "c__cbx_cust_sign_mandatory");
        cbx_take_cust_sign = (c__cbx_take_cust_sign) CreateInstance(this, "c__cbx_take_cust_sign");
        cbx_generatebarcode = (c__cbx_generatebarcode) CreateInstance(this, "c__cbx_generatebarcode");
        dw_account = (c__dw_account) CreateInstance(this, "c__dw_account");
        st_adj_account = (c__st_adj_account) CreateInstance(this, "c__st_adj_account");
        cbx_managerapprovaladj = (c__cbx_managerapprovaladj) CreateInstance(this, "c__cbx_managerapprovaladj");
        cbx_managerapprovaladjmobile = (c__cbx_managerapprovaladjmobile) CreateInstance(this, "c__cbx_managerapprovaladjmobile");
        cbx_managerapprovaladjmain = (c__cbx_managerapprovaladjmain) CreateInstance(this, "c__cbx_managerapprovaladjmain");
        st_managerapprovaladj = (c__st_managerapprovaladj) CreateInstance(this, "c__st_managerapprovaladj");
        cb_browse = (c__cb_browse) CreateInstance(this, "c__cb_browse");
        sle_qbfile = (c__sle_qbfile) CreateInstance(this, "c__sle_qbfile");
        gb_qbfile = (c__gb_qbfile) CreateInstance(this, "c__gb_qbfile");
        gb_adjustment = (c__gb_adjustment) CreateInstance(this, "c__gb_adjustment");
        gb_inventory = (c__gb_inventory) CreateInstance(this, "c__gb_inventory");
        gb_signature = (c__gb_signature) CreateInstance(this, "c__gb_signature");
        gb_packorder = (c__gb_packorder) CreateInstance(this, "c__gb_packorder");
        gb_serial_and_lot = (c__gb_serial_and_lot) CreateInstance(this, "c__gb_serial_and_lot");
        // The bounds 1 to 29 match the 29 controls listed, so PowerBuilder indexing starts at 1
        // and the last index equals the count. The array order is the order of the field
        // assignments above.
        Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[2] {1, 29}), new PBDragObject[] {cb_more, rb_enable_lot, rb_enable_serial, cbx_enable_item_number, ddlb_paid_invoices, cbx_pack_paid_invoice, ddlb_receipt, cbx_packreceipt, cbx_itemsalllocations, cbx_managerapproval, cbx_pack_all, cbx_packorder, cbx_cust_sign_mandatory, cbx_take_cust_sign, cbx_generatebarcode, dw_account, st_adj_account, cbx_managerapprovaladj, cbx_managerapprovaladjmobile, cbx_managerapprovaladjmain, st_managerapprovaladj, cb_browse, sle_qbfile, gb_qbfile, gb_adjustment, gb_inventory, gb_signature, gb_packorder, gb_serial_and_lot}));
      }

      // Releases each control created in create through the current session, one call per field.
      // There are 29 calls, matching the Control array.
      [PBEvent("destroy")]
      public override void destroy()
      {
        PBSessionBase.GetCurrentSession().DestroyObject(cb_more);
        PBSessionBase.GetCurrentSession().DestroyObject(rb_enable_lot);
        PBSessionBase.GetCurrentSession().DestroyObject(rb_enable_serial);
        PBSessionBase.GetCurrentSession().DestroyObject(cbx_enable_item_number);
        PBSessionBase.GetCurrentSession().DestroyObject(ddlb_paid_invoices);
        PBSessionBase.GetCurrentSession().DestroyObject(cbx_pack_paid_invoice);
        PBSessionBase.GetCurrentSession().DestroyObject(ddlb_receipt);
        PBSessionBase.GetCurrentSession().DestroyObject(cbx_packreceipt);
        PBSessionBase.GetCurrentSession().DestroyObject(cbx_itemsalllocations);
        PBSessionBase.GetCurrentSession().DestroyObject(cbx_managerapproval);
        PBSessionBase.GetCurrentSession().DestroyObject(cbx_pack_all);
        PBSessionBase.GetCurrentSession().DestroyObject(cbx_packorder);
        PBSessionBase.GetCurrentSession().DestroyObject(cbx_cust_sign_mandatory);
        PBSessionBase.GetCurrentSession().DestroyObject(cbx_take_cust_sign);
        PBSessionBase.GetCurrentSession().DestroyObject(cbx_generatebarcode);
        PBSessionBase.GetCurrentSession().DestroyObject(dw_account);
        PBSessionBase.GetCurrentSession().DestroyObject(st_adj_account);
        PBSessionBase.GetCurrentSession().DestroyObject(cbx_managerapprovaladj);
        PBSessionBase.GetCurrentSession().DestroyObject(cbx_managerapprovaladjmobile);
        PBSessionBase.GetCurrentSession().DestroyObject(cbx_managerapprovaladjmain);
        PBSessionBase.GetCurrentSession().DestroyObject(st_managerapprovaladj);
        PBSessionBase.GetCurrentSession().DestroyObject(cb_browse);
        PBSessionBase.GetCurrentSession().DestroyObject(sle_qbfile);
        PBSessionBase.GetCurrentSession().DestroyObject(gb_qbfile);
        PBSessionBase.GetCurrentSession().DestroyObject(gb_adjustment);
        PBSessionBase.GetCurrentSession().DestroyObject(gb_inventory);
        PBSessionBase.GetCurrentSession().DestroyObject(gb_signature);
        PBSessionBase.GetCurrentSession().DestroyObject(gb_packorder);
        PBSessionBase.GetCurrentSession().DestroyObject(gb_serial_and_lot);
      }

      // The page's field values come from _init. Its child controls are not created until the
      // create event runs.
      public c__tabpage_general()
      {
        _init();
      }

      //C__TAB_SETTINGS.C__TABPAGE_GENERAL	X	18	X
      //C__TAB_SETTINGS.C__TABPAGE_GENERAL	Y	112	Y
      //C__TAB_SETTINGS.C__TABPAGE_GENERAL	Width	1673	Width
      //C__TAB_SETTINGS.C__TABPAGE_GENERAL	Height	2100	Height
      //C__TAB_SETTINGS.C__TABPAGE_GENERAL	BackColor	67108864	BackColor
      //C__TAB_SETTINGS.C__TABPAGE_GENERAL	Text	General	Text
      //C__TAB_SETTINGS.C__TABPAGE_GENERAL	TabTextColor	33554432	TabTextColor
      //C__TAB_SETTINGS.C__TABPAGE_GENERAL	PictureMaskColor	536870912	PictureMaskColor

      //C__TABPAGE_GENERAL.C__RB_ENABLE_LOT	X	731	X
      //C__TABPAGE_GENERAL.C__RB_ENABLE_LOT	Y	1160	Y
      //C__TABPAGE_GENERAL.C__RB_ENABLE_LOT	Width	448	Width
      //C__TABPAGE_GENERAL.C__RB_ENABLE_LOT	Height	80	Height
      //C__TABPAGE_GENERAL.C__RB_ENABLE_LOT	TextSize	-10	TextSize
      //C__TABPAGE_GENERAL.C__RB_ENABLE_LOT	Weight	400	FontWeight
      //C__TABPAGE_GENERAL.C__RB_ENABLE_LOT	FaceName	Tahoma	FontName
      //C__TABPAGE_GENERAL.C__RB_ENABLE_LOT	TextColor	33554432	TextColor
      //C__TABPAGE_GENERAL.C__RB_ENABLE_LOT	BackColor	67108864	BackColor
      //C__TABPAGE_GENERAL.C__RB_ENABLE_LOT	Text	Lot numbers	Text
    }

    // The second tab page. Like tabpage_general it is assigned in create and released in destroy.
    public c__tabpage_advanced tabpage_advanced;

    // Creates the General page before the Advanced page and stores both in the tab's Control
    // array, with bounds 1 to 2. The SelectedTab value of 1 in the attribute refers to the first
    // entry, tabpage_general.
    [PBEvent("create")]
    public override void create()
    {
      tabpage_general = (c__tabpage_general) CreateInstance(this, "c__tabpage_general");
      tabpage_advanced = (c__tabpage_advanced) CreateInstance(this, "c__tabpage_advanced");
      // The order in this array decides which page each tab index refers to. Swapping the two
      // entries would make SelectedTab 1 open the Advanced page.
      Control.AssignFrom(new PBBoundedArray(typeof(PBUserObject), new PBArray.ArrayBounds(new int[2] {1, 2}), new PBUserObject[] {tabpage_general, tabpage_advanced}));
    }

    // Releases both pages through the current session.
    [PBEvent("destroy")]
    public override void destroy()
    {
      PBSessionBase.GetCurrentSession().DestroyObject(tabpage_general);
      PBSessionBase.GetCurrentSession().DestroyObject(tabpage_advanced);
    }

    // Construction only runs _init. The pages are added later, by the create event.
    public c__tab_settings()
    {
      _init();
    }

    //C__TAB_SETTINGS	X	27	X
    //C__TAB_SETTINGS	Y	24	Y
    //C__TAB_SETTINGS	Width	1710	Width
    //C__TAB_SETTINGS	Height	2228	Height
    //C__TAB_SETTINGS	BackColor	67108864	BackColor
    //C__TAB_SETTINGS	RaggedRight	PBBoolean.True	RaggedRight
    //C__TAB_SETTINGS	FocusOnButtonDown	PBBoolean.True	FocusOnButtonDown
    //C__TAB_SETTINGS	SelectedTab	1	SelectedTab
  }
}
