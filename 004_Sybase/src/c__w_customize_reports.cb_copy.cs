/*
 * Implements the Copy button, which duplicates the template in the selected list row through the
 * window's uf_copy. It starts disabled, and uf_refresh_button_status enables it once the list
 * holds at least one row.
 */
using System.Runtime.CompilerServices;
using System.Drawing;
using Sybase.PowerBuilder;
public partial class c__w_customize_reports : global::Sybase.PowerBuilder.Win.PBWindow
{
	public class c__cb_copy : global::Sybase.PowerBuilder.Win.PBCommandButton
	{
		public c__cb_copy()
		{
			this._init();
		}

		public override PBLong clicked()
		{
			PBLong ll_row = default(PBLong);
			try
			{
				ll_row = ((c__w_customize_reports)this.Parent).dw_report_list.GetSelectedRow(new PBInt(0));
				// GetSelectedRow(0) gives the first selected row, or 0 when none is selected. The
				// range check means a click with nothing selected does nothing.
				if ((PBBoolean)(ll_row > new PBInt(0) & ll_row <= ((c__w_customize_reports)this.Parent).dw_report_list.RowCount()))
				{
					((c__w_customize_reports)this.Parent).uf_copy(((c__w_customize_reports)this.Parent).dw_report_list.GetItemString(ll_row, new PBString("ListID")));
				}

				return new PBLong(0);
			}
			finally
			{
			}
		}

		private void _init()
		{
			this.X = new PBInt(681);
			this.Y = new PBInt(1668);
			this.Width = new PBInt(480);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(50);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = (PBFontCharSetValue)PBFontCharSet.RussianCharSet;
			this.FontPitch = (PBFontPitchValue)PBFontPitch.Variable;
			this.FontFamily = (PBFontFamilyValue)PBFontFamily.Swiss;
			this.FaceName = new PBString("Tahoma");
			// Stays disabled until the window's button refresh finds rows.
			this.Enabled = new PBBoolean(false);
			this.Text = new PBString("Copy");
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			this.OnInitialUpdate();
		}
	}
}
