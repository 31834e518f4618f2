// _init of w_transfer_discrepancy_qbml: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_transfer_discrepancy_qbml
{
	private void _init()
	{
		this.Width = new PBInt(3561);
		this.Height = new PBInt(2236);
		// Unlike w_transfer_discrepancy, which sets only its size, this window sets its own title
		// bar, boxes and Resizable; AppIcon! is a PowerBuilder stock icon.
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString("Transfer Discrepancy Report");
		this.ControlMenu = new PBBoolean(true);
		this.MinBox = new PBBoolean(true);
		this.MaxBox = new PBBoolean(true);
		this.Resizable = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.Icon = new PBString("AppIcon!");
		this.Center = new PBBoolean(true);
		this.OnInitialUpdate();
	}

	partial class c__em_to
	{
		private void _init()
		{
			this.X = new PBInt(869);
			this.Y = new PBInt(124);
			this.Width = new PBInt(411);
			this.Height = new PBInt(92);
			this.TabOrder = new PBInt(20);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.Text = new PBString("none");
			this.Mask = new PBString("dd-MMM-yy");
			// Dates are typed as a two-digit day, a three-letter month and a two-digit year, or
			// picked from the drop-down calendar.
			this.DropDownCalendar = new PBBoolean(true);
			// Removing modified before adding it keeps a single subscription if _init is called
			// again.
			this.ModifiedEvent -= this.modified;
			this.ModifiedEvent += this.modified;
			this.OnInitialUpdate();
		}
	}

	partial class c__em_from
	{
		private void _init()
		{
			this.X = new PBInt(361);
			this.Y = new PBInt(124);
			this.Width = new PBInt(411);
			this.Height = new PBInt(92);
			// em_from takes TabOrder 10 and em_to 20, so tabbing goes left to right: em_from, at X
			// 361 with width 411, ends at 772, before em_to at 869.
			this.TabOrder = new PBInt(10);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.Text = new PBString("none");
			this.Mask = new PBString("dd-MMM-yy");
			this.DropDownCalendar = new PBBoolean(true);
			this.ModifiedEvent -= this.modified;
			this.ModifiedEvent += this.modified;
			this.OnInitialUpdate();
		}
	}
}
