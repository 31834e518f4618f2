// _init of w_import_barcodes: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_import_barcodes
{
	private void _init()
	{
		// A centered dialog with a title bar, control menu and client edge; each of its three
		// buttons attaches clicked in its own _init.
		this.Width = new PBInt(2779);
		this.Height = new PBInt(2792);
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString("Import barcodes");
		this.ControlMenu = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.Icon = new PBString("AppIcon!");
		this.ClientEdge = new PBBoolean(true);
		this.Center = new PBBoolean(true);
		this.OnInitialUpdate();
	}

	partial class c__pb_close
	{
		private void _init()
		{
			// Close sits at the bottom right: Y 2576 plus height 108 ends at 2684, inside the
			// window height of 2792.
			this.X = new PBInt(2336);
			this.Y = new PBInt(2576);
			this.Width = new PBInt(402);
			this.Height = new PBInt(108);
			this.TabOrder = new PBInt(20);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Close");
			this.OriginalSize = new PBBoolean(true);
			this.BackColor = new PBLong(67108864);
			// Removing the handler first keeps clicked attached once even if _init is called
			// again.
			this.ClickedEvent -= this.clicked;
			this.ClickedEvent += this.clicked;
			this.OnInitialUpdate();
		}
	}

	partial class c__pb_ok
	{
		private void _init()
		{
			// Import sits to the left of Close: 1911 + 402 = 2313, leaving 23 units before Close
			// starts at 2336.
			this.X = new PBInt(1911);
			this.Y = new PBInt(2576);
			this.Width = new PBInt(402);
			this.Height = new PBInt(108);
			this.TabOrder = new PBInt(20);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Import");
			// As the default button, it receives Enter presses from the dialog.
			this.Default = new PBBoolean(true);
			this.OriginalSize = new PBBoolean(true);
			this.BackColor = new PBLong(67108864);
			this.ClickedEvent -= this.clicked;
			this.ClickedEvent += this.clicked;
			this.OnInitialUpdate();
		}
	}

	partial class c__pb_filename
	{
		private void _init()
		{
			// The browse button at the top right ends at 2619 + 110 = 2729, inside the window
			// width of 2779, and gets the first tab stop, 10.
			this.X = new PBInt(2619);
			this.Y = new PBInt(12);
			this.Width = new PBInt(110);
			this.Height = new PBInt(88);
			this.TabOrder = new PBInt(10);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("...");
			this.OriginalSize = new PBBoolean(true);
			this.BackColor = new PBLong(67108864);
			this.ClickedEvent -= this.clicked;
			this.ClickedEvent += this.clicked;
			this.OnInitialUpdate();
		}
	}
}
