/*
 * Handles events for the details DataWindow nested in the transfer-edit window. It sorts by a
 * clicked header while keeping the same item selected, opens a current-availability window for one
 * row, appends replenishment rows read from a datastore, and validates every row. The events read
 * state from the parent window (ib_read_only, ib_replenish, is_mode, id_begin_date,
 * il_location_id) and from row 1 of dw_header. They report failure by returning false or a
 * negative code and do not throw.
 */
using System;



using System.Runtime.CompilerServices;


using System.Runtime.Versioning;

using System.Windows.Forms;

using Sybase.PowerBuilder;

using Sybase.PowerBuilder.Interop.Runtime;

using Sybase.PowerBuilder.Win;

using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

using PBWinFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

using PBSession = Sybase.PowerBuilder.Win.PBSession;

public partial class c__w_edit_transfer : PBWindow
{
	public partial class c__dw_details : PBDataWindow
	{
		/// <summary>
		/// Returns true only when a sort was attempted and focus was restored. Every guard below
		/// returns false and leaves the current sort untouched.
		/// </summary>
		[PBEvent("ue_sort_by_click")]
		public virtual PBBoolean ue_sort_by_click(PBDWObject dwo)
		{
			PBLong ll_row = PBLong.DefaultValue;
			PBLong ll_rows = PBLong.DefaultValue;
			PBString ls_sort = PBString.DefaultValue;
			PBString ls_item = PBString.DefaultValue;
			if (PBSystemFunctions.IsValid((PBPowerObject)dwo) == new PBBoolean(false))
			{
				return new PBBoolean(false);
			}
			if (PBSystemFunctions.IsNull((PBAny)(PBPowerObject)dwo))
			{
				return new PBBoolean(false);
			}
			// The clicked object's name drives everything below, so a null name stops the event
			// early.
			if (PBSystemFunctions.IsNull(((PBExtObject)dwo)[(PBString)"name", PBBoolean.True]))
			{
				return new PBBoolean(false);
			}
			ll_rows = this.RowCount();
			if (ll_rows <= (PBLong)new PBInt(0))
			{
				return new PBBoolean(false);
			}
			ll_row = this.GetRow();
			if (ll_row <= (PBLong)new PBInt(0))
			{
				return new PBBoolean(false);
			}
			// column_info_t also ends in "_t", but this name is excluded from sorting.
			if ((PBString)((PBExtObject)dwo)[(PBString)"name", PBBoolean.True] == (PBString)"column_info_t")
			{
				return new PBBoolean(false);
			}
			// The current row's item is captured before sorting, so the same item can be found
			// again once the rows are reordered.
			ls_item = this.GetItemString(ll_row, "inventoryitem", new PBDWBufferValue(PBDWBuffer.Primary), false);
			if (PBSystemFunctions.IsNull((PBAny)ls_item))
			{
				ls_item = "";
			}
			ls_item = PBSystemFunctions.Trim(ls_item);
			if (ls_item == (PBString)"")
			{
				return new PBBoolean(false);
			}
			// Only objects whose names end in "_t" sort; clicks on anything else just re-run the
			// find and refocus below.
			if (PBSystemFunctions.Right((PBString)((PBExtObject)dwo)[(PBString)"name", PBBoolean.True], (PBLong)new PBInt(2)) == (PBString)"_t")
			{
				// The column name is the object name minus its "_t" suffix, with ascending order
				// as the default. For example, "description_t" gives "description A".
				ls_sort = PBSystemFunctions.Left((PBString)((PBExtObject)dwo)[(PBString)"name", PBBoolean.True], PBSystemFunctions.Len(PBSystemFunctions.String(((PBExtObject)dwo)[(PBString)"name", PBBoolean.True])) - (PBLong)new PBInt(2)) + (PBString)" A";
				// A second click on the same header toggles the order. If the table's sort string
				// already equals "description A", the last character is replaced to give
				// "description D". If the sort is "description D", the built string does not
				// match, so the order goes back to ascending.
				if (ls_sort == (PBString)((PBExtObject)((PBExtObject)((PBExtObject)base.Object)[(PBString)"datawindow", PBBoolean.False].Value)[(PBString)"table", PBBoolean.False].Value)[(PBString)"sort", PBBoolean.True])
				{
					ls_sort = PBSystemFunctions.Replace(ls_sort, PBSystemFunctions.Len(ls_sort), (PBLong)new PBInt(1), "D");
				}
				((PBExtObject)((PBExtObject)((PBExtObject)base.Object)[(PBString)"datawindow", PBBoolean.False].Value)[(PBString)"table", PBBoolean.False].Value)[(PBString)"sort"] = (PBAny)ls_sort;
				this.Sort();
			}
			// Searches all rows for the previously captured item, so the highlight follows it to
			// its new position after the sort.
			ll_row = this.Find((PBString)"inventoryitem = '" + ls_item + (PBString)"'", (PBLong)new PBInt(1), ll_rows);
			// A negative result from Find is an error, and focus falls back to the first row.
			if (ll_row < (PBLong)new PBInt(0))
			{
				ll_row = (PBLong)new PBInt(1);
			}
			this.rowfocuschanged(ll_row);
			return new PBBoolean(true);
		}

