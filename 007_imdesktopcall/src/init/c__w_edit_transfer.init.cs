// _init of w_edit_transfer: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_edit_transfer
{
	private void _init()
	{
		this.Width = new PBInt(3675);
		this.Height = new PBInt(2368);
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString("Untitled");
		this.ControlMenu = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.Icon = new PBString("AppIcon!");
		this.Center = new PBBoolean(true);
		this.OnInitialUpdate();
	}
}
