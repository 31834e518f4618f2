// _init of w_user_manager: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_user_manager
{
	private void _init()
	{
		this.Width = new PBInt(1189);
		this.Height = new PBInt(1176);
		this.Title = new PBString("Handheld User Manager");
		this.Icon = new PBString("main.ico");
		this.OnInitialUpdate();
	}
}
