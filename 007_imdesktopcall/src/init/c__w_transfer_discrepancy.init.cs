// _init of w_transfer_discrepancy: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_transfer_discrepancy
{
	private void _init()
	{
		// Only the size is set here; title, icon and the other window properties are left
		// untouched.
		this.Width = new PBInt(3831);
		this.Height = new PBInt(2252);
		this.OnInitialUpdate();
	}

	partial class c__em_end
	{
		private void _init()
		{
			this.X = new PBInt(905);
			this.Y = new PBInt(120);
			this.Width = new PBInt(421);
			this.Height = new PBInt(88);
			this.TabOrder = new PBInt(20);
			// 0xfffffff6 read as a 32-bit int is -10, the same 10-point size the other windows
			// write as -10.
			this.TextSize = new PBInt(unchecked((int) 0xfffffff6));
			this.Weight = new PBInt(400);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.Text = new PBString("none");
			this.Mask = new PBString("dd-MMM-yy");
			this.DropDownCalendar = new PBBoolean(true);
			// modified is detached first so a second _init does not attach it twice; no getfocus
			// handler is hooked on these fields.
			this.ModifiedEvent -= this.modified;
			this.ModifiedEvent += this.modified;
			this.OnInitialUpdate();
		}
	}

	partial class c__em_start
	{
		private void _init()
		{
			this.X = new PBInt(393);
			this.Y = new PBInt(120);
			this.Width = new PBInt(421);
			this.Height = new PBInt(88);
			// With TabOrder 30 here and 20 on em_end, tabbing reaches em_end first, though
			// em_start sits to its left: 393 + 421 = 814, which ends before 905.
			this.TabOrder = new PBInt(30);
			this.TextSize = new PBInt(unchecked((int) 0xfffffff6));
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
