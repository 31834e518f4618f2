// _init of uo_edit_transfer_ml: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__uo_edit_transfer_ml
{
	private void _init()
	{
		this.Width = new PBInt(3840);
		this.Height = new PBInt(2264);
		this.BackColor = new PBLong(unchecked((int)(0x04000000)));
		this.Text = new PBString("none");
		this.TabTextColor = new PBLong(0x02000000);
		this.PictureMaskColor = new PBLong(0x20000000);
		this.OnInitialUpdate();
	}
}
