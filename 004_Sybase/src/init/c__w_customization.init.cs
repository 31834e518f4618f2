// _init of w_customization: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_customization
{
	private void _init()
	{
		// Sets the size, title bar, title and background, then calls OnInitialUpdate last.
		this.Width = new PBInt(4485);
		this.Height = new PBInt(1856);
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString("Customization");
		this.BackColor = new PBLong(67108864);
		this.OnInitialUpdate();
	}

	partial class c__em_zoom
	{
		private void _init()
		{
			// Zoom field with a three-digit mask, stepping by 10 within 10 to 1000; the -=/+= pair
			// attaches modified exactly once.
			this.X = new PBInt(2569);
			this.Y = new PBInt(100);
			this.Width = new PBInt(210);
			this.Height = new PBInt(88);
			this.TabOrder = new PBInt(30);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.Mask = new PBString("###");
			this.Increment = new PBInt(10);
			this.MinMax = new PBString("10~1000");
			this.ModifiedEvent -= this.modified;
			this.ModifiedEvent += this.modified;
			this.OnInitialUpdate();
		}
	}

	partial class c__tab_template
	{
		private void _init()
		{
			// Sets the tab control that holds the Header, Columns, Prog Cols and Footer pages;
			// SelectedTab 1 selects the first page when the window opens.
			this.X = new PBInt(37);
			this.Y = new PBInt(216);
			this.Width = new PBInt(1687);
			this.Height = new PBInt(1212);
			this.TabOrder = new PBInt(20);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.BackColor = new PBLong(67108864);
			this.RaggedRight = new PBBoolean(true);
			this.FocusOnButtonDown = new PBBoolean(true);
			this.BoldSelectedText = new PBBoolean(true);
			this.SelectedTab = new PBInt(1);
			this.OnInitialUpdate();
		}

		partial class c__tabpage_header
		{
			private void _init()
			{
				// All four pages share this position and size inside the tab. uf_refresh_header
				// hides this page when the template's header part has no items.
				this.X = new PBInt(18);
				this.Y = new PBInt(112);
				this.Width = new PBInt(1650);
				this.Height = new PBInt(1084);
				this.BackColor = new PBLong(67108864);
				this.Text = new PBString("Header");
				this.TabTextColor = new PBLong(33554432);
				this.PictureMaskColor = new PBLong(536870912);
				this.OnInitialUpdate();
			}
		}

		partial class c__tabpage_columns
		{
			private void _init()
			{
				this.X = new PBInt(18);
				this.Y = new PBInt(112);
				this.Width = new PBInt(1650);
				this.Height = new PBInt(1084);
				this.BackColor = new PBLong(67108864);
				this.Text = new PBString("Columns");
				this.TabTextColor = new PBLong(33554432);
				this.PictureMaskColor = new PBLong(536870912);
				this.OnInitialUpdate();
			}
		}

		partial class c__tabpage_progcols
		{
			private void _init()
			{
				this.X = new PBInt(18);
				this.Y = new PBInt(112);
				this.Width = new PBInt(1650);
				this.Height = new PBInt(1084);
				this.BackColor = new PBLong(67108864);
				this.Text = new PBString("Prog Cols");
				this.TabTextColor = new PBLong(33554432);
				this.PictureMaskColor = new PBLong(536870912);
				this.OnInitialUpdate();
			}
		}

		partial class c__tabpage_footer
		{
			private void _init()
			{
				// uf_refresh_header hides this page when the template's footer part has no items.
				this.X = new PBInt(18);
				this.Y = new PBInt(112);
				this.Width = new PBInt(1650);
				this.Height = new PBInt(1084);
				this.BackColor = new PBLong(67108864);
				this.Text = new PBString("Footer");
				this.TabTextColor = new PBLong(33554432);
				this.PictureMaskColor = new PBLong(536870912);
				this.OnInitialUpdate();
			}
		}
	}

	partial class c__em_scale
	{
		private void _init()
		{
			// em_scale starts hidden. Its mask allows four digits where em_zoom allows three, with
			// the same 10 to 1000 range and steps of 10.
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(2002);
			this.Y = new PBInt(220);
			this.Width = new PBInt(210);
			this.Height = new PBInt(88);
			this.TabOrder = new PBInt(40);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.Mask = new PBString("####");
			this.Increment = new PBInt(10);
			this.MinMax = new PBString("10~1000");
			this.ModifiedEvent -= this.modified;
			this.ModifiedEvent += this.modified;
			this.OnInitialUpdate();
		}
	}
}
