// _init of w_reservation: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_reservation
{
	private void _init()
	{
		this.Width = new PBInt(1655);
		this.Height = new PBInt(1088);
		this.Title = new PBString("Export/Import");
		this.OnInitialUpdate();
	}

	partial class c__uo_progressctrl
	{
		private void _init()
		{
			this.Visible = new Sybase.PowerBuilder.PBBoolean(false);
			this.X = new Sybase.PowerBuilder.PBInt(18);
			this.Y = new Sybase.PowerBuilder.PBInt(180);
			this.TabOrder = new Sybase.PowerBuilder.PBInt(30);
			this.OnInitialUpdate();
		}
	}
}
