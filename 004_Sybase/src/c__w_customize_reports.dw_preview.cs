/*
 * Declares the preview DataWindow. Its DataObject is assigned at run time by ue_refresh, and
 * resize stretches it to fit the window.
 */
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
public partial class c__w_customize_reports : global::Sybase.PowerBuilder.Win.PBWindow
{
	public class c__dw_preview : global::Sybase.PowerBuilder.Win.PBDataWindow
	{
		public c__dw_preview()
		{
			this._init();
		}

		private void _init()
		{
			this.X = new PBInt(1920);
			this.Y = new PBInt(212);
			this.Width = new PBInt(1170);
			this.Height = new PBInt(1264);
			this.TabOrder = new PBInt(30);
			// Scrollbars allow panning the print preview when it is larger than the control.
			this.BringToTop = new PBBoolean(true);
			this.Title = new PBString("none");
			this.HScrollBar = new PBBoolean(true);
			this.VScrollBar = new PBBoolean(true);
			this.LiveScroll = new PBBoolean(true);
			this.BorderStyle = (PBBorderStyleValue)PBBorderStyle.InsetLowered;
			this.OnInitialUpdate();
		}
	}
}
