// _init of w_generate_po: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_generate_po
{
	private void _init()
	{
		// Sets the window size, title, icon and client edge; each date and week field below
		// attaches getfocus and modified in its own _init.
		this.Width = new PBInt(4827);
		this.Height = new PBInt(2216);
		this.Title = new PBString("Generate Purchase Order");
		this.Icon = new PBString("main.ico");
		this.ClientEdge = new PBBoolean(true);
		this.OnInitialUpdate();
	}

	partial class c__em_future_weeks
	{
		private void _init()
		{
			// Shares the row at Y 356 with em_last_weeks at X 3785; both are 169 wide, start
			// disabled and default to 4.
			this.X = new PBInt(2702);
			this.Y = new PBInt(356);
			this.Width = new PBInt(169);
			this.Height = new PBInt(84);
			this.TabOrder = new PBInt(80);
			this.BringToTop = new PBBoolean(true);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			// Starts disabled, so the value 4 stays in effect until Enabled is set to true.
			this.Enabled = new PBBoolean(false);
			this.Text = new PBString("4");
			// The five-position numeric mask limits entry to at most five digits.
			this.Mask = new PBString("#####");
			// Each event is removed before it is added, so a repeated _init leaves one handler
			// rather than two; every field below follows the same pattern.
			this.GetFocusEvent -= this.getfocus;
			this.GetFocusEvent += this.getfocus;
			this.ModifiedEvent -= this.modified;
			this.ModifiedEvent += this.modified;
			this.OnInitialUpdate();
		}
	}

	partial class c__em_last_weeks
	{
		private void _init()
		{
			// Same size, font, mask and default as em_future_weeks, placed further right on the
			// same row.
			this.X = new PBInt(3785);
			this.Y = new PBInt(356);
			this.Width = new PBInt(169);
			this.Height = new PBInt(84);
			this.TabOrder = new PBInt(70);
			this.BringToTop = new PBBoolean(true);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.Enabled = new PBBoolean(false);
			this.Text = new PBString("4");
			this.Mask = new PBString("#####");
			this.GetFocusEvent -= this.getfocus;
			this.GetFocusEvent += this.getfocus;
			this.ModifiedEvent -= this.modified;
			this.ModifiedEvent += this.modified;
			this.OnInitialUpdate();
		}
	}

	partial class c__em_start_date
	{
		private void _init()
		{
			// The start date is the only date field that is enabled here; em_finish_date below
			// starts disabled.
			this.X = new PBInt(1915);
			this.Y = new PBInt(164);
			this.Width = new PBInt(462);
			this.Height = new PBInt(84);
			this.TabOrder = new PBInt(50);
			this.BringToTop = new PBBoolean(true);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			// The dd-MMM-yy mask shows the day, the abbreviated month and a two-digit year, and
			// DropDownCalendar lets the user pick the date from a calendar.
			this.Mask = new PBString("dd-MMM-yy");
			this.DropDownCalendar = new PBBoolean(true);
			this.GetFocusEvent -= this.getfocus;
			this.GetFocusEvent += this.getfocus;
			this.ModifiedEvent -= this.modified;
			this.ModifiedEvent += this.modified;
			this.OnInitialUpdate();
		}
	}

	partial class c__uo_progressctl
	{
		private void _init()
		{
			// The progress control starts hidden near the middle of the window, at 1362, 932.
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(1362);
			this.Y = new PBInt(932);
			this.TabOrder = new PBInt(60);
			this.OnInitialUpdate();
		}
	}

	partial class c__em_exclude_weeks_total
	{
		private void _init()
		{
			// Sits at Y 552, on the same row as em_exclude_weeks at X 2606 and Y 556; this field
			// defaults to 6 and that one to 5.
			this.X = new PBInt(3374);
			this.Y = new PBInt(552);
			this.Width = new PBInt(169);
			this.Height = new PBInt(84);
			this.TabOrder = new PBInt(80);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			// Like the other week counts, it starts disabled, and its default is kept until
			// Enabled is set.
			this.Enabled = new PBBoolean(false);
			this.Text = new PBString("6");
			this.Mask = new PBString("#####");
			this.GetFocusEvent -= this.getfocus;
			this.GetFocusEvent += this.getfocus;
			this.ModifiedEvent -= this.modified;
			this.ModifiedEvent += this.modified;
			this.OnInitialUpdate();
		}
	}

	partial class c__em_exclude_weeks
	{
		private void _init()
		{
			this.X = new PBInt(2606);
			this.Y = new PBInt(556);
			this.Width = new PBInt(169);
			this.Height = new PBInt(84);
			this.TabOrder = new PBInt(70);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.Enabled = new PBBoolean(false);
			// Defaults to 5, one less than em_exclude_weeks_total beside it.
			this.Text = new PBString("5");
			this.Mask = new PBString("#####");
			this.GetFocusEvent -= this.getfocus;
			this.GetFocusEvent += this.getfocus;
			this.ModifiedEvent -= this.modified;
			this.ModifiedEvent += this.modified;
			this.OnInitialUpdate();
		}
	}

	partial class c__em_finish_date
	{
		private void _init()
		{
			// Placed 100 units below em_start_date (264 against 164) and 362 units to its right
			// (2277 against 1915), with the same width and date mask.
			this.X = new PBInt(2277);
			this.Y = new PBInt(264);
			this.Width = new PBInt(462);
			this.Height = new PBInt(84);
			this.TabOrder = new PBInt(60);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			// Unlike em_start_date, the finish date starts disabled, so at first only the start
			// date can be edited.
			this.Enabled = new PBBoolean(false);
			this.Mask = new PBString("dd-MMM-yy");
			this.DropDownCalendar = new PBBoolean(true);
			this.GetFocusEvent -= this.getfocus;
			this.GetFocusEvent += this.getfocus;
			this.ModifiedEvent -= this.modified;
			this.ModifiedEvent += this.modified;
			this.OnInitialUpdate();
		}
	}
}
