/*
 * Builds the permission checkboxes and labels that sit on the user manager window, with each
 * nested class fixing one control's place, size, font, colours, enabled state and caption in its
 * `_init`, which its constructor calls. Most checkbox `clicked` handlers copy the control's
 * `Checked` value into a matching `ib_new_...` field on the parent window. The transfers checkbox
 * instead sets both `Enabled` and `Checked` of the window's `cbx_quick_transfers` control. Every
 * handler reaches the window by casting `Parent`, so these controls only work when placed on a
 * `c__w_edit_user_manager`.
 */
using System.Drawing;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

public partial class c__w_edit_user_manager : PBWindow {
	public partial class c__cbx_credit_memos_etc : PBCheckBox {
		/// <summary>
		/// Assigns every display property first, then subscribes `clicked` to `ClickedEvent`, and
		/// calls `OnInitialUpdate` only after all of that is set. The box starts with `Enabled`
		/// false, so a user cannot click it until it is enabled.
		/// </summary>
		private void _init() {
			this.X = new PBInt(215);
			this.Y = new PBInt(1332);
			this.Width = new PBInt(745);
			this.Height = new PBInt(80);
			this.TabOrder = new PBInt(130);
			// A negative `TextSize` is how PowerBuilder gives a size in points rather than pixels.
			// This -8 appears on every control here, so all of them share one font size.
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			// The Russian character set, variable pitch, Swiss family and Tahoma face are repeated
			// in each control. Change them in every `_init` to keep the section uniform.
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = @"Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			this.Enabled = false;
			this.Text = @"Credit Memos, Sales Receipts, ";
			this.ClickedEvent +=new PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}
		/// <summary>
		/// Construction does nothing but run `_init`, so each new instance gets the layout and
		/// handler wiring exactly once.
		/// </summary>
		public c__cbx_credit_memos_etc() {
			this._init();
		}
	}

