/*
 * Builds a window for browsing item quantity on hand: a grid DataWindow, dw_list, lists items with
 * one quantity column per location, surrounded by search, sort, selection and export controls.
 * Opening reads a bin-location setting from the Config table and posts ue_postopen, which
 * retrieves rows, lays out column widths through uf_update_column_width and sorts by name. The
 * buttons and the grid reach the window's uf_ functions through casts of this.Parent.
 * uf_select_rows and rowfocuschanged keep the selected rows, the il_last_click anchor and the
 * enabled state of the action buttons in step. Export builds a fresh report DataStore whose
 * columns mirror the location columns, fills it row by row from dw_list and a second retrieval,
 * and saves it as a spreadsheet, CSV or text file.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using RmtComp;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using PBDataStore = Sybase.PowerBuilder.Win.PBDataStore;
using PBSession = Sybase.PowerBuilder.Win.PBSession;

[Sybase.PowerBuilder.PBGroupAttribute("w_qohviewer", PBGroupType.kWindow, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
[PBFieldInfoCollectionAttribute(new object[] {"Width",4453, typeof(PBInt), "Height",1848, typeof(PBInt), "Title","QOH Viewer", typeof(PBString)})]
public partial class c__w_qohviewer : c__uo_window
{
	[PBFieldInfoCollectionAttribute(new object[] {"X",1993, typeof(PBInt), "Y",1604, typeof(PBInt), "Width",453, typeof(PBInt), "Height",112, typeof(PBInt), "TabOrder",40, typeof(PBInt), "TextSize",-10, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "Text","Desired QOH", typeof(PBString)})]
	public class c__cb_desired_qoh : PBCommandButton
	{
		[PBEventAttribute("clicked"), PBEventTokenAttribute(PBEventTokens.Action)]
		public override PBLong clicked()
		{
			PBLong _rv = new PBLong();
			// Open fills the application's shared w_desired_qoh_level reference with the opened
			// window, so other code can reach it through c__imdesktop afterwards.
			Sybase.PowerBuilder.Win.PBSystemFunctions.Open<c__w_desired_qoh_level>(ref c__imdesktop.GetCurrentApplication().w_desired_qoh_level);
			return _rv;
		}

		// Each control's _init repeats the values listed in its class attribute, then wires the
		// event handlers, and calls OnInitialUpdate last, after every property has been set.
		void _init()
		{
			this.X = new PBInt(1993);
			this.Y = new PBInt(1604);
			this.Width = new PBInt(453);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(40);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = PBFontCharSetValue.RussianCharset;
			this.FontPitch = PBFontPitchValue.VariablePitch;
			this.FontFamily = PBFontFamilyValue.SwissFamily;
			this.FaceName = "Tahoma";
			this.Text = "Desired QOH";
			this.ClickedEvent += new PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}

		public c__cb_desired_qoh() {
			_init();
		}
	}

	// Starts disabled. rowfocuschanged enables it only while the list has rows and at most one row
	// is selected.
	[PBFieldInfoCollectionAttribute(new object[] {"X",517, typeof(PBInt), "Y",1600, typeof(PBInt), "Width",453, typeof(PBInt), "Height",112, typeof(PBInt), "TabOrder",40, typeof(PBInt), "TextSize",-10, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "Enabled",false, typeof(PBBoolean), "Text","View Details", typeof(PBString)})]
	public class c__cb_view_details : PBCommandButton
	{
		[PBEventAttribute("clicked"), PBEventTokenAttribute(PBEventTokens.Action)]
		public override PBLong clicked()
		{
			PBString ls_listid;
			PBLong _rv = new PBLong();
			
			// GetRow returns 0 when there is no current row. Returning -1 then skips the details
			// window entirely.
			if (((c__w_qohviewer)this.Parent).dw_list.GetRow() > new PBInt(0)) {
				ls_listid = ((c__w_qohviewer)this.Parent).dw_list.GetItemString(((c__w_qohviewer)this.Parent).dw_list.GetRow(), "inventorydetails_listid");
			} else {
				return -1;
			}
			
			// A null list id opens nothing, but the event still returns 0.
			if (!(PBSystemFunctions.IsNull(ls_listid))) {
				Sybase.PowerBuilder.Win.PBSystemFunctions.OpenWithParm<c__w_item_details>(ref c__imdesktop.GetCurrentApplication().w_item_details, ls_listid);
			}
			return _rv;
		}

		void _init()
		{
			this.X = new PBInt(517);
			this.Y = new PBInt(1600);
			this.Width = new PBInt(453);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(40);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = PBFontCharSetValue.RussianCharset;
			this.FontPitch = PBFontPitchValue.VariablePitch;
			this.FontFamily = PBFontFamilyValue.SwissFamily;
			this.FaceName = "Tahoma";
			this.Enabled = new PBBoolean(false);
			this.Text = "View Details";
			this.ClickedEvent += new PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}

		public c__cb_view_details() {
			_init();
		}
	}

	// Starts disabled. rowfocuschanged enables it for a single selection unless multi-location
	// mode is on and is_qbtrackbinlocations is exactly "true".
	[PBFieldInfoCollectionAttribute(new object[] {"X",1275, typeof(PBInt), "Y",1600, typeof(PBInt), "Width",453, typeof(PBInt), "Height",112, typeof(PBInt), "TabOrder",40, typeof(PBInt), "TextSize",-10, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "Enabled",false, typeof(PBBoolean), "Text","Adjust Quantity", typeof(PBString)})]
	public class c__cb_adjust_quantity : PBCommandButton
	{
		[PBEventAttribute("clicked"), PBEventTokenAttribute(PBEventTokens.Action)]
		public override PBLong clicked()
		{
			PBString ls_listid;
			PBWindow _openWIthAnonymousWindow = null;
			PBLong _rv = new PBLong();
			
			if (((c__w_qohviewer)this.Parent).dw_list.GetRow() > new PBInt(0)) {
				ls_listid = ((c__w_qohviewer)this.Parent).dw_list.GetItemString(((c__w_qohviewer)this.Parent).dw_list.GetRow(), "inventorydetails_listid");
			} else {
				return -1;
			}
			
			// The window is opened by its class name, and the list id is passed as the parameter.
			// The local reference is dropped when this event returns.
			if (!(PBSystemFunctions.IsNull(ls_listid))) {
				// After opening the window, _openWIthAnonymousWindow holds an anonymous instance of the window class named w_adjust_quantity
				Sybase.PowerBuilder.Win.PBSystemFunctions.OpenWithParm<PBWindow>(ref _openWIthAnonymousWindow, ls_listid, "w_adjust_quantity");
			}
			return _rv;
		}

		void _init()
		{
			this.X = new PBInt(1275);
			this.Y = new PBInt(1600);
			this.Width = new PBInt(453);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(40);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = PBFontCharSetValue.RussianCharset;
			this.FontPitch = PBFontPitchValue.VariablePitch;
			this.FontFamily = PBFontFamilyValue.SwissFamily;
			this.FaceName = "Tahoma";
			this.Enabled = new PBBoolean(false);
			this.Text = "Adjust Quantity";
			this.ClickedEvent += new PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}

		public c__cb_adjust_quantity() {
			_init();
		}
	}

	// Hidden from the start. Its Enabled flag is still toggled by rowfocuschanged, which tests
	// whether the selected rows' totalqoh sums to more than zero.
	[PBFieldInfoCollectionAttribute(new object[] {"Visible",false, typeof(PBBoolean), "X",1993, typeof(PBInt), "Y",1600, typeof(PBInt), "Width",453, typeof(PBInt), "Height",112, typeof(PBInt), "TabOrder",40, typeof(PBInt), "TextSize",-10, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "Text","Create Transfer", typeof(PBString)})]
	public class c__cb_create_transfer : PBCommandButton
	{

		void _init()
		{
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(1993);
			this.Y = new PBInt(1600);
			this.Width = new PBInt(453);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(40);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = PBFontCharSetValue.RussianCharset;
			this.FontPitch = PBFontPitchValue.VariablePitch;
			this.FontFamily = PBFontFamilyValue.SwissFamily;
			this.FaceName = "Tahoma";
			this.Text = "Create Transfer";
			this.OnInitialUpdate();
		}

		public c__cb_create_transfer() {
			_init();
		}
	}

	[PBFieldInfoCollectionAttribute(new object[] {"X",2715, typeof(PBInt), "Y",1600, typeof(PBInt), "Width",453, typeof(PBInt), "Height",112, typeof(PBInt), "TabOrder",30, typeof(PBInt), "TextSize",-10, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "Text","Export", typeof(PBString)})]
	public class c__cb_export : PBCommandButton
	{
		// Delegates the whole export to the window's ue_export and does not inspect its boolean
		// result. Any message the user sees comes from ue_export itself.
		[PBEventAttribute("clicked"), PBEventTokenAttribute(PBEventTokens.Action)]
		public override PBLong clicked()
		{
			PBLong _rv = new PBLong();
			
			((c__w_qohviewer)this.Parent).ue_export();
			return _rv;
		}

		void _init()
		{
			this.X = new PBInt(2715);
			this.Y = new PBInt(1600);
			this.Width = new PBInt(453);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(30);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = PBFontCharSetValue.RussianCharset;
			this.FontPitch = PBFontPitchValue.VariablePitch;
			this.FontFamily = PBFontFamilyValue.SwissFamily;
			this.FaceName = "Tahoma";
			this.Text = "Export";
			this.ClickedEvent += new PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}

		public c__cb_export() {
			_init();
		}
	}

	[PBFieldInfoCollectionAttribute(new object[] {"X",3474, typeof(PBInt), "Y",1600, typeof(PBInt), "Width",453, typeof(PBInt), "Height",112, typeof(PBInt), "TabOrder",30, typeof(PBInt), "TextSize",-10, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "Text","Close", typeof(PBString)})]
	public class c__cb_close : PBCommandButton
	{
		[PBEventAttribute("clicked"), PBEventTokenAttribute(PBEventTokens.Action)]
		public override PBLong clicked()
		{
			PBLong _rv = new PBLong();
			
			((c__w_qohviewer)this.Parent).ib_current_close = new PBBoolean(true);
			// ib_current_close is set just before Close, so it already holds true while the
			// window's close processing runs.
			Sybase.PowerBuilder.Win.PBSystemFunctions.Close(((c__w_qohviewer)this.Parent));
			return _rv;
		}

		void _init()
		{
			this.X = new PBInt(3474);
			this.Y = new PBInt(1600);
			this.Width = new PBInt(453);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(30);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = PBFontCharSetValue.RussianCharset;
			this.FontPitch = PBFontPitchValue.VariablePitch;
			this.FontFamily = PBFontFamilyValue.SwissFamily;
			this.FaceName = "Tahoma";
			this.Text = "Close";
			this.ClickedEvent += new PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}

		public c__cb_close() {
			_init();
		}
	}

	[PBFieldInfoCollectionAttribute(new object[] {"Visible",false, typeof(PBBoolean), "X",1842, typeof(PBInt), "Y",724, typeof(PBInt), "TabOrder",20, typeof(PBInt), "is_text","Refreshing...", typeof(PBString)})]
	public partial class c__uo_refresh : c__uo_status
	{

		[PBEventAttribute("destroy")]
		public override void destroy()
		{
			base.destroy();
		}

		// The window reuses this status control for both refresh and export. uf_refresh and
		// ue_export set its st_message text and toggle its Visible flag around long operations.
		public c__uo_refresh() {
			_init();
		}
	}

	[PBFieldInfoCollectionAttribute(new object[] {"X",1573, typeof(PBInt), "Y",52, typeof(PBInt), "Width",288, typeof(PBInt), "Height",100, typeof(PBInt), "TabOrder",20, typeof(PBInt), "TextSize",-10, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "Text","Search", typeof(PBString)})]
	public class c__cb_search : PBCommandButton
	{
		// The same search is also reached from sle_search when Enter is pressed, through a direct
		// call to this event.
		[PBEventAttribute("clicked"), PBEventTokenAttribute(PBEventTokens.Action)]
		public override PBLong clicked()
		{
			PBLong _rv = new PBLong();
			
			((c__w_qohviewer)this.Parent).uf_setfilter();
			return _rv;
		}

		void _init()
		{
			this.X = new PBInt(1573);
			this.Y = new PBInt(52);
			this.Width = new PBInt(288);
			this.Height = new PBInt(100);
			this.TabOrder = new PBInt(20);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = PBFontCharSetValue.RussianCharset;
			this.FontPitch = PBFontPitchValue.VariablePitch;
			this.FontFamily = PBFontFamilyValue.SwissFamily;
			this.FaceName = "Tahoma";
			this.Text = "Search";
			this.ClickedEvent += new PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}

		public c__cb_search() {
			_init();
		}
	}

	// Together with st_2, this label frames the search row on screen: "Look for" at x=41, the text
	// box at x=261, this "in" label at x=777 and the field list at x=850.
	[PBFieldInfoCollectionAttribute(new object[] {"X",777, typeof(PBInt), "Y",68, typeof(PBInt), "Width",59, typeof(PBInt), "Height",76, typeof(PBInt), "TextSize",-8, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "TextColor",33554432, typeof(PBLong), "BackColor",67108864, typeof(PBLong), "Text","in", typeof(PBString), "FocusRectangle",false, typeof(PBBoolean)})]
	public class c__st_1 : PBStaticText
	{

		void _init()
		{
			this.X = new PBInt(777);
			this.Y = new PBInt(68);
			this.Width = new PBInt(59);
			this.Height = new PBInt(76);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = PBFontCharSetValue.RussianCharset;
			this.FontPitch = PBFontPitchValue.VariablePitch;
			this.FontFamily = PBFontFamilyValue.SwissFamily;
			this.FaceName = "Tahoma";
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = "in";
			this.FocusRectangle = new PBBoolean(false);
			this.OnInitialUpdate();
		}

		public c__st_1() {
			_init();
		}
	}

	[PBFieldInfoCollectionAttribute(new object[] {"X",41, typeof(PBInt), "Y",72, typeof(PBInt), "Width",192, typeof(PBInt), "Height",64, typeof(PBInt), "TextSize",-8, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "TextColor",33554432, typeof(PBLong), "BackColor",67108864, typeof(PBLong), "Text","Look for", typeof(PBString), "FocusRectangle",false, typeof(PBBoolean)})]
	public class c__st_2 : PBStaticText
	{

		void _init()
		{
			this.X = new PBInt(41);
			this.Y = new PBInt(72);
			this.Width = new PBInt(192);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = PBFontCharSetValue.RussianCharset;
			this.FontPitch = PBFontPitchValue.VariablePitch;
			this.FontFamily = PBFontFamilyValue.SwissFamily;
			this.FaceName = "Tahoma";
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = "Look for";
			this.FocusRectangle = new PBBoolean(false);
			this.OnInitialUpdate();
		}

		public c__st_2() {
			_init();
		}
	}

	// Limit 59 caps the typed search text. ue_processenter's SelectText length of 100 therefore
	// always covers the whole entry.
	[PBFieldInfoCollectionAttribute(new object[] {"X",261, typeof(PBInt), "Y",60, typeof(PBInt), "Width",402, typeof(PBInt), "Height",84, typeof(PBInt), "TabOrder",30, typeof(PBInt), "TextSize",-8, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "TextColor",33554432, typeof(PBLong), "Limit",59, typeof(PBInt)})]
	public class c__sle_search : PBSingleLineEdit
	{
		[PBEventAttribute("ue_processenter"), PBEventTokenAttribute(PBEventTokens.KeyDown)]
		public virtual PBLong ue_processenter(PBKeyCodeValue key, PBULong keyflags)
		{
			PBLong _rv = new PBLong();
			
			// Only Enter triggers a search. Any other key falls through and returns 0.
			if (key == new PBKeyCodeValue(PBKeyCode.kEnter)) {
				((c__w_qohviewer)this.Parent).cb_search.clicked();
				this.SetFocus();
				// Focus returns to the box with all of its text selected, so the next typing
				// replaces the previous search term.
				this.SelectText(new PBInt(1), new PBInt(100));
			}
			return _rv;
		}

		void _init()
		{
			this.X = new PBInt(261);
			this.Y = new PBInt(60);
			this.Width = new PBInt(402);
			this.Height = new PBInt(84);
			this.TabOrder = new PBInt(30);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = PBFontCharSetValue.RussianCharset;
			this.FontPitch = PBFontPitchValue.VariablePitch;
			this.FontFamily = PBFontFamilyValue.SwissFamily;
			this.FaceName = "Tahoma";
			this.TextColor = new PBLong(33554432);
			this.Limit = new PBInt(59);
			this.BorderStyle = PBBorderStyleValue.LoweredBorder;
			this.OnInitialUpdate();
		}

		public c__sle_search() {
			_init();
		}
	}

	// Disabled until uf_setfilter applies a filter. This button's own handler, uf_refresh and
	// ue_postopen switch it off again.
	[PBFieldInfoCollectionAttribute(new object[] {"X",1929, typeof(PBInt), "Y",52, typeof(PBInt), "Width",288, typeof(PBInt), "Height",100, typeof(PBInt), "TabOrder",20, typeof(PBInt), "TextSize",-10, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "Enabled",false, typeof(PBBoolean), "Text","Reset", typeof(PBString)})]
	public class c__cb_reset : PBCommandButton
	{
		[PBEventAttribute("clicked"), PBEventTokenAttribute(PBEventTokens.Action)]
		public override PBLong clicked()
		{
			// ls_listid stays at its default when no row is current. The Find below then fails and
			// the fallback picks row 1.
			PBString ls_listid = PBString.DefaultValue;
			PBLong ll_row;
			PBLong ll_found;
			PBLong _rv = new PBLong();
			
			// Records the focused item before the filter is removed, so the same item can be
			// refocused after the rows are re-sorted.
			if (((c__w_qohviewer)this.Parent).dw_list.GetRow() > new PBInt(0)) {
				ll_row = ((c__w_qohviewer)this.Parent).dw_list.GetRow();
				ls_listid = ((c__w_qohviewer)this.Parent).dw_list.GetItemString(ll_row, "inventorydetails_listid");
			}
			
			((c__w_qohviewer)this.Parent).dw_list.SetRedraw(new PBBoolean(false));
			((c__w_qohviewer)this.Parent).dw_list.SetFilter("");
			((c__w_qohviewer)this.Parent).dw_list.Filter();
			((c__w_qohviewer)this.Parent).dw_list.SetSort("inventorydetails_fullname A");
			((c__w_qohviewer)this.Parent).dw_list.Sort();
			((c__w_qohviewer)this.Parent).sle_search.Text = "";
			((c__w_qohviewer)this.Parent).ddlb_list.SelectItem(((c__w_qohviewer)this.Parent).ddlb_list.text(new PBInt(1)), new PBInt(1));
			// The full name sort is restored before the search, so ll_found refers to the row's
			// new position. For example, if the remembered item was row 2 of a filtered view, it
			// may come back as row 40 of the full list.
			ll_found = ((c__w_qohviewer)this.Parent).dw_list.Find("inventorydetails_listid = '" + ls_listid + "'", new PBInt(1), ((c__w_qohviewer)this.Parent).dw_list.RowCount());
			// When the remembered item is not found, or nothing was current, focus falls back to
			// row 1.
			if (ll_found <= new PBInt(0)) {
				ll_found = new PBInt(1);
			}
			
			((c__w_qohviewer)this.Parent).dw_list.SelectRow(new PBInt(0), new PBBoolean(false));
			((c__w_qohviewer)this.Parent).il_last_click = ll_found;
			((c__w_qohviewer)this.Parent).dw_list.rowfocuschanged(ll_found);
			((c__w_qohviewer)this.Parent).dw_list.SetRedraw(new PBBoolean(true));
			
			((c__w_qohviewer)this.Parent).cb_reset.Enabled = new PBBoolean(false);
			return _rv;
		}

		void _init()
		{
			this.X = new PBInt(1929);
			this.Y = new PBInt(52);
			this.Width = new PBInt(288);
			this.Height = new PBInt(100);
			this.TabOrder = new PBInt(20);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = PBFontCharSetValue.RussianCharset;
			this.FontPitch = PBFontPitchValue.VariablePitch;
			this.FontFamily = PBFontFamilyValue.SwissFamily;
			this.FaceName = "Tahoma";
			this.Enabled = new PBBoolean(false);
			this.Text = "Reset";
			this.ClickedEvent += new PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}

		public c__cb_reset() {
			_init();
		}
	}

	// Sorted is false so the items keep their insertion order from ue_postopen. Reset and refresh
	// rely on index 1 being "All fields".
	[PBFieldInfoCollectionAttribute(new object[] {"X",850, typeof(PBInt), "Y",60, typeof(PBInt), "Width",622, typeof(PBInt), "Height",612, typeof(PBInt), "TabOrder",20, typeof(PBInt), "TextSize",-8, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "TextColor",33554432, typeof(PBLong), "Sorted",false, typeof(PBBoolean)})]
	public class c__ddlb_list : PBDropDownListBox
	{

		void _init()
		{
			this.X = new PBInt(850);
			this.Y = new PBInt(60);
			this.Width = new PBInt(622);
			this.Height = new PBInt(612);
			this.TabOrder = new PBInt(20);
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = PBFontCharSetValue.RussianCharset;
			this.FontPitch = PBFontPitchValue.VariablePitch;
			this.FontFamily = PBFontFamilyValue.SwissFamily;
			this.FaceName = "Tahoma";
			this.TextColor = new PBLong(33554432);
			this.Sorted = new PBBoolean(false);
			this.BorderStyle = PBBorderStyleValue.LoweredBorder;
			this.OnInitialUpdate();
		}

		public c__ddlb_list() {
			_init();
		}
	}

	[PBFieldInfoCollectionAttribute(new object[] {"X",2281, typeof(PBInt), "Y",48, typeof(PBInt), "Width",288, typeof(PBInt), "Height",100, typeof(PBInt), "TabOrder",10, typeof(PBInt), "TextSize",-10, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "Text","Refresh", typeof(PBString)})]
	public class c__cb_refresh : PBCommandButton
	{
		// Performs a full reload through uf_refresh, which also clears any search filter.
		[PBEventAttribute("clicked"), PBEventTokenAttribute(PBEventTokens.Action)]
		public override PBLong clicked()
		{
			PBLong _rv = new PBLong();
			
			((c__w_qohviewer)this.Parent).uf_refresh();
			return _rv;
		}

		void _init()
		{
			this.X = new PBInt(2281);
			this.Y = new PBInt(48);
			this.Width = new PBInt(288);
			this.Height = new PBInt(100);
			this.TabOrder = new PBInt(10);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = PBFontCharSetValue.RussianCharset;
			this.FontPitch = PBFontPitchValue.VariablePitch;
			this.FontFamily = PBFontFamilyValue.SwissFamily;
			this.FaceName = "Tahoma";
			this.Text = "Refresh";
			this.ClickedEvent += new PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}

		public c__cb_refresh() {
			_init();
		}
	}

	// d_qohviewer supplies the per-location columns named qoh, qoh_1, qoh_2 and so on, with header
	// texts qoh_t, qoh_t_1, qoh_t_2 and so on. Later code builds these names by counting.
	[PBFieldInfoCollectionAttribute(new object[] {"X",41, typeof(PBInt), "Y",224, typeof(PBInt), "Width",4366, typeof(PBInt), "Height",1320, typeof(PBInt), "TabOrder",10, typeof(PBInt), "Title","none", typeof(PBString), "DataObject","d_qohviewer", typeof(PBString), "HScrollBar",true, typeof(PBBoolean), "VScrollBar",true, typeof(PBBoolean), "LiveScroll",true, typeof(PBBoolean)})]
	public class c__dw_list : PBDataWindow
	{
		// A click on a data row updates the selection and the button states. A click on a header
		// object sorts by that column and flips the header's direction marker. Header sorting only
		// happens when there are at least two rows.
		[PBEventAttribute("clicked"), PBEventTokenAttribute(PBEventTokens.MouseLeftUp)]
		public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
		{
			PBInt i;
			PBInt ll_columnnum;
			PBString ls_listid;
			PBString ls_sort;
			PBString ls_columnname;
			PBString ls_border;
			// A header's Border value holds the sort direction: "5" means the next click sorts
			// ascending, and any other value means it sorts descending.
			PBString ls_ascending = "5";
			PBString ls_descending = "6";
			PBLong ll_row;
			PBLong ll_found;
			PBBoolean lb_changed = new PBBoolean(false);
			PBString ls_location;
			
			PBLong _rv = new PBLong();
			
			// Selection is handled before anything else. uf_select_rows applies the Ctrl, Shift or
			// plain-click rules and moves il_last_click.
			if (row > new PBInt(0)) {
				((c__w_qohviewer)this.Parent).uf_select_rows(row);
			}
			
			// The column count bounds each loop below, which asks Describe for each column name by
			// number.
			ll_columnnum = PBSystemFunctions.Integer(((c__w_qohviewer)this.Parent).dw_list.Describe("DataWindow.Column.Count"));
			if ((row == new PBInt(0)) & RowCount() > new PBInt(1)) {
				// Only clicks on the header band sort. Clicks on empty space in other bands do
				// nothing.
				if (PBSystemFunctions.Match(GetBandAtPointer(), "^header")) {
					// The current item's id is captured before sorting, so lb_changed can find and
					// reselect it afterwards.
					ll_row = GetRow();
					ls_listid = (PBString)((PBExtObject)base.Object)["inventorydetails_listid", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_row}), PBBoolean.True];
					// Sets Border on objects named qoh_<i>_t for i counting up from 1. The loop
					// stops at the first Modify that returns error text, which is the first name
					// that does not exist.
					for (i = new PBInt(1); i <= ll_columnnum; i = i + new PBInt(1)) {
						if (((c__w_qohviewer)this.Parent).dw_list.Modify("qoh_" + PBSystemFunctions.String(i) + "_t.Border=" + ls_descending) != "") {
							break;
						}
					}
					
					// The header branches are tested in order. "^qoh_t_" must stay ahead of
					// "^qoh_t", because the shorter pattern also matches every numbered location
					// header.
					if (PBSystemFunctions.Match(GetObjectAtPointer(), "^inventorydetails_fullname_t")) {
						this.SetRedraw(new PBBoolean(false));
						// Example of the toggle: a Border of "6" sorts descending and stores "5",
						// and the next click sorts ascending and stores "6".
						ls_border = (PBString)((PBExtObject)((PBExtObject)base.Object)["inventorydetails_fullname_t", PBBoolean.False].Value)["border", PBBoolean.True];
						for (i = new PBInt(1); i <= ll_columnnum; i = i + new PBInt(1)) {
							ls_columnname = ((c__w_qohviewer)this.Parent).dw_list.Describe("#" + PBSystemFunctions.String(i) + ".name");
							if (ls_columnname == "inventorydetails_fullname") {
								// Other columns whose name does not start with "qoh_" get their
								// header reset to "6", so their next click starts with a
								// descending sort. The plain "qoh" column is reset too, because
								// its first four characters are only "qoh".
								if (ls_border == ls_ascending) {
									SetSort("inventorydetails_fullname A");
									((PBExtObject)((PBExtObject)base.Object)["inventorydetails_fullname_t", PBBoolean.False].Value)["border"] = ls_descending;
								} else {
									SetSort("inventorydetails_fullname D");
									((PBExtObject)((PBExtObject)base.Object)["inventorydetails_fullname_t", PBBoolean.False].Value)["border"] = ls_ascending;
								}
							} else if (PBSystemFunctions.Mid(ls_columnname, new PBInt(1), new PBInt(4)) != "qoh_") {
								((c__w_qohviewer)this.Parent).dw_list.Modify(ls_columnname + "_t.Border=" + ls_descending);
							}
							
						}
						
						// Redraw stays off from the branch start until the reselection below has
						// finished, which avoids showing the unsorted intermediate state.
						Sort();
						lb_changed = new PBBoolean(true);
					} else if (PBSystemFunctions.Match(GetObjectAtPointer(), "^inventorydetails_salesdesc_t")) {
						this.SetRedraw(new PBBoolean(false));
						ls_border = (PBString)((PBExtObject)((PBExtObject)base.Object)["inventorydetails_salesdesc_t", PBBoolean.False].Value)["border", PBBoolean.True];
						for (i = new PBInt(1); i <= ll_columnnum; i = i + new PBInt(1)) {
							ls_columnname = ((c__w_qohviewer)this.Parent).dw_list.Describe("#" + PBSystemFunctions.String(i) + ".name");
							if (ls_columnname == "inventorydetails_salesdesc") {
								if (ls_border == ls_ascending) {
									// The name is added as a secondary key, so items with equal
									// descriptions keep a stable alphabetical order.
									SetSort("inventorydetails_salesdesc A, inventorydetails_fullname A");
									((PBExtObject)((PBExtObject)base.Object)["inventorydetails_salesdesc_t", PBBoolean.False].Value)["border"] = ls_descending;
								} else {
									SetSort("inventorydetails_salesdesc D, inventorydetails_fullname A");
									((PBExtObject)((PBExtObject)base.Object)["inventorydetails_salesdesc_t", PBBoolean.False].Value)["border"] = ls_ascending;
								}
							} else if (PBSystemFunctions.Mid(ls_columnname, new PBInt(1), new PBInt(4)) != "qoh_") {
								((c__w_qohviewer)this.Parent).dw_list.Modify(ls_columnname + "_t.Border=" + ls_descending);
							}
							
						}
						
						Sort();
						lb_changed = new PBBoolean(true);
					} else if (PBSystemFunctions.Match(GetObjectAtPointer(), "^totalqoh_t")) {
						this.SetRedraw(new PBBoolean(false));
						ls_border = (PBString)((PBExtObject)((PBExtObject)base.Object)["totalqoh_t", PBBoolean.False].Value)["border", PBBoolean.True];
						for (i = new PBInt(1); i <= ll_columnnum; i = i + new PBInt(1)) {
							ls_columnname = ((c__w_qohviewer)this.Parent).dw_list.Describe("#" + PBSystemFunctions.String(i) + ".name");
							if (ls_columnname == "totalqoh") {
								if (ls_border == ls_ascending) {
									SetSort("totalqoh A, inventorydetails_fullname A");
									((PBExtObject)((PBExtObject)base.Object)["totalqoh_t", PBBoolean.False].Value)["border"] = ls_descending;
								} else {
									SetSort("totalqoh D, inventorydetails_fullname A");
									((PBExtObject)((PBExtObject)base.Object)["totalqoh_t", PBBoolean.False].Value)["border"] = ls_ascending;
								}
							} else if (PBSystemFunctions.Mid(ls_columnname, new PBInt(1), new PBInt(4)) != "qoh_") {
								((c__w_qohviewer)this.Parent).dw_list.Modify(ls_columnname + "_t.Border=" + ls_descending);
							}
							
						}
						
						Sort();
						lb_changed = new PBBoolean(true);
					} else if (PBSystemFunctions.Match(GetObjectAtPointer(), "^qoh_t_")) {
						this.SetRedraw(new PBBoolean(false));
						// The current direction is read with Describe on the clicked object's own
						// name, not through the fixed object path used by the other branches.
						ls_border = ((c__w_qohviewer)this.Parent).dw_list.Describe(PBSystemFunctions.String(dwo["name", PBBoolean.True]) + ".Border");
						ls_location = c__gf_token.gf_token((PBSystemFunctions.String(dwo["name", PBBoolean.True])) , "_" , c__gf_numtoken.gf_numtoken((PBSystemFunctions.String(dwo["name", PBBoolean.True])) , "_"));
						for (i = new PBInt(1); i <= ll_columnnum; i = i + new PBInt(1)) {
							ls_columnname = ((c__w_qohviewer)this.Parent).dw_list.Describe("#" + PBSystemFunctions.String(i) + ".name");
							// With ls_location "2", only the column named "qoh" passes this test,
							// because "qoh" + "_t_" + "2" equals "qoh_t_2". The sort key then
							// becomes "qoh_2".
							if (PBSystemFunctions.Mid(ls_columnname, new PBInt(1), new PBInt(4)) + "_t_" + ls_location == PBSystemFunctions.String(dwo["name", PBBoolean.True])) {
								ls_sort = ls_columnname + "_" + ls_location;
								if (ls_border == ls_ascending) {
									// "N/A" cells are mapped to '-999999.99' before the number()
									// conversion, so they become a large negative value and sort
									// as numbers instead of failing the conversion.
									SetSort("number(if(" + ls_sort + " = 'N/A', '-999999.99'," + ls_sort + ")) A, inventorydetails_fullname A");
									Modify(ls_columnname + "_t_" + ls_location + ".Border = " + PBSystemFunctions.String(ls_descending));
								} else {
									SetSort("number(if(" + ls_sort + " = 'N/A', '-999999.99'," + ls_sort + ")) D, inventorydetails_fullname A");
									Modify(ls_columnname + "_t_" + ls_location + ".Border = " + PBSystemFunctions.String(ls_ascending));
								}
							} else if (PBSystemFunctions.Mid(ls_columnname, new PBInt(1), new PBInt(4)) != "qoh_") {
								((c__w_qohviewer)this.Parent).dw_list.Modify(ls_columnname + "_t.Border=" + PBSystemFunctions.String(ls_descending));
							}
							
						}
						
						Sort();
						lb_changed = new PBBoolean(true);
					} else if (PBSystemFunctions.Match(GetObjectAtPointer(), "^qoh_t")) {
						this.SetRedraw(new PBBoolean(false));
						ls_border = (PBString)((PBExtObject)((PBExtObject)base.Object)["qoh_t", PBBoolean.False].Value)["border", PBBoolean.True];
						for (i = new PBInt(1); i <= ll_columnnum; i = i + new PBInt(1)) {
							ls_columnname = ((c__w_qohviewer)this.Parent).dw_list.Describe("#" + PBSystemFunctions.String(i) + ".name");
							if (ls_columnname == "qoh") {
								if (ls_border == ls_ascending) {
									// Uses the same N/A mapping as the numbered location columns,
									// applied to the first location column "qoh".
									SetSort("number(if(qoh = 'N/A', '-999999.99',qoh)) A, inventorydetails_fullname A");
									((PBExtObject)((PBExtObject)base.Object)["qoh_t", PBBoolean.False].Value)["border"] = ls_descending;
								} else {
									SetSort("number(if(qoh = 'N/A', '-999999.99',qoh)) D, inventorydetails_fullname A");
									((PBExtObject)((PBExtObject)base.Object)["qoh_t", PBBoolean.False].Value)["border"] = ls_ascending;
								}
							} else if (PBSystemFunctions.Mid(ls_columnname, new PBInt(1), new PBInt(4)) != "qoh_") {
								((c__w_qohviewer)this.Parent).dw_list.Modify(ls_columnname + "_t.Border=" + PBSystemFunctions.String(ls_descending));
							}
							
						}
						
						Sort();
						lb_changed = new PBBoolean(true);
					}
					
					// After a sort, the previously current item is found again, then selected,
					// scrolled into view and made current. SelectRow leaves any other selected
					// rows as they are.
					if (lb_changed) {
						ll_found = Find("inventorydetails_listid='" + ls_listid + "'", new PBInt(1), RowCount());
						if (ll_found > new PBInt(0)) {
							SelectRow(ll_found, PBBoolean.True);
							ScrollToRow(ll_found);
							SetRow(ll_found);
						}
						
					}
					// Runs on every header click, including clicks on headers that matched no
					// branch and where redraw was never switched off.
					this.SetRedraw(new PBBoolean(true));
				}
			} else if (row > new PBInt(0) & RowCount() > new PBInt(0)) {
				// Row clicks call rowfocuschanged directly, so the button states track the
				// selection even when the current row did not change.
				rowfocuschanged(row);
			}
			return _rv;
		}

		[PBEventAttribute("rowfocuschanged"), PBEventTokenAttribute(PBEventTokens.DwnRowChange)]
		public override PBLong rowfocuschanged(PBLong currentrow)
		{
			PBLong _rv = new PBLong();
			
			// Rows outside 1..RowCount, including the 0 that uf_refresh_after_adjust posts, skip
			// positioning. The button states below are still recomputed.
			if (currentrow > new PBInt(0) & currentrow <= RowCount()) {
				SetRow(currentrow);
				ScrollToRow(currentrow);
				// SelectRow with true adds to any existing selection. Callers that want a single
				// highlighted row clear the selection with SelectRow(0, false) first.
				SelectRow(currentrow, new PBBoolean(true));
			}
			
			if (((c__w_qohviewer)this.Parent).dw_list.RowCount() > new PBInt(0)) {
				((c__w_qohviewer)this.Parent).cb_export.Enabled = new PBBoolean(true);
				((c__w_qohviewer)this.Parent).cb_create_transfer.Enabled = new PBBoolean(true);
				// Evaluate counts the selected rows across all rows. For example, with two rows
				// selected, both View Details and Adjust Quantity are disabled.
				if (PBSystemFunctions.Long(((c__w_qohviewer)this.Parent).dw_list.Describe("Evaluate('sum( if(isselected(),1,0) for all )',0)")) > new PBInt(1)) {
					((c__w_qohviewer)this.Parent).cb_view_details.Enabled = new PBBoolean(false);
					((c__w_qohviewer)this.Parent).cb_adjust_quantity.Enabled = new PBBoolean(false);
				} else {
					((c__w_qohviewer)this.Parent).cb_view_details.Enabled = new PBBoolean(true);
					// Adjust Quantity is blocked only when both conditions hold: multi-location
					// mode is on and the Config value read in open is exactly "true".
					if (c__gf_getqbmultilocationmode.gf_getqbmultilocationmode() & ((c__w_qohviewer)this.Parent).is_qbtrackbinlocations == "true") {
						((c__w_qohviewer)this.Parent).cb_adjust_quantity.Enabled = new PBBoolean(false);
					} else {
						((c__w_qohviewer)this.Parent).cb_adjust_quantity.Enabled = new PBBoolean(true);
					}
					
				}
				
				// The test uses the sum of totalqoh over the selected rows. For example, selected
				// totals of 3 and -3 sum to 0 and disable Create Transfer, while a single row with
				// 5 enables it.
				if (PBSystemFunctions.Long(((c__w_qohviewer)this.Parent).dw_list.Describe("Evaluate('sum( if(isselected(),totalqoh,0) for all )',0)")) > new PBInt(0)) {
					((c__w_qohviewer)this.Parent).cb_create_transfer.Enabled = new PBBoolean(true);
				} else {
					((c__w_qohviewer)this.Parent).cb_create_transfer.Enabled = new PBBoolean(false);
				}
				
			} else {
				((c__w_qohviewer)this.Parent).cb_export.Enabled = new PBBoolean(false);
				((c__w_qohviewer)this.Parent).cb_create_transfer.Enabled = new PBBoolean(false);
				((c__w_qohviewer)this.Parent).cb_view_details.Enabled = new PBBoolean(false);
				((c__w_qohviewer)this.Parent).cb_adjust_quantity.Enabled = new PBBoolean(false);
			}
			
			return _rv;
		}

		[PBEventAttribute("doubleclicked"), PBEventTokenAttribute(PBEventTokens.MouseLeftDoubleClick)]
		public override PBLong doubleclicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
		{
			PBLong _rv = new PBLong();
			
			// Both a current row and a pointer outside the header band are required, so
			// double-clicking a header opens nothing.
			if (((c__w_qohviewer)this.Parent).dw_list.GetRow() > new PBInt(0) & !(PBSystemFunctions.Match(GetBandAtPointer(), "^header"))) {
				Sybase.PowerBuilder.Win.PBSystemFunctions.OpenWithParm<c__w_item_details>(ref c__imdesktop.GetCurrentApplication().w_item_details, ((c__w_qohviewer)this.Parent).dw_list.GetItemString(((c__w_qohviewer)this.Parent).dw_list.GetRow(), "inventorydetails_listid"));
			}
			
			return _rv;
		}

		void _init()
		{
			this.X = new PBInt(41);
			this.Y = new PBInt(224);
			this.Width = new PBInt(4366);
			this.Height = new PBInt(1320);
			this.TabOrder = new PBInt(10);
			this.Title = "none";
			this.DataObject = "d_qohviewer";
			this.HScrollBar = new PBBoolean(true);
			this.VScrollBar = new PBBoolean(true);
			this.LiveScroll = new PBBoolean(true);
			this.BorderStyle = PBBorderStyleValue.LoweredBorder;
			// All three events route to overrides in this class. The rowfocuschanged override is
			// also called directly by the window's functions to refresh the button states.
			this.ClickedEvent += new PBM_EventHandler_dwn_iildw(clicked);
			this.RowFocusChangedEvent += new PBM_EventHandler_l(rowfocuschanged);
			this.DoubleClickedEvent += new PBM_EventHandler_dwn_iildw(doubleclicked);
			this.OnInitialUpdate();
		}

		public c__dw_list() {
			_init();
		}
	}

	// This is the anchor for Shift-click range selection. uf_select_rows updates it on every
	// click, and uf_refresh, uf_setfilter and the Reset button set it to the row they focus.
	[PBVariableAttribute(VariableTypeKind.Instance, "il_last_click", null, "w_qohviewer", 1, typeof(PBInt), PBModifier.kPublic, "il_last_click = 1")]
	public PBLong il_last_click = new PBLong(1);

	[PBVariableAttribute(VariableTypeKind.Instance, "ii_other_columns", null, "w_qohviewer", 5, typeof(PBInt), PBModifier.kPublic, "ii_other_columns = 5")]
	public PBInt ii_other_columns = new PBInt(5);

	// Filled from the Config table in open. rowfocuschanged compares it against the exact string
	// "true".
	[PBVariableAttribute(VariableTypeKind.Instance, "is_qbtrackbinlocations", null, "w_qohviewer", null, null, PBModifier.kPublic, "")]
	public PBString is_qbtrackbinlocations = PBString.DefaultValue;

	public c__cb_desired_qoh cb_desired_qoh;

	public c__cb_view_details cb_view_details;

	public c__cb_adjust_quantity cb_adjust_quantity;

	public c__cb_create_transfer cb_create_transfer;

	public c__cb_export cb_export;

	public c__cb_close cb_close;

	public c__uo_refresh uo_refresh;

	public c__cb_search cb_search;

	public c__st_1 st_1;

	public c__st_2 st_2;

	public c__sle_search sle_search;

	public c__cb_reset cb_reset;

	public c__ddlb_list ddlb_list;

	public c__cb_refresh cb_refresh;

	public c__dw_list dw_list;

	// Rebuilt by uf_create_report_ds on each export, which destroys any previous instance first.
	// The window's close event also destroys it.
	[PBVariableAttribute(VariableTypeKind.Instance, "ids_report", null, "w_qohviewer", null, null, PBModifier.kPublic, "")]
	public PBDataStore ids_report;


	// Runs after open returns, because open posts it rather than calling it. The window is
	// therefore on screen before the retrieval starts.
	[PBEventAttribute("ue_postopen")]
	public virtual void ue_postopen()
	{
		// The transaction is bound before Retrieve. Column layout and sorting run only when at
		// least one row came back.
		dw_list.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		dw_list.SetRedraw(new PBBoolean(false));
		if (dw_list.Retrieve() > new PBInt(0)) {
			uf_update_column_width();
			
			dw_list.SetSort("inventorydetails_fullname A");
			dw_list.Sort();
		}
		
		
		this.cb_reset.Enabled = new PBBoolean(false);
		// These item texts must match the strings uf_setfilter compares against, character for
		// character, or a search on that field builds no filter clause.
		ddlb_list.Reset();
		ddlb_list.AddItem("All fields");
		ddlb_list.AddItem("Name");
		ddlb_list.AddItem("Description (Sales)");
		ddlb_list.AddItem("Preferred Vendor");
		ddlb_list.AddItem("Man. Part Number");
		ddlb_list.AddItem("U/M");
		ddlb_list.AddItem("U/M Set");
		// Selecting index 1 makes "All fields" the initial search scope.
		ddlb_list.SelectItem(ddlb_list.text(new PBInt(1)), new PBInt(1));
		
		dw_list.SelectRow(new PBInt(0), new PBBoolean(false));
		// Called with row 1 even when nothing was retrieved. In that case the row steps are
		// skipped and all action buttons are disabled.
		dw_list.rowfocuschanged(new PBInt(1));
		
		dw_list.SetRedraw(new PBBoolean(true));
	}

	[PBEventAttribute("ue_export")]
	public virtual PBBoolean ue_export()
	{
		PBString path_name;
		PBString file_name;
		PBString column_header;
		PBString location_name;
		PBString location_name_t;
		PBString salesdesc;
		PBString save_dwosyntax;
		
		PBString item_id;
		PBString qoh;
		PBString qty_on_so;
		PBString qty_on_po;
		PBString default_no_items = "N/A";
		
		PBDecimal item_qoh;
		PBDecimal item_qty_on_po;
		PBDecimal item_qty_on_so;
		
		PBInt ext_extension_loc;
		PBDataStore lw_temp;
		
		PBLong loc_num;
		PBLong num_columns;
		PBLong new_row;
		PBLong loc_counter;
		PBLong temp_rows;
		PBLong temp_row;
		
		PBLong found_row;
		
		PBString find_s;
		
		// num_columns is the number of location columns found. Zero means there is nothing to
		// export per location, so the export stops with false.
		num_columns = this.uf_create_report_ds();
		if (num_columns <= new PBInt(0)) {
			return new PBBoolean(false);
		}
		
		if (PBSystemFunctions.IsValid(ids_report) == new PBBoolean(false)) {
			return new PBBoolean(false);
		}
		if (PBSystemFunctions.IsNull(((PBDataStore)ids_report).DataObject)) {
			return new PBBoolean(false);
		}
		
		file_name = "";
		path_name = "";
		// The result follows GetFileSaveName: 1 is a chosen file, 0 is cancel (treated as a normal
		// finish) and anything else aborts.
		ext_extension_loc = this.uf_get_file_name(ref path_name, ref file_name);
		if (ext_extension_loc == new PBInt(0)) {
			return new PBBoolean(true);
		} else if (ext_extension_loc != new PBInt(1)) {
			return new PBBoolean(false);
		}
		
		// Static mode is forced again here, because uf_create_report_ds put the previous mode
		// back. A non-empty Modify result is error text and aborts the export.
		save_dwosyntax = dw_list.Modify("DataWindow.Crosstab.StaticMode='yes'");
		if (PBSystemFunctions.IsNull(save_dwosyntax)) {
			save_dwosyntax = "";
		}
		
		save_dwosyntax = PBSystemFunctions.Trim(save_dwosyntax);
		if (save_dwosyntax != "") {
			return new PBBoolean(false);
		}
		
		this.uo_refresh.st_message.Text = "Exporting...";
		this.uo_refresh.Visible = new PBBoolean(true);
		
		//create a temporary data store, and retrieve the export data into it
		lw_temp = (PBDataStore)CreateInstance(typeof(PBDataStore));
		// d_export_qoh provides per-item, per-location order quantities. It is retrieved once and
		// searched with Find for every cell, not queried per row.
		lw_temp.DataObject = "d_export_qoh";
		lw_temp.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		lw_temp.Retrieve();
		temp_rows = lw_temp.RowCount();
		
		//for each row, retrieve QoH and Qty on Purchase Orders for each location
		loc_num = dw_list.RowCount();
		// RowCount covers only rows that pass the current filter, so a filtered list exports just
		// the matching items.
		for (new_row = new PBInt(1); new_row <= loc_num; new_row++) {
			item_id = dw_list.GetItemString(new_row, "inventorydetails_listid");
			
			//getting data from main window
			column_header = dw_list.GetItemString(new_row, "inventorydetails_fullname");
			// Null text and null numbers are normalised to "" and 0 before they are written, so
			// every report row has all of its totals filled.
			if (PBSystemFunctions.IsNull(column_header)) {
				column_header = "";
			}
			column_header = PBSystemFunctions.Trim(column_header);
			
			salesdesc = dw_list.GetItemString(new_row, "inventorydetails_salesdesc");
			if (PBSystemFunctions.IsNull(salesdesc)) {
				salesdesc = "";
			}
			salesdesc = PBSystemFunctions.Trim(salesdesc);
			
			item_qoh = (PBDecimal)dw_list.GetItemNumber(new_row, "totalqoh");
			if (PBSystemFunctions.IsNull(item_qoh)) {
				item_qoh = new PBDecimal(0m);
			}
			
			item_qty_on_po = (PBDecimal)dw_list.GetItemNumber(new_row, "totalquantityonorder");
			if (PBSystemFunctions.IsNull(item_qty_on_po)) {
				item_qty_on_po = new PBDecimal(0m);
			}
			
			item_qty_on_so = (PBDecimal)dw_list.GetItemNumber(new_row, "totalquantityonsalesorder");
			if (PBSystemFunctions.IsNull(item_qty_on_so)) {
				item_qty_on_so = new PBDecimal(0m);
			}
			
			//File out the product name,salesdesc, and total qoh ,total qty on po,total qty on so
			found_row = ids_report.InsertRow(new PBInt(0));
			// A failed InsertRow aborts the export part-way through, with rows already added to
			// ids_report.
			if (found_row <= new PBInt(0)) {
				return new PBBoolean(false);
			}
			
			// The report columns are addressed with underscores, for example Total_QOH for the
			// alias 'Total QOH'. This relies on the generated DataStore naming its columns that
			// way.
			ids_report.SetItem(found_row,"Name",column_header);
			ids_report.SetItem(found_row,"Description",salesdesc);
			ids_report.SetItem(found_row,"Total_QOH",item_qoh);
			ids_report.SetItem(found_row,"Total_Qty_on_PO",item_qty_on_po);
			ids_report.SetItem(found_row,"Total_Qty_on_SO",item_qty_on_so);
			
			//getting data from locations columns
			for (loc_counter = new PBInt(1); loc_counter <= num_columns; loc_counter++) {
				// Maps counter k to the dw_list names. For example, num_columns 3 gives qoh/qoh_t,
				// qoh_1/qoh_t_1 and qoh_2/qoh_t_2, the same order in which uf_create_report_ds
				// built the aliases.
				if (loc_counter == new PBInt(1)) {
					location_name = "qoh";
					location_name_t = "qoh_t";
				} else {
					location_name = "qoh_" + PBSystemFunctions.String(loc_counter - new PBInt(1));
					location_name_t = "qoh_t_" + PBSystemFunctions.String(loc_counter - new PBInt(1));
				}
				
				// The location's display name is read from the header text. A "?" or "!" from
				// Describe means the header object is missing, and the export stops with false.
				location_name_t = dw_list.Describe(location_name_t + ".Text");
				if (PBSystemFunctions.IsNull(location_name_t)) {
					location_name_t = "";
				}
				location_name_t = PBSystemFunctions.Trim(location_name_t);
				if (location_name_t == "?" | location_name_t == "!") {
					return new PBBoolean(false);
				}
				
				// Spaces become underscores so the text matches the generated column names. For
				// example, header "Back Room" addresses Back_Room_QOH, Back_Room_qty_on_so and
				// Back_Room_qty_on_po.
				location_name_t = this.uf_replace(location_name_t, " ", "_");
				
				// Location quantities are read as strings, because these cells can hold "N/A" as
				// well as numbers.
				qoh = dw_list.GetItemString(new_row, location_name);
				if (PBSystemFunctions.IsNull(qoh)) {
					qoh = "";
				}
				qoh = PBSystemFunctions.Trim(qoh);
				
				ids_report.SetItem(found_row, location_name_t + "_QOH", qoh);
				
				// The lookup uses the item id together with the underscored location text built
				// above.
				find_s = "inventoryitem = '" + item_id + "'" + " and location_name = '" + location_name_t + "'";
				temp_row = lw_temp.Find(find_s, new PBInt(1), temp_rows);
				if (temp_row > new PBInt(0)) {
					qty_on_so = PBSystemFunctions.String(lw_temp.GetItemDecimal(temp_row, "quantityonsalesorder"));
					qty_on_po = PBSystemFunctions.String(lw_temp.GetItemDecimal(temp_row, "quantityonorder"));
				} else {
					// Items with no matching order row for a location get "N/A" in both order
					// columns instead of a number.
					qty_on_so = default_no_items;
					qty_on_po = default_no_items;
				}
				
				if (PBSystemFunctions.IsNull(qty_on_so)) {
					qty_on_so = default_no_items;
				}
				if (PBSystemFunctions.IsNull(qty_on_po)) {
					qty_on_po = default_no_items;
				}
				
				ids_report.SetItem(found_row, location_name_t + "_qty_on_so", qty_on_so);
				ids_report.SetItem(found_row, location_name_t + "_qty_on_po", qty_on_po);
			}
		}
		
		// The text after the last dot becomes the extension. For "C:\Out\QOH Report.xls", Len is
		// 21 and LastPos is 18, so Right keeps "xls". A path without a dot keeps the whole path
		// and is reported as unsupported.
		file_name = PBSystemFunctions.Right(path_name, (PBSystemFunctions.Len(path_name)) - (PBSystemFunctions.LastPos(path_name, ".")));
		// The comparison ignores case, so ".XLS", ".Csv" and ".txt" all select a format. The
		// result code of SaveAs is stored in ext_extension_loc for the check below.
		if ((PBSystemFunctions.Upper(file_name)) == "XLS") {
			ext_extension_loc = ids_report.SaveAs(path_name, PBSaveAsType.kExcel8, PBBoolean.True);
			// Runs right after writing the spreadsheet, and adjusts the saved file in place.
			this.change_excel_file_columns_width(path_name);
		} else if ((PBSystemFunctions.Upper(file_name)) == "CSV") {
			ext_extension_loc = ids_report.SaveAs(path_name, PBSaveAsType.kCsv, PBBoolean.True);
		} else if ((PBSystemFunctions.Upper(file_name)) == "TXT") {
			ext_extension_loc = ids_report.SaveAs(path_name, PBSaveAsType.kText, PBBoolean.True);
		} else {
			// Set to 1 after the unsupported-type warning, so the write-error warning below is not
			// shown as well.
			ext_extension_loc = new PBInt(1);
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Warning","Unable to export data. Unsupported file type!", PBIcon.kIconWarning);
		}
		
		// SaveAs returns 1 on success. Any other value means the file could not be written.
		if (ext_extension_loc != new PBInt(1)) {
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Warning","Unable to export data. Error writing to file!", PBIcon.kIconWarning);
		}
		
		// The status overlay is hidden only on this path. The earlier returns come before it was
		// shown or leave it as it is.
		this.uo_refresh.st_message.Text = "";
		this.uo_refresh.Visible = new PBBoolean(false);
		
		return new PBBoolean(true);
	}

	// Calls uf_refresh_after_adjust unless gf_empty reports the id as empty, and always returns
	// true.
	[PBEventAttribute("ue_refresh_after_adjust")]
	public virtual PBBoolean ue_refresh_after_adjust(PBString as_listid)
	{
		if (!c__gf_empty.gf_empty(as_listid)) {
			uf_refresh_after_adjust(as_listid);
		}
		
		return new PBBoolean(true);
	}

	// Hides helper columns, then places the remaining visible columns left to right: the fixed
	// columns first, then every location column, and totalqoh last. The location columns share
	// whatever width the fixed columns leave free.
	[PBFunctionAttribute("uf_update_column_width", new String[] {}, PBModifier.kPublic, PBFunctionType.kPublic)]
	public virtual void uf_update_column_width()
	{
		PBInt li_width;
		PBInt li_total_columns;
		PBInt i;
		PBInt li_total_fixed_width = new PBInt(0);
		PBInt li_value;
		PBInt li_column_width;
		PBInt li_use_width;
		PBInt li_fixed = new PBInt(0);
		PBInt li_qoh = new PBInt(0);
		PBInt li_use_qoh_columns;
		
		
		// Static crosstab mode is set before any property Modify calls, and it stays set
		// afterwards.
		dw_list.Modify("datawindow.crosstab.staticmode=yes");
		
		((PBExtObject)((PBExtObject)dw_list.Object)["inventorydetails_listid", PBBoolean.False].Value)["visible"] = new PBBoolean(false);
		((PBExtObject)((PBExtObject)dw_list.Object)["vendor_prefvendor", PBBoolean.False].Value)["visible"] = new PBBoolean(false);
		((PBExtObject)((PBExtObject)dw_list.Object)["inventorydetails_manufacturer", PBBoolean.False].Value)["visible"] = new PBBoolean(false);
		((PBExtObject)((PBExtObject)dw_list.Object)["umset_name", PBBoolean.False].Value)["visible"] = new PBBoolean(false);
		((PBExtObject)((PBExtObject)dw_list.Object)["unitofmeasure", PBBoolean.False].Value)["visible"] = new PBBoolean(false);
		((PBExtObject)((PBExtObject)dw_list.Object)["unitofmeasure", PBBoolean.False].Value)["visible"] = new PBBoolean(false);
		((PBExtObject)((PBExtObject)dw_list.Object)["totalquantityonorder", PBBoolean.False].Value)["visible"] = new PBBoolean(false);
		((PBExtObject)((PBExtObject)dw_list.Object)["totalquantityonsalesorder", PBBoolean.False].Value)["visible"] = new PBBoolean(false);
		// 160 units of the control's width are kept back. With the designed width of 4366, 4206
		// units are laid out.
		li_width = (PBInt)(dw_list.Width - new PBInt(160));
		li_total_columns = PBSystemFunctions.Integer(dw_list.Describe("DataWindow.Column.Count"));
		for (i = new PBInt(1); i <= li_total_columns; i = (PBInt)((short)(i + new PBInt(1)))) {
			if (dw_list.Describe("#" + PBSystemFunctions.String(i) + ".visible") == "1") {
				// Visible columns whose names start with "qoh" count as location columns. Every
				// other visible column, including totalqoh, counts as fixed.
				if (PBSystemFunctions.Mid(dw_list.Describe("#" + PBSystemFunctions.String(i) + ".name"), new PBInt(1), new PBInt(3)) == "qoh") {
					li_qoh++;
				} else {
					// Each fixed column adds its width plus a 9-unit gap. For example, widths of
					// 1000, 800 and 300 add up to 2127, with li_fixed equal to 3.
					li_total_fixed_width = (PBInt)(li_total_fixed_width + (PBLong)(PBSystemFunctions.Integer(dw_list.Describe("#" + PBSystemFunctions.String(i) + ".width"))) + (PBLong)(new PBInt(9)));
					li_fixed++;
				}
			}
		}
		
		// Space is shared as if there were at most 5 location columns. Any further columns are
		// laid out at the same width and run past the visible area.
		li_use_width = li_qoh;
		if (li_use_width > new PBInt(5)) {
			li_use_width = new PBInt(5);
		}
		
		// Reused as the running x position, starting 9 units in from the left edge.
		li_use_qoh_columns = new PBInt(9);
		// With 4206 available, 2127 fixed and 3 locations, li_value is about 693. With 12
		// locations and 2600 fixed, it is (4206-2600)/5, about 321.
		li_value = (PBInt)(((PBDouble)li_width - (PBDouble)li_total_fixed_width) / (PBDouble)li_use_width);
		dw_list.Modify("totalqoh.x=50000");
		// When each location column could be wider than 380, they are set to exactly 380. The
		// leftover space then widens the fixed columns, and totalqoh keeps its own width.
		if (li_value > new PBInt(380)) {
			// The example above gives (4206 - 389*3 - 300)/(3 - 1), about 1369 per fixed column.
			// One is subtracted from li_fixed because totalqoh is counted there but keeps its
			// width.
			li_column_width = (PBInt)(((PBDouble)li_width - (((PBDouble)new PBInt(380) + (PBDouble)new PBInt(9)) * (PBDouble)li_qoh) - (PBDouble)PBSystemFunctions.Integer(dw_list.Describe("totalqoh.width"))) / ((PBDouble)li_fixed - (PBDouble)new PBInt(1)));
			
			// Only column numbers 1 to li_fixed are repositioned, and totalqoh is skipped by name.
			for (i = new PBInt(1); i <= li_fixed; i = (PBInt)((short)(i + new PBInt(1)))) {
				if (dw_list.Describe("#" + PBSystemFunctions.String(i) + ".name") != "totalqoh") {
					// Every repositioned column is moved in two steps, first to x=50000 and then
					// to its target x. The same pair is used for every column in both layouts.
					dw_list.Modify("#" + PBSystemFunctions.String(i) + ".x=50000");
					dw_list.Modify("#" + PBSystemFunctions.String(i) + ".x=" + PBSystemFunctions.String(li_use_qoh_columns));
					dw_list.Modify("#" + PBSystemFunctions.String(i) + ".width=" + PBSystemFunctions.String(li_column_width));
					// The width is read back after the Modify, so the next column starts right
					// after what was actually set, plus the 9-unit gap.
					li_use_qoh_columns = (PBInt)(li_use_qoh_columns + (PBLong)(PBSystemFunctions.Integer(dw_list.Describe("#" + PBSystemFunctions.String(i) + ".width"))) + (PBLong)(new PBInt(9)));
				}
			}
			
			// Location column 1 is named "qoh" and column i is named "qoh_<i-1>", so the names
			// line up with the header numbering used elsewhere.
			for (i = new PBInt(1); i <= li_qoh; i = (PBInt)((short)(i + new PBInt(1)))) {
				if (i == new PBInt(1)) {
					dw_list.Modify("qoh.x=50000");
					dw_list.Modify("qoh.x=" + PBSystemFunctions.String(li_use_qoh_columns));
					dw_list.Modify("qoh.width=380");
				} else {
					dw_list.Modify("qoh_" + PBSystemFunctions.String(i - new PBInt(1)) + ".x=50000");
					dw_list.Modify("qoh_" + PBSystemFunctions.String(i - new PBInt(1)) + ".x=" + PBSystemFunctions.String(li_use_qoh_columns));
					dw_list.Modify("qoh_" + PBSystemFunctions.String(i - new PBInt(1)) + ".width=380");
				}
				
				// Each location column takes 380 plus the 9-unit gap.
				li_use_qoh_columns = (PBInt)(li_use_qoh_columns + (PBLong)new PBInt(380) + (PBLong)new PBInt(9));
			}
			
		} else {
			// There are too many colunns to show in a screen, are there some fixed width columns
			for (i = new PBInt(1); i <= li_fixed; i = (PBInt)((short)(i + new PBInt(1)))) {
				// In the narrow layout the fixed columns keep their current widths and are only
				// shifted into sequence.
				if (dw_list.Describe("#" + PBSystemFunctions.String(i) + ".name") != "totalqoh") {
					dw_list.Modify("#" + PBSystemFunctions.String(i) + ".x=50000");
					dw_list.Modify("#" + PBSystemFunctions.String(i) + ".x=" + PBSystemFunctions.String(li_use_qoh_columns));
					li_use_qoh_columns = (PBInt)(li_use_qoh_columns + (PBLong)(PBSystemFunctions.Integer(dw_list.Describe("#" + PBSystemFunctions.String(i) + ".width"))) + (PBLong)(new PBInt(9)));
				}
			}
			
			for (i = new PBInt(1); i <= li_qoh; i = (PBInt)((short)(i + new PBInt(1)))) {
				if (i == new PBInt(1)) {
					dw_list.Modify("qoh.x=50000");
					dw_list.Modify("qoh.x=" + PBSystemFunctions.String(li_use_qoh_columns));
					// Every location column gets the computed li_value width, for example about
					// 321 each in the 12-location case, with the overflow reached by scrolling.
					dw_list.Modify("qoh.width=" + PBSystemFunctions.String(li_value));
				} else {
					dw_list.Modify("qoh_" + PBSystemFunctions.String(i - new PBInt(1)) + ".x=50000");
					dw_list.Modify("qoh_" + PBSystemFunctions.String(i - new PBInt(1)) + ".x=" + PBSystemFunctions.String(li_use_qoh_columns));
					dw_list.Modify("qoh_" + PBSystemFunctions.String(i - new PBInt(1)) + ".width=" + PBSystemFunctions.String(li_value));
				}
				
				li_use_qoh_columns = (PBInt)(li_use_qoh_columns + (PBLong)li_value + (PBLong)new PBInt(9));
			}
			
		}
		
		// totalqoh is placed last, after whichever layout branch ran, at the final running x.
		dw_list.Modify("totalqoh.x=50000");
		dw_list.Modify("totalqoh.x=" + PBSystemFunctions.String(li_use_qoh_columns));
	}

	// Reloads everything: it remembers the focused item, disables the window behind a status
	// message, clears the filter, retrieves, lays out, sorts by name, refocuses the item and
	// resets the search controls.
	[PBFunctionAttribute("uf_refresh", new String[] {}, PBModifier.kPublic, PBFunctionType.kPublic)]
	public virtual void uf_refresh()
	{
		PBLong ll_row;
		PBLong ll_found;
		
		PBString ls_item_id = PBString.DefaultValue;
		
		if (dw_list.RowCount() > new PBInt(0)) {
			ll_row = dw_list.GetRow();
			// A current row past the end is replaced by row 1 before its id is read.
			if (ll_row < new PBInt(0) | ll_row > dw_list.RowCount()) {
				ll_row = new PBInt(1);
			}
			ls_item_id = dw_list.GetItemString(ll_row, "inventorydetails_listid");
		}
		
		// The whole window is disabled until the final line, so no button can start another
		// operation during the retrieval.
		this.Enabled = new PBBoolean(false);
		uo_refresh.st_message.Text = "Refreshing...";
		uo_refresh.Visible = new PBBoolean(true);
		dw_list.SetRedraw(new PBBoolean(false));
		
		dw_list.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		// The filter is cleared before Retrieve, so the reload shows every item and not just the
		// previous search matches.
		dw_list.SetFilter("");
		dw_list.Filter();
		if (dw_list.Retrieve() > new PBInt(0)) {
			uf_update_column_width();
			dw_list.SetSort("inventorydetails_fullname A");
			dw_list.Sort();
			// The remembered item is looked up after sorting, and row 1 is used when it is gone.
			// il_last_click is moved to the same row so Shift ranges start there.
			ll_found = dw_list.Find("inventorydetails_listid = '" + ls_item_id + "'", new PBInt(1), dw_list.RowCount());
			if (ll_found <= new PBInt(0)) {
				ll_found = new PBInt(1);
			}
			dw_list.SelectRow(new PBInt(0), new PBBoolean(false));
			this.il_last_click = ll_found;
			dw_list.rowfocuschanged(ll_found);
		}
		
		// The search box and field list are reset even when Retrieve returned no rows.
		sle_search.Text = "";
		ddlb_list.SelectItem(ddlb_list.text(new PBInt(1)), new PBInt(1));
		
		dw_list.SetRedraw(new PBBoolean(true));
		this.cb_reset.Enabled = new PBBoolean(false);
		this.uo_refresh.Visible = new PBBoolean(false);
		this.Enabled = new PBBoolean(true);
	}

	// Filters dw_list on the search text across one field or all six searchable fields. It keeps
	// the previously focused item in focus when it is still among the matches, and enables Reset.
	[PBFunctionAttribute("uf_setfilter", new String[] {}, PBModifier.kPublic, PBFunctionType.kPublic)]
	public virtual void uf_setfilter()
	{
		PBLong ll_row;
		PBLong ll_found;
		
		PBString ls_column;
		PBString ls_filter = PBString.DefaultValue;
		PBString ls_search;
		PBString ls_itemid = "";
		
		// AcceptText commits any pending edit in dw_list before the current row's id is read.
		dw_list.AcceptText();
		
		ll_row = dw_list.GetRow();
		// The id is read only when a row is current. Otherwise ls_itemid stays "", no row matches
		// it, and focus falls back to row 1.
		if (ll_row > new PBInt(0)) {
			ls_itemid = (PBString)((PBExtObject)dw_list.Object)["inventorydetails_listid", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_row}), PBBoolean.True];
		}
		
		// The term is trimmed and upper-cased, so the search ignores case. For example, " bolt "
		// becomes "BOLT" here, before gf_preparestringforsearching processes it.
		ls_search = PBSystemFunctions.Upper(PBSystemFunctions.Trim(sle_search.Text));
		
		// An empty search returns without touching the filter, and Reset stays as it was.
		if (ls_search == "") {
			return;
		}
		
		ls_search = c__gf_preparestringforsearching.gf_preparestringforsearching(ls_search);
		ls_column = ddlb_list.Text;
		// For the "Name" scope, "BOLT" gives (upper(inventorydetails_fullname) like '%BOLT%'),
		// which matches the term anywhere in the name. "All fields" joins six such clauses with
		// or.
		if (ls_column == "All fields") {
			ls_filter = "(upper(inventorydetails_fullname) like '%" + ls_search + "%')" + " or " + "(upper(inventorydetails_salesdesc) like '%" + ls_search + "%')" + " or " + "(upper(vendor_prefvendor) like '%" + ls_search + "%')" + " or " + "(upper(inventorydetails_manufacturer) like '%" + ls_search + "%')" + " or " + "(upper(unitofmeasure) like '%" + ls_search + "%')" + " or " + "(upper(umset_name) like '%" + ls_search + "%')";
		} else if (ls_column == "Name") {
			ls_filter = "(upper(inventorydetails_fullname) like '%" + ls_search + "%')";
		} else if (ls_column == "Man. Part Number") {
			ls_filter = "(upper(inventorydetails_manufacturer) like '%" + ls_search + "%')";
		} else if (ls_column == "Preferred Vendor") {
			ls_filter = "(upper(vendor_prefvendor) like '%" + ls_search + "%')";
		} else if (ls_column == "Description (Sales)") {
			ls_filter = "(upper(inventorydetails_salesdesc) like '%" + ls_search + "%')";
		} else if (ls_column == "U/M") {
			ls_filter = "(upper(unitofmeasure) like '%" + ls_search + "%')";
		} else if (ls_column == "U/M Set") {
			ls_filter = "(upper(umset_name) like '%" + ls_search + "%')";
		}
		
		// The filter is applied while redraw is still on. Redraw is switched off only for the sort
		// and refocus steps.
		dw_list.SetFilter(ls_filter);
		dw_list.Filter();
		dw_list.SetRedraw(new PBBoolean(false));
		dw_list.SetSort("inventorydetails_fullname A");
		dw_list.Sort();
		ll_found = dw_list.Find("inventorydetails_listid='" + ls_itemid + "'", new PBInt(1), dw_list.RowCount());
		// A Find result of 0 or a negative error, or any index past the end, falls back to row 1.
		if (ll_found < new PBInt(1) | ll_found > dw_list.RowCount()) {
			ll_found = new PBInt(1);
		}
		
		dw_list.SelectRow(new PBInt(0), new PBBoolean(false));
		this.il_last_click = ll_found;
		dw_list.rowfocuschanged(ll_found);
		dw_list.SetRedraw(new PBBoolean(true));
		// Reset becomes clickable only after a non-empty search has been applied.
		this.cb_reset.Enabled = new PBBoolean(true);
	}

	// Applies click selection rules to row al_row: Ctrl toggles that row, Shift selects the range
	// from the previous click, and a plain click selects only that row. Every call ends by making
	// al_row the new anchor.
	[PBFunctionAttribute("uf_select_rows", new String[] {"long"}, PBModifier.kPublic, PBFunctionType.kPublic)]
	public virtual void uf_select_rows(PBLong al_row)
	{
		PBLong ll_last_click;
		PBLong ll_row;
		
		PBBoolean lb_selected;
		
		ll_last_click = this.il_last_click;
		ll_row = al_row;
		// Row numbers below 1 return before the anchor is updated.
		if (ll_row < new PBInt(1)) {
			return;
		}
		
		// KeyDown reads the live key state at the time of the call. Holding Ctrl wins over Shift.
		if (PBSystemFunctions.KeyDown(new PBKeyCodeValue(PBKeyCode.kControl))) {
			lb_selected = dw_list.IsSelected(ll_row);
			if (lb_selected) {
				dw_list.SelectRow(ll_row, new PBBoolean(false));
			} else {
				dw_list.SelectRow(ll_row, new PBBoolean(true));
			}
		} else if (PBSystemFunctions.KeyDown(new PBKeyCodeValue(PBKeyCode.kShift))) {
			// Ranges include both ends and add to any existing selection. For example, an anchor
			// of 3 with a Shift-click on 7 selects rows 3 to 7. A Shift-click on the anchor row
			// itself changes nothing.
			if (ll_last_click < al_row) {
				for (ll_row = ll_last_click; ll_row <= al_row; ll_row = ll_row + new PBInt(1)) {
					dw_list.SelectRow(ll_row, new PBBoolean(true));
				}
				
			} else if (ll_last_click > al_row) {
				// The same range is walked downward when the click lands above the anchor, for
				// example from 7 down to 3.
				for (ll_row = ll_last_click; ll_row >= al_row; ll_row = ll_row + new PBInt(-1)) {
					dw_list.SelectRow(ll_row, new PBBoolean(true));
				}
				
			}
			
		} else {
			// A plain click clears the whole selection before highlighting the clicked row.
			dw_list.SelectRow(new PBInt(0), new PBBoolean(false));
			dw_list.SelectRow(ll_row, new PBBoolean(true));
		}
		
		// The anchor moves on every kind of click, so the next Shift range starts from the row
		// clicked last.
		il_last_click = al_row;
		
	}

	// Re-retrieves the list after another window changed an item's quantity, and posts focus back
	// to that item. Unlike uf_refresh, it leaves the filter, sort and search controls alone.
	[PBFunctionAttribute("uf_refresh_after_adjust", new String[] {"string"}, PBModifier.kPublic, PBFunctionType.kPublic)]
	public virtual void uf_refresh_after_adjust(PBString as_listid)
	{
		PBLong ll_found;
		
		if (as_listid != "") {
			dw_list.SetRedraw(new PBBoolean(false));
			dw_list.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			// When the retrieval returns no rows, neither the layout nor the focus changes. Only
			// redraw is switched back on.
			if (dw_list.Retrieve() > new PBInt(0)) {
				uf_update_column_width();
				
				dw_list.SelectRow(new PBInt(0), new PBBoolean(false));
				// Selection is cleared first, so the posted rowfocuschanged ends with just the
				// found row highlighted.
				ll_found = dw_list.Find("inventorydetails_listid = '" + as_listid + "'", new PBInt(1), dw_list.RowCount());
				// rowfocuschanged is posted rather than called, so it runs after the current
				// processing finishes. When the item is not found, 0 is posted instead, which only
				// recomputes the button states.
				if (ll_found > new PBInt(0)) {
					((PBSessionBase)PBSession.CurrentSession).PostMethod(dw_list, "rowfocuschanged", new PBArgument[] {new PBArgument(ll_found, ParameterStyle.kValue, typeof(PBLong))});
				} else {
					((PBSessionBase)PBSession.CurrentSession).PostMethod(dw_list, "rowfocuschanged", new PBArgument[] {new PBArgument(new PBInt(0), ParameterStyle.kValue, typeof(PBInt))});
				}
				
			}
			
			dw_list.SetRedraw(new PBBoolean(true));
		}
		
	}

	// Prompts for the export path. It fills both ref arguments with the user's choice and returns
	// the GetFileSaveName result: 1 for a file, 0 for cancel. It asks again, through recursion,
	// whenever the user declines to overwrite an existing file.
	[PBFunctionAttribute("uf_get_file_name", new String[] {"ref string","ref string"}, PBModifier.kPublic, PBFunctionType.kPublic)]
	public virtual PBInt uf_get_file_name(ref PBString as_path_name, ref PBString as_default_filename)
	{
		PBString ls_default_email;
		PBString ls_filter;
		PBInt li_dlg;
		PBInt li_button;
		
		if (PBSystemFunctions.IsNull(as_default_filename)) {
			as_default_filename = "";
		}
		as_default_filename = PBSystemFunctions.Trim(as_default_filename);
		// A blank or null name defaults to "QOH Report".
		if (as_default_filename == "") {
			as_default_filename = "QOH Report";
		}
		
		if (PBSystemFunctions.IsNull(as_path_name)) {
			as_path_name = "";
		}
		as_path_name = PBSystemFunctions.Trim(as_path_name);
		
		// With no path given, the dialog starts in the executable's folder, with the default name
		// appended.
		if (as_path_name == "") {
			ls_default_email = (PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
			as_path_name = ls_default_email + "\\" + as_default_filename;
		}
		
		// The filter string alternates a description and a pattern for each of the three file
		// types that ue_export can save.
		ls_filter = "Microsoft Excel (*.xls),*xls," + "CSV file (*.csv),*.csv," + "Text file (*.txt),*.txt";
		// "xls" is the default extension, so a name typed without an extension is saved as a
		// spreadsheet.
		li_dlg = Sybase.PowerBuilder.Win.PBSystemFunctions.GetFileSaveName("Export QOH Report", ref as_path_name, ref as_default_filename, "xls" , ls_filter);
		
		// Overwrite is checked only after a successful choice. Cancel and error results are
		// returned unchanged.
		if (li_dlg == new PBInt(1)) {
			if (Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(as_path_name)) {
				li_button = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Warning", "The file " + as_default_filename + " already exists." + "\n" + "Would you like to overwrite it?", PBIcon.kIconQuestion, PBButton.kButtonYesNo, new PBInt(2));
				// The prompt's default button is 2, so pressing Enter answers No and shows the
				// dialog again.
				if (li_button == new PBInt(2)) //NO
				{
					// The recursive call starts from the path just chosen. Its result, including a
					// later cancel, becomes this call's result.
					return this.uf_get_file_name(ref as_path_name, ref as_default_filename);
				}
			}
		}
		
		// Reached after an accepted overwrite, a new file or a non-OK dialog result.
		return li_dlg;
	}

	// Destroys any old report store and builds a new grid DataStore from generated SQL with three
	// string columns per location. It returns the number of location columns, or -1 on any
	// failure. dw_list's crosstab mode is restored before a successful return.
	[PBFunctionAttribute("uf_create_report_ds", new String[] {}, PBModifier.kPublic, PBFunctionType.kPublic)]
	public virtual PBLong uf_create_report_ds()
	{
		PBString ls_dwsyntax = PBString.DefaultValue;
		PBString ls_ret;
		PBString ls_err;
		PBString ls_staticmode;
		PBString ls_colname_t;
		
		PBLong li_numcol;
		PBLong li_col;
		PBLong li_locations = new PBInt(0);
		
		
		// Each export starts from a new store, so ids_report never keeps rows from a previous
		// export.
		if (PBSystemFunctions.IsValid(ids_report)) {
			((IPBSession)PBSession.CurrentSession).DestroyObject(ids_report);
		}
		
		//prepare the source data window, dw_list, to retrieve data in temporary store.
		ls_staticmode = dw_list.Describe("DataWindow.Crosstab.StaticMode");
		// The current static mode is saved so the last step can restore it. Describe's "?" or "!"
		// error results abort with -1.
		if (PBSystemFunctions.IsNull(ls_staticmode)) {
			ls_staticmode = "";
		}
		ls_staticmode = PBSystemFunctions.Trim(ls_staticmode);
		if (ls_staticmode == "?" | ls_staticmode == "!") {
			return new PBInt(-1);
		}
		
		// Modify returns "" on success. Any text is an error, and the function returns -1.
		ls_ret = dw_list.Modify("DataWindow.Crosstab.StaticMode='yes'");
		if (PBSystemFunctions.IsNull(ls_ret)) {
			ls_ret = "";
		}
		ls_ret = PBSystemFunctions.Trim(ls_ret);
		if (ls_ret != "") {
			return new PBInt(-1);
		}
		
		ls_err = dw_list.Describe("DataWindow.Column.Count");
		if (PBSystemFunctions.IsNull(ls_err)) {
			ls_err = "";
		}
		ls_err = PBSystemFunctions.Trim(ls_err);
		if (ls_err == "?" | ls_err == "!") {
			return new PBInt(-1);
		}
		
		// The column count must be numeric before it is used as the loop bound.
		if (PBSystemFunctions.IsNumber(ls_err) == new PBBoolean(false)) {
			return new PBInt(-1);
		}
		
		li_numcol = PBSystemFunctions.Long(ls_err);
		li_locations = new PBInt(0);
		
		//create the data windowsyntax for the temporary data store for holding data of dw_list
		for (li_col = new PBInt(1); li_col <= li_numcol; li_col = li_col + new PBInt(1)) {
			ls_ret = dw_list.Describe("#" + PBSystemFunctions.String(li_col) + ".Name");
			if (PBSystemFunctions.IsNull(ls_ret)) {
				ls_ret = "";
			}
			ls_ret = PBSystemFunctions.Trim(PBSystemFunctions.Lower(ls_ret));
			if (ls_ret == "?" | ls_ret == "!") {
				return new PBInt(-1);
			}
			
			// Names are lower-cased before the three-character test, so "QOH_2" and "qoh_2" both
			// count as location columns. totalqoh does not match.
			if (PBSystemFunctions.Mid(ls_ret, new PBInt(1), new PBInt(3)) == "qoh") {
				// The first location header is qoh_t and later ones are qoh_t_1, qoh_t_2 and so
				// on, numbered by li_locations, not by column position.
				if (li_locations == new PBInt(0)) {
					ls_colname_t = "qoh_t";
				} else {
					ls_colname_t = "qoh_t_" + PBSystemFunctions.String(li_locations);
				}
				
				ls_ret = dw_list.Describe(ls_colname_t + ".Text");
				if (PBSystemFunctions.IsNull(ls_ret)) {
					ls_ret = "";
				}
				ls_ret = PBSystemFunctions.Trim(ls_ret);
				if (ls_ret == "?" | ls_ret == "!") {
					return new PBInt(-1);
				}
				// Single quotes are doubled because the header text ends up inside a quoted SQL
				// alias. For example, "Shop's Room" becomes 'Shop''s Room QOH'.
				ls_ret = this.uf_replace(ls_ret, "'", "''");
				
				// Every location alias selects InventoryDetails.SalesDesc, so all three generated
				// columns take that column's type. In this window, ids_report is filled only
				// through InsertRow and SetItem.
				ls_dwsyntax = ls_dwsyntax + " InventoryDetails.SalesDesc as '" + ls_ret + " QOH" + "'," + " InventoryDetails.SalesDesc as '" + ls_ret + " Qty on SO" + "'," + " InventoryDetails.SalesDesc as '" + ls_ret + " Qty on PO" + "',";
				li_locations++;
			}
			
		}
		
		//create the data structure for the temp data store
		ls_dwsyntax = "SELECT " + " InventoryDetails.FullName as 'Name'," + " InventoryDetails.SalesDesc as 'Description'," + ls_dwsyntax + " InventoryDetails.TotalQuantityOnOrder as 'Total Qty on PO'," + " InventoryDetails.TotalQuantityOnSalesOrder as 'Total Qty on SO', " + " InventoryDetails.TotalQuantityOnHand as 'Total QOH'" + " from InventoryDetails";
		
		// SyntaxFromSQL reports problems through ls_err. Any non-empty text is shown and aborts
		// with -1 before a store is created.
		ls_ret = c__imdesktop.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_dwsyntax, "style(type=Grid)", ref ls_err);
		
		if (PBSystemFunctions.Len(ls_err) > new PBInt(0)) {
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Error", "SyntaxFromSQL caused these errors:\n\n" + ls_err);
			return new PBInt(-1);
		}
		
		// The store is created from the generated grid syntax. Its column order is Name,
		// Description, the location triples, then the three totals.
		ids_report = (PBDataStore)CreateInstance(typeof(PBDataStore));
		ids_report.Create(ls_ret, ref ls_err);
		
		if (PBSystemFunctions.Len(ls_err) > new PBInt(0)) {
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Error", "Create DataStore caused these errors:\n\n" + ls_err);
			return new PBInt(-1);
		}
		
		// The mode saved at the start is written back. A failed restore returns -1 even though
		// ids_report was already built.
		ls_ret = dw_list.Modify("DataWindow.Crosstab.StaticMode='" + ls_staticmode + "'");
		if (PBSystemFunctions.IsNull(ls_ret)) {
			ls_ret = "";
		}
		ls_ret = PBSystemFunctions.Trim(ls_ret);
		if (ls_ret != "") {
			return new PBInt(-1);
		}
		
		// For example, a list with columns qoh, qoh_1 and qoh_2 returns 3, which ue_export uses as
		// its location loop bound.
		return li_locations;
	}

	// Replaces every occurrence of as_find in as_source with as_new and returns the result.
	[PBFunctionAttribute("uf_replace", new String[] {"string","string","string"}, PBModifier.kPublic, PBFunctionType.kPublic)]
	public virtual PBString uf_replace(PBString as_source, PBString as_find, PBString as_new)
	{
		PBLong ll_pos;
		
		ll_pos = new PBInt(1);
		ll_pos = PBSystemFunctions.Pos(as_source, as_find, ll_pos);
		while (ll_pos > new PBInt(0)) {
			as_source = PBSystemFunctions.Replace(as_source, ll_pos, PBSystemFunctions.Len(as_find), as_new);
			// The search resumes after the inserted text, so a replacement that contains the
			// search text cannot loop. For example, "a'b" with "'" to "''" becomes "a''b", and the
			// next search starts after both quotes.
			ll_pos = PBSystemFunctions.Pos(as_source, as_find, ll_pos + PBSystemFunctions.Len(as_new));
		}
		
		return as_source;
	}

	// Opens the saved file through OLE automation, autofits the first worksheet's columns A to H,
	// saves the file and closes it.
	[PBFunctionAttribute("change_excel_file_columns_width", new String[] {"string"}, PBModifier.kPublic, PBFunctionType.kPublic)]
	public virtual void change_excel_file_columns_width(PBString file_name)
	{
		PBOleObject la_excelobject;
		PBOleObject la_workbook;
		PBExtObject la_workbooks;
		PBExtObject la_worksheet;
		PBLong rtn;
		
		// A missing file produces a warning and no OLE work at all.
		if (Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(file_name) == new PBBoolean(false)) {
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Warning", "File " + file_name + " not exists", PBIcon.kIconWarning);
			return;
		}
		
		la_excelobject = (PBOleObject)CreateInstance(typeof(PBOleObject));
		la_workbook = (PBOleObject)CreateInstance(typeof(PBOleObject));
		
		// connectToObject binds to the file's automation server. Any non-zero result is a failure,
		// which destroys the object and warns the user.
		rtn = la_excelobject.connectToObject(file_name);
		if (rtn != new PBInt(0)) //error
		{
			((IPBSession)PBSession.CurrentSession).DestroyObject(la_excelobject);
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Warning", "Cannot load Excel file for changing columns width '" + file_name + "'", PBIcon.kIconWarning);
			return;
		}
		
		((PBExtObject)((PBExtObject)la_excelobject)["application", PBBoolean.False].Value)["visible"] = new PBBoolean(false);
		((PBExtObject)((PBExtObject)la_excelobject)["application", PBBoolean.False].Value)["displayalerts"] = new PBBoolean(false);
		
		// The application is kept hidden with alerts off before the workbook is opened, so the
		// save below shows no prompts.
		la_workbooks = (PBExtObject)((PBExtObject)((PBExtObject)la_excelobject)["application", PBBoolean.False].Value)["workbooks", PBBoolean.False].Value;
		la_workbook = (PBOleObject)(PBPowerObject)la_workbooks.__invoke_method("open", new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {file_name}), PBBoolean.True);
		
		// Only the first worksheet is adjusted. Columns A to H cover Name, Description and the
		// first two location triples of the report layout.
		la_worksheet = (PBExtObject)(object)(PBPowerObject)((PBExtObject)la_workbook).__invoke_method("worksheets", new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {new PBInt(1)}), PBBoolean.True);
		
		((PBExtObject)(object)(PBPowerObject)la_worksheet.__invoke_method("columns", new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {"A:H"}), PBBoolean.True)).__invoke_method("autofit", new PBUInt(0), new PBUnboundedAnyArray(new PBAny[] {}), PBBoolean.True);
		
		((PBExtObject)la_workbook).__invoke_method("save", new PBUInt(0), new PBUnboundedAnyArray(new PBAny[] {}), PBBoolean.True);
		((PBExtObject)la_workbook).__invoke_method("close", new PBUInt(0), new PBUnboundedAnyArray(new PBAny[] {}), PBBoolean.True);
		
		((IPBSession)PBSession.CurrentSession).DestroyObject(la_workbook);
		
		// The workbook is saved and closed before the disconnect, so the autofit is written to
		// disk.
		la_excelobject.disconnectObject();
		
		((IPBSession)PBSession.CurrentSession).DestroyObject(la_excelobject);
	}

	// Creates each child control after the inherited create and registers it in the window's
	// Control array. The controls are registered in the same order in which they are created.
	[PBEventAttribute("create")]
	public override void create()
	{
		PBInt upperBound;
		
		base.create();
		this.cb_desired_qoh = (c__cb_desired_qoh)this.CreateInstance(this, "c__cb_desired_qoh");
		this.cb_view_details = (c__cb_view_details)this.CreateInstance(this, "c__cb_view_details");
		this.cb_adjust_quantity = (c__cb_adjust_quantity)this.CreateInstance(this, "c__cb_adjust_quantity");
		this.cb_create_transfer = (c__cb_create_transfer)this.CreateInstance(this, "c__cb_create_transfer");
		this.cb_export = (c__cb_export)this.CreateInstance(this, "c__cb_export");
		this.cb_close = (c__cb_close)this.CreateInstance(this, "c__cb_close");
		this.uo_refresh = (c__uo_refresh)this.CreateInstance(this, "c__uo_refresh");
		this.cb_search = (c__cb_search)this.CreateInstance(this, "c__cb_search");
		this.st_1 = (c__st_1)this.CreateInstance(this, "c__st_1");
		this.st_2 = (c__st_2)this.CreateInstance(this, "c__st_2");
		this.sle_search = (c__sle_search)this.CreateInstance(this, "c__sle_search");
		this.cb_reset = (c__cb_reset)this.CreateInstance(this, "c__cb_reset");
		this.ddlb_list = (c__ddlb_list)this.CreateInstance(this, "c__ddlb_list");
		this.cb_refresh = (c__cb_refresh)this.CreateInstance(this, "c__cb_refresh");
		this.dw_list = (c__dw_list)this.CreateInstance(this, "c__dw_list");
		// The new controls are appended after whatever the inherited window already placed in
		// Control, at positions upperBound+1 to upperBound+15.
		upperBound = (PBInt)PBSystemFunctions.UpperBound(this.Control);
		this.Control[this.Control.Extend((int)(upperBound + new PBInt(1)))] = this.cb_desired_qoh;
		this.Control[this.Control.Extend((int)(upperBound + new PBInt(2)))] = this.cb_view_details;
		this.Control[this.Control.Extend((int)(upperBound + new PBInt(3)))] = this.cb_adjust_quantity;
		this.Control[this.Control.Extend((int)(upperBound + new PBInt(4)))] = this.cb_create_transfer;
		this.Control[this.Control.Extend((int)(upperBound + new PBInt(5)))] = this.cb_export;
		this.Control[this.Control.Extend((int)(upperBound + new PBInt(6)))] = this.cb_close;
		this.Control[this.Control.Extend((int)(upperBound + new PBInt(7)))] = this.uo_refresh;
		this.Control[this.Control.Extend((int)(upperBound + new PBInt(8)))] = this.cb_search;
		this.Control[this.Control.Extend((int)(upperBound + new PBInt(9)))] = this.st_1;
		this.Control[this.Control.Extend((int)(upperBound + new PBInt(10)))] = this.st_2;
		this.Control[this.Control.Extend((int)(upperBound + new PBInt(11)))] = this.sle_search;
		this.Control[this.Control.Extend((int)(upperBound + new PBInt(12)))] = this.cb_reset;
		this.Control[this.Control.Extend((int)(upperBound + new PBInt(13)))] = this.ddlb_list;
		this.Control[this.Control.Extend((int)(upperBound + new PBInt(14)))] = this.cb_refresh;
		this.Control[this.Control.Extend((int)(upperBound + new PBInt(15)))] = this.dw_list;
	}

	[PBEventAttribute("destroy")]
	public override void destroy()
	{
		// The inherited destroy runs first, then each child control created in create is
		// destroyed.
		base.destroy();
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_desired_qoh);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_view_details);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_adjust_quantity);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_create_transfer);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_export);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_close);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.uo_refresh);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_search);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.st_1);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.st_2);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.sle_search);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_reset);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.ddlb_list);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_refresh);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.dw_list);
	}

	// Sets the icon and title, loads the bin-location setting, and posts ue_postopen so data
	// loading starts after the window is open.
	[PBEventAttribute("open"), PBEventTokenAttribute(PBEventTokens.SessionFirstRun)]
	public override PBLong open()
	{
		PBString ls_icon_path = "main.ico";
		IPBValue[] lv_values;
		// The icon is expected next to the executable, as main.ico.
		ls_icon_path = (PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\main.ico";
		// Establish application icons 
		this.Icon = ls_icon_path;
		this.Title = c__imdesktop.GetCurrentApplication().gs_qohviewerwindowname;
		this.BringToTop = new PBBoolean(true);
		
		// lv_values carries the output variable for the embedded SELECT. Its first slot is copied
		// back into is_qbtrackbinlocations after the query.
		lv_values = new IPBValue[] {is_qbtrackbinlocations};
		// Reads the single Value of the Config row named 'QB.Track.Bin.Locations' through the
		// application's shared transaction.
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[]{"select \"Value\"     from \"Config\"    where \"Name\" ='QB.Track.Bin.Locations' "}, null), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), null, lv_values, new PBDataType[]{PBDataType.String}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca );
		
		is_qbtrackbinlocations = (PBString)lv_values[0];
		
		((PBSessionBase)PBSession.CurrentSession).PostMethod(this, "ue_postopen", new PBArgument[0]);
		// Returns 0 right after posting, so ue_postopen runs once open has completed.
		return new PBLong(0);
	}

	[PBEventAttribute("activate"), PBEventTokenAttribute(PBEventTokens.Null)]
	public override PBLong activate()
	{
		// Each time this window is activated while the item details window is open, focus moves to
		// the details window.
		if (PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().w_item_details)) {
			c__imdesktop.GetCurrentApplication().w_item_details.SetFocus();
		}
		return new PBLong(0);
	}

	[PBEventAttribute("close"), PBEventTokenAttribute(PBEventTokens.WindowClose)]
	public override PBLong close()
	{
		// Releases the report DataStore, if an export created one, when the window closes.
		if (PBSystemFunctions.IsValid(ids_report)) {
			((IPBSession)PBSession.CurrentSession).DestroyObject(ids_report);
		}
		return new PBLong(0);
	}

	public c__w_qohviewer() {
		_init();
	}

}
