// _init of w_import_barcodes: sets the initial properties from the class attributes and hooks up its events.
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

partial class c__w_import_barcodes
{
	private void _init()
	{
		this.OnInitialUpdate();
	}

	partial class c__pb_close
	{
		private void _init()
		{
			this.ClickedEvent -= this.clicked;
			this.ClickedEvent += this.clicked;
			this.OnInitialUpdate();
		}
	}

	partial class c__pb_ok
	{
		private void _init()
		{
			this.ClickedEvent -= this.clicked;
			this.ClickedEvent += this.clicked;
			this.OnInitialUpdate();
		}
	}

	partial class c__pb_filename
	{
		private void _init()
		{
			this.ClickedEvent -= this.clicked;
			this.ClickedEvent += this.clicked;
			this.OnInitialUpdate();
		}
	}
}
