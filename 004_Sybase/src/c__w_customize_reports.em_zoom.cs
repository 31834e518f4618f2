/*
 * Implements the custom zoom edit mask, whose "###" mask limits input to three digits. Edits are
 * clamped to 20 through 200 before the window applies them.
 */
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
public partial class c__w_customize_reports : global::Sybase.PowerBuilder.Win.PBWindow
{
	[PBFieldInfoCollection(new object[] { "X", 2670, typeof(PBInt), "Y", 100, typeof(PBInt), "Width", 210, typeof(PBInt), "Height", 88, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Mask", "###", typeof(PBString) })]
	public partial class c__em_zoom : global::Sybase.PowerBuilder.Win.PBEditMask
	{
		public c__em_zoom()
		{
			this._init();
		}

		// Clamps the typed value, turning 5 into 20 and 350 into 200, then posts uf_set_zoom so it
		// runs after this event completes.
		public override PBLong modified()
		{
			PBInt li_zoom = default(PBInt);
			try
			{
				li_zoom = PBSystemFunctions.Integer((PBAny)((c__w_customize_reports)this.Parent).em_zoom.Text);
				if ((PBBoolean)(li_zoom < new PBInt(20)))
				{
					((c__w_customize_reports)this.Parent).em_zoom.Text = new PBString("20");
				}
				else if ((PBBoolean)(li_zoom > new PBInt(200)))
				{
					((c__w_customize_reports)this.Parent).em_zoom.Text = new PBString("200");
				}

				((PBSessionBase)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod((c__w_customize_reports)this.Parent, "uf_set_zoom", new PBArgument[0]);
				return new PBLong(0);
			}
			finally
			{
			}
		}

	}
}
