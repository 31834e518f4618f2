// _init of w_device_manager: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_device_manager
{
	private void _init()
	{
		this.Width = new PBInt(2542);
		this.Height = new PBInt(2176);
		this.Title = new PBString("Handheld Device Manager");
		this.Icon = new PBString("main.ico");
		this.OnInitialUpdate();
	}

	partial class c__uo_totalline
	{
		private void _init()
		{
			this.X = new PBInt(64);
			this.Y = new PBInt(384);
			this.Height = new PBInt(32);
			this.TabOrder = new PBInt(20);
			this.OnInitialUpdate();
		}
	}
}
