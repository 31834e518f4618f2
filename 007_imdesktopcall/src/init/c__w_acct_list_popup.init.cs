// _init of w_acct_list_popup: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_acct_list_popup
{
	private void _init()
	{
		this.Visible = new PBBoolean(false);
		this.Width = new PBInt(2510);
		this.Height = new PBInt(1244);
		this.Border = new PBBoolean(false);
		this.BackColor = new PBLong(67108864);
		this.Icon = new PBString("AppIcon!");
		this.OnInitialUpdate();
	}
}
