/*
 * Line-item DataWindow of the transfer editor: it adds and deletes lines, resolves a typed item by
 * ListID or by name, fills description, unit, conversion ratio and stock figures from the item and
 * unit child lists and from Inventory queries, rescales quantities when the unit changes, checks
 * requested quantities against free stock on fill transfers, and validates lines before saving.
 * Its state lives on the parent editor (is_type, ib_read_only, ib_ischanged, idwc_items, idwc_um,
 * locations, is_inventoryitem), reached by casting Parent. An item edit posts ue_set_item, which
 * calls ue_get_baseunit_um, ue_get_conversion_ratio, ue_filter_um and ue_set_baseunit_qoh in that
 * order. rowfocuschanged doubles as a helper that moves to a row and highlights it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PB = Sybase.PowerBuilder;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;
public partial class c__uo_edit_transfer_ml {

[PB.PBFieldInfoCollection("Y", 248, typeof(PBInt), "Width", 3831, typeof(PBInt), "Height", 1408, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "BringToTop", true, typeof(PBBoolean), "Title", "none", typeof(PBString), "Border", false, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean))]
public class c__dw_details : PBDataWindow {

	#region ---------- Constructors and Destructors ----------

	public c__dw_details() {
		this._init();
	}

	#endregion // ---------- Constructors and Destructors ----------

	#region ---------- Methods ----------

	/// <summary>
	/// Widens each drop-down DataWindow column's list so its longest display value fits, estimating
	/// 36 units per character. Example: a column 500 wide whose longest entry has 20 characters
	/// needs 720, so PercentWidth becomes 100 × 720 / 500 + 1 = 145 and the child's display column
	/// is set to 720. Returns -1 when the column count cannot be read, otherwise 1.
	/// </summary>
	[PB.PBEvent("ue_fit_dwc")]
	public virtual PBInt ue_fit_dwc() {
		PBString ls_column_name = PBString.DefaultValue;
		PBString ls_column = PBString.DefaultValue;
		PBString ls_dddw_display_column = PBString.DefaultValue;
		PBString ls_screen_text = PBString.DefaultValue;
		PBLong ll_column_counter = PBLong.DefaultValue;
		PBLong li_dddw_char_length = PBLong.DefaultValue;
		PBLong ll_column_width = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_counter = PBLong.DefaultValue;
		PBLong ll_find_result = PBLong.DefaultValue;
		PBLong ll_max_column = PBLong.DefaultValue;
		PBLong ll_screen_char_width = PBLong.DefaultValue;
		PBDataWindowChild ldwc_dddw_search_box = ((PBSession.GetCurrentSession()).CreateInstance(typeof(PBDataWindowChild)) as PBDataWindowChild);

		ll_screen_char_width = 36;
		// Describe returns "!" or "?" for an invalid or unset property; those, nulls and
		// non-numbers all make the count unusable.
		ls_column = this.Describe("DataWindow.Column.Count");
		if ((PBBoolean)PBSystemFunctions.IsNull(ls_column)) {
			ls_column = "";
		}
		ls_column = PBSystemFunctions.Trim(ls_column);
		if ((PBBoolean)(ls_column == "!" | ls_column == "?")) {
			ls_column = "";
		}
		if ((PBBoolean)(PBSystemFunctions.IsNumber(ls_column) == false)) {
			ls_column = "";
		}
		if ((PBBoolean)(ls_column == "")) {
			return -1;
		}
		ll_max_column = PBSystemFunctions.Long(ls_column);
		for (ll_column_counter = 1; ll_column_counter <= ll_max_column; ll_column_counter += 1){
			ls_column = this.Describe("#" + PBSystemFunctions.String(ll_column_counter) + ".Edit.Style");
			if ((PBBoolean)PBSystemFunctions.IsNull(ls_column)) {
				ls_column = "";
			}
			ls_column = PBSystemFunctions.Trim(PBSystemFunctions.Lower(ls_column));
			if ((PBBoolean)(ls_column == "!" | ls_column == "?")) {
				ls_column = "";
			}
			// Only columns whose edit style is dddw are resized; all other styles are skipped.
			if ((ls_column != "") && (ls_column == "dddw")) {
				ls_column = this.Describe("#" + PBSystemFunctions.String(ll_column_counter) + ".Name");
				if ((PBBoolean)PBSystemFunctions.IsNull(ls_column)) {
					ls_column = "";
				}
				ls_column = PBSystemFunctions.Trim(ls_column);
				if ((PBBoolean)(ls_column == "!" | ls_column == "?")) {
					ls_column = "";
				}
				if ((PBBoolean)(ls_column != "")) {
					ls_column_name = ls_column;
					ls_column = this.Describe(ls_column_name + ".Width");
					if ((PBBoolean)PBSystemFunctions.IsNull(ls_column)) {
						ls_column = "";
					}
					ls_column = PBSystemFunctions.Trim(ls_column);
					if ((PBBoolean)(ls_column == "!" | ls_column == "?")) {
						ls_column = "";
					}
					if ((PBBoolean)(PBSystemFunctions.IsNumber(ls_column) == false)) {
						ls_column = "";
					}
					if ((PBBoolean)(ls_column != "")) {
						ll_column_width = PBSystemFunctions.Long(ls_column);
						this.GetChild(ls_column_name, ref ldwc_dddw_search_box);
						ll_count = ldwc_dddw_search_box.RowCount();
						// Empty child lists are skipped, since their longest display length would
						// be 0.
						if ((PBBoolean)(ll_count > 0)) {
							ls_column = this.Describe(ls_column_name + ".DDDW.DisplayColumn");
							if ((PBBoolean)PBSystemFunctions.IsNull(ls_column)) {
								ls_column = "";
							}
							ls_column = PBSystemFunctions.Trim(ls_column);
							if ((PBBoolean)(ls_column == "!" | ls_column == "?")) {
								ls_column = "";
							}
							if ((ls_column != "") && (ls_column != "")) {
								ls_dddw_display_column = ls_column;
								li_dddw_char_length = 0;
								for (ll_counter = 1; ll_counter <= ll_count; ll_counter += 1){
									ls_screen_text = ldwc_dddw_search_box.GetItemString(ll_counter, ls_dddw_display_column);
									if ((PBBoolean)PBSystemFunctions.IsNull(ls_screen_text)) {
										ls_screen_text = "";
									}
									ls_screen_text = PBSystemFunctions.Trim(ls_screen_text);
									// Lengths are measured after trimming, and blank entries are
									// not counted.
									if ((ls_screen_text != "") && (PBSystemFunctions.Len(ls_screen_text) > li_dddw_char_length)) {
										li_dddw_char_length = PBSystemFunctions.Len(ls_screen_text);
									}
								}
								// Lists that already fit keep their width and PercentWidth.
								if ((PBBoolean)(ll_column_width < ll_screen_char_width * li_dddw_char_length)) {
									ll_find_result = (PBLong)((PBDouble)100 * ((PBDouble)ll_screen_char_width * li_dddw_char_length / (PBDouble)ll_column_width) + 1);
									ll_column_width = ll_screen_char_width * li_dddw_char_length;
									this.Modify(ls_column_name + ".DDDW.PercentWidth=" + PBSystemFunctions.String(ll_find_result));
									ldwc_dddw_search_box.Modify(ls_dddw_display_column + ".Width=" + PBSystemFunctions.String(ll_column_width));
								}
							}
						}
					}
				}
			}
		}
		return 1;
	}

	/// <summary>
	/// Limits idwc_um to the units of one unit-of-measure set, or shows every row when the set is
	/// blank; returns -1 when the list is invalid or has no rows at all, otherwise 1.
	/// </summary>
	[PB.PBEvent("ue_filter_um")]
	public virtual PBInt ue_filter_um(PBString as_unitofmeasureset) {
		if ((PBBoolean)PBSystemFunctions.IsNull(as_unitofmeasureset)) {
			as_unitofmeasureset = "";
		}
		as_unitofmeasureset = PBSystemFunctions.Trim(as_unitofmeasureset);
		if ((PBBoolean)(PBSystemFunctions.IsValid((PBPowerObject)((c__uo_edit_transfer_ml)this.Parent).idwc_um) == false)) {
			return new PBInt(-1);
		}
		// Returns -1 when the unit list holds no rows, counting rows hidden by its current filter.
		if ((PBBoolean)(((c__uo_edit_transfer_ml)this.Parent).idwc_um.RowCount() + ((c__uo_edit_transfer_ml)this.Parent).idwc_um.FilteredCount() <= 0)) {
			return new PBInt(-1);
		}
		// "0 <> 1" is true for every row, so a blank set undoes an earlier set filter.
		if ((PBBoolean)(as_unitofmeasureset == "")) {
			((c__uo_edit_transfer_ml)this.Parent).idwc_um.SetFilter("0 <> 1");
		} else {
			((c__uo_edit_transfer_ml)this.Parent).idwc_um.SetFilter("unitofmeasureset = '" + as_unitofmeasureset + "'");
		}
		((c__uo_edit_transfer_ml)this.Parent).idwc_um.Filter();
		return new PBInt(1);
	}

	/// <summary>
	/// Fills a line's stock figures: qoh from the source location's QuantityOnHand, and
	/// inventory_quantityonhand and filledquantity from a second value that depends on is_type.
	/// Returns -1 for invalid arguments or a SQL failure, leaving the row unchanged, otherwise 1.
	/// </summary>
	[PB.PBEvent("ue_set_baseunit_qoh")]
	public virtual PBInt ue_set_baseunit_qoh(PBLong al_row, PBString as_inventory_item_id, PBLong al_fill_location_id, PBLong al_receive_location_id) {
		PBDecimal ld_qoh_source = new PBDecimal(new decimal(0), 4);
		PBDecimal ld_qoh_receive = new PBDecimal(new decimal(0), 4);
		IPBValue[] lpv_output;

		if ((PBBoolean)PBSystemFunctions.IsNull(al_row)) {
			al_row = 0;
		}
		// A null row counts as 0 and is rejected with the other non-positive rows.
		if ((PBBoolean)(al_row <= 0)) {
			return new PBInt(-1);
		}
		if ((PBBoolean)PBSystemFunctions.IsNull(as_inventory_item_id)) {
			as_inventory_item_id = "";
		}
		as_inventory_item_id = PBSystemFunctions.Trim(as_inventory_item_id);
		if ((PBBoolean)(as_inventory_item_id == "")) {
			return new PBInt(-1);
		}
		// The two location IDs are only checked for null; the source query uses the editor's
		// il_location_id_source, and al_receive_location_id is read only on fill transfers.
		if ((PBBoolean)PBSystemFunctions.IsNull(al_fill_location_id)) {
			return new PBInt(-1);
		}
		if ((PBBoolean)PBSystemFunctions.IsNull(al_receive_location_id)) {
			return new PBInt(-1);
		}
		lpv_output = new IPBValue[] { ld_qoh_source };
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select \"Inventory\".\"QuantityOnHand\"     from \"Inventory\"    WHERE \"Inventory\".\"LocationID\" = ", " and \"Inventory\".\"InventoryItem\" = ", " " }, new IPBValue[] { ((c__uo_edit_transfer_ml)this.Parent).il_location_id_source, as_inventory_item_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ((c__uo_edit_transfer_ml)this.Parent).il_location_id_source, as_inventory_item_id }, lpv_output, new PBDataType[] { PBDataType.PBDecimal }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		ld_qoh_source = (PBDecimal)lpv_output[0];
		// Any non-zero SQLCode fails here, including 100, so an item with no Inventory row at the
		// source gets no figures at all.
		if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)) {
			PBSystemFunctions.MessageBox("Error", "Can not receive QOH. SQL Error:\n\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, PBIcon.Information);
			return new PBInt(-1);
		}
		// Fill transfers read on-hand stock at the receiving location, where a missing row counts
		// as 0; other types read the fill quantity already recorded for the item on this transfer.
		if ((PBBoolean)(((c__uo_edit_transfer_ml)this.Parent).is_type == "fill")) {
			lpv_output = new IPBValue[] { ld_qoh_receive };
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select \"Inventory\".\"QuantityOnHand\"     from \"Inventory\"    WHERE \"Inventory\".\"LocationID\" = ", " and \"Inventory\".\"InventoryItem\" = ", " " }, new IPBValue[] { al_receive_location_id, as_inventory_item_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { al_receive_location_id, as_inventory_item_id }, lpv_output, new PBDataType[] { PBDataType.PBDecimal }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			ld_qoh_receive = (PBDecimal)lpv_output[0];
			if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == 100)) {
				ld_qoh_receive = new PBDecimal(new decimal(0), 4);
			}
			if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode < 0)) {
				PBSystemFunctions.MessageBox("Error", "Can not receive QOH. SQL Error:\n\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, PBIcon.Information);
				return new PBInt(-1);
			}
		} else {
			lpv_output = new IPBValue[] { ld_qoh_receive };
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select \"transferitem\".\"fillquantity\"     from \"transferitem\"    join \"transfer\" on \"transfer\".\"listid\" = \"transferitem\".\"transferid\"    where \"transfer\".\"listid\" = ", "    and \"transferitem\".\"inventoryitem\" = ", " " }, new IPBValue[] { ((c__uo_edit_transfer_ml)this.Parent).is_transfer_id, as_inventory_item_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ((c__uo_edit_transfer_ml)this.Parent).is_transfer_id, as_inventory_item_id }, lpv_output, new PBDataType[] { PBDataType.PBDecimal }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			ld_qoh_receive = (PBDecimal)lpv_output[0];
			// Here a missing transferitem row (SQLCode 100) is an error as well.
			if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)) {
				PBSystemFunctions.MessageBox("Error", "Can not get fill Qty. SQL Error:\n\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, PBIcon.Information);
				return new PBInt(-1);
			}
		}
		// The second value goes into both inventory_quantityonhand and filledquantity.
		this.SetItem(al_row, "qoh", ld_qoh_source);
		this.SetItem(al_row, "inventory_quantityonhand", ld_qoh_receive);
		this.SetItem(al_row, "filledquantity", ld_qoh_receive);
		return new PBInt(1);
	}

	/// <summary>
	/// Opens w_current_availability for a line, passing location, item ListID and unit in st_param;
	/// the location is the header's fill location for fill transfers and its receive location
	/// otherwise. Returns 0 in read-only mode, -1 when the row, header, location, item or unit is
	/// missing, and 1 after opening the window.
	/// </summary>
	[PB.PBEvent("ue_current_availability")]
	public virtual PBInt ue_current_availability(PBLong al_row) {
		PBString ls_inventory_item = PBString.DefaultValue;
		PBString ls_unit = PBString.DefaultValue;
		PBLong ll_location = PBLong.DefaultValue;
		c__st_param lst_param = ((PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_param)) as c__st_param);

		// Read-only editors never open the window.
		if ((PBBoolean)((c__uo_edit_transfer_ml)this.Parent).ib_read_only) {
			return new PBInt(0);
		}
		if ((PBBoolean)PBSystemFunctions.IsNull(al_row)) {
			al_row = 0;
		}
		// The row must lie within 1..RowCount; a null row counts as 0 and is rejected.
		if ((PBBoolean)(al_row <= 0 | this.RowCount() < al_row)) {
			return new PBInt(-1);
		}
		if ((PBBoolean)(((c__uo_edit_transfer_ml)this.Parent).dw_header.RowCount() != 1)) {
			return new PBInt(-1);
		}
		if ((PBBoolean)(((c__uo_edit_transfer_ml)this.Parent).is_type == "fill")) {
			ll_location = (PBLong)((c__uo_edit_transfer_ml)this.Parent).dw_header.GetItemNumber(1, "filllocationid");
		} else {
			ll_location = (PBLong)((c__uo_edit_transfer_ml)this.Parent).dw_header.GetItemNumber(1, "recvlocationid");
		}
		if ((PBBoolean)PBSystemFunctions.IsNull(ll_location)) {
			return new PBInt(-1);
		}
		lst_param.location_id = ll_location;
		ls_inventory_item = this.GetItemString(al_row, "inventoryitem");
		if ((PBBoolean)PBSystemFunctions.IsNull(ls_inventory_item)) {
			ls_inventory_item = "";
		}
		ls_inventory_item = PBSystemFunctions.Trim(ls_inventory_item);
		if ((PBBoolean)(ls_inventory_item == "")) {
			return new PBInt(-1);
		}
		lst_param.list_id = ls_inventory_item;
		ls_unit = this.GetItemString(al_row, "unitofmeasure");
		if ((PBBoolean)PBSystemFunctions.IsNull(ls_unit)) {
			ls_unit = "";
		}
		ls_unit = PBSystemFunctions.Trim(ls_unit);
		if ((PBBoolean)(ls_unit == "")) {
			return new PBInt(-1);
		}
		lst_param.unit = ls_unit;
		PBSystemFunctions.OpenWithParm(ref c__imdesktop.GetCurrentApplication().w_current_availability, lst_param);
		return new PBInt(1);
	}

	/// <summary>
	/// Appends one line per row of d_transfer_items_replenish. Runs only when a replenish flag is
	/// set and is_mode is "fill", returning -1 otherwise; on success it returns the number of the
	/// last row inserted.
	/// </summary>
	[PB.PBEvent("ue_replenish_items")]
	public virtual PBLong ue_replenish_items() {
		PBString ls_inventoryitem = PBString.DefaultValue;
		PBString ls_description = PBString.DefaultValue;
		PBString ls_unitofmeasureset = PBString.DefaultValue;
		PBString ls_unitofmeasure = PBString.DefaultValue;
		PBLong ll_data_count = PBLong.DefaultValue;
		PBLong ll_counter = PBLong.DefaultValue;
		PBLong ll_new_row = PBLong.DefaultValue;
		PBDecimal ld_transfer_qty = new PBDecimal(new decimal(0), 4);
		PBDecimal ld_qoh = new PBDecimal(new decimal(0), 4);
		PBDecimal ld_qoh_inv = new PBDecimal(new decimal(0), 4);
		PBDecimal ld_conversionratio = new PBDecimal(new decimal(0), 4);
		PBDecimal ld_transfer_qty_wo_um = new PBDecimal(new decimal(0), 4);
		PBDecimal ld_qty_on_so = new PBDecimal(new decimal(0), 4);
		c__uo_datastore lds_replenish = null;
		PBLong ll_sale_rate = 0;

		if ((PBBoolean)(!((c__uo_edit_transfer_ml)this.Parent).ib_replenish_sales_rates & !((c__uo_edit_transfer_ml)this.Parent).ib_replenish_desired)) {
			return new PBLong(-1);
		}
		// Sales rates win when both flags are set: argument 0 for sales rates, 1 for the desired
		// quantity.
		if ((PBBoolean)((c__uo_edit_transfer_ml)this.Parent).ib_replenish_sales_rates) {
			ll_sale_rate = 0;
		} else {
			ll_sale_rate = 1;
		}
		if ((PBBoolean)(((c__uo_edit_transfer_ml)this.Parent).is_mode != "fill")) {
			return new PBLong(-1);
		}
		lds_replenish = (c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore));
		lds_replenish.DataObject = "d_transfer_items_replenish";
		lds_replenish.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		// Retrieval arguments in order: begin date, end date, sale-rate flag, receiving location
		// (il_location_id), source location (il_location_id_source).
		lds_replenish.Retrieve(((c__uo_edit_transfer_ml)this.Parent).id_begin_date, new PBAny[] { ((c__uo_edit_transfer_ml)this.Parent).id_end_date, ll_sale_rate, ((c__uo_edit_transfer_ml)this.Parent).il_location_id, ((c__uo_edit_transfer_ml)this.Parent).il_location_id_source });
		ll_data_count = lds_replenish.RowCount();
		for (ll_counter = 1; ll_counter <= ll_data_count; ll_counter += 1){
			ls_inventoryitem = lds_replenish.GetItemString(ll_counter, "inventorydetails_listid");
			if ((PBBoolean)PBSystemFunctions.IsNull(ls_inventoryitem)) {
				ls_inventoryitem = "";
			}
			ls_inventoryitem = PBSystemFunctions.Trim(ls_inventoryitem);
			// Rows without an item ListID are skipped.
			if ((ls_inventoryitem != "") && (ls_inventoryitem != "")) {
				ls_description = lds_replenish.GetItemString(ll_counter, "description");
				if ((PBBoolean)PBSystemFunctions.IsNull(ls_description)) {
					ls_description = "";
				}
				ls_description = PBSystemFunctions.Trim(ls_description);
				ls_unitofmeasureset = lds_replenish.GetItemString(ll_counter, "inventorydetails_unitofmeasureset");
				if ((PBBoolean)PBSystemFunctions.IsNull(ls_unitofmeasureset)) {
					ls_unitofmeasureset = "";
				}
				ls_unitofmeasureset = PBSystemFunctions.Trim(ls_unitofmeasureset);
				ls_unitofmeasure = lds_replenish.GetItemString(ll_counter, "unitofmeasuresetitem_unitofmeasure");
				if ((PBBoolean)PBSystemFunctions.IsNull(ls_unitofmeasure)) {
					ls_unitofmeasure = "";
				}
				ls_unitofmeasure = PBSystemFunctions.Trim(ls_unitofmeasure);
				ld_transfer_qty.AssignFrom(lds_replenish.GetItemDecimal(ll_counter, "transfer_qty"));
				if ((PBBoolean)PBSystemFunctions.IsNull(ld_transfer_qty)) {
					ld_transfer_qty.AssignFrom(new PBDecimal(new decimal(0)));
				}
				ld_qoh_inv.AssignFrom(lds_replenish.GetItemDecimal(ll_counter, "inventory_main_qoh"));
				if ((PBBoolean)PBSystemFunctions.IsNull(ld_qoh_inv)) {
					ld_qoh_inv.AssignFrom(new PBDecimal(new decimal(0)));
				}
				ld_qoh.AssignFrom(lds_replenish.GetItemDecimal(ll_counter, "qoh"));
				if ((PBBoolean)PBSystemFunctions.IsNull(ld_qoh)) {
					ld_qoh.AssignFrom(new PBDecimal(new decimal(0)));
				}
				ld_conversionratio.AssignFrom(lds_replenish.GetItemDecimal(ll_counter, "unitofmeasuresetitem_conversionratio"));
				// A missing conversion ratio defaults to 1, so the quantity passes through
				// unchanged.
				if ((PBBoolean)PBSystemFunctions.IsNull(ld_conversionratio)) {
					ld_conversionratio.AssignFrom(new PBDecimal(new decimal(1)));
				}
				ld_qty_on_so.AssignFrom(lds_replenish.GetItemDecimal(ll_counter, "inventory_main_on_so"));
				if ((PBBoolean)PBSystemFunctions.IsNull(ld_qty_on_so)) {
					ld_qty_on_so.AssignFrom(new PBDecimal(new decimal(0)));
				}
				ll_new_row = this.InsertRow(0);
				this.SetItem(ll_new_row, "inventoryitem", ls_inventoryitem);
				// lineid is Today() formatted with a date-time mask followed by the row number, so
				// lines inserted in the same call still differ.
				this.SetItem(ll_new_row, "lineid", PBSystemFunctions.String(PBSystemFunctions.Today(), "mmddyyyyhhmmssffffff") + PBSystemFunctions.String(ll_new_row));
				this.SetItem(ll_new_row, "description", ls_description);
				this.SetItem(ll_new_row, "unitofmeasureset", ls_unitofmeasureset);
				this.SetItem(ll_new_row, "unitofmeasure", ls_unitofmeasure);
				this.SetItem(ll_new_row, "orderquantity", ld_transfer_qty);
				// orderquantity and replenish both end as the retrieved quantity divided by the
				// unit's ratio: transfer_qty 24 with ratio 12 gives 2.
				ld_transfer_qty_wo_um.AssignFrom(ld_transfer_qty / ld_conversionratio);
				this.SetItem(ll_new_row, "orderquantity", ld_transfer_qty_wo_um);
				this.SetItem(ll_new_row, "replenish", ld_transfer_qty_wo_um);
				// qoh is filled from inventory_main_qoh, and inventory_quantityonhand from the
				// datastore's qoh column.
				this.SetItem(ll_new_row, "qoh", ld_qoh_inv);
				this.SetItem(ll_new_row, "inventory_quantityonhand", ld_qoh);
				this.SetItem(ll_new_row, "conversionratio", ld_conversionratio);
				this.SetItem(ll_new_row, "fill_qty_on_sales_orders", ld_qty_on_so);
				// An empty parent marks each inserted line as a top-level row for ue_delete_item.
				this.SetItem(ll_new_row, "parent", "");
			}
		}
		this.SetColumn("orderquantity");
		this.SetFocus();
		// The datastore is freed once its values have been copied into this DataWindow's rows.
		PBSession.CurrentSession.DestroyObject(lds_replenish);
		// Focus ends on the header after the pending edit is committed.
		this.AcceptText();
		((c__uo_edit_transfer_ml)this.Parent).dw_header.SetFocus();
		return ll_new_row;
	}

	/// <summary>
	/// Checks the lines before saving and returns false at the first problem, after focusing the
	/// offending row and showing a message. There must be at least one line, and every line needs
	/// an item and a unit. Outside receive, an item-and-unit pair may appear only once and each
	/// quantity must be present and above 0. For receive, no quantity may be negative and at least
	/// one must be positive.
	/// </summary>
	[PB.PBEvent("ue_validate")]
	public virtual PBBoolean ue_validate() {
		PBString ls_inventoryitem = PBString.DefaultValue;
		PBString ls_inventoryitem_dup = PBString.DefaultValue;
		PBString ls_inventoryitem_dup_desc = PBString.DefaultValue;
		PBString ls_inventoryitem_um = PBString.DefaultValue;
		PBString ls_inventoryitem_um_dup = PBString.DefaultValue;
		PBDecimal ld_orderquantity = new PBDecimal(new decimal(0), 4);
		PBLong ll_counter = PBLong.DefaultValue;
		PBLong ll_counter2 = PBLong.DefaultValue;
		PBLong ll_rows = PBLong.DefaultValue;

		// A pending edit that fails column validation stops the check at once.
		if ((PBBoolean)(this.AcceptText() != 1)) {
			return false;
		}
		ll_rows = this.RowCount();
		if ((PBBoolean)(ll_rows <= 0)) {
			PBSystemFunctions.MessageBox("Error", "Cannot record a blank transaction", PBIcon.Information);
			return false;
		}
		if ((PBBoolean)(PBSystemFunctions.Lower(((c__uo_edit_transfer_ml)this.Parent).is_type) == "receive")) {
			// For receive, ll_rows is overwritten with the result of a Find and set back to the
			// row count after these checks.
			ll_rows = ((c__uo_edit_transfer_ml)this.Parent).dw_details.Find("orderquantity < 0", 1, this.RowCount());
			// Find returns the first row with a negative quantity, or 0 when there is none.
			if ((PBBoolean)(ll_rows > 0)) {
				this.rowfocuschanged(ll_rows);
				PBSystemFunctions.MessageBox("Error", "The system doesn’t accept negative Receive Qty values", PBIcon.Information);
				return false;
			}
			// At least one positive line is required; zero-quantity lines pass on their own.
			ll_rows = ((c__uo_edit_transfer_ml)this.Parent).dw_details.Find("orderquantity > 0", 1, this.RowCount());
			if ((PBBoolean)(ll_rows < 1)) {
				PBSystemFunctions.MessageBox("Error", "Cannot record a blank transaction", PBIcon.Information);
				return false;
			}
			ll_rows = this.RowCount();
		}
		// Each row is compared with every other row, so n lines cost about n² comparisons, and a
		// duplicate pair is reported at the lower of its two rows.
		for (ll_counter = 1; ll_counter <= ll_rows; ll_counter += 1){
			ls_inventoryitem = this.GetItemString(ll_counter, "inventoryitem");
			if ((PBBoolean)PBSystemFunctions.IsNull(ls_inventoryitem)) {
				ls_inventoryitem = "";
			}
			ls_inventoryitem = PBSystemFunctions.Trim(ls_inventoryitem);
			if ((PBBoolean)(ls_inventoryitem == "")) {
				this.rowfocuschanged(ll_counter);
				PBSystemFunctions.MessageBox("Error", "Item field cannot be empty.", PBIcon.Information);
				return false;
			}
			ls_inventoryitem_um = this.GetItemString(ll_counter, "unitofmeasure");
			if ((PBBoolean)PBSystemFunctions.IsNull(ls_inventoryitem_um)) {
				ls_inventoryitem_um = "";
			}
			ls_inventoryitem_um = PBSystemFunctions.Trim(ls_inventoryitem_um);
			if ((PBBoolean)(ls_inventoryitem_um == "")) {
				this.rowfocuschanged(ll_counter);
				PBSystemFunctions.MessageBox("Error", "U/M field cannot be empty.", PBIcon.Information);
				return false;
			}
			for (ll_counter2 = 1; ll_counter2 <= ll_rows; ll_counter2 += 1){
				if ((PBBoolean)(ll_counter2 != ll_counter)) {
					ls_inventoryitem_dup = this.GetItemString(ll_counter2, "inventoryitem");
					if ((PBBoolean)PBSystemFunctions.IsNull(ls_inventoryitem_dup)) {
						ls_inventoryitem_dup = "";
					}
					ls_inventoryitem_dup = PBSystemFunctions.Trim(ls_inventoryitem_dup);
					if ((ls_inventoryitem_dup != "")) {
						ls_inventoryitem_um_dup = this.GetItemString(ll_counter2, "unitofmeasure");
						if ((PBBoolean)PBSystemFunctions.IsNull(ls_inventoryitem_um_dup)) {
							ls_inventoryitem_um_dup = "";
						}
						ls_inventoryitem_um_dup = PBSystemFunctions.Trim(ls_inventoryitem_um_dup);
						// Rows whose item or unit is blank are not compared, and receive transfers
						// may repeat an item-and-unit pair.
						if ((ls_inventoryitem_um_dup != "") && (ls_inventoryitem == ls_inventoryitem_dup & ls_inventoryitem_um == ls_inventoryitem_um_dup & PBSystemFunctions.Lower(((c__uo_edit_transfer_ml)this.Parent).is_type) != "receive")) {
							// LookupDisplay supplies the item's drop-down display text rather than
							// its ListID for the message.
							ls_inventoryitem_dup_desc = this.Describe("Evaluate('LookupDisplay(inventoryitem)', " + PBSystemFunctions.String(ll_counter) + ")");
							this.rowfocuschanged(ll_counter);
							PBSystemFunctions.MessageBox("Error", ls_inventoryitem_dup_desc + " item has duplicated row in the list.", PBIcon.Information);
							return false;
						}
					}
				}
			}
			ld_orderquantity.AssignFrom(((c__uo_edit_transfer_ml)this.Parent).dw_details.GetItemDecimal(ll_counter, "orderquantity"));
			if ((PBBoolean)(PBSystemFunctions.IsNull(ld_orderquantity) & PBSystemFunctions.Lower(((c__uo_edit_transfer_ml)this.Parent).is_type) != "receive")) {
				ld_orderquantity.AssignFrom(new PBDecimal(new decimal(0)));
				this.rowfocuschanged(ll_counter);
				PBSystemFunctions.MessageBox("Error", "Transfer Qty field cannot be empty.", PBIcon.Information);
				return false;
			}
			this.AcceptText();
			// In receive mode zero and null quantities pass here; the receive checks above only
			// require one positive line.
			if ((PBBoolean)(ld_orderquantity <= 0.0M & PBSystemFunctions.Lower(((c__uo_edit_transfer_ml)this.Parent).is_type) != "receive")) {
				this.rowfocuschanged(ll_counter);
				PBSystemFunctions.MessageBox("Error", "Transfer Qty cannot be negative or zero.", PBIcon.Information);
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Appends a line at the end (InsertRow(0) appends), gives it an empty parent so it is a
	/// top-level row and a line id built like those in ue_replenish_items, then focuses it and
	/// returns its row number.
	/// </summary>
	[PB.PBEvent("ue_add_row")]
	public virtual PBLong ue_add_row() {
		PBLong ll_new_row = PBLong.DefaultValue;

		ll_new_row = this.InsertRow(0);
		// A new line starts at quantity 0, which ue_validate rejects outside receive mode until a
		// positive quantity is entered.
		this.SetItem(ll_new_row, "orderquantity", 0);
		this.SetItem(ll_new_row, "parent", "");
		this.SetItem(ll_new_row, "lineid", PBSystemFunctions.String(PBSystemFunctions.Today(), "mmddyyyyhhmmssffffff") + PBSystemFunctions.String(ll_new_row));
		this.rowfocuschanged(ll_new_row);
		return ll_new_row;
	}

	/// <summary>
	/// Deletes the current row (DeleteRow(0)) and returns the remaining row count, or -1 when there
	/// are no rows or the delete fails; parent groups are not considered.
	/// </summary>
	[PB.PBEvent("ue_delete_row")]
	public virtual PBLong ue_delete_row() {
		if ((PBBoolean)(this.RowCount() <= 0)) {
			return -1;
		}
		if ((PBBoolean)(this.DeleteRow(0) != 1)) {
			return -1;
		}
		return this.RowCount();
	}

	/// <summary>
	/// Retrieves the item child list for the header's fill and receive locations and returns
	/// Retrieve's result, or -1 when the header does not have exactly one row. ue_set_item and
	/// itemchanged resolve items from this list.
	/// </summary>
	[PB.PBEvent("ue_retrieve_items")]
	public virtual PBLong ue_retrieve_items() {
		PBLong ls_location_from = PBLong.DefaultValue;
		PBLong ls_location_to = PBLong.DefaultValue;

		if ((PBBoolean)(((c__uo_edit_transfer_ml)this.Parent).dw_header.RowCount() != 1)) {
			return -1;
		}
		ls_location_from = (PBLong)((c__uo_edit_transfer_ml)this.Parent).dw_header.GetItemNumber(1, "filllocationid");
		ls_location_to = (PBLong)((c__uo_edit_transfer_ml)this.Parent).dw_header.GetItemNumber(1, "recvlocationid");
		((c__uo_edit_transfer_ml)this.Parent).idwc_items.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		return ((c__uo_edit_transfer_ml)this.Parent).idwc_items.Retrieve(ls_location_from, new PBAny[] { ls_location_to });
	}

	/// <summary>
	/// Line edits are tracked by the editor's ib_ischanged flag, not by row statuses.
	/// </summary>
	[PB.PBEvent("ue_ischanged")]
	public virtual PBBoolean ue_ischanged() {
		return ((c__uo_edit_transfer_ml)this.Parent).ib_ischanged;
	}

	/// <summary>
	/// Returns the ListID of the base unit (baseunit = 1) of a unit-of-measure set, or "NONE" when
	/// the set is blank, the list is invalid or no base unit is found. It leaves idwc_um filtered
	/// to that set.
	/// </summary>
	[PB.PBEvent("ue_get_baseunit_um")]
	public virtual PBString ue_get_baseunit_um(PBString as_unitofmeasureset) {
		PBString ls_unitofmeasure = "NONE";
		PBString ls_unitofmeasure_listid = PBString.DefaultValue;
		PBLong ll_find_result = PBLong.DefaultValue;
		PBLong ll_row_count = PBLong.DefaultValue;

		if ((PBBoolean)c__gf_empty.gf_empty(as_unitofmeasureset)) {
			as_unitofmeasureset = "NONE";
		}
		as_unitofmeasureset = PBSystemFunctions.Trim(as_unitofmeasureset);
		if ((PBBoolean)(PBSystemFunctions.IsValid((PBPowerObject)((c__uo_edit_transfer_ml)this.Parent).idwc_um) == false)) {
			return ls_unitofmeasure;
		}
		((c__uo_edit_transfer_ml)this.Parent).idwc_um.SetFilter("unitofmeasureset = '" + as_unitofmeasureset + "'");
		((c__uo_edit_transfer_ml)this.Parent).idwc_um.Filter();
		ll_row_count = ((c__uo_edit_transfer_ml)this.Parent).idwc_um.RowCount();
		// The set has no units, so the "NONE" default stands.
		if ((PBBoolean)(ll_row_count <= 0)) {
			return ls_unitofmeasure;
		}
		ll_find_result = ((c__uo_edit_transfer_ml)this.Parent).idwc_um.Find("baseunit = 1 and unitofmeasureset = '" + as_unitofmeasureset + "'", 1, ll_row_count);
		if ((PBBoolean)(ll_find_result <= 0)) {
			return ls_unitofmeasure;
		}
		ls_unitofmeasure_listid = ((c__uo_edit_transfer_ml)this.Parent).idwc_um.GetItemString(ll_find_result, "unitofmeasure_listid");
		if ((PBBoolean)c__gf_empty.gf_empty(ls_unitofmeasure_listid)) {
			ls_unitofmeasure_listid = "NONE";
		}
		ls_unitofmeasure = ls_unitofmeasure_listid;
		return ls_unitofmeasure;
	}

	/// <summary>
	/// Looks up a unit's conversion ratio within a set in idwc_um and returns 1.0 when the list is
	/// invalid or empty, the pair is not found or its ratio is null. Blank set or unit names become
	/// "NONE" before the search. RowCount and Find see only rows that pass the current filter.
	/// </summary>
	[PB.PBEvent("ue_get_conversion_ratio")]
	public virtual PBDecimal ue_get_conversion_ratio(PBString as_unitofmeasureset, PBString as_unitofmeasure) {
		PBLong ll_row_count = PBLong.DefaultValue;
		PBLong ll_find_result = PBLong.DefaultValue;
		PBDecimal ld_conversionratio = new PBDecimal(new decimal(0), 4);
		PBDecimal ld_conversionratio_tmp = new PBDecimal(new decimal(0), 4);

		// decimal(10, 0, 0, false, 1) is 10 scaled by one decimal place, that is 1.0, the fallback
		// ratio.
		ld_conversionratio.AssignFrom(new PBDecimal(new decimal(10, 0, 0, false, 1)));
		if ((PBBoolean)c__gf_empty.gf_empty(as_unitofmeasureset)) {
			as_unitofmeasureset = "NONE";
		}
		if ((PBBoolean)c__gf_empty.gf_empty(as_unitofmeasure)) {
			as_unitofmeasure = "NONE";
		}
		if ((PBBoolean)(PBSystemFunctions.IsValid((PBPowerObject)((c__uo_edit_transfer_ml)this.Parent).idwc_um) == false)) {
			return ld_conversionratio;
		}
		ll_row_count = ((c__uo_edit_transfer_ml)this.Parent).idwc_um.RowCount();
		if ((PBBoolean)(ll_row_count <= 0)) {
			return ld_conversionratio;
		}
		ll_find_result = ((c__uo_edit_transfer_ml)this.Parent).idwc_um.Find("unitofmeasureset = '" + as_unitofmeasureset + "' and unitofmeasure_listid = '" + as_unitofmeasure + "'", 1, ll_row_count);
		if ((PBBoolean)(ll_find_result < 0)) {
			return ld_conversionratio;
		}
		if ((PBBoolean)(ll_find_result == 0)) {
			return ld_conversionratio;
		}
		ld_conversionratio_tmp.AssignFrom(((c__uo_edit_transfer_ml)this.Parent).idwc_um.GetItemDecimal(ll_find_result, "conversionratio"));
		if ((PBBoolean)PBSystemFunctions.IsNull(ld_conversionratio_tmp)) {
			return ld_conversionratio;
		}
		ld_conversionratio.AssignFrom(ld_conversionratio_tmp);
		return ld_conversionratio;
	}

	/// <summary>
	/// On fill transfers, warns when the requested quantity as_qoh exceeds the line's qoh minus
	/// quantityonorder, then returns the cursor to orderquantity with its text selected and returns
	/// 0. Returns 1 when stock suffices, and -1 for unusable input, a non-fill type or an empty
	/// item list. The unit abbreviation only decorates the message, and "NONE" prints as blank.
	/// </summary>
	[PB.PBEvent("ue_check_transfer_qoh")]
	public virtual PBInt ue_check_transfer_qoh(PBLong al_row, PBString as_qoh) {
		PBString ls_inventoryitem = PBString.DefaultValue;
		PBString ls_unitofmeasureset = PBString.DefaultValue;
		PBString ls_unitofmeasure = PBString.DefaultValue;
		PBString ls_unitofmeasure_abbreviation = PBString.DefaultValue;
		PBDecimal ld_qoh = new PBDecimal(new decimal(0), 4);
		PBDecimal ld_quantityonorder = new PBDecimal(new decimal(0), 4);
		PBDecimal ld_conversionratio = new PBDecimal(new decimal(0), 4);
		PBDecimal ld_as_qoh = new PBDecimal(new decimal(0), 4);
		PBLong ll_find_result = PBLong.DefaultValue;
		PBLong ll_row_count = PBLong.DefaultValue;

		if ((PBBoolean)(al_row <= 0 | this.RowCount() < al_row)) {
			return new PBInt(-1);
		}
		if ((PBBoolean)PBSystemFunctions.IsNull(as_qoh)) {
			return new PBInt(-1);
		}
		as_qoh = PBSystemFunctions.Trim(as_qoh);
		if ((PBBoolean)(as_qoh == "")) {
			return new PBInt(-1);
		}
		if ((PBBoolean)(PBSystemFunctions.IsNumber(as_qoh) == false)) {
			return new PBInt(-1);
		}
		if ((PBBoolean)(PBSystemFunctions.IsValid((PBPowerObject)((c__uo_edit_transfer_ml)this.Parent).idwc_um) == false)) {
			return new PBInt(-1);
		}
		ll_row_count = ((c__uo_edit_transfer_ml)this.Parent).idwc_items.RowCount();
		if ((PBBoolean)(ll_row_count <= 0)) {
			return new PBInt(-1);
		}
		// Other types return -1 with no message, so receive lines are never stock-checked.
		if ((PBBoolean)(((c__uo_edit_transfer_ml)this.Parent).is_type != "fill")) {
			return new PBInt(-1);
		}
		// as_qoh is the text being entered, not yet written to the row, which is why it arrives as
		// a string.
		ld_as_qoh.AssignFrom(PBSystemFunctions.Dec(as_qoh));
		ls_inventoryitem = this.Describe("Evaluate('LookupDisplay(inventoryitem)', " + PBSystemFunctions.String(al_row) + ")");
		ld_qoh.AssignFrom(this.GetItemDecimal(al_row, "qoh"));
		if ((PBBoolean)PBSystemFunctions.IsNull(ld_qoh)) {
			return new PBInt(-1);
		}
		ld_quantityonorder.AssignFrom(this.GetItemDecimal(al_row, "quantityonorder"));
		if ((PBBoolean)PBSystemFunctions.IsNull(ld_quantityonorder)) {
			return new PBInt(-1);
		}
		ld_conversionratio.AssignFrom(this.GetItemDecimal(al_row, "conversionratio"));
		if ((PBBoolean)PBSystemFunctions.IsNull(ld_conversionratio)) {
			return new PBInt(-1);
		}
		ls_unitofmeasureset = this.GetItemString(al_row, "unitofmeasureset");
		if ((PBBoolean)PBSystemFunctions.IsNull(ls_unitofmeasureset)) {
			ls_unitofmeasureset = "";
		}
		ls_unitofmeasureset = PBSystemFunctions.Trim(ls_unitofmeasureset);
		if ((PBBoolean)(ls_unitofmeasureset == "")) {
			return new PBInt(-1);
		}
		ls_unitofmeasure = this.GetItemString(al_row, "unitofmeasure");
		if ((PBBoolean)PBSystemFunctions.IsNull(ls_unitofmeasure)) {
			ls_unitofmeasure = "";
		}
		ls_unitofmeasure = PBSystemFunctions.Trim(ls_unitofmeasure);
		if ((PBBoolean)(ls_unitofmeasure == "")) {
			return new PBInt(-1);
		}
		ll_find_result = ((c__uo_edit_transfer_ml)this.Parent).idwc_um.Find("unitofmeasureset = '" + ls_unitofmeasureset + "' and unitofmeasure_listid = '" + ls_unitofmeasure + "'", 1, ll_row_count);
		if ((PBBoolean)(ll_find_result <= 0)) {
			return new PBInt(-1);
		}
		ls_unitofmeasure_abbreviation = ((c__uo_edit_transfer_ml)this.Parent).idwc_um.GetItemString(ll_find_result, "unitofmeasure_abbreviation");
		if ((PBBoolean)PBSystemFunctions.IsNull(ls_unitofmeasure_abbreviation)) {
			ls_unitofmeasure_abbreviation = "";
		}
		ls_unitofmeasure_abbreviation = PBSystemFunctions.Trim(ls_unitofmeasure_abbreviation);
		if ((PBBoolean)(ls_unitofmeasure_abbreviation == "")) {
			return new PBInt(-1);
		}
		if ((PBBoolean)(ls_unitofmeasure_abbreviation == "NONE")) {
			ls_unitofmeasure_abbreviation = "";
		}
		// The stock is already in the row's unit (uf_set_qoh and a unit change rescale it), e.g.
		// 10 on hand, 2 on order: 8 available.
		if ((PBBoolean)(ld_qoh - ld_quantityonorder < ld_as_qoh)) {
			PBSystemFunctions.MessageBox("Warning", "There is not sufficient quantity available to transfer the item " + ls_inventoryitem + ":\n" + "Quantity on hand " + PBSystemFunctions.String(ld_qoh, "####,##0.00") + " " + ls_unitofmeasure_abbreviation + "\n" + "Quantity on Sales Orders " + PBSystemFunctions.String(ld_quantityonorder, "####,##0.00") + " " + ls_unitofmeasure_abbreviation + "\n" + "------------------------------------------------\n" + "Quantity available " + PBSystemFunctions.String(ld_qoh - ld_quantityonorder, "####,##0.00") + " " + ls_unitofmeasure_abbreviation, PBIcon.Exclamation);
			this.SetColumn("orderquantity");
			this.SetFocus();
			this.SelectText(1, (PBInt)PBSystemFunctions.Len(this.GetText()));
			return new PBInt(0);
		}
		return new PBInt(1);
	}

	/// <summary>
	/// Deletes the current line with its group: a row with an empty parent heads a group, and rows
	/// below it with a non-empty parent belong to it. The head is found by walking up from the
	/// current row; the group ends before the next empty-parent row after the current row, or at
	/// the last row. Rows are deleted bottom-up so lower row numbers stay valid. Example: row 1
	/// head, rows 2 and 3 children, row 4 head; with row 2 current, rows 3, 2 and 1 are deleted.
	/// </summary>
	[PB.PBEvent("ue_delete_item")]
	public virtual void ue_delete_item() {
		PBLong ll_current_row = PBLong.DefaultValue;
		PBLong ll_counter = PBLong.DefaultValue;
		PBLong ll_next_parent = PBLong.DefaultValue;
		PBLong ll_last_row = PBLong.DefaultValue;

		ll_current_row = this.GetRow();
		ll_counter = ll_current_row;
		if ((PBBoolean)!c__gf_empty.gf_empty(this.GetItemString(ll_counter, "parent"))) {
			ll_counter = ll_current_row;
			while ((PBBoolean)(ll_counter >= 1)) {
				if ((PBBoolean)c__gf_empty.gf_empty(this.GetItemString(ll_counter, "parent"))) {
					ll_next_parent = ll_counter;
					break;
				}
				ll_counter += -1;
			}
		} else {
			ll_next_parent = ll_current_row;
		}
		// A head that is the last row has no children and is deleted alone.
		if ((PBBoolean)(ll_next_parent < this.RowCount())) {
			ll_last_row = this.Find("isnull(parent) or parent = ''", ll_current_row + 1, this.RowCount());
			// With no later head the group runs to the end, so the end marker is one past the last
			// row.
			if ((PBBoolean)(ll_last_row == 0)) {
				if ((PBBoolean)(ll_next_parent < this.RowCount())) {
					ll_last_row = this.RowCount() + 1;
				} else {
					this.DeleteRow(ll_next_parent);
				}
			}
			ll_counter = ll_last_row - 1;
			while ((PBBoolean)(ll_counter >= ll_next_parent)) {
				this.DeleteRow(ll_counter);
				ll_counter += -1;
			}
		} else {
			this.DeleteRow(ll_next_parent);
		}
	}

	/// <summary>
	/// Applies a chosen item ListID to a line; itemchanged posts it. A ListID found in idwc_items
	/// sets item, description, unit set (blank becomes "NONE"), base unit and its ratio, quantity
	/// on sales orders and on hand. It then narrows the unit drop-down, refreshes stock via
	/// ue_set_baseunit_qoh when the header has one row, focuses orderquantity and sets
	/// ib_ischanged. An unknown ListID leaves the row untouched.
	/// </summary>
	[PB.PBEvent("ue_set_item")]
	public virtual void ue_set_item(PBLong al_row, PBString as_inventoryitem) {
		PBString ls_description = PBString.DefaultValue;
		PBString ls_unitofmeasureset = PBString.DefaultValue;
		PBString ls_unitofmeasure = PBString.DefaultValue;
		PBDecimal ld_quantityonorder = new PBDecimal(new decimal(0));
		PBDecimal ld_conversionratio = new PBDecimal(new decimal(0));
		PBLong ll_source_location = PBLong.DefaultValue;
		PBLong ll_receive_location = PBLong.DefaultValue;
		PBLong ll_rows = PBLong.DefaultValue;
		PBLong ll_find_result = PBLong.DefaultValue;

		ll_rows = ((c__uo_edit_transfer_ml)this.Parent).idwc_items.RowCount();
		if ((PBBoolean)(ll_rows > 0)) {
			ll_find_result = ((c__uo_edit_transfer_ml)this.Parent).idwc_items.Find("listid = '" + as_inventoryitem + "'", 1, ll_rows);
			if ((PBBoolean)(ll_find_result > 0)) {
				((c__uo_edit_transfer_ml)this.Parent).dw_details.SetItem(al_row, "inventoryitem", as_inventoryitem);
				ls_description = ((c__uo_edit_transfer_ml)this.Parent).idwc_items.GetItemString(ll_find_result, "description");
				if ((PBBoolean)PBSystemFunctions.IsNull(ls_description)) {
					ls_description = "";
				}
				ls_description = PBSystemFunctions.Trim(ls_description);
				ls_unitofmeasureset = ((c__uo_edit_transfer_ml)this.Parent).idwc_items.GetItemString(ll_find_result, "unitofmeasureset");
				if ((PBBoolean)c__gf_empty.gf_empty(ls_unitofmeasureset)) {
					ls_unitofmeasureset = "NONE";
				}
				ls_unitofmeasureset = PBSystemFunctions.Trim(ls_unitofmeasureset);
				ld_quantityonorder.AssignFrom(((c__uo_edit_transfer_ml)this.Parent).idwc_items.GetItemDecimal(ll_find_result, "fill_qty_on_sales_orders"));
				if ((PBBoolean)PBSystemFunctions.IsNull(ld_quantityonorder)) {
					ld_quantityonorder.AssignFrom(new PBDecimal(new decimal(0)));
				}
				// ue_get_baseunit_um must run first: it filters idwc_um to the set that
				// ue_get_conversion_ratio then searches.
				ls_unitofmeasure = this.ue_get_baseunit_um(ls_unitofmeasureset);
				ld_conversionratio.AssignFrom(this.ue_get_conversion_ratio(ls_unitofmeasureset, ls_unitofmeasure));
				this.SetItem(al_row, "description", ls_description);
				this.SetItem(al_row, "unitofmeasureset", ls_unitofmeasureset);
				this.SetItem(al_row, "unitofmeasure", ls_unitofmeasure);
				this.SetItem(al_row, "conversionratio", ld_conversionratio);
				this.SetItem(al_row, "quantityonorder", ld_quantityonorder);
				this.SetItem(al_row, "inventory_quantityonhand", ((c__uo_edit_transfer_ml)this.Parent).idwc_items.GetItemDecimal(ll_find_result, "inventory_quantityonhand"));
				this.ue_filter_um(ls_unitofmeasureset);
				if ((PBBoolean)(((c__uo_edit_transfer_ml)this.Parent).dw_header.RowCount() == 1)) {
					ll_source_location = (PBLong)((c__uo_edit_transfer_ml)this.Parent).dw_header.GetItemNumber(1, "filllocationid");
					ll_receive_location = (PBLong)((c__uo_edit_transfer_ml)this.Parent).dw_header.GetItemNumber(1, "recvlocationid");
					this.ue_set_baseunit_qoh(al_row, as_inventoryitem, ll_source_location, ll_receive_location);
				}
				this.SetColumn("orderquantity");
				this.SetFocus();
				this.SelectText(1, (PBInt)PBSystemFunctions.Len(this.GetText()));
				((c__uo_edit_transfer_ml)this.Parent).ib_ischanged = true;
			}
		}
	}

	/// <summary>
	/// For fill transfers only, shows the "transfer available" button and, unless the editor is
	/// read-only, enables it when some line has an item and a quantity above 0.
	/// </summary>
	[PB.PBEvent("ue_check_button_status")]
	public virtual void ue_check_button_status() {
		if ((PBBoolean)(((c__uo_edit_transfer_ml)this.Parent).is_type != "fill")) {
			return;
		}
		((PBGraphicObject)((c__uo_edit_transfer_ml)this.Parent).cb_available).Visible = true;
		if ((PBBoolean)((c__uo_edit_transfer_ml)this.Parent).ib_read_only) {
			((c__uo_edit_transfer_ml)this.Parent).cb_available.Enabled = false;
			return;
		}
		// Lines without an item, or with a quantity of 0 or below, do not enable the button.
		if ((PBBoolean)(((c__uo_edit_transfer_ml)this.Parent).dw_details.Find("not isnull(inventoryitem) and orderquantity > 0.0", 1, ((c__uo_edit_transfer_ml)this.Parent).dw_details.RowCount()) > 0)) {
			((c__uo_edit_transfer_ml)this.Parent).cb_available.Enabled = true;
			return;
		}
		((c__uo_edit_transfer_ml)this.Parent).cb_available.Enabled = false;
	}

	/// <summary>
	/// A click on a row makes it current and highlighted; a click on b_info first commits the
	/// pending edit so the availability window gets the unit shown on screen.
	/// </summary>
	[PB.PBEvent("clicked")]
	[PB.PBEventToken(PB.PBEventTokens.pbm_dwnlbuttonclk)]
	public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo) {
		if ((PBBoolean)(row > 0)) {
			this.rowfocuschanged(row);
			if ((PBBoolean)((PBString)((PBExtObject)dwo)["name", PBBoolean.True] == "b_info")) {
				this.AcceptText();
				this.ue_current_availability(row);
			}
		}
		return 0;
	}

	/// <summary>
	/// Re-highlights the current row when focus arrives, moving to row 1 when there is no valid
	/// current row.
	/// </summary>
	[PB.PBEvent("getfocus")]
	[PB.PBEventToken(PB.PBEventTokens.pbm_dwnsetfocus)]
	public override PBLong getfocus() {
		PBLong ll_row = PBLong.DefaultValue;

		ll_row = this.GetRow();
		// A current row outside 1..RowCount is replaced by 1; rowfocuschanged still ignores row 1
		// when the DataWindow is empty.
		if ((PBBoolean)(ll_row < 1 | ll_row > this.RowCount())) {
			ll_row = 1;
		}
		this.rowfocuschanged(ll_row);
		return 0;
	}

	/// <summary>
	/// Handles edits to three columns. inventoryitem: a value that is not a ListID in idwc_items is
	/// looked up as the FullName of an active inventory part or assembly. unitofmeasure: every
	/// quantity column is rescaled to the new unit. orderquantity: non-numbers are rejected and
	/// fill transfers get a stock check. Unit and quantity edits set ib_ischanged here, and item
	/// edits set it in ue_set_item.
	/// </summary>
	[PB.PBEvent("itemchanged")]
	[PB.PBEventToken(PB.PBEventTokens.pbm_dwnitemchange)]
	public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data) {
		PBString ls_inventoryitem = PBString.DefaultValue;
		PBString ls_unitofmeasureset = PBString.DefaultValue;
		PBLong ll_find_result = PBLong.DefaultValue;
		PBLong ll_rows = PBLong.DefaultValue;
		PBDecimal ld_conversionratio = new PBDecimal(new decimal(0), 4);
		PBDecimal ld_conversionratio_tmp = new PBDecimal(new decimal(0), 4);
		PBDecimal ld_quantity = new PBDecimal(new decimal(0), 4);
		PBDecimal ld_quantity_tmp = new PBDecimal(new decimal(0), 4);
		IPBValue[] lpv_output;

		if ((PBBoolean)((PBString)((PBExtObject)dwo)["name", PBBoolean.True] == "inventoryitem" & row > 0 & PBSystemFunctions.IsValid((PBPowerObject)((c__uo_edit_transfer_ml)this.Parent).idwc_um) & PBSystemFunctions.IsValid((PBPowerObject)((c__uo_edit_transfer_ml)this.Parent).idwc_items))) {
			ll_rows = ((c__uo_edit_transfer_ml)this.Parent).idwc_items.RowCount();
			if ((PBBoolean)(ll_rows > 0)) {
				// A known ListID is applied by posting ue_set_item, which runs after this event
				// has finished, so its SetItem calls are not overwritten by the value being
				// accepted.
				ll_find_result = ((c__uo_edit_transfer_ml)this.Parent).idwc_items.Find("listid = '" + data + "'", 1, ll_rows);
				if ((PBBoolean)(ll_find_result <= 0)) {
					lpv_output = new IPBValue[] { ls_inventoryitem };
					// Lets the user type an item's full name instead of choosing its ListID.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select isnull (ListID,'') from InventoryDetails where IsActive = 1 and (ItemType ='InventoryPart' or ItemType ='InventoryAssembly')and FullName = ", " " }, new IPBValue[] { data }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { data }, lpv_output, new PBDataType[] { PBDataType.PBString }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
					ls_inventoryitem = (PBString)lpv_output[0];
					if ((PBBoolean)c__gf_empty.gf_empty(ls_inventoryitem)) {
						PBSystemFunctions.MessageBox("Error", "Item " + data + " is not found");
						// An unknown name restores the value the column had when focus entered it.
						this.SetItem(row, "inventoryitem", ((c__uo_edit_transfer_ml)this.Parent).is_inventoryitem);
					} else {
						((c__uo_edit_transfer_ml)this.Parent).is_inventoryitem = ls_inventoryitem;
						PBSession.CurrentSession.PostMethod(this, "ue_set_item", new PBArgument[] { new PBArgument(row, ParameterStyle.ByValue, typeof(PBLong)), new PBArgument(ls_inventoryitem, ParameterStyle.ByValue, typeof(PBString)) });
					}
					// Return 2 rejects the typed text while letting focus move; the resolved
					// ListID arrives through the posted ue_set_item.
					return 2;
				} else {
					PBSession.CurrentSession.PostMethod(this, "ue_set_item", new PBArgument[] { new PBArgument(row, ParameterStyle.ByValue, typeof(PBLong)), new PBArgument(data, ParameterStyle.ByValue, typeof(PBString)) });
				}
			}
			if ((PBBoolean)(((c__uo_edit_transfer_ml)this.Parent).is_type == "fill")) {
				this.ue_check_button_status();
			}
		}
		// Rescales orderquantity, qoh, filledquantity, inventory_quantityonhand, replenish and
		// quantityonorder from the old unit to the new one.
		if ((PBBoolean)((PBString)((PBExtObject)dwo)["name", PBBoolean.True] == "unitofmeasure" & row > 0 & PBSystemFunctions.IsValid((PBPowerObject)((c__uo_edit_transfer_ml)this.Parent).idwc_um))) {
			ls_unitofmeasureset = this.GetItemString(row, "unitofmeasureset");
			if ((PBBoolean)c__gf_empty.gf_empty(ls_unitofmeasureset)) {
				ls_unitofmeasureset = "NONE";
			}
			ls_unitofmeasureset = PBSystemFunctions.Trim(ls_unitofmeasureset);
			// The old ratio must be read before conversionratio is overwritten two lines below.
			ld_conversionratio_tmp.AssignFrom(this.GetItemDecimal(row, "conversionratio"));
			ld_conversionratio.AssignFrom(this.ue_get_conversion_ratio(ls_unitofmeasureset, data));
			this.SetItem(row, "conversionratio", ld_conversionratio);
			ld_quantity.AssignFrom(this.GetItemDecimal(row, "orderquantity"));
			// Each quantity becomes value × old ratio / new ratio: 2 at ratio 12 becomes 24 at
			// ratio 1.
			ld_quantity_tmp.AssignFrom((ld_quantity * ld_conversionratio_tmp) / ld_conversionratio);
			this.SetItem(row, "orderquantity", ld_quantity_tmp);
			ld_quantity.AssignFrom(this.GetItemDecimal(row, "qoh"));
			ld_quantity_tmp.AssignFrom((ld_quantity * ld_conversionratio_tmp) / ld_conversionratio);
			this.SetItem(row, "qoh", ld_quantity_tmp);
			ld_quantity.AssignFrom(this.GetItemDecimal(row, "filledquantity"));
			ld_quantity_tmp.AssignFrom((ld_quantity * ld_conversionratio_tmp) / ld_conversionratio);
			this.SetItem(row, "filledquantity", ld_quantity_tmp);
			ld_quantity.AssignFrom(this.GetItemDecimal(row, "inventory_quantityonhand"));
			ld_quantity_tmp.AssignFrom((ld_quantity * ld_conversionratio_tmp) / ld_conversionratio);
			this.SetItem(row, "inventory_quantityonhand", ld_quantity_tmp);
			ld_quantity.AssignFrom(this.GetItemDecimal(row, "replenish"));
			ld_quantity_tmp.AssignFrom((ld_quantity * ld_conversionratio_tmp) / ld_conversionratio);
			this.SetItem(row, "replenish", ld_quantity_tmp);
			ld_quantity.AssignFrom(this.GetItemDecimal(row, "quantityonorder"));
			ld_quantity_tmp.AssignFrom((ld_quantity * ld_conversionratio_tmp) / ld_conversionratio);
			this.SetItem(row, "quantityonorder", ld_quantity_tmp);
			((c__uo_edit_transfer_ml)this.Parent).ib_ischanged = true;
		}
		if ((PBBoolean)((PBString)((PBExtObject)dwo)["name", PBBoolean.True] == "orderquantity" & row > 0)) {
			// Return 1 rejects a non-numeric quantity and keeps focus in the cell.
			if ((PBBoolean)(PBSystemFunctions.IsNumber(data) == false)) {
				return 1;
			}
			if ((PBBoolean)(((c__uo_edit_transfer_ml)this.Parent).is_type == "fill")) {
				// The stock check only warns; its result is ignored and the value is still
				// accepted.
				this.ue_check_transfer_qoh(row, data);
				this.ue_check_button_status();
			}
			((c__uo_edit_transfer_ml)this.Parent).ib_ischanged = true;
		}
		return 0;
	}

	/// <summary>
	/// For orderquantity, shows a specific message and returns 1, which rejects the value without
	/// the default error box; other columns keep the default handling.
	/// </summary>
	[PB.PBEvent("itemerror")]
	[PB.PBEventToken(PB.PBEventTokens.pbm_dwnitemvalidationerror)]
	public override PBLong itemerror(PBLong row, PBDWObject dwo, PBString data) {
		PBAny ls_column = PBAny.DefaultValue;

		ls_column = ((PBExtObject)dwo)["name", PBBoolean.True];
		if ((PBBoolean)(ls_column == "orderquantity")) {
			PBSystemFunctions.MessageBox("Warning", "Transfer Qty value is incorrect.", PBIcon.Exclamation);
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Prepares the column gaining focus: narrows the unit drop-down to the line's unit set,
	/// selects the quantity text, or remembers the item value for itemchanged to restore. Unless
	/// the editor is read-only, the focused column's name is stored in the current row's
	/// edit_field, which losefocus clears.
	/// </summary>
	[PB.PBEvent("itemfocuschanged")]
	[PB.PBEventToken(PB.PBEventTokens.pbm_dwnitemchangefocus)]
	public override PBLong itemfocuschanged(PBLong row, PBDWObject dwo) {
		PBString ls_unitofmeasureset = PBString.DefaultValue;

		if ((PBBoolean)(row > 0 & (PBString)((PBExtObject)dwo)["name", PBBoolean.True] == "unitofmeasure")) {
			ls_unitofmeasureset = this.GetItemString(row, "unitofmeasureset");
			if ((PBBoolean)PBSystemFunctions.IsNull(ls_unitofmeasureset)) {
				ls_unitofmeasureset = "";
			}
			ls_unitofmeasureset = PBSystemFunctions.Trim(ls_unitofmeasureset);
			this.ue_filter_um(ls_unitofmeasureset);
		}
		if ((PBBoolean)(row > 0 & (PBString)((PBExtObject)dwo)["name", PBBoolean.True] == "orderquantity")) {
			// Selecting the whole quantity lets a typed value replace it.
			this.SelectText(1, (PBInt)PBSystemFunctions.Len(this.GetText()));
		}
		if ((PBBoolean)(row > 0 & (PBString)((PBExtObject)dwo)["name", PBBoolean.True] == "inventoryitem")) {
			((c__uo_edit_transfer_ml)this.Parent).is_inventoryitem = this.GetItemString(row, "inventoryitem");
		}
		if ((PBBoolean)!((c__uo_edit_transfer_ml)this.Parent).ib_read_only) {
			((PBExtObject)this.Object)["edit_field", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { this.GetRow() })] = ((PBExtObject)dwo)["name", PBBoolean.True];
		}
		return 0;
	}

	/// <summary>
	/// Also called directly as a "go to row" helper: scrolls to the row, highlights only it and
	/// makes it current, ignoring rows outside 1..RowCount. SetRow is called only when the row
	/// differs, so if SetRow raises this event again it does not call SetRow a second time.
	/// </summary>
	[PB.PBEvent("rowfocuschanged")]
	[PB.PBEventToken(PB.PBEventTokens.pbm_dwnrowchange)]
	public override PBLong rowfocuschanged(PBLong currentrow) {
		if ((PBBoolean)(currentrow <= this.RowCount() & currentrow > 0)) {
			this.ScrollToRow(currentrow);
			this.SelectRow(0, false);
			this.SelectRow(currentrow, true);
			if ((PBBoolean)(currentrow != this.GetRow())) {
				this.SetRow(currentrow);
			}
		}
		return 0;
	}

	/// <summary>
	/// Clears edit_field on the current row when the DataWindow loses focus.
	/// </summary>
	[PB.PBEvent("losefocus")]
	[PB.PBEventToken(PB.PBEventTokens.pbm_dwnkillfocus)]
	public override PBLong losefocus() {
		this.SetItem(this.GetRow(), "edit_field", "");
		return 0;
	}

	/// <summary>
	/// A read-only editor locks the whole DataWindow once rows are retrieved.
	/// </summary>
	[PB.PBEvent("retrieveend")]
	[PB.PBEventToken(PB.PBEventTokens.pbm_dwnretrieveend)]
	public override PBLong retrieveend(PBLong rowcount) {
		if ((PBBoolean)((c__uo_edit_transfer_ml)this.Parent).ib_read_only) {
			this.Modify("DataWindow.ReadOnly=Yes");
		}
		return 0;
	}

	#endregion ---------- Methods ---------- 

	#region ---------- Private Methods ----------

	/// <summary>
	/// Wires eight DataWindow events to the handlers above; the ue_ events are reached only by
	/// direct or posted calls.
	/// </summary>
	private void _init() {
		this.Y = 248;
		this.Width = 3831;
		this.Height = 1408;
		this.TabOrder = 10;
		this.BringToTop = true;
		this.Title = "none";
		this.Border = false;
		this.LiveScroll = true;
		this.ClickedEvent += this.clicked;
		this.GetFocusEvent += this.getfocus;
		this.ItemChangedEvent += this.itemchanged;
		this.ItemErrorEvent += this.itemerror;
		this.ItemFocusChangedEvent += this.itemfocuschanged;
		this.RowFocusChangedEvent += this.rowfocuschanged;
		this.LoseFocusEvent += this.losefocus;
		this.RetrieveEndEvent += this.retrieveend;
		this.OnInitialUpdate();
	}

	#endregion ---------- Private Methods ---------- 

}

}
