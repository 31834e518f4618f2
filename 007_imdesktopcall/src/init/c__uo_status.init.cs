// _init of uo_status: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__uo_status
{
	private void _init()
	{
		this.Width = new PBInt(727);
		this.Height = new PBInt(148);
		this.Border = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.Text = new PBString("none");
		this.TabTextColor = new PBLong(33554432);
		this.PictureMaskColor = new PBLong(536870912);
		this.ConstructorEvent -= this.constructor;
		this.ConstructorEvent += this.constructor;
		this.OnInitialUpdate();
	}
}
