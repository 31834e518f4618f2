// _init of w_edit_receive_transfer_ml: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_edit_receive_transfer_ml
{
	/// <summary>
	/// Assigns the window's size, frame, title, colour, icon and centring before calling
	/// OnInitialUpdate, so that call already sees them set.
	/// </summary>
	private void _init()
	{
		this.Width = new Sybase.PowerBuilder.PBInt(3845);
		this.Height = new Sybase.PowerBuilder.PBInt(2340);
		this.TitleBar = new Sybase.PowerBuilder.PBBoolean(true);
		this.Title = new Sybase.PowerBuilder.PBString("Receive Transfer");
		this.ControlMenu = new Sybase.PowerBuilder.PBBoolean(true);
		// 0x04000000 equals 67108864, the decimal value the sibling windows write.
		this.BackColor = new Sybase.PowerBuilder.PBLong(0x04000000);
		this.Icon = new Sybase.PowerBuilder.PBString("AppIcon!");
		this.Center = new Sybase.PowerBuilder.PBBoolean(true);
		this.OnInitialUpdate();
	}

	partial class c__uo_transfer
	{
		/// <summary>
		/// Only the tab order changes here; the nested control's other properties keep the values
		/// they had before this _init ran.
		/// </summary>
		private void _init()
		{
			this.TabOrder = new Sybase.PowerBuilder.PBInt(20);
			this.OnInitialUpdate();
		}
	}
}
