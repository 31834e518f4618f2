// _init of w_assign_po: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_assign_po
{
	private void _init()
	{
		this.Title = new PBString("Assign P.O.");
		this.OnInitialUpdate();
	}
}
