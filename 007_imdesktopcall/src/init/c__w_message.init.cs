// _init of w_message: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_message
{
	private void _init()
	{
		this.Width = new PBInt(1175);
		this.Height = new PBInt(440);
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString("Duplicate Transfer Number");
		this.ControlMenu = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.Icon = new PBString("AppIcon!");
		this.Center = new PBBoolean(true);
		this.OnInitialUpdate();
	}
}
