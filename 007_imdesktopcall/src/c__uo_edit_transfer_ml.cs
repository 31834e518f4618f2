/*
 * Hosts a transfer editor made of a one-row header DataWindow, a line-item DataWindow and seven
 * command buttons, and keeps the state they share: transfer type and mode, source and receiving
 * locations, replenish dates and flags, the read-only and changed flags, and the item and
 * unit-of-measure child lists. Nested control classes read and write this state by casting their
 * Parent. ue_postopen reads is_details_dataobject, ib_read_only, is_type and the replenish flags
 * once, so those must hold their values before it runs. Save, Apply, Cancel and Print are passed
 * up to the enclosing window as events, while line editing and the "transfer available" reduction
 * run here and in the details DataWindow.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PB = Sybase.PowerBuilder;
using PBDataStore = Sybase.PowerBuilder.Win.PBDataStore;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;
[PB.PBFieldInfoCollection("Width", 3840, typeof(PBInt), "Height", 2264, typeof(PBInt), "BackColor", unchecked((int)(0x04000000)), typeof(PBLong), "Text", "none", typeof(PBString), "TabTextColor", 0x02000000, typeof(PBLong), "PictureMaskColor", 0x20000000, typeof(PBLong))]
[PB.PBGroup("uo_edit_transfer_ml", PB.PBGroupType.UserObject, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
public partial class c__uo_edit_transfer_ml : PBUserObject {

	#region ---------- Instance Variables ----------

	public c__uo_edit_transfer_ml.c__cb_available cb_available;

	public c__uo_edit_transfer_ml.c__dw_header dw_header;

	public c__uo_edit_transfer_ml.c__dw_details dw_details;

	public c__uo_edit_transfer_ml.c__cb_add_line cb_add_line;

	public c__uo_edit_transfer_ml.c__cb_delete_line cb_delete_line;

	public c__uo_edit_transfer_ml.c__cb_save cb_save;

	public c__uo_edit_transfer_ml.c__cb_apply cb_apply;

	public c__uo_edit_transfer_ml.c__cb_print cb_print;

	public c__uo_edit_transfer_ml.c__cb_cancel cb_cancel;

	[PB.PBVariable(PB.VariableTypeKind.Instance, "ids_transfer_items", null, "uo_edit_transfer_ml", null, null, PB.PBModifier.None, "")]
	public PBDataStore ids_transfer_items = null;

	/// <summary>
	/// Compared with "fill" by ue_replenish_items and with "fill" or "receive" by the header's
	/// ue_set_data, which refuse to work in any other mode; both comparisons are case-sensitive.
	/// </summary>
	[PB.PBVariable(PB.VariableTypeKind.Instance, "is_mode", null, "uo_edit_transfer_ml", null, null, PB.PBModifier.None, "")]
	public PBString is_mode = PBString.DefaultValue;

	/// <summary>
	/// When true, replenish rows are retrieved with sale-rate argument 0 and the replenish column
	/// is shown; it takes precedence over ib_replenish_desired when both are set.
	/// </summary>
	[PB.PBVariable(PB.VariableTypeKind.Instance, "ib_replenish_sales_rates", null, "uo_edit_transfer_ml", false, typeof(PBBoolean), PB.PBModifier.None, "ib_replenish_sales_rates = False")]
	public PBBoolean ib_replenish_sales_rates = false;

	/// <summary>
	/// When true and ib_replenish_sales_rates is false, replenish rows are retrieved with sale-rate
	/// argument 1.
	/// </summary>
	[PB.PBVariable(PB.VariableTypeKind.Instance, "ib_replenish_desired", null, "uo_edit_transfer_ml", false, typeof(PBBoolean), PB.PBModifier.None, "ib_replenish_desired = False")]
	public PBBoolean ib_replenish_desired = false;

	/// <summary>
	/// id_begin_date and id_end_date are the first two retrieval arguments of the replenish
	/// datastore.
	/// </summary>
	[PB.PBVariable(PB.VariableTypeKind.Instance, "id_begin_date", null, "uo_edit_transfer_ml", null, null, PB.PBModifier.None, "")]
	public PBDate id_begin_date = PBDate.DefaultValue;

	[PB.PBVariable(PB.VariableTypeKind.Instance, "id_end_date", null, "uo_edit_transfer_ml", null, null, PB.PBModifier.None, "")]
	public PBDate id_end_date = PBDate.DefaultValue;

	[PB.PBVariable(PB.VariableTypeKind.Instance, "caller", null, "uo_edit_transfer_ml", null, null, PB.PBModifier.None, "")]
	public PBWindow caller = null;

	/// <summary>
	/// ListID of the transfer being edited; the header's duplicate-number check treats an empty
	/// value as a new transfer, and non-fill lines read their fill quantity for this transfer.
	/// </summary>
	[PB.PBVariable(PB.VariableTypeKind.Instance, "is_transfer_id", null, "uo_edit_transfer_ml", null, null, PB.PBModifier.None, "")]
	public PBString is_transfer_id = PBString.DefaultValue;

	/// <summary>
	/// Receiving location: ue_set_data writes it to recvlocationid, and it is the fourth replenish
	/// retrieval argument.
	/// </summary>
	[PB.PBVariable(PB.VariableTypeKind.Instance, "il_location_id", null, "uo_edit_transfer_ml", null, null, PB.PBModifier.None, "")]
	public PBLong il_location_id = PBLong.DefaultValue;

	/// <summary>
	/// Source location: written to locationid and filllocationid, used as the fifth replenish
	/// argument, and queried for on-hand stock by ue_set_baseunit_qoh and uf_transfer_available.
	/// </summary>
	[PB.PBVariable(PB.VariableTypeKind.Instance, "il_location_id_source", null, "uo_edit_transfer_ml", null, null, PB.PBModifier.None, "")]
	public PBLong il_location_id_source = PBLong.DefaultValue;

	/// <summary>
	/// Unit-of-measure child list that the details unit functions search and filter; each of them
	/// checks IsValid first and falls back to a default when that fails.
	/// </summary>
	[PB.PBVariable(PB.VariableTypeKind.Instance, "idwc_um", null, "uo_edit_transfer_ml", null, null, PB.PBModifier.None, "")]
	public PBDataWindowChild idwc_um = ((PBSession.GetCurrentSession()).CreateInstance(typeof(PBDataWindowChild)) as PBDataWindowChild);

	/// <summary>
	/// Item child list of the details inventoryitem column, fetched in ue_postopen and retrieved by
	/// ue_retrieve_items for the header's fill and receive locations.
	/// </summary>
	[PB.PBVariable(PB.VariableTypeKind.Instance, "idwc_items", null, "uo_edit_transfer_ml", null, null, PB.PBModifier.None, "")]
	public PBDataWindowChild idwc_items = ((PBSession.GetCurrentSession()).CreateInstance(typeof(PBDataWindowChild)) as PBDataWindowChild);

	[PB.PBVariable(PB.VariableTypeKind.Instance, "idwc_bins", null, "uo_edit_transfer_ml", null, null, PB.PBModifier.None, "")]
	public PBDataWindowChild idwc_bins = ((PBSession.GetCurrentSession()).CreateInstance(typeof(PBDataWindowChild)) as PBDataWindowChild);

	[PB.PBVariable(PB.VariableTypeKind.Instance, "il_dddw_detail_height", null, "uo_edit_transfer_ml", null, null, PB.PBModifier.None, "")]
	public PBLong il_dddw_detail_height = PBLong.DefaultValue;

	/// <summary>
	/// Disables line add and delete and the availability button, blocks the availability window,
	/// stops edit_field tracking and makes the details DataWindow read-only after retrieval.
	/// </summary>
	[PB.PBVariable(PB.VariableTypeKind.Instance, "ib_read_only", null, "uo_edit_transfer_ml", false, typeof(PBBoolean), PB.PBModifier.None, "ib_read_only = false")]
	public PBBoolean ib_read_only = false;

	[PB.PBVariable(PB.VariableTypeKind.Instance, "ib_close_it", null, "uo_edit_transfer_ml", false, typeof(PBBoolean), PB.PBModifier.None, "ib_close_it = false")]
	public PBBoolean ib_close_it = false;

	/// <summary>
	/// Transfer type: "fill" turns on stock checks and the "transfer available" button, and
	/// "receive" relaxes line validation. Some checks lower-case it first and others compare it as
	/// it is.
	/// </summary>
	[PB.PBVariable(PB.VariableTypeKind.Instance, "is_type", null, "uo_edit_transfer_ml", null, null, PB.PBModifier.None, "")]
	public PBString is_type = PBString.DefaultValue;

	/// <summary>
	/// DataObject of the details DataWindow, applied only in ue_postopen.
	/// </summary>
	[PB.PBVariable(PB.VariableTypeKind.Instance, "is_details_dataobject", null, "uo_edit_transfer_ml", null, null, PB.PBModifier.None, "")]
	public PBString is_details_dataobject = PBString.DefaultValue;

	/// <summary>
	/// Set by the details DataWindow when an item, unit or quantity is edited;
	/// dw_details.ue_ischanged returns it, and nothing in these files clears it.
	/// </summary>
	[PB.PBVariable(PB.VariableTypeKind.Instance, "ib_ischanged", null, "uo_edit_transfer_ml", false, typeof(PBBoolean), PB.PBModifier.None, "ib_ischanged = false")]
	public PBBoolean ib_ischanged = false;

	[PB.PBVariable(PB.VariableTypeKind.Instance, "is_parent_site", null, "uo_edit_transfer_ml", null, null, PB.PBModifier.None, "")]
	public PBString is_parent_site = PBString.DefaultValue;

	/// <summary>
	/// Value of the inventoryitem column when focus entered it, or the last item resolved by name;
	/// itemchanged writes it back when a typed item is not found.
	/// </summary>
	[PB.PBVariable(PB.VariableTypeKind.Instance, "is_inventoryitem", null, "uo_edit_transfer_ml", "", typeof(PBString), PB.PBModifier.None, "is_inventoryitem = \"\"")]
	public PBString is_inventoryitem = "";


	#endregion // ---------- Instance Variables ----------

	#region ---------- Constructors and Destructors ----------

	public c__uo_edit_transfer_ml() {
		this._init();
	}

	/// <summary>
	/// Creates the nine child controls and registers them in the Control array with bounds 1 to 9;
	/// destroy frees the same nine.
	/// </summary>
	[PB.PBEvent("create")]
	public override void create() {
		this.cb_available = (c__uo_edit_transfer_ml.c__cb_available)this.CreateInstance(this, "c__cb_available");
		this.dw_header = (c__uo_edit_transfer_ml.c__dw_header)this.CreateInstance(this, "c__dw_header");
		this.dw_details = (c__uo_edit_transfer_ml.c__dw_details)this.CreateInstance(this, "c__dw_details");
		this.cb_add_line = (c__uo_edit_transfer_ml.c__cb_add_line)this.CreateInstance(this, "c__cb_add_line");
		this.cb_delete_line = (c__uo_edit_transfer_ml.c__cb_delete_line)this.CreateInstance(this, "c__cb_delete_line");
		this.cb_save = (c__uo_edit_transfer_ml.c__cb_save)this.CreateInstance(this, "c__cb_save");
		this.cb_apply = (c__uo_edit_transfer_ml.c__cb_apply)this.CreateInstance(this, "c__cb_apply");
		this.cb_print = (c__uo_edit_transfer_ml.c__cb_print)this.CreateInstance(this, "c__cb_print");
		this.cb_cancel = (c__uo_edit_transfer_ml.c__cb_cancel)this.CreateInstance(this, "c__cb_cancel");
		this.Control.AssignFrom(new PBBoundedArray(typeof(Sybase.PowerBuilder.Win.PBDragObject), new PBArray.ArrayBounds(new int[] { 1, 9 }), new PBDragObject[] { this.cb_available, this.dw_header, this.dw_details, this.cb_add_line, this.cb_delete_line, this.cb_save, this.cb_apply, this.cb_print, this.cb_cancel }));
	}

	[PB.PBEvent("destroy")]
	public override void destroy() {
		PBSession.CurrentSession.DestroyObject(this.cb_available);
		PBSession.CurrentSession.DestroyObject(this.dw_header);
		PBSession.CurrentSession.DestroyObject(this.dw_details);
		PBSession.CurrentSession.DestroyObject(this.cb_add_line);
		PBSession.CurrentSession.DestroyObject(this.cb_delete_line);
		PBSession.CurrentSession.DestroyObject(this.cb_save);
		PBSession.CurrentSession.DestroyObject(this.cb_apply);
		PBSession.CurrentSession.DestroyObject(this.cb_print);
		PBSession.CurrentSession.DestroyObject(this.cb_cancel);
	}

	#endregion // ---------- Constructors and Destructors ----------

	#region ---------- Methods ----------

	/// <summary>
	/// cb_print's click lands here and is forwarded, so the enclosing window decides what is
	/// printed.
	/// </summary>
	[PB.PBEvent("ue_print")]
	public virtual void ue_print() {
		((PBPowerObject)((PBGraphicObject)this.Parent)).TriggerEvent("ue_print");
	}

	/// <summary>
	/// Assigns is_details_dataobject, binds the details DataWindow to sqlca and fetches the
	/// inventoryitem child list into idwc_items; a failed fetch is reported and setup continues.
	/// </summary>
	[PB.PBEvent("ue_postopen")]
	public virtual void ue_postopen() {
		PBInt li_height = PBInt.DefaultValue;

		this.dw_details.DataObject = this.is_details_dataobject;
		this.dw_details.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		if ((PBBoolean)(this.dw_details.GetChild("inventoryitem", ref this.idwc_items) != 1)) {
			PBSystemFunctions.MessageBox("Error", "Cannot initialize DropDownListBox for Items", PBIcon.Information);
		}
		// Add and Delete are enabled together, only when the editor is editable and the
		// lower-cased type is not "receive".
		this.cb_delete_line.Enabled = !this.ib_read_only & (PBSystemFunctions.Lower(this.is_type) != "receive");
		this.cb_add_line.Enabled = this.cb_delete_line.Enabled;
		if ((PBBoolean)(this.ib_replenish_sales_rates | this.ib_replenish_desired)) {
			// li_height holds the replenish column's width, and half of it is taken from both the
			// item and description columns. Example: replenish 400, item 1000 and description 1200
			// give item 800 and description 1000, freeing the 400 the replenish column needs.
			li_height = PBSystemFunctions.Integer(this.dw_details.Describe("replenish.width"));
			this.dw_details.Modify("inventoryitem.width=" + PBSystemFunctions.String((PBDouble)PBSystemFunctions.Integer(this.dw_details.Describe("inventoryitem.width")) - (PBDouble)li_height / 2));
			this.dw_details.Modify("description.width=" + PBSystemFunctions.String((PBDouble)PBSystemFunctions.Integer(this.dw_details.Describe("description.width")) - (PBDouble)li_height / 2));
		} else {
			// With neither replenish flag set, the replenish column is hidden and the other
			// columns keep their widths.
			this.dw_details.Modify("replenish.visible=0");
		}
		// Lines the b_info button up with column_info by copying that column's x position.
		this.dw_details.Modify("b_info.x=" + this.dw_details.Describe("column_info.x"));
	}

	/// <summary>
	/// The header's row statuses are checked first, and the details' ib_ischanged flag is consulted
	/// only when the header shows no change.
	/// </summary>
	[PB.PBEvent("ue_ischanged")]
	public virtual PBBoolean ue_ischanged() {
		PBBoolean li_rc = PBBoolean.DefaultValue;

		li_rc = false;
		li_rc = this.dw_header.ue_ischanged();
		if ((PBBoolean)(li_rc == false)) {
			li_rc = this.dw_details.ue_ischanged();
		}
		return li_rc;
	}

	/// <summary>
	/// Rescales the quantity columns of every line by dividing by that row's conversionratio: with
	/// ratio 12, a qoh of 24 becomes 2. Redraw is off during the loop so the grid repaints once.
	/// Each call divides again.
	/// </summary>
	[PB.PBFunction("uf_set_qoh", new string[] {}, PB.PBModifier.None, PB.PBFunctionType.Subroutine)]
	public virtual void uf_set_qoh() {
		PBLong ll_counter = PBLong.DefaultValue;
		PBLong ll_rows_count = PBLong.DefaultValue;
		PBDecimal ld_conversion_ratio = 0.0M;

		this.dw_details.SetRedraw(false);
		ll_rows_count = this.dw_details.RowCount();
		for (ll_counter = 1; ll_counter <= ll_rows_count; ll_counter += 1){
			ld_conversion_ratio.AssignFrom(this.dw_details.GetItemDecimal(ll_counter, "conversionratio"));
			this.dw_details.SetItem(ll_counter, "orderquantity", this.dw_details.GetItemDecimal(ll_counter, "orderquantity") / ld_conversion_ratio);
			this.dw_details.SetItem(ll_counter, "qoh", this.dw_details.GetItemDecimal(ll_counter, "qoh") / ld_conversion_ratio);
			this.dw_details.SetItem(ll_counter, "inventory_quantityonhand", this.dw_details.GetItemDecimal(ll_counter, "inventory_quantityonhand") / ld_conversion_ratio);
			this.dw_details.SetItem(ll_counter, "filledquantity", this.dw_details.GetItemDecimal(ll_counter, "filledquantity") / ld_conversion_ratio);
			this.dw_details.SetItem(ll_counter, "quantityonorder", this.dw_details.GetItemDecimal(ll_counter, "quantityonorder") / ld_conversion_ratio);
		}
		this.dw_details.SetRedraw(true);
	}

	/// <summary>
	/// After the user confirms, lowers each line's orderquantity to the source location's free
	/// stock (quantity on hand minus quantity on sales orders, nulls as 0), and removes lines whose
	/// quantity is 0 or whose free stock is negative.
	/// </summary>
	[PB.PBFunction("uf_transfer_available", new string[] {}, PB.PBModifier.None, PB.PBFunctionType.Subroutine)]
	public virtual void uf_transfer_available() {
		PBString ls_inventory_item = PBString.DefaultValue;
		PBLong ll_counter = PBLong.DefaultValue;
		PBLong ll_row_counter = PBLong.DefaultValue;
		PBLong ll_source_location = PBLong.DefaultValue;
		PBDecimal ld_transferqty_wo_um = 0.0M;
		PBDecimal ld_available_qty = 0.0M;
		IPBValue[] lpv_output;

		// With no lines there is nothing to do, and the question is not asked.
		if ((PBBoolean)(this.dw_details.RowCount() == 0)) {
			return;
		}
		if ((PBBoolean)(PBSystemFunctions.MessageBox("Confirmation", "Do you want to reduce transfer quantity to available quantity? Items with zero transfer quantity will be removed from the list.", PBIcon.Question, PBButton.YesNo) != 1)) {
			return;
		}
		// Remembers the focused row so focus can be restored after lines are removed.
		ll_row_counter = this.dw_details.GetRow();
		this.dw_details.SetRedraw(false);
		// Commits any pending edit so orderquantity reads the value shown on screen.
		this.dw_details.AcceptText();
		ll_source_location = this.il_location_id_source;
		ll_counter = 1;
		while (true) {
			if ((PBBoolean)(ll_counter > this.dw_details.RowCount())) {
				break;
			}
			// Makes ll_counter the current row, because ue_delete_item deletes the current row and
			// takes no row number.
			this.dw_details.rowfocuschanged(ll_counter);
			ld_transferqty_wo_um.AssignFrom(this.dw_details.GetItemDecimal(ll_counter, "orderquantity"));
			ls_inventory_item = this.dw_details.GetItemString(ll_counter, "inventoryitem");
			lpv_output = new IPBValue[] { ld_available_qty };
			// Free stock at the source location: QuantityOnHand minus QuantityOnSalesOrder, each
			// null taken as 0.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select isnull (QuantityOnHand,0.0)- isnull (QuantityOnSalesOrder,0.0)    from Inventory    where InventoryItem = ", " and LocationID = ", " " }, new IPBValue[] { ls_inventory_item, ll_source_location }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_inventory_item, ll_source_location }, lpv_output, new PBDataType[] { PBDataType.PBDecimal }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			ld_available_qty = (PBDecimal)lpv_output[0];
			// When gf_checksql returns false the loop stops, leaving lines already processed
			// changed and the rest untouched.
			if ((PBBoolean)!c__gf_checksql.gf_checksql("", 0)) {
				break;
			}
			// Deleting renumbers the rows, and ue_delete_item may remove a whole parent group, so
			// the scan restarts at row 1; rows already reduced pass again without change.
			if ((PBBoolean)(ld_transferqty_wo_um == 0.0M | ld_available_qty < 0.0M)) {
				this.dw_details.ue_delete_item();
				ll_counter = 1;
			} else {
				// Example: 10 ordered with 6 free becomes 6; 4 ordered with 6 free stays 4.
				if ((PBBoolean)(ld_transferqty_wo_um > ld_available_qty)) {
					this.dw_details.SetItem(ll_counter, "orderquantity", ld_available_qty);
				}
				ll_counter += 1;
			}
		}
		// Restores the remembered row if it still exists and otherwise moves to row 1;
		// rowfocuschanged ignores rows out of range, so an emptied grid does no harm.
		if ((PBBoolean)(this.dw_details.RowCount() >= ll_row_counter)) {
			this.dw_details.rowfocuschanged(ll_row_counter);
		} else {
			if ((PBBoolean)(this.dw_details.RowCount() >= 0)) {
				this.dw_details.rowfocuschanged(1);
			}
		}
		this.dw_details.SetRedraw(true);
	}

	#endregion ---------- Methods ---------- 

}
