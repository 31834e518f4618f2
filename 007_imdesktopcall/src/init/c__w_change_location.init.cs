// _init of w_change_location: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_change_location
{
	private void _init()
	{
		this.Width = new Sybase.PowerBuilder.PBInt(1865);
		this.Height = new Sybase.PowerBuilder.PBInt(596);
		this.TitleBar = new Sybase.PowerBuilder.PBBoolean(true);
		this.Title = new Sybase.PowerBuilder.PBString("Change site");
		this.ControlMenu = new Sybase.PowerBuilder.PBBoolean(true);
		this.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
		this.Icon = new Sybase.PowerBuilder.PBString("AppIcon!");
		this.Center = new Sybase.PowerBuilder.PBBoolean(true);
		this.OnInitialUpdate();
	}
}
