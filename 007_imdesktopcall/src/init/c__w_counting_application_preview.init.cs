// _init of w_counting_application_preview: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_counting_application_preview
{
	private void _init()
	{
		this.Width = new PBInt(3328);
		this.Height = new PBInt(2348);
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString("Apply Counting Sessions");
		this.ControlMenu = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.Icon = new PBString("AppIcon!");
		this.Center = new PBBoolean(true);
		this.OnInitialUpdate();
	}

	partial class c__uo_progressctl
	{
		private void _init()
		{
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(910);
			this.Y = new PBInt(756);
			this.TabOrder = new PBInt(20);
			this.OnInitialUpdate();
		}
	}
}
