// _init of w_inventory_transactions: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_inventory_transactions
{
	private void _init()
	{
		// No TitleBar, Center or BackColor is set here. Icon names the file main.ico rather than a
		// stock icon.
		this.Width = new PBInt(3506);
		this.Height = new PBInt(1788);
		this.Title = new PBString("Inventory Transactions by Site");
		this.Icon = new PBString("main.ico");
		this.OnInitialUpdate();
	}

	partial class c__em_end
	{
		private void _init()
		{
			this.X = new PBInt(2976);
			this.Y = new PBInt(44);
			this.Width = new PBInt(462);
			this.Height = new PBInt(96);
			this.TabOrder = new PBInt(30);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.Text = new PBString("none");
			// The mask shows a two-digit day, a three-letter month and a two-digit year.
			// DropDownCalendar lets the user pick the date from a calendar instead of typing it.
			this.Mask = new PBString("dd-MMM-yy");
			this.DropDownCalendar = new PBBoolean(true);
			// modified and getfocus are each removed and then re-added, so a repeated _init leaves
			// one subscription per event.
			this.ModifiedEvent -= this.modified;
			this.ModifiedEvent += this.modified;
			this.GetFocusEvent -= this.getfocus;
			this.GetFocusEvent += this.getfocus;
			this.OnInitialUpdate();
		}
	}

	partial class c__em_start
	{
		private void _init()
		{
			this.X = new PBInt(2350);
			this.Y = new PBInt(44);
			this.Width = new PBInt(462);
			this.Height = new PBInt(96);
			// TabOrder 20, against em_end's 30, makes tabbing reach the start date before the end
			// date. em_start also sits left of em_end, at X 2350 against 2976.
			this.TabOrder = new PBInt(20);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.Text = new PBString("none");
			this.Mask = new PBString("dd-MMM-yy");
			this.DropDownCalendar = new PBBoolean(true);
			this.ModifiedEvent -= this.modified;
			this.ModifiedEvent += this.modified;
			this.GetFocusEvent -= this.getfocus;
			this.GetFocusEvent += this.getfocus;
			this.OnInitialUpdate();
		}
	}
}
