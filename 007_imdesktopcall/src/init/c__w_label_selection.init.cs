// _init of w_label_selection: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_label_selection
{
	private void _init()
	{
		this.Width = new PBInt(1161);
		this.Height = new PBInt(1144);
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString("Print Barcode Label");
		this.MinBox = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.Icon = new PBString("AppIcon!");
		this.Center = new PBBoolean(true);
		this.OnInitialUpdate();
	}

	partial class c__uo_bins
	{
		private void _init()
		{
			// uo_bins starts hidden at the same X as uo_items, 64, so only uo_items shows when the
			// window opens. No Y or size is set for either here.
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(64);
			this.TabOrder = new PBInt(20);
			this.OnInitialUpdate();
		}
	}

	partial class c__uo_items
	{
		private void _init()
		{
			this.X = new PBInt(64);
			// TabOrder 10 puts uo_items ahead of uo_bins, which has 20.
			this.TabOrder = new PBInt(10);
			this.OnInitialUpdate();
		}
	}
}
