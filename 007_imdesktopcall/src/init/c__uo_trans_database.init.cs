// _init of uo_trans_database: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__uo_trans_database
{
	private void _init()
	{
	}
}
