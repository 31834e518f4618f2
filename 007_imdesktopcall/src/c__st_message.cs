/*
 * Defines a bold, right-aligned static text control nested in the status user object. Its
 * constructor sets the control's position, size, Tahoma font with the Russian character set,
 * colors and focus rectangle, then runs the base window object's initial update.
 */
using Sybase.PowerBuilder;
using System.Drawing;
using System.Windows.Forms;

public partial class c__uo_status
{
	[PBFieldInfoCollection(
		new object[] {"X", 41, typeof(PBInt),
		"Y", 28, typeof(PBInt),
		"Width", 631, typeof(PBInt),
		"Height", 72, typeof(PBInt),
		"TextSize", -10, typeof(PBInt),
		"Weight", 700, typeof(PBInt),
		"FaceName", "Tahoma", typeof(PBString),
		"TextColor", 33554432, typeof(PBLong),
		"BackColor", 67108864, typeof(PBLong),
		"FocusRectangle", false, typeof(PBBoolean)})]
	public class c__st_message : Sybase.PowerBuilder.Win.PBStaticText
	{
		#region --  PowerBuilder code defining persisted fields

		// Sets each value listed in the class attribute, with matching numbers, plus the character
		// set, pitch, family and alignment, which the attribute leaves out.
		private void _init()
		{

			X = new PBInt(41);
			Y = new PBInt(28);
			Width = new PBInt(631);
			Height = new PBInt(72);
			TextSize = new PBInt(-10);
			Weight = new PBInt(700);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(0x02000000);
			BackColor = new PBLong(0x04000000);
			Alignment = new PBAlignmentValue(PBAlignment.Right);
			FocusRectangle = new PBBoolean(false);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

	#endregion

		public c__st_message()
		{
			// Each new instance gets its properties here.
			_init();
		}
	}
}
