/*
 * Rebuilds the purchase-order suggestion list in dw_list from the options on the form. ue_retrieve
 * reads the date range, the sales-average weeks and the desired-QOH and future-needs choices. It
 * retrieves rows for all locations or for one location picked from ids_locations, then computes
 * replenish. When exclusion is checked, it fills two session temp tables, reads
 * d_exclude_inventory and overrides replenish for matching items, with of_drop_temp_tables
 * cleaning up on each failure path. Non-US tax handling, a replenish filter and restoring focus to
 * the previously current item finish the event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Sybase.PowerBuilder;

public partial class c__w_generate_po : c__uo_window
{
	/// <summary>
	/// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. O'Brien
	/// becomes O''Brien. A null reference or a null Value is returned unchanged.
	/// </summary>
	private static global::Sybase.PowerBuilder.PBString of_sql_escape(global::Sybase.PowerBuilder.PBString as_value)
	{
		if (((object)as_value) == null || as_value.Value == null)
		{
			return as_value;
		}
		return new Sybase.PowerBuilder.PBString(as_value.Value.Replace("'", "''"));
	}
	
	/// <summary>
	/// Drops both temp tables used by ue_retrieve. Either may be missing, so errors are not reported.
	/// </summary>
	private void of_drop_temp_tables()
	{
		// Neither statement's result is checked, so a failed first drop still lets the second one
		// run.
		Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis, "DROP TABLE TMP_INVENTORYITEM", c__imdesktop.GetCurrentApplication().sqlca);
		Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis, "DROP TABLE TMP_DATE", c__imdesktop.GetCurrentApplication().sqlca);
	}
	
	/// <summary>
	/// Bound as the window's ue_retrieve event. It runs top to bottom and returns early with an
	/// empty list whenever a temp-table SQL step fails.
	/// </summary>
	[global::Sybase.PowerBuilder.PBEvent("ue_retrieve")]
	public virtual void ue_retrieve()
	{
		global::Sybase.PowerBuilder.PBDate weekstart = Sybase.PowerBuilder.PBDate.DefaultValue;
		
		global::Sybase.PowerBuilder.PBDate weekfinish = Sybase.PowerBuilder.PBDate.DefaultValue;
		
		global::Sybase.PowerBuilder.PBUnboundedDateArray weekdates = new Sybase.PowerBuilder.PBUnboundedDateArray();
		
		global::Sybase.PowerBuilder.PBInt ll_row = Sybase.PowerBuilder.PBInt.DefaultValue;
		
		global::Sybase.PowerBuilder.PBInt li_exclude_weeks = Sybase.PowerBuilder.PBInt.DefaultValue;
		
		global::Sybase.PowerBuilder.PBInt li_exclude_weeks_total = Sybase.PowerBuilder.PBInt.DefaultValue;
		
		global::Sybase.PowerBuilder.PBInt li_loop = Sybase.PowerBuilder.PBInt.DefaultValue;
		
		// Used as a 0/1 flag: it is passed to Retrieve and later decides whether replenish is
		// computed from desired_qoh.
		global::Sybase.PowerBuilder.PBInt li_desired_qoh = new Sybase.PowerBuilder.PBInt(0);
		
		// Both week counts stay at 1 unless the average-sales option is chosen, and they are
		// always passed to Retrieve.
		global::Sybase.PowerBuilder.PBInt il_last_weeks = Sybase.PowerBuilder.PBInt.DefaultValue;
		
		global::Sybase.PowerBuilder.PBInt il_future_weeks = Sybase.PowerBuilder.PBInt.DefaultValue;
		
		global::Sybase.PowerBuilder.PBInt li_future_need = Sybase.PowerBuilder.PBInt.DefaultValue;
		
		global::Sybase.PowerBuilder.PBInt li_pos = Sybase.PowerBuilder.PBInt.DefaultValue;
		
		global::Sybase.PowerBuilder.PBString ls_item_id = Sybase.PowerBuilder.PBString.DefaultValue;
		
		global::Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		
		global::Sybase.PowerBuilder.PBString ls_warehouseid = Sybase.PowerBuilder.PBString.DefaultValue;
		
		global::Sybase.PowerBuilder.PBLong ll_find = Sybase.PowerBuilder.PBLong.DefaultValue;
		
		global::Sybase.PowerBuilder.PBBoolean lb_exclude_inventory = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		
		global::Sybase.PowerBuilder.Win.PBDataStore lds_inventory_exclude = null;
		
		// The current item id is captured before Reset clears the rows, so the same item can
		// regain focus at the end.
		ll_row = (global::Sybase.PowerBuilder.PBInt)dw_list.GetRow();
		if ((bool)(ll_row > new Sybase.PowerBuilder.PBInt(0)))
		{
			ls_item_id = (global::Sybase.PowerBuilder.PBString)dw_list.Object["item_id", (global::Sybase.PowerBuilder.PBUInt)1, new Sybase.PowerBuilder.PBUnboundedLongArray(ll_row)];
		}
		// end if
		lb_exclude_inventory = (global::Sybase.PowerBuilder.PBBoolean)cbx_exclude_inventory.Checked;
		// Integer() converts the edit-mask text. Both values are used only when exclusion is
		// checked.
		li_exclude_weeks = (global::Sybase.PowerBuilder.PBInt)Sybase.PowerBuilder.PBSystemFunctions.Integer(em_exclude_weeks.Text);
		li_exclude_weeks_total = (global::Sybase.PowerBuilder.PBInt)Sybase.PowerBuilder.PBSystemFunctions.Integer(em_exclude_weeks_total.Text);
		il_last_weeks = new Sybase.PowerBuilder.PBInt(1);
		il_future_weeks = new Sybase.PowerBuilder.PBInt(1);
		// This range from the edit masks is used unless the average-sales or future-needs choices
		// below overwrite it.
		weekstart = (global::Sybase.PowerBuilder.PBDate)Sybase.PowerBuilder.PBSystemFunctions.Date(em_start_date.Text);
		weekfinish = (global::Sybase.PowerBuilder.PBDate)Sybase.PowerBuilder.PBSystemFunctions.Date(em_finish_date.Text);
		if ((bool)rb_desired_qoh.Checked)
		{
			li_desired_qoh = new Sybase.PowerBuilder.PBInt(1);
		}
		else if ((bool)rb_avg_sales.Checked)
		{
			il_last_weeks = (global::Sybase.PowerBuilder.PBInt)Sybase.PowerBuilder.PBSystemFunctions.Integer(em_last_weeks.Text);
			il_future_weeks = (global::Sybase.PowerBuilder.PBInt)Sybase.PowerBuilder.PBSystemFunctions.Integer(em_future_weeks.Text);
			weekfinish = (global::Sybase.PowerBuilder.PBDate)Sybase.PowerBuilder.PBSystemFunctions.Today();
			// The window ends today and starts il_last_weeks weeks back; e.g. il_last_weeks 4
			// gives a start 28 days before today.
			weekstart = (global::Sybase.PowerBuilder.PBDate)Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(weekfinish, (global::Sybase.PowerBuilder.PBInt)((global::Sybase.PowerBuilder.PBLong)(
			-il_last_weeks) * (global::Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(7)));
		}
		// end if
		if ((bool)cbx_include_future_needs.Checked)
		{
			li_future_need = new Sybase.PowerBuilder.PBInt(1);
		}
		else
		{
			li_future_need = new Sybase.PowerBuilder.PBInt(0);
			// This runs after the option branch, so without future needs the finish is today
			// whatever em_finish_date holds.
			weekfinish = (global::Sybase.PowerBuilder.PBDate)Sybase.PowerBuilder.PBSystemFunctions.Today();
		}
		// end if
		uf_visible_f_n();
		dw_list.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		// Removing the old filter keeps every retrieved row visible to the RowCount loops below;
		// the filter is set again near the end.
		dw_list.SetFilter(new Sybase.PowerBuilder.PBString(""));
		dw_list.Filter();
		dw_list.Reset();
		if ((bool)lb_exclude_inventory)
		{
			for (li_loop = new Sybase.PowerBuilder.PBInt(1); (bool)(li_loop <= li_exclude_weeks_total); li_loop += (global::Sybase.PowerBuilder.PBInt)(short)
			1)
			{
				// Extend grows the array to index li_loop, giving one date per past week. E.g. a
				// total of 3 stores today-7, today-14 and today-21 days.
				weekdates[weekdates.Extend((int)li_loop)] = Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(Sybase.PowerBuilder.PBSystemFunctions.Today(), (global::Sybase.PowerBuilder.PBInt)((
				global::Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-7) * (global::Sybase.PowerBuilder.PBLong)li_loop));
			}
		}
		// end if
		switch (ii_selected.Value)
		{
			// Selection 1 covers all locations. Any other value picks row ii_selected-1 of
			// ids_locations.
			case 1:
				if ((bool)ib_qbtrackbinlocation)
				{
					// GetChild binds idw_bin to the "bin" dropdown and returns -1 on failure. The
					// "1=2" filter hides every bin, since no single location applies.
					li_pos = (global::Sybase.PowerBuilder.PBInt)dw_list.GetChild<Sybase.PowerBuilder.PBDataWindowChild>(new Sybase.PowerBuilder.PBString("bin"), ref idw_bin);
					if ((bool)(li_pos != new Sybase.PowerBuilder.PBInt(-1)))
					{
						idw_bin.SetFilter(new Sybase.PowerBuilder.PBString("1=2"));
						idw_bin.Filter();
					}
					// end if
				}
				// end if
				dw_list.Retrieve(weekstart, weekfinish, li_future_need, new Sybase.PowerBuilder.PBString("%"), li_desired_qoh, il_last_weeks, il_future_weeks);
				// Generate Purchase Order From All Locations "all"
				ls_warehouseid = new Sybase.PowerBuilder.PBString("%");
				// In multi-location mode the location id is 0, otherwise 1. ls_warehouseid stays
				// "%" for the exclusion retrieve.
				if ((bool)c__gf_getqbmultilocationmode.gf_getqbmultilocationmode())
				{
					il_location_id = new Sybase.PowerBuilder.PBLong(0);
				}
				else
				{
					il_location_id = new Sybase.PowerBuilder.PBLong(1);
				}
				// end if
				break;
			default:
				// E.g. ii_selected 3 reads locationid from row 2. The same id, as a string,
				// becomes the warehouse argument for both retrievals.
				il_location_id = (global::Sybase.PowerBuilder.PBLong)ids_locations.GetItemNumber((global::Sybase.PowerBuilder.PBLong)ii_selected - new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("locationid"));
				ls_warehouseid = (global::Sybase.PowerBuilder.PBString)Sybase.PowerBuilder.PBSystemFunctions.String(il_location_id);
				if ((bool)ib_qbtrackbinlocation)
				{
					li_pos = (global::Sybase.PowerBuilder.PBInt)dw_list.GetChild<Sybase.PowerBuilder.PBDataWindowChild>(new Sybase.PowerBuilder.PBString("bin"), ref idw_bin);
					if ((bool)(li_pos != new Sybase.PowerBuilder.PBInt(-1)))
					{
						// Only bins whose locationid equals the selected location remain in the
						// dropdown.
						idw_bin.SetFilter(new Sybase.PowerBuilder.PBString("locationid= ") + Sybase.PowerBuilder.PBSystemFunctions.String(il_location_id));
						idw_bin.Filter();
					}
					// end if
				}
				// end if
				dw_list.Retrieve(weekstart, weekfinish, li_future_need, Sybase.PowerBuilder.PBSystemFunctions.String(il_location_id), li_desired_qoh, il_last_weeks, il_future_weeks);
				// Generate Purchase Order From Current Selective Location
				break;
		}
		// end choose
		if ((bool)(li_desired_qoh == new Sybase.PowerBuilder.PBInt(1)))
		{
			// RowCount is re-read on each pass. replenish = desired_qoh - qoh -
			// inventorydetails_po; e.g. 20, 5 and 3 give 12.
			for (li_loop = new Sybase.PowerBuilder.PBInt(1); (bool)(li_loop <= (global::Sybase.PowerBuilder.PBInt)dw_list.RowCount()); li_loop += (global::Sybase.PowerBuilder.PBInt)(short)
			1)
			{
				dw_list.Object["replenish", (global::Sybase.PowerBuilder.PBUInt)1, new Sybase.PowerBuilder.PBUnboundedLongArray(li_loop)] = (global::Sybase.PowerBuilder.PBDecimal)((
				global::Sybase.PowerBuilder.PBDecimal)((global::Sybase.PowerBuilder.PBDecimal)dw_list.Object["desired_qoh", (global::Sybase.PowerBuilder.PBUInt)
				1, new Sybase.PowerBuilder.PBUnboundedLongArray(li_loop)] - (global::Sybase.PowerBuilder.PBDecimal)dw_list.Object["qoh", (global::Sybase.PowerBuilder.PBUInt)
				1, new Sybase.PowerBuilder.PBUnboundedLongArray(li_loop)]) - (global::Sybase.PowerBuilder.PBDecimal)dw_list.Object["inventorydetails_po", (global::Sybase.PowerBuilder.PBUInt)1, new Sybase.PowerBuilder.PBUnboundedLongArray(li_loop)]);
			}
		}
		// end if
		if ((bool)lb_exclude_inventory)
		{
			// The temp tables are created only after dw_list is loaded, because they are filled
			// from its rows.
			ls_sql = new Sybase.PowerBuilder.PBString("CREATE LOCAL TEMPORARY TABLE TMP_INVENTORYITEM (inventoryitem varchar(100)) NOT TRANSACTIONAL");
			Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis, ls_sql.Value, c__imdesktop.GetCurrentApplication().sqlca);
			// gf_checksql tests the last SQL result. Nothing has been created yet, so a failure
			// only clears the list.
			if ((bool)!c__gf_checksql.gf_checksql(new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBInt(0)))
			{
				dw_list.Reset();
				return;
			}
		}
		// end if
		if ((bool)lb_exclude_inventory)
		{
			ls_sql = new Sybase.PowerBuilder.PBString("CREATE LOCAL TEMPORARY TABLE TMP_DATE (tr_date date) NOT TRANSACTIONAL");
			Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis, ls_sql.Value, c__imdesktop.GetCurrentApplication().sqlca);
			if ((bool)!c__gf_checksql.gf_checksql(new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBInt(0)))
			{
				// TMP_INVENTORYITEM may already exist here, so both tables are dropped before
				// leaving.
				of_drop_temp_tables();
				dw_list.Reset();
				return;
			}
		}
		// end if
		if ((bool)lb_exclude_inventory)
		{
			for (li_loop = new Sybase.PowerBuilder.PBInt(1); (bool)(li_loop <= (global::Sybase.PowerBuilder.PBInt)dw_list.RowCount()); li_loop += (global::Sybase.PowerBuilder.PBInt)(short)
			1)
			{
				// One insert per listed item, with the id escaped so a quote in it cannot end the
				// literal early.
				ls_sql = new Sybase.PowerBuilder.PBString("insert into TMP_INVENTORYITEM(inventoryitem) select '") + of_sql_escape((global::Sybase.PowerBuilder.PBString)dw_list.Object["item_id", (global::Sybase.PowerBuilder.PBUInt)1, new Sybase.PowerBuilder.PBUnboundedLongArray(li_loop)]) + new Sybase.PowerBuilder.PBString("'");
				Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis, ls_sql.Value, c__imdesktop.GetCurrentApplication().sqlca);
				if ((bool)!c__gf_checksql.gf_checksql(new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBInt(0)))
				{
					of_drop_temp_tables();
					dw_list.Reset();
					return;
				}
			}
			for (li_loop = new Sybase.PowerBuilder.PBInt(1); (bool)(li_loop <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(weekdates)); li_loop += (global::Sybase.PowerBuilder.PBInt)(short)
			1)
			{
				// Each week date is written as a yyyymmdd string literal into TMP_DATE.
				ls_sql = (global::Sybase.PowerBuilder.PBString)((global::Sybase.PowerBuilder.PBString)new Sybase.PowerBuilder.PBString("insert into TMP_DATE(tr_date) select '") + (global::Sybase.PowerBuilder.PBString)Sybase.PowerBuilder.PBSystemFunctions.String(weekdates[li_loop], new Sybase.PowerBuilder.PBString("yyyymmdd"))) + (global::Sybase.PowerBuilder.PBString)new Sybase.PowerBuilder.PBString("'");
				Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis, ls_sql.Value, c__imdesktop.GetCurrentApplication().sqlca);
				if ((bool)!c__gf_checksql.gf_checksql(new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBInt(0)))
				{
					of_drop_temp_tables();
					dw_list.Reset();
					return;
				}
			}
			// d_exclude_inventory retreive by string warehouse id
			lds_inventory_exclude = (global::Sybase.PowerBuilder.Win.PBDataStore)CreateInstance(typeof(global::Sybase.PowerBuilder.Win.PBDataStore));
			// The datastore is retrieved with ls_warehouseid, which is "%" for all locations or
			// the selected location id as a string.
			lds_inventory_exclude.DataObject = new Sybase.PowerBuilder.PBString("d_exclude_inventory");
			lds_inventory_exclude.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			lds_inventory_exclude.Retrieve(ls_warehouseid);
			// A failed retrieve leaves lds_inventory_exclude undestroyed on this early return.
			if ((bool)!c__gf_checksql.gf_checksql(new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBInt(0)))
			{
				of_drop_temp_tables();
				dw_list.Reset();
				return;
			}
			for (li_loop = new Sybase.PowerBuilder.PBInt(1); (bool)(li_loop <= (global::Sybase.PowerBuilder.PBInt)dw_list.RowCount()); li_loop += (global::Sybase.PowerBuilder.PBInt)(short)
			1)
			{
				// Find returns the matching row number, 0 when absent, or a negative value on
				// error; only positive results are used below.
				ll_find = (global::Sybase.PowerBuilder.PBLong)lds_inventory_exclude.Find((global::Sybase.PowerBuilder.PBString)(new Sybase.PowerBuilder.PBString("inventoryitem = '") + (global::Sybase.PowerBuilder.PBString)dw_list.Object["item_id", (global::Sybase.PowerBuilder.PBUInt)
				1, new Sybase.PowerBuilder.PBUnboundedLongArray(li_loop)] + new Sybase.PowerBuilder.PBString("'")), new Sybase.PowerBuilder.PBLong(1), (global::Sybase.PowerBuilder.PBLong)lds_inventory_exclude.RowCount());
				if ((bool)(ll_find > new Sybase.PowerBuilder.PBInt(0)))
				{
					// Items whose count_week reaches li_exclude_weeks get replenish =
					// inventorydetails_bo - inventorydetails_po - qoh, e.g. 10, 2 and 3 give 5.
					// Their future_needs is zeroed.
					if ((bool)((global::Sybase.PowerBuilder.PBInt)((global::Sybase.PowerBuilder.PBLong)lds_inventory_exclude.Object["count_week", (global::Sybase.PowerBuilder.PBUInt)1, new Sybase.PowerBuilder.PBUnboundedLongArray(ll_find)]) >= li_exclude_weeks))
					{
						dw_list.Object["replenish", (global::Sybase.PowerBuilder.PBUInt)1, new Sybase.PowerBuilder.PBUnboundedLongArray(li_loop)] = (global::Sybase.PowerBuilder.PBDecimal)((
						global::Sybase.PowerBuilder.PBDecimal)((global::Sybase.PowerBuilder.PBDecimal)dw_list.Object["inventorydetails_bo", (global::Sybase.PowerBuilder.PBUInt)
						1, new Sybase.PowerBuilder.PBUnboundedLongArray(li_loop)] - (global::Sybase.PowerBuilder.PBDecimal)dw_list.Object["inventorydetails_po", (global::Sybase.PowerBuilder.PBUInt)
						1, new Sybase.PowerBuilder.PBUnboundedLongArray(li_loop)]) - (global::Sybase.PowerBuilder.PBDecimal)dw_list.Object["qoh", (global::Sybase.PowerBuilder.PBUInt)
						1, new Sybase.PowerBuilder.PBUnboundedLongArray(li_loop)]);
						dw_list.Object["future_needs", (global::Sybase.PowerBuilder.PBUInt)1, new Sybase.PowerBuilder.PBUnboundedLongArray(li_loop)] = new Sybase.PowerBuilder.PBDecimal(0.0m);
					}
					// end if
				}
				// end if
			}
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_inventory_exclude);
			// On a failed drop, of_drop_temp_tables tries to drop both tables again before
			// returning.
			ls_sql = new Sybase.PowerBuilder.PBString("DROP TABLE TMP_INVENTORYITEM");
			Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis, ls_sql.Value, c__imdesktop.GetCurrentApplication().sqlca);
			if ((bool)!c__gf_checksql.gf_checksql(new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBInt(0)))
			{
				of_drop_temp_tables();
				dw_list.Reset();
				return;
			}
			// Reached only after TMP_INVENTORYITEM was dropped, so a failure here retries both
			// drops without checking either.
			ls_sql = new Sybase.PowerBuilder.PBString("DROP TABLE TMP_DATE");
			Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis, ls_sql.Value, c__imdesktop.GetCurrentApplication().sqlca);
			if ((bool)!c__gf_checksql.gf_checksql(new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBInt(0)))
			{
				of_drop_temp_tables();
				dw_list.Reset();
				return;
			}
		}
		// end if
		if ((bool)(ib_taxenabled & !(qbcountry == new Sybase.PowerBuilder.PBString("US"))))
		{
			// add tax code to each line item
			for (li_loop = new Sybase.PowerBuilder.PBInt(1); (bool)(li_loop <= (global::Sybase.PowerBuilder.PBInt)dw_list.RowCount()); li_loop += (global::Sybase.PowerBuilder.PBInt)(short)
			1)
			{
				// Tax codes are assigned per row only when tax is enabled and the company country
				// is not US.
				uf_assign_taxcode(li_loop);
			}
		}
		// end if
		if ((bool)(c__gf_getconfigvalue.gf_getconfigvalue(new Sybase.PowerBuilder.PBString("Is.Tax.Included.By.Default")) == new Sybase.PowerBuilder.PBString("true") & !(qbcountry == new Sybase.PowerBuilder.PBString("US"))))
		{
			
			// The config value must equal the exact string "true"; any other value skips the
			// per-row tax-inclusive rate update.
			for (li_loop = new Sybase.PowerBuilder.PBInt(1); (bool)(li_loop <= (global::Sybase.PowerBuilder.PBInt)dw_list.RowCount()); li_loop += (global::Sybase.PowerBuilder.PBInt)(short)
			1)
			{
				uf_set_item_rate_with_taxes(li_loop);
			}
		}
		// end if
		if ((bool)(li_future_need == new Sybase.PowerBuilder.PBInt(1)))
		{
			// With future needs, rows stay visible if either quantity is positive; otherwise only
			// a positive replenish keeps a row.
			dw_list.SetFilter(new Sybase.PowerBuilder.PBString("replenish > 0.0 or future_needs > 0.0"));
		}
		else
		{
			dw_list.SetFilter(new Sybase.PowerBuilder.PBString("replenish > 0.0"));
		}
		// end if
       	dw_list.Filter();
			// ii_first_retrieve is set to 1 after each completed retrieval; early returns leave it
			// unchanged.
			ii_first_retrieve = new Sybase.PowerBuilder.PBInt(1);
		// Searches the filtered rows for the item captured before Reset.
		ll_find = (global::Sybase.PowerBuilder.PBLong)dw_list.Find(new Sybase.PowerBuilder.PBString("item_id='") + ls_item_id + (global::Sybase.PowerBuilder.PBString)new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBLong(1), 
		dw_list.RowCount());
		//	  	if row was not found then reset focus to beginning of dw
		if ((bool)(ll_find < new Sybase.PowerBuilder.PBInt(1) | ll_find > (global::Sybase.PowerBuilder.PBLong)dw_list.RowCount()))
		{
			// A result of 0 (not found), a negative error or a row beyond RowCount falls back to
			// row 1.
			ll_find = new Sybase.PowerBuilder.PBInt(1);
		}
		// end if
		cbx_checkall.Enabled = (global::Sybase.PowerBuilder.PBBoolean)(dw_list.RowCount() > new Sybase.PowerBuilder.PBInt(0));
		// Check-all is always cleared after a retrieve, and it is enabled only when at least one
		// row survived the filter.
		cbx_checkall.Checked = new Sybase.PowerBuilder.PBBoolean(false);
		// The event handler is called directly with the chosen row, so focus-dependent handling
		// runs for it.
		dw_list.rowfocuschanged(ll_find);
	}
}
