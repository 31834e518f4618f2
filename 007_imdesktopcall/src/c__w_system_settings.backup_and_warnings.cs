/*
 * Stores database backup and item-number warning settings and sets up the settings window's
 * controls. uf_db_backup_settings turns a chosen time and the backup path field into a Config row,
 * two rescheduled database backup events and an ini entry. load_serial_lot_number_settings sets
 * the serial/lot controls on the general tab from two lookup functions and loads warnsettingvalue,
 * which setwarnsettingvalue changes and save_warn_on_item_number writes to Config.
 * register_controls attaches tooltips to tab controls that create builds and adds to the Control
 * array. Database steps share the application's sqlca and roll it back on failure.
 */
using System;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

	public partial class c__w_system_settings : c__uo_window
	{
		// User-Defined Functions
		[PBFunctionAttribute("uf_db_backup_settings", new string[]{"time"}, PBModifier.None, PBFunctionType.Function)]
		public virtual PBBoolean uf_db_backup_settings(PBTime at_time)
		{
			PBString ls_backup_time = new PBString();
			PBString ls_event_sql = new PBString();
			PBString ls_backup_path = new PBString();
			PBString ls_sql_path = new PBString();


			// Formats the time in 12-hour form for the START TIME clauses and the ini entry, so
			// 14:30 becomes "02:30 PM".
			ls_backup_time = PBSystemFunctions.String(at_time, new PBString("hh:mm AM/PM"));
			// The path is read as typed in the advanced tab, with no check that it is empty or
			// that the directory exists.
			ls_backup_path = this.tab_settings.tabpage_advanced.sle_backuppath.Text;
			// Doubles each backslash and single quote so the path can sit inside the quoted
			// literal of the event handler SQL; C:\Bak becomes C:\\Bak, and O'Neil becomes
			// O''Neil.
			ls_sql_path = new PBString((ls_backup_path.Value ?? "").Replace("\\", "\\\\").Replace("'", "''"));
			
			// Upserts the Backup.Path row with the raw path as a bound value, so this copy needs
			// no escaping; its SQLCode is not checked before the next statement replaces it.
			PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into Config (name,value)on existing update values ('Backup.Path',", ")" }, new IPBValue[] { ls_backup_path }), new IPBValue[] { ls_backup_path }, c__imdesktop.GetCurrentApplication().sqlca);
			
			// Rebuilds the daily event handler. It appends an escaped separator and the weekday
			// name to the path, so backups rotate through seven directories, such as path\Monday,
			// and each one is overwritten a week later.
			ls_event_sql = new PBString("ALTER EVENT \"conso_backup\" ") + new PBString("\tSCHEDULE ") + new PBString("conso_backup ") + new PBString("\tSTART TIME '") + ls_backup_time + new PBString("' EVERY 24 HOURS ") + new PBString("\tHANDLER ") + new PBString(" BEGIN ") + new PBString("     declare db_path long varchar; ") + new PBString("     declare db_day char(20); ") + new PBString(" ") + new PBString("     set db_day = datename( weekday, current date ); ") + new PBString("     set db_path = '") + ls_sql_path + new PBString("\\\\' || db_day; ") + new PBString("     backup database directory db_path; ") + new PBString(" END;");
			// ALTER EVENT cannot take host variables, so the statement is run as dynamic SQL text,
			// which is why the path had to be escaped by hand.
			PBSQL.ExecuteDynamically1(((PBSessionBase)PBSession.CurrentSession).rtthis, ls_event_sql.Value, c__imdesktop.GetCurrentApplication().sqlca);
			// A failure shows the database error text, rolls back through uf_rollback and returns
			// false before the monthly event or the ini file is touched.
			if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)))
			{
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save database backup configuration\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				return new PBBoolean(false);
			}
			// The monthly event uses the same start time and path, but names its directory after
			// today() instead of a weekday. Those directories differ by date, so they build up and
			// are not overwritten.
			ls_event_sql = new PBString("ALTER EVENT \"conso_backup_monthly\" ") + new PBString(" SCHEDULE ") + "conso_backup_monthly " + new PBString(" START TIME '") + ls_backup_time + new PBString("' ON ( 1 ) ") + new PBString("\tHANDLER ") + new PBString(" BEGIN ") + new PBString("     declare db_path long varchar;") + new PBString("     set db_path = '") + ls_sql_path + new PBString("\\\\' || today(); ") + new PBString("     backup database directory db_path; ") + new PBString(" END; ");
			PBSQL.ExecuteDynamically1(((PBSessionBase)PBSession.CurrentSession).rtthis, ls_event_sql.Value, c__imdesktop.GetCurrentApplication().sqlca);
			// Same failure handling as the daily event; by this point the daily event has already
			// been altered.
			if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)))
			{
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save database monthly backup configuration \n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				return new PBBoolean(false);
			}
			// The ini DBBackup key under [Application] is written only after both events
			// succeeded, using the same 12-hour format as the SQL.
			PBSystemFunctions.SetProfileString(c__imdesktop.GetCurrentApplication().gs_ini_file, new PBString("Application"), new PBString("DBBackup"), PBSystemFunctions.String(at_time, new PBString("hh:mm AM/PM")));
			// True tells the caller that both events and the ini entry now hold the new time.
			return new PBBoolean(true);
		}

		[PBFunctionAttribute("load_serial_lot_number_settings", new string[]{}, PBModifier.None, PBFunctionType.Function)]
		public virtual void load_serial_lot_number_settings()
		{
			PBInt li_setting = new PBInt();


			// On first run all four item-number controls are locked and neither lookup function is
			// called.
			if ((bool)this.ib_firstrun)
			{
				this.tab_settings.tabpage_general.cbx_enable_item_number.Enabled = false;
				this.tab_settings.tabpage_general.rb_enable_serial.Enabled = false;
				this.tab_settings.tabpage_general.rb_enable_lot.Enabled = false;
				this.tab_settings.tabpage_general.cb_more.Enabled = false;
			}
			else
			{
				// The first lookup takes priority: 1 selects serial, 2 selects lot, and any value
				// above zero locks the checkbox and radio buttons but keeps cb_more usable.
				li_setting = (PBInt)c__gf_qb_serial_lot_number_setting.gf_qb_serial_lot_number_setting();
				if ((bool)((PBLong)li_setting > (PBLong)new PBInt(0)))
				{
					this.tab_settings.tabpage_general.cbx_enable_item_number.Checked = true;
					this.tab_settings.tabpage_general.cb_more.Enabled = true;
					this.tab_settings.tabpage_general.cbx_enable_item_number.Enabled = false;
					// A value above 2 leaves the checkbox ticked with neither radio button
					// selected.
					if ((bool)(li_setting == new PBInt(1)))
					{
						this.tab_settings.tabpage_general.rb_enable_serial.Checked = true;
					}
					if ((bool)(li_setting == new PBInt(2)))
					{
						this.tab_settings.tabpage_general.rb_enable_lot.Checked = true;
					}
					this.tab_settings.tabpage_general.rb_enable_serial.Enabled = false;
					this.tab_settings.tabpage_general.rb_enable_lot.Enabled = false;
				}
				else
				{
					// Only when the first lookup gives zero or less does the second lookup decide,
					// and the checkbox stays editable.
					this.tab_settings.tabpage_general.cbx_enable_item_number.Enabled = true;
					li_setting = (PBInt)c__gf_hf_serial_lot_number_setting.gf_hf_serial_lot_number_setting();
					if ((bool)((PBLong)li_setting > (PBLong)new PBInt(0)))
					{
						this.tab_settings.tabpage_general.cbx_enable_item_number.Checked = true;
						// In this branch the radio buttons are selected but their Enabled state is
						// left unchanged.
						this.tab_settings.tabpage_general.cbx_enable_item_number.Enabled = true;
						if ((bool)(li_setting == new PBInt(1)))
						{
							this.tab_settings.tabpage_general.rb_enable_serial.Checked = true;
						}
						if ((bool)(li_setting == new PBInt(2)))
						{
							this.tab_settings.tabpage_general.rb_enable_lot.Checked = true;
						}
					}
					else
					{
						// With neither lookup above zero, tracking shows as off and every
						// dependent control is disabled.
						this.tab_settings.tabpage_general.cbx_enable_item_number.Checked = false;
						this.tab_settings.tabpage_general.cbx_enable_item_number.Enabled = true;
						this.tab_settings.tabpage_general.rb_enable_serial.Enabled = false;
						this.tab_settings.tabpage_general.rb_enable_lot.Enabled = false;
						this.tab_settings.tabpage_general.cb_more.Enabled = false;
					}

				}

			}

			// Runs on every path, first run included, so warnsettingvalue always holds the stored
			// setting once this method returns.
			this.warnsettingvalue = c__gf_get_setting_warn_on_item_number.gf_get_setting_warn_on_item_number();
		}

		/// <summary>
		/// Only replaces the cached value; nothing reaches the database until
		/// save_warn_on_item_number runs.
		/// </summary>
		[PBFunctionAttribute("setwarnsettingvalue", new string[]{"string"}, PBModifier.None, PBFunctionType.Function)]
		public virtual void setwarnsettingvalue(PBString new_value)
		{
			this.warnsettingvalue = new_value;
		}

		/// <summary>
		/// Persists whatever setwarnsettingvalue or load_serial_lot_number_settings last put in
		/// warnsettingvalue.
		/// </summary>
		[PBFunctionAttribute("save_warn_on_item_number", new string[]{}, PBModifier.None, PBFunctionType.Function)]
		public virtual void save_warn_on_item_number()
		{
			// Upserts the row keyed by its name and tags it with ConfigType 'boolean'; the value
			// is bound as a parameter.
			PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "insert into Config (Name,Value,ConfigType)on existing update    values ('Warn.On.Problem.With.Item.Number',", ",'boolean')" }, new IPBValue[] { this.warnsettingvalue }), new IPBValue[] { this.warnsettingvalue }, c__imdesktop.GetCurrentApplication().sqlca);
			// On failure the user is told and the transaction is rolled back, but the method
			// returns nothing, so callers cannot see the failure.
			if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)))
			{
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save warn configuration."));
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			}
		}

		/// <summary>
		/// Needs tab_settings and its tab pages to exist, so it can only run after create has built
		/// them.
		/// </summary>
		[PBFunctionAttribute("register_controls", new string[]{}, PBModifier.None, PBFunctionType.Function)]
		public virtual void register_controls()
		{

			// Each group box and the controls inside it get the same text, so hovering anywhere in
			// the group shows one explanation.
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_general.gb_qbfile, new PBString("The company file that TorteNia has been integrated with. It will work with this company file only."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_general.sle_qbfile, new PBString("The company file that TorteNia has been integrated with. It will work with this company file only."), c__uo_tooltip.ttf_subclass);

			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_general.gb_adjustment, new PBString("The preferences for inventory counting and adjustments in TorteNia"), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_general.cbx_managerapprovaladjmain, new PBString("If checked, all counting sessions submitted by the handhelds on Main location will have to be approved on the desktop before they are applied to QuickBooks."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_general.cbx_managerapprovaladjmobile, new PBString("If checked, all counting sessions submitted by the handhelds on mobile locations will have to be approved on the desktop before they are applied to QuickBooks."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_general.dw_account, new PBString("The account which inventory adjustments will go under when applied to QuickBooks."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_general.cbx_managerapproval, new PBString("If checked, all counting sessions submitted by the handhelds will have to be approved on the desktop before they are applied to QuickBooks."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_general.cbx_managerapprovaladj, new PBString("If checked, all counting sessions submitted by the handhelds will have to be approved on the desktop before they are applied to QuickBooks."), c__uo_tooltip.ttf_subclass);

			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_general.gb_inventory, new PBString("The settings for inventory control."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_general.cbx_generatebarcode, new PBString("If checked, TorteNia will generate a unique barcode for every item that does not have one. The barcode generated by TorteNia can be edited later."), c__uo_tooltip.ttf_subclass);

			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_general.gb_signature, new PBString("Define whether TorteNia offers to enter customer signature when creating an invoice."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_general.cbx_take_cust_sign, new PBString("If checked, TorteNia will offer to sign each invoice (signature screen can be skipped)."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_general.cbx_cust_sign_mandatory, new PBString("If checked customer will have to sign each invoice (signature screen cannot be skipped)."), c__uo_tooltip.ttf_subclass);

			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_general.gb_packorder, new PBString("Determine the options for shipment verification and control."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_general.cbx_packorder, new PBString("Allows picking and packing invoices and sales orders on handhelds."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_general.cbx_pack_all, new PBString("Enables the 'Pack All' checkbox when packing an invoice/order, allowing the user to pack all items in one click, without scanning them."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_general.cbx_itemsalllocations, new PBString("If checked then all items (existing and new) are added to all existing mobile locations."), c__uo_tooltip.ttf_subclass);
			
			// The description tooltip states the rule used when both options are on: purchase text
			// for inventory, sales text for sales and transfers.
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_advanced.gb_description, new PBString("Define which description will be shown for items on transactions in TorteNia. If both are enabled, then purchase description is used for Inventory transactions and sales description for Sales and Transfers transactions."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_advanced.cbx_purchase_desc, new PBString("Enables showing purchase description for the items on transactions."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_advanced.cbx_sales_desc, new PBString("Enables showing sales description for the items on transactions."), c__uo_tooltip.ttf_subclass);
			
			// Three controls repeat the backup-time text, so the note that the PC must be on at
			// that time shows on the label, the box and the edit field.
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_advanced.gb_db_backup, new PBString("The time daily database backups are made at. The PC must be on at that time."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_advanced.st_db_text, new PBString("The time daily database backups are made at. The PC must be on at that time."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_advanced.em_backup_time, new PBString("The time daily database backups are made at. The PC must be on at that time."), c__uo_tooltip.ttf_subclass);
			
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_advanced.gb_transactions_recovery, new PBString("The delay in recovering transactions from QuickBooks. Set it if you have multiple users working with the company file simultaneously."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_advanced.st_transactions_recovery, new PBString("The delay in recovering transactions from QuickBooks. Set it if you have multiple users working with the company file simultaneously."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_advanced.ddlb_recovery_period, new PBString("The delay in recovering transactions from QuickBooks. Set it if you have multiple users working with the company file simultaneously."), c__uo_tooltip.ttf_subclass);

			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_advanced.cbx_reassigntransaction, new PBString("If is set to ON then any transactions assigned to the mobile location is NOT reassigned to the main location after editing in QuickBooks."), c__uo_tooltip.ttf_subclass);
			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_advanced.st_reassigntransaction, new PBString("If is set to ON then any transactions assigned to the mobile location is NOT reassigned to the main location after editing in QuickBooks."), c__uo_tooltip.ttf_subclass);

			this.iuo_tooltip.of_addtool(this.tab_settings.tabpage_advanced.cbx_salesreps, new PBString("Define if the Sales Rep of the sales transaction should be changed while the transaction is edited by a handheld user on the device"), c__uo_tooltip.ttf_subclass);

		}

		// Events
		[PBEvent("create")]
		public override void create()
		{
			PBInt li_index = new PBInt();


			// The ancestor's create runs first so the Control array holds inherited controls
			// before these four are appended.
			base.create();
			
			// Child objects are created through the runtime rather than with new, so the session
			// tracks them and destroy can free them.
			this.uo_progressctl = (c__uo_progressctl)(object)this.CreateInstance((PBPowerObject)this, "c__uo_progressctl");
			this.cb_ok = (c__cb_ok)(object)this.CreateInstance((PBPowerObject)this, "c__cb_ok");
			this.cb_cancel = (c__cb_cancel)(object)this.CreateInstance((PBPowerObject)this, "c__cb_cancel");
			this.tab_settings = (c__tab_settings)(object)this.CreateInstance((PBPowerObject)this, "c__tab_settings");

			// Appending after the current upper bound keeps inherited controls in place; with
			// three existing entries, the new ones take slots 4 to 7.
			li_index = (PBInt)PBSystemFunctions.UpperBound(this.Control);
			this.Control[this.Control.Extend((int)(li_index + new PBInt(1)))] = this.uo_progressctl;
			this.Control[this.Control.Extend((int)(li_index + new PBInt(2)))] = this.cb_ok;
			this.Control[this.Control.Extend((int)(li_index + new PBInt(3)))] = this.cb_cancel;
			this.Control[this.Control.Extend((int)(li_index + new PBInt(4)))] = this.tab_settings;
		}

		[PBEvent("destroy")]
		public override void destroy()
		{
			// Frees the four children built in create once the ancestor's destroy has run.
			base.destroy();
			((IPBSession)PBSession.CurrentSession).DestroyObject(this.uo_progressctl);
			((IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_ok);
			((IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_cancel);
			((IPBSession)PBSession.CurrentSession).DestroyObject(this.tab_settings);
		}

		[PBEvent("clicked"), PBEventToken(PBEventTokens.clicked)]
		public override PBLong clicked(PBULong flags, PBInt xpos, PBInt ypos)
		{
			// The ancestor's handler runs first, then the window takes focus, so a click on an
			// empty area pulls focus away from any tab control.
			base.clicked(flags, xpos, ypos);
			this.SetFocus();

			// Returns 0 whatever the ancestor's handler returned.
			return new PBLong(0);
		}
	}
