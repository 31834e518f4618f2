// _init of w_search_by_itemnumber: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

namespace imdesktop_call {
	partial class c__w_search_by_itemnumber
	{
		private void _init()
		{
			this.Width = new PBInt(3227);
			this.Height = new PBInt(2180);
			this.TitleBar = new PBBoolean(true);
			this.Title = new PBString("Search by Serial/Lot number");
			this.ControlMenu = new PBBoolean(true);
			this.MinBox = new PBBoolean(true);
			this.BackColor = new PBLong(67108864);
			this.Icon = new PBString("AppIcon!");
			this.Center = new PBBoolean(true);
			this.OnInitialUpdate();
		}
	}
}
