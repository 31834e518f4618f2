/*
 * Declares a hidden picture control that ue_refresh and uf_preview pass to the preview routines.
 */
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
public partial class c__w_customize_reports : global::Sybase.PowerBuilder.Win.PBWindow
{
	public class c__p_1 : global::Sybase.PowerBuilder.Win.PBPicture
	{
		public c__p_1()
		{
			this._init();
		}

		private void _init()
		{
			// Never shown to the user; it is only handed to gf_preview and gf_preview_full.
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(41);
			this.Y = new PBInt(36);
			this.OriginalSize = new PBBoolean(true);
			this.FocusRectangle = new PBBoolean(false);
			this.OnInitialUpdate();
		}
	}
}
