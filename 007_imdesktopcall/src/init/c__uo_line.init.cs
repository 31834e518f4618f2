// _init of uo_line: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__uo_line
{
	private void _init()
	{
		this.Width = new PBInt(2112);
		this.Height = new PBInt(30);
		this.BackColor = new PBLong(67108864);
		this.Text = new PBString("none");
		this.TabTextColor = new PBLong(33554432);
		this.PictureMaskColor = new PBLong(536870912);
		this.OnInitialUpdate();
	}
}
