/*
 * Defines the list DataWindow control of the quantity-adjustment window and keeps its newquantity
 * column non-negative while the user types. On each keystroke in that column, editchanged clears
 * the cell when the text is not a number, and replaces a leading-minus entry with its absolute
 * value at two decimals. The constructor runs _init, which sets the layout and data object and
 * wires the event handlers.
 */
using System;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

public partial class c__w_adjust_quantity : PBWindow
{

	public partial class c__dw_list: PBDataWindow
	{
		
		[PBEventAttribute("editchanged")]
		[PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)182)]
	  	public override  Sybase.PowerBuilder.PBLong editchanged (PBLong row, PBDWObject dwo, PBString data)
		{
		PBString null_str = PBString.DefaultValue;
		PBLong ll_qty = PBLong.DefaultValue;

		// A nulled string is needed so that assigning it empties the cell rather than storing
		// text.
		null_str.SetNull();
		  
		if ((PBString)dwo["name"] == "newquantity") 
		   {
		      // Clearing here does not end the handler, so the minus check below still runs on the
		      // same typed text.
		      if (!PBSystemFunctions.IsNumber(data))
				  {
					  ((c__w_adjust_quantity)Parent).dw_list.Object["newquantity", (ushort)1, row] = null_str;
				  }

			if(PBSystemFunctions.Match(data, "^-")) 
			  {
				// A lone "-" is not yet a number, so the cell is emptied. Otherwise, for example,
				// "-12.5" becomes Abs 12.5, is formatted as "12.50" and is stored as 12.50.
				if(data == "-")
				  {
					((c__w_adjust_quantity)Parent).dw_list.Object["newquantity", (ushort)1, row] = null_str;			  
				  }
				else
				 {
					((c__w_adjust_quantity)Parent).dw_list.SetItem(row, "newquantity", PBSystemFunctions.Dec(PBSystemFunctions.String(PBSystemFunctions.Abs((PBDouble)PBSystemFunctions.Dec(data)), "######0.00")));
				 }
			  }
			}
			return new PBLong(0);
		}
		
		[PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)196)]
		[PBEventAttribute("losefocus")]
		public override Sybase.PowerBuilder.PBLong losefocus()
		{
		PBLong rtn = PBLong.DefaultValue;

		  rtn = (PBLong) 0;
		  
		  return rtn;


		}
		private void _init ()
		{
			this.X = new Sybase.PowerBuilder.PBInt( 27);
			this.Y = new Sybase.PowerBuilder.PBInt( 324);
			this.Width = new Sybase.PowerBuilder.PBInt( 2117);
			this.Height = new Sybase.PowerBuilder.PBInt( 632);
			this.TabOrder = new Sybase.PowerBuilder.PBInt( 10);
			BringToTop=new Sybase.PowerBuilder.PBBoolean( true);
			Title=new Sybase.PowerBuilder.PBString( "none");
			// Selects the DataWindow definition that supplies the columns, including the one
			// editchanged checks for.
			DataObject=new Sybase.PowerBuilder.PBString( "d_adjust_quantity");
			HScrollBar=new Sybase.PowerBuilder.PBBoolean( true);
			VScrollBar=new Sybase.PowerBuilder.PBBoolean( true);
			LiveScroll=new Sybase.PowerBuilder.PBBoolean( true);
			BorderStyle=new Sybase.PowerBuilder.PBBorderStyleValue( (Sybase.PowerBuilder.PBBorderStyle)5);

			// Attaches the handlers to the control's events so the runtime calls them.
			ClickedEvent += new PBM_EventHandler_dwn_iildw(clicked);
			RowFocusChangedEvent += new PBM_EventHandler_l(rowfocuschanged);
			ItemChangedEvent += new PBM_EventHandler_dwn_ldws(itemchanged);
			EditChangedEvent += new PBM_EventHandler_dwn_ldws(editchanged);
			LoseFocusEvent -= new PBM_EventHandler(losefocus);
			base.OnInitialUpdate();
		}

		public c__dw_list() 
		{
			_init();
		}
	}
}
