// _init of w_counting_sessions: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_counting_sessions
{
	private void _init()
	{
		this.Width = new PBInt(2825);
		this.Height = new PBInt(1440);
		this.Title = new PBString("Counting Sessions");
		this.OnInitialUpdate();
	}

	partial class c__uo_single_location
	{
		private void _init()
		{
			this.X = new PBInt(32);
			this.Y = new PBInt(28);
			this.TabOrder = new PBInt(60);
			this.OnInitialUpdate();
		}
	}
}
