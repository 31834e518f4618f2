// _init of w_generate_transfer: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_generate_transfer
{
	private void _init()
	{
		// Only size and title are set for the window; the two date fields below carry the event
		// wiring.
		this.Width = new PBInt(3177);
		this.Height = new PBInt(2216);
		this.Title = new PBString("Transfer Center");
		this.OnInitialUpdate();
	}

	partial class c__em_end_date
	{
		private void _init()
		{
			// Lies to the right of em_begin_date on the same row: that field runs from X 357 to
			// 357 + 439 = 796, leaving 86 units before this one starts at 882.
			this.X = new PBInt(882);
			this.Y = new PBInt(168);
			this.Width = new PBInt(439);
			this.Height = new PBInt(80);
			this.TabOrder = new PBInt(50);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			// Both date fields use the dd-MMM-yy mask with a drop-down calendar, and they attach
			// only modified, not getfocus.
			this.Mask = new PBString(@"dd-MMM-yy");
			this.DropDownCalendar = new PBBoolean(true);
			this.ModifiedEvent -= this.modified;
			this.ModifiedEvent += this.modified;
			this.OnInitialUpdate();
		}
	}

	partial class c__em_begin_date
	{
		private void _init()
		{
			this.X = new PBInt(357);
			this.Y = new PBInt(168);
			this.Width = new PBInt(439);
			this.Height = new PBInt(80);
			this.TabOrder = new PBInt(40);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.Mask = new PBString(@"dd-MMM-yy");
			this.DropDownCalendar = new PBBoolean(true);
			this.ModifiedEvent -= this.modified;
			this.ModifiedEvent += this.modified;
			this.OnInitialUpdate();
		}
	}
}
