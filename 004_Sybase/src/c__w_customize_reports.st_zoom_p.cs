/*
 * Declares the "%" label shown after em_zoom, whose value is a bare number without the percent
 * sign.
 */
using System.Runtime.CompilerServices;
using System.Drawing;
using Sybase.PowerBuilder;
public partial class c__w_customize_reports : global::Sybase.PowerBuilder.Win.PBWindow
{
	public class c__st_zoom_p : global::Sybase.PowerBuilder.Win.PBStaticText
	{
		public c__st_zoom_p()
		{
			this._init();
		}

		private void _init()
		{
			// Fixed position just right of em_zoom; resize does not move it.
			this.X = new PBInt(2889);
			this.Y = new PBInt(112);
			this.Width = new PBInt(110);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = (PBFontCharSetValue)PBFontCharSet.RussianCharSet;
			this.FontPitch = (PBFontPitchValue)PBFontPitch.Variable;
			this.FontFamily = (PBFontFamilyValue)PBFontFamily.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("%");
			this.FocusRectangle = new PBBoolean(false);
			this.OnInitialUpdate();
		}
	}
}
