/*
 * Implements a user object for viewing and editing the barcodes of bins at one site. The site
 * dropdown supplies the retrieval argument for dw_list. The search, reset and inactive controls
 * build a filter expression in is_filter, and uf_setfilter adds an IsActive clause to it. Barcode
 * edits are checked for duplicates by uf_validate and recorded in ib_change. uf_save writes every
 * modified row with a SQL update and then commits or rolls back, and uf_refresh, the site dropdown
 * and the refresh button all prompt to save before reloading while ib_change is set. The
 * constructor has to fill the site dropdown before dw_list retrieves, because the retrieve reads
 * that dropdown's text.
 */
using System;
using PBWin = Sybase.PowerBuilder.Win;
using PBCore = Sybase.PowerBuilder;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

[PBGroup("uo_barcode_list_bins", PBGroupType.UserObject, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
[PBFieldInfoCollection(new object[] {
"Width", 2670, typeof(PBInt),
"Height", 1304, typeof(PBInt),
"BackColor", 67108864, typeof(PBLong),
"Text", "none", typeof(PBString),
"TabTextColor", 33554432, typeof(PBLong),
"PictureMaskColor", 536870912, typeof(PBLong),
})]
public partial class c__uo_barcode_list_bins : PBUserObject
{
	public c__st_4 st_4;
	// The current text of this dropdown is the retrieval argument for dw_list in the constructor,
	// uf_refresh and selectionchanged, and for the report in uf_print.
	public c__ddlb_sites ddlb_sites;
	public c__cb_refresh cb_refresh;
	public c__cb_reset cb_reset;
	public c__cb_search cb_search;
	// Holds the four search-field choices added in the constructor. cb_search compares its text
	// against those exact strings to decide which columns to filter.
	public c__ddlb_list ddlb_list;
	public c__st_1 st_1;
	public c__st_2 st_2;
	public c__sle_search sle_search;
	public c__st_3 st_3;
	// Supplies the copy number that cb_set writes into checked rows. Its mask limits input to at
	// most three digits.
	public c__em_copynumber em_copynumber;
	public c__cb_set cb_set;
	// Busy indicator that uf_refresh shows while it reloads and hides again when it finishes.
	public c__uo_refresh uo_refresh;
	public c__cbx_inactive cbx_inactive;
	public c__cbx_selectall cbx_selectall;
	// The main grid of bins. Most methods here read, filter, sort or select its rows through the
	// listid, barcode, checked and copynumber columns.
	public c__dw_list dw_list;

	#region Constructor

	public c__uo_barcode_list_bins()
	{
	_init();
	}

		#region Built-in Control Embeddings 


		// Caption for the site dropdown, placed just to its left (x 1568 against 1691).
		public class c__st_4 : PBStaticText
		{

			#region Constructor



				private void _init() {
					X = new PBInt(1568);
					Y = new PBInt(32);
					Width = new PBInt(96);
					Height = new PBInt(76);
					TextSize = new PBInt(-8);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					TextColor = new PBLong(33554432);
					BackColor = new PBLong(67108864);
					Text = new PBString("Site");
					FocusRectangle = new PBBoolean(false);
((PBWindowObject)this).OnInitialUpdate();
				} //End of component member initialization code 

				public c__st_4() 
				{
				_init();
				}

		#endregion

		}


		// Site selector. Changing the selection reloads dw_list for the chosen site, after giving
		// the user a chance to save pending edits.
		public class c__ddlb_sites : PBDropDownListBox
		{

			#region Event Handlers

        /// <summary>
        /// Reloads dw_list for the newly selected site. When ib_change is set it first asks whether
        /// to save. The reload is skipped when the user cancels or when saving fails.
        /// </summary>
        [PBEventToken(PBEventTokens.pbm_cbnselchange)]
        [PBEvent("selectionchanged")]
        public override PBLong selectionchanged(PBInt index)
		{
//Prompt to save. If "Yes" - validate and save, if validation failed - return back to filter without changing list
//If "No" - changes are discarted, if "Cancel" - return back to filter without changing list

PBInt li_message;

if ((bool)((c__uo_barcode_list_bins)(object)Parent).ib_change) 
	{
	// For a Yes/No/Cancel box the return value is 1 for Yes, 2 for No and 3 for Cancel, and the
	// branches below test those values.
	li_message = PBWin.PBSystemFunctions.MessageBox(new PBString("Confirmation"), new PBString("Do you want to save all changes on this site?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNoCancel));
	// Save
	if ((bool)(li_message == new PBInt(1)))
		{
			((c__uo_barcode_list_bins)(object)Parent).uf_save();
			//If there is errors after validation on save - return
			if((bool)((c__uo_barcode_list_bins)(object)Parent).ib_change)
				{
		   	// uf_save clears ib_change only after a successful commit, so a flag that is still set
		   	// means the save failed and the list must not be replaced.
		   	return new PBLong(0);
				}
		}
	//Desturct changes
	else if ((bool)(li_message == new PBInt(2)))
		{
			((c__uo_barcode_list_bins)(object)Parent).ib_change = new PBBoolean(false);
		}
	//Return
	else if ((bool)(li_message == new PBInt(3)))
		{
			return new PBLong(0);
		}
	}

((c__uo_barcode_list_bins)(object)Parent).dw_list.Retrieve((PBAny)((c__uo_barcode_list_bins)(object)Parent).ddlb_sites.text(index), new PBAny[0]);

// The return value is ignored. The useful result is the retrieve into dw_list.
return new PBLong(0);
		}

		#endregion


			#region Constructor



				private void _init() {
					X = new PBInt(1691);
					Y = new PBInt(20);
					Width = new PBInt(937);
					Height = new PBInt(324);
					TabOrder = new PBInt(10);
					TextSize = new PBInt(-8);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.ANSI);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					TextColor = new PBLong(33554432);
					// Sorted is false, so items keep the order in which uf_refresh_ddlb_sites adds
					// them, which is the row order of ids_sites_info.
					Sorted = new PBBoolean(false);
					BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
// Without this subscription selectionchanged would never run.
SelectionChangedEvent += new PBM_EventHandler_i(selectionchanged);

((PBWindowObject)this).OnInitialUpdate();
				} //End of component member initialization code 

				public c__ddlb_sites() 
				{
				_init();
				}

		#endregion

		}


		// Button that runs the full reload in uf_refresh.
		public class c__cb_refresh : PBCommandButton
		{

			#region Event Handlers

        /// <summary>
        /// Delegates to uf_refresh. Its false result, which comes from a cancelled save prompt, is
        /// ignored here.
        /// </summary>
        [PBEvent("clicked")]
        [PBEventToken(PBEventTokens.pbm_bnclicked)]
        public override PBLong clicked()
		{
((c__uo_barcode_list_bins)(object)Parent).uf_refresh();

	return new PBLong(0);
		}

		#endregion


			#region Constructor



				private void _init() {
					X = new PBInt(2354);
					Y = new PBInt(132);
					Width = new PBInt(288);
					Height = new PBInt(100);
					TabOrder = new PBInt(30);
					TextSize = new PBInt(-10);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					Text = new PBString("Refresh");
ClickedEvent += new PBM_EventHandler(clicked);

((PBWindowObject)this).OnInitialUpdate();
				} //End of component member initialization code 

				public c__cb_refresh() 
				{
				_init();
				}

		#endregion

		}


		// Clears the search filter. It starts disabled and is enabled only after a search has been
		// applied.
		public class c__cb_reset : PBCommandButton
		{

			#region Event Handlers

        /// <summary>
        /// Restores the base filter and default sort, clears the search inputs and keeps the same
        /// record focused. It does this by its listid rather than its row number, because filtering
        /// moves rows.
        /// </summary>
        [PBEvent("clicked")]
        [PBEventToken(PBEventTokens.pbm_bnclicked)]
        public override PBLong clicked()
		{
// Remains at its default when there is no current row. uf_row_choose then falls back to row 1.
PBString ls_currentitem = PBString.DefaultValue;

if ((bool)(((c__uo_barcode_list_bins)(object)Parent).dw_list.GetRow() > new PBLong(0))) {
	// Reads listid from the primary buffer of the current row, before the filter changes which
	// rows are visible.
	ls_currentitem = (PBString)((PBExtObject)((c__uo_barcode_list_bins)(object)Parent).dw_list.Object)[new PBString("listid"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ((c__uo_barcode_list_bins)(object)Parent).dw_list.GetRow() }), PBBoolean.True];
}

((c__uo_barcode_list_bins)(object)Parent).is_filter = new PBString("1 = 1");
((PBDragObject)((c__uo_barcode_list_bins)(object)Parent).dw_list).SetRedraw(new PBBoolean(false));
((c__uo_barcode_list_bins)(object)Parent).uf_setfilter();
((c__uo_barcode_list_bins)(object)Parent).dw_list.SetSort(new PBString("#1 A, #2 A, #3 A"));
((c__uo_barcode_list_bins)(object)Parent).dw_list.Sort();

((c__uo_barcode_list_bins)(object)Parent).sle_search.Text = new PBString("");
((c__uo_barcode_list_bins)(object)Parent).ddlb_list.SelectItem(((c__uo_barcode_list_bins)(object)Parent).ddlb_list.text(new PBInt(1)), new PBInt(1));
((c__uo_barcode_list_bins)(object)Parent).uf_row_choose(ls_currentitem);
((PBDragObject)((c__uo_barcode_list_bins)(object)Parent).dw_list).SetRedraw(new PBBoolean(true));

((c__uo_barcode_list_bins)(object)Parent).cb_reset.Enabled = new PBBoolean(false);

	// After the filter is reset the button disables itself, because there is nothing left to clear
	// until the next search.
	return new PBLong(0);
		}

		#endregion


			#region Constructor



				private void _init() {
					X = new PBInt(1929);
					Y = new PBInt(132);
					Width = new PBInt(343);
					Height = new PBInt(100);
					TabOrder = new PBInt(20);
					TextSize = new PBInt(-10);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					// Disabled at start because no search filter is active yet.
					Enabled = new PBBoolean(false);
					Text = new PBString("Clear Filter");
ClickedEvent += new PBM_EventHandler(clicked);

((PBWindowObject)this).OnInitialUpdate();
				} //End of component member initialization code 

				public c__cb_reset() 
				{
				_init();
				}

		#endregion

		}


		// Applies the search text as a case-insensitive substring filter on the chosen column or
		// columns.
		public class c__cb_search : PBCommandButton
		{

			#region Event Handlers

        /// <summary>
        /// Builds a filter expression from sle_search and ddlb_list, stores it in is_filter,
        /// reapplies it through uf_setfilter, re-sorts, and refocuses the record that was current
        /// before.
        /// </summary>
        [PBEvent("clicked")]
        [PBEventToken(PBEventTokens.pbm_bnclicked)]
        public override PBLong clicked()
		{
// The AcceptText call that follows commits any cell still being edited, so that its value passes
// through itemchanged before rows are filtered away.
PBString ls_filter = PBString.DefaultValue;
PBString ls_listid = PBString.DefaultValue;
PBString ls_search = PBString.DefaultValue;
PBString ls_field;

((c__uo_barcode_list_bins)(object)Parent).dw_list.AcceptText();

// The current record's listid is captured before filtering, so uf_row_choose can find it again
// afterwards.
if ((bool)(((c__uo_barcode_list_bins)(object)Parent).dw_list.GetRow() > new PBLong(0))) 
	{
	ls_listid = (PBString)((PBExtObject)((c__uo_barcode_list_bins)(object)Parent).dw_list.Object)[new PBString("listid"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ((c__uo_barcode_list_bins)(object)Parent).dw_list.GetRow() }), PBBoolean.True];
	}

// Search text is trimmed and upper-cased so that it can be matched against upper(column) in the
// filter expression.
ls_search = PBCore.PBSystemFunctions.Upper(PBCore.PBSystemFunctions.Trim(((c__uo_barcode_list_bins)(object)Parent).sle_search.Text));
// A blank search returns without any change, so the filter currently applied stays in place.
if((bool)(ls_search == new PBString(""))) {return new PBLong(0);}
// The text goes through gf_preparestringforsearching before it is placed inside a quoted literal
// in the filter expression.
ls_search = c__gf_preparestringforsearching.gf_preparestringforsearching(ls_search);
ls_field = ((c__uo_barcode_list_bins)(object)Parent).ddlb_list.Text;

// "All fields" ORs three clauses. For input "ab" it yields (upper(name) like '%AB%') or
// (upper(desc) like '%AB%') or (upper(barcode) like '%AB%').
if ((bool)(ls_field == new PBString("All fields"))) 
	{
	ls_filter =      new PBString("(upper(name) like '%") + ls_search + new PBString("%')") 
	+ new PBString(" or ") +	new PBString("(upper(desc) like '%") 	+ ls_search + new PBString("%')") 
	+ new PBString(" or ") +	new PBString("(upper(barcode) like '%") 		+ ls_search + new PBString("%')");
	} 

else if ((bool)(ls_field == new PBString("Barcode")))
	{
	// Only the barcode column. For input "x1" the expression is (upper(barcode) like '%X1%').
	ls_filter = new PBString("(upper(barcode) like '%") + ls_search + new PBString("%')") ;
	} 

else if ((bool)(ls_field == new PBString("Name")))
	{
	ls_filter = new PBString("(upper(name) like '%") + ls_search + new PBString("%')");
	} 

else if ((bool)(ls_field == new PBString("Description")))
	{
	ls_filter = new PBString("(upper(desc) like '%") + ls_search + new PBString("%')");
	}

((c__uo_barcode_list_bins)(object)Parent).is_filter = ls_filter; 
((PBDragObject)((c__uo_barcode_list_bins)(object)Parent).dw_list).SetRedraw(new PBBoolean(false));
((c__uo_barcode_list_bins)(object)Parent).uf_setfilter();
((c__uo_barcode_list_bins)(object)Parent).dw_list.SetSort(new PBString("#1 A, #2 A, #3 A"));
((c__uo_barcode_list_bins)(object)Parent).dw_list.Sort();
((c__uo_barcode_list_bins)(object)Parent).uf_row_choose(ls_listid);
((PBDragObject)((c__uo_barcode_list_bins)(object)Parent).dw_list).SetRedraw(new PBBoolean(true));

((c__uo_barcode_list_bins)(object)Parent).cb_reset.Enabled = new PBBoolean(true);

	// The reset button is enabled at the end, because a search filter is now active.
	return new PBLong(0);
		}

		#endregion


			#region Constructor



				private void _init() {
					X = new PBInt(1559);
					Y = new PBInt(132);
					Width = new PBInt(288);
					Height = new PBInt(100);
					TabOrder = new PBInt(10);
					TextSize = new PBInt(-10);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					Text = new PBString("Search");
ClickedEvent += new PBM_EventHandler(clicked);

((PBWindowObject)this).OnInitialUpdate();
				} //End of component member initialization code 

				public c__cb_search() 
				{
				_init();
				}

		#endregion

		}


		// Search-field selector. Its items are added in the constructor, and uf_refresh and
		// cb_reset put it back on the first item.
		public class c__ddlb_list : PBDropDownListBox
		{
			#region Constructor



				private void _init() {
					X = new PBInt(850);
					Y = new PBInt(140);
					Width = new PBInt(622);
					Height = new PBInt(612);
					TabOrder = new PBInt(20);
					TextSize = new PBInt(-8);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					TextColor = new PBLong(33554432);
					BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
((PBWindowObject)this).OnInitialUpdate();
				} //End of component member initialization code 

				public c__ddlb_list() 
				{
				_init();
				}

		#endregion

		}


		// The word between the search box and the field selector.
		public class c__st_1 : PBStaticText
		{

			#region Constructor



				private void _init() {
					X = new PBInt(777);
					Y = new PBInt(148);
					Width = new PBInt(59);
					Height = new PBInt(76);
					TextSize = new PBInt(-8);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					TextColor = new PBLong(33554432);
					BackColor = new PBLong(67108864);
					Text = new PBString("in");
					FocusRectangle = new PBBoolean(false);
((PBWindowObject)this).OnInitialUpdate();
				} //End of component member initialization code 

				public c__st_1() 
				{
				_init();
				}

		#endregion

		}


		// Caption for the search box.
		public class c__st_2 : PBStaticText
		{

			#region Constructor



				private void _init() {
					X = new PBInt(41);
					Y = new PBInt(152);
					Width = new PBInt(192);
					Height = new PBInt(64);
					TextSize = new PBInt(-8);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					TextColor = new PBLong(33554432);
					BackColor = new PBLong(67108864);
					Text = new PBString("Look for");
					FocusRectangle = new PBBoolean(false);
((PBWindowObject)this).OnInitialUpdate();
				} //End of component member initialization code 

				public c__st_2() 
				{
				_init();
				}

		#endregion

		}


		// Search text box. Pressing Enter runs the same search as the Search button.
		public class c__sle_search : PBSingleLineEdit
		{

			#region Event Handlers

			/// <summary>
			/// Bound to the key-down message. Only Enter acts: it calls cb_search.clicked directly,
			/// then takes focus back and selects the text so the next typing replaces the query.
			/// </summary>
			[PBEventToken(PBEventTokens.pbm_keydown)]
	   	[PBEvent("ue_processenter")]
	   	public virtual PBLong ue_processenter(PBKeyCodeValue key, PBULong keyflags)
			{
if ((bool)(key == new PBKeyCodeValue(PBKeyCode.KeyEnter))) 
	{
	((c__uo_barcode_list_bins)(object)Parent).cb_search.clicked();
	this.SetFocus();
	// Selecting characters 1 to 100 covers the whole text, because Limit caps input at 60
	// characters.
	this.SelectText((PBULong)new PBInt(1), (PBULong)new PBInt(100));
	}

	return new PBLong(0);
			}

		#endregion


			#region Constructor



				private void _init() {
					X = new PBInt(261);
					Y = new PBInt(140);
					Width = new PBInt(402);
					Height = new PBInt(84);
					TabOrder = new PBInt(10);
					TextSize = new PBInt(-8);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					TextColor = new PBLong(33554432);
					// At most 60 characters can be typed into the search box.
					Limit = new PBInt(60);
					BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
((PBWindowObject)this).OnInitialUpdate();
				} //End of component member initialization code 

				public c__sle_search() 
				{
				_init();
				}

		#endregion

		}


		// Caption for the copy-number box.
		public class c__st_3 : PBStaticText
		{

			#region Constructor



				private void _init() {
					X = new PBInt(41);
					Y = new PBInt(268);
					Width = new PBInt(489);
					Height = new PBInt(64);
					TextSize = new PBInt(-8);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					TextColor = new PBLong(33554432);
					BackColor = new PBLong(67108864);
					Text = new PBString("Copy number of items");
					FocusRectangle = new PBBoolean(false);
((PBWindowObject)this).OnInitialUpdate();
				} //End of component member initialization code 

				public c__st_3() 
				{
				_init();
				}

		#endregion

		}


		// Copy-number input read by cb_set.
		public class c__em_copynumber : PBEditMask
		{
			#region Constructor



				private void _init() {
					X = new PBInt(562);
					Y = new PBInt(252);
					Width = new PBInt(137);
					Height = new PBInt(84);
					TabOrder = new PBInt(30);
					TextSize = new PBInt(-8);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					TextColor = new PBLong(33554432);
					Alignment = new PBAlignmentValue(PBAlignment.Center);
					BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
					// The mask "###" accepts only digits, up to three of them, so values run from
					// 0 to 999. cb_set rejects 0 and blank input.
					Mask = new PBString("###");
((PBWindowObject)this).OnInitialUpdate();
				} //End of component member initialization code 

				public c__em_copynumber() 
				{
				_init();
				}

		#endregion

		}


		// Bulk-assigns the copy number from em_copynumber to rows that are checked.
		public class c__cb_set : PBCommandButton
		{

			#region Event Handlers

        /// <summary>
        /// Validates em_copynumber and then writes its integer value into every checked row that
        /// has no copy number yet. Rows that already hold a copy number are left unchanged.
        /// </summary>
        [PBEventToken(PBEventTokens.pbm_bnclicked)]
        [PBEvent("clicked")]
        public override PBLong clicked()
		{
PBLong ll_i;
PBLong ll_numrows;
PBInt li_checked;
PBInt li_copynumber;

// A null or blank box triggers the shared warning, and nothing is written.
if ((bool)(PBCore.PBSystemFunctions.IsNull((PBAny)((PBMultiLineEdit)((c__uo_barcode_list_bins)(object)Parent).em_copynumber).Text) | PBCore.PBSystemFunctions.Trim(((PBMultiLineEdit)((c__uo_barcode_list_bins)(object)Parent).em_copynumber).Text) == new PBString(""))){
	PBWin.PBSystemFunctions.MessageBox(new PBString("Warning!"), ((c__uo_barcode_list_bins)(object)Parent).const_copynumber_warning, new PBIconValue(PBIcon.Information));
	return new PBLong(0);
}

// A value that converts to 0 or less is rejected with the same warning.
if ((bool)(PBCore.PBSystemFunctions.Dec((PBAny)((PBMultiLineEdit)((c__uo_barcode_list_bins)(object)Parent).em_copynumber).Text) <= new PBDecimal(0m))){
	PBWin.PBSystemFunctions.MessageBox(new PBString("Warning!"), ((c__uo_barcode_list_bins)(object)Parent).const_copynumber_warning, new PBIconValue(PBIcon.Information));
	return new PBLong(0);
}

li_copynumber = PBCore.PBSystemFunctions.Integer((PBAny)((PBMultiLineEdit)((c__uo_barcode_list_bins)(object)Parent).em_copynumber).Text);

// RowCount counts only rows in the primary buffer, so rows hidden by the current filter are not
// touched.
ll_numrows = ((c__uo_barcode_list_bins)(object)Parent).dw_list.RowCount();

for (ll_i = new PBLong(1); (bool)(ll_i <= ll_numrows); ll_i += new PBLong(1)) {
	li_checked = (PBInt)((PBExtObject)((c__uo_barcode_list_bins)(object)Parent).dw_list.Object)[new PBString("checked"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_i }), PBBoolean.True];
	// Only rows with checked = 1 and a null copynumber are written. If three rows are checked and
	// one already holds 2, that row keeps 2 and the other two receive the new value.
	if ((bool)((li_checked == new PBInt(1)) & (PBCore.PBSystemFunctions.IsNull(((PBExtObject)((c__uo_barcode_list_bins)(object)Parent).dw_list.Object)[new PBString("copynumber"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_i }), PBBoolean.True])))) {
		((PBExtObject)((c__uo_barcode_list_bins)(object)Parent).dw_list.Object)[new PBString("copynumber"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_i })] = (PBAny)li_copynumber;
	}
}

	return new PBLong(0);
		}

		#endregion


			#region Constructor



				private void _init() {
					X = new PBInt(722);
					Y = new PBInt(244);
					Width = new PBInt(288);
					Height = new PBInt(100);
					TabOrder = new PBInt(20);
					TextSize = new PBInt(-10);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					Text = new PBString("Set");
ClickedEvent += new PBM_EventHandler(clicked);

((PBWindowObject)this).OnInitialUpdate();
				} //End of component member initialization code 

				public c__cb_set() 
				{
				_init();
				}

		#endregion

		}


		// Instance of c__uo_status used as the refresh indicator.
		public class c__uo_refresh : c__uo_status
		{

			#region Event Handlers

        [PBEvent("destroy")]
        public override void destroy()
		{
// Adds nothing beyond running the base destroy.
base.destroy();
}

		#endregion


			#region Constructor



				/// <summary>
				/// Sets the indicator's position and text and draws it.
				/// </summary>
				private void _init() {
					X = new PBInt(965);
					Y = new PBInt(568);
					TabOrder = new PBInt(20);
					// Keeps the indicator above dw_list, which it overlaps (y 568 lies inside
					// dw_list's range of 380 to 1232).
					BringToTop = new PBBoolean(true);
					is_text = new PBString("Refreshing...");

// Redraws the status object after is_text is set, so the new caption is shown.
DrawObjects();

				} //End of component member initialization code 

				public c__uo_refresh() 
				{
				_init();
				}

		#endregion

		}


		// Toggles whether inactive bins are included in the list.
		public class c__cbx_inactive : PBCheckBox
		{

			#region Event Handlers

        /// <summary>
        /// Reapplies the filter so that the IsActive clause follows this box, then refocuses the
        /// same record by listId. If that record is now filtered out it falls back to row 1.
        /// </summary>
        [PBEventToken(PBEventTokens.pbm_bnclicked)]
        [PBEvent("clicked")]
        public override PBLong clicked()
		{
PBLong ll_row = PBLong.DefaultValue;
PBString ls_listid = PBString.DefaultValue;
PBString ls_um_id;

// The current listId is read only when rows exist. Otherwise ls_listid keeps its default, and the
// refocus step is skipped.
if ((bool)(((c__uo_barcode_list_bins)(object)Parent).dw_list.RowCount() > new PBLong(0))) {
		ll_row = ((c__uo_barcode_list_bins)(object)Parent).dw_list.GetRow();
		ls_listid = ((c__uo_barcode_list_bins)(object)Parent).dw_list.GetItemString(ll_row, new PBString("listId"));
		ls_um_id = ((c__uo_barcode_list_bins)(object)Parent).dw_list.GetItemString(ll_row, new PBString("um_id"));
}

((PBDragObject)((c__uo_barcode_list_bins)(object)Parent).dw_list).SetRedraw(new PBBoolean(false));
((c__uo_barcode_list_bins)(object)Parent).uf_setfilter();
if ((bool)(ls_listid != new PBString(""))) {
	// Case-insensitive lookup by listId over the rows left after the new filter.
	ll_row = ((c__uo_barcode_list_bins)(object)Parent).dw_list.Find(new PBString("Upper(ListID) = Upper('") + ls_listid + new PBString("')"), new PBLong(1), ((c__uo_barcode_list_bins)(object)Parent).dw_list.RowCount());
	if ((bool)(ll_row > new PBLong(0))) {
		((c__uo_barcode_list_bins)(object)Parent).dw_list.rowfocuschanged(ll_row);
	} else {
		((c__uo_barcode_list_bins)(object)Parent).dw_list.rowfocuschanged(new PBLong(1));
	} //End if

} //End if
((PBDragObject)((c__uo_barcode_list_bins)(object)Parent).dw_list).SetRedraw(new PBBoolean(true));
return new PBLong(0);
		}

		#endregion


			#region Constructor



				private void _init() {
					X = new PBInt(32);
					// y 1232 puts the checkbox directly below dw_list (380 + 852).
					Y = new PBInt(1232);
					Width = new PBInt(471);
					Height = new PBInt(76);
					TabOrder = new PBInt(70);
					TextSize = new PBInt(-8);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					TextColor = new PBLong(33554432);
					BackColor = new PBLong(67108864);
					Text = new PBString("Include in&active");
ClickedEvent += new PBM_EventHandler(clicked);

((PBWindowObject)this).OnInitialUpdate();
				} //End of component member initialization code 

				public c__cbx_inactive() 
				{
				_init();
				}

		#endregion

		}


		// Header checkbox that checks or unchecks every visible row.
		public class c__cbx_selectall : PBCheckBox
		{

			#region Event Handlers

        /// <summary>
        /// Sets the checked column of every primary-buffer row to 1 or 0 to match the box's new
        /// state.
        /// </summary>
        [PBEventToken(PBEventTokens.pbm_bnclicked)]
        [PBEvent("clicked")]
        public override PBLong clicked()
		{
PBLong i_ll_i;
PBLong i_ll_numrows;
PBInt li_IsChecked;

// Automatic is false, so the box does not toggle on click and the handler flips Checked itself.
Checked = !Checked;

if ((bool)Checked)
	{
	li_IsChecked = new PBInt(1);
	}
else 
	{
	li_IsChecked = new PBInt(0);	
	}	

// Only rows in the primary buffer are changed. Rows hidden by the filter keep their checked value.
i_ll_numrows = ((c__uo_barcode_list_bins)(object)Parent).dw_list.RowCount();
for (i_ll_i = new PBLong(1); (bool)(i_ll_i <= i_ll_numrows); i_ll_i += new PBLong(1))  
	{
		((PBExtObject)((c__uo_barcode_list_bins)(object)Parent).dw_list.Object)[new PBString("checked"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { i_ll_i })] = (PBAny)li_IsChecked;
	}

	return new PBLong(0);
		}

		#endregion


			#region Constructor



				private void _init() {
					X = new PBInt(46);
					Y = new PBInt(388);
					Width = new PBInt(59);
					Height = new PBInt(60);
					TextSize = new PBInt(-10);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					TextColor = new PBLong(33554432);
					BackColor = new PBLong(67108864);
					Text = new PBString("none");
					// Automatic false hands the toggle to clicked.
					Automatic = new PBBoolean(false);
					ThreeState = new PBBoolean(true);
ClickedEvent += new PBM_EventHandler(clicked);

((PBWindowObject)this).OnInitialUpdate();
				} //End of component member initialization code 

				public c__cbx_selectall() 
				{
				_init();
				}

		#endregion

		}


	    // Grid of bins. It handles row selection, sorting by column header, per-cell validation
	    // and the focus logic that the rest of the object reuses.
	    public class c__dw_list : PBDataWindow
	{

			#region Event Handlers
	
            /// <summary>
            /// A click on a data row selects and focuses it. A click on the header over name_t,
            /// desc_t, bar_t or copynumber_t sorts by that column with the others as tie-breakers.
            /// The sort direction alternates, and afterwards the previously current listid is found
            /// and selected again.
            /// </summary>
            [PBEventToken(PBEventTokens.pbm_dwnlbuttonclk)]
            [PBEvent("clicked")]
		   public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
				{

PBString ls_listid = PBString.DefaultValue;
PBString ls_border;
// These two values are written to a title's border property and read back as the direction flag
// for the next click on that title.
PBString ls_true = new PBString("5");
PBString ls_false = new PBString("6");

PBLong ll_found;
PBLong ll_row;
PBBoolean lb_found = new PBBoolean(false);

// All rows are deselected first, so that at most the clicked row stays highlighted.
SelectRow(new PBLong(0), new PBBoolean(false));
if ((bool)(row > new PBLong(0))) {
	SelectRow(row, new PBBoolean(true));
}

//if click no row and (RowCount() > 1) then start sorting
if ((bool)(row == new PBLong(0) & RowCount() > new PBLong(1)))
{
   if ((bool)PBCore.PBSystemFunctions.Match(this.GetBandAtPointer(), new PBString("^header"))) {
	   ll_row = this.GetRow();
		// The current record's listid is captured before sorting, because sorting changes its row
		// number.
		ls_listid = (PBString)((PBExtObject)this.Object)[new PBString("listid"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
	
	   if ((bool)PBCore.PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^name_t"))) {
		   this.SetRedraw(new PBBoolean(false));
				
			ls_border = (PBString)((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
			// If the border equals ls_true the sort is ascending and the flag becomes ls_false,
			// otherwise descending and ls_true. A first click, with the flag at ls_false, gives
			// "name D...", and a second click gives "name A...".
			if((bool)(ls_border == ls_true)){
				this.SetSort(new PBString("name A, desc A, barcode A, copynumber A"));
				((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_false;
			} else {
				this.SetSort(new PBString("name D, desc D, barcode D, copynumber D"));
				((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_true;
			}
			this.Sort();
			
			((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("desc_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_false;
			((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("bar_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_false;
			((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("copynumber_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_false;
			
			// Marks that a sort ran, so the original record is looked up again.
			lb_found = new PBBoolean(true);
	
		} else if ((bool)PBCore.PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^desc_t"))) {
			this.SetRedraw(new PBBoolean(false));
			ls_border = (PBString)((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("desc_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
			if((bool)(ls_border == ls_true)){
				this.SetSort(new PBString("desc A, name A, barcode A, copynumber A"));
				((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("desc_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_false;
			} else {
				this.SetSort(new PBString("desc D, name D, barcode D, copynumber D"));
				((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("desc_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_true;
			}
			this.Sort();
			((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_false;
			((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("bar_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_false;
			((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("copynumber_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_false;
			
			lb_found = new PBBoolean(true);
	
		} else if ((bool)PBCore.PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^bar_t"))) {
			this.SetRedraw(new PBBoolean(false));
			ls_border = (PBString)((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("bar_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
			if((bool)(ls_border == ls_true)){
				this.SetSort(new PBString("barcode A, name A, desc A, copynumber A"));
				((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("bar_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_false;
			} else {
				this.SetSort(new PBString("barcode D, name D, desc D, copynumber D"));
				((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("bar_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_true;
			}
			this.Sort();
			((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_false;
			((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("desc_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_false;
			((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("copynumber_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_false;
			
			lb_found = new PBBoolean(true);
	
 	} else if ((bool)PBCore.PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^copynumber_t"))) {
			this.SetRedraw(new PBBoolean(false));
			ls_border = (PBString)((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("copynumber_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
			if((bool)(ls_border == ls_true)){
				this.SetSort(new PBString("copynumber A, barcode A, name A, desc A"));
				((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("copynumber_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_false;
			} else {
				this.SetSort(new PBString("copynumber D, barcode D, name D, desc D"));
				((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("copynumber_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_true;
			}
			this.Sort();
			((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_false;
			((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("desc_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_false;
			((PBExtObject)(object)((PBExtObject)this.Object)[new PBString("bar_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_false;
			
			lb_found = new PBBoolean(true);
	
	 }
			
		if ((bool)lb_found) {		
			// The row that was current before the sort is located by its listid, then selected,
			// scrolled to and made current.
			ll_found = this.Find(new PBString("listid='") + ls_listid + new PBString("'"), new PBLong(1), this.RowCount());
			if ((bool)(ll_found > new PBLong(0))) {
				this.SelectRow(new PBLong(0), new PBBoolean(false));
				this.SelectRow(ll_found, new PBBoolean(true));
				this.ScrollToRow(ll_found);
				this.SetRow(ll_found);
			}
		}

		// Redraw is turned back on whether or not the pointer was over a title.
		this.SetRedraw(new PBBoolean(true));
	}
	
} else if ((bool)(row > new PBLong(0) & RowCount() > new PBLong(0))) {
		 // A click on a data row goes through rowfocuschanged, which highlights, scrolls to and
		 // focuses it.
		 this.rowfocuschanged(row);
	}

	return new PBLong(0);
			}
		#endregion


			#region Event Handlers

        /// <summary>
        /// Per-cell checks. A changed barcode must not duplicate another one. Unchecking a row
        /// clears its copy number. A negative copy number is rejected.
        /// </summary>
        [PBEvent("itemchanged")]
        [PBEventToken(PBEventTokens.pbm_dwnitemchange)]
        public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
		{
PBString buffer = PBString.DefaultValue;
PBLong copynumber;


if ((bool)((PBString)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True] == new PBString("barcode")))
{
	// While this event runs, the row still holds the previous barcode, which is read here for
	// comparison and for restoring.
	buffer = this.GetItemString(row, new PBString("barcode"));

	// A null old value is treated as an empty string, so the comparison with the typed data is
	// meaningful.
	if ((bool)PBCore.PBSystemFunctions.IsNull((PBAny)buffer)){
		buffer = new PBString("");
	}

	if ((bool)(data != buffer)) {
		// uf_validate returns false when another row, visible or filtered out, already uses this
		// barcode.
		if ((bool)!((c__uo_barcode_list_bins)(object)Parent).uf_validate(data, (PBInt)row)){
			this.SetFocus();
			PBWin.PBSystemFunctions.MessageBox(new PBString("Barcodes doubles"), new PBString("Barcode is already in use."), new PBIconValue(PBIcon.Exclamation));
			// The previous barcode is restored. The posted rowfocuschanged runs after this event
			// returns and selects the row again.
			this.SetItem(row, new PBString("barcode"), buffer);
			((PBSessionBase)PBWin.PBSession.CurrentSession).PostMethod(this, "rowfocuschanged", new PBArgument[] { new PBArgument((IPBValue)row, ParameterStyle.ByValue, typeof(PBLong)) });
			return new PBLong(2);
		} else {
		   ((c__uo_barcode_list_bins)(object)Parent).ib_change = new PBBoolean(true);
			
			// Only a barcode change that passes validation sets ib_change, which triggers the save
			// prompts.
			return new PBLong(0);
	}
	}
	
}

else if ((bool)((PBString)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True] == new PBString("checked")))
	{
	// Unchecking a row (data "0") sets its copynumber to null, so a later Set can fill it again.
	if ((bool)(data == new PBString("0")))
		{
		buffer.SetNull();

		((PBExtObject)this.Object)[new PBString("copynumber"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row })] = (PBAny)buffer;

		}


	}
else if ((bool)((PBString)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True] == new PBString("copynumber")) && (bool)(PBCore.PBSystemFunctions.Dec((PBAny)data) < new PBDecimal(0m)))
{
	// The column still holds its previous number, which is put back in place of the negative
	// entry.
	copynumber = (PBLong)this.GetItemNumber(row, new PBString("copynumber"));
	PBWin.PBSystemFunctions.MessageBox(new PBString("Warning"), ((c__uo_barcode_list_bins)(object)Parent).const_copynumber_warning, new PBIconValue(PBIcon.Exclamation));
 
	this.SetItem(row, new PBString("copynumber"), (PBAny)copynumber);
	((PBSessionBase)PBWin.PBSession.CurrentSession).PostMethod(this, "rowfocuschanged", new PBArgument[] { new PBArgument((IPBValue)row, ParameterStyle.ByValue, typeof(PBLong)) });
	return new PBLong(2);
}

	return new PBLong(0);
		}
		#endregion


			#region Event Handlers

        /// <summary>
        /// Commits a pending cell edit when the grid loses focus, so buttons such as Search act on
        /// validated data.
        /// </summary>
        [PBEventToken(PBEventTokens.pbm_dwnkillfocus)]
        [PBEvent("losefocus")]
        public override PBLong losefocus()
		{
((c__uo_barcode_list_bins)(object)Parent).dw_list.AcceptText();

	return new PBLong(0);
		}

		#endregion


			#region Event Handlers

        /// <summary>
        /// Besides the framework's own calls, this is called directly by many methods to move to a
        /// row. It makes the row current, scrolls to it, highlights it and selects its text, and it
        /// clears the highlight when the row number is out of range.
        /// </summary>
        [PBEventToken(PBEventTokens.pbm_dwnrowchange)]
        [PBEvent("rowfocuschanged")]
        public override PBLong rowfocuschanged(PBLong currentrow)
		{
PBLong ll_currentrow;

// GetSelectedRow(0) returns the first highlighted row, or 0 when none is highlighted.
ll_currentrow = GetSelectedRow(new PBLong(0));
// A row below 1 or above RowCount, for example 1 on an empty list, only clears any highlight.
if ((bool)(currentrow < new PBLong(1) | (currentrow > RowCount())))
	{
	if ((bool)(ll_currentrow > new PBLong(0)))
		{	
	 	SelectRow(new PBLong(0), new PBBoolean(false));
		}
	}
else
	{
	// When the target row is already highlighted, focus moves to the parent user object and then
	// back to the grid.
	if ((bool)(ll_currentrow == currentrow))
		{
		 ((PBDragObject)(c__uo_barcode_list_bins)(object)Parent).SetFocus();
		this.SetFocus();
		}
	else 
		{
		SelectRow(new PBLong(0), new PBBoolean(false));
		}
	SetRow(currentrow);
	ScrollToRow(currentrow);
	SelectRow(currentrow, new PBBoolean(true));
	// Selects characters 1 to 200 of the current cell's text.
	SelectText(new PBInt(1), new PBInt(200));

}

	return new PBLong(0);
	}

		#endregion


			#region Event Handlers

        /// <summary>
        /// For copynumber values that fail the column's own validation, shows the shared warning
        /// and returns 3. Other columns return 0.
        /// </summary>
        [PBEventToken(PBEventTokens.pbm_dwnitemvalidationerror)]
        [PBEvent("itemerror")]
        public override PBLong itemerror(PBLong row, PBDWObject dwo, PBString data)
		{
if ((bool)((PBString)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True] == new PBString("copynumber")))
{
	PBWin.PBSystemFunctions.MessageBox(new PBString("Warning"), ((c__uo_barcode_list_bins)(object)Parent).const_copynumber_warning, new PBIconValue(PBIcon.Exclamation));
	return new PBLong(3);
}
	return new PBLong(0);
	}

		#endregion


			#region	Constructor

		private void _init() {
			X = new PBInt(18);
			Y = new PBInt(380);
			Width = new PBInt(2629);
			Height = new PBInt(852);
			TabOrder = new PBInt(10);
		    Title = new PBString("none");
		    // d_barcode_bins defines the columns used throughout: listid, barcode, name, desc,
		    // copynumber, checked and IsActive.
		    DataObject = new PBString("d_barcode_bins");
		    HScrollBar = new PBBoolean(true);
		    VScrollBar = new PBBoolean(true);
		    LiveScroll = new PBBoolean(true);
		    BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
ClickedEvent += new PBM_EventHandler_dwn_iildw(clicked);
ItemChangedEvent += new PBM_EventHandler_dwn_ldws(itemchanged);
LoseFocusEvent += new PBM_EventHandler(losefocus);
RowFocusChangedEvent += new PBM_EventHandler_l(rowfocuschanged);
// All five handlers are subscribed here. A handler that is not subscribed never receives its
// event.
ItemErrorEvent += new PBM_EventHandler_dwn_ldws(itemerror);
		    ((PBWindowObject)this).OnInitialUpdate();

		} //End of component member initialization code 

			public c__dw_list() {
		_init();
		}
	#endregion

}

	#endregion

//---------------------------------------------------------------------
//	public partial class members:
//---------------------------------------------------------------------

	public PBBoolean ib_change = new PBBoolean(false);

	// The search part of the filter, without the IsActive clause. "1 = 1" matches every row, and
	// uf_setfilter always appends " and IsActive ...".
	public PBString is_filter = new PBString("1 = 1");
	// One message shared by cb_set, itemchanged and itemerror for invalid copy numbers.
	public PBString const_copynumber_warning = new PBString("Copy number must be positive integer.");

//---------------------------------------------------------------------
//	Instance variables for the class:
//---------------------------------------------------------------------

	public c__uo_datastore ids_sites_info;

	// Remoting proxy created in uf_loadunits when its argument is true.
	public TorteNiaRemotingInterface mainservice;

//---------------------------------------------------------------------
// public Functions:
//---------------------------------------------------------------------


[PBFunction("uf_validate", new string[] {"string", "integer"}, PBModifier.Public, PBFunctionType.ObjectFunction)]
public virtual PBBoolean uf_validate(PBString as_barcode, PBInt al_row)
{
// Returns false when as_barcode, compared case-insensitively, is already used by a different row,
// either among visible rows or in the filter buffer. A blank barcode returns true. If the edited
// row is row 4 and Find returns 2, the result is false.
PBLong               ll_totalnum;
PBLong               ll_currentnum;
PBLong               ll_dupfind;
PBString               ls_search;
PBString               ls_id;

ll_totalnum = dw_list.RowCount();

if ((bool)(PBCore.PBSystemFunctions.Trim(as_barcode) == new PBString(""))) {return new PBBoolean(true);}

ls_search = c__gf_preparestringforsearching.gf_preparestringforsearching(as_barcode);

ll_dupfind = dw_list.Find(new PBString("Upper(barcode) = Upper('") + ls_search + new PBString("')"), new PBLong(1), ll_totalnum);

// Find returns a value above 0 only on a match. A match on al_row itself does not count as a
// duplicate.
if ((bool)((ll_dupfind > new PBLong(0)) & (ll_dupfind != (PBLong)al_row))){return new PBBoolean(false);}

// The edited row's listId lets the filter-buffer scan below skip that same record.
ls_id = dw_list.GetItemString((PBLong) al_row, new PBString("listId"));

// FilteredCount is the number of rows hidden by the filter, and the loop reads them from the
// filter buffer, where Find does not search.
ll_totalnum = dw_list.FilteredCount();
ll_currentnum = new PBLong(1);
while ((bool)(ll_currentnum <= ll_totalnum))
{
    // Here the raw as_barcode is upper-cased and compared directly, without the string preparation
    // used for Find.
    if ((bool)(PBCore.PBSystemFunctions.Upper(dw_list.GetItemString(ll_currentnum, new PBString("barcode"), new PBDWBufferValue(PBDWBuffer.Filter), new PBBoolean(false))) == PBCore.PBSystemFunctions.Upper(as_barcode)) 
		&& (bool)(PBCore.PBSystemFunctions.Upper(dw_list.GetItemString(ll_currentnum, new PBString("listId"), new PBDWBufferValue(PBDWBuffer.Filter), new PBBoolean(false))) != PBCore.PBSystemFunctions.Upper(ls_id) )) {
      return new PBBoolean(false);
    }
    ll_currentnum += new PBLong(1);
}

return new PBBoolean(true);
}

[PBFunction("uf_setfilter", new string[] {}, PBModifier.Public, PBFunctionType.ObjectFunction)]
public virtual void uf_setfilter()
{
//
// Sets filter of displayed codes
//


if ((bool)cbx_inactive.Checked) {
	// Inactive rows included: IsActive 0 or 1. Example: "(upper(barcode) like '%A%') and IsActive
	// in (0, 1)".
	dw_list.SetFilter(is_filter + new PBString(" and IsActive in (0, 1)"));
} else {
	// Unchecked: only rows with IsActive = 1 pass.
	dw_list.SetFilter(is_filter + new PBString(" and IsActive = 1"));
}

// SetFilter only stores the expression. Filter moves rows between the primary and filter buffers.
dw_list.Filter();

return;
}

[PBFunction("uf_refresh", new string[] {}, PBModifier.Public, PBFunctionType.ObjectFunction)]
public virtual PBBoolean uf_refresh()
{
//
// Refresh data on this UO
//

PBInt li_message;
// Reloads everything after offering to save. It pings the main service, reloads the sites and the
// dropdown, retrieves dw_list for the selected site, reapplies the base filter and sort, and
// returns to the previously current listId. Returns false only when the user cancels the prompt.
PBLong ll_row = PBLong.DefaultValue;
PBString ls_currentitem = PBString.DefaultValue;

//Save changes, if there are changes
if ((bool)ib_change) {
	// Yes saves, Cancel aborts with false, and No continues. Edits are then lost, because the
	// retrieve replaces the rows and ib_change is cleared at the end.
	li_message = PBWin.PBSystemFunctions.MessageBox(new PBString("Confirmation"), new PBString("Do you want to save changes?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNoCancel));
	if ((bool)(li_message == new PBInt(1))) {
			uf_save();
	} else if ((bool)(li_message == new PBInt(3))) {
			return new PBBoolean(false);
	}
}

//Save here currently selected barcode.
if((bool)(dw_list.RowCount() > new PBLong(0))) {
	
	ll_row = dw_list.GetRow();
	// A row number outside the valid range is clamped to row 1 before its listId is read.
	if ((bool)(ll_row  < new PBLong(0) | ll_row  > dw_list.RowCount())) {
		ll_row  = new PBLong(1);
	}
	
	ls_currentitem = dw_list.GetItemString(ll_row, new PBString("listId"));
}	

// The whole object is disabled and the indicator shown until the reload finishes.
this.Enabled = new PBBoolean(false);
((PBGraphicObject)this.uo_refresh).Visible = new PBBoolean(true);

// Passing true recreates the remoting proxy before the LoadUnits request is sent.
uf_loadunits(new PBBoolean(true));

//Retrieve sites
((PBCore.PBDataStore)ids_sites_info).Retrieve();
// Called after the sites retrieve with its context message.
c__gf_checksql.gf_checksql(new PBString("Cannot retrieve d_sites_info in uf_refresh"), new PBInt(1));
uf_refresh_ddlb_sites();

((PBDragObject)dw_list).SetRedraw(new PBBoolean(false));
dw_list.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);

// The old search filter is cleared before the retrieve, so it cannot narrow the new rows before
// uf_setfilter reapplies the base filter.
dw_list.SetFilter(new PBString("1 = 1"));
dw_list.Filter();

// An empty result and a failed retrieve both go to the else branch and gf_checksql.
if ((bool)(dw_list.Retrieve((PBAny)ddlb_sites.Text, new PBAny[0]) > new PBLong(0)))
	{
		is_filter = new PBString("1 = 1");	
		uf_setfilter();
		dw_list.SetSort(new PBString("#1 A, #2 A, #3 A"));
		dw_list.Sort();
		
		//Chose barcode that was choosen before
		ll_row = dw_list.Find(new PBString("ListID = '") + ls_currentitem + new PBString("'"), new PBLong(1), dw_list.RowCount());
		
		// If choosen element was not found - then set focus to first element, but only if there is at least one element in the list.
		if ((bool)(ll_row <= new PBLong(0)))
			ll_row = new PBLong(1);
			
		// Either the row that matched the remembered listId or, when none matched, row 1.
		dw_list.rowfocuschanged(ll_row);
	}
else
	{
	c__gf_checksql.gf_checksql(new PBString("Cannot retrieve dw_list"), new PBInt(1));
	}	

sle_search.Text = new PBString("");
ddlb_list.SelectItem(ddlb_list.text(new PBInt(1)), new PBInt(1));
((PBDragObject)dw_list).SetRedraw(new PBBoolean(true));

// ib_change is cleared even when the user chose No, because the edits were just replaced by the
// retrieve.
ib_change = new PBBoolean(false);
cb_reset.Enabled = new PBBoolean(false);
((PBGraphicObject)uo_refresh).Visible = new PBBoolean(false);
this.Enabled = new PBBoolean(true);

return new PBBoolean(true);
}

[PBFunction("uf_refresh_ddlb_sites", new string[] {}, PBModifier.Public, PBFunctionType.ObjectFunction)]
public virtual void uf_refresh_ddlb_sites()
{
// Change sees combo box entries.

	PBInt i_int_site_id_numrows;
	// Rebuilds the site dropdown from the name column of ids_sites_info and then tries to reselect
	// the site that was shown before.
	PBInt ll_index;
	PBString ls_site_id_current;
	
	// The shown text is saved before Reset removes the items.
	ls_site_id_current = ddlb_sites.Text;
	
	ddlb_sites.Reset();
	
	i_int_site_id_numrows = (PBInt)((PBCore.PBDataStore)ids_sites_info).RowCount();

	ddlb_sites.Clear();

	for (ll_index = new PBInt(1); (bool)(ll_index <= i_int_site_id_numrows); ll_index += new PBInt(1))
	{
		ddlb_sites.AddItem(((PBCore.PBDataStore)ids_sites_info).GetItemString((PBLong)ll_index, new PBString("name")));
	}


	// Looks for the saved name from the start of the list and selects it if it is still there.
	ddlb_sites.SelectItem(ls_site_id_current, new PBInt(0));
	
}

[PBFunction("uf_row_choose", new string[] {"string"}, PBModifier.Public, PBFunctionType.ObjectFunction)]
public virtual void uf_row_choose(PBString ls_currentitem)
{
//
// Selects row from datawindow (dw_list) and gives focus to it
//


PBLong ll_row;

// Find returns 0 when no row has this listid, for example when the argument is empty, and that
// case falls back to row 1.
ll_row	=  dw_list.Find(new PBString("listid='") + ls_currentitem + new PBString("'"), new PBLong(1), dw_list.RowCount());
if ((bool)((ll_row < new PBLong(1)) | (ll_row > dw_list.RowCount())))
	{
	ll_row = new PBLong(1);
	}

// rowfocuschanged makes the row current, highlights it and scrolls it into view. On an empty list,
// row 1 is out of range and only clears the highlight.
dw_list.rowfocuschanged(ll_row);

return;
}

[PBFunction("uf_save", new string[] {}, PBModifier.Public, PBFunctionType.ObjectFunction)]
public virtual void uf_save()
{
//
// Send update and delete commands to DB
//

PBString db_barcode;
// Writes each changed barcode straight to the Bin table through one update per row, keyed by
// ListID. It commits only when every update succeeds, then restores the filter and the focused
// row.
PBString db_id;
PBInt xnumrows;
PBInt i;
PBDWItemStatusValue xrowstatus;
PBBoolean lb_commit;
PBLong ll_row;

lb_commit = new PBBoolean(true);
// The current row is remembered by number and restored with rowfocuschanged after the filter is
// reapplied.
ll_row = dw_list.GetRow();
((PBDragObject)dw_list).SetRedraw(new PBBoolean(false));

// An empty filter brings filtered-out rows back into the primary buffer, so hidden edits are saved
// too.
dw_list.SetFilter(new PBString(""));
dw_list.Filter();

xnumrows = (PBInt)dw_list.RowCount();
for(i = new PBInt(1); (bool)(i <= xnumrows); i += new PBInt(1)) {

	db_barcode = (PBString)((PBExtObject)dw_list.Object)[new PBString("barcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { (PBLong)i }), PBBoolean.True];
	db_id = (PBString)((PBExtObject)dw_list.Object)[new PBString("listid"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { (PBLong)i }), PBBoolean.True];
	// Column 0 asks for the status of the whole row rather than one column.
	xrowstatus = dw_list.GetItemStatus((PBLong)i, new PBInt(0), new PBDWBufferValue(PBDWBuffer.Primary));

	// DataModified covers edits to retrieved rows. NewModified covers rows the constructor marked
	// New that have since been edited.
	if ((bool)(xrowstatus == new PBDWItemStatusValue(PBDWItemStatus.DataModified) | xrowstatus == new PBDWItemStatusValue(PBDWItemStatus.NewModified))) {

			PBSQL.Update(
				((PBSessionBase)PBWin.PBSession.CurrentSession).rtthis,
				new DBStatement(
					new string[] {
						"update Bin    set Barcode = ",
						",   TimeModified = current timestamp    where ListID = ",
						" " },
					new IPBValue[] { (IPBValue)db_barcode, (IPBValue)db_id }),
				new IPBValue[] { (IPBValue)db_barcode, (IPBValue)db_id },
				(PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				

			// The first failed update reports the database error text and stops the loop. Earlier
			// updates are rolled back below.
			if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new PBLong(-1))) {
				PBWin.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save barcodes.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText );
				lb_commit = new PBBoolean(false);
				break;
			} 
	}
}

if ((bool)lb_commit){
		ib_change = new PBBoolean(false);
		// Clearing ib_change only on commit is what lets selectionchanged detect a failed save.
		c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
	} else {
		c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
}	
// The IsActive and search filter is reapplied after the unfiltered save pass.
uf_setfilter();
dw_list.rowfocuschanged(ll_row);
((PBDragObject)dw_list).SetRedraw(new PBBoolean(true));
}

[PBFunction("uf_print", new string[] {}, PBModifier.Public, PBFunctionType.ObjectFunction)]
public virtual void uf_print()
{
//
// Function prints data to report
//

PBLong	xrow;
// Prints a report for the selected site from a temporary datastore, which is destroyed on every
// path after it is created.
PBLong	ll_job;
PBWin.PBDataStore   lds_data;

lds_data = (PBWin.PBDataStore)(object)CreateInstance(typeof(PBWin.PBDataStore));
((PBCore.PBDataStore)lds_data).DataObject = new PBString("d_barcode_bins_report");
((PBCore.PBDataStore)lds_data).SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
// The report uses its own DataObject but the same site argument as dw_list.
xrow = ((PBCore.PBDataStore)lds_data).Retrieve((PBAny)ddlb_sites.Text, new PBAny[0]);

// if no data in report - warning and return
if ((bool)(xrow < new PBLong(1))) {
	// Nothing to print: the message box title shows the retrieve result, 0 or a negative error
	// code.
	PBWin.PBSystemFunctions.MessageBox(PBCore.PBSystemFunctions.String((PBAny)xrow), new PBString("There is no data to print"));
	return ;
	}

//print data to report
ll_job = PBCore.PBSystemFunctions.PrintOpen(new PBString("Barcodes Report"), new PBBoolean(true));
// PrintOpen returns a negative job number on failure, and the datastore is then released without
// printing.
if ((bool)(ll_job  < new PBLong(0)))
	{
	((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(lds_data);
	return;
	}

// The job is closed after printing and the datastore is destroyed.
xrow = (PBLong)PBCore.PBSystemFunctions.PrintDataWindow(ll_job, (PBCore.PBDataStore)lds_data);
PBCore.PBSystemFunctions.PrintClose(ll_job);

((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(lds_data);

	return;
}

[PBFunction("uf_export", new string[] {"string", "string"}, PBModifier.Public, PBFunctionType.ObjectFunction)]
public virtual PBBoolean uf_export(PBString ls_full_file_name, PBString ls_file_name)
{
//
// Function exports data from datawindow, which is full file name.
//

PBInt	  li_ret;
// Exports all rows of d_bin_barcode_export, retrieved with no site argument, in the format given
// by the file extension. Returns false only when there is no data.
PBString ls_ext; 
PBLong ln_ret;
PBWin.PBDataStore lds_data;

// fill datastore from database
lds_data = (PBWin.PBDataStore)(object)CreateInstance(typeof(PBWin.PBDataStore));
((PBCore.PBDataStore)lds_data).DataObject = new PBString("d_bin_barcode_export");
((PBCore.PBDataStore)lds_data).SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
ln_ret = ((PBCore.PBDataStore)lds_data).Retrieve();

// if no data in report - warning and return
if ((bool)(ln_ret < new PBLong(1))) {
	PBWin.PBSystemFunctions.MessageBox(PBCore.PBSystemFunctions.String((PBAny)ln_ret), new PBString("There is no data to export"));
	return new PBBoolean(false);
	}

// defining file type
ls_ext = PBCore.PBSystemFunctions.Right(ls_full_file_name, PBCore.PBSystemFunctions.Len(ls_full_file_name) - PBCore.PBSystemFunctions.LastPos(ls_full_file_name, new PBString(".")));

// Comparison is case-insensitive: XLS maps to Excel5, CSV to CSV and TXT to plain text, and each
// export includes headers.
if ((bool)(PBCore.PBSystemFunctions.Upper(ls_ext) == new PBString("XLS"))) {
	li_ret = ((PBCore.PBDataStore)lds_data).SaveAs(ls_full_file_name, new PBSaveAsTypeValue(PBSaveAsType.Excel5), new PBBoolean(true));
} else if ((bool)(PBCore.PBSystemFunctions.Upper(ls_ext) == new PBString("CSV"))) {
	li_ret = ((PBCore.PBDataStore)lds_data).SaveAs(ls_full_file_name, new PBSaveAsTypeValue(PBSaveAsType.CSV), new PBBoolean(true));
} else if ((bool)(PBCore.PBSystemFunctions.Upper(ls_ext) == new PBString("TXT"))) {
	li_ret = ((PBCore.PBDataStore)lds_data).SaveAs(ls_full_file_name, new PBSaveAsTypeValue(PBSaveAsType.Text), new PBBoolean(true));
} else {
	// Setting 1 for an unsupported extension stops the write-error warning below from also
	// appearing.
	li_ret = new PBInt(1);	
	PBWin.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("Unable to export data. Unsupported file type!"), new PBIconValue(PBIcon.Exclamation));
}

// SaveAs returns 1 on success, so any other value shows the write-error warning.
if ((bool)(li_ret != new PBInt(1))) {
	PBWin.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("Unable to export data. Error writing to file!"), new PBIconValue(PBIcon.Exclamation));
}

((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(lds_data);

// The return is true even after an unsupported type or a write error has been reported.
return new PBBoolean(true);
}

[PBFunction("uf_loadunits", new string[] {"boolean"}, PBModifier.Public, PBFunctionType.ObjectFunction)]
public virtual void uf_loadunits(PBBoolean ab_connect)
{
// Sends a LoadUnits request to the main service over IPC remoting. Any exception escapes the inner
// handlers and is dropped by the outer catch, so failures are silent.
try
{
try 
{

if ((bool)ab_connect){
mainservice = new TorteNiaRemotingInterface();
mainservice = (TorteNiaRemotingInterface)Activator.GetObject(mainservice.GetType(), (string)(new PBString("ipc://") + c__imdesktop.GetCurrentApplication().cappname + new PBString("Main/") + c__imdesktop.GetCurrentApplication().cappname));
}
// When ab_connect is false, the proxy from an earlier call is reused.
mainservice.sendRequest("LoadUnits");
}
catch (DivideByZeroException) {PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference); throw new System.Exception();} 
catch (NullReferenceException) {PBRuntimeError.Throw(RuntimeErrorCode.NullObjectAssignment); throw new System.Exception();} 
catch (IndexOutOfRangeException) {PBRuntimeError.Throw(RuntimeErrorCode.OutOfBounds); throw new System.Exception();}
}
catch (Exception) {}
}

//---------------------------------------------------------------------
//	Event methods for the class:
//---------------------------------------------------------------------
		[PBEvent("create")]
		public override void create()
		{
		// Each child control is created with this object as its parent, which the handlers rely on
		// when they cast Parent.
		st_4 = (c__st_4)(object)CreateInstance(this, "c__st_4");
		ddlb_sites = (c__ddlb_sites)(object)CreateInstance(this, "c__ddlb_sites");
		cb_refresh = (c__cb_refresh)(object)CreateInstance(this, "c__cb_refresh");
		cb_reset = (c__cb_reset)(object)CreateInstance(this, "c__cb_reset");
		cb_search = (c__cb_search)(object)CreateInstance(this, "c__cb_search");
		ddlb_list = (c__ddlb_list)(object)CreateInstance(this, "c__ddlb_list");
		st_1 = (c__st_1)(object)CreateInstance(this, "c__st_1");
		st_2 = (c__st_2)(object)CreateInstance(this, "c__st_2");
		sle_search = (c__sle_search)(object)CreateInstance(this, "c__sle_search");
		st_3 = (c__st_3)(object)CreateInstance(this, "c__st_3");
		em_copynumber = (c__em_copynumber)(object)CreateInstance(this, "c__em_copynumber");
		cb_set = (c__cb_set)(object)CreateInstance(this, "c__cb_set");
		uo_refresh = (c__uo_refresh)(object)CreateInstance(this, "c__uo_refresh");
		cbx_inactive = (c__cbx_inactive)(object)CreateInstance(this, "c__cbx_inactive");
		cbx_selectall = (c__cbx_selectall)(object)CreateInstance(this, "c__cbx_selectall");
		dw_list = (c__dw_list)(object)CreateInstance(this, "c__dw_list");
		((PBArray)Control).AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] { 1, 16 }), new PBDragObject[] {
			st_4, ddlb_sites, cb_refresh, cb_reset, cb_search, ddlb_list, st_1, st_2,
			sle_search, st_3, em_copynumber, cb_set, uo_refresh, cbx_inactive, cbx_selectall, dw_list }));
		}

		// Destroys the sixteen child controls created in create.
		[PBEvent("destroy")]
		public override void destroy()
		{
		((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(st_4);
		((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(ddlb_sites);
		((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(cb_refresh);
		((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(cb_reset);
		((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(cb_search);
		((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(ddlb_list);
		((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(st_1);
		((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(st_2);
		((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(sle_search);
		((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(st_3);
		((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(em_copynumber);
		((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(cb_set);
		((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(uo_refresh);
		((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(cbx_inactive);
		((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(cbx_selectall);
		((IPBSession)PBWin.PBSession.CurrentSession).DestroyObject(dw_list);
		}

		[PBEventToken(PBEventTokens.pbm_constructor)]
		[PBEvent("constructor")]
		public override PBLong constructor()
		{
		// Initial load: hides the indicator, retrieves the sites, fills the dropdown, retrieves
		// and sorts dw_list, applies the base filter, sets up the search fields, marks rows
		// without a barcode as New and focuses row 1.
		PBInt li_i;
		PBInt li_numrows;
		PBString ls_barcode;
		
//		Do not display (hide) buttom - Refreshing...
		((PBGraphicObject)this.uo_refresh).Visible = new PBBoolean(false);
		
		// The sites datastore lives for the life of this object and is retrieved again by
		// uf_refresh.
		ids_sites_info = (c__uo_datastore)(object)CreateInstance(typeof(c__uo_datastore));
		((PBCore.PBDataStore)ids_sites_info).DataObject = new PBString("d_sites_info");
		((PBCore.PBDataStore)ids_sites_info).SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		((PBCore.PBDataStore)ids_sites_info).Retrieve();
		
		// Must run before the dw_list retrieve, which uses ddlb_sites.Text as its argument.
		uf_refresh_ddlb_sites();
		
		((PBDragObject)dw_list).SetRedraw(new PBBoolean(false));

		dw_list.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		dw_list.Retrieve((PBAny)ddlb_sites.Text, new PBAny[0]);

		dw_list.SetSort(new PBString("#1 A, #2 A, #3 A"));
		dw_list.Sort();
		// The base filter is applied after the sort, so the IsActive rule applies from the start.
		is_filter = new PBString("1 = 1");
		uf_setfilter();
		
		cb_reset.Enabled = new PBBoolean(false);
		
		ddlb_list.Reset();
		// These strings must match the comparisons in cb_search exactly.
		ddlb_list.AddItem(new PBString("All fields"));
		ddlb_list.AddItem(new PBString("Name"));
		ddlb_list.AddItem(new PBString("Barcode"));
		ddlb_list.AddItem(new PBString("Description"));
		ddlb_list.SelectItem(ddlb_list.text(new PBInt(1)), new PBInt(1));
	
		li_numrows = (PBInt)dw_list.RowCount();
		
		for (li_i = new PBInt(1); (bool)(li_i <= li_numrows); li_i += new PBInt(1)){
		    ls_barcode = (PBString)((PBExtObject)dw_list.Object)[new PBString("barcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { (PBLong)li_i }), PBBoolean.True];

	         // Rows with a null or empty barcode are marked New. Once a barcode is typed they
	         // become NewModified, which uf_save treats as a change to write.
	         if ((bool)(PBCore.PBSystemFunctions.IsNull((PBAny)ls_barcode) | ls_barcode == new PBString(""))){
		    		dw_list.SetItemStatus((PBLong)li_i, new PBInt(0), new PBDWBufferValue(PBDWBuffer.Primary), new PBDWItemStatusValue(PBDWItemStatus.New));   
		    	}
		}//loop

		// Focuses the first row. On an empty list this only clears the highlight.
		dw_list.rowfocuschanged(new PBLong(1));					
		((PBDragObject)dw_list).SetRedraw(new PBBoolean(true));		

		return new PBLong(0);
		
		}
		#endregion

}
