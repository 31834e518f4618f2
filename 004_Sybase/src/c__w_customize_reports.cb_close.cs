/*
 * Implements the Close button, which hands closing to the window's ue_back; the window's
 * closequery then asks about unsaved changes before anything is closed.
 */
using System.Runtime.CompilerServices;
using System.Drawing;
using Sybase.PowerBuilder;
public partial class c__w_customize_reports : global::Sybase.PowerBuilder.Win.PBWindow
{
	public class c__cb_close : global::Sybase.PowerBuilder.Win.PBCommandButton
	{
		public c__cb_close()
		{
			this._init();
		}

		public override PBLong clicked()
		{
			try
			{
				((c__w_customize_reports)this.Parent).ue_back();
				return new PBLong(0);
			}
			finally
			{
			}
		}

		private void _init()
		{
			this.X = new PBInt(3758);
			this.Y = new PBInt(1896);
			this.Width = new PBInt(402);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(80);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = (PBFontCharSetValue)PBFontCharSet.RussianCharSet;
			this.FontPitch = (PBFontPitchValue)PBFontPitch.Variable;
			this.FontFamily = (PBFontFamilyValue)PBFontFamily.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Close");
			// Routes the control's Clicked event to the clicked override above.
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			this.OnInitialUpdate();
		}
	}
}
