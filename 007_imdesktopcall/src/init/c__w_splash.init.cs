// _init of w_splash: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_splash
{
	private void _init()
	{
		this.Width = new PBInt(1435);
		this.Height = new PBInt(184);
		this.Title = new PBString("TorteNia");
		this.Border = new PBBoolean(false);
		this.BackColor = new PBLong(67108864);
		this.Icon = new PBString("main.ico");
		this.Center = new PBBoolean(true);
		this.OnInitialUpdate();
	}
}
