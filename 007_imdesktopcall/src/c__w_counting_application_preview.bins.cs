/*
 * Holds the controls of a counting preview window as nested classes. The bins DataWindow sorts its
 * rows by whichever header label is clicked. Each header label's "border" property records which
 * direction the next click will sort. After sorting, the grid reselects the bin that was current
 * before the sort. Clicking a data row posts a row-focus change that scrolls to and highlights
 * that row. A select-all checkbox writes 1 or 0 into every row of the details DataWindow, and
 * scrolling the details grid passes visible descriptions that contain line breaks through
 * gf_check_string.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

public partial class c__w_counting_application_preview : PBWindow
	{

	/// <summary>
	/// The attribute values match what _init assigns, so the bins grid starts hidden at the same
	/// size and position.
	/// </summary>
	[PBFieldInfoCollection("Visible", false, typeof(PBBoolean), "X", 18, typeof(PBInt), "Y", 1792, typeof(PBInt), "Width", 1669, typeof(PBInt), "Height", 280, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_counting_session_item_bins", typeof(PBString), "LiveScroll", true, typeof(PBBoolean))]
	public class c__dw_bins : PBDataWindow {
		/// <summary>
		/// A click in the header band re-sorts the grid when there is more than one row, and a
		/// click on a data row moves the highlight to that row; the handler always returns 0.
		/// </summary>
		[PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_dwnlbuttonclk)]
		public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo) {
			PBString bin_name=PBString.DefaultValue;
			PBString border=PBString.DefaultValue;
			// These two border values serve only as a toggle flag on each header label. A label
			// whose border is "5" gets an ascending sort and is set to "6". Any other value gives
			// a descending sort and sets "5".
			var sort_crit=new PBString("5");
			var sort_decrit=new PBString("6");
			PBLong find_row=PBLong.DefaultValue;
			PBLong cur_row=PBLong.DefaultValue;
			var reposition=new PBBoolean(false);
			// Row 0 means the click did not land on a data row, so only header clicks reach the
			// sorting branch.
			if ((bool)(row == new PBLong(0) & RowCount() > new PBLong(1)) ) {
				if ((bool)(PBSystemFunctions.Match(GetBandAtPointer(),"^header")) ) {
					// The current row's bin name is read before sorting because the row number
					// will change after Sort.
					cur_row=GetRow();
					bin_name=(PBString)((PBExtObject)base.Object)["bin_name", new PBUInt((UInt16)1), new PBUnboundedLongArray(new PBLong[] { cur_row }), PBBoolean.True];
					if ((bool)(PBSystemFunctions.Match(GetObjectAtPointer(),"^bin_name_t")) ) {
						// Redraw stays off while the sort and the border changes run. Each sorting
						// branch sets reposition, so redraw is turned back on at the end.
						SetRedraw(new PBBoolean(false));
						border=(PBString)((PBExtObject)(object)((PBExtObject)base.Object)["bin_name_t", PBBoolean.False].Value)["border", PBBoolean.True];
						if ((bool)(border == sort_crit) ) {
							// Example: the first click on bin_name_t, with border "6", takes the
							// else branch and sorts descending, then sets "5". The second click
							// sees "5" and sorts ascending.
							SetSort("bin_name A, current_qty A, new_qty A");
							((PBExtObject)(object)((PBExtObject)base.Object)["bin_name_t", PBBoolean.False].Value)["border"]=(PBAny)sort_decrit;
						} else {
							// The secondary keys break ties between equal bin names so the order
							// stays stable.
							SetSort("bin_name D, current_qty A, new_qty A");
							((PBExtObject)(object)((PBExtObject)base.Object)["bin_name_t", PBBoolean.False].Value)["border"]=(PBAny)sort_crit;
						}
						// SetSort only records the criteria, and Sort applies them to the rows.
						Sort();
						((PBExtObject)(object)((PBExtObject)base.Object)["new_qty_t", PBBoolean.False].Value)["border"]=(PBAny)sort_decrit;
						((PBExtObject)(object)((PBExtObject)base.Object)["diff_qty_t", PBBoolean.False].Value)["border"]=(PBAny)sort_decrit;
						((PBExtObject)(object)((PBExtObject)base.Object)["current_qty_t", PBBoolean.False].Value)["border"]=(PBAny)sort_decrit;
						// The other three labels are reset to "6", so the first click on any of
						// them sorts descending.
						reposition=new PBBoolean(true);
					} else if ((bool)(PBSystemFunctions.Match(GetObjectAtPointer(),"^current_qty_t")) ) {
						SetRedraw(new PBBoolean(false));
						border=(PBString)((PBExtObject)(object)((PBExtObject)base.Object)["current_qty_t", PBBoolean.False].Value)["border", PBBoolean.True];
						if ((bool)(border == sort_crit) ) {
							SetSort("current_qty A, bin_name A, new_qty A");
							((PBExtObject)(object)((PBExtObject)base.Object)["current_qty_t", PBBoolean.False].Value)["border"]=(PBAny)sort_decrit;
						} else {
							SetSort("current_qty D, bin_name A, new_qty A");
							((PBExtObject)(object)((PBExtObject)base.Object)["current_qty_t", PBBoolean.False].Value)["border"]=(PBAny)sort_crit;
						}
						Sort();
						((PBExtObject)(object)((PBExtObject)base.Object)["bin_name_t", PBBoolean.False].Value)["border"]=(PBAny)sort_decrit;
						((PBExtObject)(object)((PBExtObject)base.Object)["new_qty_t", PBBoolean.False].Value)["border"]=(PBAny)sort_decrit;
						((PBExtObject)(object)((PBExtObject)base.Object)["diff_qty_t", PBBoolean.False].Value)["border"]=(PBAny)sort_decrit;
						// The same toggle as the bin_name_t branch, with current_qty as the
						// primary key.
						reposition=new PBBoolean(true);
					} else if ((bool)(PBSystemFunctions.Match(GetObjectAtPointer(),"^new_qty_t")) ) {
						SetRedraw(new PBBoolean(false));
						border=(PBString)((PBExtObject)(object)((PBExtObject)base.Object)["new_qty_t", PBBoolean.False].Value)["border", PBBoolean.True];
						if ((bool)(border == sort_crit) ) {
							SetSort("new_qty A, diff_qty A, current_qty A, bin_name A");
							((PBExtObject)(object)((PBExtObject)base.Object)["new_qty_t", PBBoolean.False].Value)["border"]=(PBAny)sort_decrit;
						} else {
							SetSort("new_qty D, diff_qty A, current_qty A, bin_name A");
							((PBExtObject)(object)((PBExtObject)base.Object)["new_qty_t", PBBoolean.False].Value)["border"]=(PBAny)sort_crit;
						}
						Sort();
						((PBExtObject)(object)((PBExtObject)base.Object)["diff_qty_t", PBBoolean.False].Value)["border"]=(PBAny)sort_decrit;
						((PBExtObject)(object)((PBExtObject)base.Object)["current_qty_t", PBBoolean.False].Value)["border"]=(PBAny)sort_decrit;
						((PBExtObject)(object)((PBExtObject)base.Object)["bin_name_t", PBBoolean.False].Value)["border"]=(PBAny)sort_decrit;
						// The same toggle, with new_qty as the primary key, then diff_qty,
						// current_qty and bin_name.
						reposition=new PBBoolean(true);
					} else if ((bool)(PBSystemFunctions.Match(GetObjectAtPointer(),"^diff_qty_t")) ) {
						SetRedraw(new PBBoolean(false));
						border=(PBString)((PBExtObject)(object)((PBExtObject)base.Object)["diff_qty_t", PBBoolean.False].Value)["border", PBBoolean.True];
						if ((bool)(border == sort_crit) ) {
							SetSort("diff_qty A, new_qty A,  current_qty A, bin_name A");
							((PBExtObject)(object)((PBExtObject)base.Object)["diff_qty_t", PBBoolean.False].Value)["border"]=(PBAny)sort_decrit;
						} else {
							SetSort("diff_qty D, new_qty A,  current_qty A, bin_name A");
							((PBExtObject)(object)((PBExtObject)base.Object)["diff_qty_t", PBBoolean.False].Value)["border"]=(PBAny)sort_crit;
						}
						Sort();
						((PBExtObject)(object)((PBExtObject)base.Object)["new_qty_t", PBBoolean.False].Value)["border"]=(PBAny)sort_decrit;
						((PBExtObject)(object)((PBExtObject)base.Object)["current_qty_t", PBBoolean.False].Value)["border"]=(PBAny)sort_decrit;
						((PBExtObject)(object)((PBExtObject)base.Object)["bin_name_t", PBBoolean.False].Value)["border"]=(PBAny)sort_decrit;
						// The same toggle, with diff_qty as the primary key.
						reposition=new PBBoolean(true);
					}
					if ((bool)(reposition) ) {
						// Find searches all rows for the remembered bin name. A result of 0 or
						// less means it was not found, and then no row is re-highlighted.
						find_row=Find((("bin_name='" + bin_name) + "'"),new PBLong(1),RowCount());
						if ((bool)(find_row > new PBLong(0)) ) {
							// The handler is called directly, so the scroll and the highlight
							// happen before redraw is turned back on.
							rowfocuschanged(find_row);
						}
						SetRedraw(new PBBoolean(true));
					}
				}
			} else if ((bool)(row > new PBLong(0) & RowCount() > new PBLong(0))) {
				// Posting queues the row change to run after the click event has finished, instead
				// of running it inside the click.
				PBSession.CurrentSession.PostMethod(this, "rowfocuschanged",new PBArgument[] { new PBArgument(row,ParameterStyle.ByValue,typeof(PBLong)) });
			}
			return new PBLong(0);
		}
		
		[PBEvent("rowfocuschanged"), PBEventToken(PBEventTokens.pbm_dwnrowchange)]
		public override PBLong rowfocuschanged(PBLong currentrow) {
			// The guard keeps currentrow within 1..RowCount, so posted or stale row numbers
			// outside that range are ignored.
			if ((bool)(currentrow <= RowCount() & currentrow > new PBLong(0))) {
				ScrollToRow(currentrow);
				// SetRow is called only when the row differs, which avoids setting the row the
				// grid already has.
				if ((bool)(currentrow != GetRow()) ) {
					SetRow(currentrow);
				}
				// Row 0 with false clears every highlight, so exactly one row is highlighted
				// afterwards.
				SelectRow(new PBLong(0),new PBBoolean(false));
				SelectRow(currentrow,new PBBoolean(true));
			}
			return new PBLong(0);
		}
		/// <summary>
		/// Sets the layout and data object, then attaches the handlers so the framework sends
		/// clicked and row-change events to the overrides above.
		/// </summary>
		private void _init() {
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(18);
			this.Y = new PBInt(1792);
			this.Width = new PBInt(1669);
			this.Height = new PBInt(280);
			this.TabOrder = new PBInt(30);
			base.Title = new PBString("none");
			base.DataObject = new PBString("d_counting_session_item_bins");
			base.LiveScroll = new PBBoolean(true);
			base.ClickedEvent+=new PBM_EventHandler_dwn_iildw(clicked);
			base.RowFocusChangedEvent+=new PBM_EventHandler_l(rowfocuschanged);
			((PBWindowObject)this).OnInitialUpdate();
		}
		
		
		public c__dw_bins() { _init(); }
		
	} 

	[PBFieldInfoCollection("X", 23, typeof(PBInt), "Y", 544, typeof(PBInt), "Width", 64, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Automatic", false, typeof(PBBoolean), "Checked", true, typeof(PBBoolean), "ThreeState", true, typeof(PBBoolean))]
	public class c__cbx_selectall : PBCheckBox {
		
		/// <summary>
		/// Automatic is false, so the box does not toggle itself, and this handler flips Checked by
		/// hand.
		/// </summary>
		[PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked() {
			PBLong i=new PBLong(0);
			PBLong rc_count=new PBLong(0);
			PBInt chk_conv=new PBInt(0);
			this.Checked=!(this.Checked);
			// The checked state becomes the integer 1 or 0 that is stored in each row's "selected"
			// column.
			if ((bool)(this.Checked) ) {
				chk_conv=new PBInt(1);
			} else {
				chk_conv=new PBInt(0);
			}
			// The row count is read once from the parent window's dw_details before the loop.
			rc_count=((c__w_counting_application_preview)(object)this.Parent).dw_details.RowCount();
			i=new PBLong(1);
			// Writes run for rows 1 through rc_count; with zero rows, nothing is written.
			while ((bool)(i <= rc_count)) {
				((PBExtObject)((c__w_counting_application_preview)(object)this.Parent).dw_details.Object)["selected", new PBUInt((UInt16)1), new PBUnboundedLongArray(new PBLong[] { i })]=(PBAny)chk_conv;
				i+=new PBLong(1);
			}
			return new PBLong(0);
		}
		private void _init() {
			this.X = new PBInt(23);
			this.Y = new PBInt(544);
			this.Width = new PBInt(64);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			// The font settings give Tahoma at size -10 with the Russian character set.
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.VariablePitch);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Automatic = new PBBoolean(false);
			this.Checked = new PBBoolean(true);
			this.ThreeState = new PBBoolean(true);
			// Checked starts true, so the first click unchecks the box and sets every row's
			// "selected" column to 0.
			base.ClickedEvent+=new PBM_EventHandler(clicked);
			((PBWindowObject)this).OnInitialUpdate();
		}
		
		
		public c__cbx_selectall() { _init(); }
		
	} 
	
	[PBFieldInfoCollection("Visible", false, typeof(PBBoolean), "X", 910, typeof(PBInt), "Y", 756, typeof(PBInt), "TabOrder", 20, typeof(PBInt))]
	public partial class c__uo_progressctl : c__uo_progress {
		[PBEvent("destroy")]
		public override void destroy() {
			// Only the base cleanup runs; this subclass adds nothing to destroy.
			base.destroy();
		}
		public c__uo_progressctl()
		{
			_init();
		}
	} 

	[PBFieldInfoCollection("X", 9, typeof(PBInt), "Y", 528, typeof(PBInt), "Width", 3296, typeof(PBInt), "Height", 1184, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_inventory_counting_appl_preview_locations", typeof(PBString), "VScrollBar", true, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean))]
	public partial class c__dw_details : PBDataWindow {
		/// <summary>
		/// Runs on vertical scroll and checks only the rows currently displayed, not the whole
		/// result set.
		/// </summary>
		[PBEvent("ue_scroll"), PBEventToken(PBEventTokens.pbm_vscroll)]
		public virtual PBLong ue_scroll(PBUInt scrollcode, PBInt scrollpos) {
			PBLong row=PBLong.DefaultValue;
			PBLong firstrow=PBLong.DefaultValue;
			PBLong lastrow=PBLong.DefaultValue;
			PBString checkstring=PBString.DefaultValue;
			// The first and last displayed rows are read from the DataWindow's firstrowonpage and
			// lastrowonpage properties and converted to long.
			firstrow=PBSystemFunctions.Long(((PBExtObject)(object)((PBExtObject)base.Object)["datawindow", PBBoolean.False].Value)["firstrowonpage", PBBoolean.True]);
			lastrow=PBSystemFunctions.Long(((PBExtObject)(object)((PBExtObject)base.Object)["datawindow", PBBoolean.False].Value)["lastrowonpage", PBBoolean.True]);
			// A first row of 0 means no row is displayed, so the handler returns without reading
			// any items.
			if ((bool)(firstrow == new PBLong(0)) ) {
				return new PBLong(0);
			}
			for (row=firstrow; (bool)(row <= lastrow); row+=new PBLong(1)) {
				checkstring=GetItemString(row,"inventorydetails_purchasedesc");
				// Pos returns 0 when the character is absent. A carriage return or a line feed is
				// enough to rewrite the value.
				if ((bool)(PBSystemFunctions.Pos(checkstring,"\r") > new PBLong(0) | PBSystemFunctions.Pos(checkstring,"\n") > new PBLong(0)) ) {
					((PBExtObject)base.Object)["inventorydetails_purchasedesc", new PBUInt((UInt16)1), new PBUnboundedLongArray(new PBLong[] { row })]=(PBAny)c__gf_check_string.gf_check_string(checkstring);
				}
			}
			return new PBLong(0);
		}
	} 
}
