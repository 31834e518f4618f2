// _init of w_open_transactions: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_open_transactions
{
	private void _init()
	{
		this.Width = new Sybase.PowerBuilder.PBInt(3566);
		this.Title = new Sybase.PowerBuilder.PBString("Open Transactions to Pick/Pack");
		this.OnInitialUpdate();
	}

	partial class c__uo_progressctl
	{
		private void _init()
		{
			this.Visible = new Sybase.PowerBuilder.PBBoolean(false);
			this.X = new Sybase.PowerBuilder.PBInt(1024);
			this.Y = new Sybase.PowerBuilder.PBInt(820);
			this.TabOrder = new Sybase.PowerBuilder.PBInt(20);
			this.OnInitialUpdate();
		}
	}
}
