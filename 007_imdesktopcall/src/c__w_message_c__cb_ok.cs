/*
 * Defines the Keep Number button of c__w_message, first in tab order and marked Default so it
 * responds to Enter. Clicking it closes the parent window with return value 1, while Cancel
 * returns 2. open may replace the caption with the caller's unit text.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

public partial class c__w_message
{
	[PBFieldInfoCollection(new object[] {
		"X",
		78,
		typeof(PBInt),
		"Y",
		212,
		typeof(PBInt),
		"Width",
		407,
		typeof(PBInt),
		"Height",
		112,
		typeof(PBInt),
		"TabOrder",
		10,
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
		"Text",
		"Keep Number",
		typeof(PBString),
		"Default",
		true,
		typeof(PBBoolean)
	})]
	public class c__cb_ok : PBCommandButton
	{
		// _init repeats the layout declared in the attribute above, wires the click handler and
		// only then calls OnInitialUpdate.
		private void _init()
		{
			this.X = new PBInt(78);
			this.Y = new PBInt(212);
			this.Width = new PBInt(407);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(10);
			base.TextSize = new PBInt(-10);
			base.Weight = new PBInt(400);
			base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			base.FaceName = new PBString("Tahoma");
			base.Text = new PBString("Keep Number");
			base.Default = new PBBoolean(true);
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			base.OnInitialUpdate();
		}

		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked()
		{
			// The cast requires the button to be hosted by c__w_message.
			PBSystemFunctions.CloseWithReturn((c__w_message)this.Parent, new PBDouble(1));
			return new PBLong(0);
		}

		public c__cb_ok()
		{
			this._init();
		}
	}
}
