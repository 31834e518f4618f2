// _init of w_item_counting_info: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_item_counting_info
{
	private void _init()
	{
		this.Width = new PBInt(1815);
		this.Height = new PBInt(1576);
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString("Item Counting Information");
		this.ControlMenu = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.Icon = new PBString("AppIcon!");
		this.Center = new PBBoolean(true);
		this.OnInitialUpdate();
	}
}
