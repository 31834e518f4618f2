// _init of w_basic_customization: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_basic_customization
{
	private void _init()
	{
		// Sets the window's size, title bar, title and control menu; OnInitialUpdate runs only
		// after every property is set.
		this.Width = new PBInt(3767);
		this.Height = new PBInt(1964);
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString("Basic Customization");
		this.ControlMenu = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.OnInitialUpdate();
	}

	partial class c__em_zoom
	{
		private void _init()
		{
			this.X = new PBInt(2542);
			this.Y = new PBInt(88);
			this.Width = new PBInt(210);
			this.Height = new PBInt(88);
			this.TabOrder = new PBInt(20);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.Mask = new PBString("###");
			this.Increment = new PBInt(10);
			this.MinMax = new PBString("10~1000");
			// Removing modified before adding it keeps a single subscription if _init runs more
			// than once. The mask allows three digits, and MinMax limits the spin values to 10
			// through 1000 in steps of 10.
			this.ModifiedEvent -= this.modified;
			this.ModifiedEvent += this.modified;
			this.OnInitialUpdate();
		}
	}
}
