/*
 * Nested controls of the purchase-order generation window: the item list, a location drop-down, a
 * frame, the average-sales option and the week and start-date edit fields. Every handler reaches
 * the window by casting Parent and shares state through its fields. ii_selected, the drop-down
 * flags, is_edittext_start, is_start_date and id_installationdate are read or written here.
 * Heavier work such as uf_visible_f_n and uf_set_check is queued on the window with PostMethod, so
 * it runs after the current event returns rather than inside it.
 */
using System;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

	#pragma warning disable 219, 612

	public partial class c__w_generate_po : c__uo_window
	{
		public partial class c__dw_list : c__uo_datawindow
		{
			/// <summary>
			/// Non-client paint hook used to refilter the drop-down after it has opened. It does
			/// nothing while ii_selected is 1. Otherwise, with bin-location tracking on and both
			/// drop-down flags set, it clears the flags, calls uf_filter_dddw(false), then sets
			/// ib_dropdownredrawn back to true. ib_dropdowndropped stays false afterwards, so a
			/// repaint raised during or after the filter call does not repeat it until that flag is
			/// set again.
			/// </summary>
			[ PBEvent("ue_ncpaint"), PBEventToken(PBEventTokens.pbm_ncpaint) ]
			public virtual PBLong ue_ncpaint()
			{
				// ii_selected is written by the location list's selectionchanged; index 1 is the
				// first list entry, which _init fills with "All".
				if(((bool)((PBInt)(((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).ii_selected) == new PBInt(1))))return new PBLong(0);
				if(((bool)(((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).ib_qbtrackbinlocation)) && ((bool)(((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).ib_dropdowndropped & ((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).ib_dropdownredrawn))){
					((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).ib_dropdowndropped = new PBBoolean(false);
					((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).ib_dropdownredrawn = new PBBoolean(false);
					((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).uf_filter_dddw(new PBBoolean(false));
					((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).ib_dropdownredrawn = new PBBoolean(true);
				}
				return 0;
			}

			/// <summary>
			/// Keeps exactly one highlighted row that matches the current row. Out-of-range rows
			/// are ignored, for example 0 or any row above RowCount, including every row on an
			/// empty list.
			/// </summary>
			[ PBEvent("rowfocuschanged"), PBEventToken(PBEventTokens.pbm_dwnrowchange) ]
			public override PBLong rowfocuschanged(PBLong currentrow)
			{
				PBLong ll_rc=PBLong.DefaultValue;
				if(((bool)((PBLong)(currentrow) <= (PBLong)(this.RowCount()) & (PBLong)(currentrow) > new PBInt(0)))){
					this.ScrollToRow(currentrow);
					// SetRow is skipped when the row is already current, so no redundant row
					// change is issued.
					if((bool)((PBLong)(currentrow) != (PBLong)(this.GetRow()))){this.SetRow(currentrow);}
					// Row 0 with false clears the selection on every row before the current row is
					// highlighted.
					this.SelectRow(new PBInt(0), new PBBoolean(false));
					this.SelectRow(currentrow, new PBBoolean(true));
				}
				return 0;
			}

			/// <summary>
			/// A header click toggles the sort on the clicked column, and a data-row click selects
			/// that row. The header text object's Border value doubles as the sort state: "5" means
			/// the next click sorts ascending, anything else means descending.
			/// </summary>
			[ PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_dwnlbuttonclk) ]
			public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
			{
				PBString ls_dw=PBString.DefaultValue;
				PBString ls_coldest=PBString.DefaultValue;
				PBInt li_index=PBInt.DefaultValue;
				PBInt ll_col=PBInt.DefaultValue;
				PBString ls_borderval=PBString.DefaultValue;
				PBString hiddenBorder=new PBString("5");
				PBString visibleBorder=new PBString("6");
				PBLong ll_a=PBLong.DefaultValue;
				PBBoolean lb_sort=new PBBoolean(false);
				PBLong ll_s=PBLong.DefaultValue;
				// The column count comes from the window's dw_list and bounds the loop that
				// matches column names.
				ll_col = Sybase.PowerBuilder.PBSystemFunctions.Integer((PBAny)((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).dw_list.Describe(new PBString("DataWindow.Column.Count")));
				// Sorting only happens on a header click (row 0) with more than one row, since a
				// single row has nothing to reorder.
				if(((bool)((PBLong)(row) == new PBInt(0) & (PBLong)(this.RowCount()) > new PBInt(1)))){
					if((bool)(Sybase.PowerBuilder.PBSystemFunctions.Match(this.GetBandAtPointer(), new PBString("^header")))){
						// Redraw is held off so the border changes and the sort paint once; it is
						// restored after the loop.
						this.SetRedraw(new PBBoolean(false));
						this.GetRow();
						ls_dw = Sybase.PowerBuilder.PBSystemFunctions.String(((PBExtObject)(dwo))[new PBString("name"), new PBBoolean(true)]);
						// Drops the last two characters of the clicked object name, so "vendor_t"
						// becomes the column name "vendor".
						ls_dw = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_dw, new PBLong(1), Sybase.PowerBuilder.PBSystemFunctions.Len(Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)ls_dw)) - new PBLong(2));
						li_index = new PBInt(1);
						while (((bool)(li_index <= ll_col))){
							ls_coldest = this.Describe(new PBString("#") + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)li_index) + new PBString(".name"));
							if(((bool)(ls_coldest == ls_dw))){
								ls_borderval = this.Describe(ls_coldest + new PBString("_t.Border"));
								// Trace: a header showing "6" sorts descending and becomes "5";
								// the next click finds "5", sorts ascending and shows "6" again.
								if(((bool)(ls_borderval == hiddenBorder))){
									this.SetSort(ls_coldest + new PBString(" A"));
									this.Modify(ls_coldest + new PBString("_t.Border=") + visibleBorder);
								}
								else{
									this.SetSort(ls_coldest + new PBString(" D"));
									this.Modify(ls_coldest + new PBString("_t.Border=") + hiddenBorder);
								}
								lb_sort = new PBBoolean(true);
							}
							else this.Modify(ls_coldest + new PBString("_t.Border=") + visibleBorder);
							li_index += new PBInt(1);
						}
						// SetSort only sets the criteria; Sort reorders the rows, and it runs only
						// if a column matched.
						if(((bool)(lb_sort))){
							this.Sort();
						}
						this.SetRedraw(new PBBoolean(true));
					}
				}
				else if(((bool)((PBLong)(row) > new PBInt(0) & (PBLong)(this.RowCount()) > new PBInt(0)))){
					// Highlights the clicked row first. A click on the "cbx" column then queues
					// uf_set_check to run after this event.
					rowfocuschanged(row);
					if(((bool)((PBString)(((PBExtObject)(dwo))[new PBString("name"), new PBBoolean(true)]) == new PBString("cbx")))){
						((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod(((c__w_generate_po)(System.Windows.Forms.Control)this.Parent), "uf_set_check", new PBArgument[0]);
					}
				}
				return 0;
			}

			/// <summary>
			/// On focus, highlights the current row, falling back to row 1 when the current row is
			/// out of range; an empty list leaves nothing highlighted.
			/// </summary>
			[ PBEvent("getfocus"), PBEventToken(PBEventTokens.pbm_dwnsetfocus) ]
			public override PBLong getfocus()
			{
				PBLong ll_rc=PBLong.DefaultValue;
				PBLong ll_row=PBLong.DefaultValue;
				ll_row = this.GetRow();
				if(((bool)((PBLong)(ll_row) < new PBInt(1) | (PBLong)(ll_row) > (PBLong)(this.RowCount())))){
					ll_row = new PBInt(1);
				}
				rowfocuschanged(ll_row);
				return 0;
			}

			/// <summary>
			/// Ancestor processing runs first, then rows outside 1..RowCount are ignored. A
			/// non-empty vendor value triggers the tax lookups for that row.
			/// </summary>
			[ PBEvent("itemchanged"), PBEventToken(PBEventTokens.pbm_dwnchanging) ]
			public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
			{
				PBLong ll_rc=PBLong.DefaultValue;
				base.itemchanged(row, dwo, data);
				if(((bool)((PBLong)(row) < new PBInt(1) | (PBLong)(row) > (PBLong)(((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).dw_list.RowCount())))){
					return new PBInt(0);
				}
				if(((bool)((PBString)(((PBExtObject)(dwo))[new PBString("name"), new PBBoolean(true)]) == new PBString("vendor"))) && ((bool)((PBString)(data) != new PBString("")))){
					// AcceptText commits the new vendor into the row before the window methods
					// read that row.
					this.AcceptText();
					// The tax steps run only when tax is enabled and the company country is not
					// "US".
					if(((bool)(((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).ib_taxenabled & !(((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).qbcountry == new PBString("US"))))){
						((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).uf_retrieve_vendor_tax((PBInt)row);
						((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).uf_assign_taxcode((PBInt)row);
						// Item rates are recalculated with taxes only when the config value is
						// exactly "true".
						if(((bool)(c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Is.Tax.Included.By.Default")) == new PBString("true")))){
							((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).uf_set_item_rate_with_taxes((PBInt)row);
						}
					}
				}
				// Returning 0 accepts the edited value.
				return new PBInt(0);
			}
			/// <summary>
			/// Sets geometry and the list's DataObject, then binds each DataWindow event to its
			/// handler; OnInitialUpdate runs last, after all properties are set.
			/// </summary>
			private void _init()
			{
				this.Y = 776;
				this.Width = 4759;
				this.Height = 1024;
				this.TabOrder = 50;
				base.Title = new PBString("none");
				base.DataObject = new PBString("d_generate_po_bin");
				base.HScrollBar = true;
				base.VScrollBar = true;
				base.LiveScroll = true;
				BorderStyle=new PBBorderStyleValue(PBBorderStyle.StyleLowered);
				base.DropDownEvent += new PBM_EventHandler(this.ue_dropdown);
				base.RowFocusChangedEvent += new PBM_EventHandler_l(this.rowfocuschanged);
				base.ClickedEvent += new PBM_EventHandler_dwn_iildw(this.clicked);
				base.GetFocusEvent += new PBM_EventHandler(this.getfocus);
				base.ItemChangedEvent += new PBM_EventHandler_dwn_ldws(this.itemchanged);

				OnInitialUpdate();
			}

			public c__dw_list()
			{
				_init();
			}
		}
		/// <summary>
		/// Location filter: a selection stores its index in ii_selected, which ue_ncpaint reads,
		/// and queues uf_visible_f_n on the window.
		/// </summary>
		[ PBFieldInfoCollection(new object[] { "X",283, typeof(PBInt), "Y",104, typeof(PBInt), "Width",983, typeof(PBInt), "Height",400, typeof(PBInt), "TabOrder",30, typeof(PBInt), "TextSize",-10, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "TextColor",33554432, typeof(PBLong), "Sorted",false, typeof(PBBoolean) }) ]
		public class c__ddlb_location : PBDropDownListBox
		{
			[ PBEvent("selectionchanged"), PBEventToken(PBEventTokens.pbm_cbnselchange) ]
			public override PBLong selectionchanged(PBInt index)
			{
				PBLong ll_rc=PBLong.DefaultValue;
				((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).ii_selected = index;
				((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod(((c__w_generate_po)(System.Windows.Forms.Control)this.Parent), "uf_visible_f_n", new PBArgument[0]);
				return 0;
			}
			private void _init()
			{
				this.X = 283;
				this.Y = 104;
				this.Width = 983;
				this.Height = 400;
				this.TabOrder = 30;
				base.TextSize = -10;
				base.Weight = 400;
				base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
				base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
				base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
				base.FaceName = new PBString("Tahoma");
				base.TextColor = 33554432;
				base.Sorted = false;
				// The list starts with the single entry "All" at index 1.
				Item.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] {1,1}), new PBString[] { new PBString("All") }));
				BorderStyle=new PBBorderStyleValue(PBBorderStyle.StyleLowered);
				base.SelectionChangedEvent += new PBM_EventHandler_i(this.selectionchanged);

				OnInitialUpdate();
			}

			public c__ddlb_location()
			{
				_init();
			}
		}
		[ PBFieldInfoCollection(new object[] { "X",1317, typeof(PBInt), "Y",24, typeof(PBInt), "Width",2907, typeof(PBInt), "Height",648, typeof(PBInt), "TabOrder",40, typeof(PBInt), "TextSize",-10, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "TextColor",33554432, typeof(PBLong), "BackColor",67108864, typeof(PBLong) }) ]
		public class c__gb_ml_1 : PBGroupBox
		{
			private void _init()
			{
				this.X = 1317;
				this.Y = 24;
				this.Width = 2907;
				this.Height = 648;
				this.TabOrder = 40;
				base.TextSize = -10;
				base.Weight = 400;
				base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
				base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
				base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
				base.FaceName = new PBString("Tahoma");
				base.TextColor = 33554432;
				base.BackColor = 67108864;

				OnInitialUpdate();
			}

			public c__gb_ml_1()
			{
				_init();
			}
		}
		/// <summary>
		/// Choosing the average-sales mode disables the future-needs checkbox and both date fields.
		/// It enables the two week fields to match Checked, then queues uf_visible_f_n.
		/// </summary>
		[ PBFieldInfoCollection(new object[] { "X",1367, typeof(PBInt), "Y",352, typeof(PBInt), "Width",2807, typeof(PBInt), "Height",80, typeof(PBInt), "BringToTop",true, typeof(PBBoolean), "TextSize",-10, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "TextColor",33554432, typeof(PBLong), "BackColor",67108864, typeof(PBLong), "Text","Average sales rates per week. Generate PO for           weeks based on sales for the last            weeks", typeof(PBString) }) ]
		public class c__rb_avg_sales : PBRadioButton
		{
			[ PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_bnclicked) ]
			public override PBLong clicked()
			{
				PBLong ll_rc=PBLong.DefaultValue;
				((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).cbx_include_future_needs.Enabled = false;
				((PBMultiLineEdit)(((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).em_finish_date)).Enabled = false;
				((PBMultiLineEdit)(((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).em_start_date)).Enabled = false;
				((PBMultiLineEdit)(((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).em_future_weeks)).Enabled = this.Checked;
				((PBMultiLineEdit)(((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).em_last_weeks)).Enabled = this.Checked;
				((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod(((c__w_generate_po)(System.Windows.Forms.Control)this.Parent), "uf_visible_f_n", new PBArgument[0]);
				return 0;
			}
			private void _init()
			{
				this.X = 1367;
				this.Y = 352;
				this.Width = 2807;
				this.Height = 80;
				this.BringToTop = true;
				base.TextSize = -10;
				base.Weight = 400;
				base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);
				base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
				base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
				base.FaceName = new PBString("Tahoma");
				base.TextColor = 33554432;
				base.BackColor = 67108864;
				// The blank runs in the label leave space for the week fields placed over it;
				// em_last_weeks sits at X 3785, inside this button's span.
				base.Text = new PBString("Average sales rates per week. Generate PO for           weeks based on sales for the last            weeks");
				base.ClickedEvent += new PBM_EventHandler(this.clicked);

				OnInitialUpdate();
			}

			public c__rb_avg_sales()
			{
				_init();
			}
		}
		[ PBFieldInfoCollection(new object[] { "X",3785, typeof(PBInt), "Y",356, typeof(PBInt), "Width",169, typeof(PBInt), "Height",84, typeof(PBInt), "TabOrder",70, typeof(PBInt), "BringToTop",true, typeof(PBBoolean), "TextSize",-10, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "TextColor",33554432, typeof(PBLong), "Enabled",false, typeof(PBBoolean), "Text","4", typeof(PBString), "Mask","#####", typeof(PBString) }) ]
		public partial class c__em_last_weeks : PBEditMask
		{
			// Selects the whole text, since length + 2 reaches past the end. It saves the text in
			// is_edittext_start so modified can restore it.
			[ PBEvent("getfocus"), PBEventToken(PBEventTokens.pbm_ensetfocus) ]
			public override PBLong getfocus()
			{
				PBLong ll_rc=PBLong.DefaultValue;
				this.SelectText((PBULong)new PBInt(1), (PBULong)(Sybase.PowerBuilder.PBSystemFunctions.Len(this.Text) + new PBLong(2)));
				((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).is_edittext_start = this.Text;
				return 0;
			}
			[ PBEvent("modified"), PBEventToken(PBEventTokens.pbm_enmodified) ]
			public override PBLong modified()
			{
				PBLong ll_rc=PBLong.DefaultValue;
				if(((bool)(this.Enabled == new PBBoolean(false)))){
					return new PBInt(0);
				}
				if(((bool)((PBLong)(Sybase.PowerBuilder.PBSystemFunctions.Integer((PBAny)this.Text)) < new PBInt(1)))){
					this.Text = ((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).is_edittext_start;
				}
				if(((bool)((PBLong)(Sybase.PowerBuilder.PBSystemFunctions.Integer((PBAny)this.Text)) > new PBInt(12)))){
					this.Text = ((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).is_edittext_start;
				}
				// Looks back weeks × 7 days from today, so 4 weeks is 28 days. It warns when that
				// date falls before id_installationdate, because sales data may then be
				// incomplete.
				if(((bool)(Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(Sybase.PowerBuilder.PBSystemFunctions.Today(), (PBInt)(-((PBLong)(Sybase.PowerBuilder.PBSystemFunctions.Integer((PBAny)this.Text)) * new PBLong(7)))) < ((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).id_installationdate))){
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("The TorteNia was not installed ") + this.Text + new PBString(" weeks ago. The information about sales can be incomplete."), new PBIconValue(PBIcon.Exclamation));
				}
				return 0;
			}

			public c__em_last_weeks()
			{
				_init();
			}
		}
		[ PBFieldInfoCollection(new object[] { "X",1915, typeof(PBInt), "Y",164, typeof(PBInt), "Width",462, typeof(PBInt), "Height",84, typeof(PBInt), "TabOrder",50, typeof(PBInt), "BringToTop",true, typeof(PBBoolean), "TextSize",-10, typeof(PBInt), "Weight",400, typeof(PBInt), "FaceName","Tahoma", typeof(PBString), "TextColor",33554432, typeof(PBLong), "Mask","dd-MMM-yy", typeof(PBString), "DropDownCalendar",true, typeof(PBBoolean) }) ]
		public partial class c__em_start_date : PBEditMask
		{
			// Selects the whole date text on focus.
			[ PBEvent("getfocus"), PBEventToken(PBEventTokens.pbm_ensetfocus) ]
			public override PBLong getfocus()
			{
				PBLong ll_rc=PBLong.DefaultValue;
				this.SelectText((PBULong)new PBInt(1), (PBULong)(Sybase.PowerBuilder.PBSystemFunctions.Len(this.Text) + new PBLong(2)));
				return 0;
			}
			[ PBEvent("modified"), PBEventToken(PBEventTokens.pbm_enmodified) ]
			public override PBLong modified()
			{
				PBLong ll_rc=PBLong.DefaultValue;
				if(((bool)(Sybase.PowerBuilder.PBSystemFunctions.Date(this.Text) > Sybase.PowerBuilder.PBSystemFunctions.Today()))){
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Date"), new PBString("Start Date cannot be in the future"), new PBIconValue(PBIcon.Exclamation));
					this.Text = ((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).is_start_date;
				}
				else if(((bool)(Sybase.PowerBuilder.PBSystemFunctions.Date(this.Text) < ((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).id_installationdate))){
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("The selected start date is earlier than TorteNia installation date. The information about sales can be incomplete."));
				}
				else{
					((c__w_generate_po)(System.Windows.Forms.Control)this.Parent).is_start_date = this.Text;
				}
				return 0;
			}

			public c__em_start_date()
			{
				_init();
			}
		}
	}