		/// <summary>
		/// Returns 0 when the window is read-only, -1 for any invalid row or missing value, and 1
		/// after opening the availability window. The parameter object carries the location, item
		/// and unit.
		/// </summary>
		[PBEvent("ue_current_availability")]
		public virtual PBInt ue_current_availability(PBLong al_row)
		{
			PBString ls_item = PBString.DefaultValue;
			PBString ls_unit = PBString.DefaultValue;
			PBLong ll_location_id = PBLong.DefaultValue;
			c__st_param lst_param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
			// The read-only check comes first, so it takes priority over every other check and
			// yields 0 rather than -1.
			if (((c__w_edit_transfer)this.Parent).ib_read_only)
			{
				return new PBInt(0);
			}
			if (PBSystemFunctions.IsNull((PBAny)al_row))
			{
				al_row = (PBLong)new PBInt(0);
			}
			// A null row becomes 0 and is then rejected here together with any row past
			// RowCount(). For example, with 3 rows, only rows 1 to 3 pass.
			if (al_row <= (PBLong)new PBInt(0) | this.RowCount() < al_row)
			{
				return new PBInt(-1);
			}
			// The fill location comes from the header, so the header must hold exactly one row.
			if (((c__w_edit_transfer)this.Parent).dw_header.RowCount() != (PBLong)new PBInt(1))
			{
				return new PBInt(-1);
			}
			ll_location_id = (PBLong)((c__w_edit_transfer)this.Parent).dw_header.GetItemNumber((PBLong)new PBInt(1), "filllocationid", new PBDWBufferValue(PBDWBuffer.Primary), false);
			if (PBSystemFunctions.IsNull((PBAny)ll_location_id))
			{
				return new PBInt(-1);
			}
			lst_param.location_id = ll_location_id;
			ls_item = this.GetItemString(al_row, "inventoryitem", new PBDWBufferValue(PBDWBuffer.Primary), false);
			if (PBSystemFunctions.IsNull((PBAny)ls_item))
			{
				ls_item = "";
			}
			ls_item = PBSystemFunctions.Trim(ls_item);
			if (ls_item == (PBString)"")
			{
				return new PBInt(-1);
			}
			lst_param.list_id = ls_item;
			ls_unit = this.GetItemString(al_row, "unitofmeasure", new PBDWBufferValue(PBDWBuffer.Primary), false);
			if (PBSystemFunctions.IsNull((PBAny)ls_unit))
			{
				ls_unit = "";
			}
			ls_unit = PBSystemFunctions.Trim(ls_unit);
			if (ls_unit == (PBString)"")
			{
				return new PBInt(-1);
			}
			lst_param.unit = ls_unit;
			// Opens the availability window through the application-level window variable, passing
			// the filled parameter object.
			PBWinFunctions.OpenWithParm<c__w_current_availability>(ref c__imdesktop.GetCurrentApplication().w_current_availability, (PBPowerObject)lst_param);
			return new PBInt(1);
		}

