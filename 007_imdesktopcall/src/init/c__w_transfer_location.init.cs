// _init of w_transfer_location: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_transfer_location
{
	private void _init()
	{
		this.Y = new PBInt(36);
		this.Width = new PBInt(1641);
		this.Height = new PBInt(1108);
		this.TitleBar = new PBBoolean(true);
		this.ControlMenu = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.Icon = new PBString("AppIcon!");
		this.Center = new PBBoolean(true);
		this.OnInitialUpdate();
	}
}
