/*
 * Defines the nested control classes for one part of the user-editing window. These are a password
 * field with its label and a show-password toggle, several permission check boxes, and the Sales
 * check box that controls a group of sales-related controls. Each constructor calls _init, which
 * sets position, size, tab order, font and text, hooks clicked to ClickedEvent where the class has
 * a handler, and then calls OnInitialUpdate. Click handlers reach the window by casting Parent to
 * c__w_edit_user_manager. They either copy the box's Checked state into one of the window's
 * ib_new_* fields, or enable, disable and recolor sibling controls. Those ib_new_* fields are the
 * shared state: the Sales handler reads them to restore its dependent boxes when Sales is checked
 * again.
 */
using System;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

public partial class c__w_edit_user_manager : PBWindow
{
	public partial class c__cbx_credit_limit : PBCheckBox
	{
		/// <summary>
		/// Starts disabled; the Sales handler enables it and sets Checked from ib_new_credit_limit,
		/// and disables and unchecks it when Sales is cleared. X 215 indents it under Sales at X
		/// 137, and tab order 140 with Y 1464 places it last and lowest of the controls here.
		/// </summary>
		private void _init()
		{
			this.X = new PBInt(215);
			this.Y = new PBInt(1464);
			this.Width = new PBInt(581);
			this.Height = new PBInt(80);
			this.TabOrder = new PBInt(140);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = "Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			this.Enabled = false;
			this.Text = "Exceed Credit Limit";
			// Hooks clicked to ClickedEvent before OnInitialUpdate, so the handler is in place
			// once setup finishes.
			base.ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}
		public c__cbx_credit_limit()
		{
			this._init();
		}
	}

