// _init of uo_counting_sessions: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__uo_counting_sessions
{
	private void _init()
	{
		this.Width = new PBInt(2752);
		this.Height = new PBInt(1336);
		this.BackColor = new PBLong(67108864);
		this.TabTextColor = new PBLong(33554432);
		this.PictureMaskColor = new PBLong(536870912);
		this.ConstructorEvent -= this.constructor;
		this.ConstructorEvent += this.constructor;
		this.OnInitialUpdate();
	}
}
