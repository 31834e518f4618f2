/*
 * Defines the state of a transfer-editing window and the checkbox and command buttons it hosts.
 * Each button's clicked handler casts Parent to the window and forwards to either a window event
 * (ue_close, ue_print, ue_apply, ue_save) or a row event on the dw_details DataWindow
 * (ue_insert_row, ue_delete_row, ue_add_row), so the real work lives in those events. The Receive
 * All checkbox edits dw_details itself: it fills each row's two order-quantity columns from
 * filledqty when checked, or sets them to zero when unchecked. Constructors call _init, which sets
 * layout and font, subscribes clicked to ClickedEvent, and then calls OnInitialUpdate.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

[PBGroup("w_edit_transfer", PBGroupType.Window, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
[PBFieldInfoCollectionAttribute("Width", 3675, typeof(PBInt), "Height", 2368, typeof(PBInt), "TitleBar", true, typeof(PBBoolean), "Title", "Untitled", typeof(PBString), "ControlMenu", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong), "Icon", "AppIcon!", typeof(PBString), "Center", true, typeof(PBBoolean))]
public partial class c__w_edit_transfer : PBWindow
{
	[PBVariableAttribute(VariableTypeKind.Instance, "is_mode", null, "w_edit_transfer", null, null, (PBModifier)0, "")]
	public PBString is_mode = PBString.DefaultValue;
	/// <summary>
	/// Starts as false, unlike most fields here, which take their type's DefaultValue.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance, "ib_replenish", null, "w_edit_transfer", false, typeof(PBBoolean), (PBModifier)0, "ib_replenish = False")]
	public PBBoolean ib_replenish = new PBBoolean(false);
	[PBVariableAttribute(VariableTypeKind.Instance, "id_begin_date", null, "w_edit_transfer", null, null, (PBModifier)0, "")]
	public PBDate id_begin_date = PBDate.DefaultValue;
	[PBVariableAttribute(VariableTypeKind.Instance, "is_transfer_id", null, "w_edit_transfer", null, null, (PBModifier)0, "")]
	public PBString is_transfer_id = PBString.DefaultValue;
	[PBVariableAttribute(VariableTypeKind.Instance, "il_location_id", null, "w_edit_transfer", null, null, (PBModifier)0, "")]
	public PBLong il_location_id = PBLong.DefaultValue;
	[PBVariableAttribute(VariableTypeKind.Instance, "il_location_id_source", null, "w_edit_transfer", null, null, (PBModifier)0, "")]
	public PBLong il_location_id_source = PBLong.DefaultValue;
	/// <summary>
	/// Created through the current session's CreateInstance when the window object is built, so a
	/// PowerBuilder session must already exist at that point.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance, "idwc_um", null, "w_edit_transfer", null, null, (PBModifier)0, "")]
	public PBDataWindowChild idwc_um = (PBDataWindowChild)PBSessionBase.GetCurrentSession().CreateInstance(typeof(PBDataWindowChild));
	/// <summary>
	/// Built the same way as idwc_um, as a separate DataWindowChild instance.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance, "idwc_items", null, "w_edit_transfer", null, null, (PBModifier)0, "")]
	public PBDataWindowChild idwc_items = (PBDataWindowChild)PBSessionBase.GetCurrentSession().CreateInstance(typeof(PBDataWindowChild));
	[PBVariableAttribute(VariableTypeKind.Instance, "il_dddw_detail_height", null, "w_edit_transfer", null, null, (PBModifier)0, "")]
	public PBLong il_dddw_detail_height = PBLong.DefaultValue;
	/// <summary>
	/// Starts as false.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance, "ib_read_only", null, "w_edit_transfer", false, typeof(PBBoolean), (PBModifier)0, "ib_read_only = false")]
	public PBBoolean ib_read_only = new PBBoolean(false);
	/// <summary>
	/// Starts as false.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance, "ib_close_it", null, "w_edit_transfer", false, typeof(PBBoolean), (PBModifier)0, "ib_close_it = false")]
	public PBBoolean ib_close_it = new PBBoolean(false);
	[PBVariableAttribute(VariableTypeKind.Instance, "is_type", null, "w_edit_transfer", null, null, (PBModifier)0, "")]
	public PBString is_type = PBString.DefaultValue;
	/// <summary>
	/// Initialized explicitly with a literal rather than PBString.DefaultValue.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.Instance, "is_filltransfer", null, "w_edit_transfer", "", typeof(PBString), (PBModifier)0, "is_filltransfer = \"\"")]
	public PBString is_filltransfer = new PBString("");
	public c__w_edit_transfer() :
		base()
	{
		// Base construction finishes first, and then _init applies this window's own setup.
		_init();
	}

	/// <summary>
	/// Starts hidden and disabled, so it cannot be clicked until other code sets Visible and
	/// Enabled to true.
	/// </summary>
	[PBFieldInfoCollectionAttribute("Visible", false, typeof(PBBoolean), "X", 3003, typeof(PBInt), "Y", 168, typeof(PBInt), "Width", 544, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Text", "Receive All", typeof(PBString))]
	public class c__cbx_receiveall : PBCheckBox
	{
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute(PBEventTokens.Int32)]
		#region Instance Method for 'clicked'
		public override PBLong clicked()
		{
			PBLong il_row = PBLong.DefaultValue;
			PBLong il_rowcount = PBLong.DefaultValue;
			PBBoolean lb_updateable = PBBoolean.DefaultValue;

			((c__w_edit_transfer)this.Parent).dw_details.SetRedraw(false);
			// The row count is read once, so rows added during the loop are not visited. With zero
			// rows, neither loop runs and only the redraw toggle happens.
			il_rowcount = ((c__w_edit_transfer)this.Parent).dw_details.RowCount();
			// The branch follows the checkbox's Checked value as read here, not a value stored on
			// the window.
			if ((bool)(((c__w_edit_transfer)this.Parent).cbx_receiveall.Checked))
			{
				il_row = (PBLong)new PBInt(1);
				// Rows are 1-based, running 1..il_rowcount. For each row, filledqty is read from
				// the Primary buffer with the original flag false, which gives the current value.
				// That value is written to both transferitem_orderquantity and orderquantity, so a
				// row with filledqty 12 ends with 12 in both columns. AcceptText runs after each
				// row.
				while ((bool)(il_row <= il_rowcount))
				{
					((c__w_edit_transfer)this.Parent).dw_details.SetItem(il_row, "transferitem_orderquantity", ((c__w_edit_transfer)this.Parent).dw_details.GetItemDecimal(il_row, "filledqty", new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false)));
					((c__w_edit_transfer)this.Parent).dw_details.SetItem(il_row, "orderquantity", ((c__w_edit_transfer)this.Parent).dw_details.GetItemDecimal(il_row, "filledqty", new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false)));
					((c__w_edit_transfer)this.Parent).dw_details.AcceptText();
					// Advancing by one means each row is handled exactly once. For example, a
					// count of 3 visits rows 1, 2 and 3.
					il_row += (PBLong)new PBInt(1);
				}
			}
			else
			{
				il_row = (PBLong)new PBInt(1);
				// Uses the same 1..il_rowcount walk as the checked branch. Here each row's two
				// quantity columns are set to 0 instead of copied from filledqty.
				while ((bool)(il_row <= il_rowcount))
				{
					((c__w_edit_transfer)this.Parent).dw_details.Object[new PBString("transferitem_orderquantity"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { il_row })] = (PBAny)new PBInt(0);
					((c__w_edit_transfer)this.Parent).dw_details.SetItem(il_row, "orderquantity", (PBAny)new PBInt(0));
					((c__w_edit_transfer)this.Parent).dw_details.AcceptText();
					il_row += (PBLong)new PBInt(1);
				}
			}

			((c__w_edit_transfer)this.Parent).dw_details.SetRedraw(true);
			// Returns 0 from the clicked event whichever branch ran.
			return new PBLong(0);
		}
		#endregion

		/// <summary>
		/// Sets the same property values listed in the class attribute, plus font charset, pitch
		/// and family. It then wires the handler.
		/// </summary>
		private void _init()
		{
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(3003);
			this.Y = new PBInt(168);
			this.Width = new PBInt(544);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = PBFontPitchValue.Variable;
			this.FontFamily = PBFontFamilyValue.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Enabled = new PBBoolean(false);
			this.Text = new PBString("Receive All");
			// Without this subscription, clicks on the checkbox would never reach clicked.
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			// Runs after every property and the event hookup are in place.
			OnInitialUpdate();
		}
		public c__cbx_receiveall()
			: base()
		{
			_init();
		}
	}

	/// <summary>
	/// With Cancel set to true, pressing Esc in the window triggers this button's clicked event as
	/// well as a mouse click.
	/// </summary>
	[PBFieldInfoCollectionAttribute("X", 2382, typeof(PBInt), "Y", 2116, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Cancel", typeof(PBString), "Cancel", true, typeof(PBBoolean))]
	public class c__cb_cancel : PBCommandButton
	{
		/// <summary>
		/// Closing is delegated entirely to the window's ue_close. The handler then returns 0.
		/// </summary>
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute(PBEventTokens.Int32)]
		#region Instance Method for 'clicked'
		public override PBLong clicked()
		{
			PBInt rtn = PBInt.DefaultValue;

			((c__w_edit_transfer)this.Parent).ue_close();
			return new PBLong(0);
		}
		#endregion

		private void _init()
		{
			this.X = new PBInt(2382);
			this.Y = new PBInt(2116);
			this.Width = new PBInt(402);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(20);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = PBFontPitchValue.Variable;
			this.FontFamily = PBFontFamilyValue.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Cancel");
			// Marks this as the window's cancel button, the one the Esc key activates.
			this.Cancel = new PBBoolean(true);
			// Connects ClickedEvent to clicked so that a click, or Esc through the Cancel flag,
			// reaches ue_close.
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			OnInitialUpdate();
		}
		public c__cb_cancel()
			: base()
		{
			_init();
		}
	}

	/// <summary>
	/// Sits in the bottom button row at Y 2116, between Apply and Cancel.
	/// </summary>
	[PBFieldInfoCollectionAttribute("X", 1925, typeof(PBInt), "Y", 2116, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Print", typeof(PBString))]
	public class c__cb_print : PBCommandButton
	{
		/// <summary>
		/// Printing is delegated to the window's ue_print. The handler then returns 0.
		/// </summary>
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute(PBEventTokens.Int32)]
		#region Instance Method for 'clicked'
		public override PBLong clicked()
		{
			PBInt rtn = PBInt.DefaultValue;

			((c__w_edit_transfer)this.Parent).ue_print();
			return new PBLong(0);
		}
		#endregion

		private void _init()
		{
			this.X = new PBInt(1925);
			this.Y = new PBInt(2116);
			this.Width = new PBInt(402);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(20);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = PBFontPitchValue.Variable;
			this.FontFamily = PBFontFamilyValue.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Print");
			// The handler is attached before OnInitialUpdate, as in the other controls.
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			OnInitialUpdate();
		}
		public c__cb_print()
			: base()
		{
			_init();
		}
	}

	/// <summary>
	/// Sits in the bottom row between Save and Print.
	/// </summary>
	[PBFieldInfoCollectionAttribute("X", 1467, typeof(PBInt), "Y", 2116, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Apply", typeof(PBString))]
	public class c__cb_apply : PBCommandButton
	{
		/// <summary>
		/// Delegates to the window's ue_apply and returns 0. Any validation or saving happens
		/// inside that event.
		/// </summary>
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute(PBEventTokens.Int32)]
		#region Instance Method for 'clicked'
		public override PBLong clicked()
		{
			PBInt rtn = PBInt.DefaultValue;

			((c__w_edit_transfer)this.Parent).ue_apply();
			return new PBLong(0);
		}
		#endregion

		private void _init()
		{
			this.X = new PBInt(1467);
			this.Y = new PBInt(2116);
			this.Width = new PBInt(402);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(20);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = PBFontPitchValue.Variable;
			this.FontFamily = PBFontFamilyValue.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Apply");
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			OnInitialUpdate();
		}
		public c__cb_apply()
			: base()
		{
			_init();
		}
	}

	/// <summary>
	/// Has TabOrder 10, the lowest among the controls here. Apply, Print and Cancel have 20, and
	/// the line buttons have 30, so Save comes first in the tab sequence.
	/// </summary>
	[PBFieldInfoCollectionAttribute("X", 1010, typeof(PBInt), "Y", 2116, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Save", typeof(PBString))]
	public class c__cb_save : PBCommandButton
	{
		/// <summary>
		/// Delegates to the window's ue_save and returns 0.
		/// </summary>
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute(PBEventTokens.Int32)]
		#region Instance Method for 'clicked'
		public override PBLong clicked()
		{
			PBInt rtn = PBInt.DefaultValue;

			((c__w_edit_transfer)this.Parent).ue_save();
			return new PBLong(0);
		}
		#endregion

		private void _init()
		{
			this.X = new PBInt(1010);
			this.Y = new PBInt(2116);
			this.Width = new PBInt(402);
			this.Height = new PBInt(112);
			// This value is what places Save ahead of the buttons set to 20 and 30 in the tab
			// sequence.
			this.TabOrder = new PBInt(10);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = PBFontPitchValue.Variable;
			this.FontFamily = PBFontFamilyValue.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Save");
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			OnInitialUpdate();
		}
		public c__cb_save()
			: base()
		{
			_init();
		}
	}

	/// <summary>
	/// Belongs to a row of smaller line buttons at Y 1684, with TextSize -8 instead of -10.
	/// BringToTop keeps it drawn above any control it overlaps.
	/// </summary>
	[PBFieldInfoCollectionAttribute("X", 3035, typeof(PBInt), "Y", 1684, typeof(PBInt), "Width", 297, typeof(PBInt), "Height", 92, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "BringToTop", true, typeof(PBBoolean), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Insert Line", typeof(PBString))]
	public class c__cb_insert_line : PBCommandButton
	{
		/// <summary>
		/// Asks dw_details to run its own ue_insert_row event. The window itself does not decide
		/// where the new row goes.
		/// </summary>
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute(PBEventTokens.Int32)]
		#region Instance Method for 'clicked'
		public override PBLong clicked()
		{
			PBInt rtn = PBInt.DefaultValue;

			((c__w_edit_transfer)this.Parent).dw_details.ue_insert_row();
			return new PBLong(0);
		}
		#endregion

		private void _init()
		{
			this.X = new PBInt(3035);
			this.Y = new PBInt(1684);
			this.Width = new PBInt(297);
			this.Height = new PBInt(92);
			this.TabOrder = new PBInt(30);
			// Keeps this button in front of any control that overlaps its position.
			this.BringToTop = new PBBoolean(true);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = PBFontPitchValue.Variable;
			this.FontFamily = PBFontFamilyValue.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Insert Line");
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			OnInitialUpdate();
		}
		public c__cb_insert_line()
			: base()
		{
			_init();
		}
	}

	/// <summary>
	/// Sits rightmost in the line-button row, at X 3351 next to Insert Line at X 3035.
	/// </summary>
	[PBFieldInfoCollectionAttribute("X", 3351, typeof(PBInt), "Y", 1684, typeof(PBInt), "Width", 297, typeof(PBInt), "Height", 92, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "BringToTop", true, typeof(PBBoolean), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Delete Line", typeof(PBString))]
	public class c__cb_delete_line : PBCommandButton
	{
		/// <summary>
		/// Delegates removal to dw_details' ue_delete_row, so which row is deleted is decided
		/// there.
		/// </summary>
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute(PBEventTokens.Int32)]
		#region Instance Method for 'clicked'
		public override PBLong clicked()
		{
			PBInt rtn = PBInt.DefaultValue;

			((c__w_edit_transfer)this.Parent).dw_details.ue_delete_row();
			return new PBLong(0);
		}
		#endregion

		private void _init()
		{
			this.X = new PBInt(3351);
			this.Y = new PBInt(1684);
			this.Width = new PBInt(297);
			this.Height = new PBInt(92);
			this.TabOrder = new PBInt(30);
			// Keeps this button in front of overlapping controls, like Insert Line.
			this.BringToTop = new PBBoolean(true);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = PBFontPitchValue.Variable;
			this.FontFamily = PBFontFamilyValue.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Delete Line");
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			OnInitialUpdate();
		}
		public c__cb_delete_line()
			: base()
		{
			_init();
		}
	}

	[PBFieldInfoCollectionAttribute("X", 2720, typeof(PBInt), "Y", 1684, typeof(PBInt), "Width", 297, typeof(PBInt), "Height", 92, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "BringToTop", true, typeof(PBBoolean), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Add Line", typeof(PBString))]
	public partial class c__cb_add_line : PBCommandButton
	{
		/// <summary>
		/// Forwards to dw_details' ue_add_row, alongside the Insert Line and Delete Line buttons,
		/// and returns 0.
		/// </summary>
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute(PBEventTokens.Int32)]
		#region Instance Method for 'clicked'
		public override PBLong clicked()
		{
			PBInt rtn = PBInt.DefaultValue;

			((c__w_edit_transfer)this.Parent).dw_details.ue_add_row();
			return new PBLong(0);
		}
		#endregion
	}

}
