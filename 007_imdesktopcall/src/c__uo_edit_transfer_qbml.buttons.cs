/*
 * Defines the six command buttons nested in this user object. Each button sets its own layout and
 * font in _init and passes its click on to other code. Add Item and Delete Item call row methods
 * on the parent's dw_details control, and Print calls the parent's ue_print. Save, Apply and
 * Cancel trigger the ue_save, ue_apply and ue_close events by name on the object that contains
 * this user object. Each clicked casts Parent to c__uo_edit_transfer_qbml, the buttons keep no
 * state of their own, and every clicked returns 0.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

/// <summary>
///   <para>Sybase.PowerBuilder.WinUserObjectType</para>
///   <para>uo_edit_transfer_qbml</para>
///   <para>is a SystemVisual UserObject.</para>
/// </summary>
public partial class c__uo_edit_transfer_qbml : PBUserObject {
    /// <summary>
    /// The name, value and type triples here repeat the assignments made in _init, so a change to
    /// position, size, tab order or caption has to be made in both places to keep them matching.
    /// </summary>
    [PBFieldInfoCollectionAttribute(new object[] {
        "X", 2574, typeof(PBInt),
        "Y", 1688, typeof(PBInt),
        "Width", 297, typeof(PBInt),
        "Height", 92, typeof(PBInt),
        "TabOrder", 10, typeof(PBInt),
        "BringToTop", true, typeof(PBBoolean),
        "TextSize", -8, typeof(PBInt),
        "Weight", 400, typeof(PBInt),
        "FaceName", "Tahoma", typeof(PBString),
        "Text", "Add Item", typeof(PBString)
    })]
    public class c__cb_add_line : PBCommandButton {
        // A click calls ue_add_row on the dw_details control of the enclosing user object. The
        // cast assumes this button's Parent is a c__uo_edit_transfer_qbml.
        [PBEventAttribute("clicked")]
        [PBEventToken(PBEventTokens.Line8)]
        public override PBLong clicked() {
            PBLong returnValue = PBLong.DefaultValue;
            ((c__uo_edit_transfer_qbml)this.Parent).dw_details.ue_add_row();
            return new PBLong(0);
        }

        // Runs from the constructor and copies the attribute values onto the control, then adds
        // the font settings the attribute list leaves out.
        void _init() {
            this.X = new PBInt(2574);
            this.Y = new PBInt(1688);
            this.Width = new PBInt(297);
            this.Height = new PBInt(92);
            this.TabOrder = new PBInt(10);
            this.BringToTop = new PBBoolean(true);
            // In PowerBuilder a negative TextSize is a point size, so -8 gives 8-point text; the
            // bottom row of buttons uses -10.
            this.TextSize = new PBInt(-8);
            this.Weight = new PBInt(400);
            // Character set, pitch and family are set only here and have no entry in the attribute
            // list above.
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RUSSIAN);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.VARIABLE);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.SWISS);
            this.FaceName = new PBString("Tahoma");
            this.Text = new PBString("Add Item");
            // _init runs once per constructor call, so clicked is bound exactly once for each
            // button instance.
            this.ClickedEvent += clicked;
            OnInitialUpdate();
        }

        public c__cb_add_line() {
            _init();
        }
    }
    /// <summary>
    /// Delete Item sits just right of Add Item. Add spans 2574 to 2871 (2574 + 297), and Delete
    /// starts at 2885, which leaves a 14-unit gap. Both share Y 1688, height 92 and TabOrder 10.
    /// </summary>
    [PBFieldInfoCollectionAttribute(new object[] {
        "X", 2885, typeof(PBInt),
        "Y", 1688, typeof(PBInt),
        "Width", 302, typeof(PBInt),
        "Height", 92, typeof(PBInt),
        "TabOrder", 10, typeof(PBInt),
        "BringToTop", true, typeof(PBBoolean),
        "TextSize", -8, typeof(PBInt),
        "Weight", 400, typeof(PBInt),
        "FaceName", "Tahoma", typeof(PBString),
        "Text", "Delete Item", typeof(PBString)
    })]
    public class c__cb_delete_line : PBCommandButton {
        // Passes the click to ue_delete_item on the parent's dw_details control, so which row goes
        // is decided there and not in this button.
        [PBEventAttribute("clicked")]
        [PBEventToken(PBEventTokens.Line8)]
        public override PBLong clicked() {
            PBLong returnValue = PBLong.DefaultValue;
            ((c__uo_edit_transfer_qbml)this.Parent).dw_details.ue_delete_item();
            return new PBLong(0);
        }

        // Same setup as Add Item apart from X, width and caption, and it is also brought to the
        // top.
        void _init() {
            this.X = new PBInt(2885);
            this.Y = new PBInt(1688);
            this.Width = new PBInt(302);
            this.Height = new PBInt(92);
            this.TabOrder = new PBInt(10);
            this.BringToTop = new PBBoolean(true);
            this.TextSize = new PBInt(-8);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RUSSIAN);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.VARIABLE);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.SWISS);
            this.FaceName = new PBString("Tahoma");
            this.Text = new PBString("Delete Item");
            this.ClickedEvent += clicked;
            OnInitialUpdate();
        }

        public c__cb_delete_line() {
            _init();
        }
    }
    /// <summary>
    /// First of a bottom row of four buttons at X 992, 1449, 1906 and 2363, each 402 wide. That
    /// gives a step of 457 and a 55-unit gap between them, all at Y 2108 with height 112. TabOrder
    /// 20 places the row after the two item buttons at 10.
    /// </summary>
    [PBFieldInfoCollectionAttribute(new object[] {
        "X", 992, typeof(PBInt),
        "Y", 2108, typeof(PBInt),
        "Width", 402, typeof(PBInt),
        "Height", 112, typeof(PBInt),
        "TabOrder", 20, typeof(PBInt),
        "TextSize", -10, typeof(PBInt),
        "Weight", 400, typeof(PBInt),
        "FaceName", "Tahoma", typeof(PBString),
        "Text", "Save", typeof(PBString)
    })]
    public class c__cb_save : PBCommandButton {
        // Save does no work itself. It goes from this button up to the user object (Parent) and
        // then to that object's own parent through GetParent, and triggers ue_save there by name.
        // TriggerEvent runs the event right away, and the click returns 0 whatever it yields, so
        // the containing object must define ue_save for Save to have an effect.
        [PBEventAttribute("clicked")]
        [PBEventToken(PBEventTokens.Line8)]
        public override PBLong clicked() {
            PBLong returnValue = PBLong.DefaultValue;
            ((PBPowerObject)((c__uo_edit_transfer_qbml)this.Parent)).GetParent().TriggerEvent(new PBString(@"ue_save"));
            return new PBLong(0);
        }

        void _init() {
            this.X = new PBInt(992);
            this.Y = new PBInt(2108);
            this.Width = new PBInt(402);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(20);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RUSSIAN);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.VARIABLE);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.SWISS);
            this.FaceName = new PBString("Tahoma");
            this.Text = new PBString("Save");
            this.ClickedEvent += clicked;
            OnInitialUpdate();
        }

        public c__cb_save() {
            _init();
        }
    }
    [PBFieldInfoCollectionAttribute(new object[] {
        "X", 1449, typeof(PBInt),
        "Y", 2108, typeof(PBInt),
        "Width", 402, typeof(PBInt),
        "Height", 112, typeof(PBInt),
        "TabOrder", 20, typeof(PBInt),
        "TextSize", -10, typeof(PBInt),
        "Weight", 400, typeof(PBInt),
        "FaceName", "Tahoma", typeof(PBString),
        "Text", "Apply", typeof(PBString)
    })]
    public class c__cb_apply : PBCommandButton {
        // Takes the same route as Save but names ue_apply, so the two buttons differ only in the
        // event string the container receives.
        [PBEventAttribute("clicked")]
        [PBEventToken(PBEventTokens.Line8)]
        public override PBLong clicked() {
            PBLong returnValue = PBLong.DefaultValue;
            ((PBPowerObject)((c__uo_edit_transfer_qbml)this.Parent)).GetParent().TriggerEvent(new PBString(@"ue_apply"));
            return new PBLong(0);
        }

        void _init() {
            this.X = new PBInt(1449);
            this.Y = new PBInt(2108);
            this.Width = new PBInt(402);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(20);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RUSSIAN);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.VARIABLE);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.SWISS);
            this.FaceName = new PBString("Tahoma");
            this.Text = new PBString("Apply");
            this.ClickedEvent += clicked;
            OnInitialUpdate();
        }

        public c__cb_apply() {
            _init();
        }
    }
    [PBFieldInfoCollectionAttribute(new object[] {
        "X", 1906, typeof(PBInt),
        "Y", 2108, typeof(PBInt),
        "Width", 402, typeof(PBInt),
        "Height", 112, typeof(PBInt),
        "TabOrder", 20, typeof(PBInt),
        "TextSize", -10, typeof(PBInt),
        "Weight", 400, typeof(PBInt),
        "FaceName", "Tahoma", typeof(PBString),
        "Text", "Print", typeof(PBString)
    })]
    public class c__cb_print : PBCommandButton {
        // This button-level ue_print is empty, and this button's clicked does not call it.
        [PBEventAttribute("ue_print")]
        public virtual void ue_print() {
            return;
        }

        // The click goes to ue_print on the parent user object instead of the empty ue_print
        // declared on this button.
        [PBEventAttribute("clicked")]
        [PBEventToken(PBEventTokens.Line8)]
        public override PBLong clicked() {
            PBLong returnValue = PBLong.DefaultValue;
            ((c__uo_edit_transfer_qbml)this.Parent).ue_print();
            return new PBLong(0);
        }

        // Placed at X 1906, the third slot in the bottom row, with the same size and font as Save
        // and Apply.
        void _init() {
            this.X = new PBInt(1906);
            this.Y = new PBInt(2108);
            this.Width = new PBInt(402);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(20);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RUSSIAN);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.VARIABLE);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.SWISS);
            this.FaceName = new PBString("Tahoma");
            this.Text = new PBString("Print");
            this.ClickedEvent += clicked;
            OnInitialUpdate();
        }

        public c__cb_print() {
            _init();
        }
    }
    /// <summary>
    /// Last slot of the bottom row at X 2363. Its extra Cancel entry, also set in _init, makes the
    /// Esc key fire this button's clicked in PowerBuilder.
    /// </summary>
    [PBFieldInfoCollectionAttribute(new object[] {
        "X", 2363, typeof(PBInt),
        "Y", 2108, typeof(PBInt),
        "Width", 402, typeof(PBInt),
        "Height", 112, typeof(PBInt),
        "TabOrder", 20, typeof(PBInt),
        "TextSize", -10, typeof(PBInt),
        "Weight", 400, typeof(PBInt),
        "FaceName", "Tahoma", typeof(PBString),
        "Text", "Cancel", typeof(PBString),
        "Cancel", true, typeof(PBBoolean)
    })]
    public class c__cb_cancel : PBCommandButton {
        // Triggers ue_close by name on the object that holds the user object. Since Cancel is
        // true, pressing Esc takes this same route.
        [PBEventAttribute("clicked")]
        [PBEventToken(PBEventTokens.Line8)]
        public override PBLong clicked() {
            PBLong returnValue = PBLong.DefaultValue;
            ((PBPowerObject)((c__uo_edit_transfer_qbml)this.Parent)).GetParent().TriggerEvent(new PBString(@"ue_close"));
            return new PBLong(0);
        }

        void _init() {
            this.X = new PBInt(2363);
            this.Y = new PBInt(2108);
            this.Width = new PBInt(402);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(20);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RUSSIAN);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.VARIABLE);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.SWISS);
            this.FaceName = new PBString("Tahoma");
            this.Text = new PBString("Cancel");
            // Cancel is the only property that sets this button apart from the other three in the
            // bottom row.
            this.Cancel = new PBBoolean(true);
            this.ClickedEvent += clicked;
            OnInitialUpdate();
        }

        public c__cb_cancel() {
            _init();
        }
    }
}
