// _init of w_edit_user_manager: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_edit_user_manager
{
	private void _init()
	{
		this.Width = new PBInt(1189);
		this.Height = new PBInt(2504);
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString("Handheld User:");
		this.ControlMenu = new PBBoolean(true);
		this.BackColor = new PBLong(0x04000000);
		this.Icon = new PBString("main.ico");
		this.Center = new PBBoolean(true);
		this.OnInitialUpdate();
	}
}
