/*
 * Builds the general tab page of a settings window and declares the control fields of its advanced
 * tab page. The general page has a path text box, a hidden browse button that opens a file dialog,
 * and group boxes that split the page into sections. Each control class on the general page sets
 * its geometry and font in a private _init, which its constructor calls and which ends with
 * OnInitialUpdate. The attribute above each of these classes lists values that its _init also
 * assigns. The browse button reads and writes the text box by climbing three Parent levels to the
 * window and then going down through the tab and page fields, so it relies on that exact nesting.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

public partial class c__w_system_settings : c__uo_window {
  public partial class c__tab_settings : Sybase.PowerBuilder.Win.PBTab {
    public partial class c__tabpage_general : Sybase.PowerBuilder.Win.PBUserObject {
      /// <summary>
      /// The button is hidden (Visible false) and sits on the same row as the path box: it spans X
      /// 1467 to 1609 and Y 104 to 200. The box spans X 59 to 1609 at the same Y and height, so the
      /// button covers the right end of the box.
      /// </summary>
      [Sybase.PowerBuilder.PBFieldInfoCollection((object)"Visible", (object)false, (object)typeof(Sybase.PowerBuilder.PBBoolean), (object)"X", (object)1467, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Y", (object)104, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Width", (object)142, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Height", (object)96, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"TabOrder", (object)40, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"TextSize", (object)-10, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Weight", (object)400, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"FaceName", (object)"Tahoma", (object)typeof(Sybase.PowerBuilder.PBString), (object)"Text", (object)"...", (object)typeof(Sybase.PowerBuilder.PBString))]
      public class c__cb_browse : Sybase.PowerBuilder.Win.PBCommandButton {
        /// <summary>
        /// These two attributes bind the override to the button's clicked event, and _init also
        /// adds it to ClickedEvent.
        /// </summary>
        [Sybase.PowerBuilder.PBEvent("clicked")]
        [Sybase.PowerBuilder.PBEventToken(Sybase.PowerBuilder.PBEventTokens.pbm_bnclicked)]
        public override Sybase.PowerBuilder.PBLong @clicked() {
          // The locals start at the PowerBuilder defaults. ls_dir keeps its default when the
          // current path has no separator.
          Sybase.PowerBuilder.PBString @ls_filename = Sybase.PowerBuilder.PBString.DefaultValue;
          Sybase.PowerBuilder.PBString @ls_paths = Sybase.PowerBuilder.PBString.DefaultValue;
          Sybase.PowerBuilder.PBString @ls_dir = Sybase.PowerBuilder.PBString.DefaultValue;
          Sybase.PowerBuilder.PBLong @ll_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
          // Parent.Parent.Parent goes from the button to the general page, then the tab, then the
          // window. The cast throws if the button is ever placed at a different depth or under
          // another window type.
          @ls_paths = ((c__w_system_settings)this.Parent.Parent.Parent).@tab_settings.@tabpage_general.@sle_qbfile.Text;
          // The folder ends at the last separator of either kind, so backslash and forward slash
          // are both searched. For "C:\Data\Co.QBW" the last backslash is at position 8, and no
          // slash is found.
          @ll_pos = Sybase.PowerBuilder.PBSystemFunctions.LastPos(@ls_paths, "\\");
          // A forward slash wins only if it lies further right. For "C:\a/b.qbw" the backslash is
          // at 3 and the slash at 5, so ll_pos becomes 5.
          if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.LastPos(@ls_paths, "/") > @ll_pos)) {
            @ll_pos = Sybase.PowerBuilder.PBSystemFunctions.LastPos(@ls_paths, "/");
          }
          // A position of 0 means neither separator was found, for example when the box is empty
          // or holds only a file name. The dialog then gets ls_dir at its default value.
          if ((bool)(@ll_pos > 0)) {
            // Left with ll_pos - 1 drops the separator itself. In the first example, position 8
            // gives "C:\Data", and in the second, position 5 gives "C:\a".
            @ls_dir = Sybase.PowerBuilder.PBSystemFunctions.Left(@ls_paths, @ll_pos - 1);
          }
          // ls_paths is passed by ref, so on success it holds the full chosen path and ls_filename
          // holds the name alone. The title puts the application name in front of the prompt. The
          // extension filter and the start folder come from the steps above. The flags are passed
          // as one summed value, 33338.
          if ((bool)(Sybase.PowerBuilder.Win.PBSystemFunctions.GetFileOpenName(c__imdesktop.GetCurrentApplication().@cappname + ": " + "Select QuickBooks company file", ref @ls_paths, ref @ls_filename, "*.QBW;*.QBA", "QuickBooks Files (*.QBW;*.QBA),*.QBW;*.QBA", @ls_dir, 2 + 8 + 16 + 512 + 32768) != 1)) return 0;
          ((c__w_system_settings)this.Parent.Parent.Parent).@tab_settings.@tabpage_general.@sle_qbfile.Text = @ls_paths;
          // The box is only written after a file has been picked (GetFileOpenName returns 1). Any
          // other result, such as 0 for cancel, leaves it as it was.
          return 0;
        }

        /// <summary>
        /// Sets the layout and font, subscribes the click handler, and only then calls
        /// OnInitialUpdate, so the update runs with every property already in place.
        /// </summary>
        private void _init() {
          this.Visible = false;
          this.X = 1467;
          this.Y = 104;
          this.Width = 142;
          this.Height = 96;
          this.TabOrder = 40;
          this.TextSize = -10;
          this.Weight = 400;
          // The Russian character set is applied together with a variable-pitch Swiss Tahoma face.
          // The same four font lines recur in each control on this page.
          this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
          this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
          this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
          this.FaceName = "Tahoma";
          this.Text = "...";
          // Without this subscription, clicks raised through ClickedEvent would not reach the
          // @clicked override.
          this.ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.@clicked);
          this.OnInitialUpdate();
        }

        /// <summary>
        /// Every property is assigned in _init rather than inline, so the constructor does nothing
        /// else.
        /// </summary>
        public c__cb_browse() {
          _init();
        }
      }

      /// <summary>
      /// This is the path box that the browse button reads and rewrites. It spans X 59 to 1609 on
      /// row Y 104 to 200, which the hidden button overlaps at its right end. TabOrder 30 places it
      /// before the button, which has 40.
      /// </summary>
      [Sybase.PowerBuilder.PBFieldInfoCollection((object)"X", (object)59, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Y", (object)104, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Width", (object)1550, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Height", (object)96, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"TabOrder", (object)30, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"TextSize", (object)-10, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Weight", (object)400, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"FaceName", (object)"Tahoma", (object)typeof(Sybase.PowerBuilder.PBString), (object)"TextColor", (object)33554432, (object)typeof(Sybase.PowerBuilder.PBLong))]
      public class c__sle_qbfile : Sybase.PowerBuilder.Win.PBSingleLineEdit {
        /// <summary>
        /// This is the only general-page control shown with no event handler, so its Text is
        /// changed only by the user or by the browse button.
        /// </summary>
        private void _init() {
          this.X = 59;
          this.Y = 104;
          this.Width = 1550;
          this.Height = 96;
          this.TabOrder = 30;
          this.TextSize = -10;
          this.Weight = 400;
          this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
          this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
          this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
          this.FaceName = "Tahoma";
          this.TextColor = 33554432;
          this.OnInitialUpdate();
        }

        public c__sle_qbfile() {
          _init();
        }
      }

      /// <summary>
      /// This group box frames the path row. It spans Y 28 to 232 and X 23 to 1646, which encloses
      /// the text box (Y 104 to 200, X 59 to 1609) and the button.
      /// </summary>
      [Sybase.PowerBuilder.PBFieldInfoCollection((object)"X", (object)23, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Y", (object)28, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Width", (object)1623, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Height", (object)204, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"TabOrder", (object)20, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"TextSize", (object)-10, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Weight", (object)400, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"FaceName", (object)"Tahoma", (object)typeof(Sybase.PowerBuilder.PBString), (object)"TextColor", (object)33554432, (object)typeof(Sybase.PowerBuilder.PBLong), (object)"BackColor", (object)67108864, (object)typeof(Sybase.PowerBuilder.PBLong), (object)"Text", (object)"QuickBooks company file", (object)typeof(Sybase.PowerBuilder.PBString))]
      public class c__gb_qbfile : Sybase.PowerBuilder.Win.PBGroupBox {
        private void _init() {
          this.X = 23;
          this.Y = 28;
          this.Width = 1623;
          this.Height = 204;
          this.TabOrder = 20;
          this.TextSize = -10;
          this.Weight = 400;
          this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
          this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
          this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
          this.FaceName = "Tahoma";
          this.TextColor = 33554432;
          this.BackColor = 67108864;
          this.Text = "QuickBooks company file";
          this.OnInitialUpdate();
        }

        public c__gb_qbfile() {
          _init();
        }
      }

      /// <summary>
      /// This box sits directly below the file group, spanning Y 260 to 660, which leaves a 28-unit
      /// gap after the first box ends at 232.
      /// </summary>
      [Sybase.PowerBuilder.PBFieldInfoCollection((object)"X", (object)23, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Y", (object)260, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Width", (object)1623, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Height", (object)400, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"TabOrder", (object)50, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"TextSize", (object)-10, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Weight", (object)400, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"FaceName", (object)"Tahoma", (object)typeof(Sybase.PowerBuilder.PBString), (object)"TextColor", (object)33554432, (object)typeof(Sybase.PowerBuilder.PBLong), (object)"BackColor", (object)67108864, (object)typeof(Sybase.PowerBuilder.PBLong), (object)"Text", (object)"Inventory adjustment", (object)typeof(Sybase.PowerBuilder.PBString))]
      public class c__gb_adjustment : Sybase.PowerBuilder.Win.PBGroupBox {
        private void _init() {
          this.X = 23;
          this.Y = 260;
          this.Width = 1623;
          this.Height = 400;
          this.TabOrder = 50;
          this.TextSize = -10;
          this.Weight = 400;
          this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
          this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
          this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
          this.FaceName = "Tahoma";
          this.TextColor = 33554432;
          this.BackColor = 67108864;
          this.Text = "Inventory adjustment";
          this.OnInitialUpdate();
        }

        public c__gb_adjustment() {
          _init();
        }
      }

      /// <summary>
      /// This box spans Y 676 to 980. By Y position it is the third section on the page.
      /// </summary>
      [Sybase.PowerBuilder.PBFieldInfoCollection((object)"X", (object)23, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Y", (object)676, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Width", (object)1623, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Height", (object)304, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"TabOrder", (object)70, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"TextSize", (object)-10, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Weight", (object)400, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"FaceName", (object)"Tahoma", (object)typeof(Sybase.PowerBuilder.PBString), (object)"TextColor", (object)33554432, (object)typeof(Sybase.PowerBuilder.PBLong), (object)"BackColor", (object)67108864, (object)typeof(Sybase.PowerBuilder.PBLong), (object)"Text", (object)"Inventory items", (object)typeof(Sybase.PowerBuilder.PBString))]
      public class c__gb_inventory : Sybase.PowerBuilder.Win.PBGroupBox {
        private void _init() {
          this.X = 23;
          this.Y = 676;
          this.Width = 1623;
          this.Height = 304;
          this.TabOrder = 70;
          this.TextSize = -10;
          this.Weight = 400;
          this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
          this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
          this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
          this.FaceName = "Tahoma";
          this.TextColor = 33554432;
          this.BackColor = 67108864;
          this.Text = "Inventory items";
          this.OnInitialUpdate();
        }

        public c__gb_inventory() {
          _init();
        }
      }

      /// <summary>
      /// This box spans Y 1276 to 1552, just below the serial-and-lot box, which ends at 1272. The
      /// backquote in its Text is kept as written.
      /// </summary>
      [Sybase.PowerBuilder.PBFieldInfoCollection((object)"X", (object)23, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Y", (object)1276, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Width", (object)1623, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Height", (object)276, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"TabOrder", (object)80, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"TextSize", (object)-10, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Weight", (object)400, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"FaceName", (object)"Tahoma", (object)typeof(Sybase.PowerBuilder.PBString), (object)"TextColor", (object)33554432, (object)typeof(Sybase.PowerBuilder.PBLong), (object)"BackColor", (object)67108864, (object)typeof(Sybase.PowerBuilder.PBLong), (object)"Text", (object)"Customer`s Signature on Invoices", (object)typeof(Sybase.PowerBuilder.PBString))]
      public class c__gb_signature : Sybase.PowerBuilder.Win.PBGroupBox {
        private void _init() {
          this.X = 23;
          this.Y = 1276;
          this.Width = 1623;
          this.Height = 276;
          this.TabOrder = 80;
          this.TextSize = -10;
          this.Weight = 400;
          this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
          this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
          this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
          this.FaceName = "Tahoma";
          this.TextColor = 33554432;
          this.BackColor = 67108864;
          this.Text = "Customer`s Signature on Invoices";
          this.OnInitialUpdate();
        }

        public c__gb_signature() {
          _init();
        }
      }

      /// <summary>
      /// This is the lowest section, spanning Y 1568 to 2092. It is the only group box 1637 wide;
      /// the others are 1618 or 1623.
      /// </summary>
      [Sybase.PowerBuilder.PBFieldInfoCollection((object)"X", (object)23, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Y", (object)1568, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Width", (object)1637, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Height", (object)524, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"TabOrder", (object)90, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"TextSize", (object)-10, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Weight", (object)400, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"FaceName", (object)"Tahoma", (object)typeof(Sybase.PowerBuilder.PBString), (object)"TextColor", (object)33554432, (object)typeof(Sybase.PowerBuilder.PBLong), (object)"BackColor", (object)67108864, (object)typeof(Sybase.PowerBuilder.PBLong), (object)"Text", (object)"Shipment Verification", (object)typeof(Sybase.PowerBuilder.PBString))]
      public class c__gb_packorder : Sybase.PowerBuilder.Win.PBGroupBox {
        private void _init() {
          this.X = 23;
          this.Y = 1568;
          this.Width = 1637;
          this.Height = 524;
          this.TabOrder = 90;
          this.TextSize = -10;
          this.Weight = 400;
          this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
          this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
          this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
          this.FaceName = "Tahoma";
          this.TextColor = 33554432;
          this.BackColor = 67108864;
          this.Text = "Shipment Verification";
          this.OnInitialUpdate();
        }

        public c__gb_packorder() {
          _init();
        }
      }

      /// <summary>
      /// Although declared last, by Y position (988 to 1272) this box falls between the inventory
      /// box and the signature box. Its TabOrder of 160 is far higher than its neighbours' 70 and
      /// 80, so it comes later in tab order than its place on screen suggests.
      /// </summary>
      [Sybase.PowerBuilder.PBFieldInfoCollection((object)"X", (object)23, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Y", (object)988, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Width", (object)1618, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Height", (object)284, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"TabOrder", (object)160, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"TextSize", (object)-10, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Weight", (object)400, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"FaceName", (object)"Tahoma", (object)typeof(Sybase.PowerBuilder.PBString), (object)"TextColor", (object)33554432, (object)typeof(Sybase.PowerBuilder.PBLong), (object)"BackColor", (object)67108864, (object)typeof(Sybase.PowerBuilder.PBLong), (object)"Text", (object)"Serial and Lot numbers", (object)typeof(Sybase.PowerBuilder.PBString))]
      public class c__gb_serial_and_lot : Sybase.PowerBuilder.Win.PBGroupBox {
        /// <summary>
        /// It is 1618 wide, 5 units narrower than the 1623 used by most sibling boxes, so its right
        /// edge stops at 1641 instead of 1646.
        /// </summary>
        private void _init() {
          this.X = 23;
          this.Y = 988;
          this.Width = 1618;
          this.Height = 284;
          this.TabOrder = 160;
          this.TextSize = -10;
          this.Weight = 400;
          this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
          this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
          this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
          this.FaceName = "Tahoma";
          this.TextColor = 33554432;
          this.BackColor = 67108864;
          this.Text = "Serial and Lot numbers";
          this.OnInitialUpdate();
        }

        public c__gb_serial_and_lot() {
          _init();
        }
      }
    }

    [Sybase.PowerBuilder.PBFieldInfoCollection((object)"X", (object)18, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Y", (object)112, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Width", (object)1673, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"Height", (object)2100, (object)typeof(Sybase.PowerBuilder.PBInt), (object)"BackColor", (object)67108864, (object)typeof(Sybase.PowerBuilder.PBLong), (object)"Text", (object)"Advanced", (object)typeof(Sybase.PowerBuilder.PBString), (object)"TabTextColor", (object)33554432, (object)typeof(Sybase.PowerBuilder.PBLong), (object)"PictureMaskColor", (object)536870912, (object)typeof(Sybase.PowerBuilder.PBLong))]
    public partial class c__tabpage_advanced : Sybase.PowerBuilder.Win.PBUserObject {
      /// <summary>
      /// Each public field holds one control instance of the advanced page, typed by its own nested
      /// class. The same access pattern that reaches the general page's text box through the window
      /// applies to these fields.
      /// </summary>
      public c__cbx_salesreps @cbx_salesreps;
      public c__st_salesrep @st_salesrep;
      public c__st_2 @st_2;
      public c__st_1 @st_1;
      public c__cbx_get_cm_and_pays_on_recovery @cbx_get_cm_and_pays_on_recovery;
      public c__cbx_get_data_if_hh_synch @cbx_get_data_if_hh_synch;
      public c__st_reassigntransaction @st_reassigntransaction;
      public c__cbx_reassigntransaction @cbx_reassigntransaction;
      public c__cbx_sales_desc @cbx_sales_desc;
      public c__cbx_purchase_desc @cbx_purchase_desc;
      public c__cb_backuppath @cb_backuppath;
      public c__sle_backuppath @sle_backuppath;
      public c__st_backuppath @st_backuppath;
      public c__ddlb_recovery_period @ddlb_recovery_period;
      public c__st_transactions_recovery @st_transactions_recovery;
      public c__em_backup_time @em_backup_time;
      public c__st_db_text @st_db_text;
      public c__gb_db_backup @gb_db_backup;
      public c__gb_transactions_recovery @gb_transactions_recovery;
      public c__gb_description @gb_description;
      public c__gb_reassigntransaction @gb_reassigntransaction;
      public c__gb_salesrep @gb_salesrep;
      public c__gb_2 @gb_2;
    }
  }
}
