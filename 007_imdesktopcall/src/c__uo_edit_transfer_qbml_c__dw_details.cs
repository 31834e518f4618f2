/*
 * Event handlers for the line-item DataWindow nested in c__uo_edit_transfer_qbml. They validate
 * rows before a transfer or receive is recorded, add and delete rows, and load the item dropdown
 * for the header's fill and receive locations. They also look up base units and conversion ratios
 * in the parent's idwc_um child. All handlers except ue_add_row reach shared state through
 * this.Parent cast to c__uo_edit_transfer_qbml: is_type, dw_details, dw_header, idwc_items,
 * idwc_um, ib_read_only, ib_ischanged and the bin buttons. ue_get_baseunit_um leaves a filter on
 * idwc_um, and ue_get_conversion_ratio clears that filter before it searches.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

public partial class c__uo_edit_transfer_qbml : PBUserObject
{
	public partial class c__dw_details : PBDataWindow
	{
		/// <summary>
		/// Returns true only when every check passes. On the first failure it moves focus to the
		/// offending row with rowfocuschanged, shows a stop-sign message and returns false. The
		/// checks run in this order: pending edit, empty grid, receive-mode quantities, then for
		/// each row item, U/M, bin, duplicates and quantity.
		/// </summary>
		[PBEvent("ue_validate")]
		public virtual PBBoolean ue_validate()
		{
			PBString ls_item = PBString.DefaultValue;
			PBString ls_item_qbc = PBString.DefaultValue;
			PBString ls_um = PBString.DefaultValue;
			PBString ls_um_qbc = PBString.DefaultValue;
			PBString ls_bin_name = PBString.DefaultValue;
			PBDecimal ld_qty = new PBDecimal(new decimal(0), 4);
			PBLong ll_row = PBLong.DefaultValue;
			PBLong ll_row_count = PBLong.DefaultValue;
			PBLong ll_row2 = PBLong.DefaultValue;
			PBString ls_bin_name_qbc = PBString.DefaultValue;
			PBString ls_msg = PBString.DefaultValue;
			// AcceptText copies the value still in the edit control into the buffer, so the checks
			// below read what the user last typed; if that value fails column validation, nothing
			// else is checked.
			if (AcceptText() != 1) return new PBBoolean(false);

			/*  check empty transaction  */
			ll_row_count = RowCount();
			if (ll_row_count <= 0) {
				PBSystemFunctions.MessageBox("Error", "Cannot record a blank transaction", new PBIconValue(PBIcon.StopSign));
				return new PBBoolean(false);
			}

			/*  check negative qty and empty item qty fields  */
			if (PBSystemFunctions.Lower(((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).is_type) == "receive") {
				// Receive mode only: Find returns the first row with a negative quantity, 0 if
				// there is none, or a negative number on error. ll_row_count temporarily holds
				// that row number.
				ll_row_count = ((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).dw_details.Find(
					"orderquantity < 0", 1, RowCount());
				if (ll_row_count > 0) {
					rowfocuschanged(ll_row_count);
					PBSystemFunctions.MessageBox("Error", "The system doesn’t accept negative Receive Qty values", 
						new PBIconValue(PBIcon.StopSign));
					return new PBBoolean(false);
				}
				// A receive also needs at least one row with a positive quantity, so a grid whose
				// rows are all zero counts as a blank transaction.
				ll_row_count = ((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).dw_details.Find(
					"orderquantity > 0", 1, RowCount());
				if (ll_row_count < 1) {
					PBSystemFunctions.MessageBox("Error", "Cannot record a blank transaction", new PBIconValue(PBIcon.StopSign));
					return new PBBoolean(false);
				}
				// The row count is reloaded because the two Find calls above overwrote
				// ll_row_count, and the loop below uses it as its upper bound.
				ll_row_count = RowCount();

			}

			/*  check other fields for each row  */
			for (ll_row = 1; ll_row <= ll_row_count; ll_row = ll_row + 1) {
				/*  check name validation  */
				ls_item = GetItemString(ll_row, "inventoryitem", new PBDWBufferValue(
					PBDWBuffer.Primary), new PBBoolean(false));
				// A null becomes "" before Trim, so null and whitespace-only values both fail as
				// empty. The U/M and bin checks below follow the same pattern.
				if (PBSystemFunctions.IsNull(ls_item)) ls_item = "";
				ls_item = PBSystemFunctions.Trim(ls_item);
				if (ls_item == "") {
					rowfocuschanged(ll_row);
					PBSystemFunctions.MessageBox("Error", "Item field cannot be empty.", new PBIconValue(
						PBIcon.StopSign));
					return new PBBoolean(false);
				}

				/*  check unit of measure validation  */
				ls_um = GetItemString(ll_row, "unitofmeasure", new PBDWBufferValue(
					PBDWBuffer.Primary), new PBBoolean(false));
				if (PBSystemFunctions.IsNull(ls_um)) ls_um = "";
				ls_um = PBSystemFunctions.Trim(ls_um);
				if (ls_um == "") {
					rowfocuschanged(ll_row);
					PBSystemFunctions.MessageBox("Error", "U/M field cannot be empty.", new PBIconValue(
						PBIcon.StopSign));
					return new PBBoolean(false);
				}

				/*  check bin validation */
				ls_bin_name = GetItemString(ll_row, "bin_listid", new PBDWBufferValue(
					PBDWBuffer.Primary), new PBBoolean(false));
				if (PBSystemFunctions.IsNull(ls_bin_name)) ls_bin_name = "";
				ls_bin_name = PBSystemFunctions.Trim(ls_bin_name);
				if (ls_bin_name == "") {
					rowfocuschanged(ll_row);
					PBSystemFunctions.MessageBox("Error", "Bin field cannot be empty.", new PBIconValue(
						PBIcon.StopSign));
					return new PBBoolean(false);
				}

				/*  check duplicated row in list  */
				for (ll_row2 = 1; ll_row2 <= ll_row_count; ll_row2 = ll_row2 + 1) {
					if (ll_row2 != ll_row) {
						ls_item_qbc = GetItemString(ll_row2, "inventoryitem", new PBDWBufferValue(
							PBDWBuffer.Primary), new PBBoolean(false));
						if (PBSystemFunctions.IsNull(ls_item_qbc)) ls_item_qbc = "";
						ls_item_qbc = PBSystemFunctions.Trim(ls_item_qbc);
						/*  if not empty item name */
						if (ls_item_qbc != "") {
							ls_um_qbc = GetItemString(ll_row2, "unitofmeasure", new PBDWBufferValue(
								PBDWBuffer.Primary), new PBBoolean(false));
							if (PBSystemFunctions.IsNull(ls_um_qbc)) ls_um_qbc = "";
							ls_um_qbc = PBSystemFunctions.Trim(ls_um_qbc);
							/*  if not empty um name */
							if (ls_um_qbc != "") {
								ls_bin_name_qbc = GetItemString(ll_row2, "bin_listid", 
									new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
								if (PBSystemFunctions.IsNull(ls_bin_name_qbc)) ls_bin_name_qbc = "";
								ls_bin_name_qbc = PBSystemFunctions.Trim(ls_bin_name_qbc);
								/*  if not empty bin name */
								if (ls_bin_name_qbc != "" && ls_item == ls_item_qbc && ls_um == ls_um_qbc && ls_bin_name == 
									ls_bin_name_qbc && PBSystemFunctions.Lower(
									((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).is_type) != 
									"receive") {
									/*  if fail validation  */
									ls_msg = Describe(
										"Evaluate('LookupDisplay(inventoryitem)', " + PBSystemFunctions.String((PBAny) ( 
										ll_row )) + ")");
									// ls_msg holds the dropdown's display text for the item in
									// ll_row, which LookupDisplay evaluates through Describe, so
									// the message names the item as the user sees it rather than
									// by its stored key.
									rowfocuschanged(ll_row);
									PBSystemFunctions.MessageBox("Error", ls_msg + " item has duplicated row in the list.", 
										new PBIconValue(PBIcon.StopSign));
									return new PBBoolean(false);
								}
							}
						}
					}
				}

				/*  check transfer qty validation */
				ld_qty.AssignFrom(((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).dw_details.GetItemDecimal(
					ll_row, "orderquantity", new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(
					false)));
				// A null quantity fails outside receive mode. In receive mode it passes this check
				// and the next one, because both also test is_type.
				if (PBSystemFunctions.IsNull(ld_qty) && PBSystemFunctions.Lower(
					((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).is_type) != "receive") {
					/*  qty is null  */
					ld_qty.AssignFrom(new PBDecimal(new decimal(0)));
					rowfocuschanged(ll_row);
					PBSystemFunctions.MessageBox("Error", "Transfer Qty field cannot be empty.", new PBIconValue(
						PBIcon.StopSign));
					return new PBBoolean(false);
				}
				// The bound below is decimal zero with one decimal place, so outside receive mode
				// 0 and every negative quantity fail, while a value such as 0.0001 passes.
				AcceptText();
				/*  check negative qty  */
				if (ld_qty <= new PBDecimal(new decimal(0, 0, 0, false, (byte) (1))) && PBSystemFunctions.Lower(
					((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).is_type) != "receive") {
					rowfocuschanged(ll_row);
					PBSystemFunctions.MessageBox("Error", "Transfer Qty cannot be negative or zero.", new PBIconValue(
						PBIcon.StopSign));
					return new PBBoolean(false);
				}

			}

			// Reached only after every row has passed all the checks.
			return new PBBoolean(true);
		}


		[PBEvent("ue_add_row")]
		public virtual PBLong ue_add_row()
		{
			PBLong ll_row = PBLong.DefaultValue;

			// InsertRow(0) appends the row at the end and returns its number. The new row starts
			// with quantity 0 and an empty parent.
			ll_row = InsertRow(0);
			SetItem(ll_row, "orderquantity", 0);
			SetItem(ll_row, "parent", "");
			// lineid is the Today() value formatted with the month-day-year-time mask, followed by
			// the row number. For example, row 3 gets that formatted string with "3" appended.
			SetItem(ll_row, "lineid", PBSystemFunctions.String(PBSystemFunctions.Today(), 
				"mmddyyyyhhmmssffffff") + PBSystemFunctions.String(ll_row));
			rowfocuschanged(ll_row);
			return ll_row;
		}

		[PBEvent("ue_delete_row")]
		public virtual PBLong ue_delete_row()
		{
			// Returns -1 when there are no rows or the delete fails; otherwise it returns the
			// number of rows left.
			if (RowCount() <= 0) return -1;

			// DeleteRow(0) deletes the current row.
			if (DeleteRow(0) != 1) return -1;

			// When the parent is editable, the delete-bin button is disabled and then re-enabled
			// only if the row that is now current has a non-empty parent value. Add-bin is always
			// enabled.
			if (!((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).ib_read_only) {
				((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).cb_delete_bin.Enabled = false;
				if (GetRow() > 0) ((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).cb_delete_bin.Enabled = !c__gf_empty.gf_empty(
					GetItemString(GetRow(), "parent"));
				((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).cb_add_bin.Enabled = true;
			}
			// PostMethod queues ue_check_button_status to run after this event returns, so it sees
			// the grid after the delete.
			PBSession.CurrentSession.PostMethod(this, "ue_check_button_status");

			return RowCount();
		}

		[PBEvent("ue_retrieve_items")]
		public virtual PBLong ue_retrieve_items()
		{
			PBLong ll_fill_id = PBLong.DefaultValue;
			PBLong ll_recv_id = PBLong.DefaultValue;
			PBLong ll_count = PBLong.DefaultValue;

			// The item list depends on exactly one header row; any other count returns -1 without
			// retrieving.
			if (((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).dw_header.RowCount() != 1) return -1;

			/*  get the fill location id  */
			ll_fill_id = (PBLong) (((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).dw_header.GetItemNumber(
				1, "filllocationid", new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(
				false)));

			/*  get the receive location id  */
			ll_recv_id = (PBLong) (((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).dw_header.GetItemNumber(
				1, "recvlocationid", new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(
				false)));

			/*  bind the dropdown data window for items  */
			if (((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).dw_details.GetChild("inventoryitem", 
				ref ((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).idwc_items) != 1) {
				PBSystemFunctions.MessageBox("Error", "Cannot initialize DropDownListBox for Items", new PBIconValue(
					PBIcon.StopSign));
			}
			((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).idwc_items.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			// The fill and receive location ids from the header are the retrieval arguments. The
			// returned row count, or a negative value on error, is passed back to the caller.
			ll_count = ((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).idwc_items.Retrieve((PBAny) (ll_fill_id), (PBAny) (ll_recv_id));

			return ll_count;
		}

		[PBEvent("ue_ischanged")]
		public virtual PBBoolean ue_ischanged()
		{
			// Only reports the parent's flag; this handler does not compute or reset it.
			return ((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).ib_ischanged;
		}

		[PBEvent("ue_get_baseunit_um")]
		public virtual PBString ue_get_baseunit_um(PBString as_unitofmeasureset)
		{
			// "NONE" is returned in three cases: idwc_um is not valid, no rows belong to the set,
			// or the set has no base-unit row.
			PBString ls_baseunit = new PBString("NONE");
			PBString ls_unit = PBString.DefaultValue;
			PBLong ll_found = PBLong.DefaultValue;
			PBLong ll_umlist_count = PBLong.DefaultValue;

			// An empty set name becomes "NONE", so the filter and Find compare against that
			// literal.
			if (c__gf_empty.gf_empty(as_unitofmeasureset)) as_unitofmeasureset = "NONE";
			as_unitofmeasureset = PBSystemFunctions.Trim(as_unitofmeasureset);

			if (PBSystemFunctions.IsValid(((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).idwc_um) == 
				false) return ls_baseunit;

			((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).idwc_um.SetFilter(
				"unitofmeasureset = '" + as_unitofmeasureset + "'");
			((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).idwc_um.Filter();
			// The filter narrows idwc_um to the requested set and stays in place after return. For
			// example, the set "Count" gives the filter "unitofmeasureset = 'Count'", and Find
			// then takes the first row in it with baseunit = 1.
			ll_umlist_count = ((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).idwc_um.RowCount();
			if (ll_umlist_count <= 0) return ls_baseunit;
			ll_found = ((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).idwc_um.Find(
				"baseunit = 1 and unitofmeasureset = '" + as_unitofmeasureset + "'", 1, 
				ll_umlist_count);
			if (ll_found <= 0) return ls_baseunit;
			ls_unit = ((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).idwc_um.GetItemString(ll_found, 
				"unitofmeasure_listid", new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(
				false));
			// An empty unit id from the found row is reported as "NONE", like the other fallbacks.
			if (c__gf_empty.gf_empty(ls_unit)) ls_unit = "NONE";

			ls_baseunit = ls_unit;

			return ls_baseunit;
		}

		[PBEvent("ue_get_conversion_ratio")]
		public virtual PBDecimal ue_get_conversion_ratio(PBString as_unitofmeasureset, PBString as_unitofmeasure)
		{
			PBLong ll_found = PBLong.DefaultValue;
			PBLong ll_umlist_count = PBLong.DefaultValue;
			PBDecimal ld_ratio = new PBDecimal(new decimal(0), 4);
			PBDecimal ld_tmp = new PBDecimal(new decimal(0), 4);

			/* default the converion ratio to 1.0 */
			ld_ratio.AssignFrom(new PBDecimal(new decimal(10, 0, 0, false, (byte) (1))));

			// Empty arguments become "NONE" before they are placed in the Find expression, which
			// matches the set name and the unit's list id together.
			if (c__gf_empty.gf_empty(as_unitofmeasureset)) as_unitofmeasureset = "NONE";
			if (c__gf_empty.gf_empty(as_unitofmeasure)) as_unitofmeasure = "NONE";

			/*  if idwc_um is not active  */
			if (PBSystemFunctions.IsValid(((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).idwc_um) == 
				false) return ld_ratio;

			((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).idwc_um.SetFilter("");
			((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).idwc_um.Filter();
			ll_umlist_count = ((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).idwc_um.RowCount();
			if (ll_umlist_count <= 0) return ld_ratio;
			// The search covers all rows of idwc_um, since any filter left from an earlier base
			// unit lookup is cleared first.
			ll_found = ((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).idwc_um.Find(
				"unitofmeasureset = '" + as_unitofmeasureset + "' and unitofmeasure_listid" +
				" = '" + as_unitofmeasure + "'", 1, ll_umlist_count);

			/*  if the search fails, return 1.0  */
			if (ll_found < 0) return ld_ratio;

			/*  if the row is not found  */
			if (ll_found == 0) return ld_ratio;

			// The ratio comes from the first row matching both the set and the unit id; a null
			// value there keeps the 1.0 default. For example, a matching row with ratio 12 returns
			// 12, while no match returns 1.0.
			ld_tmp.AssignFrom(((c__uo_edit_transfer_qbml) (object) ( this.Parent ) ).idwc_um.GetItemDecimal(
				ll_found, "conversionratio", new PBDWBufferValue(PBDWBuffer.Primary), 
				new PBBoolean(false)));
			if (PBSystemFunctions.IsNull(ld_tmp)) return ld_ratio;

			ld_ratio.AssignFrom(ld_tmp);

			return ld_ratio;
		}
	}
}
