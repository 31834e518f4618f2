// _init of uo_window: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__uo_window
{
	private void _init()
	{
		this.Width = new PBInt(3141);
		this.Height = new PBInt(1852);
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString("Untitled");
		this.ControlMenu = new PBBoolean(true);
		this.MinBox = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.Icon = new PBString("AppIcon!");
		this.Center = new PBBoolean(true);
		this.OnInitialUpdate();
	}
}
