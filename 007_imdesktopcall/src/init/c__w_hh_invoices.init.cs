// _init of w_hh_invoices: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_hh_invoices
{
	private void _init()
	{
		this.Width = new PBInt(3456);
		this.Height = new PBInt(1964);
		this.Title = new PBString("Handheld Invoices");
		this.Icon = new PBString("main.ico");
		this.OnInitialUpdate();
	}
}
