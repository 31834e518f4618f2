/*
 * Drives a window that lists open sales orders or invoices for picking and packing. The user can
 * filter the list by status, search it by number or customer, print the checked rows with
 * barcodes, and close checked sales orders. ue_set_transaction_type is the hub: ue_postopen
 * (posted from open), the two radio buttons and the end of uf_close_selected_sales_orders all call
 * it, and it rebinds dw_list, refills the status dropdown and reloads the data. In the SO view the
 * rows are retrieved into the hidden ids_full_so_list and copied into dw_list one row per listid
 * by uf_copy_unique_so_to_window; the invoice view retrieves dw_list directly.
 * is_transaction_type, set only by ue_set_transaction_type, picks the column names, filters and
 * print layouts that the other methods use, and the nested control classes reach the window's
 * methods through Parent.
 */
using System;

[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "Width", 3566, typeof(Sybase.PowerBuilder.PBInt), "Title", "Open Transactions to Pick/Pack", typeof(Sybase.PowerBuilder.PBString) })]
[Sybase.PowerBuilder.PBGroupAttribute("w_open_transactions", Sybase.PowerBuilder.PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", (string)null)]
public partial class c__w_open_transactions : c__uo_window {
	// Child controls. create() builds each one and appends it to the window's Control array, and
	// destroy() frees them using the same fifteen-control list.
	public c__w_open_transactions.c__uo_progressctl uo_progressctl;
	public c__w_open_transactions.c__cb_close_so cb_close_so;
	public c__w_open_transactions.c__cbx_selectall cbx_selectall;
	public c__w_open_transactions.c__dw_list dw_list;
	public c__w_open_transactions.c__st_ship_ver_status st_ship_ver_status;
	public c__w_open_transactions.c__st_status st_status;
	public c__w_open_transactions.c__ddlb_status ddlb_status;
	public c__w_open_transactions.c__rb_invoice rb_invoice;
	public c__w_open_transactions.c__rb_so rb_so;
	public c__w_open_transactions.c__st_ship_verif st_ship_verif;
	public c__w_open_transactions.c__sle_look_for_num sle_look_for_num;
	public c__w_open_transactions.c__sle_look_for_cust sle_look_for_cust;
	public c__w_open_transactions.c__cb_close cb_close;
	public c__w_open_transactions.c__cb_print cb_print;
	public c__w_open_transactions.c__gb_trans_type gb_trans_type;

	// Hidden DataWindow with every retrieved sales order row, unfiltered. ue_set_transaction_type
	// creates, binds and retrieves a fresh one on each call. uf_copy_unique_so_to_window reads
	// from it whenever the SO status choice changes, so dw_list can be rebuilt without another
	// database retrieve.
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ids_full_so_list", (string)null, "w_open_transactions", (object)null, (System.Type)null, Sybase.PowerBuilder.PBModifier.Unspecified, "")]
	public Sybase.PowerBuilder.Win.PBDataWindow ids_full_so_list;

	// Captions for the invoice status dropdown, at positions 1 to 4. The position the user picks
	// in ddlb_status becomes the ai_status branch in uf_set_status, so the order here must match
	// those branches.
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString), new int[] { 1, 4 })]
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "isa_invoicestatus", (string)null, "w_open_transactions", (object)null, (System.Type)null, Sybase.PowerBuilder.PBModifier.Unspecified, "")]
	public Sybase.PowerBuilder.PBBoundedStringArray isa_invoicestatus = new Sybase.PowerBuilder.PBBoundedStringArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[] { 1, 4 }));

	// Captions for the SO status dropdown, at positions 1 to 4. In uf_set_status, choices 3 and 4
	// copy only rows whose salesorder_status is PICKED or PARTINV.
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString), new int[] { 1, 4 })]
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "isa_sostatus", (string)null, "w_open_transactions", (object)null, (System.Type)null, Sybase.PowerBuilder.PBModifier.Unspecified, "")]
	public Sybase.PowerBuilder.PBBoundedStringArray isa_sostatus = new Sybase.PowerBuilder.PBBoundedStringArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[] { 1, 4 }));

	// Placeholder shown in the customer search box while it holds no user text; ue_reset writes it
	// back.
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "is_look_for_customer_default_text", (string)null, "w_open_transactions", (object)"Look for Customer", typeof(Sybase.PowerBuilder.PBString), Sybase.PowerBuilder.PBModifier.Unspecified, "is_look_for_customer_default_text = \"Look for Customer\"")]
	public Sybase.PowerBuilder.PBString is_look_for_customer_default_text = new Sybase.PowerBuilder.PBString("Look for Customer");

	// Placeholder for the number search box, written back by that box's ue_reset.
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "is_look_for_num_default_text", (string)null, "w_open_transactions", (object)"Look for Num", typeof(Sybase.PowerBuilder.PBString), Sybase.PowerBuilder.PBModifier.Unspecified, "is_look_for_num_default_text = \"Look for Num\"")]
	public Sybase.PowerBuilder.PBString is_look_for_num_default_text = new Sybase.PowerBuilder.PBString("Look for Num");

	// True while the customer box shows its placeholder rather than typed text. getfocus clears
	// the box only while this is set, modified clears it once real text is entered, and ue_reset
	// sets it again.
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ib_look_for_customer_default", (string)null, "w_open_transactions", (object)true, typeof(Sybase.PowerBuilder.PBBoolean), Sybase.PowerBuilder.PBModifier.Unspecified, "ib_look_for_customer_default = true")]
	public Sybase.PowerBuilder.PBBoolean ib_look_for_customer_default = new Sybase.PowerBuilder.PBBoolean(true);

	// Same role as ib_look_for_customer_default, for the number search box.
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ib_look_for_num_default", (string)null, "w_open_transactions", (object)true, typeof(Sybase.PowerBuilder.PBBoolean), Sybase.PowerBuilder.PBModifier.Unspecified, "ib_look_for_num_default = true")]
	public Sybase.PowerBuilder.PBBoolean ib_look_for_num_default = new Sybase.PowerBuilder.PBBoolean(true);

	// Holds SO or INVOICE, upper case, after ue_set_transaction_type succeeds. Before that it is
	// the default empty value; uf_set_status and the number search then return without acting, and
	// ue_print_list returns false once it meets a checked row.
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "is_transaction_type", (string)null, "w_open_transactions", (object)null, (System.Type)null, Sybase.PowerBuilder.PBModifier.Unspecified, "")]
	public Sybase.PowerBuilder.PBString is_transaction_type = Sybase.PowerBuilder.PBString.DefaultValue;

	// Posted from open, so it runs after open has returned and the controls exist. It puts the
	// placeholders in both search boxes, fills the caption arrays, decides the shipment
	// verification label and finally loads the SO view.
	[Sybase.PowerBuilder.PBEventAttribute("ue_postopen")]
	public virtual void ue_postopen() {
		Sybase.PowerBuilder.PBString ls_pack_order = Sybase.PowerBuilder.PBString.DefaultValue;
		// The placeholder text comes from the instance fields, which ue_reset also uses later.
		sle_look_for_cust.Text = is_look_for_customer_default_text;
		sle_look_for_num.Text = is_look_for_num_default_text;
		// This must run before ue_set_transaction_type, because uf_retrieve_status copies these
		// arrays into ddlb_status; called earlier, the dropdown would get empty entries.
		uf_initiate_status();
		// Disabled is written first, so it is the result on any path that does not reach the
		// Enabled assignment below, including functionality INV.
		st_ship_ver_status.Text = new Sybase.PowerBuilder.PBString("Disabled");
		// The label becomes Enabled only when the functionality is not INV and either the
		// functionality is VER or Pack.Order is anything but the string false. For example, with
		// functionality VER it reads Enabled whatever Pack.Order holds. With any other non-INV
		// functionality and Pack.Order unset, it stays Disabled.
		if ((bool)(c__imdesktop.GetCurrentApplication().gs_functionality != new Sybase.PowerBuilder.PBString("INV"))) {
			ls_pack_order = c__gf_getconfigvalue.gf_getconfigvalue(new Sybase.PowerBuilder.PBString("Pack.Order"));
			// A null or empty config value becomes false, so an unset option counts as off in the
			// test below.
			if ((bool)(ls_pack_order == new Sybase.PowerBuilder.PBString("") | Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_pack_order))) {
				ls_pack_order = new Sybase.PowerBuilder.PBString("false");
			}
			if ((bool)(c__imdesktop.GetCurrentApplication().gs_functionality == new Sybase.PowerBuilder.PBString("VER") | new Sybase.PowerBuilder.PBString("false") != ls_pack_order)) {
				st_ship_ver_status.Text = new Sybase.PowerBuilder.PBString("Enabled");
			}
		}
		// The window always starts in the SO view, which matches rb_so being checked in its _init.
		ue_set_transaction_type(new Sybase.PowerBuilder.PBString("SO"));
	}

	// Switches the window between the SO and INVOICE views. The argument is trimmed and
	// upper-cased, so both Invoice and " invoice " are accepted; an empty or any other value
	// returns false before the window changes. On success it records the type, syncs the radio
	// buttons, refills ddlb_status with All selected, binds dw_list to the matching data object,
	// reloads the rows and resets both search boxes.
	[Sybase.PowerBuilder.PBEventAttribute("ue_set_transaction_type")]
	public virtual Sybase.PowerBuilder.PBBoolean ue_set_transaction_type(Sybase.PowerBuilder.PBString as_transaction_type) {
		if ((bool)c__gf_empty.gf_empty(as_transaction_type)) {
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		// Normalised once here, so every later comparison in this method uses the exact strings SO
		// and INVOICE.
		as_transaction_type = Sybase.PowerBuilder.PBSystemFunctions.Upper(Sybase.PowerBuilder.PBSystemFunctions.Trim(as_transaction_type));
		// & evaluates both sides; a value such as ORDER fails both tests and returns false with
		// is_transaction_type left unchanged.
		if ((bool)(as_transaction_type != new Sybase.PowerBuilder.PBString("SO") & as_transaction_type != new Sybase.PowerBuilder.PBString("INVOICE"))) {
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		// Recorded before the view is rebuilt; every later branch on is_transaction_type in this
		// window reads this value.
		is_transaction_type = as_transaction_type;
		Sybase.PowerBuilder.PBString ls_radio_type = as_transaction_type;
		// Setting Checked in code keeps both radio buttons consistent when the call comes from
		// ue_postopen or uf_close_selected_sales_orders rather than a click.
		if ((bool)(ls_radio_type == new Sybase.PowerBuilder.PBString("SO"))) {
			rb_so.Checked = new Sybase.PowerBuilder.PBBoolean(true);
			rb_invoice.Checked = new Sybase.PowerBuilder.PBBoolean(false);
		} else if ((bool)(ls_radio_type == new Sybase.PowerBuilder.PBString("INVOICE"))) {
			rb_so.Checked = new Sybase.PowerBuilder.PBBoolean(false);
			rb_invoice.Checked = new Sybase.PowerBuilder.PBBoolean(true);
		} else {
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		// Refills the dropdown with the captions of the new type, so its indexes match what
		// uf_set_status expects for that type.
		uf_retrieve_status(as_transaction_type);
		Sybase.PowerBuilder.PBString ls_list_type = as_transaction_type;
		if ((bool)(ls_list_type == new Sybase.PowerBuilder.PBString("SO"))) {
			// Changing DataObject clears dw_list's rows and its transaction binding, which is why
			// SetTransObject is called again below before any Retrieve.
			dw_list.DataObject = new Sybase.PowerBuilder.PBString("d_open_trans_so");
		} else if ((bool)(ls_list_type == new Sybase.PowerBuilder.PBString("INVOICE"))) {
			dw_list.DataObject = new Sybase.PowerBuilder.PBString("d_open_trans_invoice");
		} else {
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		// A new hidden list is created on each call. It is always bound to d_open_trans_so, even
		// in the invoice view, where it is simply not retrieved.
		ids_full_so_list = (Sybase.PowerBuilder.Win.PBDataWindow)base.CreateInstance(typeof(Sybase.PowerBuilder.Win.PBDataWindow));
		ids_full_so_list.DataObject = new Sybase.PowerBuilder.PBString("d_open_trans_so");
		// Both DataWindows use the application's shared sqlca transaction.
		ids_full_so_list.SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		dw_list.SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		// dw_list has just been given a new data object and holds no rows, so in effect this only
		// clears the select-all box and its third state.
		uf_reset_checkboxes();
		// Invoices are retrieved straight into dw_list. Sales orders are retrieved into the hidden
		// list and then copied with an empty status, which means no status restriction, so each
		// listid appears once in dw_list.
		if ((bool)(as_transaction_type == new Sybase.PowerBuilder.PBString("INVOICE"))) {
			dw_list.Retrieve();
		} else {
			ids_full_so_list.Retrieve();
			uf_copy_unique_so_to_window(new Sybase.PowerBuilder.PBString(""));
		}
		// Any earlier search text referred to the replaced rows, so both boxes go back to their
		// placeholders and default flags.
		sle_look_for_cust.ue_reset();
		sle_look_for_num.ue_reset();
		return new Sybase.PowerBuilder.PBBoolean(true);
	}

	// Prints the checked rows of dw_list through a separate print layout. It collects the listid
	// of each checked row, retrieves the print data object with that array as its argument, and
	// fills a Barcode column from each row's reference number. It then runs the print setup dialog
	// and a print job. It returns false when nothing usable is checked, the type is unknown, or
	// print setup or PrintOpen fails.
	[Sybase.PowerBuilder.PBEventAttribute("ue_print_list")]
	public virtual Sybase.PowerBuilder.PBBoolean ue_print_list() {
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_checked = Sybase.PowerBuilder.PBLong.DefaultValue;
		c__uo_datastore lds_print = null;
		Sybase.PowerBuilder.PBString ls_listid = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_refnumber = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_job = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray lsa_ids = new Sybase.PowerBuilder.PBUnboundedStringArray();
		// Only rows in dw_list's primary buffer are counted, so rows hidden by the current status
		// filter are never printed.
		ll_rows = dw_list.RowCount();
		ll_count = new Sybase.PowerBuilder.PBLong(0);
		// Rows whose checked value is null or not 1 are skipped, and so are rows with an empty
		// listid, so ll_count counts only usable ids. For example, with rows 1 and 3 checked and
		// row 3's listid empty, ll_count ends at 1 and lsa_ids holds row 1's id.
		for (ll_row = new Sybase.PowerBuilder.PBLong(1); (bool)(ll_row <= ll_rows); ll_row++) {
			ll_checked = (Sybase.PowerBuilder.PBLong)dw_list.GetItemNumber(ll_row, new Sybase.PowerBuilder.PBString("checked"));
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ll_checked) || (bool)(ll_checked != new Sybase.PowerBuilder.PBLong(1))) {
				continue;
			}
			// The id column depends on the view: salesorder_listid for SO, invoice_listid for
			// INVOICE.
			Sybase.PowerBuilder.PBString ls_listid_type = is_transaction_type;
			if ((bool)(ls_listid_type == new Sybase.PowerBuilder.PBString("SO"))) {
				ls_listid = dw_list.GetItemString(ll_row, new Sybase.PowerBuilder.PBString("salesorder_listid"));
			} else if ((bool)(ls_listid_type == new Sybase.PowerBuilder.PBString("INVOICE"))) {
				ls_listid = dw_list.GetItemString(ll_row, new Sybase.PowerBuilder.PBString("invoice_listid"));
			} else {
				return new Sybase.PowerBuilder.PBBoolean(false);
			}
			// Extend grows the unbounded array to ll_count, so the id lands at the next free
			// position, starting at 1.
			if (!(bool)c__gf_empty.gf_empty(ls_listid)) {
				ll_count++;
				((Sybase.PowerBuilder.PBArray)lsa_ids)[((Sybase.PowerBuilder.PBUnboundedArray)lsa_ids).Extend((int)ll_count)] = (object)ls_listid;
			}
		}
		// Nothing to print, so warn and stop before any datastore is created; there is nothing to
		// destroy on this path.
		if ((bool)(ll_count <= new Sybase.PowerBuilder.PBLong(0))) {
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Warning"), new Sybase.PowerBuilder.PBString("There is no data to print!"));
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		// lds_print is created here and destroyed on every exit after this point: failed print
		// setup, failed PrintOpen and normal completion.
		lds_print = (c__uo_datastore)base.CreateInstance(typeof(c__uo_datastore));
		Sybase.PowerBuilder.PBString ls_print_type = is_transaction_type;
		if ((bool)(ls_print_type == new Sybase.PowerBuilder.PBString("SO"))) {
			((Sybase.PowerBuilder.PBDataStore)lds_print).DataObject = new Sybase.PowerBuilder.PBString("d_open_trans_so_print");
		} else if ((bool)(ls_print_type == new Sybase.PowerBuilder.PBString("INVOICE"))) {
			((Sybase.PowerBuilder.PBDataStore)lds_print).DataObject = new Sybase.PowerBuilder.PBString("d_open_trans_invoice_print");
		}
		((Sybase.PowerBuilder.PBDataStore)lds_print).SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		((Sybase.PowerBuilder.PBDataStore)lds_print).Retrieve((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)lsa_ids, new Sybase.PowerBuilder.PBAny[0]);
		// Row count of the print data after its retrieve. This can differ from ll_count, because
		// the print layout decides which rows the id array returns.
		ll_rows = ((Sybase.PowerBuilder.PBDataStore)lds_print).RowCount();
		for (ll_row = new Sybase.PowerBuilder.PBLong(1); (bool)(ll_row <= ll_rows); ll_row++) {
			// Barcode is filled row by row from gf_getbarcodestring, applied to
			// salesorder_refnumber or invoice_refnumber according to the view.
			Sybase.PowerBuilder.PBString ls_ref_type = is_transaction_type;
			if ((bool)(ls_ref_type == new Sybase.PowerBuilder.PBString("SO"))) {
				ls_refnumber = ((Sybase.PowerBuilder.PBDataStore)lds_print).GetItemString(ll_row, new Sybase.PowerBuilder.PBString("salesorder_refnumber"));
			} else if ((bool)(ls_ref_type == new Sybase.PowerBuilder.PBString("INVOICE"))) {
				ls_refnumber = ((Sybase.PowerBuilder.PBDataStore)lds_print).GetItemString(ll_row, new Sybase.PowerBuilder.PBString("invoice_refnumber"));
			}
			((Sybase.PowerBuilder.PBDataStore)lds_print).SetItem(ll_row, new Sybase.PowerBuilder.PBString("Barcode"), c__gf_getbarcodestring.gf_getbarcodestring(ls_refnumber));
		}
		// A negative result from PrintSetUp abandons printing after freeing the datastore.
		if ((bool)((Sybase.PowerBuilder.PBLong)Sybase.PowerBuilder.Win.PBSystemFunctions.PrintSetUp() < new Sybase.PowerBuilder.PBLong(0))) {
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject((object)lds_print);
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		// PrintOpen returns the job number that PrintDataWindow and PrintClose need; a negative
		// number means no job was opened.
		ll_job = Sybase.PowerBuilder.PBSystemFunctions.PrintOpen();
		if ((bool)(ll_job < new Sybase.PowerBuilder.PBLong(0))) {
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject((object)lds_print);
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		// Sends the whole datastore, barcodes included, to the open job, then closes it so the
		// output is released.
		Sybase.PowerBuilder.PBSystemFunctions.PrintDataWindow(ll_job, (Sybase.PowerBuilder.PBDataStore)lds_print);
		Sybase.PowerBuilder.PBSystemFunctions.PrintClose(ll_job);
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject((object)lds_print);
		return new Sybase.PowerBuilder.PBBoolean(true);
	}

	// Fills both caption arrays with four entries each and always returns true. Position matters:
	// uf_retrieve_status adds the entries to ddlb_status in order 1 to 4, and uf_set_status treats
	// the chosen index as the status code. Entry 1, All, must therefore stay first, and any
	// reordering needs matching changes in uf_set_status.
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_initiate_status", new string[] { }, Sybase.PowerBuilder.PBModifier.Unspecified, Sybase.PowerBuilder.PBFunctionType.ObjectFunction)]
	public virtual Sybase.PowerBuilder.PBBoolean uf_initiate_status() {
		((Sybase.PowerBuilder.PBArray)isa_invoicestatus)[new Sybase.PowerBuilder.PBLong(1)] = (object)new Sybase.PowerBuilder.PBString("All");
		((Sybase.PowerBuilder.PBArray)isa_invoicestatus)[new Sybase.PowerBuilder.PBLong(2)] = (object)new Sybase.PowerBuilder.PBString("Open - not picked Invoices");
		((Sybase.PowerBuilder.PBArray)isa_invoicestatus)[new Sybase.PowerBuilder.PBLong(3)] = (object)new Sybase.PowerBuilder.PBString("Picked");
		((Sybase.PowerBuilder.PBArray)isa_invoicestatus)[new Sybase.PowerBuilder.PBLong(4)] = (object)new Sybase.PowerBuilder.PBString("Paid");
		((Sybase.PowerBuilder.PBArray)isa_sostatus)[new Sybase.PowerBuilder.PBLong(1)] = (object)new Sybase.PowerBuilder.PBString("All");
		((Sybase.PowerBuilder.PBArray)isa_sostatus)[new Sybase.PowerBuilder.PBLong(2)] = (object)new Sybase.PowerBuilder.PBString("Open - not picked sales orders");
		((Sybase.PowerBuilder.PBArray)isa_sostatus)[new Sybase.PowerBuilder.PBLong(3)] = (object)new Sybase.PowerBuilder.PBString("Picked");
		((Sybase.PowerBuilder.PBArray)isa_sostatus)[new Sybase.PowerBuilder.PBLong(4)] = (object)new Sybase.PowerBuilder.PBString("Partially Invoiced");
		return new Sybase.PowerBuilder.PBBoolean(true);
	}

	// Refills ddlb_status for the given type. The argument is normalised and checked as in
	// ue_set_transaction_type, and an empty or unknown type returns false before Reset, leaving
	// the old items in place. It ends with item 1, All, selected.
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_retrieve_status", new string[] { "string" }, Sybase.PowerBuilder.PBModifier.Unspecified, Sybase.PowerBuilder.PBFunctionType.ObjectFunction)]
	public virtual Sybase.PowerBuilder.PBBoolean uf_retrieve_status(Sybase.PowerBuilder.PBString as_transaction_type) {
		Sybase.PowerBuilder.PBLong ll_index = Sybase.PowerBuilder.PBLong.DefaultValue;
		if ((bool)c__gf_empty.gf_empty(as_transaction_type)) {
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		as_transaction_type = Sybase.PowerBuilder.PBSystemFunctions.Upper(Sybase.PowerBuilder.PBSystemFunctions.Trim(as_transaction_type));
		if ((bool)(as_transaction_type != new Sybase.PowerBuilder.PBString("SO") & as_transaction_type != new Sybase.PowerBuilder.PBString("INVOICE"))) {
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		// Reset comes first so switching views replaces the items instead of appending a second
		// set of four.
		ddlb_status.Reset();
		Sybase.PowerBuilder.PBString ls_status_type = as_transaction_type;
		if ((bool)(ls_status_type == new Sybase.PowerBuilder.PBString("SO"))) {
			// Walks positions 1 to 4, so dropdown index n shows isa_sostatus[n]; the invoice loop
			// below does the same with isa_invoicestatus.
			for (ll_index = new Sybase.PowerBuilder.PBLong(1); (bool)(ll_index <= new Sybase.PowerBuilder.PBLong(4)); ll_index++) {
				ddlb_status.AddItem((Sybase.PowerBuilder.PBString)(object)((Sybase.PowerBuilder.PBArray)isa_sostatus)[ll_index]);
			}
		} else if ((bool)(ls_status_type == new Sybase.PowerBuilder.PBString("INVOICE"))) {
			for (ll_index = new Sybase.PowerBuilder.PBLong(1); (bool)(ll_index <= new Sybase.PowerBuilder.PBLong(4)); ll_index++) {
				ddlb_status.AddItem((Sybase.PowerBuilder.PBString)(object)((Sybase.PowerBuilder.PBArray)isa_invoicestatus)[ll_index]);
			}
		} else {
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		// Item 1, All, matches the unfiltered rows that ue_set_transaction_type loads right after
		// this call.
		ddlb_status.SelectItem(new Sybase.PowerBuilder.PBInt(1));
		return new Sybase.PowerBuilder.PBBoolean(true);
	}

	// Sets the checked column of every row in dw_list's primary buffer to 1 when ab_value is true
	// and to 0 otherwise; cbx_selectall calls it. Rows held back by the current filter are not in
	// that buffer and keep their value.
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_set_checkboxes", new string[] { "boolean" }, Sybase.PowerBuilder.PBModifier.Unspecified, Sybase.PowerBuilder.PBFunctionType.ObjectFunction)]
	public virtual void uf_set_checkboxes(Sybase.PowerBuilder.PBBoolean ab_value) {
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
		ll_rows = dw_list.RowCount();
		for (ll_row = new Sybase.PowerBuilder.PBLong(1); (bool)(ll_row <= ll_rows); ll_row++) {
			dw_list.SetItem(ll_row, new Sybase.PowerBuilder.PBString("checked"), (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt((bool)ab_value ? 1 : 0));
		}
	}

	// Applies status choice ai_status, the 1-based ddlb_status index, to dw_list. An out-of-range
	// value or an unknown type returns false before anything changes. In the SO view the rows are
	// rebuilt from ids_full_so_list; in the invoice view only the filter changes. After a
	// successful filter it resets both search boxes and all checkboxes and focuses row 1, and
	// redraw is turned back on at every exit after it is turned off.
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_set_status", new string[] { "integer" }, Sybase.PowerBuilder.PBModifier.Unspecified, Sybase.PowerBuilder.PBFunctionType.ObjectFunction)]
	public virtual Sybase.PowerBuilder.PBBoolean uf_set_status(Sybase.PowerBuilder.PBInt ai_status) {
		Sybase.PowerBuilder.PBString ls_check_type = is_transaction_type;
		if ((bool)(ls_check_type == new Sybase.PowerBuilder.PBString("SO"))) {
			// Range check against the array size. For example, with four captions, ai_status 5
			// gives UpperBound 4 < 5, and 0 fails the lower test; both return false.
			if ((bool)((Sybase.PowerBuilder.PBLong)ai_status < new Sybase.PowerBuilder.PBLong(1) | Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)isa_sostatus) < (Sybase.PowerBuilder.PBLong)ai_status)) {
				return new Sybase.PowerBuilder.PBBoolean(false);
			}
		} else if ((bool)(ls_check_type == new Sybase.PowerBuilder.PBString("INVOICE"))) {
			if ((bool)((Sybase.PowerBuilder.PBLong)ai_status < new Sybase.PowerBuilder.PBLong(1) | Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)isa_invoicestatus) < (Sybase.PowerBuilder.PBLong)ai_status)) {
				return new Sybase.PowerBuilder.PBBoolean(false);
			}
		} else {
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		((Sybase.PowerBuilder.Win.PBDragObject)dw_list).SetRedraw(new Sybase.PowerBuilder.PBBoolean(false));
		Sybase.PowerBuilder.PBString ls_filter_type = is_transaction_type;
		if ((bool)(ls_filter_type == new Sybase.PowerBuilder.PBString("SO"))) {
			// In the SO view each choice starts from an empty dw_list and copies from the hidden
			// full list, so rows removed by an earlier choice come back.
			Sybase.PowerBuilder.PBInt li_so_status = ai_status;
			// In the SO view, every status choice rebuilds dw_list from ids_full_so_list instead
			// of only filtering. Choices 3 and 4 clear the filter and select by salesorder_status
			// through the copy.
			if ((bool)(li_so_status == new Sybase.PowerBuilder.PBInt(1))) {
				// All: rebuild with every unique order and clear the filter.
				dw_list.Reset();
				uf_copy_unique_so_to_window(new Sybase.PowerBuilder.PBString(""));
				// SetFilter returns 1 on success; any other result restores redraw and returns
				// false.
				if ((bool)(dw_list.SetFilter(new Sybase.PowerBuilder.PBString("")) != new Sybase.PowerBuilder.PBInt(1))) {
					((Sybase.PowerBuilder.Win.PBDragObject)dw_list).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
					return new Sybase.PowerBuilder.PBBoolean(false);
				}
			} else if ((bool)(li_so_status == new Sybase.PowerBuilder.PBInt(2))) {
				// Open: rebuild with every unique order, then hide rows whose trimmed, upper-cased
				// salesorder_status is PICKED.
				dw_list.Reset();
				uf_copy_unique_so_to_window(new Sybase.PowerBuilder.PBString(""));
				if ((bool)(dw_list.SetFilter(new Sybase.PowerBuilder.PBString("upper( trim( salesorder_status  ) ) <> 'PICKED'")) != new Sybase.PowerBuilder.PBInt(1))) {
					((Sybase.PowerBuilder.Win.PBDragObject)dw_list).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
					return new Sybase.PowerBuilder.PBBoolean(false);
				}
			} else if ((bool)(li_so_status == new Sybase.PowerBuilder.PBInt(3))) {
				// Picked: the filter is cleared and the copy itself keeps only rows whose status
				// equals PICKED ignoring case. The SetFilter results on this branch and the next
				// are not tested.
				dw_list.Reset();
				dw_list.SetFilter(new Sybase.PowerBuilder.PBString(""));
				uf_copy_unique_so_to_window(new Sybase.PowerBuilder.PBString("PICKED"));
			} else if ((bool)(li_so_status == new Sybase.PowerBuilder.PBInt(4))) {
				// Partially Invoiced: same pattern as Picked, copying only rows whose status is
				// PARTINV ignoring case.
				dw_list.Reset();
				dw_list.SetFilter(new Sybase.PowerBuilder.PBString(""));
				uf_copy_unique_so_to_window(new Sybase.PowerBuilder.PBString("PARTINV"));
			} else {
				((Sybase.PowerBuilder.Win.PBDragObject)dw_list).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
				return new Sybase.PowerBuilder.PBBoolean(false);
			}
		} else if ((bool)(ls_filter_type == new Sybase.PowerBuilder.PBString("INVOICE"))) {
			Sybase.PowerBuilder.PBInt li_invoice_status = ai_status;
			// The invoice choices never reload rows; they only swap the filter expression on the
			// rows already in dw_list, combining invoice_status, isPaid and invoice_AppliedAmount.
			if ((bool)(li_invoice_status == new Sybase.PowerBuilder.PBInt(1))) {
				if ((bool)(dw_list.SetFilter(new Sybase.PowerBuilder.PBString("")) != new Sybase.PowerBuilder.PBInt(1))) {
					((Sybase.PowerBuilder.Win.PBDragObject)dw_list).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
					return new Sybase.PowerBuilder.PBBoolean(false);
				}
			} else if ((bool)(li_invoice_status == new Sybase.PowerBuilder.PBInt(2))) {
				// Open: status not PICK, unpaid, nothing applied. For example, a status of pick
				// with a trailing space trims and upper-cases to PICK, so that row is hidden.
				if ((bool)(dw_list.SetFilter(new Sybase.PowerBuilder.PBString("Upper(Trim(invoice_status)) <> 'PICK' and isPaid = 0  and  invoice_AppliedAmount  = 0.00 ")) != new Sybase.PowerBuilder.PBInt(1))) {
					((Sybase.PowerBuilder.Win.PBDragObject)dw_list).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
					return new Sybase.PowerBuilder.PBBoolean(false);
				}
			} else if ((bool)(li_invoice_status == new Sybase.PowerBuilder.PBInt(3))) {
				// Picked: status PICK, unpaid, nothing applied.
				if ((bool)(dw_list.SetFilter(new Sybase.PowerBuilder.PBString("Upper(Trim(invoice_status)) = 'PICK' and isPaid = 0  and  invoice_AppliedAmount  = 0.00 ")) != new Sybase.PowerBuilder.PBInt(1))) {
					((Sybase.PowerBuilder.Win.PBDragObject)dw_list).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
					return new Sybase.PowerBuilder.PBBoolean(false);
				}
			} else if ((bool)(li_invoice_status == new Sybase.PowerBuilder.PBInt(4))) {
				// Paid: status not PICK, isPaid 1 and a positive applied amount. An invoice with
				// status PICK and isPaid 1 fails choices 2, 3 and 4, so it shows only under All.
				if ((bool)(dw_list.SetFilter(new Sybase.PowerBuilder.PBString("Upper(Trim(invoice_status)) <> 'PICK' and isPaid = 1 and  invoice_AppliedAmount  > 0.00")) != new Sybase.PowerBuilder.PBInt(1))) {
					((Sybase.PowerBuilder.Win.PBDragObject)dw_list).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
					return new Sybase.PowerBuilder.PBBoolean(false);
				}
			} else {
				((Sybase.PowerBuilder.Win.PBDragObject)dw_list).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
				return new Sybase.PowerBuilder.PBBoolean(false);
			}
		} else {
			((Sybase.PowerBuilder.Win.PBDragObject)dw_list).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		// SetFilter only stores the expression and Filter applies it. This runs for every branch,
		// including SO choices 3 and 4, where the empty expression just moves any filtered-out
		// rows back to view.
		if ((bool)(dw_list.Filter() != new Sybase.PowerBuilder.PBInt(1))) {
			((Sybase.PowerBuilder.Win.PBDragObject)dw_list).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		// The visible rows have changed, so search text and check marks from before would no
		// longer match them.
		sle_look_for_cust.ue_reset();
		sle_look_for_num.ue_reset();
		uf_reset_checkboxes();
		// Calls the event handler directly to scroll to, set and highlight row 1; this is skipped
		// when the filter leaves no rows.
		if ((bool)(dw_list.RowCount() > new Sybase.PowerBuilder.PBLong(0))) {
			dw_list.rowfocuschanged(new Sybase.PowerBuilder.PBLong(1));
		}
		((Sybase.PowerBuilder.Win.PBDragObject)dw_list).SetRedraw(new Sybase.PowerBuilder.PBBoolean(true));
		return new Sybase.PowerBuilder.PBBoolean(true);
	}

	// Clears the select-all box, including its third state, and sets checked to 0 on every row in
	// dw_list's primary buffer.
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_reset_checkboxes", new string[] { }, Sybase.PowerBuilder.PBModifier.Unspecified, Sybase.PowerBuilder.PBFunctionType.ObjectFunction)]
	public virtual void uf_reset_checkboxes() {
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
		cbx_selectall.Checked = new Sybase.PowerBuilder.PBBoolean(false);
		cbx_selectall.ThirdState = new Sybase.PowerBuilder.PBBoolean(false);
		ll_rows = dw_list.RowCount();
		for (ll_row = new Sybase.PowerBuilder.PBLong(1); (bool)(ll_row <= ll_rows); ll_row++) {
			dw_list.SetItem(ll_row, new Sybase.PowerBuilder.PBString("checked"), (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(0));
		}
	}

	// Appends rows from ids_full_so_list to dw_list, skipping any whose salesOrder_listid is
	// already in dw_list, so each order appears once. An empty so_status copies rows whatever
	// their status; otherwise only rows whose salesorder_status equals so_status ignoring case are
	// copied. Existing rows in dw_list are kept, so callers Reset it first when they want a fresh
	// list.
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_copy_unique_so_to_window", new string[] { "string" }, Sybase.PowerBuilder.PBModifier.Unspecified, Sybase.PowerBuilder.PBFunctionType.ObjectFunction)]
	public virtual void uf_copy_unique_so_to_window(Sybase.PowerBuilder.PBString so_status) {
		Sybase.PowerBuilder.PBInt li_row = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt li_rows = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBString ls_status = Sybase.PowerBuilder.PBString.DefaultValue;
		// li_rows is read once from the hidden list and used as both the Find end row and the
		// insert position. li_rows + 1 is past the end of dw_list, and RowsCopy appends a row when
		// the before-row is past the end.
		li_rows = (Sybase.PowerBuilder.PBInt)ids_full_so_list.RowCount();
		if ((bool)!c__gf_empty.gf_empty(so_status)) {
			// The loop bound re-reads the hidden list's RowCount on each pass; RowsCopy copies
			// rather than moves, so that count stays the same.
			for (li_row = new Sybase.PowerBuilder.PBInt(1); (bool)(li_row <= (Sybase.PowerBuilder.PBInt)ids_full_so_list.RowCount()); li_row += new Sybase.PowerBuilder.PBInt(1)) {
				ls_status = ids_full_so_list.GetItemString((Sybase.PowerBuilder.PBLong)li_row, new Sybase.PowerBuilder.PBString("salesorder_status"));
				// Upper on both sides makes the match case-insensitive, so a so_status of PICKED
				// copies rows stored as Picked.
				if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_status) != Sybase.PowerBuilder.PBSystemFunctions.Upper(so_status))) {
					continue;
				}
				// Find returns 0 when no row in dw_list has this listid, and then the row is
				// copied; a found row is skipped. For example, if the hidden list holds two rows
				// with listid X, the first is copied and the second finds it and is skipped.
				if ((bool)(dw_list.Find(new Sybase.PowerBuilder.PBString("salesOrder_listid = '") + ids_full_so_list.GetItemString((Sybase.PowerBuilder.PBLong)li_row, new Sybase.PowerBuilder.PBString("salesOrder_listid")) + new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBLong(1), (Sybase.PowerBuilder.PBLong)li_rows) < new Sybase.PowerBuilder.PBLong(1))) {
					ids_full_so_list.RowsCopy((Sybase.PowerBuilder.PBLong)li_row, (Sybase.PowerBuilder.PBLong)li_row, new Sybase.PowerBuilder.PBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Primary), (Sybase.PowerBuilder.Win.PBDataWindow)dw_list, (Sybase.PowerBuilder.PBLong)li_rows + new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Primary));
				}
			}
			// The filtered pass is complete; without this return the unfiltered loop below would
			// copy the remaining orders too.
			return;
		}
		// With no status given, every unique listid from the hidden list is copied in its
		// retrieved order.
		for (li_row = new Sybase.PowerBuilder.PBInt(1); (bool)(li_row <= (Sybase.PowerBuilder.PBInt)ids_full_so_list.RowCount()); li_row += new Sybase.PowerBuilder.PBInt(1)) {
			if ((bool)(dw_list.Find(new Sybase.PowerBuilder.PBString("salesOrder_listid = '") + ids_full_so_list.GetItemString((Sybase.PowerBuilder.PBLong)li_row, new Sybase.PowerBuilder.PBString("salesOrder_listid")) + new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBLong(1), (Sybase.PowerBuilder.PBLong)li_rows) < new Sybase.PowerBuilder.PBLong(1))) {
				ids_full_so_list.RowsCopy((Sybase.PowerBuilder.PBLong)li_row, (Sybase.PowerBuilder.PBLong)li_row, new Sybase.PowerBuilder.PBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Primary), (Sybase.PowerBuilder.Win.PBDataWindow)dw_list, (Sybase.PowerBuilder.PBLong)li_rows + new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Primary));
			}
		}
	}

	// Closes the sales orders whose listids are in ls_ids. It retrieves them through
	// d_sales_orders, marks each row manually closed, sets qbloaded to N and
	// LastModifiedLocationID to -1, copies EditSequence into EditSequenceOnHandheld, and saves.
	// After a successful save it commits, lowers on-sales-order quantities with two SQL updates,
	// commits again, sends UploadClosedSalesOrders over IPC, saves LastModifiedLocationID 1 and
	// reports success. On both paths it frees the datastore and reloads the SO view.
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_close_selected_sales_orders", new string[] { "string" }, Sybase.PowerBuilder.PBModifier.Unspecified, Sybase.PowerBuilder.PBFunctionType.ObjectFunction)]
	public virtual void uf_close_selected_sales_orders([Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))] Sybase.PowerBuilder.PBUnboundedStringArray ls_ids) {
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
		c__uo_datastore lds_orders = null;
		Sybase.PowerBuilder.PBString ls_id_list = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_id = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_updated = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		TorteNiaRemotingInterface lo_remote = null;
		lds_orders = (c__uo_datastore)base.CreateInstance(typeof(c__uo_datastore));
		((Sybase.PowerBuilder.PBDataStore)lds_orders).DataObject = new Sybase.PowerBuilder.PBString("d_sales_orders");
		((Sybase.PowerBuilder.PBDataStore)lds_orders).SetTransObject((Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		((Sybase.PowerBuilder.PBDataStore)lds_orders).Retrieve((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)ls_ids, new Sybase.PowerBuilder.PBAny[0]);
		// ls_id_list is built in the same loop as a quoted, comma-separated list for the IN
		// clauses of the two SQL updates below.
		ls_id_list = new Sybase.PowerBuilder.PBString("");
		ll_rows = ((Sybase.PowerBuilder.PBDataStore)lds_orders).RowCount();
		// Each retrieved row gets the four column changes before a single Update saves them all.
		for (ll_row = new Sybase.PowerBuilder.PBLong(1); (bool)(ll_row <= ll_rows); ll_row++) {
			((Sybase.PowerBuilder.PBDataStore)lds_orders).SetItem(ll_row, new Sybase.PowerBuilder.PBString("ismanuallyclosed"), (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(1));
			((Sybase.PowerBuilder.PBDataStore)lds_orders).SetItem(ll_row, new Sybase.PowerBuilder.PBString("qbloaded"), new Sybase.PowerBuilder.PBString("N"));
			((Sybase.PowerBuilder.PBDataStore)lds_orders).SetItem(ll_row, new Sybase.PowerBuilder.PBString("LastModifiedLocationID"), (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(-1));
			((Sybase.PowerBuilder.PBDataStore)lds_orders).SetItem(ll_row, new Sybase.PowerBuilder.PBString("EditSequenceOnHandheld"), ((Sybase.PowerBuilder.PBDataStore)lds_orders).GetItemString(ll_row, new Sybase.PowerBuilder.PBString("EditSequence")));
			// The id for the quoted list is taken from ls_ids at the same index as the datastore
			// row, not read from the row itself.
			ls_id = (Sybase.PowerBuilder.PBString)(object)((Sybase.PowerBuilder.PBArray)ls_ids)[ll_row];
			if (!(bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_id)) {
				// Single quotes are doubled before the id is placed inside the SQL text; a null id
				// is left as it is.
				ls_id = (Sybase.PowerBuilder.PBString)((string)ls_id).Replace("'", "''");
			}
			// A comma follows every entry except the last row's. For example, ids A and O'B give
			// the list 'A','O''B'.
			ls_id_list = ls_id_list + new Sybase.PowerBuilder.PBString("'") + ls_id + new Sybase.PowerBuilder.PBString("'");
			if ((bool)(ll_row != ll_rows)) {
				ls_id_list += new Sybase.PowerBuilder.PBString(",");
			}
		}
		// Update(true, false) accepts pending edits and saves without resetting the row status
		// flags. Update returns 1 on success and -1 on failure, so the branch below runs only when
		// the save worked.
		ll_updated = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBDataStore)lds_orders).Update(new Sybase.PowerBuilder.PBBoolean(true), new Sybase.PowerBuilder.PBBoolean(false));
		if ((bool)(ll_updated > new Sybase.PowerBuilder.PBLong(0))) {
			// The order rows are committed on their own before the quantity updates run.
			c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
			// Subtracts each order line's open quantity, quantity minus InvoicedQuantity, from the
			// item's TotalQuantityOnSalesOrder for every selected order. For example, a line of 10
			// with 4 invoiced lowers the total by 6.
			ls_sql = new Sybase.PowerBuilder.PBString(" update InventoryDetails ") + new Sybase.PowerBuilder.PBString(" set TotalQuantityOnSalesOrder = TotalQuantityOnSalesOrder - (SalesOrderItem.quantity - SalesOrderItem.InvoicedQuantity) ") + new Sybase.PowerBuilder.PBString("\tfrom SalesOrderitem") + new Sybase.PowerBuilder.PBString(" where SalesOrderitem.InventoryItem = InventoryDetails.listid and SalesOrderitem.salesorder in (") + ls_id_list + new Sybase.PowerBuilder.PBString(");");
			// Runs the statement as dynamic SQL on the application's shared sqlca transaction.
			Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, ls_sql.Value, (Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			// Same subtraction for Inventory.QuantityOnSalesOrder, limited through the join to the
			// Inventory row whose locationid matches the order's location.
			ls_sql = new Sybase.PowerBuilder.PBString("\tupdate Inventory ") + new Sybase.PowerBuilder.PBString(" set QuantityOnSalesOrder = QuantityOnSalesOrder - (SalesOrderItem.quantity - SalesOrderItem.InvoicedQuantity)") + new Sybase.PowerBuilder.PBString(" from  SalesOrderitem  ") + new Sybase.PowerBuilder.PBString(" left join SalesOrder on SalesOrder.listid = SalesOrderItem.SalesOrder ") + new Sybase.PowerBuilder.PBString(" where  SalesOrderitem.InventoryItem = Inventory.InventoryItem") + new Sybase.PowerBuilder.PBString("\tand SalesOrder.locationid = Inventory.locationid ") + new Sybase.PowerBuilder.PBString("\tand SalesOrder.Listid in (") + ls_id_list + new Sybase.PowerBuilder.PBString(");");
			Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, ls_sql.Value, (Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			// Commits both quantity updates together.
			c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
			// A range of 0 to 2 lets the two StepIt calls below fill the bar: one before
			// connecting and one before sending.
			uo_progressctl.hpb_progress.SetRange(new Sybase.PowerBuilder.PBInt(0), new Sybase.PowerBuilder.PBInt(2));
			uo_progressctl.hpb_progress.OffsetPos(new Sybase.PowerBuilder.PBInt(0));
			// The progress control is then centred on the window reached through the application's
			// w_open_transactions reference: X is half the window width minus half the control
			// width, and Y works the same way with heights. For example, a window 3566 wide and a
			// control 1000 wide give X = 1783 - 500 = 1283.
			uo_progressctl.st_status.Text = new Sybase.PowerBuilder.PBString("Uploading closed Sales Orders...");
			((Sybase.PowerBuilder.Win.PBDragObject)uo_progressctl).X = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBDouble)c__imdesktop.GetCurrentApplication().w_open_transactions.Width / new Sybase.PowerBuilder.PBDouble(2) - (Sybase.PowerBuilder.PBDouble)((Sybase.PowerBuilder.Win.PBDragObject)uo_progressctl).Width / new Sybase.PowerBuilder.PBDouble(2));
			((Sybase.PowerBuilder.Win.PBDragObject)uo_progressctl).Y = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBDouble)c__imdesktop.GetCurrentApplication().w_open_transactions.Height / new Sybase.PowerBuilder.PBDouble(2) - (Sybase.PowerBuilder.PBDouble)((Sybase.PowerBuilder.Win.PBDragObject)uo_progressctl).Height / new Sybase.PowerBuilder.PBDouble(2));
			((Sybase.PowerBuilder.Win.PBGraphicObject)uo_progressctl).Visible = new Sybase.PowerBuilder.PBBoolean(true);
			// Any exception while connecting or sending is caught and dropped, so the method still
			// goes on to the second save and the success message.
			try {
				uo_progressctl.hpb_progress.StepIt();
				// This instance is used only to supply the type to GetObject and is replaced by
				// the proxy on the next line.
				lo_remote = new TorteNiaRemotingInterface();
				lo_remote = (TorteNiaRemotingInterface)System.Activator.GetObject(lo_remote.GetType(), (string)(new Sybase.PowerBuilder.PBString("ipc://") + c__imdesktop.GetCurrentApplication().cappname + new Sybase.PowerBuilder.PBString("Main/") + c__imdesktop.GetCurrentApplication().cappname));
				uo_progressctl.hpb_progress.StepIt();
				// Sends the request name UploadClosedSalesOrders through the proxy to the other
				// process.
				lo_remote.sendRequest("UploadClosedSalesOrders");
			} catch (System.Exception) {
			}
			((Sybase.PowerBuilder.PBDataStore)lds_orders).Retrieve((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)ls_ids, new Sybase.PowerBuilder.PBAny[0]);
			// Each row gets LastModifiedLocationID 1, replacing the -1 written in the first pass,
			// and is saved with the same Update options.
			ll_rows = ((Sybase.PowerBuilder.PBDataStore)lds_orders).RowCount();
			for (ll_row = new Sybase.PowerBuilder.PBLong(1); (bool)(ll_row <= ll_rows); ll_row++) {
				((Sybase.PowerBuilder.PBDataStore)lds_orders).SetItem(ll_row, new Sybase.PowerBuilder.PBString("LastModifiedLocationID"), (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(1));
			}
			((Sybase.PowerBuilder.PBDataStore)lds_orders).Update(new Sybase.PowerBuilder.PBBoolean(true), new Sybase.PowerBuilder.PBBoolean(false));
			((Sybase.PowerBuilder.Win.PBGraphicObject)uo_progressctl).Visible = new Sybase.PowerBuilder.PBBoolean(false);
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Sales orders"), new Sybase.PowerBuilder.PBString("Selected Sales Orders were closed"));
		} else {
			// Reached when the first Update did not return a positive value; no quantities are
			// changed and no upload is requested.
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("No sales orders were saved to database"));
		}
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject((object)lds_orders);
		// Reloads the SO view, so dw_list, the dropdown, the checkboxes and the search boxes all
		// reflect the database after the attempt.
		ue_set_transaction_type(new Sybase.PowerBuilder.PBString("SO"));
	}

	// Builds the child controls after the ancestor's create, then appends them to the inherited
	// Control array after whatever the ancestor put there. For example, if Control already held 3
	// entries, li_last is 3 and the fifteen controls take positions 4 to 18 in the order listed.
	[Sybase.PowerBuilder.PBEventAttribute("create")]
	public override void create() {
		Sybase.PowerBuilder.PBInt li_last = Sybase.PowerBuilder.PBInt.DefaultValue;
		base.create();
		uo_progressctl = (c__w_open_transactions.c__uo_progressctl)base.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__uo_progressctl");
		cb_close_so = (c__w_open_transactions.c__cb_close_so)base.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__cb_close_so");
		cbx_selectall = (c__w_open_transactions.c__cbx_selectall)base.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__cbx_selectall");
		dw_list = (c__w_open_transactions.c__dw_list)base.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__dw_list");
		st_ship_ver_status = (c__w_open_transactions.c__st_ship_ver_status)base.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__st_ship_ver_status");
		st_status = (c__w_open_transactions.c__st_status)base.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__st_status");
		ddlb_status = (c__w_open_transactions.c__ddlb_status)base.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__ddlb_status");
		rb_invoice = (c__w_open_transactions.c__rb_invoice)base.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__rb_invoice");
		rb_so = (c__w_open_transactions.c__rb_so)base.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__rb_so");
		st_ship_verif = (c__w_open_transactions.c__st_ship_verif)base.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__st_ship_verif");
		sle_look_for_num = (c__w_open_transactions.c__sle_look_for_num)base.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__sle_look_for_num");
		sle_look_for_cust = (c__w_open_transactions.c__sle_look_for_cust)base.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__sle_look_for_cust");
		cb_close = (c__w_open_transactions.c__cb_close)base.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__cb_close");
		cb_print = (c__w_open_transactions.c__cb_print)base.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__cb_print");
		gb_trans_type = (c__w_open_transactions.c__gb_trans_type)base.CreateInstance((Sybase.PowerBuilder.PBPowerObject)this, "c__gb_trans_type");
		// The current upper bound marks where the ancestor's controls end, so the new controls are
		// appended and the existing entries are kept.
		li_last = (Sybase.PowerBuilder.PBInt)Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)Control);
		// Array positions follow this order, so any change to the list should be matched in
		// destroy.
		object[] lo_controls = new object[] { uo_progressctl, cb_close_so, cbx_selectall, dw_list, st_ship_ver_status, st_status, ddlb_status, rb_invoice, rb_so, st_ship_verif, sle_look_for_num, sle_look_for_cust, cb_close, cb_print, gb_trans_type };
		for (int li_index = 0; li_index < lo_controls.Length; li_index++) {
			((Sybase.PowerBuilder.PBArray)Control)[Control.Extend((int)((Sybase.PowerBuilder.PBLong)li_last + new Sybase.PowerBuilder.PBLong(li_index + 1)))] = lo_controls[li_index];
		}
	}

	// Runs the ancestor's destroy, then frees each of the fifteen child controls created in
	// create.
	[Sybase.PowerBuilder.PBEventAttribute("destroy")]
	public override void destroy() {
		base.destroy();
		object[] lo_controls = new object[] { uo_progressctl, cb_close_so, cbx_selectall, dw_list, st_ship_ver_status, st_status, ddlb_status, rb_invoice, rb_so, st_ship_verif, sle_look_for_num, sle_look_for_cust, cb_close, cb_print, gb_trans_type };
		foreach (object lo_control in lo_controls) {
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lo_control);
		}
	}

	// Runs the ancestor's open, then sets the icon, the title from the application's
	// gs_opentransactionswindowname, and BringToTop. ue_postopen is posted rather than called, so
	// it runs after open has returned.
	[Sybase.PowerBuilder.PBEventAttribute("open")]
	[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_open)]
	public override Sybase.PowerBuilder.PBLong open() {
		Sybase.PowerBuilder.PBString ls_icon = new Sybase.PowerBuilder.PBString("main.ico");
		base.open();
		// The icon path is the directory of the running executable plus \main.ico; it replaces the
		// bare file name set at declaration.
		ls_icon = (Sybase.PowerBuilder.PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + new Sybase.PowerBuilder.PBString("\\main.ico");
		base.Icon = ls_icon;
		base.Title = c__imdesktop.GetCurrentApplication().gs_opentransactionswindowname;
		base.BringToTop = new Sybase.PowerBuilder.PBBoolean(true);
		((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod((object)this, "ue_postopen", new Sybase.PowerBuilder.PBArgument[0]);
		return new Sybase.PowerBuilder.PBLong(0);
	}

	public c__w_open_transactions() {
		_init();
	}

	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "Visible", false, typeof(Sybase.PowerBuilder.PBBoolean), "X", 1024, typeof(Sybase.PowerBuilder.PBInt), "Y", 820, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 20, typeof(Sybase.PowerBuilder.PBInt) })]
	public partial class c__uo_progressctl : c__uo_progress {
		[Sybase.PowerBuilder.PBEventAttribute("destroy")]
		public override void destroy() {
			base.destroy();
		}

		public c__uo_progressctl() {
			_init();
		}
	}

	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 1554, typeof(Sybase.PowerBuilder.PBInt), "Y", 1564, typeof(Sybase.PowerBuilder.PBInt), "Width", 402, typeof(Sybase.PowerBuilder.PBInt), "Height", 112, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 80, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "Text", "Close SO", typeof(Sybase.PowerBuilder.PBString) })]
	public class c__cb_close_so : Sybase.PowerBuilder.Win.PBCommandButton {
		// Asks for confirmation, then collects the listid of every checked row. If any checked row
		// has salesorder_status Picked, the whole action is refused with a warning and nothing is
		// closed. With no usable ids it asks the user to select first; otherwise it passes the ids
		// to uf_close_selected_sales_orders. It always returns 0.
		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_bnclicked)]
		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		public override Sybase.PowerBuilder.PBLong clicked() {
			Sybase.PowerBuilder.PBString ls_message = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBUnboundedStringArray lsa_ids = new Sybase.PowerBuilder.PBUnboundedStringArray();
			Sybase.PowerBuilder.PBString ls_listid = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_status = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_checked = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
			c__w_open_transactions lw_parent = (c__w_open_transactions)this.Parent;
			ls_message = new Sybase.PowerBuilder.PBString("Selected Sales Orders will be closed and removed from the list. Do you want to close Sales Orders?");
			// A YesNo MessageBox returns 1 for Yes; any other answer ends the handler without
			// changes.
			if ((bool)(Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Warning"), ls_message, new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Question), new Sybase.PowerBuilder.PBButtonValue(Sybase.PowerBuilder.PBButton.YesNo)) == new Sybase.PowerBuilder.PBInt(1))) {
				ll_rows = lw_parent.dw_list.RowCount();
				ll_count = new Sybase.PowerBuilder.PBLong(0);
				for (ll_row = new Sybase.PowerBuilder.PBLong(1); (bool)(ll_row <= ll_rows); ll_row++) {
					// Only rows with checked exactly 1 are considered; null or 0 is skipped, as in
					// ue_print_list.
					ll_checked = (Sybase.PowerBuilder.PBLong)lw_parent.dw_list.GetItemNumber(ll_row, new Sybase.PowerBuilder.PBString("checked"));
					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ll_checked) || (bool)(ll_checked != new Sybase.PowerBuilder.PBLong(1))) {
						continue;
					}
					ls_status = lw_parent.dw_list.GetItemString(ll_row, new Sybase.PowerBuilder.PBString("salesorder_status"));
					// The test is an exact string match with Picked and runs before any id is
					// passed on, so one picked row blocks all the others.
					if ((bool)(ls_status == new Sybase.PowerBuilder.PBString("Picked"))) {
						Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Warning"), new Sybase.PowerBuilder.PBString("You cannot close selected Sales Orders because some of them are picked"));
						return new Sybase.PowerBuilder.PBLong(0);
					}
					ls_listid = lw_parent.dw_list.GetItemString(ll_row, new Sybase.PowerBuilder.PBString("salesorder_listid"));
					// Rows with an empty listid are left out of the array but do not stop the
					// close.
					if (!(bool)c__gf_empty.gf_empty(ls_listid)) {
						ll_count++;
						((Sybase.PowerBuilder.PBArray)lsa_ids)[((Sybase.PowerBuilder.PBUnboundedArray)lsa_ids).Extend((int)ll_count)] = (object)ls_listid;
					}
				}
				// Reached when no checked row had a usable listid, including when nothing was
				// checked.
				if ((bool)(ll_count <= new Sybase.PowerBuilder.PBLong(0))) {
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Warning"), new Sybase.PowerBuilder.PBString("Please, select SO first"));
				} else {
					lw_parent.uf_close_selected_sales_orders(lsa_ids);
				}
			}
			return new Sybase.PowerBuilder.PBLong(0);
		}

		private void _init() {
			this.X = new Sybase.PowerBuilder.PBInt(1554);
			this.Y = new Sybase.PowerBuilder.PBInt(1564);
			this.Width = new Sybase.PowerBuilder.PBInt(402);
			this.Height = new Sybase.PowerBuilder.PBInt(112);
			this.TabOrder = new Sybase.PowerBuilder.PBInt(80);
			base.TextSize = new Sybase.PowerBuilder.PBInt(-10);
			base.Weight = new Sybase.PowerBuilder.PBInt(400);
			base.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Ansi);
			base.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			base.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			base.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			base.Text = new Sybase.PowerBuilder.PBString("Close SO");
			base.ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__cb_close_so() {
			_init();
		}
	}

	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 69, typeof(Sybase.PowerBuilder.PBInt), "Y", 404, typeof(Sybase.PowerBuilder.PBInt), "Width", 82, typeof(Sybase.PowerBuilder.PBInt), "Height", 80, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Automatic", false, typeof(Sybase.PowerBuilder.PBBoolean), "ThreeState", true, typeof(Sybase.PowerBuilder.PBBoolean) })]
	public class c__cbx_selectall : Sybase.PowerBuilder.Win.PBCheckBox {
		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_bnclicked)]
		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		public override Sybase.PowerBuilder.PBLong clicked() {
			// Automatic is false, so clicking does not change the box itself; the handler flips
			// Checked and then sets every row's check mark to match.
			base.Checked = !base.Checked;
			if ((bool)base.Checked) {
				((c__w_open_transactions)this.Parent).uf_set_checkboxes(new Sybase.PowerBuilder.PBBoolean(true));
			} else {
				((c__w_open_transactions)this.Parent).uf_set_checkboxes(new Sybase.PowerBuilder.PBBoolean(false));
			}
			return new Sybase.PowerBuilder.PBLong(0);
		}

		private void _init() {
			this.X = new Sybase.PowerBuilder.PBInt(69);
			this.Y = new Sybase.PowerBuilder.PBInt(404);
			this.Width = new Sybase.PowerBuilder.PBInt(82);
			this.Height = new Sybase.PowerBuilder.PBInt(80);
			base.TextSize = new Sybase.PowerBuilder.PBInt(-10);
			base.Weight = new Sybase.PowerBuilder.PBInt(400);
			base.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
			base.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			base.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			base.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			base.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
			base.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
			// Automatic false leaves all state changes to code, and ThreeState lets dw_list's
			// clicked handler show a mixed state when only some rows are checked.
			base.Automatic = new Sybase.PowerBuilder.PBBoolean(false);
			base.ThreeState = new Sybase.PowerBuilder.PBBoolean(true);
			base.ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__cbx_selectall() {
			_init();
		}
	}

	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 37, typeof(Sybase.PowerBuilder.PBInt), "Y", 396, typeof(Sybase.PowerBuilder.PBInt), "Width", 3483, typeof(Sybase.PowerBuilder.PBInt), "Height", 1096, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 10, typeof(Sybase.PowerBuilder.PBInt), "DataObject", "d_open_trans_so", typeof(Sybase.PowerBuilder.PBString), "VScrollBar", true, typeof(Sybase.PowerBuilder.PBBoolean), "LiveScroll", true, typeof(Sybase.PowerBuilder.PBBoolean) })]
	public class c__dw_list : c__uo_datawindow {
		// Sorts by the column whose header was clicked while keeping the current order in view. It
		// needs a valid dwo with a name, at least one row and a current row; otherwise it returns
		// false without sorting. The current row's listid is saved, and after sorting the row with
		// that listid is found again and focused.
		[Sybase.PowerBuilder.PBEventAttribute("ue_sort_by_click")]
		public virtual Sybase.PowerBuilder.PBBoolean ue_sort_by_click(Sybase.PowerBuilder.PBDWObject dwo) {
			Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBString ls_sort = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_listid = Sybase.PowerBuilder.PBString.DefaultValue;
			c__w_open_transactions lw_parent = (c__w_open_transactions)this.Parent;
			// Each guard returns false before any state changes, so a click on an invalid or
			// unnamed object does nothing.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsValid((Sybase.PowerBuilder.PBPowerObject)dwo) == new Sybase.PowerBuilder.PBBoolean(false))) {
				return new Sybase.PowerBuilder.PBBoolean(false);
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBPowerObject)(Sybase.PowerBuilder.PBDWObject)(object)Sybase.PowerBuilder.PBSystemFunctions.PBCheckNull((Sybase.PowerBuilder.PBPowerObject)dwo))) {
				return new Sybase.PowerBuilder.PBBoolean(false);
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBExtObject)dwo)[new Sybase.PowerBuilder.PBString("name"), Sybase.PowerBuilder.PBBoolean.True])) {
				return new Sybase.PowerBuilder.PBBoolean(false);
			}
			ll_rows = RowCount();
			if ((bool)(ll_rows <= new Sybase.PowerBuilder.PBLong(0))) {
				return new Sybase.PowerBuilder.PBBoolean(false);
			}
			// GetRow returns 0 when there is no current row, so in that case no sort happens even
			// if a header was clicked.
			ll_row = GetRow();
			if ((bool)(ll_row <= new Sybase.PowerBuilder.PBLong(0))) {
				return new Sybase.PowerBuilder.PBBoolean(false);
			}
			if ((bool)(lw_parent.is_transaction_type == new Sybase.PowerBuilder.PBString("SO"))) {
				// The listid is read from the primary buffer's current value, so the same record
				// can be found again after the rows move.
				ls_listid = lw_parent.dw_list.GetItemString(ll_row, new Sybase.PowerBuilder.PBString("salesorder_listid"), new Sybase.PowerBuilder.PBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Primary), new Sybase.PowerBuilder.PBBoolean(false));
			} else {
				ls_listid = lw_parent.dw_list.GetItemString(ll_row, new Sybase.PowerBuilder.PBString("invoice_listid"), new Sybase.PowerBuilder.PBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.Primary), new Sybase.PowerBuilder.PBBoolean(false));
			}
			if ((bool)c__gf_empty.gf_empty(ls_listid)) {
				return new Sybase.PowerBuilder.PBBoolean(false);
			}
			// Trimmed before being placed inside the Find expression below.
			ls_listid = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_listid);
			Sybase.PowerBuilder.PBString ls_column_name = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)dwo)[new Sybase.PowerBuilder.PBString("name"), Sybase.PowerBuilder.PBBoolean.True];
			// A name ending in _t is taken as a header, and the suffix is dropped to get the
			// column name. For example, clicking customer_fullname_t sets the sort to
			// customer_fullname A; a second click, when the sort already reads customer_fullname
			// A, turns the last character into D.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Right(ls_column_name, new Sybase.PowerBuilder.PBLong(2)) == new Sybase.PowerBuilder.PBString("_t"))) {
				ls_sort = Sybase.PowerBuilder.PBSystemFunctions.Left(ls_column_name, Sybase.PowerBuilder.PBSystemFunctions.Len(Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBExtObject)dwo)[new Sybase.PowerBuilder.PBString("name"), Sybase.PowerBuilder.PBBoolean.True])) - new Sybase.PowerBuilder.PBLong(2)) + new Sybase.PowerBuilder.PBString(" A");
				if ((bool)(ls_sort == (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)(object)((Sybase.PowerBuilder.PBExtObject)(object)((Sybase.PowerBuilder.PBExtObject)base.Object)[new Sybase.PowerBuilder.PBString("datawindow"), Sybase.PowerBuilder.PBBoolean.False].Value)[new Sybase.PowerBuilder.PBString("table"), Sybase.PowerBuilder.PBBoolean.False].Value)[new Sybase.PowerBuilder.PBString("sort"), Sybase.PowerBuilder.PBBoolean.True])) {
					// Replaces the final character, A, with D to reverse the order of a column
					// that is already sorted ascending.
					ls_sort = Sybase.PowerBuilder.PBSystemFunctions.Replace(ls_sort, Sybase.PowerBuilder.PBSystemFunctions.Len(ls_sort), new Sybase.PowerBuilder.PBLong(1), new Sybase.PowerBuilder.PBString("D"));
				}
				Sybase.PowerBuilder.PBAny la_datawindow = ((Sybase.PowerBuilder.PBExtObject)base.Object)[new Sybase.PowerBuilder.PBString("datawindow"), Sybase.PowerBuilder.PBBoolean.False];
				((Sybase.PowerBuilder.PBExtObject)(object)((Sybase.PowerBuilder.PBExtObject)(object)la_datawindow.Value)[new Sybase.PowerBuilder.PBString("table"), Sybase.PowerBuilder.PBBoolean.False].Value)[new Sybase.PowerBuilder.PBString("sort")] = (Sybase.PowerBuilder.PBAny)ls_sort;
				Sort();
			}
			if ((bool)(lw_parent.is_transaction_type == new Sybase.PowerBuilder.PBString("SO"))) {
				// Finds the saved listid in its new position after sorting.
				ll_row = Find(new Sybase.PowerBuilder.PBString("salesorder_listid = '") + ls_listid + new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBLong(1), ll_rows);
			} else {
				ll_row = Find(new Sybase.PowerBuilder.PBString("invoice_listid = '") + ls_listid + new Sybase.PowerBuilder.PBString("'"), new Sybase.PowerBuilder.PBLong(1), ll_rows);
			}
			// A negative Find result falls back to row 1. A result of 0 passes through, and
			// rowfocuschanged ignores any row outside 1..RowCount.
			if ((bool)(ll_row < new Sybase.PowerBuilder.PBLong(0))) {
				ll_row = new Sybase.PowerBuilder.PBLong(1);
			}
			rowfocuschanged(ll_row);
			return new Sybase.PowerBuilder.PBBoolean(true);
		}

		// Lets the ancestor handle the click first. A click on a row focuses it and, if it hit the
		// checked column, toggles that row between 1 and 0 and recomputes the select-all box. A
		// click outside any row goes to ue_sort_by_click.
		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_dwnlbuttonclk)]
		public override Sybase.PowerBuilder.PBLong clicked(Sybase.PowerBuilder.PBInt xpos, Sybase.PowerBuilder.PBInt ypos, Sybase.PowerBuilder.PBLong row, Sybase.PowerBuilder.PBDWObject dwo) {
			Sybase.PowerBuilder.PBLong ll_rows = new Sybase.PowerBuilder.PBLong(0);
			Sybase.PowerBuilder.PBBoolean lb_has_checked = new Sybase.PowerBuilder.PBBoolean(false);
			Sybase.PowerBuilder.PBBoolean lb_has_unchecked = new Sybase.PowerBuilder.PBBoolean(false);
			c__w_open_transactions lw_parent = (c__w_open_transactions)this.Parent;
			base.clicked(xpos, ypos, row, dwo);
			if ((bool)(row > new Sybase.PowerBuilder.PBLong(0))) {
				rowfocuschanged(row);
				if ((bool)((Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)dwo)[new Sybase.PowerBuilder.PBString("name"), Sybase.PowerBuilder.PBBoolean.True] == new Sybase.PowerBuilder.PBString("checked"))) {
					// A stored value of 1 becomes 0; anything else, including null, becomes 1.
					if ((bool)(lw_parent.dw_list.GetItemNumber(row, new Sybase.PowerBuilder.PBString("checked")) == new Sybase.PowerBuilder.PBDouble(1))) {
						lw_parent.dw_list.SetItem(row, new Sybase.PowerBuilder.PBString("checked"), (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(0));
					} else {
						lw_parent.dw_list.SetItem(row, new Sybase.PowerBuilder.PBString("checked"), (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(1));
					}
					ll_rows = RowCount();
					// Two Finds decide the select-all box. For example, three rows with two
					// checked make both flags true, so Checked is false and ThirdState is true.
					// All three checked gives Checked true, and none checked leaves both false.
					lb_has_checked = Find(new Sybase.PowerBuilder.PBString("checked = 1"), new Sybase.PowerBuilder.PBLong(1), ll_rows) > new Sybase.PowerBuilder.PBLong(0);
					lb_has_unchecked = Find(new Sybase.PowerBuilder.PBString("checked = 0"), new Sybase.PowerBuilder.PBLong(1), ll_rows) > new Sybase.PowerBuilder.PBLong(0);
					lw_parent.cbx_selectall.Checked = lb_has_checked & !lb_has_unchecked;
					if ((bool)!lw_parent.cbx_selectall.Checked) {
						lw_parent.cbx_selectall.ThirdState = lb_has_checked & lb_has_unchecked;
					}
				}
			} else {
				// row is 0 for clicks outside data rows, such as on header text, which is what
				// ue_sort_by_click expects.
				ue_sort_by_click(dwo);
			}
			return new Sybase.PowerBuilder.PBLong(0);
		}

		// Other handlers also call this directly. For a row within 1..RowCount it scrolls to the
		// row, makes it current and highlights only that row; SelectRow 0 clears all highlights
		// first. Any other value is ignored.
		[Sybase.PowerBuilder.PBEventAttribute("rowfocuschanged")]
		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_dwnrowchange)]
		public override Sybase.PowerBuilder.PBLong rowfocuschanged(Sybase.PowerBuilder.PBLong currentrow) {
			if ((bool)(currentrow <= RowCount() & currentrow > new Sybase.PowerBuilder.PBLong(0))) {
				ScrollToRow(currentrow);
				// SetRow is called only when the row is not already current.
				if ((bool)(currentrow != GetRow())) {
					SetRow(currentrow);
				}
				SelectRow(new Sybase.PowerBuilder.PBLong(0), new Sybase.PowerBuilder.PBBoolean(false));
				SelectRow(currentrow, new Sybase.PowerBuilder.PBBoolean(true));
			}
			return new Sybase.PowerBuilder.PBLong(0);
		}

		private void _init() {
			this.X = new Sybase.PowerBuilder.PBInt(37);
			this.Y = new Sybase.PowerBuilder.PBInt(396);
			this.Width = new Sybase.PowerBuilder.PBInt(3483);
			this.Height = new Sybase.PowerBuilder.PBInt(1096);
			this.TabOrder = new Sybase.PowerBuilder.PBInt(10);
			base.DataObject = new Sybase.PowerBuilder.PBString("d_open_trans_so");
			base.VScrollBar = new Sybase.PowerBuilder.PBBoolean(true);
			base.LiveScroll = new Sybase.PowerBuilder.PBBoolean(true);
			base.BorderStyle = new Sybase.PowerBuilder.PBBorderStyleValue(Sybase.PowerBuilder.PBBorderStyle.StyleLowered);
			base.ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler_dwn_iildw(this.clicked);
			base.RowFocusChangedEvent += new Sybase.PowerBuilder.PBM_EventHandler_l(this.rowfocuschanged);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__dw_list() {
			_init();
		}
	}

	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 626, typeof(Sybase.PowerBuilder.PBInt), "Y", 28, typeof(Sybase.PowerBuilder.PBInt), "Width", 279, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Enabled", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean) })]
	public class c__st_ship_ver_status : Sybase.PowerBuilder.Win.PBStaticText {
		private void _init() {
			this.X = new Sybase.PowerBuilder.PBInt(626);
			this.Y = new Sybase.PowerBuilder.PBInt(28);
			this.Width = new Sybase.PowerBuilder.PBInt(279);
			this.Height = new Sybase.PowerBuilder.PBInt(64);
			base.TextSize = new Sybase.PowerBuilder.PBInt(-10);
			base.Weight = new Sybase.PowerBuilder.PBInt(400);
			base.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
			base.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			base.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			base.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			base.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
			base.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
			base.Text = new Sybase.PowerBuilder.PBString("Enabled");
			FocusRectangle = new Sybase.PowerBuilder.PBBoolean(false);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__st_ship_ver_status() {
			_init();
		}
	}

	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 1714, typeof(Sybase.PowerBuilder.PBInt), "Y", 80, typeof(Sybase.PowerBuilder.PBInt), "Width", 229, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Status:", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean) })]
	public class c__st_status : Sybase.PowerBuilder.Win.PBStaticText {
		private void _init() {
			this.X = new Sybase.PowerBuilder.PBInt(1714);
			this.Y = new Sybase.PowerBuilder.PBInt(80);
			this.Width = new Sybase.PowerBuilder.PBInt(229);
			this.Height = new Sybase.PowerBuilder.PBInt(64);
			base.TextSize = new Sybase.PowerBuilder.PBInt(-10);
			base.Weight = new Sybase.PowerBuilder.PBInt(400);
			base.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
			base.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			base.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			base.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			base.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
			base.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
			base.Text = new Sybase.PowerBuilder.PBString("Status:");
			FocusRectangle = new Sybase.PowerBuilder.PBBoolean(false);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__st_status() {
			_init();
		}
	}

	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 1723, typeof(Sybase.PowerBuilder.PBInt), "Y", 152, typeof(Sybase.PowerBuilder.PBInt), "Width", 965, typeof(Sybase.PowerBuilder.PBInt), "Height", 400, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 50, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "Sorted", false, typeof(Sybase.PowerBuilder.PBBoolean) })]
	public class c__ddlb_status : Sybase.PowerBuilder.Win.PBDropDownListBox {
		// The 1-based index goes straight to uf_set_status, so it must line up with the caption
		// array positions of the current view.
		[Sybase.PowerBuilder.PBEventAttribute("selectionchanged")]
		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_cbnselchange)]
		public override Sybase.PowerBuilder.PBLong selectionchanged(Sybase.PowerBuilder.PBInt index) {
			((c__w_open_transactions)this.Parent).uf_set_status(index);
			return new Sybase.PowerBuilder.PBLong(0);
		}

		private void _init() {
			this.X = new Sybase.PowerBuilder.PBInt(1723);
			this.Y = new Sybase.PowerBuilder.PBInt(152);
			this.Width = new Sybase.PowerBuilder.PBInt(965);
			this.Height = new Sybase.PowerBuilder.PBInt(400);
			this.TabOrder = new Sybase.PowerBuilder.PBInt(50);
			base.TextSize = new Sybase.PowerBuilder.PBInt(-10);
			base.Weight = new Sybase.PowerBuilder.PBInt(400);
			FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
			base.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			base.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			base.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			base.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
			Sorted = new Sybase.PowerBuilder.PBBoolean(false);
			this.BorderStyle = new Sybase.PowerBuilder.PBBorderStyleValue(Sybase.PowerBuilder.PBBorderStyle.StyleLowered);
			base.SelectionChangedEvent += new Sybase.PowerBuilder.PBM_EventHandler_i(this.selectionchanged);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__ddlb_status() {
			_init();
		}
	}

	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 1019, typeof(Sybase.PowerBuilder.PBInt), "Y", 244, typeof(Sybase.PowerBuilder.PBInt), "Width", 448, typeof(Sybase.PowerBuilder.PBInt), "Height", 80, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Invoice", typeof(Sybase.PowerBuilder.PBString) })]
	public class c__rb_invoice : Sybase.PowerBuilder.Win.PBRadioButton {
		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_bnclicked)]
		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		public override Sybase.PowerBuilder.PBLong clicked() {
			// Acts only when the button ends up checked. ue_set_transaction_type normalises
			// Invoice to INVOICE. Close SO is disabled because closing works only on sales order
			// rows.
			if ((bool)base.Checked) {
				((c__w_open_transactions)this.Parent).ue_set_transaction_type(new Sybase.PowerBuilder.PBString("Invoice"));
				((c__w_open_transactions)this.Parent).cb_close_so.Enabled = new Sybase.PowerBuilder.PBBoolean(false);
			}
			return new Sybase.PowerBuilder.PBLong(0);
		}

		private void _init() {
			this.X = new Sybase.PowerBuilder.PBInt(1019);
			this.Y = new Sybase.PowerBuilder.PBInt(244);
			this.Width = new Sybase.PowerBuilder.PBInt(448);
			this.Height = new Sybase.PowerBuilder.PBInt(80);
			base.TextSize = new Sybase.PowerBuilder.PBInt(-10);
			base.Weight = new Sybase.PowerBuilder.PBInt(400);
			base.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
			base.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			base.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			base.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			base.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
			base.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
			base.Text = new Sybase.PowerBuilder.PBString("Invoice");
			base.ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__rb_invoice() {
			_init();
		}
	}

	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 1019, typeof(Sybase.PowerBuilder.PBInt), "Y", 156, typeof(Sybase.PowerBuilder.PBInt), "Width", 448, typeof(Sybase.PowerBuilder.PBInt), "Height", 80, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Sales Orders", typeof(Sybase.PowerBuilder.PBString), "Checked", true, typeof(Sybase.PowerBuilder.PBBoolean) })]
	public class c__rb_so : Sybase.PowerBuilder.Win.PBRadioButton {
		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_bnclicked)]
		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		public override Sybase.PowerBuilder.PBLong clicked() {
			// Reloads the SO view and enables Close SO again after it was disabled in the invoice
			// view.
			if ((bool)base.Checked) {
				((c__w_open_transactions)this.Parent).ue_set_transaction_type(new Sybase.PowerBuilder.PBString("SO"));
				((c__w_open_transactions)this.Parent).cb_close_so.Enabled = new Sybase.PowerBuilder.PBBoolean(true);
			}
			return new Sybase.PowerBuilder.PBLong(0);
		}

		private void _init() {
			this.X = new Sybase.PowerBuilder.PBInt(1019);
			this.Y = new Sybase.PowerBuilder.PBInt(156);
			this.Width = new Sybase.PowerBuilder.PBInt(448);
			this.Height = new Sybase.PowerBuilder.PBInt(80);
			base.TextSize = new Sybase.PowerBuilder.PBInt(-10);
			base.Weight = new Sybase.PowerBuilder.PBInt(400);
			base.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
			base.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			base.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			base.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			base.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
			base.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
			base.Text = new Sybase.PowerBuilder.PBString("Sales Orders");
			// Checked from the start, matching the SO view that ue_postopen loads.
			base.Checked = new Sybase.PowerBuilder.PBBoolean(true);
			base.ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__rb_so() {
			_init();
		}
	}

	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 37, typeof(Sybase.PowerBuilder.PBInt), "Y", 28, typeof(Sybase.PowerBuilder.PBInt), "Width", 594, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Shipment Verification:", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean) })]
	public class c__st_ship_verif : Sybase.PowerBuilder.Win.PBStaticText {
		private void _init() {
			this.X = new Sybase.PowerBuilder.PBInt(37);
			this.Y = new Sybase.PowerBuilder.PBInt(28);
			this.Width = new Sybase.PowerBuilder.PBInt(594);
			this.Height = new Sybase.PowerBuilder.PBInt(64);
			base.TextSize = new Sybase.PowerBuilder.PBInt(-10);
			base.Weight = new Sybase.PowerBuilder.PBInt(400);
			base.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
			base.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			base.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			base.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			base.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
			base.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
			base.Text = new Sybase.PowerBuilder.PBString("Shipment Verification:");
			FocusRectangle = new Sybase.PowerBuilder.PBBoolean(false);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__st_ship_verif() {
			_init();
		}
	}

	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 37, typeof(Sybase.PowerBuilder.PBInt), "Y", 256, typeof(Sybase.PowerBuilder.PBInt), "Width", 887, typeof(Sybase.PowerBuilder.PBInt), "Height", 112, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 30, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 12632256, typeof(Sybase.PowerBuilder.PBLong), "Text", "Look for Num", typeof(Sybase.PowerBuilder.PBString), "Limit", 11, typeof(Sybase.PowerBuilder.PBInt) })]
	public class c__sle_look_for_num : Sybase.PowerBuilder.Win.PBSingleLineEdit {
		// Bound to the edit-change token, so it runs as the text changes. Non-empty text is
		// trimmed, upper-cased, passed through gf_preparestringforsearching and used as a prefix
		// LIKE match on the current view's reference number column, and the first matching row is
		// focused. No match, no rows or an unknown type leaves focus where it is.
		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_enchange)]
		[Sybase.PowerBuilder.PBEventAttribute("ue_type_text")]
		public virtual Sybase.PowerBuilder.PBLong ue_type_text() {
			Sybase.PowerBuilder.PBLong ll_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_found = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBString ls_find = Sybase.PowerBuilder.PBString.DefaultValue;
			c__w_open_transactions lw_parent = (c__w_open_transactions)this.Parent;
			if ((bool)!c__gf_empty.gf_empty(base.Text)) {
				ll_rows = lw_parent.dw_list.RowCount();
				// -1 means no search was made; only a positive row number moves the focus.
				ll_found = new Sybase.PowerBuilder.PBLong(-1);
				if ((bool)(ll_rows > new Sybase.PowerBuilder.PBLong(0))) {
					Sybase.PowerBuilder.PBString ls_search_type = lw_parent.is_transaction_type;
					if ((bool)(ls_search_type == new Sybase.PowerBuilder.PBString("SO"))) {
						// Column and text both go through Upper and Trim, so the match ignores
						// case and surrounding spaces; the trailing % makes it a starts-with
						// match.
						ls_find = new Sybase.PowerBuilder.PBString("Upper(Trim(salesorder_refnumber)) LIKE '") + c__gf_preparestringforsearching.gf_preparestringforsearching(Sybase.PowerBuilder.PBSystemFunctions.Upper(Sybase.PowerBuilder.PBSystemFunctions.Trim(base.Text))) + new Sybase.PowerBuilder.PBString("%'");
					} else if ((bool)(ls_search_type == new Sybase.PowerBuilder.PBString("INVOICE"))) {
						ls_find = new Sybase.PowerBuilder.PBString("Upper(Trim(invoice_refnumber)) LIKE '") + c__gf_preparestringforsearching.gf_preparestringforsearching(Sybase.PowerBuilder.PBSystemFunctions.Upper(Sybase.PowerBuilder.PBSystemFunctions.Trim(base.Text))) + new Sybase.PowerBuilder.PBString("%'");
					} else {
						return new Sybase.PowerBuilder.PBLong(0);
					}
					if ((bool)!c__gf_empty.gf_empty(ls_find)) {
						ll_found = lw_parent.dw_list.Find(ls_find, new Sybase.PowerBuilder.PBLong(1), ll_rows);
					}
				}
				if ((bool)(ll_found > new Sybase.PowerBuilder.PBLong(0))) {
					lw_parent.dw_list.rowfocuschanged(ll_found);
				}
			}
			return new Sybase.PowerBuilder.PBLong(1);
		}

		// Restores the placeholder: sets the default flag, switches to the placeholder colour and
		// writes is_look_for_num_default_text.
		[Sybase.PowerBuilder.PBEventAttribute("ue_reset")]
		public virtual void ue_reset() {
			((c__w_open_transactions)this.Parent).ib_look_for_num_default = new Sybase.PowerBuilder.PBBoolean(true);
			base.TextColor = new Sybase.PowerBuilder.PBLong(12632256);
			base.Text = ((c__w_open_transactions)this.Parent).is_look_for_num_default_text;
		}

		// Clears the box and switches to the normal text colour only while the placeholder is
		// shown, so typed text stays when the box is focused again.
		[Sybase.PowerBuilder.PBEventAttribute("getfocus")]
		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_ensetfocus)]
		public override Sybase.PowerBuilder.PBLong getfocus() {
			if ((bool)((c__w_open_transactions)this.Parent).ib_look_for_num_default) {
				base.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
				base.Text = new Sybase.PowerBuilder.PBString("");
			}
			return new Sybase.PowerBuilder.PBLong(0);
		}

		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_enkillfocus)]
		[Sybase.PowerBuilder.PBEventAttribute("losefocus")]
		public override Sybase.PowerBuilder.PBLong losefocus() {
			// A box left empty gets its placeholder back on losing focus.
			if ((bool)c__gf_empty.gf_empty(base.Text)) {
				ue_reset();
			}
			return new Sybase.PowerBuilder.PBLong(0);
		}

		[Sybase.PowerBuilder.PBEventAttribute("modified")]
		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_enmodified)]
		public override Sybase.PowerBuilder.PBLong modified() {
			// Non-empty text clears the default flag, so the next getfocus keeps it; an empty box
			// sets the flag again.
			if ((bool)!c__gf_empty.gf_empty(base.Text)) {
				((c__w_open_transactions)this.Parent).ib_look_for_num_default = new Sybase.PowerBuilder.PBBoolean(false);
			} else {
				((c__w_open_transactions)this.Parent).ib_look_for_num_default = new Sybase.PowerBuilder.PBBoolean(true);
			}
			return new Sybase.PowerBuilder.PBLong(0);
		}

		private void _init() {
			this.X = new Sybase.PowerBuilder.PBInt(37);
			this.Y = new Sybase.PowerBuilder.PBInt(256);
			this.Width = new Sybase.PowerBuilder.PBInt(887);
			this.Height = new Sybase.PowerBuilder.PBInt(112);
			this.TabOrder = new Sybase.PowerBuilder.PBInt(30);
			base.TextSize = new Sybase.PowerBuilder.PBInt(-10);
			base.Weight = new Sybase.PowerBuilder.PBInt(400);
			base.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
			base.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			base.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			base.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			base.TextColor = new Sybase.PowerBuilder.PBLong(12632256);
			base.Text = new Sybase.PowerBuilder.PBString("Look for Num");
			// The number search accepts at most 11 characters.
			base.Limit = new Sybase.PowerBuilder.PBInt(11);
			this.BorderStyle = new Sybase.PowerBuilder.PBBorderStyleValue(Sybase.PowerBuilder.PBBorderStyle.StyleLowered);
			base.GetFocusEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.getfocus);
			base.LoseFocusEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.losefocus);
			base.ModifiedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.modified);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__sle_look_for_num() {
			_init();
		}
	}

	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 37, typeof(Sybase.PowerBuilder.PBInt), "Y", 116, typeof(Sybase.PowerBuilder.PBInt), "Width", 887, typeof(Sybase.PowerBuilder.PBInt), "Height", 112, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 20, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 12632256, typeof(Sybase.PowerBuilder.PBLong), "Text", "Look for Customer", typeof(Sybase.PowerBuilder.PBString), "Limit", 59, typeof(Sybase.PowerBuilder.PBInt) })]
	public class c__sle_look_for_cust : Sybase.PowerBuilder.Win.PBSingleLineEdit {
		// Works like the number search but always matches customer_fullname, in both views, with
		// the same trim, upper-case and prefix rules.
		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_enchange)]
		[Sybase.PowerBuilder.PBEventAttribute("ue_type_text")]
		public virtual Sybase.PowerBuilder.PBLong ue_type_text() {
			Sybase.PowerBuilder.PBLong ll_rows = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_found = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBString ls_find = Sybase.PowerBuilder.PBString.DefaultValue;
			c__w_open_transactions lw_parent = (c__w_open_transactions)this.Parent;
			if ((bool)!c__gf_empty.gf_empty(base.Text)) {
				ll_rows = lw_parent.dw_list.RowCount();
				ll_found = new Sybase.PowerBuilder.PBLong(-1);
				ls_find = new Sybase.PowerBuilder.PBString("Upper(Trim(customer_fullname)) LIKE '") + c__gf_preparestringforsearching.gf_preparestringforsearching(Sybase.PowerBuilder.PBSystemFunctions.Upper(Sybase.PowerBuilder.PBSystemFunctions.Trim(base.Text))) + new Sybase.PowerBuilder.PBString("%'");
				// Find runs only when dw_list has rows and the built expression is not empty.
				if ((bool)(ll_rows > new Sybase.PowerBuilder.PBLong(0) & !c__gf_empty.gf_empty(ls_find))) {
					ll_found = lw_parent.dw_list.Find(ls_find, new Sybase.PowerBuilder.PBLong(1), ll_rows);
				}
				if ((bool)(ll_found > new Sybase.PowerBuilder.PBLong(0))) {
					lw_parent.dw_list.rowfocuschanged(ll_found);
				}
			}
			return new Sybase.PowerBuilder.PBLong(1);
		}

		// Restores the customer placeholder text, its colour and the default flag.
		[Sybase.PowerBuilder.PBEventAttribute("ue_reset")]
		public virtual void ue_reset() {
			((c__w_open_transactions)this.Parent).ib_look_for_customer_default = new Sybase.PowerBuilder.PBBoolean(true);
			base.TextColor = new Sybase.PowerBuilder.PBLong(12632256);
			base.Text = ((c__w_open_transactions)this.Parent).is_look_for_customer_default_text;
		}

		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_ensetfocus)]
		[Sybase.PowerBuilder.PBEventAttribute("getfocus")]
		public override Sybase.PowerBuilder.PBLong getfocus() {
			if ((bool)((c__w_open_transactions)this.Parent).ib_look_for_customer_default) {
				base.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
				base.Text = new Sybase.PowerBuilder.PBString("");
			}
			return new Sybase.PowerBuilder.PBLong(0);
		}

		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_enkillfocus)]
		[Sybase.PowerBuilder.PBEventAttribute("losefocus")]
		public override Sybase.PowerBuilder.PBLong losefocus() {
			if ((bool)c__gf_empty.gf_empty(base.Text)) {
				ue_reset();
			}
			return new Sybase.PowerBuilder.PBLong(0);
		}

		[Sybase.PowerBuilder.PBEventAttribute("modified")]
		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_enmodified)]
		public override Sybase.PowerBuilder.PBLong modified() {
			if ((bool)!c__gf_empty.gf_empty(base.Text)) {
				((c__w_open_transactions)this.Parent).ib_look_for_customer_default = new Sybase.PowerBuilder.PBBoolean(false);
			} else {
				((c__w_open_transactions)this.Parent).ib_look_for_customer_default = new Sybase.PowerBuilder.PBBoolean(true);
			}
			return new Sybase.PowerBuilder.PBLong(0);
		}

		private void _init() {
			this.X = new Sybase.PowerBuilder.PBInt(37);
			this.Y = new Sybase.PowerBuilder.PBInt(116);
			this.Width = new Sybase.PowerBuilder.PBInt(887);
			this.Height = new Sybase.PowerBuilder.PBInt(112);
			this.TabOrder = new Sybase.PowerBuilder.PBInt(20);
			base.TextSize = new Sybase.PowerBuilder.PBInt(-10);
			base.Weight = new Sybase.PowerBuilder.PBInt(400);
			base.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
			base.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			base.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			base.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			base.TextColor = new Sybase.PowerBuilder.PBLong(12632256);
			base.Text = new Sybase.PowerBuilder.PBString("Look for Customer");
			// The customer search accepts at most 59 characters.
			base.Limit = new Sybase.PowerBuilder.PBInt(59);
			this.BorderStyle = new Sybase.PowerBuilder.PBBorderStyleValue(Sybase.PowerBuilder.PBBorderStyle.StyleLowered);
			base.GetFocusEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.getfocus);
			base.LoseFocusEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.losefocus);
			base.ModifiedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.modified);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__sle_look_for_cust() {
			_init();
		}
	}

	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 2199, typeof(Sybase.PowerBuilder.PBInt), "Y", 1564, typeof(Sybase.PowerBuilder.PBInt), "Width", 402, typeof(Sybase.PowerBuilder.PBInt), "Height", 112, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 70, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "Text", "Close", typeof(Sybase.PowerBuilder.PBString), "Cancel", true, typeof(Sybase.PowerBuilder.PBBoolean) })]
	public class c__cb_close : Sybase.PowerBuilder.Win.PBCommandButton {
		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_bnclicked)]
		public override Sybase.PowerBuilder.PBLong clicked() {
			// Closes the parent window; its destroy event then frees the child controls.
			Sybase.PowerBuilder.Win.PBSystemFunctions.Close((Sybase.PowerBuilder.Win.PBWindow)(c__w_open_transactions)this.Parent);
			return new Sybase.PowerBuilder.PBLong(0);
		}

		private void _init() {
			this.X = new Sybase.PowerBuilder.PBInt(2199);
			this.Y = new Sybase.PowerBuilder.PBInt(1564);
			this.Width = new Sybase.PowerBuilder.PBInt(402);
			this.Height = new Sybase.PowerBuilder.PBInt(112);
			this.TabOrder = new Sybase.PowerBuilder.PBInt(70);
			base.TextSize = new Sybase.PowerBuilder.PBInt(-10);
			base.Weight = new Sybase.PowerBuilder.PBInt(400);
			base.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
			base.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			base.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			base.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			base.Text = new Sybase.PowerBuilder.PBString("Close");
			// Cancel makes the Esc key trigger this button's clicked event.
			Cancel = new Sybase.PowerBuilder.PBBoolean(true);
			base.ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__cb_close() {
			_init();
		}
	}

	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 910, typeof(Sybase.PowerBuilder.PBInt), "Y", 1564, typeof(Sybase.PowerBuilder.PBInt), "Width", 402, typeof(Sybase.PowerBuilder.PBInt), "Height", 112, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 60, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "Text", "Print List", typeof(Sybase.PowerBuilder.PBString) })]
	public class c__cb_print : Sybase.PowerBuilder.Win.PBCommandButton {
		// ue_print_list's return value is ignored; the user sees its warning when nothing is
		// checked and the print dialog otherwise.
		[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.pbm_bnclicked)]
		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		public override Sybase.PowerBuilder.PBLong clicked() {
			((c__w_open_transactions)this.Parent).ue_print_list();
			return new Sybase.PowerBuilder.PBLong(0);
		}

		private void _init() {
			this.X = new Sybase.PowerBuilder.PBInt(910);
			this.Y = new Sybase.PowerBuilder.PBInt(1564);
			this.Width = new Sybase.PowerBuilder.PBInt(402);
			this.Height = new Sybase.PowerBuilder.PBInt(112);
			this.TabOrder = new Sybase.PowerBuilder.PBInt(60);
			base.TextSize = new Sybase.PowerBuilder.PBInt(-10);
			base.Weight = new Sybase.PowerBuilder.PBInt(400);
			base.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
			base.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			base.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			base.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			base.Text = new Sybase.PowerBuilder.PBString("Print List");
			base.ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__cb_print() {
			_init();
		}
	}

	// Static frame drawn around the two transaction type radio buttons.
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 987, typeof(Sybase.PowerBuilder.PBInt), "Y", 80, typeof(Sybase.PowerBuilder.PBInt), "Width", 585, typeof(Sybase.PowerBuilder.PBInt), "Height", 292, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 40, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Transaction Type:", typeof(Sybase.PowerBuilder.PBString) })]
	public class c__gb_trans_type : Sybase.PowerBuilder.Win.PBGroupBox {
		private void _init() {
			this.X = new Sybase.PowerBuilder.PBInt(987);
			this.Y = new Sybase.PowerBuilder.PBInt(80);
			this.Width = new Sybase.PowerBuilder.PBInt(585);
			this.Height = new Sybase.PowerBuilder.PBInt(292);
			this.TabOrder = new Sybase.PowerBuilder.PBInt(40);
			base.TextSize = new Sybase.PowerBuilder.PBInt(-10);
			base.Weight = new Sybase.PowerBuilder.PBInt(400);
			base.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharSet);
			base.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			base.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			base.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			base.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
			base.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
			base.Text = new Sybase.PowerBuilder.PBString("Transaction Type:");
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}

		public c__gb_trans_type() {
			_init();
		}
	}
}
