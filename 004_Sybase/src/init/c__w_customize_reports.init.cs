// _init of w_customize_reports: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_customize_reports
{
	private void _init()
	{
		// MinBox lets the window be minimized, in addition to its control menu and title bar.
		this.Width = new PBInt(4215);
		this.Height = new PBInt(2124);
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString("Customize Reports");
		this.ControlMenu = new PBBoolean(true);
		this.MinBox = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.OnInitialUpdate();
	}

	partial class c__dw_report_list
	{
		private void _init()
		{
			// Same values as the PBFieldInfoCollection attribute on c__dw_report_list. Only
			// ItemChangedEvent is subscribed here, and it is removed first so it is attached once.
			this.X = new PBInt(82);
			this.Y = new PBInt(240);
			this.Width = new PBInt(1687);
			this.Height = new PBInt(1280);
			this.TabOrder = new PBInt(20);
			this.Title = new PBString("none");
			this.DataObject = new PBString("d_reports");
			this.VScrollBar = new PBBoolean(true);
			this.LiveScroll = new PBBoolean(true);
			this.ItemChangedEvent -= this.itemchanged;
			this.ItemChangedEvent += this.itemchanged;
			this.OnInitialUpdate();
		}
	}

	partial class c__em_zoom
	{
		private void _init()
		{
			// Zoom field with a three-digit mask; no event is subscribed here.
			this.X = new PBInt(2670);
			this.Y = new PBInt(100);
			this.Width = new PBInt(210);
			this.Height = new PBInt(88);
			this.TabOrder = new PBInt(20);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.Mask = new PBString("###");
			this.OnInitialUpdate();
		}
	}
}