		/// <summary>
		/// Appends one details row per replenishment candidate. The return value is the last
		/// inserted row number; if nothing is inserted, it is the variable's initial default.
		/// </summary>
		[PBEvent("ue_replenish_items")]
		public virtual PBLong ue_replenish_items()
		{
			PBString ls_list_id = PBString.DefaultValue;
			PBString ls_description = PBString.DefaultValue;
			PBString ls_uom_set = PBString.DefaultValue;
			PBString ls_uom = PBString.DefaultValue;
			PBLong ll_row = PBLong.DefaultValue;
			PBLong ll_rows = PBLong.DefaultValue;
			PBLong ll_new_row = PBLong.DefaultValue;
			PBDecimal ldc_transfer_qty = new PBDecimal(new decimal(0), 4);
			PBDecimal ldc_qoh = new PBDecimal(new decimal(0), 4);
			PBDecimal ldc_recv_qoh = new PBDecimal(new decimal(0), 4);
			PBDecimal ldc_ratio = new PBDecimal(new decimal(0), 4);
			PBDecimal ldc_on_so = new PBDecimal(new decimal(0), 4);
			PBDecimal ldc_order_qty = new PBDecimal(new decimal(0), 4);
			c__uo_datastore lds_replenish = null;
			// Runs only while replenishing in "fill" mode; otherwise it returns -1 without
			// touching the rows.
			if (!((c__w_edit_transfer)this.Parent).ib_replenish)
			{
				return (PBLong)new PBInt(-1);
			}
			if (((c__w_edit_transfer)this.Parent).is_mode != (PBString)"fill")
			{
				return (PBLong)new PBInt(-1);
			}
			// A temporary datastore is created here and destroyed after the loop. It uses the
			// application transaction object.
			lds_replenish = (c__uo_datastore)base.CreateInstance(typeof(c__uo_datastore));
			lds_replenish.DataObject = "d_transfer_items_replenish";
			lds_replenish.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			// Retrieval arguments are the begin date and the location id, in that order.
			lds_replenish.Retrieve((PBAny)((c__w_edit_transfer)this.Parent).id_begin_date, new PBAny[]
			{
				(PBAny)((c__w_edit_transfer)this.Parent).il_location_id
			});
			ll_rows = lds_replenish.RowCount();
			for (ll_row = (PBLong)new PBInt(1); ll_row <= ll_rows; ll_row++)
			{
				ls_list_id = lds_replenish.GetItemString(ll_row, "inventorydetails_listid", new PBDWBufferValue(PBDWBuffer.Primary), false);
				if (PBSystemFunctions.IsNull((PBAny)ls_list_id))
				{
					ls_list_id = "";
				}
				ls_list_id = PBSystemFunctions.Trim(ls_list_id);
				// Rows with a blank list id are skipped entirely and produce no details row.
				if (!(ls_list_id == (PBString)""))
				{
					ls_description = lds_replenish.GetItemString(ll_row, "description", new PBDWBufferValue(PBDWBuffer.Primary), false);
					if (PBSystemFunctions.IsNull((PBAny)ls_description))
					{
						ls_description = "";
					}
					ls_description = PBSystemFunctions.Trim(ls_description);
					ls_uom_set = lds_replenish.GetItemString(ll_row, "inventorydetails_unitofmeasureset", new PBDWBufferValue(PBDWBuffer.Primary), false);
					if (PBSystemFunctions.IsNull((PBAny)ls_uom_set))
					{
						ls_uom_set = "";
					}
					ls_uom_set = PBSystemFunctions.Trim(ls_uom_set);
					ls_uom = lds_replenish.GetItemString(ll_row, "unitofmeasuresetitem_unitofmeasure", new PBDWBufferValue(PBDWBuffer.Primary), false);
					if (PBSystemFunctions.IsNull((PBAny)ls_uom))
					{
						ls_uom = "";
					}
					ls_uom = PBSystemFunctions.Trim(ls_uom);
					ldc_transfer_qty.AssignFrom(lds_replenish.GetItemDecimal(ll_row, "transfer_qty", new PBDWBufferValue(PBDWBuffer.Primary), false));
					if (PBSystemFunctions.IsNull((PBAny)ldc_transfer_qty))
					{
						ldc_transfer_qty.AssignFrom(new PBDecimal(new decimal(0)));
					}
					ldc_qoh.AssignFrom(lds_replenish.GetItemDecimal(ll_row, "inventory_main_qoh", new PBDWBufferValue(PBDWBuffer.Primary), false));
					if (PBSystemFunctions.IsNull((PBAny)ldc_qoh))
					{
						ldc_qoh.AssignFrom(new PBDecimal(new decimal(0)));
					}
					ldc_recv_qoh.AssignFrom(lds_replenish.GetItemDecimal(ll_row, "qoh", new PBDWBufferValue(PBDWBuffer.Primary), false));
					if (PBSystemFunctions.IsNull((PBAny)ldc_recv_qoh))
					{
						ldc_recv_qoh.AssignFrom(new PBDecimal(new decimal(0)));
					}
					// A missing conversion ratio defaults to 1 rather than 0, so the order
					// quantity equals the transfer quantity instead of being divided by zero.
					ldc_ratio.AssignFrom(lds_replenish.GetItemDecimal(ll_row, "unitofmeasuresetitem_conversionratio", new PBDWBufferValue(PBDWBuffer.Primary), false));
					if (PBSystemFunctions.IsNull((PBAny)ldc_ratio))
					{
						ldc_ratio.AssignFrom(new PBDecimal(new decimal(1)));
					}
					ldc_on_so.AssignFrom(lds_replenish.GetItemDecimal(ll_row, "inventory_main_on_so", new PBDWBufferValue(PBDWBuffer.Primary), false));
					if (PBSystemFunctions.IsNull((PBAny)ldc_on_so))
					{
						ldc_on_so.AssignFrom(new PBDecimal(new decimal(0)));
					}
					// InsertRow(0) appends at the end, so existing rows keep their positions.
					ll_new_row = this.InsertRow((PBLong)new PBInt(0));
					this.SetItem(ll_new_row, "inventoryitem", ls_list_id);
					this.SetItem(ll_new_row, "description", ls_description);
					this.SetItem(ll_new_row, "unitofmeasureset", ls_uom_set);
					this.SetItem(ll_new_row, "unitofmeasure", ls_uom);
					this.SetItem(ll_new_row, "orderquantity", (PBAny)ldc_transfer_qty);
					// The order quantity is the transfer quantity converted by the unit ratio. For
					// example, a transfer_qty of 24 with a ratio of 12 gives 2.
					ldc_order_qty.AssignFrom(ldc_transfer_qty / ldc_ratio);
					this.SetItem(ll_new_row, "transferitem_orderquantity", (PBAny)ldc_order_qty);
					this.SetItem(ll_new_row, "qoh", (PBAny)ldc_qoh);
					this.SetItem(ll_new_row, "inventory_recv_qoh", (PBAny)ldc_recv_qoh);
					this.SetItem(ll_new_row, "conversionratio", (PBAny)ldc_ratio);
					this.SetItem(ll_new_row, "fill_qty_on_sales_orders", (PBAny)ldc_on_so);
					// Each pass leaves the orderquantity column as the current column.
					this.SetColumn("orderquantity");
				}
			}
			((IPBSession)PBSession.CurrentSession).DestroyObject(lds_replenish);
			// Text is accepted after the datastore is released, and focus then moves to the
			// header.
			this.AcceptText();
			((PBDragObject)((c__w_edit_transfer)this.Parent).dw_header).SetFocus();
			return ll_new_row;
		}

