// _init of w_desired_qoh_level: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_desired_qoh_level
{
	private void _init()
	{
		this.Width = new PBInt(4411);
		this.Height = new PBInt(1848);
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString("Untitled");
		this.ControlMenu = new PBBoolean(true);
		this.MinBox = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.Icon = new PBString("AppIcon!");
		this.Center = new PBBoolean(true);
		this.OnInitialUpdate();
	}

	partial class c__uo_refresh
	{
		private void _init()
		{
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(992);
			this.Y = new PBInt(696);
			this.TabOrder = new PBInt(30);
			this.is_text = new PBString("Refreshing...");
			this.OnInitialUpdate();
		}
	}
}
