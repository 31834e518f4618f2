/*
 * Nested control classes for the purchase-order generation window. Each sets its fixed position,
 * font and caption in a private _init, registers its event handler where it has one, and finishes
 * with OnInitialUpdate. Every handler reaches the window by casting Parent to c__w_generate_po,
 * then reads and writes that window's shared fields (ii_column_y, ii_last_width, id_header_width,
 * is_header_names and the ib_ flags) and calls its methods (ue_generate, ue_retrieve, uf_print,
 * uf_visible_f_n, uf_filter_dddw). On the list, a mouse press near the top edge records its y
 * position, and the next mouse release uses that value to decide whether to recompute column width
 * ratios.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.Common;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

///<summary>
///<para>Generate Purchase Order.</para>
///<para>imdesktop:d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl\w_generate_po</para>
/// (Method Section)
///</summary>
public partial class c__w_generate_po : c__uo_window 
{
	#region -----  Local Type Definitions  -----
	/// <summary>
	/// Radio button that starts checked. Its clicked handler switches the date-range fields and the
	/// future-needs checkbox on or off.
	/// </summary>
	[PBFieldInfoCollection("X",1367,typeof(PBInt),"Y",160,typeof(PBInt),"Width",553,typeof(PBInt),"Height",80,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"TextColor",33554432,typeof(PBLong),"BackColor",67108864,typeof(PBLong),"Text","Sales rates from",typeof(PBString),"Checked",true,typeof(PBBoolean))]
	public class c__rb_sales_rates : PBRadioButton 
	{
		#region  --------  event  --------

		///<summary>
		///<para>PBEvent - clicked ()  For: PowerBuilder.w_generate_po.rb_sales_rates.clicked </para>
		///</summary>
		[PBEvent("clicked")]
		[PBEventToken((PBEventTokens)8)]
		public override PBLong clicked()
		{
			PBLong rtn = PBLong.DefaultValue;
			// If the button is checked, the start and finish date fields and the
			// include-future-needs checkbox become editable; otherwise all three are disabled. In
			// both cases both week-count fields are disabled afterward.
			if ((bool)Checked)
			{
				((c__w_generate_po)(this.Parent)).cbx_include_future_needs.Enabled = true;
				((c__w_generate_po)(this.Parent)).em_finish_date.Enabled = true;
				((c__w_generate_po)(this.Parent)).em_start_date.Enabled = true;
			}
			else
			{
				((c__w_generate_po)(this.Parent)).cbx_include_future_needs.Enabled = false;
				((c__w_generate_po)(this.Parent)).em_finish_date.Enabled = false;
				((c__w_generate_po)(this.Parent)).em_start_date.Enabled = false;
			}
			((c__w_generate_po)(this.Parent)).em_future_weeks.Enabled = false;
			((c__w_generate_po)(this.Parent)).em_last_weeks.Enabled = false;
			// PostMethod queues uf_visible_f_n to run after this clicked event has finished,
			// rather than calling it inline, so it sees the Enabled states set above.
			PBSession.CurrentSession.PostMethod(((c__w_generate_po)(this.Parent)), "uf_visible_f_n");
			return 0 ;
		}

		#endregion  ----------

		#region  --------  constructor  --------

		/// <summary>
		/// Assigns the same design values listed in the class attribute, then registers clicked
		/// with ClickedEvent, and calls OnInitialUpdate only after every property has been set.
		/// </summary>
		private void  _init () 
		{
			X = 1367;
			Y = 160;
			Width = 553;
			Height = 80;
			// A negative TextSize gives the size in points, so this is 10-point Tahoma; the other
			// controls here use the same font setup.
			TextSize = -10;
			Weight = 400;
			FontCharSet = PBFontCharSetValue.Russian;
			FontPitch = PBFontPitchValue.Variable;
			FontFamily = PBFontFamilyValue.Swiss;
			FaceName = "Tahoma";
			TextColor = 33554432;
			BackColor = 67108864;
			Text = "Sales rates from";
			Checked = true;
			ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__rb_sales_rates () 
		{
			_init();
		}

		#endregion  ----------

	}


	/// <summary>
	/// Static caption label above the replenishment choices; it has no event handlers.
	/// </summary>
	[PBFieldInfoCollection("X",1358,typeof(PBInt),"Y",92,typeof(PBInt),"Width",882,typeof(PBInt),"Height",64,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"TextColor",33554432,typeof(PBLong),"BackColor",67108864,typeof(PBLong),"Text","Replenish inventory according to:",typeof(PBString),"FocusRectangle",false,typeof(PBBoolean))]
	public class c__st_ml_1 : PBStaticText 
	{
		#region  --------  constructor  --------

		private void  _init () 
		{
			X = 1358;
			Y = 92;
			Width = 882;
			Height = 64;
			TextSize = -10;
			Weight = 400;
			FontCharSet = PBFontCharSetValue.Russian;
			FontPitch = PBFontPitchValue.Variable;
			FontFamily = PBFontFamilyValue.Swiss;
			FaceName = "Tahoma";
			TextColor = 33554432;
			BackColor = 67108864;
			Text = "Replenish inventory according to:";
			FocusRectangle = false;
			OnInitialUpdate();
		}

		public c__st_ml_1 () 
		{
			_init();
		}

		#endregion  ----------

	}


	/// <summary>
	/// Command button that hands printing to the window's uf_print and always returns 0.
	/// </summary>
	[PBFieldInfoCollection("X",1691,typeof(PBInt),"Y",1876,typeof(PBInt),"Width",421,typeof(PBInt),"Height",112,typeof(PBInt),"TabOrder",70,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"Text","Print List",typeof(PBString))]
	public class c__cb_print : PBCommandButton 
	{
		#region  --------  event  --------

		///<summary>
		///<para>PBEvent - clicked ()  For: PowerBuilder.w_generate_po.cb_print.clicked </para>
		///</summary>
		[PBEvent("clicked")]
		[PBEventToken((PBEventTokens)8)]
		public override PBLong clicked()
		{
			PBLong rtn = PBLong.DefaultValue;
			((c__w_generate_po)(this.Parent)).uf_print();
			return 0 ;
		}

		#endregion  ----------

		#region  --------  constructor  --------

		private void  _init () 
		{
			X = 1691;
			Y = 1876;
			Width = 421;
			Height = 112;
			TabOrder = 70;
			TextSize = -10;
			Weight = 400;
			FontCharSet = PBFontCharSetValue.Russian;
			FontPitch = PBFontPitchValue.Variable;
			FontFamily = PBFontFamilyValue.Swiss;
			FaceName = "Tahoma";
			Text = "Print List";
			ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cb_print () 
		{
			_init();
		}

		#endregion  ----------

	}


	/// <summary>
	/// Centered static caption "Site:" with no event handlers.
	/// </summary>
	[PBFieldInfoCollection("X",37,typeof(PBInt),"Y",116,typeof(PBInt),"Width",238,typeof(PBInt),"Height",64,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"TextColor",33554432,typeof(PBLong),"BackColor",67108864,typeof(PBLong),"Text","Site:",typeof(PBString),"FocusRectangle",false,typeof(PBBoolean))]
	public class c__st_location : PBStaticText 
	{
		#region  --------  constructor  --------

		private void  _init () 
		{
			X = 37;
			Y = 116;
			Width = 238;
			Height = 64;
			TextSize = -10;
			Weight = 400;
			FontCharSet = PBFontCharSetValue.Russian;
			FontPitch = PBFontPitchValue.Variable;
			FontFamily = PBFontFamilyValue.Swiss;
			FaceName = "Tahoma";
			TextColor = 33554432;
			BackColor = 67108864;
			Text = "Site:";
			Alignment = PBAlignmentValue.Center;
			FocusRectangle = false;
			OnInitialUpdate();
		}

		public c__st_location () 
		{
			_init();
		}

		#endregion  ----------

	}


	[PBFieldInfoCollection("Visible",false,typeof(PBBoolean),"X",1362,typeof(PBInt),"Y",932,typeof(PBInt),"TabOrder",60,typeof(PBInt))]
	public partial class c__uo_progressctl : c__uo_progress 
	{
		#region  --------  event  --------

		///<summary>
		///<para>PBEvent - destroy ()  For: OmniBuilder.uo_progress.destroy </para>
		///</summary>
		[PBEvent("destroy")]
		public override void destroy()
		{
			// The destroy event only delegates to the base uo_progress cleanup; it adds nothing of
			// its own.
			base.destroy();
		}

		#endregion  ----------

		#region  --------  constructor  --------

		/// <summary>
		/// Construction runs _init, as it does for every control class here.
		/// </summary>
		public c__uo_progressctl () 
		{
			_init();
		}

		#endregion  ----------

	}

	/// <summary>
	/// Close button with the same size, font and TabOrder as the Print button, placed further
	/// right.
	/// </summary>
	[PBFieldInfoCollection("X",2816,typeof(PBInt),"Y",1876,typeof(PBInt),"Width",421,typeof(PBInt),"Height",112,typeof(PBInt),"TabOrder",70,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"Text","Close",typeof(PBString))]
	public class c__cb_cancel : PBCommandButton 
	{
		#region  --------  event  --------

		///<summary>
		///<para>PBEvent - clicked ()  For: PowerBuilder.w_generate_po.cb_cancel.clicked </para>
		///</summary>
		[PBEvent("clicked")]
		[PBEventToken((PBEventTokens)8)]
		public override PBLong clicked()
		{
			PBLong rtn = PBLong.DefaultValue;
			((c__w_generate_po)(this.Parent)).ib_current_close = true;
			// ib_current_close is set on the window before Close is called, so the flag is already
			// true while the window runs its close processing.
			PBSystemFunctions.Close(((c__w_generate_po)(this.Parent)));
			return 0 ;
		}

		#endregion  ----------

		#region  --------  constructor  --------

		private void  _init () 
		{
			X = 2816;
			Y = 1876;
			Width = 421;
			Height = 112;
			TabOrder = 70;
			TextSize = -10;
			Weight = 400;
			FontCharSet = PBFontCharSetValue.Russian;
			FontPitch = PBFontPitchValue.Variable;
			FontFamily = PBFontFamilyValue.Swiss;
			FaceName = "Tahoma";
			Text = "Close";
			ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cb_cancel () 
		{
			_init();
		}

		#endregion  ----------

	}


	/// <summary>
	/// Generate button that runs the window's generation step and then refreshes the list.
	/// </summary>
	[PBFieldInfoCollection("X",1129,typeof(PBInt),"Y",1876,typeof(PBInt),"Width",421,typeof(PBInt),"Height",112,typeof(PBInt),"TabOrder",60,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"Text","Generate P.O.",typeof(PBString))]
	public class c__cb_generate_po : PBCommandButton 
	{
		#region  --------  event  --------

		///<summary>
		///<para>PBEvent - clicked ()  For: PowerBuilder.w_generate_po.cb_generate_po.clicked </para>
		///</summary>
		[PBEvent("clicked")]
		[PBEventToken((PBEventTokens)8)]
		public override PBLong clicked()
		{
			PBLong rtn = PBLong.DefaultValue;
			// The button disables itself while ue_generate runs, so a second click cannot start
			// another generation before this one returns. It is re-enabled on the last step.
			Enabled = false;
			// The list is retrieved again only when ue_generate returns a positive value. A result
			// of zero or less leaves the list as it was.
			if ((bool)(((c__w_generate_po)(this.Parent)).ue_generate() > 0))
			{
				((c__w_generate_po)(this.Parent)).ue_retrieve();
			}
			Enabled = true;
			return 0 ;
		}

		#endregion  ----------

		#region  --------  constructor  --------

		private void  _init () 
		{
			X = 1129;
			Y = 1876;
			Width = 421;
			Height = 112;
			TabOrder = 60;
			TextSize = -10;
			Weight = 400;
			FontCharSet = PBFontCharSetValue.Russian;
			FontPitch = PBFontPitchValue.Variable;
			FontFamily = PBFontFamilyValue.Swiss;
			FaceName = "Tahoma";
			Text = "Generate P.O.";
			ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cb_generate_po () 
		{
			_init();
		}

		#endregion  ----------

	}


	/// <summary>
	/// Retrieve button at the top right. Its click handler just calls the window's ue_retrieve.
	/// </summary>
	[PBFieldInfoCollection("X",4325,typeof(PBInt),"Y",92,typeof(PBInt),"Width",402,typeof(PBInt),"Height",112,typeof(PBInt),"TabOrder",40,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"Text","Retrieve",typeof(PBString))]
	public class c__cb_retrieve : PBCommandButton 
	{
		#region  --------  event  --------

		///<summary>
		///<para>PBEvent - clicked ()  For: PowerBuilder.w_generate_po.cb_retrieve.clicked </para>
		///</summary>
		[PBEvent("clicked")]
		[PBEventToken((PBEventTokens)8)]
		public override PBLong clicked()
		{
			PBLong rtn = PBLong.DefaultValue;
			((c__w_generate_po)(this.Parent)).ue_retrieve();
			return 0 ;
		}

		#endregion  ----------

		#region  --------  constructor  --------

		private void  _init () 
		{
			X = 4325;
			Y = 92;
			Width = 402;
			Height = 112;
			TabOrder = 40;
			TextSize = -10;
			Weight = 400;
			FontCharSet = PBFontCharSetValue.Russian;
			FontPitch = PBFontPitchValue.Variable;
			FontFamily = PBFontFamilyValue.Swiss;
			FaceName = "Tahoma";
			Text = "Retrieve";
			ClickedEvent += new PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cb_retrieve () 
		{
			_init();
		}

		#endregion  ----------

	}


	[PBFieldInfoCollection("Y",776,typeof(PBInt),"Width",4759,typeof(PBInt),"Height",1024,typeof(PBInt),"TabOrder",50,typeof(PBInt),"Title","none",typeof(PBString),"DataObject","d_generate_po_bin",typeof(PBString),"HScrollBar",true,typeof(PBBoolean),"VScrollBar",true,typeof(PBBoolean),"LiveScroll",true,typeof(PBBoolean))]
	public partial class c__dw_list : c__uo_datawindow 
	{
		#region  --------  event  --------

		///<summary>
		///<para>PBEvent - mouselbuttonup (int xpos,int ypos,long row,PBDWObject dwo)  For: PowerBuilder.w_generate_po.dw_list.mouselbuttonup </para>
		///</summary>
		[PBEvent("mouselbuttonup")]
		[PBEventToken((PBEventTokens)199)]
		public virtual PBLong mouselbuttonup(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
		{
			PBInt li_width = PBInt.DefaultValue;
			PBInt li_loop = PBInt.DefaultValue;
			PBInt li_future_weeks = PBInt.DefaultValue;
			// ii_column_y is changed only by presses with ypos below 17 (see mouselbuttondwn), so
			// this branch runs when the last such press was in that top band. When it runs,
			// uf_visible_f_n is called afterward even if no column width changed.
			if ((bool)(((c__w_generate_po)(this.Parent)).ii_column_y <= 17))
			{
				// The header has 7 width-tracked columns, plus one more when future needs are
				// included. li_future_weeks is therefore 0 or 1, and the loops below run over 7 or
				// 8 entries.
				if ((bool)((c__w_generate_po)(this.Parent)).cbx_include_future_needs.Checked)
				{
					li_future_weeks = 1;
				}
				else
				{
					li_future_weeks = 0;
				}
				// Looks for the first column whose current width, taken from Describe on its
				// is_header_names entry and read as an integer, no longer equals the width
				// remembered in ii_last_width. That column is the one the user resized.
				for (li_width = 1; (bool)(li_width <= (li_future_weeks + 7)); li_width = (PBInt)((short)(li_width + 1)))
				{
					// For a changed column, its new width is stored as a fraction of dw_list.Width
					// and then converted back to a width in ii_last_width. Every other column gets
					// (dw_list.Width - new width) / (li_future_weeks + 7) as its fraction.
					// Example: with Width 4759, 7 columns and a column resized to 700, the ratio
					// is 700/4759 ≈ 0.147. Each other column gets (4759 - 700)/7 ≈ 579.9, which is
					// a ratio of about 0.122.
					if ((bool)((((c__w_generate_po)(this.Parent)).ii_last_width[li_width]) != PBSystemFunctions.Integer(((c__w_generate_po)(this.Parent)).dw_list.Describe(((c__w_generate_po)(this.Parent)).is_header_names[li_width]))))
					{
						((c__w_generate_po)(this.Parent)).id_header_width[((c__w_generate_po)(this.Parent)).id_header_width.Extend(li_width)] = (double)(PBSystemFunctions.Integer(((c__w_generate_po)(this.Parent)).dw_list.Describe(((c__w_generate_po)(this.Parent)).is_header_names[li_width])))/((double)(((c__w_generate_po)(this.Parent)).dw_list.Width));
						((c__w_generate_po)(this.Parent)).ii_last_width[((c__w_generate_po)(this.Parent)).ii_last_width.Extend(li_width)] = (PBInt)((double)(((c__w_generate_po)(this.Parent)).id_header_width[li_width]*((double)(((c__w_generate_po)(this.Parent)).dw_list.Width))));
						for (li_loop = 1; (bool)(li_loop <= (li_future_weeks + 7)); li_loop = (PBInt)((short)(li_loop + 1)))
						{
							if ((bool)(li_loop != li_width))
							{
								((c__w_generate_po)(this.Parent)).id_header_width[((c__w_generate_po)(this.Parent)).id_header_width.Extend(li_loop)] = (double)((((double)(((c__w_generate_po)(this.Parent)).dw_list.Width)-((double)(((c__w_generate_po)(this.Parent)).ii_last_width[li_width])))/((double)(li_future_weeks+7)))/((double)(((c__w_generate_po)(this.Parent)).dw_list.Width)));
							}
						}
						// Only the first changed column is handled on each mouse release; any
						// later columns keep their previous ratios.
						break;
					}
				}
				((c__w_generate_po)(this.Parent)).uf_visible_f_n();
			}
			return 0 ;
		}

		///<summary>
		///<para>PBEvent - mouselbuttondwn (unsignedlong flags,int xpos,int ypos)  For: PowerBuilder.w_generate_po.dw_list.mouselbuttondwn </para>
		///</summary>
		[PBEvent("mouselbuttondwn")]
		[PBEventToken((PBEventTokens)356)]
		public virtual PBLong mouselbuttondwn(PBULong flags, PBInt xpos, PBInt ypos)
		{
			// Only presses closer to the top than 17 units are recorded. mouselbuttonup treats
			// this band as the header row.
			if ((bool)(ypos < 17))
			{
				((c__w_generate_po)(this.Parent)).ii_column_y = ypos;
			}
			return 0 ;
		}

		///<summary>
		///<para>PBEvent - ue_dropdown ()  For: PowerBuilder.w_generate_po.dw_list.ue_dropdown </para>
		///</summary>
		[PBEvent("ue_dropdown")]
		[PBEventToken((PBEventTokens)189)]
		public virtual PBLong ue_dropdown()
		{
			// When ii_selected is 1 the dropdown event does nothing.
			if ((bool)(((c__w_generate_po)(this.Parent)).ii_selected == 1))
			{
				return 0 ;
			}
			// The bin dropdown is filtered only when the object under the pointer matches "^bin",
			// meaning its text starts with "bin", and the window's ib_qbtrackbinlocation is true.
			if ((bool)PBSystemFunctions.Match(GetObjectAtPointer(),"^bin") && (bool)((c__w_generate_po)(this.Parent)).ib_qbtrackbinlocation)
			{
				((c__w_generate_po)(this.Parent)).ib_dropdowndropped = true;
				((c__w_generate_po)(this.Parent)).ib_dropdownredrawn = false;
				((c__w_generate_po)(this.Parent)).uf_filter_dddw(true);
				((c__w_generate_po)(this.Parent)).ib_dropdownredrawn = true;
			}
			// ib_dropdownredrawn stays false for the duration of uf_filter_dddw(true) and becomes
			// true only after it returns, so anything reading that flag during the filtering sees
			// false.
			return 0 ;
		}

		#endregion  ----------

	}

	#endregion  ----------

}
