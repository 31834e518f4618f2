/*
 * Shows one inventory adjustment as read-only data: a header, a grid of detail lines and, when bin
 * tracking is on, a small grid of bins for the focused line. The open event hides the window and
 * posts ue_postopen. That handler reads the caller's parameter structure into the instance strings
 * and decides bin tracking from a Config row plus gf_getqbmultilocationmode, swapping to the
 * alternate data objects when tracking is on. It then retrieves the details before the header and
 * only then shows the window. Clicking a header text in either grid toggles a sort on that column
 * and keeps the previously current row focused, while focusing a detail line re-retrieves dw_bins
 * with is_adjustment_ids spliced into its SQL and filters it to that line's item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBFieldInfoCollection(new object[] {"Width",3328,typeof(PBInt),"Height",2348,typeof(PBInt),"TitleBar",true,typeof(PBBoolean),"Title","Inventory Counting Details",typeof(PBString),"ControlMenu",true,typeof(PBBoolean),"BackColor",67108864,typeof(PBLong),"Icon","AppIcon!",typeof(PBString),"Center",true,typeof(PBBoolean)}),PBGroup("w_inventory_counting",PBGroupType.Window,"d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl",null)]
public partial class c__w_inventory_counting : PBWindow {
	// Grid of bins that starts hidden and is made visible only by ue_postopen when bin tracking is
	// on; its rows are loaded and filtered by dw_details.rowfocuschanged, not by anything in this
	// class.
	[PBFieldInfoCollection(new object[] {"Visible",false,typeof(PBBoolean),"X",14,typeof(PBInt),"Y",1780,typeof(PBInt),"Width",1682,typeof(PBInt),"Height",280,typeof(PBInt),"TabOrder",40,typeof(PBInt),"Title","none",typeof(PBString),"DataObject","d_counting_session_item_bins",typeof(PBString),"LiveScroll",true,typeof(PBBoolean)})]
	public class c__dw_bins : PBDataWindow {
		// Moves focus and highlight to currentrow. A row outside 1..RowCount, such as 0 on an
		// empty grid, is ignored and the event still returns 0. clicked also calls it directly
		// after a sort, so it must work when focus has not actually moved.
		[PBEventAttribute("rowfocuschanged")]
		[PBEventToken(PBEventTokens.RowFocusChanged)]
		public override PBLong rowfocuschanged(PBLong currentrow) {
			if (currentrow <= this.RowCount() & currentrow > (PBLong)0) {
				this.ScrollToRow(currentrow);
				// SetRow is skipped when the row is already current, so a call made from inside
				// the row-focus event does not set the same row again.
				if (currentrow != this.GetRow()) {
					this.SetRow(currentrow);
				}
				// Clearing every selection first leaves exactly one highlighted row, the focused
				// one.
				this.SelectRow((PBLong)0,false);
				this.SelectRow(currentrow,true);
			}
			return new PBLong(0);
		}
		// With the pointer on the header band and more than one row, a click sorts by the clicked
		// column; a click on a data row posts rowfocuschanged so it runs after the click has been
		// processed. The sort direction is driven by the header's border value: if it equals
		// ls_PressedBorder the column sorts ascending and the border becomes ls_NewBorder,
		// otherwise it sorts descending and the border becomes ls_PressedBorder. So a header
		// showing ls_NewBorder sorts descending on the first click and ascending on the second.
		[PBEventAttribute("clicked")]
		[PBEventToken(PBEventTokens.Clicked)]
		public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo) {
			PBString	ls_BinName = PBString.DefaultValue;
			PBString	ls_Border = PBString.DefaultValue;
			PBString	ls_PressedBorder = new PBString("5");
			PBString	ls_NewBorder = new PBString("6");
			PBLong	ll_Row = PBLong.DefaultValue;
			PBLong	ll_CurrentRow = PBLong.DefaultValue;
			PBBoolean	lb_ValidSortColumn = new PBBoolean(false);
			// Row 0 means the pointer was not on a data row; with one row or none a sort would
			// have nothing to reorder.
			if (row == (PBLong)0 & this.RowCount() > (PBLong)1) {
				// Match takes a regular expression, so ^header accepts any band name that starts
				// with header.
				if (PBSystemFunctions.Match(this.GetBandAtPointer(),new PBString("^header"))) {
					ll_CurrentRow = this.GetRow();
					// The bin name of the current row is saved before sorting so the same bin can
					// be found and refocused afterward.
					ls_BinName = (PBString)((PBExtObject)this.Object)[new PBString("bin_name"),(PBUInt)1,new PBUnboundedLongArray(new PBLong[] {ll_CurrentRow}),PBBoolean.True];
					if (PBSystemFunctions.Match(this.GetObjectAtPointer(),new PBString("^bin_name_t"))) {
						// Redraw stays off through the sort, the border changes and the refocus.
						// Every branch that turns it off also sets lb_ValidSortColumn, and that
						// flag is what turns redraw back on below.
						this.SetRedraw(false);
						ls_Border = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("bin_name_t"),PBBoolean.False].Value)[new PBString("border"),PBBoolean.True];
						if (ls_Border == ls_PressedBorder) {
							// The columns after the clicked one are tie-breakers and always go
							// ascending.
							this.SetSort(new PBString("bin_name A, current_qty A, new_qty A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("bin_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						} else {
							this.SetSort(new PBString("bin_name D, current_qty A, new_qty A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("bin_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_PressedBorder;
						}
						// After sorting, the other three headers are reset to ls_NewBorder so that
						// only the clicked header can show the pressed value.
						this.Sort();
						((PBExtObject)((PBExtObject)this.Object)[new PBString("new_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("diff_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("current_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						lb_ValidSortColumn = true;
					} else if (PBSystemFunctions.Match(this.GetObjectAtPointer(),new PBString("^current_qty_t"))) {
						this.SetRedraw(false);
						ls_Border = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("current_qty_t"),PBBoolean.False].Value)[new PBString("border"),PBBoolean.True];
						if (ls_Border == ls_PressedBorder) {
							this.SetSort(new PBString("current_qty A, bin_name A, new_qty A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("current_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						} else {
							this.SetSort(new PBString("current_qty D, bin_name A, new_qty A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("current_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_PressedBorder;
						}
						this.Sort();
						((PBExtObject)((PBExtObject)this.Object)[new PBString("bin_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("new_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("diff_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						lb_ValidSortColumn = true;
					} else if (PBSystemFunctions.Match(this.GetObjectAtPointer(),new PBString("^new_qty_t"))) {
						this.SetRedraw(false);
						ls_Border = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("new_qty_t"),PBBoolean.False].Value)[new PBString("border"),PBBoolean.True];
						if (ls_Border == ls_PressedBorder) {
							this.SetSort(new PBString("new_qty A, diff_qty A, current_qty A, bin_name A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("new_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						} else {
							this.SetSort(new PBString("new_qty D, diff_qty A, current_qty A, bin_name A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("new_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_PressedBorder;
						}
						this.Sort();
						((PBExtObject)((PBExtObject)this.Object)[new PBString("diff_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("current_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("bin_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						lb_ValidSortColumn = true;
					} else if (PBSystemFunctions.Match(this.GetObjectAtPointer(),new PBString("^diff_qty_t"))) {
						this.SetRedraw(false);
						ls_Border = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("diff_qty_t"),PBBoolean.False].Value)[new PBString("border"),PBBoolean.True];
						if (ls_Border == ls_PressedBorder) {
							this.SetSort(new PBString("diff_qty A, new_qty A,  current_qty A, bin_name A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("diff_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						} else {
							this.SetSort(new PBString("diff_qty D, new_qty A,  current_qty A, bin_name A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("diff_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_PressedBorder;
						}
						this.Sort();
						((PBExtObject)((PBExtObject)this.Object)[new PBString("new_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("current_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("bin_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						lb_ValidSortColumn = true;
					}
					if (lb_ValidSortColumn) {
						// The saved bin name is searched across all rows; with no positive match,
						// focus stays wherever the sort left it.
						ll_Row = this.Find(new PBString("bin_name='")+ls_BinName+new PBString("'"),(PBLong)1,this.RowCount());
						if (ll_Row > (PBLong)0) {
							// Called directly rather than posted, so the row is highlighted again
							// before redraw resumes.
							this.rowfocuschanged(ll_Row);
						}
						this.SetRedraw(true);
					}
				}
			} else if (row > (PBLong)0 & this.RowCount() > (PBLong)0) {
				((PBSessionBase)PBSession.CurrentSession).PostMethod(this,"rowfocuschanged",new PBArgument[] {new PBArgument(row,ParameterStyle.ByValue,typeof(PBLong))});
			}
			return new PBLong(0);
		}
		// Wires the row-focus and click handlers. Visible set to false here keeps the grid hidden
		// unless ue_postopen turns it on.
		private void _init() {
			this.Visible = false;
			this.X = 14;
			this.Y = 1780;
			this.Width = 1682;
			this.Height = 280;
			this.TabOrder = 40;
			base.Title = "none";
			base.DataObject = "d_counting_session_item_bins";
			base.LiveScroll = true;
			base.RowFocusChangedEvent+=new PBM_EventHandler_l(this.rowfocuschanged);
			base.ClickedEvent+=new PBM_EventHandler_dwn_iildw(this.clicked);
			this.OnInitialUpdate();
		}
		public c__dw_bins () {
			this._init();
		}
	}
	// Button whose click closes the window that owns it.
	[PBFieldInfoCollection(new object[] {"X",2898,typeof(PBInt),"Y",2124,typeof(PBInt),"Width",402,typeof(PBInt),"Height",112,typeof(PBInt),"TabOrder",30,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"Text","Close",typeof(PBString)})]
	public class c__cb_close : PBCommandButton {
		[PBEventAttribute("clicked")]
		[PBEventToken(PBEventTokens.Clicked)]
		public override PBLong clicked() {
			Sybase.PowerBuilder.Win.PBSystemFunctions.Close((((c__w_inventory_counting)(this.Parent))));
			return new PBLong(0);
		}
		private void _init() {
			this.X = 2898;
			this.Y = 2124;
			this.Width = 402;
			this.Height = 112;
			this.TabOrder = 30;
			base.TextSize = -10;
			base.Weight = 400;
			base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			base.FaceName = "Tahoma";
			base.Text = "Close";
			base.ClickedEvent+=new PBM_EventHandler(this.clicked);
			this.OnInitialUpdate();
		}
		public c__cb_close () {
			this._init();
		}
	}
	// Grid of adjustment lines. ue_postopen replaces its data object with the alternate one when
	// bin tracking is on, and its constructor binds it to the application's transaction.
	[PBFieldInfoCollection(new object[] {"X",9,typeof(PBInt),"Y",500,typeof(PBInt),"Width",3291,typeof(PBInt),"Height",1184,typeof(PBInt),"TabOrder",20,typeof(PBInt),"Title","none",typeof(PBString),"DataObject","d_inventory_adjustment_details",typeof(PBString),"LiveScroll",true,typeof(PBBoolean)})]
	public class c__dw_details : PBDataWindow {
		// Cleans line breaks out of the descriptions of the rows currently on screen. The visible
		// range is read from the firstrowonpage and lastrowonpage properties, not from the
		// arguments, so callers pass zeros. Only the visible rows are touched, and rows further
		// down are cleaned as scrollvertical brings them into view.
		[PBEventAttribute("ue_scroll")]
		[PBEventToken(PBEventTokens.Scroll)]
		public virtual PBLong ue_scroll(PBUInt scrollcode, PBInt scrollpos) {
			PBLong	ll_First = PBLong.DefaultValue;
			PBLong	ll_Last = PBLong.DefaultValue;
			PBLong	ll_Counter = PBLong.DefaultValue;
			PBString	ls_ItemName = PBString.DefaultValue;
			ll_First = PBSystemFunctions.Long(((PBExtObject)((PBExtObject)this.Object)[new PBString("datawindow"),PBBoolean.False].Value)[new PBString("firstrowonpage"),PBBoolean.True]);
			ll_Last = PBSystemFunctions.Long(((PBExtObject)((PBExtObject)this.Object)[new PBString("datawindow"),PBBoolean.False].Value)[new PBString("lastrowonpage"),PBBoolean.True]);
			// A first row of 0 means no row is displayed, so there is nothing to clean.
			if (ll_First == (PBLong)0) {
				return new PBLong(0);
			}
			for (ll_Counter=ll_First; ll_Counter <= ll_Last; ll_Counter++) {
				ls_ItemName = this.GetItemString(ll_Counter,new PBString("inventorydetails_purchasedesc"));
				// A description is rewritten only when it holds a carriage return or a line feed;
				// the new text is whatever gf_check_string returns for it.
				if (PBSystemFunctions.Pos(ls_ItemName,new PBString("\r")) > (PBLong)0 | PBSystemFunctions.Pos(ls_ItemName,new PBString("\n")) > (PBLong)0) {
					((PBExtObject)this.Object)[new PBString("inventorydetails_purchasedesc"),(PBUInt)1,new PBUnboundedLongArray(new PBLong[] {ll_Counter})] = (PBAny)c__gf_check_string.gf_check_string(ls_ItemName);
				}
			}
			return (PBLong)0;
		}
		// Uses the same header-sort toggle and border rule as the bins grid, over six header
		// texts. The last tie-breaker, which is also the key used to find the row again, is
		// ls_ItemColumn: the inventory item when bin tracking is on, the line id otherwise.
		[PBEventAttribute("clicked")]
		[PBEventToken(PBEventTokens.Clicked)]
		public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo) {
			PBString	ls_ItemCode = PBString.DefaultValue;
			PBString	ls_Border = PBString.DefaultValue;
			PBString	ls_PressedBorder = new PBString("5");
			PBString	ls_NewBorder = new PBString("6");
			PBLong	ll_Row = PBLong.DefaultValue;
			PBLong	ll_CurrentRow = PBLong.DefaultValue;
			PBBoolean	lb_ValidSortColumn = new PBBoolean(false);
			PBString	ls_ItemColumn = PBString.DefaultValue;
			if (row == (PBLong)0 & this.RowCount() > (PBLong)1) {
				if (PBSystemFunctions.Match(this.GetBandAtPointer(),new PBString("^header"))) {
					// The current row's key is read before sorting so the same row can be located
					// afterward.
					ll_CurrentRow = this.GetRow();
					if (((c__w_inventory_counting)(this.Parent)).ib_qbtrackbinlocations) {
						ls_ItemColumn = new PBString("inventoryadjustmentitem_inventoryitem");
					} else {
						ls_ItemColumn = new PBString("inventoryadjustmentitem_lineid");
					}
					ls_ItemCode = this.GetItemString(ll_CurrentRow,ls_ItemColumn);
					if (PBSystemFunctions.Match(this.GetObjectAtPointer(),new PBString("^inventorydetails_name_t"))) {
						this.SetRedraw(false);
						ls_Border = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("inventorydetails_name_t"),PBBoolean.False].Value)[new PBString("border"),PBBoolean.True];
						if (ls_Border == ls_PressedBorder) {
							this.SetSort(new PBString("inventorydetails_name A, inventorydetails_purchasedesc A, ")+ls_ItemColumn+new PBString(" A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("inventorydetails_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						} else {
							this.SetSort(new PBString("inventorydetails_name D, inventorydetails_purchasedesc A, ")+ls_ItemColumn+new PBString(" A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("inventorydetails_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_PressedBorder;
						}
						this.Sort();
						((PBExtObject)((PBExtObject)this.Object)[new PBString("inventorydetails_purchasedesc_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("curr_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("new_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("diff_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("unitofmeasure_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						lb_ValidSortColumn = true;
					} else if (PBSystemFunctions.Match(this.GetObjectAtPointer(),new PBString("^inventorydetails_purchasedesc_t"))) {
						this.SetRedraw(false);
						ls_Border = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("inventorydetails_purchasedesc_t"),PBBoolean.False].Value)[new PBString("border"),PBBoolean.True];
						if (ls_Border == ls_PressedBorder) {
							this.SetSort(new PBString("inventorydetails_purchasedesc A, inventorydetails_name A, ")+ls_ItemColumn+new PBString(" A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("inventorydetails_purchasedesc_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						} else {
							this.SetSort(new PBString("inventorydetails_purchasedesc D, inventorydetails_name A, ")+ls_ItemColumn+new PBString(" A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("inventorydetails_purchasedesc_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_PressedBorder;
						}
						this.Sort();
						((PBExtObject)((PBExtObject)this.Object)[new PBString("curr_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("new_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("diff_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("unitofmeasure_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("inventorydetails_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						lb_ValidSortColumn = true;
					} else if (PBSystemFunctions.Match(this.GetObjectAtPointer(),new PBString("^curr_qty_t"))) {
						this.SetRedraw(false);
						ls_Border = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("curr_qty_t"),PBBoolean.False].Value)[new PBString("border"),PBBoolean.True];
						if (ls_Border == ls_PressedBorder) {
							this.SetSort(new PBString("curr_qty A, inventorydetails_name A, inventorydetails_purchasedesc A, ")+ls_ItemColumn+new PBString(" A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("curr_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						} else {
							this.SetSort(new PBString("curr_qty D, inventorydetails_name A, inventorydetails_purchasedesc A, ")+ls_ItemColumn+new PBString(" A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("curr_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_PressedBorder;
						}
						this.Sort();
						((PBExtObject)((PBExtObject)this.Object)[new PBString("inventorydetails_purchasedesc_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("new_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("diff_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("unitofmeasure_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("inventorydetails_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						lb_ValidSortColumn = true;
					} else if (PBSystemFunctions.Match(this.GetObjectAtPointer(),new PBString("^new_qty_t"))) {
						this.SetRedraw(false);
						ls_Border = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("new_qty_t"),PBBoolean.False].Value)[new PBString("border"),PBBoolean.True];
						if (ls_Border == ls_PressedBorder) {
							this.SetSort(new PBString("new_qty_in_base_unit A, inventorydetails_name A, inventorydetails_purchasedesc A, ")+ls_ItemColumn+new PBString(" A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("new_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						} else {
							this.SetSort(new PBString("new_qty_in_base_unit D, inventorydetails_name A, inventorydetails_purchasedesc A, ")+ls_ItemColumn+new PBString(" A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("new_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_PressedBorder;
						}
						this.Sort();
						((PBExtObject)((PBExtObject)this.Object)[new PBString("inventorydetails_purchasedesc_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("curr_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("diff_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("unitofmeasure_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("inventorydetails_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						lb_ValidSortColumn = true;
					} else if (PBSystemFunctions.Match(this.GetObjectAtPointer(),new PBString("^diff_qty_t"))) {
						this.SetRedraw(false);
						ls_Border = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("diff_qty_t"),PBBoolean.False].Value)[new PBString("border"),PBBoolean.True];
						if (ls_Border == ls_PressedBorder) {
							this.SetSort(new PBString("qty_diff_in_base_unit A, inventorydetails_name A, inventorydetails_purchasedesc A, ")+ls_ItemColumn+new PBString(" A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("diff_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						} else {
							this.SetSort(new PBString("qty_diff_in_base_unit D, inventorydetails_name A, inventorydetails_purchasedesc A, ")+ls_ItemColumn+new PBString(" A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("diff_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_PressedBorder;
						}
						this.Sort();
						((PBExtObject)((PBExtObject)this.Object)[new PBString("inventorydetails_purchasedesc_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("curr_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("new_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("unitofmeasure_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("inventorydetails_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						lb_ValidSortColumn = true;
					} else if (PBSystemFunctions.Match(this.GetObjectAtPointer(),new PBString("^unitofmeasure_name_t"))) {
						this.SetRedraw(false);
						ls_Border = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("unitofmeasure_name_t"),PBBoolean.False].Value)[new PBString("border"),PBBoolean.True];
						if (ls_Border == ls_PressedBorder) {
							this.SetSort(new PBString("unitofmeasure_name A, inventorydetails_name A, inventorydetails_purchasedesc A, ")+ls_ItemColumn+new PBString(" A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("unitofmeasure_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						} else {
							this.SetSort(new PBString("unitofmeasure_name D, inventorydetails_name A, inventorydetails_purchasedesc A, ")+ls_ItemColumn+new PBString(" A"));
							((PBExtObject)((PBExtObject)this.Object)[new PBString("unitofmeasure_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_PressedBorder;
						}
						this.Sort();
						((PBExtObject)((PBExtObject)this.Object)[new PBString("inventorydetails_purchasedesc_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("curr_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("new_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("diff_qty_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("inventorydetails_name_t"),PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_NewBorder;
						lb_ValidSortColumn = true;
					}
					if (lb_ValidSortColumn) {
						// Find returns the first row whose key matches. With bin tracking the key
						// is the inventory item, so focus goes to the first line carrying that
						// item.
						ll_Row = this.Find(ls_ItemColumn+new PBString("='")+ls_ItemCode+new PBString("'"),(PBLong)1,this.RowCount());
						if (ll_Row > (PBLong)0) {
							this.rowfocuschanged(ll_Row);
						}
						this.SetRedraw(true);
					}
				}
			} else if (row > (PBLong)0 & this.RowCount() > (PBLong)0) {
				((PBSessionBase)PBSession.CurrentSession).PostMethod(this,"rowfocuschanged",new PBArgument[] {new PBArgument(row,ParameterStyle.ByValue,typeof(PBLong))});
			}
			return new PBLong(0);
		}
		// Highlights the focused line and, when bin tracking is on, reloads dw_bins for it. The
		// SQL of dw_bins must contain an empty quoted literal ''. That pair is replaced by part of
		// is_adjustment_ids, the grid is retrieved, and the original SQL is put back so the
		// placeholder is there again for the next focus change. The rows are then filtered to the
		// focused line's inventory item. Returns -1 when the SQL is missing or has no usable
		// placeholder, and 0 otherwise.
		[PBEventAttribute("rowfocuschanged")]
		[PBEventToken(PBEventTokens.RowFocusChanged)]
		public override PBLong rowfocuschanged(PBLong currentrow) {
			PBString	ls_SQLSelect = PBString.DefaultValue;
			PBString	ls_Select = PBString.DefaultValue;
			PBLong	ll_Pos = PBLong.DefaultValue;
			PBLong	ll_PosReplace = PBLong.DefaultValue;
			if (currentrow <= this.RowCount() & currentrow > (PBLong)0) {
				this.ScrollToRow(currentrow);
				if (currentrow != this.GetRow()) {
					this.SetRow(currentrow);
				}
				this.SelectRow((PBLong)0,false);
				this.SelectRow(currentrow,true);
				if (((c__w_inventory_counting)(this.Parent)).ib_qbtrackbinlocations) {
					ls_SQLSelect = ((c__w_inventory_counting)(this.Parent)).dw_bins.GetSQLSelect();
					if (PBSystemFunctions.IsNull(ls_SQLSelect)) {
						return new PBLong(-1);
					}
					// A bare ! or ? is treated as a failed read of the SQL.
					if (ls_SQLSelect == new PBString("!") | ls_SQLSelect == new PBString("?")) {
						return new PBLong(-1);
					}
					// The whole statement is trimmed and lowercased before the search, so the SQL
					// that gets retrieved is the lowercased text; the ids spliced in below keep
					// their case.
					ls_Select = PBSystemFunctions.Lower(PBSystemFunctions.Trim(ls_SQLSelect));
					ll_Pos = PBSystemFunctions.Pos(ls_Select,new PBString("''"));
					// Pos gives 0 when '' is absent, which leads to -1 here; a placeholder at
					// position 1 is rejected as well.
					if (ll_Pos - 1 <= (PBLong)0) {
						return new PBLong(-1);
					} else {
						// Points just past the two quote characters so the text after the
						// placeholder is kept.
						ll_PosReplace = ll_Pos + PBSystemFunctions.Len(new PBString("''"));
						// Joins the prefix, the ids and the suffix. The ids are taken from the
						// third character for Len minus 3 characters, which drops the first two
						// and the last character before trimming; for a 10-character
						// is_adjustment_ids, characters 3 to 9 go in. With '' at position 40, the
						// result is characters 1 to 39, then the ids, then everything from
						// position 42.
						ls_Select = PBSystemFunctions.Mid(ls_Select,(PBLong)1,ll_Pos - 1)+PBSystemFunctions.Trim(PBSystemFunctions.Mid(((c__w_inventory_counting)(this.Parent)).is_adjustment_ids,(PBLong)3,PBSystemFunctions.Len(((c__w_inventory_counting)(this.Parent)).is_adjustment_ids) - 3))+PBSystemFunctions.Mid(ls_Select,ll_PosReplace);
						((c__w_inventory_counting)(this.Parent)).dw_bins.SetSQLSelect(ls_Select);
						((c__w_inventory_counting)(this.Parent)).dw_bins.Retrieve();
						((c__w_inventory_counting)(this.Parent)).dw_bins.SetSQLSelect(ls_SQLSelect);
						((c__w_inventory_counting)(this.Parent)).dw_bins.SetFilter(new PBString("inventoryadjustmentitem_inventoryitem = '")+((c__w_inventory_counting)(this.Parent)).dw_details.GetItemString(currentrow,new PBString("inventoryadjustmentitem_inventoryitem"))+new PBString("'"));
						((c__w_inventory_counting)(this.Parent)).dw_bins.Filter();
						// Once filtered, more than two bins widens the grid from 1682 to 1730 and
						// turns on its vertical scroll bar; two or fewer sets the width back to
						// 1682.
						if (((c__w_inventory_counting)(this.Parent)).dw_bins.RowCount() > (PBLong)2) {
							((c__w_inventory_counting)(this.Parent)).dw_bins.Width = 1730;
							((c__w_inventory_counting)(this.Parent)).dw_bins.VScrollBar = true;
						} else {
							((c__w_inventory_counting)(this.Parent)).dw_bins.Width = 1682;
						}
					}
				}
			}
			return new PBLong(0);
		}
		// Each vertical scroll reruns ue_scroll so that rows newly on screen get their
		// descriptions cleaned.
		[PBEventAttribute("scrollvertical")]
		[PBEventToken(PBEventTokens.ScrollVertical)]
		public override PBLong scrollvertical(PBLong scrollpos) {
			this.ue_scroll((PBUInt)0,(PBInt)scrollpos);
			return new PBLong(0);
		}
		// Binds the grid to the application's sqlca. ue_postopen binds it again after swapping
		// data objects, because a newly assigned data object needs its transaction set again.
		[PBEventAttribute("constructor")]
		[PBEventToken(PBEventTokens.Constructor)]
		public override PBLong constructor() {
			this.SetTransObject(((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca));
			return new PBLong(0);
		}
		private void _init() {
			this.X = 9;
			this.Y = 500;
			this.Width = 3291;
			this.Height = 1184;
			this.TabOrder = 20;
			base.Title = "none";
			base.DataObject = "d_inventory_adjustment_details";
			base.LiveScroll = true;
			base.ClickedEvent+=new PBM_EventHandler_dwn_iildw(this.clicked);
			base.RowFocusChangedEvent+=new PBM_EventHandler_l(this.rowfocuschanged);
			base.ScrollVerticalEvent+=new PBM_EventHandler_l(this.scrollvertical);
			base.ConstructorEvent+=new PBM_EventHandler(this.constructor);
			this.OnInitialUpdate();
		}
		public c__dw_details () {
			this._init();
		}
	}
	// Header form for the adjustment. ue_retrieve loads it, and ue_postopen may swap its data
	// object and shift its objects up.
	[PBFieldInfoCollection(new object[] {"Y",12,typeof(PBInt),"Width",3301,typeof(PBInt),"Height",2060,typeof(PBInt),"TabOrder",10,typeof(PBInt),"DataObject","d_inventory_adjustment_header",typeof(PBString),"Border",false,typeof(PBBoolean),"LiveScroll",true,typeof(PBBoolean)})]
	public class c__dw_header : PBDataWindow {
		// Prepares the header for read-only display, retrieves the adjustment for as_list_id and
		// fills in the account fields and the memo. It returns the retrieved row count, which must
		// be exactly 1; every failure, including a blank id or a rejected Modify, returns -1.
		// ue_postopen calls it after dw_details is retrieved, because the memo is read from
		// dw_details.
		[PBEventAttribute("ue_retrieve")]
		public virtual PBLong ue_retrieve(PBString as_list_id) {
			PBString	ls_Modify = PBString.DefaultValue;
			PBString	ls_Memo = PBString.DefaultValue;
			PBString	ls_Letter = PBString.DefaultValue;
			PBString	ls_Location = PBString.DefaultValue;
			PBString	ls_User = PBString.DefaultValue;
			PBLong	ll_Value = PBLong.DefaultValue;
			PBLong	ll_Row = PBLong.DefaultValue;
			PBLong	ll_MaxLenght = PBLong.DefaultValue;
			PBLong	i = PBLong.DefaultValue;
			PBLong	ll_Len = PBLong.DefaultValue;
			PBLong	ll_Counter = PBLong.DefaultValue;
			// Longest run of non-space characters the memo may keep before a space is inserted
			// into it.
			ll_MaxLenght = (PBLong)50;
			// A null id becomes an empty string, so the blank check below covers both cases.
			if (PBSystemFunctions.IsNull(as_list_id)) {
				as_list_id = new PBString("");
			}
			as_list_id = PBSystemFunctions.Trim(as_list_id);
			if (as_list_id == new PBString("")) {
				return new PBLong(-1);
			}
			// Modify returns an empty string on success and error text otherwise, so any non-empty
			// result aborts.
			ls_Modify = this.Modify(new PBString("t_warning.Visible=0"));
			if (ls_Modify != new PBString("")) {
				return new PBLong(-1);
			}
			ls_Modify = this.Modify(new PBString("adjustmentdate.editmask.ddcalendar= 'no'"));
			if (ls_Modify != new PBString("")) {
				return new PBLong(-1);
			}
			// Protects the date and reference number and makes the memo display-only.
			ls_Modify = this.Modify(new PBString("adjustmentdate.Protect=1 refnumber.Protect=1 inventoryadjustment_memo.Edit.DisplayOnly='Yes'"));
			if (ls_Modify != new PBString("")) {
				return new PBLong(-1);
			}
			// The background colour of the account field is read so that the three read-only
			// fields can be painted the same colour.
			ls_Modify = this.Describe(new PBString("account_fullname.Background.Color"));
			if (PBSystemFunctions.IsNull(ls_Modify)) {
				return new PBLong(-1);
			}
			// Describe returns ! or ? when the property cannot be read.
			if (ls_Modify == new PBString("!") | ls_Modify == new PBString("?")) {
				return new PBLong(-1);
			}
			ls_Modify = PBSystemFunctions.Trim(ls_Modify);
			if (PBSystemFunctions.IsNumber(ls_Modify) == false) {
				return new PBLong(-1);
			}
			ll_Value = PBSystemFunctions.Long(ls_Modify);
			ls_Modify = this.Modify(new PBString("adjustmentdate.Background.Color=")+PBSystemFunctions.String(ll_Value)+new PBString(" refnumber.Background.Color=")+PBSystemFunctions.String(ll_Value)+new PBString(" inventoryadjustment_memo.Background.Color=")+PBSystemFunctions.String(ll_Value));
			if (ls_Modify != new PBString("")) {
				return new PBLong(-1);
			}
			// Any count other than one fails, whether it is 0 for no match or a negative error.
			ll_Row = this.Retrieve(as_list_id);
			if (ll_Row != (PBLong)1) {
				return new PBLong(-1);
			}
			// The account name and id come from the window's instance strings set in ue_postopen,
			// not from the retrieved row.
			this.SetItem(ll_Row,new PBString("account_fullname"),((c__w_inventory_counting)(this.Parent)).is_adjustment_account_name);
			this.SetItem(ll_Row,new PBString("account_listid"),((c__w_inventory_counting)(this.Parent)).is_adjustment_account_id);
			// The memo is read from row 1 of dw_details (ll_Row is 1 here), so the details must
			// already be retrieved.
			ls_Memo = ((c__w_inventory_counting)(this.Parent)).dw_details.GetItemString(ll_Row,new PBString("inventoryadjustment_memo"));
			// Only when there is a single detail row and gf_empty reports its memo as empty is a
			// memo generated from the header's user name; the location is added only when the
			// application version string is ML.
			if (((c__w_inventory_counting)(this.Parent)).dw_details.RowCount() == (PBLong)1 && c__gf_empty.gf_empty(ls_Memo)) {
				ls_Location = this.GetItemString((PBLong)1,new PBString("location_name"));
				ls_User = this.GetItemString((PBLong)1,new PBString("systemuser_name"));
				if (c__imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("ML")) {
					ls_Memo = new PBString("Generated by ")+ls_User+new PBString(" at ")+ls_Location+new PBString(" site with TorteNia");
				} else {
					ls_Memo = new PBString("Generated by ")+ls_User+new PBString(" with TorteNia");
				}
			}
			if (PBSystemFunctions.IsNull(ls_Memo)) {
				ls_Memo = new PBString("");
			}
			ls_Memo = PBSystemFunctions.Trim(ls_Memo);
			i = PBSystemFunctions.Len(ls_Memo);
			ll_Counter = (PBLong)0;
			// Breaks up long runs of characters. The counter counts characters since the last
			// space, and once it passes 50 a space is inserted at the current position and the
			// count starts again. Example: 120 characters with no spaces get spaces before the
			// original 51st and 101st characters, leaving runs of 50, 50 and 20. i holds the
			// length from before any insertion.
			for (ll_Len=1; ll_Len <= i; ll_Len++) {
				ls_Letter = PBSystemFunctions.Mid(ls_Memo,ll_Len,(PBLong)1);
				if (ls_Letter == new PBString(" ")) {
					ll_Counter = (PBLong)0;
				} else {
					ll_Counter++;
				}
				if (ll_Counter > ll_MaxLenght) {
					// Replace with a length of 0 inserts the space in front of the current
					// character instead of overwriting it.
					ls_Memo = PBSystemFunctions.Replace(ls_Memo,ll_Len,(PBLong)0,new PBString(" "));
					ll_Counter = (PBLong)0;
				}
			}
			this.SetItem(ll_Row,new PBString("inventoryadjustment_memo"),ls_Memo);
			// For version SL the location field and its label are hidden.
			if (c__imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("SL")) {
				ls_Modify = this.Modify(new PBString("location_name.Visible=0 t_location.Visible=0"));
			}
			// The value is 1 here, since any other count has already returned.
			return ll_Row;
		}
		[PBEventAttribute("constructor")]
		[PBEventToken(PBEventTokens.Constructor)]
		public override PBLong constructor() {
			this.SetTransObject(((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca));
			return new PBLong(0);
		}
		private void _init() {
			this.Y = 12;
			this.Width = 3301;
			this.Height = 2060;
			this.TabOrder = 10;
			base.DataObject = "d_inventory_adjustment_header";
			base.Border = false;
			base.LiveScroll = true;
			base.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
			base.ConstructorEvent+=new PBM_EventHandler(this.constructor);
			this.OnInitialUpdate();
		}
		public c__dw_header () {
			this._init();
		}
	}
	// Set in ue_postopen from the parameter's unit field, trimmed, and written by
	// dw_header.ue_retrieve into account_listid.
	public PBString is_adjustment_account_id = PBString.DefaultValue; //Variable #1: 'is_adjustment_account_id' of Type 'String'
	// Set from the parameter's mode field, trimmed, and written into the header's
	// account_fullname.
	public PBString is_adjustment_account_name = PBString.DefaultValue; //Variable #2: 'is_adjustment_account_name' of Type 'String'
	// Set from the parameter's list_id, trimmed; both dw_details and dw_header retrieve with it.
	public PBString is_list_id = PBString.DefaultValue; //Variable #3: 'is_list_id' of Type 'String'
	// Copied from the parameter's adjustment_ids as it comes; dw_details.rowfocuschanged splices
	// its middle characters into the SQL of dw_bins.
	public PBString is_adjustment_ids = PBString.DefaultValue; //Variable #4: 'is_adjustment_ids' of Type 'String'
	// True only when gf_getqbmultilocationmode and the Config value both say so. It selects the
	// data objects, the sort key column in dw_details, and whether dw_bins is shown and loaded.
	public PBBoolean ib_qbtrackbinlocations = PBBoolean.DefaultValue; //Variable #5: 'ib_qbtrackbinlocations' of Type 'Boolean'
	public c__dw_bins dw_bins = null; //Control #1 - 'dw_bins' of Type 'DataWindow'
	public c__cb_close cb_close = null; //Control #2 - 'cb_close' of Type 'CommandButton'
	public c__dw_details dw_details = null; //Control #3 - 'dw_details' of Type 'DataWindow'
	public c__dw_header dw_header = null; //Control #4 - 'dw_header' of Type 'DataWindow'
	// Runs after open through PostMethod while the window is still hidden. It reads a c__st_param
	// from the application message's PowerObjectParm, so that parameter must be set when the
	// window is opened.
	[PBEventAttribute("ue_postopen")]
	public virtual void ue_postopen() {
		c__st_param	lds_Temp = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
		PBString	ls_Value = PBString.DefaultValue;
		lds_Temp = (c__st_param)(object)PBSystemFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
		this.is_list_id = lds_Temp.list_id;
		if (PBSystemFunctions.IsNull(this.is_list_id)) {
			this.is_list_id = new PBString("");
		}
		this.is_list_id = PBSystemFunctions.Trim(this.is_list_id);
		this.is_adjustment_account_id = lds_Temp.unit;
		if (PBSystemFunctions.IsNull(this.is_adjustment_account_id)) {
			this.is_adjustment_account_id = new PBString("");
		}
		this.is_adjustment_account_id = PBSystemFunctions.Trim(this.is_adjustment_account_id);
		this.is_adjustment_ids = lds_Temp.adjustment_ids;
		this.is_adjustment_account_name = lds_Temp.mode;
		if (PBSystemFunctions.IsNull(this.is_adjustment_account_name)) {
			this.is_adjustment_account_name = new PBString("");
		}
		this.is_adjustment_account_name = PBSystemFunctions.Trim(this.is_adjustment_account_name);
		// Redraw on both grids stays off until data and layout are final, and is turned back on
		// only on the success path.
		this.dw_header.SetRedraw(false);
		this.dw_details.SetRedraw(false);
		IPBValue[]	lv_Into = new IPBValue[] {ls_Value};
		// Reads the Config value named QB.Track.Bin.Locations into ls_Value through lv_Into; it
		// feeds the bin-tracking decision below.
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis,new DBStatement(new DBStatement(new string[] {"select \"Value\"     from \"Config\"    where \"Name\" ='QB.Track.Bin.Locations' "},(IPBValue[])null),new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),(IPBValue[])null,lv_Into,new PBDataType[] {PBDataType.String},((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca));
		ls_Value = (PBString)lv_Into[0];
		// For version SL the site label and value are hidden, nine header objects move up 100
		// units, and dw_details moves to Y 400 and grows 100 units taller.
		if (c__imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("SL")) {
			((PBExtObject)((PBExtObject)this.dw_header.Object)[new PBString("sitename_t"),PBBoolean.False].Value)[new PBString("visible")] = (PBAny)new PBBoolean(false);
			((PBExtObject)((PBExtObject)this.dw_header.Object)[new PBString("location_sitename"),PBBoolean.False].Value)[new PBString("visible")] = (PBAny)new PBBoolean(false);
			this.dw_header.Modify(new PBString("adjustmentdate_t.Y=")+PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe(new PBString("adjustmentdate_t.Y"))) - (PBLong)100));
			this.dw_header.Modify(new PBString("adjustmentdate.Y=")+PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe(new PBString("adjustmentdate.Y"))) - (PBLong)100));
			this.dw_header.Modify(new PBString("refnumber_t.Y=")+PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe(new PBString("refnumber_t.Y"))) - (PBLong)100));
			this.dw_header.Modify(new PBString("refnumber.Y=")+PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe(new PBString("refnumber.Y"))) - (PBLong)100));
			this.dw_header.Modify(new PBString("t_user.Y=")+PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe(new PBString("t_user.Y"))) - (PBLong)100));
			this.dw_header.Modify(new PBString("systemuser_name.Y=")+PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe(new PBString("systemuser_name.Y"))) - (PBLong)100));
			this.dw_header.Modify(new PBString("t_warning.Y=")+PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe(new PBString("t_warning.Y"))) - (PBLong)100));
			this.dw_header.Modify(new PBString("t_1.Y=")+PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe(new PBString("t_1.Y"))) - (PBLong)100));
			this.dw_header.Modify(new PBString("account_fullname.Y=")+PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe(new PBString("account_fullname.Y"))) - (PBLong)100));
			this.dw_details.Y = 400;
			this.dw_details.Height = this.dw_details.Height+100;
		}
		// Both conditions must hold, and only the exact text true from Config turns tracking on.
		// The single & evaluates both sides, so gf_getqbmultilocationmode is called in every case.
		this.ib_qbtrackbinlocations = c__gf_getqbmultilocationmode.gf_getqbmultilocationmode() & ls_Value == new PBString("true");
		// Each grid gets its alternate data object and is bound to sqlca again. Three header
		// objects then move up 100 units, and dw_bins is made visible and bound.
		if (this.ib_qbtrackbinlocations) {
			this.dw_header.DataObject = "d_inventory_adjustment_header_qbml";
			this.dw_header.SetTrans(((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca));
			this.dw_details.DataObject = "d_inventory_adjustment_details_qbml";
			this.dw_details.SetTrans(((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca));
			this.dw_header.Modify(new PBString("bins_t.Y=")+PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe(new PBString("bins_t.Y"))) - (PBLong)100));
			this.dw_header.Modify(new PBString("memo_t.Y=")+PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe(new PBString("memo_t.Y"))) - (PBLong)100));
			this.dw_header.Modify(new PBString("inventoryadjustment_memo.Y=")+PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe(new PBString("inventoryadjustment_memo.Y"))) - (PBLong)100));
			this.dw_bins.Visible = true;
			this.dw_bins.SetTrans(((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca));
		}
		// The non-short-circuit | always runs both retrieves, left to right, so dw_details is
		// filled before dw_header.ue_retrieve reads its memo. Fewer than one detail row, or a
		// header result other than 1, shows an error and closes the window.
		if (this.dw_details.Retrieve(this.is_list_id) < (PBLong)1 | this.dw_header.ue_retrieve(this.is_list_id) != (PBLong)1) {
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Cannot find information about inventory adjustment"),new PBIconValue(PBIcon.StopSign));
			Sybase.PowerBuilder.Win.PBSystemFunctions.Close(((PBWindow)this));
			return ;
		}
		// Cleans the descriptions of the rows visible right after retrieval, since no scroll has
		// happened yet.
		this.dw_details.ue_scroll(0,0);
		this.dw_header.SetRedraw(true);
		this.dw_details.SetRedraw(true);
		// The window was hidden in open and becomes visible only after everything has loaded.
		this.Visible = true;
		this.BringToTop = true;
	}
	[PBEventAttribute("create")]
	public override void create() {
		// Creates the four controls and registers them in the Control array in this order; destroy
		// releases the same four.
		this.dw_bins = (c__w_inventory_counting.c__dw_bins)(this.CreateInstance(this,"c__dw_bins"));
		this.cb_close = (c__w_inventory_counting.c__cb_close)(this.CreateInstance(this,"c__cb_close"));
		this.dw_details = (c__w_inventory_counting.c__dw_details)(this.CreateInstance(this,"c__dw_details"));
		this.dw_header = (c__w_inventory_counting.c__dw_header)(this.CreateInstance(this,"c__dw_header"));
		((PBArray)this.Control).AssignFrom(((PBArray)new PBBoundedArray(typeof(PBDragObject),new PBArray.ArrayBounds(new int[] {1,4}),new PBDragObject[] {this.dw_bins,this.cb_close,this.dw_details,this.dw_header})));
	}
	[PBEventAttribute("destroy")]
	public override void destroy() {
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.dw_bins);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_close);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.dw_details);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.dw_header);
	}
	[PBEventAttribute("open")]
	[PBEventToken(PBEventTokens.Open)]
	public override PBLong open() {
		// The icon path is built from the executable's folder, replacing the initial main.ico
		// value.
		PBString	ls_Temp = new PBString("main.ico");
		ls_Temp = (PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath)+new PBString("\\main.ico");
		this.Icon = ls_Temp;
		// Kept hidden until ue_postopen finishes. Posting that handler lets open return first, so
		// loading happens after the window has opened.
		this.Visible = false;
		((PBSessionBase)PBSession.CurrentSession).PostMethod(this,"ue_postopen",new PBArgument[0]);
		return new PBLong(0);
	}
	public c__w_inventory_counting () {
		this._init();
	}
}
