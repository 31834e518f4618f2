// _init of uo_edit_transfer_qbml: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__uo_edit_transfer_qbml
{
	private void _init()
	{
		this.Width = new PBInt(3840);
		this.Height = new PBInt(2264);
		this.BackColor = new PBLong(67108864);
		this.Text = new PBString("none");
		this.TabTextColor = new PBLong(33554432);
		this.PictureMaskColor = new PBLong(536870912);
		this.OnInitialUpdate();
	}
}
