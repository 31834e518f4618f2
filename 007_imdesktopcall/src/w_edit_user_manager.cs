/*
 * Loads one user row and its per-user settings into the edit window, checks edits before they are
 * accepted, and keeps the sales-related controls consistent with each other. uf_load_user needs
 * is_list_id to be set first. It reads Name, Login and Password from SystemUser and stores them in
 * is_name, is_login and is_password. It then reads each setting through uf_systemusersettings and
 * copies the results into the checkboxes. The validators compare the text boxes against is_name
 * and is_login, so the load must run before them. On a failed check they show a message and return
 * false, and the name and login checks also focus and select the bad field.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;


	public partial class c__w_edit_user_manager:PBWindow {

		/// <exclude/>
		public virtual PBBoolean uf_validate_name() {
			PBString ls_name_tmp = PBString.DefaultValue;
			ls_name_tmp = sle_name.Text;
			// The comparison ignores case, so an unchanged name, or one changed only in letter
			// case, skips both checks below and returns true.
			if ((PBSystemFunctions.Upper(ls_name_tmp) != PBSystemFunctions.Upper(is_name))) {
				// The typed text goes through gf_preparestringforsearching before it is quoted
				// into the Find expression. Rows 1 to RowCount are searched, and a result above
				// zero is the first matching row.
				if (ds_user_manager.Find(new PBString("upper(name) = upper('") + c__gf_preparestringforsearching.gf_preparestringforsearching(ls_name_tmp) + new PBString("')"), new PBLong(1), ds_user_manager.RowCount()) > new PBInt(0)) {
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("The selected user name already exists! Please select another user name"), new PBIconValue(PBIcon.StopSign));
					sle_name.SetFocus();
					// Selects the whole entry, from position 1 for Len characters, so the user can
					// overwrite it directly.
					sle_name.SelectText(new PBInt(1), PBSystemFunctions.Len(ls_name_tmp));
					return false;
				}
				// These two reserved names are rejected, ignoring case, only when
				// gs_torteniaversion is "ML".
				if (((PBSystemFunctions.Upper(ls_name_tmp) == PBSystemFunctions.Upper(new PBString("Main location"))) || (PBSystemFunctions.Upper(ls_name_tmp) == PBSystemFunctions.Upper(new PBString("Main site")))) && imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("ML")) {
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot use '") + ls_name_tmp + new PBString("' as user name. Please enter another user name"), new PBIconValue(PBIcon.StopSign));
					sle_name.SetFocus();
					sle_name.SelectText(new PBInt(1), PBSystemFunctions.Len(ls_name_tmp));
					return false;
				}
			}
			return true;
		}

		/// <exclude/>
		public virtual PBBoolean uf_validate_login() {
			// Uses the same pattern as the name check. An unchanged login passes, and a changed
			// one fails if any row in ds_user_manager has the same login ignoring case.
			if ((PBSystemFunctions.Upper(sle_login.Text) != PBSystemFunctions.Upper(is_login)) && (ds_user_manager.Find(new PBString("upper(login) = upper('") + c__gf_preparestringforsearching.gf_preparestringforsearching(sle_login.Text) + new PBString("')"), new PBLong(1), ds_user_manager.RowCount()) > new PBInt(0))) {
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("The selected user login already exists! Please select another user login"), new PBIconValue(PBIcon.StopSign));
				sle_login.SetFocus();
				sle_login.SelectText(new PBInt(1), PBSystemFunctions.Len(sle_login.Text));
				return false;
			}
			return true;
		}

		/// <exclude/>
		public virtual PBBoolean uf_sales_rep() {
			// The non-short-circuit & evaluates both operands. The rep check applies only when
			// functionality is not "INV" and the sales checkbox is ticked.
			if ((imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV")) & cbx_sales.Checked) {
				// Reads str_val from row 1 of dw_sales_rep. An empty string and a null both count
				// as having no sales representative.
				if (((PBString) ((PBExtObject) dw_sales_rep.Object)[new PBString("str_val"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] { new PBLong(1) }), PBBoolean.True]) == new PBString("") || PBSystemFunctions.IsNull(((PBExtObject) dw_sales_rep.Object)[new PBString("str_val"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] { new PBLong(1) }), PBBoolean.True])) {
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Current user should have a sales representative"), new PBIconValue(PBIcon.StopSign));
					return false;
				}
			}
			return true;
		}

		/// <exclude/>
		public virtual PBString uf_prepare_user_name(PBString as_name) {
			PBString ls_string = new PBString("");
			PBLong i = PBLong.DefaultValue;
			PBLong ll_token = PBLong.DefaultValue;
			// A null name yields an empty string, not a null.
			if (PBSystemFunctions.IsNull(as_name)) {
				return new PBString("");
			}
			// Splits the name on single spaces and rebuilds it from the ll_token tokens returned
			// by gf_token.
			ll_token = (PBLong) c__gf_numtoken.gf_numtoken(as_name, new PBString(" "));
			i = (PBLong) new PBInt(1);
			for (; ((PBLong)i) <= ((PBLong)ll_token); i = ((PBLong)i) + ((PBLong)(1))) {
				// A space is added only once ls_string holds text. So no separator leads the
				// result, and tokens that come back empty add nothing while ls_string is still
				// empty.
				if ((ls_string != new PBString(""))) {
					ls_string = ls_string + new PBString(" ");
				}
				ls_string = ls_string + c__gf_token.gf_token(as_name, new PBString(" "), (PBInt) i);
			}
			return ls_string;
		}

		/// <exclude/>
		public virtual void uf_load_user() {
			// The output buffer is seeded with the current values. PBSQL.Select then fills it with
			// the three columns in select order.
			IPBValue[] ls_result = new IPBValue[3];
			ls_result[0] = is_name;
			ls_result[1] = is_login;
			ls_result[2] = is_password;
			IntPtr rtthis = ((PBSessionBase) PBSession.CurrentSession).rtthis;
			// is_list_id is bound into the WHERE clause, so only the row for this ListID is read.
			DBStatement ls_statement = new DBStatement(new DBStatement(new string[] { @"select ""SystemUser"".""Name"",   ""SystemUser"".""Login"",   ""SystemUser"".""Password""     from ""SystemUser""    where ""SystemUser"".""ListID"" = ", @" " }, new IPBValue[] { is_list_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
			PBSQL.Select(rtthis, ls_statement, new IPBValue[] { is_list_id }, ls_result, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, (PBTransaction) imdesktop.GetCurrentApplication().sqlca);
			is_name = (PBString) ls_result[0];
			is_login = (PBString) ls_result[1];
			is_password = (PBString) ls_result[2];
			Title = new PBString("Handheld User: ") + is_name;
			sle_name.Text = is_name;
			sle_login.Text = is_login;
			sle_password.Text = is_password;
			// Each setting is fetched by its key with a type name, "boolean" or "string", and cast
			// to the field's type.
			ib_show_cost = (PBBoolean) uf_systemusersettings(new PBString("Show.Cost.PO"), is_list_id, new PBString("boolean"));
			ib_edit_bar = (PBBoolean) uf_systemusersettings(new PBString("Edit.Barcode"), is_list_id, new PBString("boolean"));
			ib_rec_po = (PBBoolean) uf_systemusersettings(new PBString("PurchaseOrder"), is_list_id, new PBString("boolean"));
			ib_inv_count = (PBBoolean) uf_systemusersettings(new PBString("Invcounting"), is_list_id, new PBString("boolean"));
			// Sales settings are read only outside "INV" functionality. Otherwise those fields
			// keep whatever values they already held.
			if (imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV")) {
				ib_sales = (PBBoolean) uf_systemusersettings(new PBString("Sales"), is_list_id, new PBString("boolean"));
				is_sales_rep = (PBString) uf_systemusersettings(new PBString("SalesRep"), is_list_id, new PBString("string"));
				ib_sales_order = (PBBoolean) uf_systemusersettings(new PBString("SalesOrder"), is_list_id, new PBString("boolean"));
				ib_credit_limit = (PBBoolean) uf_systemusersettings(new PBString("Credit.Limit"), is_list_id, new PBString("boolean"));
				ib_invoice = (PBBoolean) uf_systemusersettings(new PBString("Invoice"), is_list_id, new PBString("boolean"));
				ib_credit_memo_etc = (PBBoolean) uf_systemusersettings(new PBString("CreditMemo.SalesReceipt.Payment"), is_list_id, new PBString("boolean"));
				ib_edit_price = (PBBoolean) uf_systemusersettings(new PBString("Edit.Sales.Price"), is_list_id, new PBString("boolean"));
				ib_filter_customers = (PBBoolean) uf_systemusersettings(new PBString("Filter.Customers.By.Rep"), is_list_id, new PBString("boolean"));
			}
			if (imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("ML")) {
				ib_usual_transfer = (PBBoolean) uf_systemusersettings(new PBString("Transfer"), is_list_id, new PBString("boolean"));
				// Quick transfer is forced off whenever gf_getqbtrackbinlocation returns true. For
				// the same reason its checkbox is enabled only when usual transfer is on and that
				// function returns false.
				ib_quick_transfer = (PBBoolean) uf_systemusersettings(new PBString("Quick.Transfer"), is_list_id, new PBString("boolean")) & !c__gf_getqbtrackbinlocation.gf_getqbtrackbinlocation();
				cbx_quick_transfers.Enabled = ib_usual_transfer & !c__gf_getqbtrackbinlocation.gf_getqbtrackbinlocation();
			}
			ib_admin = (PBBoolean) uf_systemusersettings(new PBString("Admin"), is_list_id, new PBString("boolean"));
			// Reports access always loads as false under "INV" functionality, whatever is stored.
			ib_reports = (PBBoolean) uf_systemusersettings(new PBString("Admin:Reports"), is_list_id, new PBString("boolean")) & imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV");
			ib_settings = (PBBoolean) uf_systemusersettings(new PBString("Admin:Settings"), is_list_id, new PBString("boolean"));
			ib_switch_sites = (PBBoolean) uf_systemusersettings(new PBString("Switch.Site.On.Device"), is_list_id, new PBString("boolean"));
			// The ib_new_* copies start equal to the loaded values. uf_set_filter_customers reads
			// ib_new_filter_customers when it re-checks its box.
			ib_new_credit_limit = ib_credit_limit;
			ib_new_edit_price = ib_edit_price;
			ib_new_inv_count = ib_inv_count;
			ib_new_rec_po = ib_rec_po;
			ib_new_sales_order = ib_sales_order;
			ib_new_invoice = ib_invoice;
			ib_new_credit_memo_etc = ib_credit_memo_etc;
			ib_new_filter_customers = ib_filter_customers;
			ib_new_switch_sites = ib_switch_sites;
			cbx_show_cost.Checked = ib_show_cost;
			cbx_edit_bar.Checked = ib_edit_bar;
			cbx_rec_po.Checked = ib_rec_po;
			cbx_inv_count.Checked = ib_inv_count;
			if (imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV")) {
				cbx_sales.Checked = ib_sales;
				// When a rep is stored, the rep control retrieves by list id. Otherwise one empty
				// row is inserted, so str_val row 1 exists for uf_sales_rep and
				// uf_set_filter_customers to read.
				if (!(PBSystemFunctions.IsNull(is_sales_rep) || is_sales_rep == new PBString(""))) {
					dw_sales_rep.SetTransObject((PBTransaction) imdesktop.GetCurrentApplication().sqlca);
					dw_sales_rep.Retrieve(is_list_id);
				}
				else {
					dw_sales_rep.InsertRow(new PBInt(0));
				}
				// cbx_sales.Checked has already been set above. That is why the call to
				// uf_set_filter_customers at the end of this branch sees the current sales state.
				if (ib_sales) {
					st_rep.TextColor = new PBLong(33554432);
					dw_sales_rep.Enabled = new PBBoolean(true);
					((PBExtObject) ((PBExtObject) dw_sales_rep.Object)[new PBString("str_val"), PBBoolean.False].Value)[new PBString("color")] = (PBAny) new PBLong(33554432);
					cbx_sales_orders.Enabled = new PBBoolean(true);
					cbx_sales_orders.Checked = ib_sales_order;
					cbx_credit_limit.Enabled = new PBBoolean(true);
					cbx_credit_limit.Checked = ib_credit_limit;
					cbx_invoices.Enabled = new PBBoolean(true);
					cbx_invoices.Checked = ib_invoice;
					cbx_credit_memos_etc.Enabled = new PBBoolean(true);
					cbx_credit_memos_etc.Checked = ib_credit_memo_etc;
					st_payments.TextColor = new PBLong(33554432);
					cbx_edit_price.Enabled = new PBBoolean(true);
					cbx_edit_price.Checked = ib_edit_price;
					uf_set_filter_customers();
				}
				else {
					((PBExtObject) ((PBExtObject) dw_sales_rep.Object)[new PBString("str_val"), PBBoolean.False].Value)[new PBString("color")] = (PBAny) new PBLong(16777215);
				}
			}
			cbx_admin.Checked = ib_admin;
			// Reports and settings are enabled here only for admins. For non-admins, both their
			// checked and enabled states are left unchanged.
			if (ib_admin) {
				cbx_reports.Checked = ib_reports;
				cbx_reports.Enabled = new PBBoolean(true);
				cbx_settings.Checked = ib_settings;
				cbx_settings.Enabled = new PBBoolean(true);
			}
			cbx_usual_transfers.Checked = ib_usual_transfer;
			// The quick-transfer box takes its loaded value only when usual transfer is on.
			// Otherwise it stays as it was.
			if (ib_usual_transfer) {
				cbx_quick_transfers.Checked = ib_quick_transfer;
			}
			cbx_switch_sites.Checked = ib_switch_sites;
		}

		/// <exclude/>
		public virtual void uf_set_filter_customers() {
			// Both operands of & are evaluated. The filter box is enabled only when gf_empty
			// reports a non-empty rep in row 1 and sales is ticked.
			if (!c__gf_empty.gf_empty((PBString) ((PBExtObject) dw_sales_rep.Object)[new PBString("str_val"), new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] { new PBLong(1) }), PBBoolean.True]) & cbx_sales.Checked) {
				cbx_filter_customers.Enabled = new PBBoolean(true);
			}
			else {
				cbx_filter_customers.Enabled = new PBBoolean(false);
			}
			// Disabling unticks the box but leaves ib_new_filter_customers unchanged. Re-enabling
			// it later restores the stored choice.
			if ((PBBoolean)cbx_filter_customers.Enabled) {
				cbx_filter_customers.Checked = ib_new_filter_customers;
				st_filter_customers.TextColor = new PBLong(33554432);
			}
			else {
				cbx_filter_customers.Checked = new PBBoolean(false);
				st_filter_customers.TextColor = new PBLong(134217744);
			}
		}
	}