	/// <summary>
	/// The attribute repeats the same X, Y, size, tab order, font, color and text values that _init
	/// assigns below.
	/// </summary>
	[PBFieldInfoCollection(new object[] { "X", 137, typeof(PBInt), "Y", 876, typeof(PBInt), "Width", 329, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 90, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Sales", typeof(PBString) })]
	public class c__cbx_sales : PBCheckBox
	{
		// Switches the Sales permission group on or off. When checked, it sets one text color on
		// the labels and on the str_val column of dw_sales_rep, and enables dw_sales_rep and the
		// dependent boxes. It also restores each box's Checked from its ib_new_* field. When
		// cleared, it applies a second color, disables the boxes and sets Checked to false. This
		// branch writes no ib_new_* field, so a later check restores whatever those fields still
		// hold. Returns 0.
		[PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked()
		{
			// Each step casts Parent to c__w_edit_user_manager, so this box must sit directly on
			// that window or the cast throws InvalidCastException. cbx_filter_customers and
			// st_filter_customers are set only in the checked branch. uf_set_filter_customers runs
			// after both branches, once every control has its new Enabled and Checked state.
			if (this.Checked)
			{
				((c__w_edit_user_manager)this.Parent).st_rep.TextColor = 33554432;
				((PBExtObject)((PBExtObject)((c__w_edit_user_manager)this.Parent).dw_sales_rep.Object)[new PBString("str_val"), PBBoolean.False].Value)[new PBString("color")] = (PBAny)new PBLong(33554432);
				((c__w_edit_user_manager)this.Parent).dw_sales_rep.Enabled = true;
				((c__w_edit_user_manager)this.Parent).cbx_sales_orders.Enabled = true;
				((c__w_edit_user_manager)this.Parent).cbx_sales_orders.Checked = ((c__w_edit_user_manager)this.Parent).ib_new_sales_order;
				((c__w_edit_user_manager)this.Parent).cbx_credit_limit.Enabled = true;
				((c__w_edit_user_manager)this.Parent).cbx_credit_limit.Checked = ((c__w_edit_user_manager)this.Parent).ib_new_credit_limit;
				((c__w_edit_user_manager)this.Parent).cbx_invoices.Enabled = true;
				((c__w_edit_user_manager)this.Parent).cbx_invoices.Checked = ((c__w_edit_user_manager)this.Parent).ib_new_invoice;
				((c__w_edit_user_manager)this.Parent).cbx_credit_memos_etc.Enabled = true;
				((c__w_edit_user_manager)this.Parent).cbx_credit_memos_etc.Checked = ((c__w_edit_user_manager)this.Parent).ib_new_credit_memo_etc;
				((c__w_edit_user_manager)this.Parent).st_payments.TextColor = 33554432;
				((c__w_edit_user_manager)this.Parent).cbx_edit_price.Enabled = true;
				((c__w_edit_user_manager)this.Parent).cbx_edit_price.Checked = ((c__w_edit_user_manager)this.Parent).ib_new_edit_price;
				((c__w_edit_user_manager)this.Parent).cbx_filter_customers.Enabled = true;
				((c__w_edit_user_manager)this.Parent).cbx_filter_customers.Checked = ((c__w_edit_user_manager)this.Parent).ib_new_filter_customers;
				((c__w_edit_user_manager)this.Parent).st_filter_customers.TextColor = 33554432;
			}
			else
			{
				((c__w_edit_user_manager)this.Parent).st_rep.TextColor = 134217744;
				((PBExtObject)((PBExtObject)((c__w_edit_user_manager)this.Parent).dw_sales_rep.Object)[new PBString("str_val"), PBBoolean.False].Value)[new PBString("color")] = (PBAny)new PBLong(16777215);
				((c__w_edit_user_manager)this.Parent).dw_sales_rep.Enabled = false;
				((c__w_edit_user_manager)this.Parent).cbx_sales_orders.Enabled = false;
				((c__w_edit_user_manager)this.Parent).cbx_sales_orders.Checked = false;
				((c__w_edit_user_manager)this.Parent).cbx_credit_limit.Enabled = false;
				((c__w_edit_user_manager)this.Parent).cbx_credit_limit.Checked = false;
				((c__w_edit_user_manager)this.Parent).cbx_invoices.Enabled = false;
				((c__w_edit_user_manager)this.Parent).cbx_invoices.Checked = false;
				((c__w_edit_user_manager)this.Parent).cbx_credit_memos_etc.Enabled = false;
				((c__w_edit_user_manager)this.Parent).cbx_credit_memos_etc.Checked = false;
				((c__w_edit_user_manager)this.Parent).st_payments.TextColor = 134217744;
				((c__w_edit_user_manager)this.Parent).cbx_edit_price.Enabled = false;
				((c__w_edit_user_manager)this.Parent).cbx_edit_price.Checked = false;
			}
			((c__w_edit_user_manager)this.Parent).uf_set_filter_customers();
			return 0;
		}

		// Nothing here sets Checked or runs clicked. The dependent boxes therefore keep the state
		// their own _init gives them (cbx_credit_limit starts disabled) until the handler is
		// invoked.
		private void _init()
		{
			this.X = new PBInt(137);
			this.Y = new PBInt(876);
			this.Width = new PBInt(329);
			this.Height = new PBInt(80);
			this.TabOrder = new PBInt(90);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = "Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			this.Text = "Sales";
			// Hooks clicked to ClickedEvent before OnInitialUpdate, so toggling Sales drives the
			// group logic above.
			base.ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}
		public c__cbx_sales()
		{
			this._init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 91, typeof(PBInt), "Y", 328, typeof(PBInt), "Width", 503, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 40, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Show password", typeof(PBString) })]
	public class c__cbx_psw : PBCheckBox
	{
		// Masking is the inverse of this box. Checked sets sle_password.Password to false, so the
		// text shows in clear; unchecking masks it again. Returns 0.
		[PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked()
		{
			((c__w_edit_user_manager)this.Parent).sle_password.Password = !this.Checked;
			return 0;
		}

		// Sits at Y 328, just below the password field at Y 240, with tab order 40 right after
		// that field's 30.
		private void _init()
		{
			this.X = new PBInt(91);
			this.Y = new PBInt(328);
			this.Width = new PBInt(503);
			this.Height = new PBInt(80);
			this.TabOrder = new PBInt(40);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = "Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			this.Text = "Show password";
			base.ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}
		public c__cbx_psw()
		{
			this._init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 347, typeof(PBInt), "Y", 240, typeof(PBInt), "Width", 754, typeof(PBInt), "Height", 72, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Password", true, typeof(PBBoolean), "Limit", 10, typeof(PBInt) })]
	public class c__sle_password : PBSingleLineEdit
	{
		// Starts masked with Password true, which agrees with cbx_psw, whose _init leaves Checked
		// unset. Limit caps typed input at 10 characters, and a lowered border marks it as an
		// entry field.
		private void _init()
		{
			this.X = new PBInt(347);
			this.Y = new PBInt(240);
			this.Width = new PBInt(754);
			this.Height = new PBInt(72);
			this.TabOrder = new PBInt(30);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = "Tahoma";
			this.TextColor = 33554432;
			this.Password = true;
			this.Limit = 10;
			this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
			OnInitialUpdate();
		}
		public c__sle_password()
		{
			this._init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 91, typeof(PBInt), "Y", 248, typeof(PBInt), "Width", 238, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Password:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
	public class c__st_3 : PBStaticText
	{
		// Label for sle_password, placed at X 91 to the left of the field at X 347. It has no
		// TabOrder, and FocusRectangle false keeps a focus outline from being drawn around it.
		private void _init()
		{
			this.X = new PBInt(91);
			this.Y = new PBInt(248);
			this.Width = new PBInt(238);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = "Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			this.Text = "Password:";
			this.FocusRectangle = false;
			OnInitialUpdate();
		}
		public c__st_3()
		{
			this._init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 215, typeof(PBInt), "Y", 788, typeof(PBInt), "Width", 585, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 80, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Inventory Counting", typeof(PBString) })]
	public class c__cbx_inv_count : PBCheckBox
	{
		// Copies Checked into the window's ib_new_inv_count on each click, so the window field
		// holds the choice alongside the box. Returns 0.
		[PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked()
		{
			((c__w_edit_user_manager)this.Parent).ib_new_inv_count = this.Checked;
			return 0;
		}

		// Layout only; the same indented column at X 215 as the other permission boxes, with
		// clicked hooked before OnInitialUpdate.
		private void _init()
		{
			this.X = new PBInt(215);
			this.Y = new PBInt(788);
			this.Width = new PBInt(585);
			this.Height = new PBInt(80);
			this.TabOrder = new PBInt(80);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = "Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			this.Text = "Inventory Counting";
			base.ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}
		public c__cbx_inv_count()
		{
			this._init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 215, typeof(PBInt), "Y", 628, typeof(PBInt), "Width", 539, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 60, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Edit Barcodes", typeof(PBString) })]
	public class c__cbx_edit_bar : PBCheckBox
	{
		// No clicked handler is hooked here. Unlike cbx_inv_count and cbx_rec_po, clicking it
		// writes no ib_new_* field, and its state stays only in Checked.
		private void _init()
		{
			this.X = new PBInt(215);
			this.Y = new PBInt(628);
			this.Width = new PBInt(539);
			this.Height = new PBInt(80);
			this.TabOrder = new PBInt(60);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = "Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			this.Text = "Edit Barcodes";
			OnInitialUpdate();
		}
		public c__cbx_edit_bar()
		{
			this._init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 215, typeof(PBInt), "Y", 548, typeof(PBInt), "Width", 773, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 50, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Show cost", typeof(PBString) })]
	public class c__cbx_show_cost : PBCheckBox
	{
		// Layout only, like cbx_edit_bar: no event is hooked, so clicking changes nothing but
		// Checked. Width 773 is the widest of these boxes.
		private void _init()
		{
			this.X = new PBInt(215);
			this.Y = new PBInt(548);
			this.Width = new PBInt(773);
			this.Height = new PBInt(80);
			this.TabOrder = new PBInt(50);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = "Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			this.Text = "Show cost";
			OnInitialUpdate();
		}
		public c__cbx_show_cost()
		{
			this._init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 215, typeof(PBInt), "Y", 708, typeof(PBInt), "Width", 667, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 70, typeof(PBInt), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Purchase Orders", typeof(PBString) })]
	public class c__cbx_rec_po : PBCheckBox
	{
		// Mirrors cbx_inv_count: writes Checked into ib_new_rec_po on each click and returns 0.
		[PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked()
		{
			((c__w_edit_user_manager)this.Parent).ib_new_rec_po = this.Checked;
			return 0;
		}

		// Tab orders step by 10 as Y grows by 80 down the column: show cost 50 at 548, edit
		// barcodes 60 at 628, purchase orders 70 at 708, inventory counting 80 at 788, then Sales
		// 90 at 876. Keep both in step when moving a box.
		private void _init()
		{
			this.X = new PBInt(215);
			this.Y = new PBInt(708);
			this.Width = new PBInt(667);
			this.Height = new PBInt(80);
			this.TabOrder = new PBInt(70);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = "Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			this.Text = "Purchase Orders";
			base.ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}
		public c__cbx_rec_po()
		{
			this._init();
		}
	}
}
