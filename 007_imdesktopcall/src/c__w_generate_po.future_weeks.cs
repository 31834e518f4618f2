/*
 * Keeps the future-weeks edit mask on the purchase-order window within 1 to 12. It remembers the
 * text when the control gains focus and puts that text back when an edit falls outside the range.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;


public partial class c__w_generate_po : c__uo_window
{
	[PBFieldInfoCollection(new Object[]{"X", 2702, typeof(PBInt), "Y", 356, typeof(PBInt), "Width", 169, typeof(PBInt), "Height", 84, typeof(PBInt), "TabOrder", 80, typeof(PBInt), "BringToTop", true, typeof(PBBoolean), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Text", "4", typeof(PBString), "Mask", "#####", typeof(PBString)})]
	public partial class c__em_future_weeks : PBEditMask
	{
		[PBEventToken(PBEventTokens.pbm_ensetfocus), PBEvent("getfocus")]
		public override PBLong getfocus()
		{
			// Selecting from position 1 for the text length plus two covers the whole entry, so
			// typing replaces it. The text saved to is_edittext_start is what modified falls back
			// to.
			this.SelectText(new PBInt(1), (PBULong)(PBSystemFunctions.Len(this.Text) + new PBInt(2)));
			((c__w_generate_po)this.Parent).is_edittext_start = this.Text;
			return new PBLong(0);

		}

		[PBEvent("modified"), PBEventToken(PBEventTokens.pbm_enmodified)]
		public override PBLong modified()
		{
			// While the control is disabled, modified leaves the text alone.
			if (!(bool)(this.Enabled))
			{
				return new PBLong(0);
			}
			// Values below 1 or above 12 revert. For example, typing 15 after focusing on "4" puts
			// "4" back.
			if ((bool)(new PBLong(PBSystemFunctions.Integer(this.Text)) < new PBInt(1)))
			{
				this.Text = ((c__w_generate_po)this.Parent).is_edittext_start;
			}
			if ((bool)(new PBLong(PBSystemFunctions.Integer(this.Text)) > new PBInt(12)))
			{
				this.Text = ((c__w_generate_po)this.Parent).is_edittext_start;
			}
			return new PBLong(0);

		}

		public c__em_future_weeks()
		{
			this._init();
		}
	}
}
