// _init of w_barcode_list: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_barcode_list
{
	private void _init()
	{
		// Only size, title and icon are set; the tab control and the item object below set
		// themselves up in their own _init methods.
		this.Width = new PBInt(2752);
		this.Height = new PBInt(1772);
		this.Title = new PBString("Barcodes List");
		this.Icon = new PBString("main.ico");
		this.OnInitialUpdate();
	}

	partial class c__uo_items
	{
		private void _init()
		{
			// The items object starts hidden near the top-left corner at 41, 28, close to where
			// the tab control sits.
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(41);
			this.Y = new PBInt(28);
			this.TabOrder = new PBInt(30);
			this.OnInitialUpdate();
		}
	}

	partial class c__tab_items_bins
	{
		private void _init()
		{
			// Spans from X 37 to 37 + 2693 = 2730, inside the window width of 2752; tab 1 starts
			// selected, and the remove-then-add pair attaches selectionchanged exactly once.
			this.X = new PBInt(37);
			this.Y = new PBInt(28);
			this.Width = new PBInt(2693);
			this.Height = new PBInt(1520);
			this.TabOrder = new PBInt(130);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.BackColor = new PBLong(67108864);
			this.RaggedRight = new PBBoolean(true);
			this.FocusOnButtonDown = new PBBoolean(true);
			this.SelectedTab = new PBInt(1);
			this.SelectionChangedEvent -= this.selectionchanged;
			this.SelectionChangedEvent += this.selectionchanged;
			this.OnInitialUpdate();
		}
	}
}
