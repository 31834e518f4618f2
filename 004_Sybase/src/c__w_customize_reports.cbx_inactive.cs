/*
 * Implements the "Include inactive" checkbox, whose state the window's uf_set_filter_and_sort
 * reads to decide whether inactive templates appear in the list.
 */
using System.Runtime.CompilerServices;
using System.Drawing;
using Sybase.PowerBuilder;
public partial class c__w_customize_reports : global::Sybase.PowerBuilder.Win.PBWindow
{
	public class c__cbx_inactive : global::Sybase.PowerBuilder.Win.PBCheckBox
	{
		public c__cbx_inactive()
		{
			this._init();
		}

		/// <summary>
		/// Re-applies the filter and sort right away, so toggling the box immediately shows or
		/// hides inactive rows.
		/// </summary>
		public override PBLong clicked()
		{
			try
			{
				((c__w_customize_reports)this.Parent).uf_set_filter_and_sort();
				return new PBLong(0);
			}
			finally
			{
			}
		}

		private void _init()
		{
			this.X = new PBInt(128);
			this.Y = new PBInt(1552);
			this.Width = new PBInt(553);
			this.Height = new PBInt(80);
			this.TabOrder = new PBInt(30);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = (PBFontCharSetValue)PBFontCharSet.RussianCharSet;
			this.FontPitch = (PBFontPitchValue)PBFontPitch.Variable;
			this.FontFamily = (PBFontFamilyValue)PBFontFamily.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			// Stays disabled until a report type is chosen in ddlb_reports.
			this.Enabled = new PBBoolean(false);
			this.Text = new PBString("Include inactive");
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			this.OnInitialUpdate();
		}
	}
}
