/*
 * Validates the system settings window and saves it as rows of the Config table, all in one
 * database transaction on the application's sqlca connection. It first checks the required inputs
 * and refuses to go on while counted inventory adjustments in state 'S' or 'M' exist for any
 * location whose manager-approval box is unchecked. Each setting is then written with an "insert
 * ... on existing update" statement and its SQLCode is checked at once; any failure shows a
 * message, rolls back and returns false, so the Config writes are committed together or not at
 * all. After the commit it stores the company file path and an initialized flag in the INI file,
 * marks the window as saved and sends request strings to the main process over .NET IPC remoting.
 * The "ML" value of gs_torteniaversion and the "INV" value of gs_functionality choose which
 * checkboxes are read and which rows are written.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Win = Sybase.PowerBuilder.Win;

// DISCLAIMER - GENERATED CODE - REGENERATION WILL OVERWRITE
// If this class or the properties and methods within this class are renamed you will need to change the reference in the code.
public partial class c__w_system_settings : c__uo_window {

		/// <summary>
		/// PB Function Attribute
		/// </summary>
		[PBFunctionAttribute("uf_save",new String[]{},PBModifier.Default,PBFunctionType.Boolean)]
		public virtual PBBoolean uf_save() {
			// Checkbox states and dropdown positions are turned into strings in these locals
			// before each is bound into its insert, because Config stores every value as text.
			PBString ls_generatebarcode = new PBString("");
			PBString ls_takecustsign = new PBString("");
			PBString ls_custsignmandatory = new PBString("");
			PBString ls_packorder = new PBString("");
			PBString ls_packpaidinvoice = PBString.DefaultValue;
			PBString ls_packpaidinvoicenotolderthan = PBString.DefaultValue;
			PBString ls_packreceipt = new PBString("");
			PBString ls_packsalesreceiptnotolderthan = new PBString("");
			PBString ls_packall = new PBString("");
			PBString ls_getcmandpaysonrecovery = PBString.DefaultValue;
			PBString ls_description = PBString.DefaultValue;
			PBString ls_keepsalesrepafterediting = new PBString("");
			PBString ls_getdataifhhsync = PBString.DefaultValue;
			PBString ls_backup_time = PBString.DefaultValue;
			PBString is_newrecoveryvalue = PBString.DefaultValue;
			// Running total of blocking adjustments, summed over every location check that applies
			// below; it must start at 0 because both ML checks can add to it.
			PBLong ll_countcnt = 0;
			PBLong ll_count = PBLong.DefaultValue;
			PBString ls_serialtype = PBString.DefaultValue;
			PBString ls_ManagerApproval_Main = PBString.DefaultValue;
			PBString ls_ManagerApproval_Mobile = PBString.DefaultValue;
			PBString ls_ManagerApproval = PBString.DefaultValue;
			PBString ls_advanced_desc = PBString.DefaultValue;
			// Proxy to the main process, used only at the end after the commit to report that
			// settings changed.
			TorteNiaRemotingInterface rmt;
			rmt = null;
			// `<` binds tighter than `&`, so this means "advanced tab flag set and recovery period
			// below 1". It returns before any database work, so no rollback is needed here. When
			// the flag is off, a period below 1 is not checked here and is saved later as is.
			if (ib_isadvancedtab & ii_newrecovery < 1) {
				Win.PBSystemFunctions.MessageBox(new PBString("Warning"),new PBString("The transaction recovery period is not set. It is recommended to set it in order to prevent data inconsistency."),new PBIconValue(PBIcon.StopSign));
				return false;
			}
			// *Start:1185648 -4 Security 07/30/13
			if (c__imdesktop.GetCurrentApplication().gs_torteniaversion == "ML") {
				// In the "ML" version one visible checkbox drives both the main and the mobile
				// approval flags, so it is copied into both before they are read by the checks and
				// saves below.
				tab_settings.tabpage_general.cbx_managerapprovaladjmain.Checked = tab_settings.tabpage_general.cbx_managerapproval.Checked;
				tab_settings.tabpage_general.cbx_managerapprovaladjmobile.Checked = tab_settings.tabpage_general.cbx_managerapproval.Checked;
			}
			// *End - -4 Security 07/30/13
			if (tab_settings.tabpage_general.sle_qbfile.Text == "") {
				//* Show error message
				Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Please select the QuickBooks company file."),new PBIconValue(PBIcon.Exclamation));
				// Nothing has been written yet, so returning without a rollback leaves the
				// database untouched.
				return false;
			}
			
			// The account comes from row 1, column "listid", of the account DataWindow; an empty
			// id blocks saving, since the same value is stored below as the default adjustment
			// account.
			if (tab_settings.tabpage_general.dw_account.GetItemString(1,"listid") == "") {
				//* Show error message
				Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Please select the adjustment account."),new PBIconValue(PBIcon.Exclamation));
				return false;
			}
			// *Start -4 Security 07/30/13 06/28/13
			if (c__imdesktop.GetCurrentApplication().gs_torteniaversion == "ML") {
				// Turning off approval for the main location is refused while adjustments at the
				// location named 'Main' still have QBLoaded 'S' or 'M'. The count is only taken
				// when the box is unchecked; when approval stays on, these rows do not block.
				if (!tab_settings.tabpage_general.cbx_managerapprovaladjmain.Checked) {
					// * ------------------------------------------
					// * Check if there is  unapproved sessions
					// * ------------------------------------------
					IPBValue[] lv_count = new IPBValue[]{ ll_count };
					// The select writes its single Long result into the lv_count array, not into
					// ll_count, so the value has to be read back out of the array afterwards.
					PBSQL.Select(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new DBStatement(new string[]{ "select count (*) " +
					"   from \"InventoryAdjustment\" join \"Location\" on \"InventoryAdjustment\".\"LocationID\" = \"Location\".\"LocationID\" " +
					"   where \"QBLoaded\" in ('S','M')" +
					"and " + @"""Location"".""Name"" ='Main' " },(IPBValue[])null),
					new DBOutputVarInfo[]{ new DBOutputVarInfo(false) }),null,
					lv_count,
					new PBDataType[]{ PBDataType.Long },c__imdesktop.GetCurrentApplication().sqlca);
					// Copy the fetched count out of the output array so it can be added to the
					// total.
					ll_count = (PBLong) lv_count[0];
					 
					// A failed count query stops the save. No Config row has been written at this
					// point; the rollback just closes the transaction on the same footing as every
					// later failure path.
					if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
						Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
						c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
						return false;
					}
					// Example: 2 pending adjustments at Main and 1 at the other locations make
					// ll_countcnt 3 once both checks have run.
					ll_countcnt += ll_count;	
				}
				
				// Same check for every location whose Name is not 'Main', run only when approval
				// for those locations is unchecked.
				if (!tab_settings.tabpage_general.cbx_managerapprovaladjmobile.Checked) {
					// * ------------------------------------------
					// * Check if there is  unapproved sessions
					// * ------------------------------------------
					IPBValue[] lv_count = new IPBValue[]{ ll_count };
					// Differs from the query above only by "Not" before the location-name test, so
					// the two counts split the rows by location and never count a row twice.
					PBSQL.Select(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new DBStatement(new string[]{ "select count (*) " +
					"   from \"InventoryAdjustment\" join \"Location\" on \"InventoryAdjustment\".\"LocationID\" = \"Location\".\"LocationID\" " +
					"   where \"QBLoaded\" in ('S','M')" +
					"and Not " + @"""Location"".""Name"" ='Main' " },(IPBValue[])null),
					new DBOutputVarInfo[]{ new DBOutputVarInfo(false) }),null,
					lv_count,
					new PBDataType[]{ PBDataType.Long },c__imdesktop.GetCurrentApplication().sqlca);
					ll_count = (PBLong) lv_count[0];
					 
					if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
						Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
						c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
						return false;
					}
					ll_countcnt += ll_count;	
				}
			}
			else {
				// Outside "ML" a single approval checkbox covers everything, so the count has no
				// location join and takes in all adjustments with QBLoaded 'S' or 'M'.
				if (!tab_settings.tabpage_general.cbx_managerapprovaladj.Checked) {
					// * ------------------------------------------
					// * Check if there is  unapproved sessions
					// * ------------------------------------------
					IPBValue[] lv_count = new IPBValue[]{ ll_count };
					PBSQL.Select(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new DBStatement(new string[]{ "select count (*) " +
					"   from \"InventoryAdjustment\" " +
					"   where \"QBLoaded\" in ('S','M')" },(IPBValue[])null),
					new DBOutputVarInfo[]{ new DBOutputVarInfo(false) }),null,
					lv_count,
					new PBDataType[]{ PBDataType.Long },c__imdesktop.GetCurrentApplication().sqlca);
					ll_count = (PBLong) lv_count[0];
					 
					if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
						Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
						c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
						return false;
					}
					ll_countcnt += ll_count;		
				}		
			}
			
			// *End -4 Security 07/30/13 06/28/13
			if (ll_countcnt > 0) {
				// The wording follows the count: 1 gives the singular message, and for example 3
				// gives "There are 3 unapproved counting sessions ...".
				if (ll_countcnt == 1) {
					Win.PBSystemFunctions.MessageBox(new PBString("Warning"),new PBString("There is unapproved counting session in the system.\r\nPlease approve or void it before changing settings."),new PBIconValue(PBIcon.Exclamation));
				}
				else {
					Win.PBSystemFunctions.MessageBox(new PBString("Warning"),new PBString("There are ") + PBSystemFunctions.String(ll_countcnt) + new PBString(" unapproved counting sessions in the system.\r\nPlease approve or void them before changing settings."),new PBIconValue(PBIcon.Exclamation));
				}
				// Blocking here happens before any Config write, so the stored settings stay as
				// they were.
				return false;
			}
			
			// * -------------------
			// * Save ManagerApproval
			// * -------------------
			
			// *Start -  1185648 -4 Security 07/30/13
			if (c__imdesktop.GetCurrentApplication().gs_torteniaversion == "ML") {	
				// * save Manager Approval for Main
				ls_ManagerApproval_Main = PBSystemFunctions.String(tab_settings.tabpage_general.cbx_managerapprovaladjmain.Checked);
				// The SQL text is split around the bound value: the fragments before and after
				// surround ls_ManagerApproval_Main, which becomes the Value column. With "on
				// existing update" (SQL Anywhere syntax) an existing row with the same key is
				// overwritten instead of making the insert fail, so every save can use the same
				// statement.
				PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,SectionName,NameToShow,ConfigType)" +
				"on existing update    values ('Manager.Approval.Adjustment.Main'," ,
				",'Inventory Adjustment','Manager approval is required on the main location','boolean')" },
				new IPBValue[]{ ls_ManagerApproval_Main }),
				new IPBValue[]{ ls_ManagerApproval_Main },c__imdesktop.GetCurrentApplication().sqlca);
				// This is the first write, and every write from here on shares the uncommitted
				// transaction; a rollback here discards everything done so far.
				if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
					Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
					c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
					return false;
				}
				
				// * save Manager Approval for Mobile
				ls_ManagerApproval_Mobile = PBSystemFunctions.String(tab_settings.tabpage_general.cbx_managerapprovaladjmobile.Checked);
				// Same upsert for the mobile locations flag under its own Name, so "ML" installs
				// keep two separate approval rows.
				PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,SectionName,NameToShow,ConfigType)" +
				"on existing update    values ('Manager.Approval.Adjustment.Mobile'," ,
				",'Inventory Adjustment','Manager approval is required on the mobile locations','boolean')" },
				new IPBValue[]{ ls_ManagerApproval_Mobile }),
				new IPBValue[]{ ls_ManagerApproval_Mobile },c__imdesktop.GetCurrentApplication().sqlca);
				if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
					Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
					c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
					return false;
				}
			}
			else {
				// Non-"ML" installs keep one approval row, 'Manager.Approval.Adjustment', and
				// leave the Main and Mobile rows unwritten.
				ls_ManagerApproval = PBSystemFunctions.String(tab_settings.tabpage_general.cbx_managerapprovaladj.Checked);
				PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,SectionName,NameToShow,ConfigType)" +
				"on existing update    values ('Manager.Approval.Adjustment'," ,
				",'Inventory Adjustment','Manager approval is required','boolean')" },
				new IPBValue[]{ ls_ManagerApproval }),
				new IPBValue[]{ ls_ManagerApproval },c__imdesktop.GetCurrentApplication().sqlca);
				if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
					Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
					c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
					return false;
				}
			}
			// *End -  1185648 -4 Security 07/30/13
			is_defaultadjustmentaccountid = tab_settings.tabpage_general.dw_account.GetItemString(1,"listid");
			
			PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,SectionName,NameToShow,ConfigType)" +
			"on existing update    values ('Adjustment.Account'," ,
			",'Inventory Adjustment','Default adjustment account','string')" },
			new IPBValue[]{ is_defaultadjustmentaccountid }),
			new IPBValue[]{ is_defaultadjustmentaccountid },c__imdesktop.GetCurrentApplication().sqlca);
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
				Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				return false;
			}
			
			// * -------------------
			// * Save barcode setting
			// * -------------------
			ls_generatebarcode = PBSystemFunctions.String(tab_settings.tabpage_general.cbx_generatebarcode.Checked);
			
			// The barcode flag is saved in every mode, unlike the signature and packing group that
			// follows.
			PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,SectionName,NameToShow,ConfigType)" +
			"on existing update    values ('Generate.Barcode'," ,
			",'Inventory Items','Automatically generate barcodes for new items','boolean')" },
			new IPBValue[]{ ls_generatebarcode }),
			new IPBValue[]{ ls_generatebarcode },c__imdesktop.GetCurrentApplication().sqlca);
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
				Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				return false;
			}
			
			// When gs_functionality is "INV", the signature, packing, pack-all and sales-rep rows
			// below are skipped and their stored values stay unchanged, whatever the checkboxes
			// show.
			if (c__imdesktop.GetCurrentApplication().gs_functionality != "INV") {
				ls_takecustsign = PBSystemFunctions.String(tab_settings.tabpage_general.cbx_take_cust_sign.Checked);
				
				// Both signature rows share the section 'Customers Signature on Invoices', so the
				// mandatory flag is saved next to the take-signature flag.
				PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,SectionName,NameToShow,ConfigType)" +
				"on existing update    values ('Take.Customers.Signature'," ,
				",'Customers Signature on Invoices','Take customers signature','boolean')   " },
				new IPBValue[]{ ls_takecustsign }),
				new IPBValue[]{ ls_takecustsign },c__imdesktop.GetCurrentApplication().sqlca);
				if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
					Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
					c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
					return false;
				}
				
				ls_custsignmandatory = PBSystemFunctions.String(tab_settings.tabpage_general.cbx_cust_sign_mandatory.Checked);
				
				PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,SectionName,NameToShow,ConfigType)" +
				"on existing update    values ('Customers.Signature.Mandatory'," ,
				",'Customers Signature on Invoices','Customers signature is mandatory','boolean')   " },
				new IPBValue[]{ ls_custsignmandatory }),
				new IPBValue[]{ ls_custsignmandatory },c__imdesktop.GetCurrentApplication().sqlca);
				if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
					Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
					c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
					return false;
				}
				
				// * ------------
				// * Pack order
				// * ------------
				ls_packorder = PBSystemFunctions.String(tab_settings.tabpage_general.cbx_packorder.Checked);
				
				// The packing rows all go into the 'Shipment Verification' section with NameToShow
				// 'Warehouse'; they differ only by Name and ConfigType.
				PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,SectionName,NameToShow,ConfigType)" +
				"on existing update    values ('Pack.Order'," ,
				",'Shipment Verification','Warehouse','boolean')   " },
				new IPBValue[]{ ls_packorder }),
				new IPBValue[]{ ls_packorder },c__imdesktop.GetCurrentApplication().sqlca);
				if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
					Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
					c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
					return false;
				}
				
				// * ------------
				// * Pack Paid
				// * ------------
				ls_packpaidinvoice = PBSystemFunctions.String(tab_settings.tabpage_general.cbx_pack_paid_invoice.Checked);
				
				// The paid-invoice flag is saved before its age limit, and both are written on
				// every save, so the pair stays consistent.
				PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,SectionName,NameToShow,ConfigType)" +
				"on existing update    values ('Pack.Paid.Invoice'," ,
				",'Shipment Verification','Warehouse','boolean')   " },
				new IPBValue[]{ ls_packpaidinvoice }),
				new IPBValue[]{ ls_packpaidinvoice },c__imdesktop.GetCurrentApplication().sqlca);
				if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
					Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
					c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
					return false;
				}
				
				if (tab_settings.tabpage_general.cbx_pack_paid_invoice.Checked) {
					// The saved value is the position that FindItem, searching from the start,
					// returns for the dropdown's current text, not the text itself. When the box
					// is unchecked the limit is forced to "0".
					ls_packpaidinvoicenotolderthan = PBSystemFunctions.String(tab_settings.tabpage_general.ddlb_paid_invoices.FindItem(tab_settings.tabpage_general.ddlb_paid_invoices.Text,0));
				}
				else {
					ls_packpaidinvoicenotolderthan = "0";
				}
				
				// ConfigType 'days' marks this row as the age limit that goes with the
				// Pack.Paid.Invoice flag.
				PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,SectionName,NameToShow,ConfigType)" +
				"on existing update    values ('Pack.Paid.Invoice.Not.Older.Than'," ,
				",'Shipment Verification','Warehouse','days')   " },
				new IPBValue[]{ ls_packpaidinvoicenotolderthan }),
				new IPBValue[]{ ls_packpaidinvoicenotolderthan },c__imdesktop.GetCurrentApplication().sqlca);
				if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
					Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
					c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
					return false;
				}
				
				// * ------------
				// * Pack sales receipt
				// * ------------
				ls_packreceipt = PBSystemFunctions.String(tab_settings.tabpage_general.cbx_packreceipt.Checked);
				
				PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,SectionName,NameToShow,ConfigType)" +
				"on existing update    values ('Pack.Sales.Receipt'," ,
				",'Shipment Verification','Warehouse','boolean')   " },
				new IPBValue[]{ ls_packreceipt }),
				new IPBValue[]{ ls_packreceipt },c__imdesktop.GetCurrentApplication().sqlca);
				if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
					Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
					c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
					return false;
				}
				
				if (tab_settings.tabpage_general.cbx_packreceipt.Checked) {
					// Same position lookup as for paid invoices, using the receipt dropdown; an
					// unchecked box stores "0".
					ls_packsalesreceiptnotolderthan = PBSystemFunctions.String(tab_settings.tabpage_general.ddlb_receipt.FindItem(tab_settings.tabpage_general.ddlb_receipt.Text,0));
				}
				else {
					ls_packsalesreceiptnotolderthan = "0";
				}
				
				PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,SectionName,NameToShow,ConfigType)" +
				"on existing update    values ('Pack.Sales.Receipt.Not.Older.Than'," ,
				",'Shipment Verification','Warehouse','days')   " },
				new IPBValue[]{ ls_packsalesreceiptnotolderthan }),
				new IPBValue[]{ ls_packsalesreceiptnotolderthan },c__imdesktop.GetCurrentApplication().sqlca);
				if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
					Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
					c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
					return false;
				}
				
				// Pack.All gets its own section name instead of 'Shipment Verification'.
				ls_packall = PBSystemFunctions.String(tab_settings.tabpage_general.cbx_pack_all.Checked);
				
				PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,SectionName,NameToShow,ConfigType)" +
				"on existing update    values ('Pack.All'," ,
				",'Enable Pack All feature','Pack all','boolean')   " },
				new IPBValue[]{ ls_packall }),
				new IPBValue[]{ ls_packall },c__imdesktop.GetCurrentApplication().sqlca);
				if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
					Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
					c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
					return false;
				}
				
				// This value is read from the advanced tab but only saved inside the non-"INV"
				// block, so in "INV" mode the checkbox has no effect on Config.
				ls_keepsalesrepafterediting = PBSystemFunctions.String(tab_settings.tabpage_advanced.cbx_salesreps.Checked);
				
				PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,SectionName,NameToShow,ConfigType)" +
				"on existing update    values ('Keep.SalesRep.After.Editing'," ,
				",'Sales Rep assignment','Keep sales rep after editing transactions','boolean')   " },
				new IPBValue[]{ ls_keepsalesrepafterediting }),
				new IPBValue[]{ ls_keepsalesrepafterediting },c__imdesktop.GetCurrentApplication().sqlca);
				if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
					Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
					c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
					return false;
				}
			}
			
			// At least one description target must be chosen. This check comes after earlier
			// writes, so unlike the checks at the top it has to roll back. It also ensures the
			// fallback branch below that picks "Sales" is only reached when the sales box is
			// checked.
			if (!(tab_settings.tabpage_advanced.cbx_purchase_desc.Checked || tab_settings.tabpage_advanced.cbx_sales_desc.Checked)) {
				Win.PBSystemFunctions.MessageBox(new PBString("Settings"),new PBString("Description on transactions is not selected."),new PBIconValue(PBIcon.Exclamation));
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				return false;
			}
			// On a first run the user must confirm the QuickBooks download. MessageBox returns the
			// 1-based button number, so only the first button of the RetryCancel pair (Retry) lets
			// the save go on; Cancel or closing the box rolls back.
			if (ib_firstrun && Win.PBSystemFunctions.MessageBox(new PBString("Confirmation"),c__imdesktop.GetCurrentApplication().cappname + new PBString(" is going to download data from QuickBooks. It could take several minutes. Would you like to proceed?"),new PBIconValue(PBIcon.Question),new PBButtonValue(PBButton.RetryCancel)) != 1) {
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				return false;
			}
			// **** end of check
			
			
			is_itemsalllocations = PBSystemFunctions.String(tab_settings.tabpage_general.cbx_itemsalllocations.Checked);
			
						// This row and NotReassignTransactions are written without SectionName or
						// NameToShow, so only Name, Value and ConfigType are set.
						PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,ConfigType)" +
						"on existing update    values ('AllItemAvailableOnAllLocations'," ,
						",'boolean')" },
						new IPBValue[]{ is_itemsalllocations }),
						new IPBValue[]{ is_itemsalllocations },c__imdesktop.GetCurrentApplication().sqlca);
						if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
                                    Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
							c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
							return false;
						}
						
                                      // The extra database routine runs only when the box is
                                      // checked now and differs from
                                      // ib_allitemavailableonalllocations, which means only on a
                                      // change from unchecked to checked; unchecking it runs
                                      // nothing beyond the row written above. Its SQLCode is
                                      // checked like the plain inserts.
                                      if (tab_settings.tabpage_general.cbx_itemsalllocations.Checked == true & tab_settings.tabpage_general.cbx_itemsalllocations.Checked != ib_allitemavailableonalllocations) {
							c__imdesktop.GetCurrentApplication().sqlca.allitemavailableonalllocations();
                                          if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
                                              Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
								c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
								return false;
							} 
						}
						
						// The checkbox state is stored unchanged under the Name
						// 'NotReassignTransactions'; nothing here inverts it.
						is_reassigntransaction = PBSystemFunctions.String(tab_settings.tabpage_advanced.cbx_reassigntransaction.Checked);
						
									PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,ConfigType)" +
									"on existing update    values ('NotReassignTransactions'," ,
									",'boolean')" },
									new IPBValue[]{ is_reassigntransaction }),
									new IPBValue[]{ is_reassigntransaction },c__imdesktop.GetCurrentApplication().sqlca);
									if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
                                          Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
										c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
										return false;
									}
						
						// data backup
						ls_backup_time = PBSystemFunctions.Trim(tab_settings.tabpage_advanced.em_backup_time.Text);
                             // A null field is turned into an empty string so that IsTime and the
                             // later Time conversion always get a string.
                             if (PBSystemFunctions.IsNull(ls_backup_time)) {
								ls_backup_time = new PBString("");
						} 
						// This return rolls back the writes made so far, which are still
						// uncommitted.
						if (PBSystemFunctions.IsTime(ls_backup_time) == false) {
							Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Please enter valid time"),new PBIconValue(PBIcon.Exclamation));
							c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
							return false;
						}
						// The backup settings are handled by uf_db_backup_settings with the parsed
						// time. When it returns false, this method returns false straight away; no
						// rollback is issued on this path.
						if (uf_db_backup_settings(PBSystemFunctions.Time(ls_backup_time)) == false) {
							return false;
						}
						// Both boxes give "Both", purchase alone gives "Purchase", and sales alone
						// gives "Sales".
						if (tab_settings.tabpage_advanced.cbx_purchase_desc.Checked & tab_settings.tabpage_advanced.cbx_sales_desc.Checked) {
							ls_description = new PBString("Both");
						}
						else if (tab_settings.tabpage_advanced.cbx_purchase_desc.Checked) {
							ls_description = new PBString("Purchase");
						}
						else {
							ls_description = new PBString("Sales");
						}
						
                        // Uses SectionName but no NameToShow, so the insert lists four columns.
                        PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,SectionName,ConfigType)" +
						"on existing update    values ('Description.On.Transactions'," ,
						",'Description On Transactions','string')   " },
						new IPBValue[]{ ls_description }),
						new IPBValue[]{ ls_description },c__imdesktop.GetCurrentApplication().sqlca);
						if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
                            Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration"));
							c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
							return false;
						}
                                  ls_getdataifhhsync =PBSystemFunctions.String(tab_settings.tabpage_advanced.cbx_get_data_if_hh_synch.Checked);
                                   // Here the row Name comes from the field
                                   // setting_get_data_from_qb_while_hh_syhch instead of a literal,
                                   // so the statement has three fragments and two bound values,
                                   // name first and then value.
                                   ls_advanced_desc=  setting_get_data_from_qb_while_hh_syhch;
                                
                // The bound list order (name, value) must match the fragment order, or the value
                // would be stored as the key.
                PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,ConfigType)" +
							"on existing update    values (" ,
							"," ,
							",'boolean')" },
							new IPBValue[]{ ls_advanced_desc, 
							ls_getdataifhhsync }),
							new IPBValue[]{ ls_advanced_desc, 
							ls_getdataifhhsync },c__imdesktop.GetCurrentApplication().sqlca);
							if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
							Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
                          
							c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
							return false;
						}
					
						// The same local is reused for the second row name; it has to be
						// reassigned before this insert, or the previous row's name would be bound
						// again.
						ls_advanced_desc = setting_get_credit_memo_and_payments_while_recovery;
						
						ls_getcmandpaysonrecovery = PBSystemFunctions.String(tab_settings.tabpage_advanced.cbx_get_cm_and_pays_on_recovery.Checked);
							// Same two-value pattern as above, storing the
							// credit-memo-and-payments-on-recovery flag under the name from its
							// field.
							PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,ConfigType)" +
							"on existing update    values (" ,
							"," ,
							",'boolean')" },
							new IPBValue[]{ ls_advanced_desc, 
							ls_getcmandpaysonrecovery }),
							new IPBValue[]{ ls_advanced_desc, 
							ls_getcmandpaysonrecovery },c__imdesktop.GetCurrentApplication().sqlca);
							if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
							Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration."));
                          
							c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
							return false;
						}
						
						// The recovery period integer is stored as text with ConfigType 'string';
						// for example a value of 5 is saved as "5".
						is_newrecoveryvalue = PBSystemFunctions.String(ii_newrecovery);
						
									PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,SectionName,NameToShow,ConfigType)" +
									"on existing update    values ('Transactions.Recovery.Period'," ,
									",'QuickBooks Multi-user mode','Transactions recovery period','string')   " },
									new IPBValue[]{ is_newrecoveryvalue }),
									new IPBValue[]{ is_newrecoveryvalue },c__imdesktop.GetCurrentApplication().sqlca);
									if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
                                          Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration"));
										c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
										return false;
									}
						
						// The tracking row is only written while the checkbox is enabled; when it
						// is disabled the stored value is left as it was. Checked with serial
						// selected gives "SerialNumber", checked otherwise gives "LotNumber", and
						// unchecked gives "None".
						if(tab_settings.tabpage_general.cbx_enable_item_number.Enabled){
							if (tab_settings.tabpage_general.cbx_enable_item_number.Checked) {
								if (tab_settings.tabpage_general.rb_enable_serial.Checked) {
									ls_serialtype = new PBString("SerialNumber");
								}
								else {
									ls_serialtype = new PBString("LotNumber");
								}
							}
							else {
								ls_serialtype = new PBString("None");
							}
							
							PBSQL.Insert(((PBSessionBase)Win.PBSession.CurrentSession).rtthis,new DBStatement(new string[]{ "insert into Config (Name,Value,ConfigType)" +
							"on existing update    values ('HF.Tracking.Serial.Or.Lot'," ,
							",'string')   " },
							new IPBValue[]{ ls_serialtype }),
							new IPBValue[]{ ls_serialtype },c__imdesktop.GetCurrentApplication().sqlca);
							if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
								Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save configuration"));
								c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
								return false;
							}
						}
						
					// Runs before the commit and its result is not checked, so it cannot stop the
					// save.
					save_warn_on_item_number();
					
					// A single commit makes every Config write above permanent together; every
					// earlier failure path returned before reaching it.
					c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
					// The INI file is only updated after a successful commit, so a failed save
					// leaves the stored company file path and the Initialized flag as they were.
					Win.PBSystemFunctions.SetProfileString(c__imdesktop.GetCurrentApplication().gs_ini_file,new PBString("Application"),new PBString("QBFile"),tab_settings.tabpage_general.sle_qbfile.Text);
					Win.PBSystemFunctions.SetProfileString(c__imdesktop.GetCurrentApplication().gs_ini_file,new PBString("Application"),new PBString("Initialized"),new PBString("1"));
					
					// The window is marked saved before the main process is notified, so a failure
					// while notifying does not change this flag or the true result.
					ib_saved = true;
					try {
						rmt = new TorteNiaRemotingInterface();
						rmt = (TorteNiaRemotingInterface) Activator.GetObject(rmt.GetType(),(string)(new PBString("ipc://") + c__imdesktop.GetCurrentApplication().cappname + new PBString("Main/") + c__imdesktop.GetCurrentApplication().cappname));
						// A first run, or a window whose cancel button is disabled, reports that
						// configuration is complete; otherwise the main process is told to reload
						// settings.
						if (ib_firstrun | !cb_cancel.Enabled) {
							 rmt.sendRequest("Configuration|Complete");
						}
						else {
							 rmt.sendRequest("RefreshSettings");
							// The recovery interval request is sent only when the saved period
							// differs from ii_recoverytime, which holds the period the window
							// started with.
							if (ii_recoverytime != ii_newrecovery) {
								 rmt.sendRequest("ChangeRecoveryInterval");
							}
						}
						((IPBSession)Win.PBSession.CurrentSession).DestroyObject(rmt);	
					}
					catch (Exception e) {
					}
					// Any exception from the remoting calls is caught and ignored, so true is
					// returned whenever the commit was reached, whether or not the notification
					// got through.
					return true;
		}
}
