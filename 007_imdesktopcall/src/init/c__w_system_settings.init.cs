// _init of w_system_settings: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_system_settings
{
	private void _init()
	{
		this.Width = new PBInt(1760);
		this.Height = new PBInt(2504);
		this.Title = new PBString("Settings");
		this.Icon = new PBString("main.ico");
		// The toolbar is hidden for this window, and Icon names the file main.ico rather than a
		// stock icon.
		this.ToolbarVisible = new PBBoolean(false);
		this.OnInitialUpdate();
	}

	partial class c__tab_settings
	{
		private void _init()
		{
			this.X = new PBInt(27);
			this.Y = new PBInt(24);
			this.Width = new PBInt(1710);
			this.Height = new PBInt(2228);
			this.TabOrder = new PBInt(10);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.BackColor = new PBLong(67108864);
			// RaggedRight leaves tabs at their own width instead of stretching them across the
			// row. FocusOnButtonDown moves focus to a tab when it is clicked, and SelectedTab 1
			// opens on the first page.
			this.RaggedRight = new PBBoolean(true);
			this.FocusOnButtonDown = new PBBoolean(true);
			this.SelectedTab = new PBInt(1);
			this.OnInitialUpdate();
		}

		partial class c__tabpage_advanced
		{
			private void _init()
			{
				// These are the same PowerBuilder types as on the general page, written with their
				// full namespace. Both pages share this position and size: at X 18 with width 1673
				// they end at 1691, inside the 1710-unit tab.
				this.X = new Sybase.PowerBuilder.PBInt(18);
				this.Y = new Sybase.PowerBuilder.PBInt(112);
				this.Width = new Sybase.PowerBuilder.PBInt(1673);
				this.Height = new Sybase.PowerBuilder.PBInt(2100);
				this.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
				this.Text = new Sybase.PowerBuilder.PBString("Advanced");
				this.TabTextColor = new Sybase.PowerBuilder.PBLong(33554432);
				this.PictureMaskColor = new Sybase.PowerBuilder.PBLong(536870912);
				this.OnInitialUpdate();
			}
		}

		partial class c__tabpage_general
		{
			private void _init()
			{
				this.X = new PBInt(18);
				this.Y = new PBInt(112);
				this.Width = new PBInt(1673);
				this.Height = new PBInt(2100);
				this.BackColor = new PBLong(67108864);
				this.Text = new PBString("General");
				this.TabTextColor = new PBLong(33554432);
				this.PictureMaskColor = new PBLong(536870912);
				this.OnInitialUpdate();
			}
		}
	}

	partial class c__uo_progressctl
	{
		private void _init()
		{
			// The progress control starts hidden and, with TabOrder 70, comes late in the tab
			// sequence.
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(151);
			this.Y = new PBInt(456);
			this.TabOrder = new PBInt(70);
			this.OnInitialUpdate();
		}
	}
}
