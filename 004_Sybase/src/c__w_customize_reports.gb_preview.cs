/*
 * Declares the Preview group box framing dw_preview; resize stretches it to the window's right and
 * bottom edges.
 */
using System.Runtime.CompilerServices;
using System.Drawing;
using Sybase.PowerBuilder;
public partial class c__w_customize_reports : global::Sybase.PowerBuilder.Win.PBWindow
{
	public class c__gb_preview : global::Sybase.PowerBuilder.Win.PBGroupBox
	{
		public c__gb_preview()
		{
			this._init();
		}

		private void _init()
		{
			// Starting geometry; resize recomputes Width and Height.
			this.X = new PBInt(1865);
			this.Y = new PBInt(24);
			this.Width = new PBInt(2295);
			this.Height = new PBInt(1808);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = (PBFontCharSetValue)PBFontCharSet.RussianCharSet;
			this.FontPitch = (PBFontPitchValue)PBFontPitch.Variable;
			this.FontFamily = (PBFontFamilyValue)PBFontFamily.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("Preview");
			this.OnInitialUpdate();
		}
	}
}
