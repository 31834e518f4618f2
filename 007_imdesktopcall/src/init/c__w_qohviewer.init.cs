// _init of w_qohviewer: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_qohviewer
{
	private void _init()
	{
		this.Width = new PBInt(4453);
		this.Height = new PBInt(1848);
		this.Title = new PBString("QOH Viewer");
		this.OnInitialUpdate();
	}

	partial class c__uo_refresh
	{
		private void _init()
		{
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(1842);
			this.Y = new PBInt(724);
			this.TabOrder = new PBInt(20);
			this.is_text = new PBString("Refreshing...");
			this.OnInitialUpdate();
		}
	}
}
