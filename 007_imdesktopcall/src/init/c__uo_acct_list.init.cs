// _init of uo_acct_list: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__uo_acct_list
{
	private void _init()
	{
		this.Width = new Sybase.PowerBuilder.PBInt(1669);
		this.Height = new Sybase.PowerBuilder.PBInt(516);
		this.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
		this.Text = new Sybase.PowerBuilder.PBString("none");
		this.TabTextColor = new Sybase.PowerBuilder.PBLong(33554432);
		this.PictureMaskColor = new Sybase.PowerBuilder.PBLong(536870912);
		this.ConstructorEvent -= this.constructor;
		this.ConstructorEvent += this.constructor;
		this.OnInitialUpdate();
	}
}
