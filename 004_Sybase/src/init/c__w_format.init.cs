// _init of w_format: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_format
{
	private void _init()
	{
		this.Width = new PBInt(1463);
		this.Height = new PBInt(640);
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString("Format");
		this.ControlMenu = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.Icon = new PBString("AppIcon!");
		this.Center = new PBBoolean(true);
		this.OnInitialUpdate();
	}
}
