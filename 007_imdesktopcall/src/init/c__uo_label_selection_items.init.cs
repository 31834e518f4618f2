// _init of uo_label_selection_items: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__uo_label_selection_items
{
	private void _init()
	{
		this.Width = new PBInt(850);
		this.Height = new PBInt(920);
		this.BackColor = new PBLong(0x4000000);
		this.Text = new PBString("none");
		this.TabTextColor = new PBLong(0x2000000);
		this.PictureMaskColor = new PBLong(0x20000000);
		this.OnInitialUpdate();
	}
}
