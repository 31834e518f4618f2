// _init of w_inventory_counting: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_inventory_counting
{
	private void _init()
	{
		this.Width = new PBInt(3328);
		this.Height = new PBInt(2348);
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString("Inventory Counting Details");
		this.ControlMenu = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.Icon = new PBString("AppIcon!");
		this.Center = new PBBoolean(true);
		this.OnInitialUpdate();
	}
}
