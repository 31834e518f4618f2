/*
 * Drives the detail grid of the transfer editor, one row per transferred item, and keeps each
 * row's units and quantities consistent with the lookup lists and header held by the parent
 * window. Choosing an item copies its description, unit set, fill quantity and conversion ratio
 * from the parent's item list and fetches quantities on hand for the header's two locations.
 * Changing the unit rescales every quantity column so the base amount stays the same. Entering a
 * quantity stores its base equivalent, and fill transfers also run an availability check. Click,
 * focus and row events keep exactly one row current and highlighted.
 */
using System;
using Sybase.PowerBuilder.Common;
using Sybase.PowerBuilder.Core;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder;

public partial class c__w_edit_transfer
{
	public partial class
	c__dw_details : PBDataWindow
	{
		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)192)]
		[Sybase.PowerBuilder.PBEventAttribute("itemchanged")]
		public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
		{
			PBString ls_desc = PBString.DefaultValue;
			PBString ls_unit = PBString.DefaultValue;
			PBString ls_fillunit = PBString.DefaultValue;
			PBLong ll_find_row = PBLong.DefaultValue;
			PBLong ll_rows = PBLong.DefaultValue;
			PBLong ll_fill_location_id = PBLong.DefaultValue;
			PBLong ll_recv_location_id = PBLong.DefaultValue;
			PBDecimal ld_conversion = new PBDecimal(new decimal(0), 4);
			PBDecimal ld_fillqty = new PBDecimal(new decimal(0), 4);
			PBDecimal ld_fillqty_unit = new PBDecimal(new decimal(0), 4);
			PBDecimal ld_transferqty = new PBDecimal(new decimal(0), 4);
			PBDecimal ld_conversion_new = new PBDecimal(new decimal(0), 4);
			// The parent window supplies the item list (idwc_items), the unit list (idwc_um), the
			// header DataWindow and the transfer type that the branches below use.
			c__w_edit_transfer lw_parent = (c__w_edit_transfer)(object)this.Parent;
			
			// The item branch runs only for a real row and only when both lookup lists on the
			// parent are valid. Otherwise the new value is accepted without copying anything.
			if ((bool)((PBString)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True] == new PBString("inventoryitem") & row > new PBLong(0) & Sybase.PowerBuilder.PBSystemFunctions.IsValid((PBPowerObject)lw_parent.idwc_um) &
				Sybase.PowerBuilder.PBSystemFunctions.IsValid((PBPowerObject)lw_parent.idwc_items)))
			{
				ll_rows = lw_parent.idwc_items.RowCount();
				if ((bool)(ll_rows > new PBLong(0)))
				{
					// Looks up the chosen item by its listid across every row of the item list.
					// Find returns 0 when there is no match.
					ll_find_row = lw_parent.idwc_items.Find(
						new PBString("listid = '") + data + new PBString("'"),
						new PBLong(1),
						ll_rows);
					if ((bool)(ll_find_row <= new PBLong(0))) // Not found
					{
						Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Item ") + data + new PBString(" is not found"));
						// In a PowerBuilder itemchanged event, returning 2 rejects the unknown
						// item but still lets focus leave the column.
						return new PBLong(2);
					}
					else
					{
						if ((bool)(ll_find_row > new PBLong(0)))
						{
							ls_desc = lw_parent.idwc_items.GetItemString(
								ll_find_row,
								new PBString("description"),
								new PBDWBufferValue(PBDWBuffer.Primary),
								new PBBoolean(false));
							// A null description is stored as an empty string so that Trim and
							// SetItem receive a value.
							if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_desc)) ls_desc = new PBString("");
							ls_desc = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_desc);
							
							ls_unit = lw_parent.idwc_items.GetItemString(
								ll_find_row,
								new PBString("unitofmeasureset"),
								new PBDWBufferValue(PBDWBuffer.Primary),
								new PBBoolean(false));
							// When gf_empty flags the unit set, NONE is used, and that name is
							// then passed to the unit lookups.
							if ((bool)c__gf_empty.gf_empty(ls_unit)) ls_unit = new PBString("NONE");
							ls_unit = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_unit);
							
							// A null fill quantity is stored as 0 rather than null.
							ld_fillqty.AssignFrom(lw_parent.idwc_items.GetItemDecimal(
								ll_find_row,
								new PBString("fill_qty_on_sales_orders"),
								new PBDWBufferValue(PBDWBuffer.Primary),
								new PBBoolean(false)));
							if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ld_fillqty)) ld_fillqty.AssignFrom(new PBDecimal(new decimal(0)));
							
							// The base unit of the set becomes the row's starting unit, and the
							// ratio from the set to that unit is stored with it. Later unit
							// changes are rescaled against this ratio.
							ls_fillunit = ue_get_baseunit_um(ls_unit);
							ld_conversion.AssignFrom(ue_get_conversion_ratio(ls_unit, ls_fillunit));
							
							this.SetItem(row, new PBString("description"), ls_desc);
							this.SetItem(row, new PBString("unitofmeasureset"), ls_unit);
							this.SetItem(row, new PBString("unitofmeasure"), ls_fillunit);
							this.SetItem(row, new PBString("conversionratio"), (PBAny)ld_conversion);
							// Fill
							this.SetItem(row, new PBString("fill_qty_on_sales_orders"), (PBAny)ld_fillqty);
							// Narrows the unit choices to the item's unit set, the same call
							// itemfocuschanged makes.
							ue_filter_um(ls_unit);
							
							// Location ids are read only when the header holds exactly one row.
							// Otherwise the quantity-on-hand columns are left unchanged.
							if ((bool)(lw_parent.dw_header.RowCount() == new PBLong(1)))
							{
								ll_fill_location_id = (PBLong)lw_parent.dw_header.GetItemNumber(new PBLong(1), new PBString("filllocationid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
								ll_recv_location_id = (PBLong)lw_parent.dw_header.GetItemNumber(new PBLong(1), new PBString("recvlocationid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
								ue_set_baseunit_qoh(row, data, ll_fill_location_id, ll_recv_location_id);
							}
						}
					}
				}
			}
			if ((bool)((PBString)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True] == new PBString("unitofmeasure") & row > new PBLong(0) & Sybase.PowerBuilder.PBSystemFunctions.IsValid((PBPowerObject)lw_parent.idwc_um)))
			{
				// The unit set is normalised the same way as in the item branch, so NONE is used
				// when it is empty.
				ls_unit = this.GetItemString(row, new PBString("unitofmeasureset"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
				if ((bool)c__gf_empty.gf_empty(ls_unit)) ls_unit = new PBString("NONE");
				ls_unit = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_unit);
				/* New UM */
				ld_conversion_new.AssignFrom(this.GetItemDecimal(row, new PBString("conversionratio"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false)));
				ld_conversion.AssignFrom(ue_get_conversion_ratio(ls_unit, data));
				this.SetItem(row, new PBString("conversionratio"), (PBAny)ld_conversion);
				ld_transferqty.AssignFrom(this.GetItemDecimal(row, new PBString("transferitem_orderquantity"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false)));
				// Converts the quantity from the old unit to the new one so that quantity times
				// ratio stays the same. For example, 10 of a unit with ratio 12 becomes 10 × 12 /
				// 1 = 120 of a unit with ratio 1.
				ld_fillqty_unit.AssignFrom((ld_transferqty * ld_conversion_new) / ld_conversion);
				this.SetItem(row, new PBString("transferitem_orderquantity"), (PBAny)ld_fillqty_unit);
				// The same old-to-new rescale is applied in turn to the quantity on hand, the
				// filled quantity and the receiving location's quantity on hand.
				ld_transferqty.AssignFrom(this.GetItemDecimal(row, new PBString("qoh"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false)));
				ld_fillqty_unit.AssignFrom((ld_transferqty * ld_conversion_new) / ld_conversion);
				this.SetItem(row, new PBString("qoh"), (PBAny)ld_fillqty_unit);
				ld_transferqty.AssignFrom(this.GetItemDecimal(row, new PBString("filledqty"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false)));
				ld_fillqty_unit.AssignFrom((ld_transferqty * ld_conversion_new) / ld_conversion);
				this.SetItem(row, new PBString("filledqty"), (PBAny)ld_fillqty_unit);
				ld_transferqty.AssignFrom(this.GetItemDecimal(row, new PBString("inventory_recv_qoh"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false)));
				ld_fillqty_unit.AssignFrom((ld_transferqty * ld_conversion_new) / ld_conversion);
				this.SetItem(row, new PBString("inventory_recv_qoh"), (PBAny)ld_fillqty_unit);
			}
			if ((bool)((PBString)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True] == new PBString("transferitem_orderquantity") & row > new PBLong(0))) // New UM
			{
				// Returning 1 rejects non-numeric input and keeps focus in the column, so no base
				// quantity is computed from it.
				if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNumber(data) == new PBBoolean(false))) return new PBLong(1);
				ld_conversion.AssignFrom(this.GetItemDecimal(row, new PBString("conversionratio"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false)));
				ld_transferqty.AssignFrom(Sybase.PowerBuilder.PBSystemFunctions.Dec((PBAny)data));
				// The base quantity is the entered quantity times the row's ratio. For example, 5
				// at ratio 12 stores 60 in orderquantity.
				ld_fillqty.AssignFrom(ld_transferqty * ld_conversion);
				this.SetItem(row, new PBString("orderquantity"), (PBAny)ld_fillqty);
				
				// The availability check applies to fill transfers only: transfers whose
				// quantity exceeds the branch quantity on hand are common and must still save.
				if ((bool)(lw_parent.is_type == new PBString("fill")))
				{
					this.ue_check_transfer_qoh(row, data);
				}
			}
			
			// Returning 0 accepts the new value for every column, including those not handled
			// above.
			return new PBLong(0);
		}
		
		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)193)]
		[Sybase.PowerBuilder.PBEventAttribute("itemfocuschanged")]
		public override PBLong itemfocuschanged(PBLong row, PBDWObject dwo)
		{
			PBString ls_unit = PBString.DefaultValue;
			
			// Entering the unit column re-filters the unit choices to the row's unit set. Here a
			// null set becomes an empty string, not NONE.
			if ((bool)(row > new PBLong(0) & (PBString)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True] == new PBString("unitofmeasure")))
			{
				ls_unit = this.GetItemString(row, new PBString("unitofmeasureset"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_unit)) ls_unit = new PBString("");
				ls_unit = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_unit);
				ue_filter_um(ls_unit);
			}
			
			return new PBLong(0);
		}
		
		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)197)]
		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
		{
			// A click on a data row makes it the current, highlighted row. A click elsewhere,
			// where row is 0 or less, is handed to ue_sort_by_click with the clicked object.
			if ((bool)(row > new PBLong(0)))
			{
				rowfocuschanged(row);
				//limit the clickable dw to the "b_info" button - IMJNLGTK-135
				if ((bool)((PBString)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True] == new PBString("b_info")))
				{
					this.ue_current_availability(row);
				}
			}
			else
			{
				ue_sort_by_click(dwo);
			}
			
			return new PBLong(0);
		}
		
		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)219)]
		[Sybase.PowerBuilder.PBEventAttribute("getfocus")]
		public override PBLong getfocus()
		{
			PBLong curr_row = PBLong.DefaultValue;
			
			curr_row = this.GetRow();
			// When the current row is out of range, it falls back to row 1. If the grid is empty,
			// rowfocuschanged then ignores that row.
			if ((bool)(curr_row < new PBLong(1) | curr_row > this.RowCount())) curr_row = new PBLong(1);
			rowfocuschanged(curr_row);
			
			return new PBLong(0);
		}
		
		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)217)]
		[Sybase.PowerBuilder.PBEventAttribute("rowfocuschanged")]
		public override PBLong rowfocuschanged(PBLong currentrow)
		{
			// Rows outside 1 to RowCount are ignored, so an empty grid is left untouched.
			if ((bool)(currentrow <= this.RowCount() & currentrow > new PBLong(0)))
			{
				ScrollToRow(currentrow);
				// SetRow is called only when the row differs from the current one, so an event
				// raised for the current row does not set it again.
				if ((bool)(currentrow != GetRow()))
				{
					this.SetRow(currentrow);
				}
				// Clears every selection before highlighting the new row, so at most one row is
				// ever highlighted.
				this.SelectRow(new PBLong(0), new PBBoolean(false));
				this.SelectRow(currentrow, new PBBoolean(true));
			}
			
			return new PBLong(0);
		}
		
		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)194)]
		[Sybase.PowerBuilder.PBEventAttribute("itemerror")]
		public override PBLong itemerror(PBLong row, PBDWObject dwo, PBString data)
		{
			PBLong ll_cur_row = PBLong.DefaultValue;
			
			// Only orderquantity gets a custom warning, and returning 1 rejects the value without
			// the default message. Other columns return 0, which rejects the value with the
			// standard error message.
			if ((bool)(((PBExtObject)dwo)[new PBString("name"), PBBoolean.True] == (PBAny)new PBString("orderquantity")))
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("Transfer Qty value is incorrect."), new PBIconValue((PBIcon)2));
				ll_cur_row = new PBLong(1);
			}
			else
			{
				ll_cur_row = new PBLong(0);
			}
			
			return ll_cur_row;
		}
		
		[Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)182)]
		[Sybase.PowerBuilder.PBEventAttribute("editchanged")]
		public override PBLong editchanged(PBLong row, PBDWObject dwo, PBString data)
		{
			return new PBLong(0);
		}
		
		private void
		_init()
		{
			// Sets the grid's placement, binds it to the d_transfer_details layout and attaches
			// the event handlers before the base initial update runs.
			this.X = 18;
			this.Y = 256;
			this.Width = 3621;
			this.Height = 1408;
			this.TabOrder = 10;
			this.BringToTop = true;
			this.Title = "none";
			this.DataObject = "d_transfer_details";
			this.Border = false;
			this.LiveScroll = true;
			this.ConstructorEvent += new PBM_EventHandler(constructor);
			this.RetrieveEndEvent -= new PBM_EventHandler_l(retrieveend);
			this.ItemChangedEvent += new PBM_EventHandler_dwn_ldws(itemchanged);
			this.ItemFocusChangedEvent += new PBM_EventHandler_dwn_ldw(itemfocuschanged);
			this.ClickedEvent += new PBM_EventHandler_dwn_iildw(clicked);
			this.GetFocusEvent += new PBM_EventHandler(getfocus);
			this.RowFocusChangedEvent += new PBM_EventHandler_l(rowfocuschanged);
			this.ItemErrorEvent += new PBM_EventHandler_dwn_ldws(itemerror);
			this.EditChangedEvent -= new PBM_EventHandler_dwn_ldws(editchanged);
			base.OnInitialUpdate();
		}
		
		public
		c__dw_details()
		{
			this._init();
		}
	}
}
