/*
 * Declares the separator line above the Save and Close buttons; resize moves it relative to the
 * window.
 */
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
public partial class c__w_customize_reports : global::Sybase.PowerBuilder.Win.PBWindow
{
	public class c__ln_underline : global::Sybase.PowerBuilder.Win.PBLine
	{
		public c__ln_underline()
		{
			this._init();
		}

		private void _init()
		{
			// Starting coordinates; resize replaces the Y values and EndX.
			this.LineColor = new PBLong(268435456);
			this.LineThickness = new PBInt(5);
			this.BeginX = new PBInt(41);
			this.BeginY = new PBInt(1856);
			this.EndX = new PBInt(4155);
			this.EndY = new PBInt(1856);
			this.OnInitialUpdate();
		}
	}
}
