/*
 * Defines the Cancel button of c__w_message, placed to the right of Keep Number and second in tab
 * order (20 after 10). Clicking it closes the parent window with return value 2, so the opener can
 * tell it apart from Keep Number, which returns 1. open may replace its caption with the caller's
 * mode text.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

public partial class c__w_message
{
	[PBFieldInfoCollection(new object[] {
		"X",
		677,
		typeof(PBInt),
		"Y",
		212,
		typeof(PBInt),
		"Width",
		402,
		typeof(PBInt),
		"Height",
		112,
		typeof(PBInt),
		"TabOrder",
		20,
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
		"Cancel",
		typeof(PBString)
	})]
	public class c__cb_cancel : PBCommandButton
	{
		private void _init()
		{
			this.X = new PBInt(677);
			this.Y = new PBInt(212);
			this.Width = new PBInt(402);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(20);
			base.TextSize = new PBInt(-10);
			base.Weight = new PBInt(400);
			base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			base.FaceName = new PBString("Tahoma");
			base.Text = new PBString("Cancel");
			// The handler is attached in _init before OnInitialUpdate, so button presses reach
			// clicked.
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			base.OnInitialUpdate();
		}

		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked()
		{
			// The cast assumes the button is hosted by c__w_message.
			PBSystemFunctions.CloseWithReturn((c__w_message)this.Parent, new PBDouble(2));
			return new PBLong(0);
		}

		public c__cb_cancel()
		{
			this._init();
		}
	}
}