		/// <summary>
		/// Returns true only if every row passes. At the first failure it moves focus to the
		/// offending row, shows a stop-sign message and returns false. Checks run per row in this
		/// order: item, unit, duplicates, quantity.
		/// </summary>
		[PBEvent("ue_validate")]
		public virtual PBBoolean ue_validate()
		{
			PBString ls_item = PBString.DefaultValue;
			PBString ls_other_item = PBString.DefaultValue;
			PBString ls_unit = PBString.DefaultValue;
			PBString ls_other_unit = PBString.DefaultValue;
			PBString ls_display = PBString.DefaultValue;
			PBDecimal ldc_qty = new PBDecimal(new decimal(0), 4);
			PBLong ll_row = PBLong.DefaultValue;
			PBLong ll_rows = PBLong.DefaultValue;
			PBLong ll_other = PBLong.DefaultValue;
			// Any pending edit must be accepted first; otherwise the checks would read stale
			// values.
			if (this.AcceptText() != new PBInt(1))
			{
				return new PBBoolean(false);
			}
			ll_rows = this.RowCount();
			// An empty list fails as a blank transaction.
			if (ll_rows <= (PBLong)new PBInt(0))
			{
				PBWinFunctions.MessageBox("Error", "Cannot record a blank transaction", new PBIconValue(PBIcon.StopSign));
				return new PBBoolean(false);
			}
			for (ll_row = (PBLong)new PBInt(1); ll_row <= ll_rows; ll_row++)
			{
				ls_item = this.GetItemString(ll_row, "inventoryitem", new PBDWBufferValue(PBDWBuffer.Primary), false);
				if (PBSystemFunctions.IsNull((PBAny)ls_item))
				{
					ls_item = "";
				}
				ls_item = PBSystemFunctions.Trim(ls_item);
				if (ls_item == (PBString)"")
				{
					this.rowfocuschanged(ll_row);
					PBWinFunctions.MessageBox("Error", "Item field cannot be empty.", new PBIconValue(PBIcon.StopSign));
					return new PBBoolean(false);
				}
				ls_unit = this.GetItemString(ll_row, "unitofmeasure", new PBDWBufferValue(PBDWBuffer.Primary), false);
				if (PBSystemFunctions.IsNull((PBAny)ls_unit))
				{
					ls_unit = "";
				}
				ls_unit = PBSystemFunctions.Trim(ls_unit);
				if (ls_unit == (PBString)"")
				{
					this.rowfocuschanged(ll_row);
					PBWinFunctions.MessageBox("Error", "U/M field cannot be empty.", new PBIconValue(PBIcon.StopSign));
					return new PBBoolean(false);
				}
				// Compares this row with every other row, giving quadratic work in the row count.
				// Other rows with a blank item or unit are ignored here; those rows fail their own
				// item or unit check when the outer loop reaches them.
				for (ll_other = (PBLong)new PBInt(1); ll_other <= ll_rows; ll_other++)
				{
					if (!(ll_other == ll_row))
					{
						ls_other_item = this.GetItemString(ll_other, "inventoryitem", new PBDWBufferValue(PBDWBuffer.Primary), false);
						if (PBSystemFunctions.IsNull((PBAny)ls_other_item))
						{
							ls_other_item = "";
						}
						ls_other_item = PBSystemFunctions.Trim(ls_other_item);
						if (!(ls_other_item == (PBString)""))
						{
							ls_other_unit = this.GetItemString(ll_other, "unitofmeasure", new PBDWBufferValue(PBDWBuffer.Primary), false);
							if (PBSystemFunctions.IsNull((PBAny)ls_other_unit))
							{
								ls_other_unit = "";
							}
							ls_other_unit = PBSystemFunctions.Trim(ls_other_unit);
							if (!(ls_other_unit == (PBString)""))
							{
								// A duplicate is the same trimmed item together with the same
								// trimmed unit. The same item with a different unit is allowed. If
								// rows 2 and 5 match, the error is raised while checking row 2, so
								// row 2 receives focus.
								if (ls_item == ls_other_item & ls_unit == ls_other_unit)
								{
									// Describe evaluates LookupDisplay so that the message shows
									// the item's display text for this row rather than its stored
									// value.
									ls_display = this.Describe((PBString)"Evaluate('LookupDisplay(inventoryitem)', " + PBSystemFunctions.String((PBAny)ll_row) + (PBString)")");
									this.rowfocuschanged(ll_row);
									PBWinFunctions.MessageBox("Error", ls_display + (PBString)" item has duplicated row in the list.", new PBIconValue(PBIcon.StopSign));
									return new PBBoolean(false);
								}
							}
						}
					}
				}
				// The quantity is read through the parent's dw_details reference and validated
				// after the duplicate check.
				ldc_qty.AssignFrom(((c__w_edit_transfer)this.Parent).dw_details.GetItemDecimal(ll_row, "orderquantity", new PBDWBufferValue(PBDWBuffer.Primary), false));
				if (PBSystemFunctions.IsNull((PBAny)ldc_qty))
				{
					ldc_qty.AssignFrom(new PBDecimal(new decimal(0)));
					this.rowfocuschanged(ll_row);
					PBWinFunctions.MessageBox("Error", "Transfer Qty field cannot be empty.", new PBIconValue(PBIcon.StopSign));
					return new PBBoolean(false);
				}
				this.AcceptText();
				// The threshold is zero written with one decimal place, so any quantity of 0 or
				// below is rejected.
				if (ldc_qty <= new PBDecimal(new decimal(0, 0, 0, false, 1)))
				{
					this.rowfocuschanged(ll_row);
					PBWinFunctions.MessageBox("Error", "Transfer Qty cannot be negative or zero.", new PBIconValue(PBIcon.StopSign));
					return new PBBoolean(false);
				}
			}
			// Reached only when every row has passed all checks.
			return new PBBoolean(true);
		}
	}
}
