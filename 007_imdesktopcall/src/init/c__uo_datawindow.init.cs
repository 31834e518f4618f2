// _init of uo_datawindow: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__uo_datawindow
{
	private void _init()
	{
		this.RowFocusChangedEvent -= this.rowfocuschanged;
		this.RowFocusChangedEvent += this.rowfocuschanged;
		this.ClickedEvent -= this.clicked;
		this.ClickedEvent += this.clicked;
		this.ConstructorEvent -= this.constructor;
		this.ConstructorEvent += this.constructor;
		this.OnInitialUpdate();
	}
}
