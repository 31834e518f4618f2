// _init of uo_barcode_list_bins: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__uo_barcode_list_bins
{
	private void _init()
	{
		this.Width = new PBInt(2670);
		this.Height = new PBInt(1304);
		this.BackColor = new PBLong(67108864);
		this.Text = new PBString("none");
		this.TabTextColor = new PBLong(33554432);
		this.PictureMaskColor = new PBLong(536870912);
		this.ConstructorEvent -= this.constructor;
		this.ConstructorEvent += this.constructor;
		this.OnInitialUpdate();
	}
}
