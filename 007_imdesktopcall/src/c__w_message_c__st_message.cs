/*
 * Defines the label across the top of c__w_message, spanning nearly the whole window width (1093
 * of 1175). open replaces its placeholder caption Text with the caller's list_id, so the real
 * message appears only after open has run.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

public partial class c__w_message
{
	[PBFieldInfoCollection(new object[] {
		"X",
		32,
		typeof(PBInt),
		"Y",
		32,
		typeof(PBInt),
		"Width",
		1093,
		typeof(PBInt),
		"Height",
		132,
		typeof(PBInt),
		"TextSize",
		-10,
		typeof(PBInt),
		"Weight",
		400,
		typeof(PBInt),
		"FaceName",
		"Tahoma",
		typeof(PBString),
		"TextColor",
		33554432,
		typeof(PBLong),
		"BackColor",
		67108864,
		typeof(PBLong),
		"Text",
		"Text",
		typeof(PBString),
		"FocusRectangle",
		false,
		typeof(PBBoolean)
	})]
	public class c__st_message : PBStaticText
	{
		private void _init()
		{
			this.X = new PBInt(32);
			this.Y = new PBInt(32);
			this.Width = new PBInt(1093);
			this.Height = new PBInt(132);
			base.TextSize = new PBInt(-10);
			base.Weight = new PBInt(400);
			base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			base.FaceName = new PBString("Tahoma");
			base.TextColor = new PBLong(33554432);
			base.BackColor = new PBLong(67108864);
			base.Text = new PBString("Text");
			// With right alignment, short messages end flush with the label's right edge instead
			// of starting at its left.
			this.Alignment = new PBAlignmentValue(PBAlignment.Right);
			this.FocusRectangle = new PBBoolean(false);
			base.OnInitialUpdate();
		}

		public c__st_message()
		{
			this._init();
		}
	}
}
