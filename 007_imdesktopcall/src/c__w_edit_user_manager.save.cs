/*
 * Saves the user being edited in the user-manager window, along with that user's permission
 * settings, as one database transaction. uf_save first checks the name, login and password fields,
 * stopping at the first empty or invalid one. It then writes the SystemUser row and one
 * systemusersetting row per option. Any database error rolls back the whole transaction, shows the
 * server's error text and returns false. Only when every statement succeeds does it commit and
 * return true. The window field is_list_id is shared state: an empty value means a new user, and
 * uf_save fills it in.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.Interop;
using PBCoreFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

public partial class c__w_edit_user_manager : PBWindow
{
	/// <summary>
	/// Returns true only after a commit. Every early exit returns false, either before the
	/// transaction starts (validation) or after uf_rollback (SQL failure), so the caller can keep
	/// the window open on false. The user key is_list_id is read and may be assigned here. When a
	/// new user's save fails after the key has been generated, is_list_id keeps that key, so the
	/// next call takes the update path and first deletes that key's settings.
	/// </summary>
	[PBFunctionAttribute("uf_save", new string[] {
	}, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBBoolean uf_save()
{
		PBString ls_name = PBString.@DefaultValue;
		PBString ls_login = PBString.@DefaultValue;
		PBString ls_password = PBString.@DefaultValue;
		// lb_val is reused for every checkbox. Each BoolValue insert binds whatever it holds right
		// before that statement.
		PBBoolean lb_val = new PBBoolean(false);
		PBString ls_repname = PBString.@DefaultValue;
		// The name is required. Both a null and an empty string stop the save with a message, and
		// focus moves to the field.
		if (PBCoreFunctions.IsNull(sle_name.Text) | sle_name.Text == new PBString("")) {
			PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Please enter a user name"), new PBIconValue(PBIcon.Exclamation));
			sle_name.SetFocus();
			return new PBBoolean(false);
		}
		// The prepared name is written back into the control before validation, so
		// uf_validate_name and the later Trim both see the prepared text, not what was typed.
		sle_name.Text = uf_prepare_user_name(sle_name.Text);
		// uf_validate_name does its own reporting. This method only moves focus to the name field
		// and returns false.
		if (!(PBBoolean) uf_validate_name()) {
			sle_name.SetFocus();
			return new PBBoolean(false);
		}
		// The same null-or-empty check as for the name, applied to the login.
		if (PBCoreFunctions.IsNull(sle_login.Text) | sle_login.Text == new PBString("")) {
			PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Please enter a user login"), new PBIconValue(PBIcon.Exclamation));
			sle_login.SetFocus();
			return new PBBoolean(false);
		}
		// Like the name check, uf_validate_login decides validity. Here the code only refocuses
		// and aborts.
		if (!(PBBoolean) uf_validate_login()) {
			sle_login.SetFocus();
			return new PBBoolean(false);
		}
		// The password is only checked for null or empty, with no further validation before it is
		// stored.
		if (PBCoreFunctions.IsNull(sle_password.Text) | sle_password.Text == new PBString("")) {
			PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Please enter a user password"), new PBIconValue(PBIcon.Exclamation));
			sle_password.SetFocus();
			return new PBBoolean(false);
		}
		// The values are trimmed only here, after validation. Surrounding spaces are therefore
		// checked as typed but not stored: a login of " bob " is stored as "bob".
		ls_name = PBCoreFunctions.Trim(sle_name.Text);
		ls_login = PBCoreFunctions.Trim(sle_login.Text);
		ls_password = PBCoreFunctions.Trim(sle_password.Text);
		// The transaction starts only after all validation passes. Everything from here to
		// uf_commit is undone by uf_rollback on any failure.
		c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
		// A non-empty is_list_id means an existing user. All of that user's settings are removed
		// first, so the inserts below rebuild the full set without duplicates. This also drops any
		// setting that is not re-inserted this time, such as SalesRep when Sales is unchecked.
		if (is_list_id != new PBString("")) {
			PBSQL.Delete(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "delete from systemusersetting where systemuser = ", " " }, new IPBValue[] { is_list_id }), new IPBValue[] { is_list_id }, c__imdesktop.GetCurrentApplication().sqlca);
			// Only SQLCode -1 aborts here. A delete that matches no rows does not return -1, so
			// saving a user that has no settings still goes ahead.
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new PBInt(-1)) {
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user information.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				return new PBBoolean(false);
			}
		} else {
			// A new user gets a key built from PBCoreFunctions.Today() formatted with the mask
			// "mmddyyhhmmssfff" (month, day, year, hour, minute, second, fraction). It is assigned
			// to the window field, so every settings insert below uses the same key.
			is_list_id = PBCoreFunctions.String((PBAny) PBCoreFunctions.Today(), new PBString("mmddyyhhmmssfff"));
		}
		// A single statement serves both create and update. The on existing update clause turns
		// the insert into an update when a row with this ListID already exists. The timestamps
		// come from the server, and IsActive is always written as 1.
		PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into SystemUser (\"ListID\",\"TimeCreated\",\"TimeModified\",\"Name\",\"Login\",\"Password\",\"IsActive\")on existing update    Values (", ",current timestamp,current timestamp,", ",", ",", ",1)" }, new IPBValue[] { is_list_id, ls_name, ls_login, ls_password }), new IPBValue[] { is_list_id, ls_name, ls_login, ls_password }, c__imdesktop.GetCurrentApplication().sqlca);
		// As with the delete, only -1 aborts here. The settings inserts below are stricter and
		// abort on any non-zero SQLCode.
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new PBInt(-1)) {
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user information.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			return new PBBoolean(false);
		}
		// From here on, each option becomes its own systemusersetting row keyed by is_list_id and
		// a fixed setting name. BoolValue takes the checkbox state, and every insert is checked
		// and rolled back the same way.
		lb_val = cbx_show_cost.Checked;
		PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.BoolValue)   Values (", ",'Show.Cost.PO',", ")" }, new IPBValue[] { is_list_id, lb_val }), new IPBValue[] { is_list_id, lb_val }, c__imdesktop.GetCurrentApplication().sqlca);
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			return new PBBoolean(false);
		}
		// Edit.Barcode takes the cbx_edit_bar state.
		lb_val = cbx_edit_bar.Checked;
		PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.BoolValue)   Values (", ",'Edit.Barcode',", ")" }, new IPBValue[] { is_list_id, lb_val }), new IPBValue[] { is_list_id, lb_val }, c__imdesktop.GetCurrentApplication().sqlca);
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			return new PBBoolean(false);
		}
		// PurchaseOrder takes the cbx_rec_po state.
		lb_val = cbx_rec_po.Checked;
		PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.BoolValue)   Values (", ",'PurchaseOrder',", ")" }, new IPBValue[] { is_list_id, lb_val }), new IPBValue[] { is_list_id, lb_val }, c__imdesktop.GetCurrentApplication().sqlca);
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			return new PBBoolean(false);
		}
		// Invcounting takes the cbx_inv_count state.
		lb_val = cbx_inv_count.Checked;
		PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.BoolValue)   Values (", ",'Invcounting',", ")" }, new IPBValue[] { is_list_id, lb_val }), new IPBValue[] { is_list_id, lb_val }, c__imdesktop.GetCurrentApplication().sqlca);
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			return new PBBoolean(false);
		}
		// The two transfer settings are written only when gs_torteniaversion equals "ML".
		// Otherwise no Transfer or Quick.Transfer row exists for the user after the earlier
		// delete.
		if (c__imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("ML")) {
			lb_val = cbx_usual_transfers.Checked;
			PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.BoolValue)   Values (", ",'Transfer',", ")" }, new IPBValue[] { is_list_id, lb_val }), new IPBValue[] { is_list_id, lb_val }, c__imdesktop.GetCurrentApplication().sqlca);
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				return new PBBoolean(false);
			}
			// Quick.Transfer is saved independently of Transfer. Both rows are written even when
			// only one box is checked.
			lb_val = cbx_quick_transfers.Checked;
			PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.BoolValue)   Values (", ",'Quick.Transfer',", ")" }, new IPBValue[] { is_list_id, lb_val }), new IPBValue[] { is_list_id, lb_val }, c__imdesktop.GetCurrentApplication().sqlca);
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				return new PBBoolean(false);
			}
		}
		// Admin, Admin:Reports and Admin:Settings are three separate rows. Each is saved from its
		// own checkbox, with no dependency between them in this code.
		lb_val = cbx_admin.Checked;
		PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.BoolValue)   Values (", ",'Admin',", ")" }, new IPBValue[] { is_list_id, lb_val }), new IPBValue[] { is_list_id, lb_val }, c__imdesktop.GetCurrentApplication().sqlca);
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			return new PBBoolean(false);
		}
		lb_val = cbx_reports.Checked;
		PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.BoolValue)   Values (", ",'Admin:Reports',", ")" }, new IPBValue[] { is_list_id, lb_val }), new IPBValue[] { is_list_id, lb_val }, c__imdesktop.GetCurrentApplication().sqlca);
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			return new PBBoolean(false);
		}
		// Admin:Settings is the last of the unconditional admin-group rows.
		lb_val = cbx_settings.Checked;
		PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.BoolValue)   Values (", ",'Admin:Settings',", ")" }, new IPBValue[] { is_list_id, lb_val }), new IPBValue[] { is_list_id, lb_val }, c__imdesktop.GetCurrentApplication().sqlca);
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			return new PBBoolean(false);
		}
		// When gs_functionality is "INV", the whole sales group is skipped and none of its
		// settings rows is written, including SalesRep.
		if (c__imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV")) {
			lb_val = cbx_sales.Checked;
			PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.BoolValue)   Values (", ",'Sales',", ")" }, new IPBValue[] { is_list_id, lb_val }), new IPBValue[] { is_list_id, lb_val }, c__imdesktop.GetCurrentApplication().sqlca);
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				return new PBBoolean(false);
			}
			// A SalesRep row is added only when Sales is checked. It goes into StringValue rather
			// than BoolValue, because it holds text rather than a flag.
			if (cbx_sales.Checked) {
				// The rep name is read from the str_val column of the first row of dw_sales_rep.
				// The code does not check whether that value is empty before inserting it.
				ls_repname = (PBString) (dw_sales_rep.Object[new PBString("str_val"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { new PBInt(1) }), PBBoolean.True]);
				PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.StringValue)   Values (", ",'SalesRep',", ")" }, new IPBValue[] { is_list_id, ls_repname }), new IPBValue[] { is_list_id, ls_repname }, c__imdesktop.GetCurrentApplication().sqlca);
				if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
					c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
					PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
					return new PBBoolean(false);
				}
			}
			// SalesOrder follows the same per-checkbox pattern inside the sales group.
			lb_val = cbx_sales_orders.Checked;
			PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.BoolValue)   Values (", ",'SalesOrder',", ")" }, new IPBValue[] { is_list_id, lb_val }), new IPBValue[] { is_list_id, lb_val }, c__imdesktop.GetCurrentApplication().sqlca);
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				return new PBBoolean(false);
			}
			// Credit.Limit is stored from cbx_credit_limit.
			lb_val = cbx_credit_limit.Checked;
			PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.BoolValue)   Values (", ",'Credit.Limit',", ")" }, new IPBValue[] { is_list_id, lb_val }), new IPBValue[] { is_list_id, lb_val }, c__imdesktop.GetCurrentApplication().sqlca);
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				return new PBBoolean(false);
			}
			// Invoice is stored from cbx_invoices.
			lb_val = cbx_invoices.Checked;
			PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.BoolValue)   Values (", ",'Invoice',", ")" }, new IPBValue[] { is_list_id, lb_val }), new IPBValue[] { is_list_id, lb_val }, c__imdesktop.GetCurrentApplication().sqlca);
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				return new PBBoolean(false);
			}
			// One checkbox controls a single combined setting name covering credit memos, sales
			// receipts and payments.
			lb_val = cbx_credit_memos_etc.Checked;
			PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.BoolValue)   Values (", ",'CreditMemo.SalesReceipt.Payment',", ")" }, new IPBValue[] { is_list_id, lb_val }), new IPBValue[] { is_list_id, lb_val }, c__imdesktop.GetCurrentApplication().sqlca);
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				return new PBBoolean(false);
			}
			// Edit.Sales.Price is stored from cbx_edit_price.
			lb_val = cbx_edit_price.Checked;
			PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.BoolValue)   Values (", ",'Edit.Sales.Price',", ")" }, new IPBValue[] { is_list_id, lb_val }), new IPBValue[] { is_list_id, lb_val }, c__imdesktop.GetCurrentApplication().sqlca);
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				return new PBBoolean(false);
			}
			// Filter.Customers.By.Rep is saved regardless of whether a SalesRep row was written
			// above.
			lb_val = cbx_filter_customers.Checked;
			PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.BoolValue)   Values (", ",'Filter.Customers.By.Rep',", ")" }, new IPBValue[] { is_list_id, lb_val }), new IPBValue[] { is_list_id, lb_val }, c__imdesktop.GetCurrentApplication().sqlca);
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				return new PBBoolean(false);
			}
		}
		// Switch.Site.On.Device is written for every user, outside both the "ML" and "INV"
		// conditions.
		lb_val = cbx_switch_sites.Checked;
		PBSQL.Insert(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into systemusersetting (systemusersetting.systemuser,systemusersetting.Setting,systemusersetting.BoolValue)   Values (", ",'Switch.Site.On.Device',", ")" }, new IPBValue[] { is_list_id, lb_val }), new IPBValue[] { is_list_id, lb_val }, c__imdesktop.GetCurrentApplication().sqlca);
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)) {
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system user settings.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			return new PBBoolean(false);
		}

		// The commit is reached only when every statement above succeeded. Without it, the
		// SystemUser row and all settings rows would stay uncommitted in the open transaction.
		c__imdesktop.GetCurrentApplication().sqlca.uf_commit();

		// True tells the caller that the user row and all of its settings were committed together.
		return new PBBoolean(true);
	}
}
