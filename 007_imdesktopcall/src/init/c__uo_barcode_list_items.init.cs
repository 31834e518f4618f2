// _init of uo_barcode_list_items: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__uo_barcode_list_items
{
	/// <summary>
	/// Sets the size, colors and caption of the user object, then attaches the constructor handler;
	/// OnInitialUpdate is called last, so it runs after every assignment above.
	/// </summary>
	private void _init()
	{
		this.Width = new Sybase.PowerBuilder.PBInt(2665);
		this.Height = new Sybase.PowerBuilder.PBInt(1312);
		this.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
		this.Text = new Sybase.PowerBuilder.PBString("none");
		this.TabTextColor = new Sybase.PowerBuilder.PBLong(33554432);
		this.PictureMaskColor = new Sybase.PowerBuilder.PBLong(536870912);
		// Removing before adding keeps exactly one subscription if _init runs again, since
		// removing a delegate that is not attached does nothing.
		this.ConstructorEvent -= this.constructor;
		this.ConstructorEvent += this.constructor;
		this.OnInitialUpdate();
	}

	partial class c__uo_refresh
	{
		private void _init()
		{
			// The refresh control starts hidden; is_text holds the message it carries once it is
			// shown.
			this.Visible = new Sybase.PowerBuilder.PBBoolean(false);
			this.X = new Sybase.PowerBuilder.PBInt(965);
			this.Y = new Sybase.PowerBuilder.PBInt(568);
			this.TabOrder = new Sybase.PowerBuilder.PBInt(40);
			this.BringToTop = new Sybase.PowerBuilder.PBBoolean(true);
			this.is_text = new Sybase.PowerBuilder.PBString("Refreshing...");
			this.OnInitialUpdate();
		}
	}
}
