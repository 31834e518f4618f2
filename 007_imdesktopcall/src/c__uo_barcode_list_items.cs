[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new  object[] { "Width", 2665,  typeof(Sybase.PowerBuilder.PBInt), "Height", 1312,  typeof(Sybase.PowerBuilder.PBInt), "BackColor", 67108864,  typeof(Sybase.PowerBuilder.PBLong), "Text", "none",  typeof(Sybase.PowerBuilder.PBString), "TabTextColor", 33554432,  typeof(Sybase.PowerBuilder.PBLong), "PictureMaskColor", 536870912,  typeof(Sybase.PowerBuilder.PBLong) })]
[Sybase.PowerBuilder.PBGroupAttribute("uo_barcode_list_items", Sybase.PowerBuilder.PBGroupType.UserObject, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
public partial class c__uo_barcode_list_items : Sybase.PowerBuilder.Win.PBUserObject
{
	# region Fields

	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new  object[] { "Visible", false,  typeof(Sybase.PowerBuilder.PBBoolean), "X", 965,  typeof(Sybase.PowerBuilder.PBInt), "Y", 568,  typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 40,  typeof(Sybase.PowerBuilder.PBInt), "BringToTop", true,  typeof(Sybase.PowerBuilder.PBBoolean), "is_text", "Refreshing...",  typeof(Sybase.PowerBuilder.PBString) })]
	public partial class c__uo_refresh:c__uo_status
	{
		# region Methods

		// Teardown does nothing beyond the base class. This nested status control is declared
		// hidden (Visible false) with the text "Refreshing...". uf_refresh shows it only while the
		// list reloads. BringToTop is set in its attribute, so it sits over the other controls
		// while visible.
		[Sybase.PowerBuilder.PBEventAttribute("destroy")]
		public override void destroy()
		{
			base.destroy();
		}

		#endregion
		# region Constructors



		public c__uo_refresh() { _init(); }
		#endregion
	}


	// The Search button turns the text in sle_search and the field chosen in ddlb_list into a
	// DataWindow filter clause. It stores the clause in the parent's is_filter and reapplies the
	// filter, sort and current item. Pressing Enter in sle_search runs this same handler through
	// ue_processenter.
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new  object[] { "X", 1559,  typeof(Sybase.PowerBuilder.PBInt), "Y", 132,  typeof(Sybase.PowerBuilder.PBInt), "Width", 288,  typeof(Sybase.PowerBuilder.PBInt), "Height", 100,  typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 10,  typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10,  typeof(Sybase.PowerBuilder.PBInt), "Weight", 400,  typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma",  typeof(Sybase.PowerBuilder.PBString), "Text", "Search",  typeof(Sybase.PowerBuilder.PBString) })]
	public class c__cb_search:Sybase.PowerBuilder.Win.PBCommandButton
	{
		# region Methods

		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)8)]
		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		public override   Sybase.PowerBuilder.PBLong clicked()
		{
			Sybase.PowerBuilder.PBString ls_barcode = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_filter = Sybase.PowerBuilder.PBString.DefaultValue;
			    // ls_listid and ls_um start as empty strings. They keep that value when dw_list
			    // has no current row and are passed to uf_row_choose that way.
			    Sybase.PowerBuilder.PBString ls_listid = new  Sybase.PowerBuilder.PBString("");
			Sybase.PowerBuilder.PBString ls_um = new  Sybase.PowerBuilder.PBString("");
			Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_return = Sybase.PowerBuilder.PBLong.DefaultValue;

			((c__uo_barcode_list_items)this.Parent).dw_list.AcceptText();
			// The AcceptText call just above pushes any half-typed cell edit through itemchanged
			// validation, so the keys read next come from accepted data. GetRow returns 0 when
			// there is no current row, and the test below then skips reading keys.
			ll_row = ((c__uo_barcode_list_items)this.Parent).dw_list.GetRow();
			if (ll_row > new  Sybase.PowerBuilder.PBInt(0)) {
				// The current item's listId and um_id are captured before filtering, because
				// filtering and sorting renumber the rows. uf_row_choose later uses the list id to
				// bring focus back to the same item if it survives the new filter.
				ls_listid = (Sybase.PowerBuilder.PBString)((c__uo_barcode_list_items)this.Parent).dw_list.GetItemString(ll_row, new  Sybase.PowerBuilder.PBString("listId"));
				ls_um = (Sybase.PowerBuilder.PBString)((c__uo_barcode_list_items)this.Parent).dw_list.GetItemString(ll_row, new  Sybase.PowerBuilder.PBString("um_id"));
			}

			// The search text is trimmed and uppercased so it can be compared with upper(column)
			// inside the filter, which makes the match ignore case. For example, "  ab12 " becomes
			// "AB12".
			ls_barcode = Sybase.PowerBuilder.PBSystemFunctions.Upper(Sybase.PowerBuilder.PBSystemFunctions.Trim(((c__uo_barcode_list_items)this.Parent).sle_search.Text));
			// A blank search box returns at once with nothing changed: no filter, sort or button
			// state is touched. Clear Filter is the way back to the full list.
			if (ls_barcode == new  Sybase.PowerBuilder.PBString("")) {
				return new  Sybase.PowerBuilder.PBLong(0);
			}
			// The uppercased text goes through gf_preparestringforsearching before it is placed
			// between quotes in the filter expression.
			ls_barcode = (Sybase.PowerBuilder.PBString)c__gf_preparestringforsearching.gf_preparestringforsearching(ls_barcode);
			// The field to search comes from the drop-down's displayed text. The comparisons below
			// must therefore match, letter for letter, the labels added in the parent's
			// constructor.
			Sybase.PowerBuilder.PBString ls_searchtext = ((c__uo_barcode_list_items)this.Parent).ddlb_list.Text;

			// "All fields" ORs one LIKE test per column over seven columns: name, purchasedesc,
			// prefvendor, manufacturer, unitofmeasure, umset_name and barcode. Each pattern puts %
			// on both sides of the text, so "AB12" matches any value that contains AB12 anywhere.
			if (ls_searchtext == new  Sybase.PowerBuilder.PBString("All fields")) {
				ls_filter = new  Sybase.PowerBuilder.PBString("(upper(name) like '%") + ls_barcode + new  Sybase.PowerBuilder.PBString("%')") + new  Sybase.PowerBuilder.PBString(" or ") + new  Sybase.PowerBuilder.PBString("(upper(purchasedesc) like '%") + ls_barcode + new  Sybase.PowerBuilder.PBString("%')") + new  Sybase.PowerBuilder.PBString(" or ") + new  Sybase.PowerBuilder.PBString("(upper(prefvendor) like '%") + ls_barcode + new  Sybase.PowerBuilder.PBString("%')") + new  Sybase.PowerBuilder.PBString(" or ") + new  Sybase.PowerBuilder.PBString("(upper(manufacturer) like '%") + ls_barcode + new  Sybase.PowerBuilder.PBString("%')") + new  Sybase.PowerBuilder.PBString(" or ") + new  Sybase.PowerBuilder.PBString("(upper(unitofmeasure) like '%") + ls_barcode + new  Sybase.PowerBuilder.PBString("%')") + new  Sybase.PowerBuilder.PBString(" or ") + new  Sybase.PowerBuilder.PBString("(upper(umset_name) like '%") + ls_barcode + new  Sybase.PowerBuilder.PBString("%')") + new  Sybase.PowerBuilder.PBString(" or ") + new  Sybase.PowerBuilder.PBString("(upper(barcode) like '%") + ls_barcode + new  Sybase.PowerBuilder.PBString("%')");
			} else if (ls_searchtext == new  Sybase.PowerBuilder.PBString("Barcode")) {
				// Each single-field choice builds one LIKE clause for its own column. For example,
				// Barcode with "AB12" gives (upper(barcode) like '%AB12%').
				ls_filter = new  Sybase.PowerBuilder.PBString("(upper(barcode) like '%") + ls_barcode + new  Sybase.PowerBuilder.PBString("%')");
			} else if (ls_searchtext == new  Sybase.PowerBuilder.PBString("Item Name/Number")) {
				ls_filter = new  Sybase.PowerBuilder.PBString("(upper(name) like '%") + ls_barcode + new  Sybase.PowerBuilder.PBString("%')");
			} else if (ls_searchtext == new  Sybase.PowerBuilder.PBString("Man. Part Number")) {
				// "Man. Part Number" filters the manufacturer column, the same column the All
				// fields branch tests for it.
				ls_filter = new  Sybase.PowerBuilder.PBString("(upper(manufacturer) like '%") + ls_barcode + new  Sybase.PowerBuilder.PBString("%')");
			} else if (ls_searchtext == new  Sybase.PowerBuilder.PBString("Preferred Vendor")) {
				ls_filter = new  Sybase.PowerBuilder.PBString("(upper(prefvendor) like '%") + ls_barcode + new  Sybase.PowerBuilder.PBString("%')");
			} else if (ls_searchtext == new  Sybase.PowerBuilder.PBString("Purchase Description")) {
				ls_filter = new  Sybase.PowerBuilder.PBString("(upper(purchasedesc) like '%") + ls_barcode + new  Sybase.PowerBuilder.PBString("%')");
			} else if (ls_searchtext == new  Sybase.PowerBuilder.PBString("U/M")) {
				ls_filter = new  Sybase.PowerBuilder.PBString("(upper(unitofmeasure) like '%") + ls_barcode + new  Sybase.PowerBuilder.PBString("%')");
			} else if (ls_searchtext == new  Sybase.PowerBuilder.PBString("U/M Set")) {
				// "U/M Set" filters umset_name. If the drop-down text matches none of these eight
				// labels, no branch runs and ls_filter keeps the value it was declared with.
				ls_filter = new  Sybase.PowerBuilder.PBString("(upper(umset_name) like '%") + ls_barcode + new  Sybase.PowerBuilder.PBString("%')");
			}

			((c__uo_barcode_list_items)this.Parent).is_filter = ls_filter;
			((c__uo_barcode_list_items)this.Parent).dw_list.SetRedraw(new  Sybase.PowerBuilder.PBBoolean(false));
			((c__uo_barcode_list_items)this.Parent).uf_setfilter();
			((c__uo_barcode_list_items)this.Parent).dw_list.SetSort(new  Sybase.PowerBuilder.PBString("#1 A, #2 A, #3 A"));
			((c__uo_barcode_list_items)this.Parent).dw_list.Sort();

			((c__uo_barcode_list_items)this.Parent).uf_row_choose(ls_listid, ls_um);
			((c__uo_barcode_list_items)this.Parent).dw_list.SetRedraw(new  Sybase.PowerBuilder.PBBoolean(true));

			((c__uo_barcode_list_items)this.Parent).cb_reset.Enabled = new  Sybase.PowerBuilder.PBBoolean(true);

			// Before this return, the clause is stored in is_filter rather than applied directly,
			// so uf_setfilter can append the IsActive condition. Redraw stays off while the code
			// filters, sorts by the first three columns ascending and refocuses the saved item.
			// Clear Filter is then enabled because a search filter is now in effect.
			return new  Sybase.PowerBuilder.PBLong(0);
		}

		#endregion
		# region Constructors



		public c__cb_search() { _init(); }
		#endregion

		# region Methods

		// _init applies the same position, size, tab order and font values that the class
		// attribute lists. It then subscribes clicked to ClickedEvent; without that subscription a
		// click on the button would not run the search.
		private void _init() {
			this.X = (Sybase.PowerBuilder.PBInt)1559;
			this.Y = (Sybase.PowerBuilder.PBInt)132;
			this.Width = (Sybase.PowerBuilder.PBInt)288;
			this.Height = (Sybase.PowerBuilder.PBInt)100;
			this.TabOrder = (Sybase.PowerBuilder.PBInt)10;
			this.TextSize = (Sybase.PowerBuilder.PBInt)(-10);
			this.Weight = (Sybase.PowerBuilder.PBInt)400;
			this.FontCharSet = Sybase.PowerBuilder.PBFontCharSetValue.NewPBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.PBFONTCHARSET_RUSSIAN);
			this.FontPitch = Sybase.PowerBuilder.PBFontPitchValue.NewPBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.PBFONTPITCH_VARIABLE);
			this.FontFamily = Sybase.PowerBuilder.PBFontFamilyValue.NewPBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.PBFONT_SWISS);
			this.FaceName = (Sybase.PowerBuilder.PBString)"Tahoma";
			this.Text = (Sybase.PowerBuilder.PBString)"Search";
			ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
			;
			OnInitialUpdate();
		}

		#endregion
	}


	// st_1 is a static label reading "in" and has no behaviour. Its X of 777 lies between the end
	// of sle_search (261 + 402 = 663) and the start of ddlb_list at 850, so it reads between the
	// text box and the field picker.
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new  object[] { "X", 777,  typeof(Sybase.PowerBuilder.PBInt), "Y", 148,  typeof(Sybase.PowerBuilder.PBInt), "Width", 59,  typeof(Sybase.PowerBuilder.PBInt), "Height", 76,  typeof(Sybase.PowerBuilder.PBInt), "TextSize", -8,  typeof(Sybase.PowerBuilder.PBInt), "Weight", 400,  typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma",  typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432,  typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864,  typeof(Sybase.PowerBuilder.PBLong), "Text", "in",  typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false,  typeof(Sybase.PowerBuilder.PBBoolean) })]
	public class c__st_1:Sybase.PowerBuilder.Win.PBStaticText
	{
		# region Constructors



		public c__st_1() { _init(); }
		#endregion

		# region Methods

		private void _init() {
			this.X = (Sybase.PowerBuilder.PBInt)777;
			this.Y = (Sybase.PowerBuilder.PBInt)148;
			this.Width = (Sybase.PowerBuilder.PBInt)59;
			this.Height = (Sybase.PowerBuilder.PBInt)76;
			this.TextSize = (Sybase.PowerBuilder.PBInt)(-8);
			this.Weight = (Sybase.PowerBuilder.PBInt)400;
			this.FontCharSet = Sybase.PowerBuilder.PBFontCharSetValue.NewPBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.PBFONTCHARSET_RUSSIAN);
			this.FontPitch = Sybase.PowerBuilder.PBFontPitchValue.NewPBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.PBFONTPITCH_VARIABLE);
			this.FontFamily = Sybase.PowerBuilder.PBFontFamilyValue.NewPBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.PBFONT_SWISS);
			this.FaceName = (Sybase.PowerBuilder.PBString)"Tahoma";
			this.TextColor = new  Sybase.PowerBuilder.PBLong(33554432);
			this.BackColor = new  Sybase.PowerBuilder.PBLong(67108864);
			this.Text = (Sybase.PowerBuilder.PBString)"in";
			// FocusRectangle is turned off so the label never draws a focus outline; the other
			// static labels in this object repeat the same setting.
			FocusRectangle = false;
			;
			OnInitialUpdate();
		}

		#endregion
	}

	// st_2 is the "Look for" label at X 41, to the left of sle_search at X 261, on roughly the
	// same row.
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new  object[] { "X", 41,  typeof(Sybase.PowerBuilder.PBInt), "Y", 152,  typeof(Sybase.PowerBuilder.PBInt), "Width", 192,  typeof(Sybase.PowerBuilder.PBInt), "Height", 64,  typeof(Sybase.PowerBuilder.PBInt), "TextSize", -8,  typeof(Sybase.PowerBuilder.PBInt), "Weight", 400,  typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma",  typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432,  typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864,  typeof(Sybase.PowerBuilder.PBLong), "Text", "Look for",  typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false,  typeof(Sybase.PowerBuilder.PBBoolean) })]
	public class c__st_2:Sybase.PowerBuilder.Win.PBStaticText
	{
		# region Constructors



		public c__st_2() { _init(); }
		#endregion

		# region Methods

		private void _init() {
			this.X = (Sybase.PowerBuilder.PBInt)41;
			this.Y = (Sybase.PowerBuilder.PBInt)152;
			this.Width = (Sybase.PowerBuilder.PBInt)192;
			this.Height = (Sybase.PowerBuilder.PBInt)64;
			this.TextSize = (Sybase.PowerBuilder.PBInt)(-8);
			this.Weight = (Sybase.PowerBuilder.PBInt)400;
			this.FontCharSet = Sybase.PowerBuilder.PBFontCharSetValue.NewPBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.PBFONTCHARSET_RUSSIAN);
			this.FontPitch = Sybase.PowerBuilder.PBFontPitchValue.NewPBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.PBFONTPITCH_VARIABLE);
			this.FontFamily = Sybase.PowerBuilder.PBFontFamilyValue.NewPBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.PBFONT_SWISS);
			this.FaceName = (Sybase.PowerBuilder.PBString)"Tahoma";
			this.TextColor = new  Sybase.PowerBuilder.PBLong(33554432);
			this.BackColor = new  Sybase.PowerBuilder.PBLong(67108864);
			this.Text = (Sybase.PowerBuilder.PBString)"Look for";
			FocusRectangle = false;
			;
			OnInitialUpdate();
		}

		#endregion
	}


	// sle_search holds the search text, limited to 60 characters. Pressing Enter runs the same
	// search as the Search button through ue_processenter.
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new  object[] { "X", 261,  typeof(Sybase.PowerBuilder.PBInt), "Y", 140,  typeof(Sybase.PowerBuilder.PBInt), "Width", 402,  typeof(Sybase.PowerBuilder.PBInt), "Height", 84,  typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 30,  typeof(Sybase.PowerBuilder.PBInt), "TextSize", -8,  typeof(Sybase.PowerBuilder.PBInt), "Weight", 400,  typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma",  typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432,  typeof(Sybase.PowerBuilder.PBLong), "Limit", 60,  typeof(Sybase.PowerBuilder.PBInt) })]
	public class c__sle_search:Sybase.PowerBuilder.Win.PBSingleLineEdit
	{
		# region Methods

		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)310)]
		[Sybase.PowerBuilder.PBEventAttribute("ue_processenter")]
		public virtual   Sybase.PowerBuilder.PBLong ue_processenter(Sybase.PowerBuilder.PBKeyCodeValue key, Sybase.PowerBuilder.PBULong keyflags)
		{
			// Only the Return key acts; every other key returns 0 and is left to the control. The
			// search handler is called as a plain method, so it finishes before focus comes back
			// here.
			if (key == new  Sybase.PowerBuilder.PBKeyCodeValue(Sybase.PowerBuilder.PBKeyCode.PBKEY_RETURN)) {
				((c__uo_barcode_list_items)this.Parent).cb_search.clicked();
				this.SetFocus();
				// Selecting characters 1 through 100 covers the whole entry because Limit caps it
				// at 60. The next typed text therefore replaces the previous search.
				SelectText((Sybase.PowerBuilder.PBULong)new  Sybase.PowerBuilder.PBInt(1), (Sybase.PowerBuilder.PBULong)new  Sybase.PowerBuilder.PBInt(100));
			}
			return new  Sybase.PowerBuilder.PBLong(0);
		}

		#endregion
		# region Constructors



		public c__sle_search() { _init(); }
		#endregion

		# region Methods

		private void _init() {
			this.X = (Sybase.PowerBuilder.PBInt)261;
			this.Y = (Sybase.PowerBuilder.PBInt)140;
			this.Width = (Sybase.PowerBuilder.PBInt)402;
			this.Height = (Sybase.PowerBuilder.PBInt)84;
			this.TabOrder = (Sybase.PowerBuilder.PBInt)30;
			this.TextSize = (Sybase.PowerBuilder.PBInt)(-8);
			this.Weight = (Sybase.PowerBuilder.PBInt)400;
			this.FontCharSet = Sybase.PowerBuilder.PBFontCharSetValue.NewPBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.PBFONTCHARSET_RUSSIAN);
			this.FontPitch = Sybase.PowerBuilder.PBFontPitchValue.NewPBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.PBFONTPITCH_VARIABLE);
			this.FontFamily = Sybase.PowerBuilder.PBFontFamilyValue.NewPBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.PBFONT_SWISS);
			this.FaceName = (Sybase.PowerBuilder.PBString)"Tahoma";
			this.TextColor = new  Sybase.PowerBuilder.PBLong(33554432);
			// Limit 60 is what keeps the SelectText range in ue_processenter wide enough to select
			// the full entry.
			this.Limit = (Sybase.PowerBuilder.PBInt)60;
			this.BorderStyle = Sybase.PowerBuilder.PBBorderStyleValue.NewPBBorderStyleValue(Sybase.PowerBuilder.PBBorderStyle.StyleLowered);
			OnInitialUpdate();
		}

		#endregion
	}


	// Clear Filter starts disabled. Search enables it, while this button, uf_refresh and the
	// constructor disable it, so it is clickable only while a search filter is in place.
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new  object[] { "X", 1929,  typeof(Sybase.PowerBuilder.PBInt), "Y", 132,  typeof(Sybase.PowerBuilder.PBInt), "Width", 343,  typeof(Sybase.PowerBuilder.PBInt), "Height", 100,  typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 10,  typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10,  typeof(Sybase.PowerBuilder.PBInt), "Weight", 400,  typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma",  typeof(Sybase.PowerBuilder.PBString), "Enabled", false,  typeof(Sybase.PowerBuilder.PBBoolean), "Text", "Clear Filter",  typeof(Sybase.PowerBuilder.PBString) })]
	public class c__cb_reset:Sybase.PowerBuilder.Win.PBCommandButton
	{
		# region Methods

		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)8)]
		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		public override   Sybase.PowerBuilder.PBLong clicked()
		{
			Sybase.PowerBuilder.PBString ls_listid = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_um = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_return = Sybase.PowerBuilder.PBLong.DefaultValue;

			// The current row's listid and um_id are read before the filter changes, so the same
			// item can be refocused after all rows come back. With no current row, both keys keep
			// their declared values.
			if (((c__uo_barcode_list_items)this.Parent).dw_list.GetRow() > new  Sybase.PowerBuilder.PBInt(0)) {
				ll_row = ((c__uo_barcode_list_items)this.Parent).dw_list.GetRow();
				ls_listid = (Sybase.PowerBuilder.PBString)((c__uo_barcode_list_items)this.Parent).dw_list.GetItemString(ll_row, new  Sybase.PowerBuilder.PBString("listid"));
				ls_um = (Sybase.PowerBuilder.PBString)((c__uo_barcode_list_items)this.Parent).dw_list.GetItemString(ll_row, new  Sybase.PowerBuilder.PBString("um_id"));
			}

			((c__uo_barcode_list_items)this.Parent).is_filter = new  Sybase.PowerBuilder.PBString("1 = 1");
			((c__uo_barcode_list_items)this.Parent).dw_list.SetRedraw(new  Sybase.PowerBuilder.PBBoolean(false));
			((c__uo_barcode_list_items)this.Parent).uf_setfilter();
			((c__uo_barcode_list_items)this.Parent).dw_list.SetSort(new  Sybase.PowerBuilder.PBString("#1 A, #2 A, #3 A"));
			((c__uo_barcode_list_items)this.Parent).dw_list.Sort();
			((c__uo_barcode_list_items)this.Parent).sle_search.Text = (Sybase.PowerBuilder.PBString)"";
			((c__uo_barcode_list_items)this.Parent).ddlb_list.SelectItem(((c__uo_barcode_list_items)this.Parent).ddlb_list.text(new  Sybase.PowerBuilder.PBInt(1)), new  Sybase.PowerBuilder.PBInt(1));
			((c__uo_barcode_list_items)this.Parent).uf_row_choose(ls_listid, ls_um);
			((c__uo_barcode_list_items)this.Parent).dw_list.SetRedraw(new  Sybase.PowerBuilder.PBBoolean(true));
			((c__uo_barcode_list_items)this.Parent).cb_reset.Enabled = new  Sybase.PowerBuilder.PBBoolean(false);

			// The steps above reset is_filter to "1 = 1", which is true for every row, so
			// uf_setfilter leaves only the IsActive test. They then re-sort by the first three
			// columns, empty the search box and reselect the first drop-down entry ("All fields",
			// as filled by the constructor). Finally they refocus the saved item and disable this
			// button until the next search.
			return new  Sybase.PowerBuilder.PBLong(0);
		}

		#endregion
		# region Constructors



		public c__cb_reset() { _init(); }
		#endregion

		# region Methods

		private void _init() {
			this.X = (Sybase.PowerBuilder.PBInt)1929;
			this.Y = (Sybase.PowerBuilder.PBInt)132;
			this.Width = (Sybase.PowerBuilder.PBInt)343;
			this.Height = (Sybase.PowerBuilder.PBInt)100;
			this.TabOrder = (Sybase.PowerBuilder.PBInt)10;
			this.TextSize = (Sybase.PowerBuilder.PBInt)(-10);
			this.Weight = (Sybase.PowerBuilder.PBInt)400;
			this.FontCharSet = Sybase.PowerBuilder.PBFontCharSetValue.NewPBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.PBFONTCHARSET_RUSSIAN);
			this.FontPitch = Sybase.PowerBuilder.PBFontPitchValue.NewPBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.PBFONTPITCH_VARIABLE);
			this.FontFamily = Sybase.PowerBuilder.PBFontFamilyValue.NewPBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.PBFONT_SWISS);
			this.FaceName = (Sybase.PowerBuilder.PBString)"Tahoma";
			// The button starts disabled, so it stays off until a search has actually applied a
			// filter.
			this.Enabled = (Sybase.PowerBuilder.PBBoolean)false;
			this.Text = (Sybase.PowerBuilder.PBString)"Clear Filter";
			ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
			;
			OnInitialUpdate();
		}

		#endregion
	}


	// ddlb_list starts empty. The parent's constructor fills it with the eight search-field labels
	// and selects the first, and cb_search compares its Text against those same labels.
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new  object[] { "X", 850,  typeof(Sybase.PowerBuilder.PBInt), "Y", 140,  typeof(Sybase.PowerBuilder.PBInt), "Width", 622,  typeof(Sybase.PowerBuilder.PBInt), "Height", 612,  typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 20,  typeof(Sybase.PowerBuilder.PBInt), "TextSize", -8,  typeof(Sybase.PowerBuilder.PBInt), "Weight", 400,  typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma",  typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432,  typeof(Sybase.PowerBuilder.PBLong) })]
	public class c__ddlb_list:Sybase.PowerBuilder.Win.PBDropDownListBox
	{
		# region Constructors



		public c__ddlb_list() { _init(); }
		#endregion

		# region Methods

		private void _init() {
			this.X = (Sybase.PowerBuilder.PBInt)850;
			this.Y = (Sybase.PowerBuilder.PBInt)140;
			this.Width = (Sybase.PowerBuilder.PBInt)622;
			this.Height = (Sybase.PowerBuilder.PBInt)612;
			this.TabOrder = (Sybase.PowerBuilder.PBInt)20;
			this.TextSize = (Sybase.PowerBuilder.PBInt)(-8);
			this.Weight = (Sybase.PowerBuilder.PBInt)400;
			this.FontCharSet = Sybase.PowerBuilder.PBFontCharSetValue.NewPBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.PBFONTCHARSET_RUSSIAN);
			this.FontPitch = Sybase.PowerBuilder.PBFontPitchValue.NewPBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.PBFONTPITCH_VARIABLE);
			this.FontFamily = Sybase.PowerBuilder.PBFontFamilyValue.NewPBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.PBFONT_SWISS);
			this.FaceName = (Sybase.PowerBuilder.PBString)"Tahoma";
			this.TextColor = new  Sybase.PowerBuilder.PBLong(33554432);
			this.BorderStyle = Sybase.PowerBuilder.PBBorderStyleValue.NewPBBorderStyleValue(Sybase.PowerBuilder.PBBorderStyle.StyleLowered);
			OnInitialUpdate();
		}

		#endregion
	}


	// The "UNKNOWN" text shows until uf_refresh reads the Generate.Barcode configuration value and
	// replaces it with ENABLED or DISABLED. The constructor does not change this label.
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new  object[] { "X", 37,  typeof(Sybase.PowerBuilder.PBInt), "Y", 48,  typeof(Sybase.PowerBuilder.PBInt), "Width", 1536,  typeof(Sybase.PowerBuilder.PBInt), "Height", 52,  typeof(Sybase.PowerBuilder.PBInt), "TextSize", -8,  typeof(Sybase.PowerBuilder.PBInt), "Weight", 400,  typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma",  typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432,  typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864,  typeof(Sybase.PowerBuilder.PBLong), "Text", "Automatically generate barcodes for new items: UNKNOWN",  typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false,  typeof(Sybase.PowerBuilder.PBBoolean) })]
	public class c__st_auto_generate:Sybase.PowerBuilder.Win.PBStaticText
	{
		# region Constructors



		public c__st_auto_generate() { _init(); }
		#endregion

		# region Methods

		private void _init() {
			this.X = (Sybase.PowerBuilder.PBInt)37;
			this.Y = (Sybase.PowerBuilder.PBInt)48;
			this.Width = (Sybase.PowerBuilder.PBInt)1536;
			this.Height = (Sybase.PowerBuilder.PBInt)52;
			this.TextSize = (Sybase.PowerBuilder.PBInt)(-8);
			this.Weight = (Sybase.PowerBuilder.PBInt)400;
			this.FontCharSet = Sybase.PowerBuilder.PBFontCharSetValue.NewPBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.PBFONTCHARSET_RUSSIAN);
			this.FontPitch = Sybase.PowerBuilder.PBFontPitchValue.NewPBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.PBFONTPITCH_VARIABLE);
			this.FontFamily = Sybase.PowerBuilder.PBFontFamilyValue.NewPBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.PBFONT_SWISS);
			this.FaceName = (Sybase.PowerBuilder.PBString)"Tahoma";
			this.TextColor = new  Sybase.PowerBuilder.PBLong(33554432);
			this.BackColor = new  Sybase.PowerBuilder.PBLong(67108864);
			this.Text = (Sybase.PowerBuilder.PBString)"Automatically generate barcodes for new items: UNKNOWN";
			FocusRectangle = false;
			;
			OnInitialUpdate();
		}

		#endregion
	}


	// Refresh reloads the list through uf_refresh. That method may first ask whether to save
	// pending barcode edits and may stop there if the user cancels.
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new  object[] { "X", 2354,  typeof(Sybase.PowerBuilder.PBInt), "Y", 132,  typeof(Sybase.PowerBuilder.PBInt), "Width", 288,  typeof(Sybase.PowerBuilder.PBInt), "Height", 100,  typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 10,  typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10,  typeof(Sybase.PowerBuilder.PBInt), "Weight", 400,  typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma",  typeof(Sybase.PowerBuilder.PBString), "Text", "Refresh",  typeof(Sybase.PowerBuilder.PBString) })]
	public class c__cb_refresh:Sybase.PowerBuilder.Win.PBCommandButton
	{
		# region Methods

		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)8)]
		public override   Sybase.PowerBuilder.PBLong clicked()
		{
			Sybase.PowerBuilder.PBLong ll_none = Sybase.PowerBuilder.PBLong.DefaultValue;

			((c__uo_barcode_list_items)this.Parent).uf_refresh();

			return new  Sybase.PowerBuilder.PBLong(0);
		}

		#endregion
		# region Constructors



		public c__cb_refresh() { _init(); }
		#endregion

		# region Methods

		private void _init() {
			this.X = (Sybase.PowerBuilder.PBInt)2354;
			this.Y = (Sybase.PowerBuilder.PBInt)132;
			this.Width = (Sybase.PowerBuilder.PBInt)288;
			this.Height = (Sybase.PowerBuilder.PBInt)100;
			this.TabOrder = (Sybase.PowerBuilder.PBInt)10;
			this.TextSize = (Sybase.PowerBuilder.PBInt)(-10);
			this.Weight = (Sybase.PowerBuilder.PBInt)400;
			this.FontCharSet = Sybase.PowerBuilder.PBFontCharSetValue.NewPBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.PBFONTCHARSET_RUSSIAN);
			this.FontPitch = Sybase.PowerBuilder.PBFontPitchValue.NewPBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.PBFONTPITCH_VARIABLE);
			this.FontFamily = Sybase.PowerBuilder.PBFontFamilyValue.NewPBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.PBFONT_SWISS);
			this.FaceName = (Sybase.PowerBuilder.PBString)"Tahoma";
			this.Text = (Sybase.PowerBuilder.PBString)"Refresh";
			ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
			;
			OnInitialUpdate();
		}

		#endregion
	}

	// Include inactive decides whether rows with IsActive 0 are shown. uf_setfilter reads this
	// box's Checked value every time any filter is applied, so the choice also holds across later
	// searches and resets.
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new  object[] { "X", 32,  typeof(Sybase.PowerBuilder.PBInt), "Y", 1232,  typeof(Sybase.PowerBuilder.PBInt), "Width", 471,  typeof(Sybase.PowerBuilder.PBInt), "Height", 76,  typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 70,  typeof(Sybase.PowerBuilder.PBInt), "TextSize", -8,  typeof(Sybase.PowerBuilder.PBInt), "Weight", 400,  typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma",  typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432,  typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864,  typeof(Sybase.PowerBuilder.PBLong), "Text", "Include in&active",  typeof(Sybase.PowerBuilder.PBString) })]
	public class c__cbx_inactive:Sybase.PowerBuilder.Win.PBCheckBox
	{
		# region Methods

		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)8)]
		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		public override   Sybase.PowerBuilder.PBLong clicked()
		{
			Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBString ls_listid = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_um = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_return = Sybase.PowerBuilder.PBLong.DefaultValue;

			// The current item's keys are captured only when dw_list has rows, before the filter
			// is rebuilt and the rows are renumbered.
			if (((c__uo_barcode_list_items)this.Parent).dw_list.RowCount() > new  Sybase.PowerBuilder.PBInt(0)) {
				ll_row = ((c__uo_barcode_list_items)this.Parent).dw_list.GetRow();
				ls_listid = (Sybase.PowerBuilder.PBString)((c__uo_barcode_list_items)this.Parent).dw_list.GetItemString(ll_row, new  Sybase.PowerBuilder.PBString("listId"));
				ls_um = (Sybase.PowerBuilder.PBString)((c__uo_barcode_list_items)this.Parent).dw_list.GetItemString(ll_row, new  Sybase.PowerBuilder.PBString("um_id"));
			}
			((c__uo_barcode_list_items)this.Parent).dw_list.SetRedraw(new  Sybase.PowerBuilder.PBBoolean(false));
			((c__uo_barcode_list_items)this.Parent).uf_setfilter();

			// When a list id was captured, the same item is looked up again by matching uppercased
			// ListID and um_id over the rows now in view. If the new filter hid it, Find gives 0
			// and focus goes to row 1 instead.
			if (ls_listid != new  Sybase.PowerBuilder.PBString("")) {
				ll_row = (Sybase.PowerBuilder.PBLong)((c__uo_barcode_list_items)this.Parent).dw_list.Find(new  Sybase.PowerBuilder.PBString("Upper(ListID) = Upper('") + ls_listid + new  Sybase.PowerBuilder.PBString("') and Upper(um_id) = Upper('") + c__gf_preparestringforsearching.gf_preparestringforsearching((Sybase.PowerBuilder.PBString)ls_um) + new  Sybase.PowerBuilder.PBString("')"), new  Sybase.PowerBuilder.PBInt(1), ((c__uo_barcode_list_items)this.Parent).dw_list.RowCount());
				if (ll_row > new  Sybase.PowerBuilder.PBInt(0)) {
					((c__uo_barcode_list_items)this.Parent).dw_list.rowfocuschanged(ll_row);
				} else {
					((c__uo_barcode_list_items)this.Parent).dw_list.rowfocuschanged(new  Sybase.PowerBuilder.PBInt(1));
				}
			}


			((c__uo_barcode_list_items)this.Parent).dw_list.SetRedraw(new  Sybase.PowerBuilder.PBBoolean(true));

			return new  Sybase.PowerBuilder.PBLong(0);
		}

		#endregion
		# region Constructors



		public c__cbx_inactive() { _init(); }
		#endregion

		# region Methods

		private void _init() {
			this.X = (Sybase.PowerBuilder.PBInt)32;
			this.Y = (Sybase.PowerBuilder.PBInt)1232;
			this.Width = (Sybase.PowerBuilder.PBInt)471;
			this.Height = (Sybase.PowerBuilder.PBInt)76;
			this.TabOrder = (Sybase.PowerBuilder.PBInt)70;
			this.TextSize = (Sybase.PowerBuilder.PBInt)(-8);
			this.Weight = (Sybase.PowerBuilder.PBInt)400;
			this.FontCharSet = Sybase.PowerBuilder.PBFontCharSetValue.NewPBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.PBFONTCHARSET_RUSSIAN);
			this.FontPitch = Sybase.PowerBuilder.PBFontPitchValue.NewPBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.PBFONTPITCH_VARIABLE);
			this.FontFamily = Sybase.PowerBuilder.PBFontFamilyValue.NewPBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.PBFONT_SWISS);
			this.FaceName = (Sybase.PowerBuilder.PBString)"Tahoma";
			this.TextColor = new  Sybase.PowerBuilder.PBLong(33554432);
			this.BackColor = new  Sybase.PowerBuilder.PBLong(67108864);
			this.Text = (Sybase.PowerBuilder.PBString)"Include in&active";
			ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
			;
			OnInitialUpdate();
		}

		#endregion
	}


	// st_3 labels the copy-number entry: its X of 41 and Y of 268 place it just left of
	// em_copynumber at X 562.
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new  object[] { "X", 41,  typeof(Sybase.PowerBuilder.PBInt), "Y", 268,  typeof(Sybase.PowerBuilder.PBInt), "Width", 489,  typeof(Sybase.PowerBuilder.PBInt), "Height", 64,  typeof(Sybase.PowerBuilder.PBInt), "TextSize", -8,  typeof(Sybase.PowerBuilder.PBInt), "Weight", 400,  typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma",  typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432,  typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864,  typeof(Sybase.PowerBuilder.PBLong), "Text", "Copy number of items",  typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false,  typeof(Sybase.PowerBuilder.PBBoolean) })]
	public class c__st_3:Sybase.PowerBuilder.Win.PBStaticText
	{
		# region Constructors



		public c__st_3() { _init(); }
		#endregion

		# region Methods

		private void _init() {
			this.X = (Sybase.PowerBuilder.PBInt)41;
			this.Y = (Sybase.PowerBuilder.PBInt)268;
			this.Width = (Sybase.PowerBuilder.PBInt)489;
			this.Height = (Sybase.PowerBuilder.PBInt)64;
			this.TextSize = (Sybase.PowerBuilder.PBInt)(-8);
			this.Weight = (Sybase.PowerBuilder.PBInt)400;
			this.FontCharSet = Sybase.PowerBuilder.PBFontCharSetValue.NewPBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.PBFONTCHARSET_RUSSIAN);
			this.FontPitch = Sybase.PowerBuilder.PBFontPitchValue.NewPBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.PBFONTPITCH_VARIABLE);
			this.FontFamily = Sybase.PowerBuilder.PBFontFamilyValue.NewPBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.PBFONT_SWISS);
			this.FaceName = (Sybase.PowerBuilder.PBString)"Tahoma";
			this.TextColor = new  Sybase.PowerBuilder.PBLong(33554432);
			this.BackColor = new  Sybase.PowerBuilder.PBLong(67108864);
			this.Text = (Sybase.PowerBuilder.PBString)"Copy number of items";
			FocusRectangle = false;
			;
			OnInitialUpdate();
		}

		#endregion
	}


	// em_copynumber accepts at most three digits through the ### mask, so entered values run from
	// 0 to 999. cb_set reads the text as an integer.
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new  object[] { "X", 562,  typeof(Sybase.PowerBuilder.PBInt), "Y", 252,  typeof(Sybase.PowerBuilder.PBInt), "Width", 137,  typeof(Sybase.PowerBuilder.PBInt), "Height", 84,  typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 20,  typeof(Sybase.PowerBuilder.PBInt), "TextSize", -8,  typeof(Sybase.PowerBuilder.PBInt), "Weight", 400,  typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma",  typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432,  typeof(Sybase.PowerBuilder.PBLong), "Mask", "###",  typeof(Sybase.PowerBuilder.PBString) })]
	public class c__em_copynumber:Sybase.PowerBuilder.Win.PBEditMask
	{
		# region Constructors



		public c__em_copynumber() { _init(); }
		#endregion

		# region Methods

		private void _init() {
			this.X = (Sybase.PowerBuilder.PBInt)562;
			this.Y = (Sybase.PowerBuilder.PBInt)252;
			this.Width = (Sybase.PowerBuilder.PBInt)137;
			this.Height = (Sybase.PowerBuilder.PBInt)84;
			this.TabOrder = (Sybase.PowerBuilder.PBInt)20;
			this.TextSize = (Sybase.PowerBuilder.PBInt)(-8);
			this.Weight = (Sybase.PowerBuilder.PBInt)400;
			this.FontCharSet = Sybase.PowerBuilder.PBFontCharSetValue.NewPBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.PBFONTCHARSET_RUSSIAN);
			this.FontPitch = Sybase.PowerBuilder.PBFontPitchValue.NewPBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.PBFONTPITCH_VARIABLE);
			this.FontFamily = Sybase.PowerBuilder.PBFontFamilyValue.NewPBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.PBFONT_SWISS);
			this.FaceName = (Sybase.PowerBuilder.PBString)"Tahoma";
			this.TextColor = new  Sybase.PowerBuilder.PBLong(33554432);
			this.Alignment = Sybase.PowerBuilder.PBAlignmentValue.NewPBAlignmentValue(Sybase.PowerBuilder.PBAlignment.PBCENTER);
			this.BorderStyle = Sybase.PowerBuilder.PBBorderStyleValue.NewPBBorderStyleValue(Sybase.PowerBuilder.PBBorderStyle.StyleLowered);
			this.Mask = (Sybase.PowerBuilder.PBString)"###";
			OnInitialUpdate();
		}

		#endregion
	}


	// Set copies the number typed in em_copynumber into the copynumber column of every ticked row
	// that has no copy number yet.
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new  object[] { "X", 722,  typeof(Sybase.PowerBuilder.PBInt), "Y", 244,  typeof(Sybase.PowerBuilder.PBInt), "Width", 288,  typeof(Sybase.PowerBuilder.PBInt), "Height", 100,  typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 10,  typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10,  typeof(Sybase.PowerBuilder.PBInt), "Weight", 400,  typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma",  typeof(Sybase.PowerBuilder.PBString), "Text", "Set",  typeof(Sybase.PowerBuilder.PBString) })]
	public class c__cb_set:Sybase.PowerBuilder.Win.PBCommandButton
	{
		# region Methods

		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)8)]
		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		public override   Sybase.PowerBuilder.PBLong clicked()
		{
			Sybase.PowerBuilder.PBLong ll_row = new  Sybase.PowerBuilder.PBInt(0);
			Sybase.PowerBuilder.PBLong ll_rowcount = new  Sybase.PowerBuilder.PBInt(0);
			Sybase.PowerBuilder.PBInt li_checked = Sybase.PowerBuilder.PBInt.DefaultValue;
			Sybase.PowerBuilder.PBInt li_copynumber = Sybase.PowerBuilder.PBInt.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_return = Sybase.PowerBuilder.PBLong.DefaultValue;

			// A null or blank entry stops with a warning before any row is touched.
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)((c__uo_barcode_list_items)this.Parent).em_copynumber.Text) | Sybase.PowerBuilder.PBSystemFunctions.Trim(((c__uo_barcode_list_items)this.Parent).em_copynumber.Text) == new  Sybase.PowerBuilder.PBString("")) {
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new  Sybase.PowerBuilder.PBString("Warning!"), new  Sybase.PowerBuilder.PBString("Please, enter a valid copy number!"), Sybase.PowerBuilder.PBIconValue.NewPBIconValue(Sybase.PowerBuilder.PBIcon.Information));
				return new  Sybase.PowerBuilder.PBInt(0);
			}

			// Integer converts the masked text; for example, "12" gives 12. An entry of 0 passes
			// the blank check and is written as 0.
			li_copynumber = (Sybase.PowerBuilder.PBInt)Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)((c__uo_barcode_list_items)this.Parent).em_copynumber.Text);

			ll_rowcount = ((c__uo_barcode_list_items)this.Parent).dw_list.RowCount();
			// The loop walks only the primary buffer, from 1 to RowCount. Rows hidden by the
			// current filter are therefore not given a copy number.
			for (ll_row = new  Sybase.PowerBuilder.PBInt(1); ll_row <= ll_rowcount; ll_row += new  Sybase.PowerBuilder.PBInt(1)) {
				li_checked = (Sybase.PowerBuilder.PBInt)((c__uo_barcode_list_items)this.Parent).dw_list.Object[new  Sybase.PowerBuilder.PBString("checked"),
                                                                            new  Sybase.PowerBuilder.PBUInt((ushort)1),
                                                                            new  Sybase.PowerBuilder.PBUnboundedLongArray( ll_row), Sybase.PowerBuilder.PBBoolean.True];
				// A row is filled only if checked is 1 and copynumber is null, so existing copy
				// numbers are never overwritten. Example: rows 1 to 3 have checked 1, 0, 1, and
				// row 3 already holds 2; entering 5 leaves them as 5, unchanged, 2.
				if (li_checked == new  Sybase.PowerBuilder.PBInt(1) & Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)((c__uo_barcode_list_items)this.Parent).dw_list.Object[new  Sybase.PowerBuilder.PBString("copynumber"),
                                                                            new  Sybase.PowerBuilder.PBUInt((ushort)1),
                                                                            new  Sybase.PowerBuilder.PBUnboundedLongArray( ll_row), Sybase.PowerBuilder.PBBoolean.True])) {
					((c__uo_barcode_list_items)this.Parent).dw_list.Object[new  Sybase.PowerBuilder.PBString("copynumber"),
                                                                            new  Sybase.PowerBuilder.PBUInt((ushort)1),
                                                                            new  Sybase.PowerBuilder.PBUnboundedLongArray( ll_row)] = li_copynumber;
				}
			}

			return new  Sybase.PowerBuilder.PBLong(0);
		}

		#endregion
		# region Constructors



		public c__cb_set() { _init(); }
		#endregion

		# region Methods

		private void _init() {
			this.X = (Sybase.PowerBuilder.PBInt)722;
			this.Y = (Sybase.PowerBuilder.PBInt)244;
			this.Width = (Sybase.PowerBuilder.PBInt)288;
			this.Height = (Sybase.PowerBuilder.PBInt)100;
			this.TabOrder = (Sybase.PowerBuilder.PBInt)10;
			this.TextSize = (Sybase.PowerBuilder.PBInt)(-10);
			this.Weight = (Sybase.PowerBuilder.PBInt)400;
			this.FontCharSet = Sybase.PowerBuilder.PBFontCharSetValue.NewPBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.PBFONTCHARSET_RUSSIAN);
			this.FontPitch = Sybase.PowerBuilder.PBFontPitchValue.NewPBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.PBFONTPITCH_VARIABLE);
			this.FontFamily = Sybase.PowerBuilder.PBFontFamilyValue.NewPBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.PBFONT_SWISS);
			this.FaceName = (Sybase.PowerBuilder.PBString)"Tahoma";
			this.Text = (Sybase.PowerBuilder.PBString)"Set";
			ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
			;
			OnInitialUpdate();
		}

		#endregion
	}


	// cbx_selectall ticks or unticks every visible row at once. Automatic is false, so clicking
	// does not change the box by itself, and the handler flips Checked in code.
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new  object[] { "X", 37,  typeof(Sybase.PowerBuilder.PBInt), "Y", 388,  typeof(Sybase.PowerBuilder.PBInt), "Width", 59,  typeof(Sybase.PowerBuilder.PBInt), "Height", 60,  typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10,  typeof(Sybase.PowerBuilder.PBInt), "Weight", 400,  typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma",  typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432,  typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864,  typeof(Sybase.PowerBuilder.PBLong), "Text", "none",  typeof(Sybase.PowerBuilder.PBString), "Automatic", false,  typeof(Sybase.PowerBuilder.PBBoolean), "ThreeState", true,  typeof(Sybase.PowerBuilder.PBBoolean) })]
	public class c__cbx_selectall:Sybase.PowerBuilder.Win.PBCheckBox
	{
		# region Methods

		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)8)]
		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		public override   Sybase.PowerBuilder.PBLong clicked()
		{
			Sybase.PowerBuilder.PBLong ll_row = new  Sybase.PowerBuilder.PBInt(0);
			Sybase.PowerBuilder.PBLong ll_rowcount = new  Sybase.PowerBuilder.PBInt(0);
			Sybase.PowerBuilder.PBInt li_checked = new  Sybase.PowerBuilder.PBInt(0);
			Sybase.PowerBuilder.PBLong ll_return = Sybase.PowerBuilder.PBLong.DefaultValue;

			// Checked is flipped before use, so the box shows the new state: li_checked becomes 1
			// after ticking and 0 after unticking.
			this.Checked = !this.Checked;
			if (this.Checked) {
				li_checked = new  Sybase.PowerBuilder.PBInt(1);
			} else {
				li_checked = new  Sybase.PowerBuilder.PBInt(0);
			}

			ll_rowcount = ((c__uo_barcode_list_items)this.Parent).dw_list.RowCount();
			// Only rows in the primary buffer are set; rows hidden by the filter keep their
			// checked value. Values written through the Object property do not raise itemchanged,
			// so unticking here does not clear those rows' copy numbers.
			for (ll_row = new  Sybase.PowerBuilder.PBInt(1); ll_row <= ll_rowcount; ll_row += new  Sybase.PowerBuilder.PBInt(1)) {
				((c__uo_barcode_list_items)this.Parent).dw_list.Object[new  Sybase.PowerBuilder.PBString("checked"),
                                                                            new  Sybase.PowerBuilder.PBUInt((ushort)1),
                                                                            new  Sybase.PowerBuilder.PBUnboundedLongArray( ll_row)] = li_checked;
			}

			return new  Sybase.PowerBuilder.PBLong(0);
		}

		#endregion
		# region Constructors



		public c__cbx_selectall() { _init(); }
		#endregion

		# region Methods

		private void _init() {
			this.X = (Sybase.PowerBuilder.PBInt)37;
			this.Y = (Sybase.PowerBuilder.PBInt)388;
			this.Width = (Sybase.PowerBuilder.PBInt)59;
			this.Height = (Sybase.PowerBuilder.PBInt)60;
			this.TextSize = (Sybase.PowerBuilder.PBInt)(-10);
			this.Weight = (Sybase.PowerBuilder.PBInt)400;
			this.FontCharSet = Sybase.PowerBuilder.PBFontCharSetValue.NewPBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.PBFONTCHARSET_RUSSIAN);
			this.FontPitch = Sybase.PowerBuilder.PBFontPitchValue.NewPBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.PBFONTPITCH_VARIABLE);
			this.FontFamily = Sybase.PowerBuilder.PBFontFamilyValue.NewPBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.PBFONT_SWISS);
			this.FaceName = (Sybase.PowerBuilder.PBString)"Tahoma";
			this.TextColor = new  Sybase.PowerBuilder.PBLong(33554432);
			this.BackColor = new  Sybase.PowerBuilder.PBLong(67108864);
			this.Text = (Sybase.PowerBuilder.PBString)"none";
			this.Automatic = (Sybase.PowerBuilder.PBBoolean)false;
			// ThreeState is set, but this handler only ever assigns true or false to Checked.
			this.ThreeState = (Sybase.PowerBuilder.PBBoolean)true;
			ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
			;
			OnInitialUpdate();
		}

		#endregion
	}


	// dw_list shows the d_barcode rows with both scroll bars. Its handlers keep a single
	// highlighted row in step with the current row and sort by clicked column headings. They also
	// check barcode and copy-number edits before accepting them.
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new  object[] { "X", 18,  typeof(Sybase.PowerBuilder.PBInt), "Y", 380,  typeof(Sybase.PowerBuilder.PBInt), "Width", 2629,  typeof(Sybase.PowerBuilder.PBInt), "Height", 852,  typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 30,  typeof(Sybase.PowerBuilder.PBInt), "Title", "none",  typeof(Sybase.PowerBuilder.PBString), "DataObject", "d_barcode",  typeof(Sybase.PowerBuilder.PBString), "HScrollBar", true,  typeof(Sybase.PowerBuilder.PBBoolean), "VScrollBar", true,  typeof(Sybase.PowerBuilder.PBBoolean), "LiveScroll", true,  typeof(Sybase.PowerBuilder.PBBoolean) })]
	public class c__dw_list:Sybase.PowerBuilder.Win.PBDataWindow
	{
		# region Methods

		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)197)]
		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		public override   Sybase.PowerBuilder.PBLong clicked(Sybase.PowerBuilder.PBInt xpos, Sybase.PowerBuilder.PBInt ypos, Sybase.PowerBuilder.PBLong row, Sybase.PowerBuilder.PBDWObject dwo)
		{
			Sybase.PowerBuilder.PBString ls_oldname_barcode = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_border_old = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_sort_desc = new  Sybase.PowerBuilder.PBString("5");
			Sybase.PowerBuilder.PBString ls_sort_none = new  Sybase.PowerBuilder.PBString("6");
			Sybase.PowerBuilder.PBLong ll_find = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_selectedrow = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBBoolean lb_sort = new  Sybase.PowerBuilder.PBBoolean(false);
			Sybase.PowerBuilder.PBLong ll_return = Sybase.PowerBuilder.PBLong.DefaultValue;

			// Every click first clears all row highlights (row 0 stands for all rows). A click on
			// a data row then highlights that row.
			SelectRow(new  Sybase.PowerBuilder.PBInt(0), false);
			if (row > new  Sybase.PowerBuilder.PBInt(0)) {
				SelectRow(row, true);
			}

			// Header sorting runs only when the click is outside the data rows (row 0) and there
			// are at least two rows. GetBandAtPointer must also report the header band for it to
			// go on.
			if (row == new  Sybase.PowerBuilder.PBInt(0) & RowCount() > new  Sybase.PowerBuilder.PBInt(1)) {
				if (Sybase.PowerBuilder.PBSystemFunctions.Match((Sybase.PowerBuilder.PBString)GetBandAtPointer(), new  Sybase.PowerBuilder.PBString("^header"))) {
					// The current row's listid and um_id are read before sorting, so the same
					// record can be found and reselected after Sort has moved it.
					ll_selectedrow = GetRow();
					Sybase.PowerBuilder.PBString ls_listid = (Sybase.PowerBuilder.PBString)Object[new Sybase.PowerBuilder.PBString("listid"),
                                                                            new  Sybase.PowerBuilder.PBUInt((ushort)1),
                                                                            new  Sybase.PowerBuilder.PBUnboundedLongArray( ll_selectedrow), Sybase.PowerBuilder.PBBoolean.True];
					Sybase.PowerBuilder.PBString ls_um = (Sybase.PowerBuilder.PBString)Object[new Sybase.PowerBuilder.PBString("um_id"),
                                                                            new  Sybase.PowerBuilder.PBUInt((ushort)1),
                                                                            new  Sybase.PowerBuilder.PBUnboundedLongArray( ll_selectedrow), Sybase.PowerBuilder.PBBoolean.True];
					Sybase.PowerBuilder.PBString ls_um_id = (Sybase.PowerBuilder.PBString)Object[new Sybase.PowerBuilder.PBString("um_id"),
                                                                            new  Sybase.PowerBuilder.PBUInt((ushort)1),
                                                                            new  Sybase.PowerBuilder.PBUnboundedLongArray( ll_selectedrow), Sybase.PowerBuilder.PBBoolean.True];
					// GetObjectAtPointer returns the object name first, so "^name_t" matches a
					// click on the name heading. The heading's border value doubles as the sort
					// state: ls_sort_desc marks a descending sort on that column, and ls_sort_none
					// marks no sort.
					if (Sybase.PowerBuilder.PBSystemFunctions.Match((Sybase.PowerBuilder.PBString)GetObjectAtPointer(), new  Sybase.PowerBuilder.PBString("^name_t"))) {
						this.SetRedraw(new  Sybase.PowerBuilder.PBBoolean(false));
						Sybase.PowerBuilder.PBAny l_name_t = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("name_t"), Sybase.PowerBuilder.PBBoolean.False];

						ls_border_old = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)l_name_t.Value)[new  Sybase.PowerBuilder.PBString("border"), Sybase.PowerBuilder.PBBoolean.True];

						// A heading already marked descending sorts ascending and loses the mark;
						// any other value sorts descending and sets the mark. Repeated clicks on
						// one heading therefore go descending, ascending, descending, starting
						// with descending.
						if (ls_border_old == ls_sort_desc) {
							// The other three columns follow as tie-breakers in the same
							// direction, so equal names are ordered by unit, then barcode, then
							// copy number.
							SetSort(new  Sybase.PowerBuilder.PBString("name A, unitofmeasure A, barcode A, copynumber A"));
							Sybase.PowerBuilder.PBAny l_name_t_new = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("name_t"), Sybase.PowerBuilder.PBBoolean.False];
							((Sybase.PowerBuilder.PBExtObject)l_name_t_new.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_none;
						} else {
							SetSort(new  Sybase.PowerBuilder.PBString("name D, unitofmeasure D, barcode D, copynumber D"));
							Sybase.PowerBuilder.PBAny l_name_t_new = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("name_t"), Sybase.PowerBuilder.PBBoolean.False];
							((Sybase.PowerBuilder.PBExtObject)l_name_t_new.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_desc;
						}
						Sort();

						// After sorting, the other three headings are reset to ls_sort_none, so
						// only the clicked heading can carry the descending mark.
						Sybase.PowerBuilder.PBAny l_unit_t = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("unit_t"), Sybase.PowerBuilder.PBBoolean.False];
						((Sybase.PowerBuilder.PBExtObject)l_unit_t.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_none;

						Sybase.PowerBuilder.PBAny l_bar_t = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("bar_t"), Sybase.PowerBuilder.PBBoolean.False];
						((Sybase.PowerBuilder.PBExtObject)l_bar_t.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_none;

						Sybase.PowerBuilder.PBAny l_copynumber_t = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("copynumber_t"), Sybase.PowerBuilder.PBBoolean.False];
						((Sybase.PowerBuilder.PBExtObject)l_copynumber_t.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_none;
						// lb_sort records that a sortable heading was hit. Clicks elsewhere in the
						// header band leave it false, and the saved row is then not looked up
						// again.
						lb_sort = new  Sybase.PowerBuilder.PBBoolean(true);
					} else if (Sybase.PowerBuilder.PBSystemFunctions.Match((Sybase.PowerBuilder.PBString)GetObjectAtPointer(), new  Sybase.PowerBuilder.PBString("^unit_t"))) {
						// The unit, barcode and copy-number headings repeat the same toggle. Each
						// puts its own column first in the sort and uses the remaining columns as
						// tie-breakers.
						this.SetRedraw(new  Sybase.PowerBuilder.PBBoolean(false));
						Sybase.PowerBuilder.PBAny l_unit_t = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("unit_t"), Sybase.PowerBuilder.PBBoolean.False];

						ls_border_old = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)l_unit_t.Value)[new  Sybase.PowerBuilder.PBString("border"), Sybase.PowerBuilder.PBBoolean.True];

						if (ls_border_old == ls_sort_desc) {
							SetSort(new  Sybase.PowerBuilder.PBString("unitofmeasure A, name A, barcode A, copynumber A"));
							Sybase.PowerBuilder.PBAny l_unit_t_new = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("unit_t"), Sybase.PowerBuilder.PBBoolean.False];
							((Sybase.PowerBuilder.PBExtObject)l_unit_t_new.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_none;
						} else {
							SetSort(new  Sybase.PowerBuilder.PBString("unitofmeasure D, name D, barcode D, copynumber D"));
							Sybase.PowerBuilder.PBAny l_unit_t_new = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("unit_t"), Sybase.PowerBuilder.PBBoolean.False];
							((Sybase.PowerBuilder.PBExtObject)l_unit_t_new.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_desc;
						}

						Sort();

						Sybase.PowerBuilder.PBAny l_name_t = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("name_t"), Sybase.PowerBuilder.PBBoolean.False];
						((Sybase.PowerBuilder.PBExtObject)l_name_t.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_none;

						Sybase.PowerBuilder.PBAny l_bar_t = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("bar_t"), Sybase.PowerBuilder.PBBoolean.False];
						((Sybase.PowerBuilder.PBExtObject)l_bar_t.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_none;

						Sybase.PowerBuilder.PBAny l_copynumber_t = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("copynumber_t"), Sybase.PowerBuilder.PBBoolean.False];
						((Sybase.PowerBuilder.PBExtObject)l_copynumber_t.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_none;
						lb_sort = new  Sybase.PowerBuilder.PBBoolean(true);
					} else if (Sybase.PowerBuilder.PBSystemFunctions.Match((Sybase.PowerBuilder.PBString)GetObjectAtPointer(), new  Sybase.PowerBuilder.PBString("^bar_t"))) {
						this.SetRedraw(new  Sybase.PowerBuilder.PBBoolean(false));
						Sybase.PowerBuilder.PBAny l_bar_t = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("bar_t"), Sybase.PowerBuilder.PBBoolean.False];

						ls_border_old = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)l_bar_t.Value)[new  Sybase.PowerBuilder.PBString("border"), Sybase.PowerBuilder.PBBoolean.True];

						if (ls_border_old == ls_sort_desc) {
							SetSort(new  Sybase.PowerBuilder.PBString("barcode A, name A, unitofmeasure A, copynumber A"));
							Sybase.PowerBuilder.PBAny l_bar_t_new = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("bar_t"), Sybase.PowerBuilder.PBBoolean.False];
							((Sybase.PowerBuilder.PBExtObject)l_bar_t_new.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_none;
						} else {
							SetSort(new  Sybase.PowerBuilder.PBString("barcode D, name D, unitofmeasure D, copynumber D"));
							Sybase.PowerBuilder.PBAny l_bar_t_new = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("bar_t"), Sybase.PowerBuilder.PBBoolean.False];
							((Sybase.PowerBuilder.PBExtObject)l_bar_t_new.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_desc;
						}

						Sort();

						Sybase.PowerBuilder.PBAny l_name_t = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("name_t"), Sybase.PowerBuilder.PBBoolean.False];
						((Sybase.PowerBuilder.PBExtObject)l_name_t.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_none;

						Sybase.PowerBuilder.PBAny l_unit_t = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("unit_t"), Sybase.PowerBuilder.PBBoolean.False];
						((Sybase.PowerBuilder.PBExtObject)l_unit_t.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_none;

						Sybase.PowerBuilder.PBAny l_copynumber_t = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("copynumber_t"), Sybase.PowerBuilder.PBBoolean.False];
						((Sybase.PowerBuilder.PBExtObject)l_copynumber_t.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_none;
						lb_sort = new  Sybase.PowerBuilder.PBBoolean(true);
					} else if (Sybase.PowerBuilder.PBSystemFunctions.Match((Sybase.PowerBuilder.PBString)GetObjectAtPointer(), new  Sybase.PowerBuilder.PBString("^copynumber_t"))) {
						this.SetRedraw(new  Sybase.PowerBuilder.PBBoolean(false));
						Sybase.PowerBuilder.PBAny l_copynumber_t = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("copynumber_t"), Sybase.PowerBuilder.PBBoolean.False];

						ls_border_old = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)l_copynumber_t.Value)[new  Sybase.PowerBuilder.PBString("border"), Sybase.PowerBuilder.PBBoolean.True];

						if (ls_border_old == ls_sort_desc) {
							// The copy-number heading orders ties by barcode, then name, then
							// unit.
							SetSort(new  Sybase.PowerBuilder.PBString("copynumber A, barcode A, name A, unitofmeasure A"));
							Sybase.PowerBuilder.PBAny l_copynumber_t_new = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("copynumber_t"), Sybase.PowerBuilder.PBBoolean.False];
							((Sybase.PowerBuilder.PBExtObject)l_copynumber_t_new.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_none;
						} else {
							SetSort(new  Sybase.PowerBuilder.PBString("copynumber D, barcode D, name D, unitofmeasure D"));
							Sybase.PowerBuilder.PBAny l_copynumber_t_new = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("copynumber_t"), Sybase.PowerBuilder.PBBoolean.False];
							((Sybase.PowerBuilder.PBExtObject)l_copynumber_t_new.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_desc;
						}

						Sort();

						Sybase.PowerBuilder.PBAny l_name_t = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("name_t"), Sybase.PowerBuilder.PBBoolean.False];
						((Sybase.PowerBuilder.PBExtObject)l_name_t.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_none;

						Sybase.PowerBuilder.PBAny l_unit_t = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("unit_t"), Sybase.PowerBuilder.PBBoolean.False];
						((Sybase.PowerBuilder.PBExtObject)l_unit_t.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_none;

						Sybase.PowerBuilder.PBAny l_bar_t = ((Sybase.PowerBuilder.PBExtObject)this.Object)[new  Sybase.PowerBuilder.PBString("bar_t"), Sybase.PowerBuilder.PBBoolean.False];
						((Sybase.PowerBuilder.PBExtObject)l_bar_t.Value)[new  Sybase.PowerBuilder.PBString("border")] = ls_sort_none;
						lb_sort = new  Sybase.PowerBuilder.PBBoolean(true);
					}
					if (lb_sort) {
						// The saved record is found by exact listid and um_id, with the unit
						// passed through gf_preparestringforsearching before it is quoted. If
						// found, it becomes the only highlighted row, is scrolled into view and is
						// made current.
						ll_find = (Sybase.PowerBuilder.PBLong)Find(new  Sybase.PowerBuilder.PBString("listid='") + ls_listid + new  Sybase.PowerBuilder.PBString("' and um_id='") + c__gf_preparestringforsearching.gf_preparestringforsearching((Sybase.PowerBuilder.PBString)ls_um_id) + new  Sybase.PowerBuilder.PBString("'"), new  Sybase.PowerBuilder.PBInt(1), RowCount());
						if (ll_find > new  Sybase.PowerBuilder.PBInt(0)) {
							SelectRow(new  Sybase.PowerBuilder.PBInt(0), false);
							SelectRow(ll_find, true);
							ScrollToRow(ll_find);
							SetRow(ll_find);
						}
					}
					// Redraw is switched back on whenever the header branch ran, including clicks
					// that hit no sortable heading.
					this.SetRedraw(new  Sybase.PowerBuilder.PBBoolean(true));
				}
			} else if (row > new  Sybase.PowerBuilder.PBInt(0) & RowCount() > new  Sybase.PowerBuilder.PBInt(0)) {
				// A click on a data row, when rows exist, goes through rowfocuschanged. That makes
				// the row current and highlighted and selects its cell text.
				rowfocuschanged(row);
			}

			return new  Sybase.PowerBuilder.PBLong(0);
		}

		// itemchanged checks each user edit by column name. A changed barcode must pass
		// uf_validate, unticking checked clears copynumber, and a negative copynumber is refused.
		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)192)]
		[Sybase.PowerBuilder.PBEventAttribute("itemchanged")]
		public override   Sybase.PowerBuilder.PBLong itemchanged(Sybase.PowerBuilder.PBLong row, Sybase.PowerBuilder.PBDWObject dwo, Sybase.PowerBuilder.PBString data)
		{
			Sybase.PowerBuilder.PBString ls_empty = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_copynumber = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_return = Sybase.PowerBuilder.PBLong.DefaultValue;

			if ((Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)dwo)[new  Sybase.PowerBuilder.PBString("name"), Sybase.PowerBuilder.PBBoolean.True] == new  Sybase.PowerBuilder.PBString("barcode")) {
				// Re-entering the value the row already holds skips this block and returns 0 at
				// the end, without validating or setting ib_change.
				if (data != Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)Object[new  Sybase.PowerBuilder.PBString("barcode"),
                                                                            new  Sybase.PowerBuilder.PBUInt((ushort)1),
                                                                            new  Sybase.PowerBuilder.PBUnboundedLongArray( row), Sybase.PowerBuilder.PBBoolean.True])) {
					// uf_validate receives the new text and the row, cast to an integer row index.
					// It returns false when another item or unit already uses that barcode.
					if (!((c__uo_barcode_list_items)this.Parent).uf_validate(data, (Sybase.PowerBuilder.PBInt)row)) {
						this.SetFocus();
						// itemchanged runs before the new data is stored, so GetItemString still
						// returns the previous barcode. Writing it back with SetItem keeps the old
						// value in the cell.
						ls_empty = (Sybase.PowerBuilder.PBString)GetItemString(row, new  Sybase.PowerBuilder.PBString("barcode"));
						Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new  Sybase.PowerBuilder.PBString("Barcodes doubles"), new  Sybase.PowerBuilder.PBString("Barcode is already in use."), Sybase.PowerBuilder.PBIconValue.NewPBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));

						SetItem(row, new  Sybase.PowerBuilder.PBString("barcode"), ls_empty);
						// The rowfocuschanged call is posted, so it runs after this event has
						// finished and reselects the row once the DataWindow has dealt with the
						// rejected edit.
						Sybase.PowerBuilder.Win.PBSession.CurrentSession.PostMethod((object)this, "rowfocuschanged", new Sybase.PowerBuilder.PBArgument[] {
                          new Sybase.PowerBuilder.PBArgument(row, Sybase.PowerBuilder.ParameterStyle.ByValue, typeof(Sybase.PowerBuilder.PBLong)) });
                        // Return code 2 tells the DataWindow to reject the new value but let focus
                        // move on, so the user is not held in the cell after the message.
                        return new  Sybase.PowerBuilder.PBInt(2);
					}
					((c__uo_barcode_list_items)this.Parent).ib_change = new  Sybase.PowerBuilder.PBBoolean(true);
					// An accepted barcode change sets ib_change on the parent, which makes
					// uf_refresh ask whether to save. The edit itself stays only in the DataWindow
					// until uf_save writes it.
					return new  Sybase.PowerBuilder.PBInt(0);
				}
			} else if ((Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)dwo)[new  Sybase.PowerBuilder.PBString("name"), Sybase.PowerBuilder.PBBoolean.True] == new  Sybase.PowerBuilder.PBString("checked")) {
				// Only unticking (data "0") clears the copy number, by setting it to a null
				// string. Ticking leaves copynumber as it is, for cb_set to fill later.
				if (data == new  Sybase.PowerBuilder.PBString("0")) {
					ls_empty.SetNull();
					Object[new  Sybase.PowerBuilder.PBString("copynumber"),
                                                                            new  Sybase.PowerBuilder.PBUInt((ushort)1),
                                                                            new  Sybase.PowerBuilder.PBUnboundedLongArray( row)] = ls_empty;
				}
			} else if ((Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)dwo)[new  Sybase.PowerBuilder.PBString("name"), Sybase.PowerBuilder.PBBoolean.True] == new  Sybase.PowerBuilder.PBString("copynumber")) {
				// The entered text is converted with Integer and compared with 0: "-3" is refused,
				// while "0" and positive values pass. The old number is read back and restored,
				// and the same posted refocus and return code 2 are used as for barcodes.
				if ((Sybase.PowerBuilder.PBLong)Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)data) < new  Sybase.PowerBuilder.PBInt(0)) {
					ll_copynumber = (Sybase.PowerBuilder.PBLong)GetItemNumber(row, new  Sybase.PowerBuilder.PBString("copynumber"));
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new  Sybase.PowerBuilder.PBString("Warning"), ((c__uo_barcode_list_items)this.Parent).const_copynumber_warning, Sybase.PowerBuilder.PBIconValue.NewPBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));

					SetItem(row, new  Sybase.PowerBuilder.PBString("copynumber"), ll_copynumber);
					Sybase.PowerBuilder.Win.PBSession.CurrentSession.PostMethod((object)this, "rowfocuschanged", new Sybase.PowerBuilder.PBArgument[] {
                          new Sybase.PowerBuilder.PBArgument(row, Sybase.PowerBuilder.ParameterStyle.ByValue, typeof(Sybase.PowerBuilder.PBLong)) });
                    return new  Sybase.PowerBuilder.PBInt(2);
				}
			}

			return new  Sybase.PowerBuilder.PBLong(0);
		}

		// AcceptText on leaving the DataWindow sends any pending cell edit through itemchanged. An
		// edit is therefore validated even when the user clicks a button elsewhere without leaving
		// the cell first.
		[Sybase.PowerBuilder.PBEventAttribute("losefocus")]
		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)196)]
		public override   Sybase.PowerBuilder.PBLong losefocus()
		{
			Sybase.PowerBuilder.PBLong ll_return = Sybase.PowerBuilder.PBLong.DefaultValue;

			((c__uo_barcode_list_items)this.Parent).dw_list.AcceptText();

			return new  Sybase.PowerBuilder.PBLong(0);
		}

		// rowfocuschanged serves both as the event and as the helper other methods call to move to
		// a row. Out-of-range rows only clear the highlight. Valid rows become current, scrolled
		// into view and highlighted, with their cell text selected.
		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)217)]
		[Sybase.PowerBuilder.PBEventAttribute("rowfocuschanged")]
		public override   Sybase.PowerBuilder.PBLong rowfocuschanged(Sybase.PowerBuilder.PBLong currentrow)
		{
			Sybase.PowerBuilder.PBLong ll_selectedrow = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_return = Sybase.PowerBuilder.PBLong.DefaultValue;

			// GetSelectedRow(0) returns the first highlighted row, or 0 when no row is
			// highlighted.
			ll_selectedrow = (Sybase.PowerBuilder.PBLong)GetSelectedRow(new  Sybase.PowerBuilder.PBInt(0));

			// Row numbers below 1 or above RowCount, such as row 1 on an empty list, only clear
			// any highlight; no row is made current.
			if (currentrow < new  Sybase.PowerBuilder.PBInt(1) | currentrow > RowCount()) {
				if (ll_selectedrow > new  Sybase.PowerBuilder.PBInt(0)) {
					SelectRow(new  Sybase.PowerBuilder.PBInt(0), false);
				}
			} else {
				// When the target row is already highlighted, focus is moved to the parent object
				// and back to the DataWindow instead of clearing the highlight.
				if (ll_selectedrow == currentrow) {
					((c__uo_barcode_list_items)this.Parent).SetFocus();
					this.SetFocus();
				} else {
					SelectRow(new  Sybase.PowerBuilder.PBInt(0), false);
				}
				SetRow(currentrow);
				ScrollToRow(currentrow);
				SelectRow(currentrow, true);
				// SelectText(1, 200) selects up to 200 characters of the current cell, starting at
				// the first character.
				SelectText(new  Sybase.PowerBuilder.PBInt(1), new  Sybase.PowerBuilder.PBInt(200));
			}

			return new  Sybase.PowerBuilder.PBLong(0);
		}

		// itemerror fires when a typed value fails the column's validation or type conversion. For
		// copynumber it shows the shared warning and returns 3, which rejects the value and lets
		// focus change. Other columns return 0 and keep the DataWindow's default handling.
		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)194)]
		[Sybase.PowerBuilder.PBEventAttribute("itemerror")]
		public override   Sybase.PowerBuilder.PBLong itemerror(Sybase.PowerBuilder.PBLong row, Sybase.PowerBuilder.PBDWObject dwo, Sybase.PowerBuilder.PBString data)
		{
			Sybase.PowerBuilder.PBLong ll_return = Sybase.PowerBuilder.PBLong.DefaultValue;

			if ((Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)dwo)[new  Sybase.PowerBuilder.PBString("name"), Sybase.PowerBuilder.PBBoolean.True] == new  Sybase.PowerBuilder.PBString("copynumber")) {
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new  Sybase.PowerBuilder.PBString("Warning"), ((c__uo_barcode_list_items)this.Parent).const_copynumber_warning, Sybase.PowerBuilder.PBIconValue.NewPBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
				return new  Sybase.PowerBuilder.PBInt(3);
			}

			return new  Sybase.PowerBuilder.PBLong(0);
		}

		#endregion
		# region Constructors



		public c__dw_list() { _init(); }
		#endregion

		# region Methods

		// _init sets the d_barcode DataObject and wires the five DataWindow events. Without these
		// subscriptions, the validation, sorting and selection handlers above would not run.
		private void _init() {
			this.X = (Sybase.PowerBuilder.PBInt)18;
			this.Y = (Sybase.PowerBuilder.PBInt)380;
			this.Width = (Sybase.PowerBuilder.PBInt)2629;
			this.Height = (Sybase.PowerBuilder.PBInt)852;
			this.TabOrder = (Sybase.PowerBuilder.PBInt)30;
			this.Title = (Sybase.PowerBuilder.PBString)"none";
			this.DataObject = (Sybase.PowerBuilder.PBString)"d_barcode";
			this.HScrollBar = (Sybase.PowerBuilder.PBBoolean)true;
			this.VScrollBar = (Sybase.PowerBuilder.PBBoolean)true;
			this.LiveScroll = (Sybase.PowerBuilder.PBBoolean)true;
			this.BorderStyle = Sybase.PowerBuilder.PBBorderStyleValue.NewPBBorderStyleValue(Sybase.PowerBuilder.PBBorderStyle.StyleLowered);
			ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler_dwn_iildw(this.clicked);
			ItemChangedEvent += new Sybase.PowerBuilder.PBM_EventHandler_dwn_ldws(this.itemchanged);
			LoseFocusEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.losefocus);
			RowFocusChangedEvent += new Sybase.PowerBuilder.PBM_EventHandler_l(this.rowfocuschanged);
			ItemErrorEvent += new Sybase.PowerBuilder.PBM_EventHandler_dwn_ldws(this.itemerror);
			;
			OnInitialUpdate();
		}

		#endregion
	}

	#endregion

	# region Constructors



	public c__uo_barcode_list_items() { _init(); }
	#endregion

	# region Methods

	// create instantiates all fifteen child controls by class name. It then lists them in Control
	// as a 1-based array, which is how they become children of this object.
	[Sybase.PowerBuilder.PBEventAttribute("create")]
	public override   void create()
    {
		this.uo_refresh = (c__uo_barcode_list_items.c__uo_refresh)this.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__uo_refresh");
		this.cb_search = (c__uo_barcode_list_items.c__cb_search)this.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__cb_search");
		this.st_1 = (c__uo_barcode_list_items.c__st_1)this.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__st_1");
		this.st_2 = (c__uo_barcode_list_items.c__st_2)this.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__st_2");
		this.sle_search = (c__uo_barcode_list_items.c__sle_search)this.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__sle_search");
		this.cb_reset = (c__uo_barcode_list_items.c__cb_reset)this.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__cb_reset");
		this.ddlb_list = (c__uo_barcode_list_items.c__ddlb_list)this.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__ddlb_list");
		this.st_auto_generate = (c__uo_barcode_list_items.c__st_auto_generate)this.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__st_auto_generate");
		this.cb_refresh = (c__uo_barcode_list_items.c__cb_refresh)this.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__cb_refresh");
		this.cbx_inactive = (c__uo_barcode_list_items.c__cbx_inactive)this.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__cbx_inactive");
		this.st_3 = (c__uo_barcode_list_items.c__st_3)this.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__st_3");
		this.em_copynumber = (c__uo_barcode_list_items.c__em_copynumber)this.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__em_copynumber");
		this.cb_set = (c__uo_barcode_list_items.c__cb_set)this.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__cb_set");
		this.cbx_selectall = (c__uo_barcode_list_items.c__cbx_selectall)this.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__cbx_selectall");
		this.dw_list = (c__uo_barcode_list_items.c__dw_list)this.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__dw_list");
		// The bounds 1 to 15 must equal the number of controls listed. Adding a control needs a
		// CreateInstance call, an entry in this array and a DestroyObject call in destroy.
		this.Control.AssignFrom(new  Sybase.PowerBuilder.PBBoundedArray(typeof(Sybase.PowerBuilder.Win.PBDragObject),
            new Sybase.PowerBuilder.PBArray.ArrayBounds(new  int[] {1, 15}),
            new  Sybase.PowerBuilder.Win.PBDragObject[] { this.uo_refresh, this.cb_search, this.st_1, this.st_2, this.sle_search, this.cb_reset, this.ddlb_list, this.st_auto_generate, this.cb_refresh, this.cbx_inactive, this.st_3, this.em_copynumber, this.cb_set, this.cbx_selectall, this.dw_list }));
	}

	// destroy releases each of the fifteen controls made in create, one DestroyObject call per
	// field.
	[Sybase.PowerBuilder.PBEventAttribute("destroy")]
	public override   void destroy() {
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.uo_refresh);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cb_search);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.st_1);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.st_2);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.sle_search);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cb_reset);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.ddlb_list);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.st_auto_generate);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cb_refresh);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cbx_inactive);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.st_3);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.em_copynumber);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cb_set);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cbx_selectall);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.dw_list);
	}

	// The constructor loads and prepares the list once, with redraw off. It retrieves all rows,
	// sorts them and applies the base filter, then fills the search-field drop-down. Last, it
	// marks rows without a barcode as new and focuses the first row.
	[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)76)]
	[Sybase.PowerBuilder.PBEventAttribute("constructor")]
	public override   Sybase.PowerBuilder.PBLong constructor()
	{
		Sybase.PowerBuilder.PBInt li_rowcount = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt li_row = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBString ls_empty = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis, (Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca, (bool)((Sybase.PowerBuilder.PBApplication)c__imdesktop.GetCurrentApplication()).FreeDBLibraries);
		this.dw_list.SetRedraw(new  Sybase.PowerBuilder.PBBoolean(false));
		this.dw_list.SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		this.dw_list.Retrieve();
		// The sort string "#1 A, #2 A, #3 A" sorts by the first three columns by position,
		// ascending. Search, Clear Filter and uf_refresh restore the same order.
		this.dw_list.SetSort(new  Sybase.PowerBuilder.PBString("#1 A, #2 A, #3 A"));
		this.dw_list.Sort();
		// is_filter starts as "1 = 1", a clause true for every row, so only the IsActive test has
		// an effect. For example, the result is "1 = 1 and IsActive = 1" when Include inactive is
		// unticked.
		this.is_filter = new  Sybase.PowerBuilder.PBString("1 = 1");
		this.uf_setfilter();
		this.cb_reset.Enabled = new  Sybase.PowerBuilder.PBBoolean(false);
		// The drop-down is cleared before the eight labels are added, so they appear once. Their
		// spelling must match cb_search's comparisons.
		this.ddlb_list.Reset();
		this.ddlb_list.AddItem(new  Sybase.PowerBuilder.PBString("All fields"));
		this.ddlb_list.AddItem(new  Sybase.PowerBuilder.PBString("Barcode"));
		this.ddlb_list.AddItem(new  Sybase.PowerBuilder.PBString("Item Name/Number"));
		this.ddlb_list.AddItem(new  Sybase.PowerBuilder.PBString("Man. Part Number"));
		this.ddlb_list.AddItem(new  Sybase.PowerBuilder.PBString("Preferred Vendor"));
		this.ddlb_list.AddItem(new  Sybase.PowerBuilder.PBString("Purchase Description"));
		this.ddlb_list.AddItem(new  Sybase.PowerBuilder.PBString("U/M"));
		this.ddlb_list.AddItem(new  Sybase.PowerBuilder.PBString("U/M Set"));
		// Item 1, "All fields", is selected by reading its text and passing it to SelectItem with
		// a starting position of 1.
		this.ddlb_list.SelectItem(this.ddlb_list.text(new  Sybase.PowerBuilder.PBInt(1)), new  Sybase.PowerBuilder.PBInt(1));

		li_rowcount = (Sybase.PowerBuilder.PBInt)this.dw_list.RowCount();
		// The loop walks only rows left in the primary buffer by the filter applied just above,
		// since RowCount counts that buffer.
		for (li_row = new  Sybase.PowerBuilder.PBInt(1); li_row <= li_rowcount; li_row += new  Sybase.PowerBuilder.PBInt(1)) {
			ls_empty = (Sybase.PowerBuilder.PBString)this.dw_list.Object[new  Sybase.PowerBuilder.PBString("barcode"),
                                                                            new  Sybase.PowerBuilder.PBUInt((ushort)1),
                                                                            new  Sybase.PowerBuilder.PBUnboundedLongArray( li_row), Sybase.PowerBuilder.PBBoolean.True];
			// A row with a null or empty barcode gets status New for the whole row (column 0).
			// Once the user types a barcode, the row becomes NewModified, which uf_save handles
			// like DataModified. uf_save then deletes any stored barcode for that item and unit
			// and inserts the new one.
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_empty) | ls_empty == new  Sybase.PowerBuilder.PBString("")) {
				this.dw_list.SetItemStatus(li_row, new  Sybase.PowerBuilder.PBInt(0), Sybase.PowerBuilder.PBDWBufferValue.NewPBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Primary), Sybase.PowerBuilder.PBDWItemStatusValue.NewPBDWItemStatusValue(Sybase.PowerBuilder.PBDWItemStatus.New));
			}
		}
		// Focusing row 1 through rowfocuschanged highlights and scrolls to the first row. On an
		// empty list, row 1 is out of range and only the highlight is cleared.
		this.dw_list.rowfocuschanged(new  Sybase.PowerBuilder.PBInt(1));
		this.dw_list.SetRedraw(new  Sybase.PowerBuilder.PBBoolean(true));

		return new  Sybase.PowerBuilder.PBLong(0);
	}

	# endregion

	# region Fields

	// ib_change is set by dw_list.itemchanged when a changed barcode is accepted. It is cleared by
	// a successful uf_save and at the end of uf_refresh, and while it is set, uf_refresh asks
	// before reloading.
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ib_change", null, "uo_barcode_list_items", false, typeof(Sybase.PowerBuilder.PBBoolean), 0,
		"ib_change = false")] 
	public Sybase.PowerBuilder.PBBoolean ib_change = (Sybase.PowerBuilder.PBBoolean)false;

    // is_filter holds only the search part of the DataWindow filter. uf_setfilter always appends "
    // and IsActive ...", so this clause must stay a valid expression that can be followed by that
    // text.
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "is_filter", null, "uo_barcode_list_items", "1 = 1", typeof(Sybase.PowerBuilder.PBString), 0,
        "is_filter = \"1 = 1\"")]
    public Sybase.PowerBuilder.PBString is_filter = (Sybase.PowerBuilder.PBString)("1 = 1");

    // The copy-number warning text is shared by itemchanged and itemerror, so both show the same
    // message.
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "const_copynumber_warning", null, "uo_barcode_list_items", "Copy number must be positive integer.", typeof(Sybase.PowerBuilder.PBString), 0,
        "const_copynumber_warning = \"Copy number must be positive integer.\"")]
    public Sybase.PowerBuilder.PBString const_copynumber_warning = (Sybase.PowerBuilder.PBString)("Copy number must be positive integer.");

	// The fifteen control fields are assigned in create and released in destroy. The nested
	// classes reach them through this.Parent cast to this type.
	public c__uo_refresh uo_refresh;

	public c__cb_search cb_search;

	public c__st_1 st_1;

	public c__st_2 st_2;

	public c__sle_search sle_search;

	public c__cb_reset cb_reset;

	public c__ddlb_list ddlb_list;

	public c__st_auto_generate st_auto_generate;

	public c__cb_refresh cb_refresh;

	public c__cbx_inactive cbx_inactive;

	public c__st_3 st_3;

	public c__em_copynumber em_copynumber;

	public c__cb_set cb_set;

	public c__cbx_selectall cbx_selectall;

	public c__dw_list dw_list;

	// mainservice is the remoting proxy used by uf_loadunits. It is assigned only when
	// uf_loadunits runs with ab_connect true.
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "mainservice", null, "uo_barcode_list_items", null, null, 0,
		"")] 
	public TorteNiaRemotingInterface mainservice;

	// uf_setfilter combines is_filter with the active-row rule and applies it: with Include
	// inactive ticked, IsActive may be 0 or 1, otherwise only 1 passes. For example, is_filter
	// "(upper(barcode) like '%AB%')" with the box unticked gives "(upper(barcode) like '%AB%') and
	// IsActive = 1". Callers set is_filter first and then call this method.
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_setfilter", new string[] { }, 0, Sybase.PowerBuilder.PBFunctionType.Protected)]
	public virtual   void uf_setfilter()
	{

		if ((bool)this.cbx_inactive.Checked) {
			this.dw_list.SetFilter(this.is_filter + new  Sybase.PowerBuilder.PBString(" and IsActive between 0 and 1"));
		} else {
			this.dw_list.SetFilter(this.is_filter + new  Sybase.PowerBuilder.PBString(" and IsActive = 1"));
		}
		// Filter moves rows that fail the expression into the filter buffer and the rest into the
		// primary buffer. SetFilter alone changes nothing on screen.
		this.dw_list.Filter();

	}

	// uf_refresh reloads the list from the database while keeping the current item. It offers to
	// save pending edits, updates the barcode-generation label and shows the refreshing overlay.
	// It then retrieves, reapplies the base filter and sort, refocuses the saved item and resets
	// the search controls. It returns false only when the user cancels the save prompt.
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_refresh", new string[] { }, 0, Sybase.PowerBuilder.PBFunctionType.Protected)]
	public virtual   Sybase.PowerBuilder.PBBoolean uf_refresh()
	{
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_listid = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_um = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_btn_generate = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBInt li_ret = Sybase.PowerBuilder.PBInt.DefaultValue;

		if (this.dw_list.RowCount() > new  Sybase.PowerBuilder.PBInt(0)) {
			ll_row = (Sybase.PowerBuilder.PBLong)this.dw_list.GetRow();
			// A current row number beyond the row count is replaced by 1 before the keys are read.
			if (ll_row < new  Sybase.PowerBuilder.PBInt(0) | ll_row > this.dw_list.RowCount()) {
				ll_row = new  Sybase.PowerBuilder.PBInt(1);
			}
			ls_listid = (Sybase.PowerBuilder.PBString)this.dw_list.GetItemString(ll_row, new  Sybase.PowerBuilder.PBString("listId"));
			ls_um = (Sybase.PowerBuilder.PBString)this.dw_list.GetItemString(ll_row, new  Sybase.PowerBuilder.PBString("um_id"));
		}

		if (this.ib_change) {
			// MessageBox with YesNoCancel returns 1 for Yes, 2 for No and 3 for Cancel. Yes saves
			// first, No reloads without saving, and Cancel stops before anything changes.
			li_ret = (Sybase.PowerBuilder.PBInt)Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new  Sybase.PowerBuilder.PBString("Confirmation"), new  Sybase.PowerBuilder.PBString("Do you want to save changes?"), Sybase.PowerBuilder.PBIconValue.NewPBIconValue(Sybase.PowerBuilder.PBIcon.Question), Sybase.PowerBuilder.PBButtonValue.NewPBButtonValue(Sybase.PowerBuilder.PBButton.YesNoCancel));
			if (li_ret == new  Sybase.PowerBuilder.PBInt(1)) {
				this.uf_save();
			} else if (li_ret == new  Sybase.PowerBuilder.PBInt(2)) {
			} else if (li_ret == new  Sybase.PowerBuilder.PBInt(3)) {
				return new  Sybase.PowerBuilder.PBBoolean(false);
			}
		}

		ls_btn_generate = (Sybase.PowerBuilder.PBString)c__gf_getconfigvalue.gf_getconfigvalue(new  Sybase.PowerBuilder.PBString("Generate.Barcode"));
		// The label follows the Generate.Barcode configuration value, and Match is a
		// case-sensitive pattern test. A null or any value containing "false" shows DISABLED, and
		// any value containing "true" shows ENABLED. Any other value leaves the label as it was.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_btn_generate) | Sybase.PowerBuilder.PBSystemFunctions.Match(ls_btn_generate, new  Sybase.PowerBuilder.PBString("false"))) {
			this.st_auto_generate.Text = new  Sybase.PowerBuilder.PBString("Automatically generate barcodes for new items: DISABLED");
		} else if (Sybase.PowerBuilder.PBSystemFunctions.Match(ls_btn_generate, new  Sybase.PowerBuilder.PBString("true"))) {
			this.st_auto_generate.Text = new  Sybase.PowerBuilder.PBString("Automatically generate barcodes for new items: ENABLED");
		}

		// The whole control is disabled and the overlay shown during the reload, so nothing can be
		// edited or clicked while rows are replaced. Both are undone at the end.
		this.Enabled = (Sybase.PowerBuilder.PBBoolean)false;

		this.uo_refresh.Visible = (Sybase.PowerBuilder.PBBoolean)true;
		this.dw_list.SetRedraw(new  Sybase.PowerBuilder.PBBoolean(false));
		// uf_loadunits runs without connecting and reuses whatever mainservice already holds.
		// Exceptions it meets are absorbed inside it, so the reload goes on.
		this.uf_loadunits(new  Sybase.PowerBuilder.PBBoolean(false));
		this.dw_list.SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		// The filter is opened to "1 = 1" before Retrieve, so the new rows start in the primary
		// buffer; the real filter is put back afterwards.
		this.dw_list.SetFilter(new  Sybase.PowerBuilder.PBString("1 = 1"));
		this.dw_list.Filter();
		// The filter, sort and refocus are redone only when rows came back. With zero rows or a
		// retrieve error, is_filter and the sort stay as they were.
		if (this.dw_list.Retrieve() > new  Sybase.PowerBuilder.PBInt(0)) {
			this.is_filter = new  Sybase.PowerBuilder.PBString("1 = 1");
			this.uf_setfilter();

			this.dw_list.SetSort(new  Sybase.PowerBuilder.PBString("#1 A, #2 A, #3 A"));
			this.dw_list.Sort();
			// The saved item is looked up by exact ListID and um_id. If it no longer exists or the
			// filter hides it, Find gives 0 and row 1 is focused.
			ll_row = (Sybase.PowerBuilder.PBLong)this.dw_list.Find(new  Sybase.PowerBuilder.PBString("ListID = '") + ls_listid + new  Sybase.PowerBuilder.PBString("' and um_id = '") + c__gf_preparestringforsearching.gf_preparestringforsearching((Sybase.PowerBuilder.PBString)ls_um) + new  Sybase.PowerBuilder.PBString("'"), new  Sybase.PowerBuilder.PBInt(1), this.dw_list.RowCount());
			if (ll_row <= new  Sybase.PowerBuilder.PBInt(0)) {
				ll_row = new  Sybase.PowerBuilder.PBInt(1);
			}
			this.dw_list.rowfocuschanged(ll_row);
		}

		// The search box and field choice are reset to match the base filter now in force, the
		// same state Clear Filter produces. That is why cb_reset is disabled below.
		this.sle_search.Text = (Sybase.PowerBuilder.PBString)"";
		this.ddlb_list.SelectItem(this.ddlb_list.text(new  Sybase.PowerBuilder.PBInt(1)), new  Sybase.PowerBuilder.PBInt(1));

		this.dw_list.SetRedraw(new  Sybase.PowerBuilder.PBBoolean(true));

		// ib_change is cleared whichever answer was given, since the retrieved rows have replaced
		// any unsaved edits.
		this.ib_change = (Sybase.PowerBuilder.PBBoolean)false;

		this.cb_reset.Enabled = (Sybase.PowerBuilder.PBBoolean)false;

		this.uo_refresh.Visible = (Sybase.PowerBuilder.PBBoolean)false;
		this.Enabled = (Sybase.PowerBuilder.PBBoolean)true;
		return new  Sybase.PowerBuilder.PBBoolean(true);
	}

	// uf_loadunits sends a LoadUnits request to another process over .NET remoting. With
	// ab_connect true, it first builds a proxy with Activator.GetObject for an ipc URL made of the
	// application name, "Main/" and the application name again. The inner catches turn
	// divide-by-zero, null-reference and index errors into PowerBuilder runtime errors. The outer
	// catch absorbs any System.Exception, so such failures do not leave this method.
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_loadunits", new string[] { "boolean" }, 0, Sybase.PowerBuilder.PBFunctionType.Protected)]
	public virtual   void uf_loadunits(Sybase.PowerBuilder.PBBoolean ab_connect)
	{
		try
		{
			try 
			{
				if (ab_connect) {
					// The plain instance exists only so GetType can supply the proxy type to
					// Activator.GetObject; the next line replaces it with the proxy.
					this.mainservice = new TorteNiaRemotingInterface();
					this.mainservice = (TorteNiaRemotingInterface)System.Activator.GetObject(this.mainservice.GetType(), (string)(new  Sybase.PowerBuilder.PBString("ipc://") + c__imdesktop.GetCurrentApplication().cappname + new  Sybase.PowerBuilder.PBString("Main/") + c__imdesktop.GetCurrentApplication().cappname));
				}
				// With ab_connect false, this call relies on mainservice having been assigned
				// earlier. When it is null, the call throws NullReferenceException, which the
				// catch blocks below handle.
				this.mainservice.sendRequest((string)"LoadUnits");
			} 
			catch (System.DivideByZeroException) 
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.DivideByZero);
				throw new System.Exception();
			} 
			catch (System.NullReferenceException) 
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NullObjectReference);
				throw new System.Exception();
			} 
			catch (System.IndexOutOfRangeException) 
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.IndexArrayOutOfRange);
				throw new System.Exception();
			}
		} 
		catch (System.Exception) 
		{ // All other exceptions
		}
	}

	// uf_row_choose focuses the first row whose listid equals ls_currentitem among rows now in the
	// primary buffer. ls_um is not part of the search, so an item with several units lands on
	// whichever of its rows comes first. When Find returns 0 (not found) or a negative error, row
	// 1 is used.
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_row_choose", new string[] { "string", "string" }, 0, Sybase.PowerBuilder.PBFunctionType.Protected)]
	public virtual   void uf_row_choose(Sybase.PowerBuilder.PBString ls_currentitem, Sybase.PowerBuilder.PBString ls_um)
	{
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;

		ll_row = (Sybase.PowerBuilder.PBLong)this.dw_list.Find(new  Sybase.PowerBuilder.PBString("listid='") + ls_currentitem + new  Sybase.PowerBuilder.PBString("'"), new  Sybase.PowerBuilder.PBInt(1), this.dw_list.RowCount());
		if (ll_row < new  Sybase.PowerBuilder.PBInt(1) | ll_row > this.dw_list.RowCount()) {
			ll_row = new  Sybase.PowerBuilder.PBInt(1);
		}
		this.dw_list.rowfocuschanged(ll_row);

	}

	// uf_validate decides whether as_barcode may be given to row al_row. A blank barcode is always
	// allowed. Otherwise the barcode, ignoring case, must not appear on another visible row, or on
	// a hidden row that belongs to a different item or unit. It returns true when the barcode is
	// free.
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_validate", new string[] { "string", "integer" }, 0, Sybase.PowerBuilder.PBFunctionType.Protected)]
	public virtual   Sybase.PowerBuilder.PBBoolean uf_validate(Sybase.PowerBuilder.PBString as_barcode, Sybase.PowerBuilder.PBInt al_row)
	{
		Sybase.PowerBuilder.PBLong ll_dwrowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_find = new  Sybase.PowerBuilder.PBInt(0);
		Sybase.PowerBuilder.PBLong ll_row = new  Sybase.PowerBuilder.PBInt(0);
		Sybase.PowerBuilder.PBString ls_listid = new  Sybase.PowerBuilder.PBString("");
		Sybase.PowerBuilder.PBString ls_um = new  Sybase.PowerBuilder.PBString("");

		// A barcode of only spaces counts as blank and is accepted without any lookup, so many
		// rows may have no barcode.
		if (Sybase.PowerBuilder.PBSystemFunctions.Trim(as_barcode) == new  Sybase.PowerBuilder.PBString("")) {
			return new  Sybase.PowerBuilder.PBBoolean(true);
		}

		ll_dwrowcount = this.dw_list.RowCount();

		// Find compares uppercased values, so "ab12" collides with "AB12". Only the first match in
		// the primary buffer counts, and a match on al_row itself is allowed.
		ll_find = (Sybase.PowerBuilder.PBLong)this.dw_list.Find(new  Sybase.PowerBuilder.PBString("Upper(barcode) = Upper('") + c__gf_preparestringforsearching.gf_preparestringforsearching(as_barcode) + new  Sybase.PowerBuilder.PBString("')"), new  Sybase.PowerBuilder.PBInt(1), ll_dwrowcount);
		if (ll_find > new  Sybase.PowerBuilder.PBInt(0) & ll_find != al_row) {
			return new  Sybase.PowerBuilder.PBBoolean(false);
		}

		// The row's item and unit are read so that hidden rows with the same barcode for the same
		// item and unit are not counted as duplicates.
		ls_listid = (Sybase.PowerBuilder.PBString)this.dw_list.GetItemString(al_row, new  Sybase.PowerBuilder.PBString("listId"));
		ls_um = (Sybase.PowerBuilder.PBString)this.dw_list.GetItemString(al_row, new  Sybase.PowerBuilder.PBString("um_id"));

		// FilteredCount gives the number of rows in the filter buffer, that is, rows hidden by the
		// current filter. They are read with the Filter buffer argument because Find above only
		// searched visible rows.
		ll_dwrowcount = this.dw_list.FilteredCount();
		for (ll_row = new  Sybase.PowerBuilder.PBInt(1); ll_row <= ll_dwrowcount; ll_row += new  Sybase.PowerBuilder.PBInt(1)) {
			// A hidden row clashes when its uppercased barcode equals the new one and its listId
			// or um_id differs. Example: new "AB12" for item X, unit U. A hidden row holding
			// "ab12" for item X, unit V clashes; one holding "AB12" for X and U does not.
			if (Sybase.PowerBuilder.PBSystemFunctions.Upper(this.dw_list.GetItemString(ll_row, new  Sybase.PowerBuilder.PBString("barcode"), Sybase.PowerBuilder.PBDWBufferValue.NewPBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Filter), Sybase.PowerBuilder.PBBoolean.False)) == Sybase.PowerBuilder.PBSystemFunctions.Upper(as_barcode) & (Sybase.PowerBuilder.PBSystemFunctions.Upper(this.dw_list.GetItemString(ll_row, new  Sybase.PowerBuilder.PBString("listId"), Sybase.PowerBuilder.PBDWBufferValue.NewPBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Filter), Sybase.PowerBuilder.PBBoolean.False)) != Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_listid) | Sybase.PowerBuilder.PBSystemFunctions.Upper(this.dw_list.GetItemString(ll_row, new  Sybase.PowerBuilder.PBString("um_id"), Sybase.PowerBuilder.PBDWBufferValue.NewPBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Filter), Sybase.PowerBuilder.PBBoolean.False)) != Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_um))) {
				return new  Sybase.PowerBuilder.PBBoolean(false);
			}
		}

		return new  Sybase.PowerBuilder.PBBoolean(true);
	}

	// uf_save writes barcode edits to InventoryBarcode in one transaction, with the filter
	// removed. It first deletes the stored barcode of each changed row by item and unit, then
	// inserts the current non-empty barcodes for those rows. It commits only if every statement
	// succeeded and otherwise rolls back. Afterwards the filter and the previous row number are
	// restored.
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_save", new string[] { }, 0, Sybase.PowerBuilder.PBFunctionType.Protected)]
	public virtual   void uf_save()
	{
		Sybase.PowerBuilder.PBString ls_barcode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_listid = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_um = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBInt li_rowcount = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt li_row = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBDWItemStatusValue l_status = default(Sybase.PowerBuilder.PBDWItemStatusValue);
		Sybase.PowerBuilder.PBBoolean lb_success = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_return = new  Sybase.PowerBuilder.PBInt(0);

		// The current row number is kept before the filter changes and is refocused at the end. It
		// is a position, so after the filter is reapplied it may point at a different item.
		ll_return = (Sybase.PowerBuilder.PBLong)this.dw_list.GetRow();
		this.dw_list.SetRedraw(new  Sybase.PowerBuilder.PBBoolean(false));

		// An empty filter string removes the filter, bringing every row into the primary buffer,
		// including inactive and searched-out ones, so their edits are saved too.
		this.dw_list.SetFilter(new  Sybase.PowerBuilder.PBString(""));
		this.dw_list.Filter();

		li_rowcount = (Sybase.PowerBuilder.PBInt)this.dw_list.RowCount();
		lb_success = (Sybase.PowerBuilder.PBBoolean)true;

		for (li_row = new  Sybase.PowerBuilder.PBInt(1); li_row <= li_rowcount; li_row += new  Sybase.PowerBuilder.PBInt(1)) {
			ls_barcode = (Sybase.PowerBuilder.PBString)this.dw_list.Object[new  Sybase.PowerBuilder.PBString("barcode"),
                                                                            new  Sybase.PowerBuilder.PBUInt((ushort)1),
                                                                            new  Sybase.PowerBuilder.PBUnboundedLongArray( li_row), Sybase.PowerBuilder.PBBoolean.True];
			ls_listid = (Sybase.PowerBuilder.PBString)this.dw_list.Object[new  Sybase.PowerBuilder.PBString("listid"),
                                                                            new  Sybase.PowerBuilder.PBUInt((ushort)1),
                                                                            new  Sybase.PowerBuilder.PBUnboundedLongArray( li_row), Sybase.PowerBuilder.PBBoolean.True];
			ls_um = (Sybase.PowerBuilder.PBString)this.dw_list.Object[new  Sybase.PowerBuilder.PBString("um_id"),
                                                                            new  Sybase.PowerBuilder.PBUInt((ushort)1),
                                                                            new  Sybase.PowerBuilder.PBUnboundedLongArray( li_row), Sybase.PowerBuilder.PBBoolean.True];
			// Column 0 asks for the row's status rather than one column's. Only DataModified rows
			// (retrieved, then edited) and NewModified rows (marked New in the constructor, then
			// edited) are written.
			l_status = (Sybase.PowerBuilder.PBDWItemStatusValue)this.dw_list.GetItemStatus(li_row, new  Sybase.PowerBuilder.PBInt(0), Sybase.PowerBuilder.PBDWBufferValue.NewPBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Primary));

			if (l_status == new  Sybase.PowerBuilder.PBDWItemStatusValue(Sybase.PowerBuilder.PBDWItemStatus.DataModified) | l_status == new  Sybase.PowerBuilder.PBDWItemStatusValue(Sybase.PowerBuilder.PBDWItemStatus.NewModified)) {

                // The delete is bound by item and unit, so a cleared barcode is removed from the
                // table and a changed one is removed before its replacement is inserted. Example:
                // a row changed from "AB12" to empty deletes the old entry and is then skipped by
                // the insert pass.
                Sybase.PowerBuilder.DB.PBSQL.Delete(Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement( new string[] {  "delete from InventoryBarcode where InventoryItem = ",  " and UnitOfMeasure = ",  " " }, new Sybase.PowerBuilder.IPBValue[] {  ls_listid,  ls_um }), new Sybase.PowerBuilder.IPBValue[] {  ls_listid,  ls_um }, (Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);

				// SQLCode -1 marks a failed statement. The loop stops at the first failure, and
				// lb_success false sends the whole save to rollback.
				if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new  Sybase.PowerBuilder.PBInt(-1)) {
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new  Sybase.PowerBuilder.PBString("Error"), new  Sybase.PowerBuilder.PBString("Failed to clear barcodes.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
					lb_success = (Sybase.PowerBuilder.PBBoolean)false;

					break;
				}
			}
		}

		// The insert pass runs only after every delete succeeded, so no new barcode is written
		// when an old one could not be cleared.
		if ((bool)lb_success) {
			for (li_row = new  Sybase.PowerBuilder.PBInt(1); li_row <= li_rowcount; li_row += new  Sybase.PowerBuilder.PBInt(1)) {
				ls_barcode = (Sybase.PowerBuilder.PBString)this.dw_list.Object[new  Sybase.PowerBuilder.PBString("barcode"),
                                                                            new  Sybase.PowerBuilder.PBUInt((ushort)1),
                                                                            new  Sybase.PowerBuilder.PBUnboundedLongArray( li_row), Sybase.PowerBuilder.PBBoolean.True];

				// Null or empty barcodes are skipped here, leaving that item and unit with no
				// stored barcode after the delete pass.
				if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_barcode) | ls_barcode == new  Sybase.PowerBuilder.PBString(""))) {
					ls_listid = (Sybase.PowerBuilder.PBString)this.dw_list.Object[new  Sybase.PowerBuilder.PBString("listid"),
                                                                            new  Sybase.PowerBuilder.PBUInt((ushort)1),
                                                                            new  Sybase.PowerBuilder.PBUnboundedLongArray( li_row), Sybase.PowerBuilder.PBBoolean.True];
					ls_um = (Sybase.PowerBuilder.PBString)this.dw_list.Object[new  Sybase.PowerBuilder.PBString("um_id"),
                                                                            new  Sybase.PowerBuilder.PBUInt((ushort)1),
                                                                            new  Sybase.PowerBuilder.PBUnboundedLongArray( li_row), Sybase.PowerBuilder.PBBoolean.True];

					l_status = (Sybase.PowerBuilder.PBDWItemStatusValue)this.dw_list.GetItemStatus(li_row, new  Sybase.PowerBuilder.PBInt(0), Sybase.PowerBuilder.PBDWBufferValue.NewPBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Primary));
					if (l_status == new  Sybase.PowerBuilder.PBDWItemStatusValue(Sybase.PowerBuilder.PBDWItemStatus.NewModified) | l_status == new  Sybase.PowerBuilder.PBDWItemStatusValue(Sybase.PowerBuilder.PBDWItemStatus.DataModified)) {

                        // Both timestamps come from the database's current timestamp, while
                        // barcode, item and unit are bound from the row's values.
                        Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement( new string[] {  "insert into InventoryBarcode (Barcode,InventoryItem,UnitOfMeasure,TimeCreated,TimeModified)   values (",  ",",  ",",  ",current timestamp,current timestamp)" }, new Sybase.PowerBuilder.IPBValue[] {  ls_barcode,  ls_listid,  ls_um }), new Sybase.PowerBuilder.IPBValue[] {  ls_barcode,  ls_listid,  ls_um }, (Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);

						if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new  Sybase.PowerBuilder.PBInt(-1)) {
							Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new  Sybase.PowerBuilder.PBString("Error"), new  Sybase.PowerBuilder.PBString("Failed to save barcodes.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
							lb_success = (Sybase.PowerBuilder.PBBoolean)false;

							break;
						}
					}
				}
			}
		}

		// Commit and rollback go through sqlca's uf_commit and uf_rollback. ib_change is cleared
		// only on success, so after a failure uf_refresh still asks to save.
		if ((bool)lb_success) {
			this.ib_change = (Sybase.PowerBuilder.PBBoolean)false;

			c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
		} else {
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
		}

		// uf_setfilter restores the is_filter and Include inactive choice that the empty filter
		// removed. Redraw resumes only after the old row number has been refocused.
		this.uf_setfilter();
		this.dw_list.rowfocuschanged(ll_return);
		this.dw_list.SetRedraw(new  Sybase.PowerBuilder.PBBoolean(true));
	}

	[Sybase.PowerBuilder.PBFunctionAttribute("uf_prepare_print", new string[] { "datastore" }, 0, Sybase.PowerBuilder.PBFunctionType.Protected)]
	public virtual   void uf_prepare_print(Sybase.PowerBuilder.Win.PBDataStore ads_barcode)
	{
		// 'uf_prepare_print' reads barcodes from datastore and stores them in column that
		// can be used for generating scannable barcodes at printout
		//
		// Arguments: datastore to work with

		Sybase.PowerBuilder.PBLong ll_rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_barcode = Sybase.PowerBuilder.PBString.DefaultValue;

		// The row count is read once. Each barcode is converted by gf_getbarcodestring and written
		// to barcode_for_scan in the same row, and a datastore with no rows is left unchanged.
		ll_rowcount = ads_barcode.RowCount();
		for (ll_row = new  Sybase.PowerBuilder.PBInt(1); ll_row <= ll_rowcount; ll_row += new  Sybase.PowerBuilder.PBInt(1)) {
			ls_barcode = (Sybase.PowerBuilder.PBString)ads_barcode.GetItemString(ll_row, new  Sybase.PowerBuilder.PBString("barcode"));
			ls_barcode = (Sybase.PowerBuilder.PBString)c__gf_getbarcodestring.gf_getbarcodestring(ls_barcode);
			ads_barcode.Object[new  Sybase.PowerBuilder.PBString("barcode_for_scan"),
                                                                            new  Sybase.PowerBuilder.PBUInt((ushort)1),
                                                                            new  Sybase.PowerBuilder.PBUnboundedLongArray( ll_row)] = ls_barcode;
		}

	}

	// uf_print builds a separate datastore on d_barcode_report_free and retrieves it through
	// sqlca. It prepares the scan column with uf_prepare_print and prints the result as a
	// "Barcodes Report" job. The data comes from the database, not from dw_list, so unsaved edits
	// and the current filter do not affect the printout.
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_print", new string[] { }, 0, Sybase.PowerBuilder.PBFunctionType.Protected)]
	public virtual   void uf_print()
	{
		Sybase.PowerBuilder.PBLong ll_return = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_job = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.Win.PBDataStore lds_barcode = null;

		lds_barcode = (Sybase.PowerBuilder.Win.PBDataStore)this.CreateInstance(typeof(Sybase.PowerBuilder.Win.PBDataStore));
		lds_barcode.DataObject = (Sybase.PowerBuilder.PBString)("d_barcode_report_free");
		lds_barcode.SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		ll_return = (Sybase.PowerBuilder.PBLong)lds_barcode.Retrieve();

		// Retrieve returns the row count, or -1 on error. Anything below 1 shows "There is no data
		// to print", with that number as the title, and stops.
		if (ll_return < new  Sybase.PowerBuilder.PBInt(1)) {
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBString)Sybase.PowerBuilder.PBSystemFunctions.String(ll_return), new  Sybase.PowerBuilder.PBString("There is no data to print"));
			return;
		}

		this.uf_prepare_print(lds_barcode);

		// PrintOpen is called with true as its second argument, which shows the print dialog. A
		// negative job number means no job was opened: the datastore is destroyed and the method
		// ends without printing.
		ll_job = (Sybase.PowerBuilder.PBLong)Sybase.PowerBuilder.PBSystemFunctions.PrintOpen(new  Sybase.PowerBuilder.PBString("Barcodes Report"), new  Sybase.PowerBuilder.PBBoolean(true));
		if (ll_job < new  Sybase.PowerBuilder.PBInt(0)) {
			Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(lds_barcode);
			return;
		}

		// PrintDataWindow sends the datastore to the open job; PrintClose then ends the job, and
		// the datastore is released.
		ll_return = (Sybase.PowerBuilder.PBLong)Sybase.PowerBuilder.PBSystemFunctions.PrintDataWindow(ll_job, (Sybase.PowerBuilder.PBDataStore)lds_barcode);

		Sybase.PowerBuilder.PBSystemFunctions.PrintClose(ll_job);
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(lds_barcode);
	}

	// uf_export retrieves d_barcode_export into a temporary datastore and saves it to
	// ls_full_file_name with column headings. The file format is chosen from the file extension.
	// It returns false only when no rows were retrieved.
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_export", new string[] { "string", "string" }, 0, Sybase.PowerBuilder.PBFunctionType.Protected)]
	public virtual   Sybase.PowerBuilder.PBBoolean uf_export(Sybase.PowerBuilder.PBString ls_full_file_name, Sybase.PowerBuilder.PBString ls_file_name)
	{
		Sybase.PowerBuilder.PBString ls_ext = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBInt li_ret = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBLong li_rows = Sybase.PowerBuilder.PBLong.DefaultValue;

		Sybase.PowerBuilder.Win.PBDataStore lds_dwstore = null;

		lds_dwstore = (Sybase.PowerBuilder.Win.PBDataStore)this.CreateInstance(typeof(Sybase.PowerBuilder.Win.PBDataStore));
		lds_dwstore.DataObject = (Sybase.PowerBuilder.PBString)("d_barcode_export");
		lds_dwstore.SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		li_rows = (Sybase.PowerBuilder.PBLong)lds_dwstore.Retrieve();

		// A retrieve result below 1 (no rows, or -1 on error) shows that number and returns false.
		if (li_rows < new  Sybase.PowerBuilder.PBInt(1)) {
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBString)Sybase.PowerBuilder.PBSystemFunctions.String(li_rows), new  Sybase.PowerBuilder.PBString("There is no data to export"));
			return new  Sybase.PowerBuilder.PBBoolean(false);
		}

		// check file type
		ls_ext = (Sybase.PowerBuilder.PBString)Sybase.PowerBuilder.PBSystemFunctions.Right(ls_full_file_name, (Sybase.PowerBuilder.PBLong)Sybase.PowerBuilder.PBSystemFunctions.Len(ls_full_file_name) - Sybase.PowerBuilder.PBSystemFunctions.LastPos(ls_full_file_name, new  Sybase.PowerBuilder.PBString(".")));
		// The extension is the text after the last dot: Right keeps Len minus LastPos characters.
		// For "list.csv", Len is 8 and the last dot is at 5, so the 3 characters "csv" remain and,
		// uppercased, match CSV. A name without a dot yields the whole name and falls to the
		// unsupported branch.
		if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_ext) == new  Sybase.PowerBuilder.PBString("XLS")) {
			// The true argument writes column headings as the first row. XLS is saved as Excel5,
			// CSV as comma-separated values and TXT as tab-separated text.
			li_ret = (Sybase.PowerBuilder.PBInt)lds_dwstore.SaveAs(ls_full_file_name, Sybase.PowerBuilder.PBSaveAsTypeValue.NewPBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.Excel5), new  Sybase.PowerBuilder.PBBoolean(true));
		} else if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_ext) == new  Sybase.PowerBuilder.PBString("CSV")) {
			li_ret = (Sybase.PowerBuilder.PBInt)lds_dwstore.SaveAs(ls_full_file_name, Sybase.PowerBuilder.PBSaveAsTypeValue.NewPBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.CSV), new  Sybase.PowerBuilder.PBBoolean(true));
		} else if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_ext) == new  Sybase.PowerBuilder.PBString("TXT")) {
			li_ret = (Sybase.PowerBuilder.PBInt)lds_dwstore.SaveAs(ls_full_file_name, Sybase.PowerBuilder.PBSaveAsTypeValue.NewPBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.Text), new  Sybase.PowerBuilder.PBBoolean(true));
		} else {
			// Setting li_ret to 1 here stops the write-error warning below from appearing after
			// the unsupported-type warning.
			li_ret = new  Sybase.PowerBuilder.PBInt(1);
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new  Sybase.PowerBuilder.PBString("Warning"), new  Sybase.PowerBuilder.PBString("Unable to export data. Unsupported file type!"), Sybase.PowerBuilder.PBIconValue.NewPBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
		}

		// SaveAs returns 1 on success and -1 on error, so any other value shows the write-error
		// warning.
		if (li_ret != new  Sybase.PowerBuilder.PBInt(1)) {
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new  Sybase.PowerBuilder.PBString("Warning"), new  Sybase.PowerBuilder.PBString("Unable to export data. Error writing to file!"), Sybase.PowerBuilder.PBIconValue.NewPBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
		}

		// The datastore is destroyed on every path that got past the row check.
		Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(lds_dwstore);

		return new  Sybase.PowerBuilder.PBBoolean(true);
	}

	# endregion
}
