// _init of w_locations_manager: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_locations_manager
{
	private void _init()
	{
		this.Width = new PBInt(2094);
		this.Height = new PBInt(1000);
		this.Title = new PBString("Inventory Site Manager");
		this.OnInitialUpdate();
	}
}