	/// <summary>
	/// The attribute lists the same property values that `_init` assigns below. When moving or
	/// restyling the label, keep the two in step, or the recorded values and the runtime values
	/// will differ.
	/// </summary>
	[PBFieldInfoCollectionAttribute(new object[] { "X", 288, typeof(PBInt), "Y", 1116, typeof(PBInt), "Width", 722, typeof(PBInt), "Height", 72, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 134217745, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Text", "sales reps and their transactions", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
	public class c__st_filter_customers : PBStaticText {
		private void _init() {
			this.X = new PBInt(288);
			this.Y = new PBInt(1116);
			this.Width = new PBInt(722);
			this.Height = new PBInt(72);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = @"Tahoma";
			// This label uses a different `TextColor` from the checkboxes (134217745 rather than
			// 33554432). It also sets `FocusRectangle` false, since it takes no tab order.
			this.TextColor = 134217745;
			this.BackColor = 67108864;
			// Like the checkboxes near it, the label starts disabled.
			this.Enabled = false;
			this.Text = @"sales reps and their transactions";
			this.FocusRectangle = false;
			this.OnInitialUpdate();
		}
		public c__st_filter_customers() {
			this._init();
		}
	}

	[PBFieldInfoCollectionAttribute(new object[] { "X", 215, typeof(PBInt), "Y", 1044, typeof(PBInt), "Width", 864, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 110, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Text", "Hide customers with different ", typeof(PBString) })]
	public class c__cbx_filter_customers : PBCheckBox {
		// Mirrors the checkbox state into the window's `ib_new_filter_customers` flag on every
		// click, checked or unchecked. If `Parent` is not a `c__w_edit_user_manager`, the cast
		// throws an `InvalidCastException` before any flag is written. The handler always returns
		// 0.
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute(PBEventTokens.INVOC)]
		public override PBLong  clicked() {
			((c__w_edit_user_manager)this.Parent).ib_new_filter_customers = this.Checked;
			return new PBLong(0);
		}
		private void _init() {
			this.X = new PBInt(215);
			this.Y = new PBInt(1044);
			this.Width = new PBInt(864);
			this.Height = new PBInt(80);
			this.TabOrder = new PBInt(110);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = @"Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			this.Enabled = false;
			this.Text = @"Hide customers with different ";
			// The subscription happens once, inside `_init`. Building the control a second time
			// would create a new instance with its own single subscription, not a doubled one.
			this.ClickedEvent +=new PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}
		public c__cbx_filter_customers() {
			this._init();
		}
	}

	/// <summary>
	/// `Enabled` is never set here, so this label keeps the control's default enabled state, unlike
	/// the disabled captions further down.
	/// </summary>
	[PBFieldInfoCollectionAttribute(new object[] { "X", 142, typeof(PBInt), "Y", 488, typeof(PBInt), "Width", 343, typeof(PBInt), "Height", 52, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Inventory", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
	public class c__st_inv : PBStaticText {
		private void _init() {
			this.X = new PBInt(142);
			this.Y = new PBInt(488);
			this.Width = new PBInt(343);
			this.Height = new PBInt(52);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = @"Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			this.Text = @"Inventory";
			this.FocusRectangle = false;
			this.OnInitialUpdate();
		}
		public c__st_inv() {
			this._init();
		}
	}

	/// <summary>
	/// `Enabled` is not set to false here, unlike the other checkboxes, so this one can be clicked
	/// as soon as the window shows.
	/// </summary>
	[PBFieldInfoCollectionAttribute(new object[] { "X", 137, typeof(PBInt), "Y", 1628, typeof(PBInt), "Width", 759, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 160, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Transfers", typeof(PBString) })]
	public class c__cbx_usual_transfers : PBCheckBox {
		// Works out `Checked & !gf_getqbtrackbinlocation()` and writes it to both `Enabled` and
		// `Checked` of `cbx_quick_transfers`. Example: checked with the function returning false
		// gives true, so quick transfers becomes enabled and ticked. If the function returns true,
		// or this box is unticked, the result is false, so quick transfers becomes disabled and
		// unticked. C#'s `&` does not short-circuit, so the global function runs twice per click,
		// even when this box is unchecked.
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute(PBEventTokens.INVOC)]
		public override PBLong  clicked() {
			((c__w_edit_user_manager)this.Parent).cbx_quick_transfers.Enabled = this.Checked&!c__gf_getqbtrackbinlocation.gf_getqbtrackbinlocation();
			((c__w_edit_user_manager)this.Parent).cbx_quick_transfers.Checked = this.Checked&!c__gf_getqbtrackbinlocation.gf_getqbtrackbinlocation();
			// Returns 0 after both properties of the other checkbox are updated.
			return new PBLong(0);
		}
		// Uses the same order as the other checkboxes: display properties, then handler
		// subscription, then `OnInitialUpdate`.
		private void _init() {
			this.X = new PBInt(137);
			this.Y = new PBInt(1628);
			this.Width = new PBInt(759);
			this.Height = new PBInt(80);
			this.TabOrder = new PBInt(160);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = @"Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			this.Text = @"Transfers";
			this.ClickedEvent +=new PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}
		public c__cbx_usual_transfers() {
			this._init();
		}
	}

	/// <summary>
	/// The payments label shares the x position 288 and the colour 134217745 with the filter
	/// caption above it. It also starts disabled and has no focus rectangle.
	/// </summary>
	[PBFieldInfoCollectionAttribute(new object[] { "X", 288, typeof(PBInt), "Y", 1408, typeof(PBInt), "Width", 695, typeof(PBInt), "Height", 72, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 134217745, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Text", "Payments", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
	public class c__st_payments : PBStaticText {
		private void _init() {
			this.X = new PBInt(288);
			this.Y = new PBInt(1408);
			this.Width = new PBInt(695);
			this.Height = new PBInt(72);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = @"Tahoma";
			this.TextColor = 134217745;
			this.BackColor = 67108864;
			this.Enabled = false;
			this.Text = @"Payments";
			this.FocusRectangle = false;
			this.OnInitialUpdate();
		}
		public c__st_payments() {
			this._init();
		}
	}

	[PBFieldInfoCollectionAttribute(new object[] { "X", 215, typeof(PBInt), "Y", 1544, typeof(PBInt), "Width", 581, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 150, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Text", "Edit Price", typeof(PBString) })]
	public class c__cbx_edit_price : PBCheckBox {
		// Copies `Checked` straight into the window's `ib_new_edit_price`. The handler does not
		// read or change any other control.
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute(PBEventTokens.INVOC)]
		public override PBLong  clicked() {
			((c__w_edit_user_manager)this.Parent).ib_new_edit_price = this.Checked;
			return new PBLong(0);
		}
		private void _init() {
			this.X = new PBInt(215);
			this.Y = new PBInt(1544);
			this.Width = new PBInt(581);
			this.Height = new PBInt(80);
			this.TabOrder = new PBInt(150);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = @"Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			// Starts disabled, so `ib_new_edit_price` cannot be changed by clicking until the box
			// is enabled.
			this.Enabled = false;
			this.Text = @"Edit Price";
			this.ClickedEvent +=new PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}
		public c__cbx_edit_price() {
			this._init();
		}
	}

	/// <summary>
	/// The attribute values match the assignments in `_init`: the box sits at (215, 1172) with tab
	/// order 120. Update both places together when moving it.
	/// </summary>
	[PBFieldInfoCollectionAttribute(new object[] { "X", 215, typeof(PBInt), "Y", 1172, typeof(PBInt), "Width", 581, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 120, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Text", "Sales Orders", typeof(PBString) })]
	public class c__cbx_sales_orders : PBCheckBox {
		// Stores the new tick state in `ib_new_sales_order` on the owning window and returns 0.
		// Nothing else is touched.
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute(PBEventTokens.INVOC)]
		public override PBLong  clicked() {
			((c__w_edit_user_manager)this.Parent).ib_new_sales_order = this.Checked;
			return new PBLong(0);
		}
		private void _init() {
			this.X = new PBInt(215);
			this.Y = new PBInt(1172);
			this.Width = new PBInt(581);
			this.Height = new PBInt(80);
			this.TabOrder = new PBInt(120);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = @"Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			this.Enabled = false;
			this.Text = @"Sales Orders";
			this.ClickedEvent +=new PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}
		public c__cbx_sales_orders() {
			this._init();
		}
	}

	/// <summary>
	/// The caption is set in `_init` and the label is never disabled there. The `TextColor` matches
	/// the other static labels rather than the checkboxes.
	/// </summary>
	[PBFieldInfoCollectionAttribute(new object[] { "X", 219, typeof(PBInt), "Y", 968, typeof(PBInt), "Width", 265, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 134217745, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Sales Rep:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
	public class c__st_rep : PBStaticText {
		private void _init() {
			this.X = new PBInt(219);
			this.Y = new PBInt(968);
			this.Width = new PBInt(265);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = @"Tahoma";
			this.TextColor = 134217745;
			this.BackColor = 67108864;
			this.Text = @"Sales Rep:";
			this.FocusRectangle = false;
			this.OnInitialUpdate();
		}
		public c__st_rep() {
			this._init();
		}
	}

	/// <summary>
	/// The tab order of 130 is the same value the credit memos checkbox assigns in its `_init`.
	/// </summary>
	[PBFieldInfoCollectionAttribute(new object[] { "X", 215, typeof(PBInt), "Y", 1252, typeof(PBInt), "Width", 699, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 130, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Text", "Invoices", typeof(PBString) })]
	public class c__cbx_invoices : PBCheckBox {
		// Writes `Checked` into the window's `ib_new_invoice`. Unticking writes false in the same
		// way, so the flag always tracks the box.
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute(PBEventTokens.INVOC)]
		public override PBLong  clicked() {
			((c__w_edit_user_manager)this.Parent).ib_new_invoice = this.Checked;
			return new PBLong(0);
		}
		// Follows the shared `_init` pattern: layout, font, disabled state, caption,
		// `ClickedEvent` subscription, and finally `OnInitialUpdate`.
		private void _init() {
			this.X = new PBInt(215);
			this.Y = new PBInt(1252);
			this.Width = new PBInt(699);
			this.Height = new PBInt(80);
			this.TabOrder = new PBInt(130);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = @"Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			this.Enabled = false;
			this.Text = @"Invoices";
			this.ClickedEvent +=new PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}
		public c__cbx_invoices() {
			this._init();
		}
	}

	[PBFieldInfoCollectionAttribute(new object[] { "X", 215, typeof(PBInt), "Y", 1464, typeof(PBInt), "Width", 581, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 140, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Text", "Exceed Credit Limit", typeof(PBString) })]
	public partial class c__cbx_credit_limit : PBCheckBox {
		// Copies `Checked` into `ib_new_credit_limit` on the parent window. Like the other
		// handlers, it depends on `Parent` being the user manager window and returns 0.
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute(PBEventTokens.INVOC)]
		public override PBLong  clicked() {
			((c__w_edit_user_manager)this.Parent).ib_new_credit_limit = this.Checked;
			return new PBLong(0);
		}
	}
}
