public partial class c__w_edit_receive_transfer_ml
{
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute("Visible", false, typeof(Sybase.PowerBuilder.PBBoolean), "X", 3451, typeof(Sybase.PowerBuilder.PBInt), "Y", 160, typeof(Sybase.PowerBuilder.PBInt), "Width", 361, typeof(Sybase.PowerBuilder.PBInt), "Height", 80, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 0x02000000, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 0x04000000, typeof(Sybase.PowerBuilder.PBLong), "Enabled", false, typeof(Sybase.PowerBuilder.PBBoolean), "Text", "Receive all", typeof(Sybase.PowerBuilder.PBString))]
	public class c__cbx_receiveall : Sybase.PowerBuilder.Win.PBCheckBox
	{

		/// <summary>
		/// Sets the same geometry, font and state as the attribute above. The box starts hidden and
		/// disabled; the window's ue_postopen shows and enables it only for receive transfers that
		/// are not read-only.
		/// </summary>
		private void _init()
		{
			this.Visible = false;
			this.X = 3451;
			this.Y = 160;
			this.Width = 361;
			this.Height = 80;
			this.TextSize = -10;
			this.Weight = 400;
			this.FontCharSet = Sybase.PowerBuilder.PBFontCharSetValue.ANSI;
			this.FontPitch = Sybase.PowerBuilder.PBFontPitchValue.Variable;
			this.FontFamily = Sybase.PowerBuilder.PBFontFamilyValue.Swiss;
			this.FaceName = "Tahoma";
			this.TextColor = 0x02000000;
			this.BackColor = 0x04000000;
			this.Enabled = false;
			this.Text = "Receive all";

			// Register Attribute Event Handlers
			this.ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
			this.OnInitialUpdate();
		}

		#region Events

// clicked
		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.clicked)]
		public override Sybase.PowerBuilder.PBLong clicked()
		{
			// PowerBuilder code start
			Sybase.PowerBuilder.PBLong i = Sybase.PowerBuilder.PBLong.DefaultValue;

			Sybase.PowerBuilder.PBLong ll_RowCount = Sybase.PowerBuilder.PBLong.DefaultValue;

			// The cast requires the checkbox to sit directly on c__w_edit_receive_transfer_ml; the
			// details grid is reached through that window's uo_transfer.
			c__w_edit_receive_transfer_ml lw_parent = (c__w_edit_receive_transfer_ml)this.Parent;

			((Sybase.PowerBuilder.Win.PBDragObject)lw_parent.uo_transfer.dw_details).SetRedraw(new Sybase.PowerBuilder.PBBoolean(false));

			// The row count is read once, before either loop. With zero rows neither loop runs,
			// and only the redraw toggle takes effect.
			ll_RowCount = lw_parent.uo_transfer.dw_details.RowCount();

			// Checked copies each row's filledquantity into orderquantity, so a row filled with 5
			// is set to receive 5. Unchecked resets every orderquantity to 0. Redraw stays off
			// around the loop so the grid repaints once rather than once per row.
			if ((bool)lw_parent.cbx_receiveall.Checked)
			{
				for (i = new Sybase.PowerBuilder.PBLong(1); (bool)(i <= ll_RowCount); i += new Sybase.PowerBuilder.PBLong(1))
				{
					lw_parent.uo_transfer.dw_details.SetItem(i, new Sybase.PowerBuilder.PBString("orderquantity"), (Sybase.PowerBuilder.PBAny)lw_parent.uo_transfer.dw_details.GetItemDecimal(i, new Sybase.PowerBuilder.PBString("filledquantity")));

					// AcceptText runs after each SetItem, inside the loop, rather than once after
					// all rows.
					lw_parent.uo_transfer.dw_details.AcceptText();
				}
			}
			else
			{
				for (i = new Sybase.PowerBuilder.PBLong(1); (bool)(i <= ll_RowCount); i += new Sybase.PowerBuilder.PBLong(1))
				{
					lw_parent.uo_transfer.dw_details.SetItem(i, new Sybase.PowerBuilder.PBString("orderquantity"), (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(0));

					lw_parent.uo_transfer.dw_details.AcceptText();
				}
			}

			((Sybase.PowerBuilder.Win.PBDragObject)lw_parent.uo_transfer.dw_details).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
			// The click always returns 0, whichever branch ran.
			return new Sybase.PowerBuilder.PBLong(0);
		}

		#endregion

		public c__cbx_receiveall()
		{
			_init();
		}
	}
}
