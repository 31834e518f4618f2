// _init of w_assign_po_select_location: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_assign_po_select_location
{
	private void _init()
	{
		this.Width = new PBInt(1426);
		this.Height = new PBInt(680);
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString("Assign P.O - Select Site");
		this.ControlMenu = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.Icon = new PBString("AppIcon!");
		this.Center = new PBBoolean(true);
		this.OnInitialUpdate();
	}
}
