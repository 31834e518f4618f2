/*
 * Defines the header, detail list and Save and Cancel buttons of the counting preview window as
 * nested controls that read the parent window's shared instance variables. The header DataWindow
 * builds one new row from values the parent already holds (account, location, user, reference
 * number), plus today's date and a memo that is either fetched from the database or composed. The
 * detail DataWindow is bound to the application transaction when it is constructed, and it
 * forwards vertical scrolling to ue_scroll. Save closes the window with 100 only after the
 * parent's uf_save succeeds, while Cancel always closes with 0, so whatever opened the window can
 * tell the two outcomes apart.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;


public partial class c__w_counting_application_preview : Sybase.PowerBuilder.Win.PBWindow
{
	public partial class c__dw_details : Sybase.PowerBuilder.Win.PBDataWindow
	{
		/// <summary>
		/// Passes the new scroll position to ue_scroll with a first argument of 0 and returns 0, so
		/// every vertical scroll of the list goes through that one event.
		/// </summary>
		[PBEvent("scrollvertical"), PBEventToken((PBEventTokens)226)]
		public override PBLong scrollvertical(PBLong scrollpos)
		{
			ue_scroll((PBUInt)new PBInt(0), (PBInt)scrollpos); //FormatChecked: ArenatoSupport CommandString: ue_scroll((PBUInt)0,(PBInt)scrollpos)
			return new PBLong(0);
		}

		[PBEvent("constructor"), PBEventToken((PBEventTokens)76)]
		public override PBLong constructor()
		{
			// Binds the DataWindow to the application's shared sqlca transaction. A retrieve or
			// update on this control needs that binding first, which is why it happens in the
			// constructor.
			SetTransObject(c__imdesktop.GetCurrentApplication().sqlca); //FormatChecked: ArenatoSupport CommandString: SetTransObject(c__imdesktop.GetCurrentApplication().sqlca)
			return new PBLong(0);
		}

		/// <summary>
		/// Sets position, size, tab order and the d_inventory_counting_appl_preview_locations data
		/// object, then attaches the click, row-focus, scroll and constructor handlers so the
		/// framework calls them.
		/// </summary>
		void _init()
		{
			this.X = new PBInt(9);
			this.Y = new PBInt(528);
			this.Width = new PBInt(3296);
			this.Height = new PBInt(1184);
			this.TabOrder = new PBInt(10);
			this.Title = new PBString("none");
			this.DataObject = new PBString("d_inventory_counting_appl_preview_locations");
			this.VScrollBar = new PBBoolean(true);
			this.LiveScroll = new PBBoolean(true);
			this.DoubleClickedEvent += new PBM_EventHandler_dwn_iildw(this.doubleclicked);
			this.RowFocusChangedEvent += new PBM_EventHandler_l(this.rowfocuschanged);
			this.ClickedEvent += new PBM_EventHandler_dwn_iildw(this.clicked);
			this.ScrollVerticalEvent += new PBM_EventHandler_l(this.scrollvertical);
			this.ConstructorEvent += new PBM_EventHandler(this.constructor);
			OnInitialUpdate();
		}

		public c__dw_details()
		{
			_init();
		}
	}

	[
	PBFieldInfoCollection(
		"X", 2875, typeof(PBInt),
		"Y", 2108, typeof(PBInt),
		"Width", 402, typeof(PBInt),
		"Height", 112, typeof(PBInt),
		"TabOrder", 10, typeof(PBInt),
		"TextSize", -10, typeof(PBInt),
		"Weight", 400, typeof(PBInt),
		"FaceName", "Tahoma", typeof(PBString),
		"Text", "Cancel", typeof(PBString)
	)
	]
	public class c__cb_cancel : Sybase.PowerBuilder.Win.PBCommandButton
	{
		[PBEvent("clicked"), PBEventToken((PBEventTokens)8)]
		public override PBLong clicked()
		{
			// Closing with 0 lets the code that opened the window tell a cancel apart from a
			// successful save, which returns 100.
			c__w_counting_application_preview _parent;
			_parent = (c__w_counting_application_preview)this.Parent;
			Sybase.PowerBuilder.Win.PBSystemFunctions.CloseWithReturn(_parent,  new PBInt(0)); //FormatChecked: ArenatoSupport CommandString: CloseWithReturn(parent,0)
			return new PBLong(0);
		}

		void _init()
		{
			this.X = new PBInt(2875);
			this.Y = new PBInt(2108);
			this.Width = new PBInt(402);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(10);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue((PBFontCharSet)204);
			this.FontPitch = new PBFontPitchValue((PBFontPitch)2);
			this.FontFamily = new PBFontFamilyValue((PBFontFamily)2);
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Cancel");
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			OnInitialUpdate();
		}

		public c__cb_cancel()
		{
			_init();
		}
	}

	[
	PBFieldInfoCollection(
		"X", 37, typeof(PBInt),
		"Y", 2108, typeof(PBInt),
		"Width", 402, typeof(PBInt),
		"Height", 112, typeof(PBInt),
		"TabOrder", 10, typeof(PBInt),
		"TextSize", -10, typeof(PBInt),
		"Weight", 400, typeof(PBInt),
		"FaceName", "Tahoma", typeof(PBString),
		"Text", "Save", typeof(PBString)
	)
	]
	public class c__cb_save : Sybase.PowerBuilder.Win.PBCommandButton
	{
		[PBEvent("clicked"), PBEventToken((PBEventTokens)8)]
		public override PBLong clicked()
		{
			// The window closes only when uf_save reports success. On failure it stays open with
			// the user's entries, so the save can be tried again.
			if ((bool)((c__w_counting_application_preview)this.Parent).uf_save()) //FormatChecked: ArenatoSupport CommandString: Parent.uf_save()
			{
				c__w_counting_application_preview _parent;
				_parent = (c__w_counting_application_preview)this.Parent;
				Sybase.PowerBuilder.Win.PBSystemFunctions.CloseWithReturn(_parent,  new PBInt(100)); //FormatChecked: ArenatoSupport CommandString: CloseWithReturn(parent,100)
			}
			return new PBLong(0);
		}

		void _init()
		{
			this.X = new PBInt(37);
			this.Y = new PBInt(2108);
			this.Width = new PBInt(402);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(10);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue((PBFontCharSet)204);
			this.FontPitch = new PBFontPitchValue((PBFontPitch)2);
			this.FontFamily = new PBFontFamilyValue((PBFontFamily)2);
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Save");
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			OnInitialUpdate();
		}

		public c__cb_save()
		{
			_init();
		}
	}

	[
	PBFieldInfoCollection(
		"Y", 20, typeof(PBInt),
		"Width", 3305, typeof(PBInt),
		"Height", 2060, typeof(PBInt),
		"TabOrder", 10, typeof(PBInt),
		"Title", "none", typeof(PBString),
		"DataObject", "d_inventory_adjustment_header", typeof(PBString),
		"Border", false, typeof(PBBoolean),
		"LiveScroll", true, typeof(PBBoolean)
	)
	]
	public class c__dw_header : Sybase.PowerBuilder.Win.PBDataWindow
	{
		/// <summary>
		/// Rebuilds the header as a single new row and returns its row count, or -1 when the row
		/// cannot be inserted. Redraw is off during the work and is turned back on before every
		/// return, since otherwise the control would stop repainting.
		/// </summary>
		[PBEvent("ue_retrieve")]
		public virtual PBLong ue_retrieve()
		{ 
			PBLong ll_row = PBLong.DefaultValue;
			PBString ls_modify = PBString.DefaultValue;
			PBString ls_memo = PBString.DefaultValue;
			c__w_counting_application_preview _parent;
			_parent = (c__w_counting_application_preview)this.Parent;
			this.SetRedraw(false); //FormatChecked: ArenatoSupport CommandString: SetRedraw(false)
			// Reset clears any earlier row, so the InsertRow below always creates row 1 and
			// repeated calls never pile up header rows.
			Reset(); //FormatChecked: ArenatoSupport CommandString: Reset()

			if (ls_modify != "") //FormatChecked: ArenatoSupport CommandString: if(ls_modify<>""){
			{
				this.SetRedraw(true);
				return (PBLong)(-1);
			}

			// InsertRow(0) appends after the last row. A result of 0 or less means the insert
			// failed, and the method exits with -1 before any SetItem.
			ll_row = InsertRow(0); //FormatChecked: ArenatoSupport CommandString: ll_row = InsertRow(0)
			if (ll_row <= 0) //FormatChecked: ArenatoSupport CommandString: if(ll_row<=0){
			{
				this.SetRedraw(true);
				return (PBLong)(-1);
			}

			// Copies the account and location values the parent window already holds, plus today's
			// date, into the new row; these come from the parent rather than from a query.
			SetItem(ll_row, "account_fullname", _parent.is_adjustment_account_name); //FormatChecked: ArenatoSupport CommandString: SetItem(ll_row,"account_fullname",Parent.is_adjustment_account_name)
			SetItem(ll_row, "account_listid", _parent.is_adjustment_account_id); //FormatChecked: ArenatoSupport CommandString: SetItem(ll_row,"account_listid",Parent.is_adjustment_account_id)
			SetItem(ll_row, "adjustmentdate", Sybase.PowerBuilder.PBSystemFunctions.Today()); //FormatChecked: ArenatoSupport CommandString: SetItem(ll_row,"adjustmentdate",Today())
			SetItem(ll_row, "location_sitename", _parent.is_location_name); //FormatChecked: ArenatoSupport CommandString: SetItem(ll_row,"location_sitename",Parent.is_location_name)
			SetItem(ll_row, "location_qblistid", _parent.qb_location_id); //FormatChecked: ArenatoSupport CommandString: SetItem(ll_row,"location_qblistid",Parent.qb_location_id)

			IPBValue[] lv_memo = new IPBValue[] { ls_memo };
			// Places the parent's location_ids value between the two text fragments, inside the IN
			// list, to fetch the first nonblank memo from adjustment rows marked QBLoaded = 'M'
			// for those locations. The single string result comes back in lv_memo[0].
			DBStatement ldb_statement = new DBStatement(
				new string[] { @"select first isnull (""Memo"",'')    from ""inventoryadjustment""    WHERE ""QBLoaded"" ='M'    and LocationID in (", @")   and isnull (""Memo"",'')<>'' " },
				new IPBValue[] { _parent.st_parameters.location_ids });
			DBStatement ldb_select = new DBStatement(ldb_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, ldb_select, new IPBValue[] { _parent.st_parameters.location_ids }, lv_memo, new PBDataType[] { (PBDataType)10 }, c__imdesktop.GetCurrentApplication().sqlca);
			ls_memo = (PBString)lv_memo[0];
			c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)); //FormatChecked: ArenatoSupport CommandString: gf_checksql("")
			// A default memo is built only when the detail list has exactly one row and no stored
			// memo was found. With two or more detail rows and no stored memo, the memo stays
			// empty. For example, user U at location L gets "Generated by U at L location with
			// ..." under version ML, while other versions leave out the location part.
			if ((bool)(_parent.dw_details.RowCount() == 1) && (bool)c__gf_empty.gf_empty(ls_memo)) //FormatChecked: ArenatoSupport CommandString: if(Parent.dw_details.RowCount()=1and gf_empty(ls_memo)=true){
			{
				if (c__imdesktop.GetCurrentApplication().gs_torteniaversion == "ML") //FormatChecked: ArenatoSupport CommandString: if((c__imdesktop.GetCurrentApplication().gs_torteniaversion)="ML"){
				{
					ls_memo = "Generated by " + _parent.is_user_name + " at " + _parent.is_location_name + " location with TorteNia"; //FormatChecked: ArenatoSupport CommandString: ls_memo="Generated by "+Parent.is_user_name+" at "+Parent.is_location_name+" location with TorteNia"
				}
				else
				{
					ls_memo = "Generated by " + _parent.is_user_name + " with TorteNia"; //FormatChecked: ArenatoSupport CommandString: ls_memo="Generated by "+Parent.is_user_name+" with TorteNia"
				}
			}
			// Pos returns 0 when is_list_id has no comma, meaning it holds a single id. Only then
			// is the user name filled in; for a comma-separated list, systemuser_name is left
			// unset.
			if (Sybase.PowerBuilder.PBSystemFunctions.Pos(_parent.is_list_id, ",") == 0) //FormatChecked: ArenatoSupport CommandString: if(Pos(Parent.is_list_id,",")=0){
			{
				SetItem(ll_row, "systemuser_name", _parent.is_user_name); //FormatChecked: ArenatoSupport CommandString: SetItem(ll_row,"systemuser_name",Parent.is_user_name)
			}
			SetItem(ll_row, "refnumber", _parent.is_refnumber); //FormatChecked: ArenatoSupport CommandString: SetItem(ll_row,"refnumber",Parent.is_refnumber)       
			// Row 1 is the same row as ll_row here, because the Reset above leaves the inserted
			// row as the only one.
			SetItem(1, "inventoryadjustment_memo", ls_memo); //FormatChecked: ArenatoSupport CommandString: SetItem(1,"inventoryadjustment_memo",ls_memo)

			// Version SL always hides the location field and its label. Other versions show them
			// only when the location name in upper case equals MAIN, so "main" or "Main" also show
			// them.
			if (c__imdesktop.GetCurrentApplication().gs_torteniaversion == "SL") //FormatChecked: ArenatoSupport CommandString: if((c__imdesktop.GetCurrentApplication().gs_torteniaversion)="SL"){
			{
				ls_modify = Modify("location_name.Visible=0 t_location.Visible=0"); //FormatChecked: ArenatoSupport CommandString: ls_modify=Modify("location_name.Visible=0 t_location.Visible=0")
			}
			else if (Sybase.PowerBuilder.PBSystemFunctions.Upper(_parent.is_location_name) == "MAIN") //FormatChecked: ArenatoSupport CommandString: if(Upper(Parent.is_location_name)="MAIN"){
			{
				ls_modify = Modify("location_name.Visible=1 t_location.Visible=1"); //FormatChecked: ArenatoSupport CommandString: ls_modify=Modify("location_name.Visible=1 t_location.Visible=1")
			}
			else
			{
				ls_modify = Modify("location_name.Visible=0 t_location.Visible=0"); //FormatChecked: ArenatoSupport CommandString: ls_modify=Modify("location_name.Visible=0 t_location.Visible=0")
			}
			this.SetRedraw(true); //FormatChecked: ArenatoSupport CommandString: SetRedraw(true)
			// After a successful build this returns 1, because the header holds the single
			// inserted row.
			return RowCount(); //FormatChecked: ArenatoSupport CommandString: Return - RowCount()
		}

		/// <summary>
		/// Sets the header's geometry, border style and d_inventory_adjustment_header data object.
		/// No event handlers are attached here, so ue_retrieve runs only when something else calls
		/// or triggers it.
		/// </summary>
		void _init()
		{
			this.Y = new PBInt(20);
			this.Width = new PBInt(3305);
			this.Height = new PBInt(2060);
			this.TabOrder = new PBInt(10);
			this.Title = new PBString("none");
			this.DataObject = new PBString("d_inventory_adjustment_header");
			this.Border = new PBBoolean(false);
			this.LiveScroll = new PBBoolean(true);
			this.BorderStyle = new PBBorderStyleValue((PBBorderStyle)5);
			OnInitialUpdate();
		}

		public c__dw_header()
		{
			_init();
		}
	}
}
