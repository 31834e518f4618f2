// _init of w_returnable_items: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_returnable_items
{
	/// <summary>
	/// Unlike most windows here, this one also enables the minimize and maximize boxes and
	/// resizing; all properties are set before OnInitialUpdate runs at the end.
	/// </summary>
	private void _init()
	{
		this.Width = new Sybase.PowerBuilder.PBInt(3040);
		this.Height = new Sybase.PowerBuilder.PBInt(1856);
		this.TitleBar = new Sybase.PowerBuilder.PBBoolean(true);
		// Nothing in this _init replaces the "Untitled" title.
		this.Title = new Sybase.PowerBuilder.PBString("Untitled");
		this.ControlMenu = new Sybase.PowerBuilder.PBBoolean(true);
		this.MinBox = new Sybase.PowerBuilder.PBBoolean(true);
		this.MaxBox = new Sybase.PowerBuilder.PBBoolean(true);
		this.Resizable = new Sybase.PowerBuilder.PBBoolean(true);
		this.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
		this.Icon = new Sybase.PowerBuilder.PBString("AppIcon!");
		this.Center = new Sybase.PowerBuilder.PBBoolean(true);
		this.OnInitialUpdate();
	}
}
