// _init of w_adjust_quantity: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_adjust_quantity
{
	private void _init()
	{
		// A fixed-size, centered dialog with a title bar and control menu; only properties are set
		// here, and OnInitialUpdate is called after all of them.
		this.Width = new Sybase.PowerBuilder.PBInt(2190);
		this.Height = new Sybase.PowerBuilder.PBInt(1728);
		this.TitleBar = new Sybase.PowerBuilder.PBBoolean(true);
		this.Title = new Sybase.PowerBuilder.PBString("Adjust Quantity");
		this.ControlMenu = new Sybase.PowerBuilder.PBBoolean(true);
		this.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
		this.Icon = new Sybase.PowerBuilder.PBString("AppIcon!");
		this.Center = new Sybase.PowerBuilder.PBBoolean(true);
		this.OnInitialUpdate();
	}

	partial class c__uo_progressctl
	{
		private void _init()
		{
			// The progress control starts hidden at 389, 604 and takes tab stop 20 within the
			// dialog.
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(389);
			this.Y = new PBInt(604);
			this.TabOrder = new PBInt(20);
			this.OnInitialUpdate();
		}
	}
}
