// _init of uo_label_selection_bins: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__uo_label_selection_bins
{
	private void _init()
	{
		this.Width = new Sybase.PowerBuilder.PBInt(850);
		this.Height = new Sybase.PowerBuilder.PBInt(920);
		this.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
		this.Text = new Sybase.PowerBuilder.PBString("none");
		this.TabTextColor = new Sybase.PowerBuilder.PBLong(33554432);
		this.PictureMaskColor = new Sybase.PowerBuilder.PBLong(536870912);
		this.OnInitialUpdate();
	}
}
