// _init of w_item_details: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_item_details
{
	private void _init()
	{
		this.Width = new PBInt(2583);
		this.Height = new PBInt(1256);
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString(@"View Details");
		this.ControlMenu = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.Icon = new PBString(@"AppIcon!");
		this.Center = new PBBoolean(true);
		this.OnInitialUpdate();
	}
}
