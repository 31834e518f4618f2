/*
 * Shows the inventory transactions for one item at one site over a date range, with a running
 * on-hand balance, and can print them. Opening the window sets the date edits to the last seven
 * days and posts ue_postopen, which loads the item and site drop-down lists and inserts the single
 * header row. The Retrieve button validates the header row, stores item, site and dates in the
 * instance variables, fills dw_list and calls uf_calculate_qoh. Only then does it enable Print,
 * which copies dw_list into a sorted datastore. Clicking a column label re-sorts dw_list, and
 * double-clicking a row opens the matching document.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("w_inventory_transactions", PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null), PBFieldInfoCollection(new object[]
{
    "Width",
    3506,
    typeof(PBInt),
    "Height",
    1788,
    typeof(PBInt),
    "Title",
    "Inventory Transactions by Site",
    typeof(PBString),
    "Icon",
    "main.ico",
    typeof(PBString)
})]
public partial class c__w_inventory_transactions : c__uo_window
{
	// Child controls of the window; each is created and appended to the Control array in create
	// and destroyed in destroy, so adding a control means touching all three places.
	public c__w_inventory_transactions.c__cb_close cb_close;
	public c__w_inventory_transactions.c__cb_print cb_print;
	// Holds a single row, inserted by ue_postopen, whose Item and Location columns are drop-downs;
	// cb_retrieve and cb_print both read row 1 of it.
	public c__w_inventory_transactions.c__dw_header dw_header;
	// Lists the retrieved transactions; uf_calculate_qoh writes the OnHand column, and cb_print
	// copies its rows for printing.
	public c__w_inventory_transactions.c__dw_list dw_list;
	public c__w_inventory_transactions.c__cb_retrieve cb_retrieve;
	public c__w_inventory_transactions.c__st_to st_to;
	public c__w_inventory_transactions.c__em_end em_end;
	public c__w_inventory_transactions.c__em_start em_start;
	public c__w_inventory_transactions.c__st_from st_from;
	public c__w_inventory_transactions.c__st_location st_location;
	public c__w_inventory_transactions.c__st_item st_item;
	
	// Runs after open returns, because open posts it rather than calling it. It fills the item and
	// site drop-down children from sqlca, closes the window if either list comes back empty or
	// fails, and only then inserts the header row.
	[PBEvent("ue_postopen")]
	public virtual void ue_postopen()
	{
		PBLong ll_rows = PBLong.DefaultValue;
		// These instances are placeholders: GetChild below overwrites each reference with the
		// actual drop-down child of the named column.
		PBDataWindowChild ldwc_item = (PBDataWindowChild)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(PBDataWindowChild));
		PBDataWindowChild ldwc_location = (PBDataWindowChild)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(PBDataWindowChild));
		this.dw_header.GetChild<PBDataWindowChild>(new PBString("item"), ref ldwc_item);
		ldwc_item.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		// Retrieve returns the row count, or a negative value on error, so the "less than 1" test
		// treats an empty list and a failed query the same way.
		ll_rows = ldwc_item.Retrieve();
		if ((bool)(ll_rows < new PBLong(1)))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot find information about items"), new PBIconValue(PBIcon.StopSign));
			// The return after Close keeps the site list from being loaded and the header row from
			// being inserted once the window is closing.
			Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
			return;
		}
		// The site list is loaded only after the item list succeeded; a failure here also closes
		// the window before any header row exists.
		this.dw_header.GetChild<PBDataWindowChild>(new PBString("location"), ref ldwc_location);
		ldwc_location.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		ll_rows = ldwc_location.Retrieve();
		if ((bool)(ll_rows < new PBLong(1)))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot find information about sites"), new PBIconValue(PBIcon.StopSign));
			Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
			return;
		}
		// InsertRow(0) appends the row, which becomes row 1; cb_retrieve and cb_print both address
		// the header through that row number.
		this.dw_header.InsertRow(new PBLong(0));
	}
	
	// Computes a running on-hand balance for dw_list. It asks the database for the quantity on
	// hand for the item and site as of the start date, then walks dw_list rows in their current
	// order, adding each row's Qty and storing the running total in OnHand. Example: an opening
	// balance of 10 and Qty values 5, -3 and 2 give OnHand 15, 12 and 14. cb_retrieve calls it
	// right after a successful retrieve, before any header-click re-sort, so the totals follow
	// retrieval order.
	[PBFunction("uf_calculate_qoh", new string[]{}, PBModifier.Public, PBFunctionType.Function)]
	public virtual void uf_calculate_qoh()
	{
		PBDecimal ldc_onhand = new PBDecimal(0m);
		PBLong ll_row = PBLong.DefaultValue;
		PBDate ld_start = PBDate.DefaultValue;
		// is_startdate holds the edit-mask text in dd-MMM-yy form; Date turns it into the date
		// value the stored procedure expects.
		ld_start = Sybase.PowerBuilder.PBSystemFunctions.Date(this.is_startdate);
		// The value is passed by ref as an output, so it starts at zero before the database call
		// fills it.
		ldc_onhand.AssignFrom(new PBDecimal(0m));
		// getinventorytransactionsqoh is called on the application's transaction object, so its
		// status lands in sqlca.SQLCode and SQLErrText, checked just below.
		c__imdesktop.GetCurrentApplication().sqlca.getinventorytransactionsqoh(this.is_inventoryitem, this.ii_locationid, ld_start, ref ldc_onhand);
		// On any non-zero SQLCode the method stops before touching dw_list, leaving the OnHand
		// column as retrieved.
		if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Can not receive Inventory Transactions QOH. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
			return;
		}
		ll_row = new PBLong(1);
		// Rows run from 1 up to RowCount; with no rows the loop body never runs and only the
		// opening query has any effect.
		while ((bool)(ll_row <= this.dw_list.RowCount()))
		{
			// The running total is kept in ldc_onhand across iterations, so each row's OnHand is
			// the opening balance plus all Qty values on that row and above.
			ldc_onhand.AssignFrom(ldc_onhand + (PBDecimal)this.dw_list.GetItemNumber(ll_row, new PBString("Qty")));
			this.dw_list.SetItem(ll_row, new PBString("OnHand"), (PBAny)ldc_onhand);
			ll_row += (PBLong)1;
		}
	}
	
	// Builds the window's controls after the ancestor's create has run, then registers them in the
	// inherited Control array after any entries the ancestor already put there.
	[PBEvent("create")]
	public override void create()
	{
		PBInt li_upper = PBInt.DefaultValue;
		base.create();
		this.cb_close = (c__w_inventory_transactions.c__cb_close)base.CreateInstance((PBPowerObject)this, "c__cb_close");
		this.cb_print = (c__w_inventory_transactions.c__cb_print)base.CreateInstance((PBPowerObject)this, "c__cb_print");
		this.dw_header = (c__w_inventory_transactions.c__dw_header)base.CreateInstance((PBPowerObject)this, "c__dw_header");
		this.dw_list = (c__w_inventory_transactions.c__dw_list)base.CreateInstance((PBPowerObject)this, "c__dw_list");
		this.cb_retrieve = (c__w_inventory_transactions.c__cb_retrieve)base.CreateInstance((PBPowerObject)this, "c__cb_retrieve");
		this.st_to = (c__w_inventory_transactions.c__st_to)base.CreateInstance((PBPowerObject)this, "c__st_to");
		this.em_end = (c__w_inventory_transactions.c__em_end)base.CreateInstance((PBPowerObject)this, "c__em_end");
		this.em_start = (c__w_inventory_transactions.c__em_start)base.CreateInstance((PBPowerObject)this, "c__em_start");
		this.st_from = (c__w_inventory_transactions.c__st_from)base.CreateInstance((PBPowerObject)this, "c__st_from");
		this.st_location = (c__w_inventory_transactions.c__st_location)base.CreateInstance((PBPowerObject)this, "c__st_location");
		this.st_item = (c__w_inventory_transactions.c__st_item)base.CreateInstance((PBPowerObject)this, "c__st_item");
		// li_upper is read once, so the eleven controls land at consecutive slots after it; with
		// two ancestor controls, cb_close goes to slot 3 and st_item to slot 13.
		li_upper = (PBInt)Sybase.PowerBuilder.PBSystemFunctions.UpperBound((PBAny)(PBArray)base.Control);
		((PBArray)base.Control)[base.Control.Extend((int)((PBLong)li_upper + new PBLong(1)))] = this.cb_close;
		((PBArray)base.Control)[base.Control.Extend((int)((PBLong)li_upper + new PBLong(2)))] = this.cb_print;
		((PBArray)base.Control)[base.Control.Extend((int)((PBLong)li_upper + new PBLong(3)))] = this.dw_header;
		((PBArray)base.Control)[base.Control.Extend((int)((PBLong)li_upper + new PBLong(4)))] = this.dw_list;
		((PBArray)base.Control)[base.Control.Extend((int)((PBLong)li_upper + new PBLong(5)))] = this.cb_retrieve;
		((PBArray)base.Control)[base.Control.Extend((int)((PBLong)li_upper + new PBLong(6)))] = this.st_to;
		((PBArray)base.Control)[base.Control.Extend((int)((PBLong)li_upper + new PBLong(7)))] = this.em_end;
		((PBArray)base.Control)[base.Control.Extend((int)((PBLong)li_upper + new PBLong(8)))] = this.em_start;
		((PBArray)base.Control)[base.Control.Extend((int)((PBLong)li_upper + new PBLong(9)))] = this.st_from;
		((PBArray)base.Control)[base.Control.Extend((int)((PBLong)li_upper + new PBLong(10)))] = this.st_location;
		((PBArray)base.Control)[base.Control.Extend((int)((PBLong)li_upper + new PBLong(11)))] = this.st_item;
	}
	
	// Calls the ancestor's destroy first, then destroys each of the eleven controls that create
	// instantiated.
	[PBEvent("destroy")]
	public override void destroy()
	{
		base.destroy();
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cb_close);
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cb_print);
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.dw_header);
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.dw_list);
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cb_retrieve);
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_to);
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.em_end);
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.em_start);
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_from);
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_location);
		((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_item);
	}
	
	// Prepares the window before it appears: icon, title, and a default range from seven days ago
	// to today, written into both date edits and the instance copies. It then posts ue_postopen so
	// the drop-down loading runs after open has finished.
	[PBEventToken(PBEventTokens.pbm_open), PBEvent("open")]
	public override PBLong open()
	{
		PBString ls_icon = new PBString("main.ico");
		// The initial value is replaced by the full path of main.ico in the folder of the running
		// executable.
		ls_icon = (PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + new PBString("\\main.ico");
		this.Icon = ls_icon;
		// The title comes from an application-level string, the same one cb_print uses as the
		// print job name and cb_retrieve uses as the message box title.
		this.Title = c__imdesktop.GetCurrentApplication().gs_inventorytransactionwindowname;
		((Sybase.PowerBuilder.Win.PBMultiLineEdit)this.em_start).Text = Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)Sybase.PowerBuilder.PBSystemFunctions.RelativeDate(Sybase.PowerBuilder.PBSystemFunctions.Today(), new PBInt(-7)), new PBString("dd-MMM-yy"));
		((Sybase.PowerBuilder.Win.PBMultiLineEdit)this.em_end).Text = Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)Sybase.PowerBuilder.PBSystemFunctions.Today(), new PBString("dd-MMM-yy"));
		// These copies are what the date edits' modified events restore when the user enters a
		// rejected date, so they must be set after the default text is written.
		this.is_startdate = ((Sybase.PowerBuilder.Win.PBMultiLineEdit)this.em_start).Text;
		this.is_enddate = ((Sybase.PowerBuilder.Win.PBMultiLineEdit)this.em_end).Text;
		((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod(this, "ue_postopen", new PBArgument[0]);
		// Returns 0 in every case; open has no path that rejects the window.
		return new PBLong(0);
	}
	
	// Start date text last accepted at open or by cb_retrieve; em_start reverts to it,
	// uf_calculate_qoh parses it, and cb_print copies it into every printed row.
	[PBVariable(VariableTypeKind.Instance, "is_startdate", null, "w_inventory_transactions", null, null, PBModifier.Public, "")]
	public PBString is_startdate = PBString.DefaultValue;
	
	// End date text last accepted at open or by cb_retrieve; em_end reverts to it and cb_print
	// copies it into every printed row.
	[PBVariable(VariableTypeKind.Instance, "is_enddate", null, "w_inventory_transactions", null, null, PBModifier.Public, "")]
	public PBString is_enddate = PBString.DefaultValue;
	
	// Item value read from header row 1 by cb_retrieve; it is the first retrieval argument of
	// dw_list and an input to the on-hand query.
	[PBVariable(VariableTypeKind.Instance, "is_inventoryitem", null, "w_inventory_transactions", null, null, PBModifier.Public, "")]
	public PBString is_inventoryitem = PBString.DefaultValue;
	
	// Site number read from header row 1 by cb_retrieve; it is the last retrieval argument of
	// dw_list and an input to the on-hand query.
	[PBVariable(VariableTypeKind.Instance, "ii_locationid", null, "w_inventory_transactions", null, null, PBModifier.Public, "")]
	public PBInt ii_locationid = PBInt.DefaultValue;
	
	public c__w_inventory_transactions()
	{
		this._init();
	}
	
	// Close button; its clicked handler closes the window.
	[PBFieldInfoCollection(new object[]
	{
		"X",
		1838,
		typeof(PBInt),
		"Y",
		1532,
		typeof(PBInt),
		"Width",
		402,
		typeof(PBInt),
		"Height",
		112,
		typeof(PBInt),
		"TabOrder",
		70,
		typeof(PBInt),
		"TextSize",
		-10,
		typeof(PBInt),
		"Weight",
		400,
		typeof(PBInt),
		"FaceName",
		"Tahoma",
		typeof(PBString),
		"Text",
		"Close",
		typeof(PBString)
	})]
	public class c__cb_close : Sybase.PowerBuilder.Win.PBCommandButton
	{
		// Sets the window's ib_current_close flag to true before calling Close, so the flag is
		// already set while the window's close processing runs.
		[PBEventToken(PBEventTokens.pbm_bnclicked), PBEvent("clicked")]
		public override PBLong clicked()
		{
			((c__w_inventory_transactions)this.Parent).ib_current_close = new PBBoolean(true);
			Sybase.PowerBuilder.Win.PBSystemFunctions.Close((c__w_inventory_transactions)this.Parent);
			return new PBLong(0);
		}
		
		// The properties repeat the values in the class attribute; the clicked handler is
		// subscribed before OnInitialUpdate is called at the end.
		private void _init()
		{
			this.X = new PBInt(1838);
			this.Y = new PBInt(1532);
			this.Width = new PBInt(402);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(70);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Close");
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}
		
		public c__cb_close()
		{
			this._init();
		}
	}
	
	// Print button, created disabled; cb_retrieve enables it only after a retrieve that returns
	// rows and disables it again after one that returns none or fails.
	[PBFieldInfoCollection(new object[]
	{
		"X",
		1262,
		typeof(PBInt),
		"Y",
		1532,
		typeof(PBInt),
		"Width",
		402,
		typeof(PBInt),
		"Height",
		112,
		typeof(PBInt),
		"TabOrder",
		60,
		typeof(PBInt),
		"TextSize",
		-10,
		typeof(PBInt),
		"Weight",
		400,
		typeof(PBInt),
		"FaceName",
		"Tahoma",
		typeof(PBString),
		"Enabled",
		false,
		typeof(PBBoolean),
		"Text",
		"Print",
		typeof(PBString)
	})]
	public class c__cb_print : Sybase.PowerBuilder.Win.PBCommandButton
	{
		// Builds and prints a report from dw_list. It reads the company name and four address
		// lines from the database, takes the display text of the chosen item and site, and copies
		// every dw_list row into a d_view_transactions datastore with those header values repeated
		// on each row. It then sorts by transaction date and time, prints through a print job and
		// destroys the datastore.
		[PBEventToken(PBEventTokens.pbm_bnclicked), PBEvent("clicked")]
		public override PBLong clicked()
		{
			PBLong ll_rows = PBLong.DefaultValue;
			PBLong ll_job = PBLong.DefaultValue;
			PBString ls_company_name = PBString.DefaultValue;
			PBString ls_addr1 = PBString.DefaultValue;
			PBString ls_addr2 = PBString.DefaultValue;
			PBString ls_addr3 = PBString.DefaultValue;
			PBString ls_addr4 = PBString.DefaultValue;
			PBString ls_location = PBString.DefaultValue;
			PBString ls_item = PBString.DefaultValue;
			PBLong ll_row = PBLong.DefaultValue;
			PBLong ll_new = PBLong.DefaultValue;
			Sybase.PowerBuilder.Win.PBDataStore lds_print = null;
			((c__w_inventory_transactions)this.Parent).dw_list.AcceptText();
			// Output holders for the five selected columns; PBSQL.Select fills them by position in
			// select-list order, and the values are copied back into the locals afterwards.
			IPBValue[] lvalues = new IPBValue[]
			{
				ls_company_name,
				ls_addr1,
				ls_addr2,
				ls_addr3,
				ls_addr4
			};
			IntPtr lp_this = ((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis;
			// isnull turns every null column into an empty string, so each output holder receives
			// a string; only Address rows whose ListId is 'CompanyShipAddress' are selected.
			string[] ls_sql = new string[]
			{
				"select    isnull (\"Company\".\"CompanyName\",''),   isnull (\"Address\".\"Addr1\",''),   isnull (\"Address\".\"Addr2\",''),   isnull (\"Address\".\"Addr3\",''),   isnull (\"Address\".\"Addr4\",'')    from \"Address\",\"Company\"    Where \"Address\".\"ListId\" ='CompanyShipAddress' "
			};
			DBStatement lstm_text = new DBStatement(ls_sql, (IPBValue[])null);
			// One output descriptor per selected column; the count must match the five select-list
			// items and the five host types that follow.
			DBOutputVarInfo[] loutput_vars = new DBOutputVarInfo[]
			{
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			};
			DBStatement lstm_select = new DBStatement(lstm_text, loutput_vars);
			PBDataType[] lhost_types = new PBDataType[]
			{
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String
			};
			// The statement runs on sqlca, so its status is read from sqlca.SQLCode after the
			// results are copied out.
			PBSQL.Select(lp_this, lstm_select, (IPBValue[])null, lvalues, lhost_types, c__imdesktop.GetCurrentApplication().sqlca);
			ls_company_name = (PBString)lvalues[0];
			ls_addr1 = (PBString)lvalues[1];
			ls_addr2 = (PBString)lvalues[2];
			ls_addr3 = (PBString)lvalues[3];
			ls_addr4 = (PBString)lvalues[4];
			// Any non-zero SQLCode, including 100 when no address row matches, stops printing
			// before the datastore is created, so nothing needs destroying on this path.
			if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)))
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("SQL Error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				return new PBLong(0);
			}
			// Evaluate with LookupDisplay on row 1 returns the text shown in the drop-down rather
			// than the stored code, so the printout shows the item and site as the user saw them.
			ls_item = ((c__w_inventory_transactions)this.Parent).dw_header.Describe(new PBString("Evaluate('LookupDisplay(item)',1)"));
			ls_location = ((c__w_inventory_transactions)this.Parent).dw_header.Describe(new PBString("Evaluate('LookupDisplay(location)',1)"));
			// The datastore is created here and destroyed on both later exit paths, after a failed
			// PrintOpen and after printing.
			lds_print = (Sybase.PowerBuilder.Win.PBDataStore)base.CreateInstance(typeof(Sybase.PowerBuilder.Win.PBDataStore));
			lds_print.DataObject = new PBString("d_view_transactions");
			lds_print.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			ll_rows = ((c__w_inventory_transactions)this.Parent).dw_list.RowCount();
			ll_row = new PBLong(1);
			// Copies each dw_list row once, in dw_list's current order; the header, date range and
			// address values are written again on every row.
			while ((bool)(ll_row <= ll_rows))
			{
				ll_new = lds_print.InsertRow(new PBLong(0));
				lds_print.SetItem(ll_new, new PBString("Item"), ls_item);
				lds_print.SetItem(ll_new, new PBString("Location"), ls_location);
				lds_print.SetItem(ll_new, new PBString("StartDate"), ((c__w_inventory_transactions)this.Parent).is_startdate);
				lds_print.SetItem(ll_new, new PBString("EndDate"), ((c__w_inventory_transactions)this.Parent).is_enddate);
				// The address fields are shifted by one: company_addr1 receives the company name,
				// and company_addr2 to company_addr5 receive Addr1 to Addr4.
				lds_print.SetItem(ll_new, new PBString("company_addr1"), ls_company_name);
				lds_print.SetItem(ll_new, new PBString("company_addr2"), ls_addr1);
				lds_print.SetItem(ll_new, new PBString("company_addr3"), ls_addr2);
				lds_print.SetItem(ll_new, new PBString("company_addr4"), ls_addr3);
				lds_print.SetItem(ll_new, new PBString("company_addr5"), ls_addr4);
				lds_print.SetItem(ll_new, new PBString("Type"), ((c__w_inventory_transactions)this.Parent).dw_list.GetItemString(ll_row, new PBString("Type")));
				// The date column is read through the DataWindow's Object property for row ll_row
				// rather than through GetItemString.
				lds_print.SetItem(ll_new, new PBString("TransactionDate"), ((PBExtObject)((c__w_inventory_transactions)this.Parent).dw_list.Object)[new PBString("date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True]);
				lds_print.SetItem(ll_new, new PBString("Name"), ((c__w_inventory_transactions)this.Parent).dw_list.GetItemString(ll_row, new PBString("Name")));
				lds_print.SetItem(ll_new, new PBString("Num"), ((c__w_inventory_transactions)this.Parent).dw_list.GetItemString(ll_row, new PBString("Num")));
				// Qty and OnHand are copied as numbers, so the printed OnHand is the running total
				// uf_calculate_qoh stored, not a value recomputed in print order.
				lds_print.SetItem(ll_new, new PBString("Qty"), (PBAny)((c__w_inventory_transactions)this.Parent).dw_list.GetItemNumber(ll_row, new PBString("Qty")));
				lds_print.SetItem(ll_new, new PBString("OnHand"), (PBAny)((c__w_inventory_transactions)this.Parent).dw_list.GetItemNumber(ll_row, new PBString("OnHand")));
				lds_print.SetItem(ll_new, new PBString("TimeCreated"), ((PBExtObject)((c__w_inventory_transactions)this.Parent).dw_list.Object)[new PBString("timecreated"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True]);
				ll_row += (PBLong)1;
			}
			// Sorting after all rows are inserted fixes the printed order to transaction date then
			// time created, whatever header sort dw_list currently shows.
			lds_print.SetSort(new PBString("TransactionDate A, TimeCreated A"));
			lds_print.Sort();
			// PrintOpen is asked to show the print dialog; a negative job number means the job did
			// not open, and the datastore is destroyed before returning.
			ll_job = Sybase.PowerBuilder.PBSystemFunctions.PrintOpen(c__imdesktop.GetCurrentApplication().gs_inventorytransactionwindowname, new PBBoolean(true));
			if ((bool)(ll_job < new PBLong(0)))
			{
				((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_print);
				return new PBLong(0);
			}
			// Prints the datastore into the job, then PrintClose sends the job to the printer.
			Sybase.PowerBuilder.PBSystemFunctions.PrintDataWindow(ll_job, lds_print);
			Sybase.PowerBuilder.PBSystemFunctions.PrintClose(ll_job);
			((IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_print);
			return new PBLong(0);
		}
		
		// Enabled is set to false here as in the attribute, so Print starts disabled until
		// cb_retrieve enables it.
		private void _init()
		{
			this.X = new PBInt(1262);
			this.Y = new PBInt(1532);
			this.Width = new PBInt(402);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(60);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.Enabled = new PBBoolean(false);
			this.Text = new PBString("Print");
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}
		
		public c__cb_print()
		{
			this._init();
		}
	}
	
	// Header DataWindow using d_transactions_header; it gets its only row from ue_postopen and its
	// drop-down lists from the item and location children.
	[PBFieldInfoCollection(new object[]
	{
		"X",
		311,
		typeof(PBInt),
		"Y",
		44,
		typeof(PBInt),
		"Width",
		1632,
		typeof(PBInt),
		"Height",
		256,
		typeof(PBInt),
		"TabOrder",
		10,
		typeof(PBInt),
		"Title",
		"none",
		typeof(PBString),
		"DataObject",
		"d_transactions_header",
		typeof(PBString),
		"Border",
		false,
		typeof(PBBoolean),
		"LiveScroll",
		true,
		typeof(PBBoolean)
	})]
	public class c__dw_header : Sybase.PowerBuilder.Win.PBDataWindow
	{
		private void _init()
		{
			this.X = new PBInt(311);
			this.Y = new PBInt(44);
			this.Width = new PBInt(1632);
			this.Height = new PBInt(256);
			this.TabOrder = new PBInt(10);
			this.Title = new PBString("none");
			this.DataObject = new PBString("d_transactions_header");
			this.Border = new PBBoolean(false);
			this.LiveScroll = new PBBoolean(true);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}
		
		public c__dw_header()
		{
			this._init();
		}
	}
	
	// Transaction list using d_inventory_transaction; it is bound to sqlca in its constructor and
	// filled by cb_retrieve.
	[PBFieldInfoCollection(new object[]
	{
		"X",
		46,
		typeof(PBInt),
		"Y",
		348,
		typeof(PBInt),
		"Width",
		3410,
		typeof(PBInt),
		"Height",
		1120,
		typeof(PBInt),
		"TabOrder",
		50,
		typeof(PBInt),
		"Title",
		"none",
		typeof(PBString),
		"DataObject",
		"d_inventory_transaction",
		typeof(PBString),
		"VScrollBar",
		true,
		typeof(PBBoolean)
	})]
	public class c__dw_list : Sybase.PowerBuilder.Win.PBDataWindow
	{
		// Every click first clears the selection and highlights the clicked data row. A click
		// outside the data rows, over the header band when there are at least two rows, sorts by
		// the clicked column label. The label's border is toggled: if it held the value in
		// ls_border_lowered the sort is ascending and the border becomes ls_border_raised,
		// otherwise descending and lowered. The other five labels are reset to raised, and the
		// record that was current before the sort is found again by listid and reselected.
		[PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_dwnlbuttonclk)]
		public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
		{
			PBString ls_listid = PBString.DefaultValue;
			PBString ls_border = PBString.DefaultValue;
			PBString ls_border_lowered = new PBString("5");
			PBString ls_border_raised = new PBString("6");
			PBLong ll_found = PBLong.DefaultValue;
			PBLong ll_current = PBLong.DefaultValue;
			PBBoolean lb_sorted = new PBBoolean(false);
			this.SelectRow(new PBLong(0), new PBBoolean(false));
			if ((bool)(row > new PBLong(0)))
			{
				this.SelectRow(row, new PBBoolean(true));
			}
			// Row 0 means the pointer was not on a data row; sorting is skipped when there are
			// fewer than two rows, since it would change nothing.
			if ((bool)(row == new PBLong(0)) && (bool)(this.RowCount() > new PBLong(1)))
			{
				// GetBandAtPointer returns the band name first, so the anchored pattern matches
				// only clicks in the header band.
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.Match(this.GetBandAtPointer(), new PBString("^header")))
				{
					// The current row and its listid are captured before sorting, because the sort
					// moves rows and the row number alone would no longer point at the same
					// record.
					ll_current = this.GetRow();
					ls_listid = (PBString)((PBExtObject)this.Object)[new PBString("listid"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_current }), PBBoolean.True];
					// GetObjectAtPointer returns the object name first, so "^type_t" matches a
					// click on the type label; each later branch does the same for one other
					// label.
					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^type_t")))
					{
						// Redraw stays off through the sort and border changes and is turned back
						// on once after the label checks, so the user sees only the final state.
						this.SetRedraw(new PBBoolean(false));
						PBAny value = ((PBExtObject)this.Object)[new PBString("type_t"), PBBoolean.False];
						ls_border = (PBString)((PBExtObject)value.Value)[new PBString("border"), PBBoolean.True];
						if ((bool)(ls_border == ls_border_lowered))
						{
							// Within each type, rows keep ascending date and time-created order,
							// which matches the secondary keys used by the other label sorts.
							this.SetSort(new PBString("type A, date A, timecreated A"));
							value = ((PBExtObject)this.Object)[new PBString("type_t"), PBBoolean.False];
							((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
						}
						else
						{
							this.SetSort(new PBString("type D, date A, timecreated A"));
							value = ((PBExtObject)this.Object)[new PBString("type_t"), PBBoolean.False];
							((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_lowered;
						}
						// Sort applies the expression set just above; SetSort alone does not
						// reorder the rows.
						this.Sort();
						// Resetting the other labels to raised leaves the clicked label as the
						// only one that can show the lowered border.
						value = ((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False];
						((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
						value = ((PBExtObject)this.Object)[new PBString("num_t"), PBBoolean.False];
						((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
						value = ((PBExtObject)this.Object)[new PBString("date_t"), PBBoolean.False];
						((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
						value = ((PBExtObject)this.Object)[new PBString("qty_t"), PBBoolean.False];
						((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
						value = ((PBExtObject)this.Object)[new PBString("onhand_t"), PBBoolean.False];
						((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
						lb_sorted = new PBBoolean(true);
					}
					else
					{
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^date_t")))
						{
							this.SetRedraw(new PBBoolean(false));
							PBAny value = ((PBExtObject)this.Object)[new PBString("date_t"), PBBoolean.False];
							ls_border = (PBString)((PBExtObject)value.Value)[new PBString("border"), PBBoolean.True];
							if ((bool)(ls_border == ls_border_lowered))
							{
								// Sorting by date needs only time created as a tie-breaker, unlike
								// the other columns, which fall back to date and time created.
								this.SetSort(new PBString("date A, timecreated A"));
								value = ((PBExtObject)this.Object)[new PBString("date_t"), PBBoolean.False];
								((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
							}
							else
							{
								this.SetSort(new PBString("date D, timecreated A"));
								value = ((PBExtObject)this.Object)[new PBString("date_t"), PBBoolean.False];
								((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_lowered;
							}
							this.Sort();
							value = ((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False];
							((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
							value = ((PBExtObject)this.Object)[new PBString("num_t"), PBBoolean.False];
							((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
							value = ((PBExtObject)this.Object)[new PBString("type_t"), PBBoolean.False];
							((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
							value = ((PBExtObject)this.Object)[new PBString("qty_t"), PBBoolean.False];
							((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
							value = ((PBExtObject)this.Object)[new PBString("onhand_t"), PBBoolean.False];
							((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
							lb_sorted = new PBBoolean(true);
						}
						else
						{
							if ((bool)Sybase.PowerBuilder.PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^name_t")))
							{
								this.SetRedraw(new PBBoolean(false));
								PBAny value = ((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False];
								ls_border = (PBString)((PBExtObject)value.Value)[new PBString("border"), PBBoolean.True];
								if ((bool)(ls_border == ls_border_lowered))
								{
									this.SetSort(new PBString("name A, date A, timecreated A"));
									value = ((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False];
									((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
								}
								else
								{
									this.SetSort(new PBString("name D, date A, timecreated A"));
									value = ((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False];
									((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_lowered;
								}
								this.Sort();
								value = ((PBExtObject)this.Object)[new PBString("date_t"), PBBoolean.False];
								((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
								value = ((PBExtObject)this.Object)[new PBString("num_t"), PBBoolean.False];
								((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
								value = ((PBExtObject)this.Object)[new PBString("type_t"), PBBoolean.False];
								((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
								value = ((PBExtObject)this.Object)[new PBString("qty_t"), PBBoolean.False];
								((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
								value = ((PBExtObject)this.Object)[new PBString("onhand_t"), PBBoolean.False];
								((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
								lb_sorted = new PBBoolean(true);
							}
							else
							{
								if ((bool)Sybase.PowerBuilder.PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^num_t")))
								{
									this.SetRedraw(new PBBoolean(false));
									PBAny value = ((PBExtObject)this.Object)[new PBString("num_t"), PBBoolean.False];
									ls_border = (PBString)((PBExtObject)value.Value)[new PBString("border"), PBBoolean.True];
									if ((bool)(ls_border == ls_border_lowered))
									{
										this.SetSort(new PBString("num A, date A, timecreated A"));
										value = ((PBExtObject)this.Object)[new PBString("num_t"), PBBoolean.False];
										((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
									}
									else
									{
										this.SetSort(new PBString("num D, date A, timecreated A"));
										value = ((PBExtObject)this.Object)[new PBString("num_t"), PBBoolean.False];
										((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_lowered;
									}
									this.Sort();
									value = ((PBExtObject)this.Object)[new PBString("date_t"), PBBoolean.False];
									((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
									value = ((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False];
									((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
									value = ((PBExtObject)this.Object)[new PBString("type_t"), PBBoolean.False];
									((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
									value = ((PBExtObject)this.Object)[new PBString("qty_t"), PBBoolean.False];
									((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
									value = ((PBExtObject)this.Object)[new PBString("onhand_t"), PBBoolean.False];
									((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
									lb_sorted = new PBBoolean(true);
								}
								else
								{
									if ((bool)Sybase.PowerBuilder.PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^qty_t")))
									{
										this.SetRedraw(new PBBoolean(false));
										PBAny value = ((PBExtObject)this.Object)[new PBString("qty_t"), PBBoolean.False];
										ls_border = (PBString)((PBExtObject)value.Value)[new PBString("border"), PBBoolean.True];
										if ((bool)(ls_border == ls_border_lowered))
										{
											this.SetSort(new PBString("qty A, date A, timecreated A"));
											value = ((PBExtObject)this.Object)[new PBString("qty_t"), PBBoolean.False];
											((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
										}
										else
										{
											this.SetSort(new PBString("qty D, date A, timecreated A"));
											value = ((PBExtObject)this.Object)[new PBString("qty_t"), PBBoolean.False];
											((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_lowered;
										}
										this.Sort();
										value = ((PBExtObject)this.Object)[new PBString("date_t"), PBBoolean.False];
										((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
										value = ((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False];
										((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
										value = ((PBExtObject)this.Object)[new PBString("type_t"), PBBoolean.False];
										((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
										value = ((PBExtObject)this.Object)[new PBString("num_t"), PBBoolean.False];
										((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
										value = ((PBExtObject)this.Object)[new PBString("onhand_t"), PBBoolean.False];
										((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
										lb_sorted = new PBBoolean(true);
									}
									else
									{
										if ((bool)Sybase.PowerBuilder.PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^onhand_t")))
										{
											this.SetRedraw(new PBBoolean(false));
											PBAny value = ((PBExtObject)this.Object)[new PBString("onhand_t"), PBBoolean.False];
											ls_border = (PBString)((PBExtObject)value.Value)[new PBString("border"), PBBoolean.True];
											if ((bool)(ls_border == ls_border_lowered))
											{
												this.SetSort(new PBString("onhand A, date A, timecreated A"));
												value = ((PBExtObject)this.Object)[new PBString("onhand_t"), PBBoolean.False];
												((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
											}
											else
											{
												this.SetSort(new PBString("onhand D, date A, timecreated A"));
												value = ((PBExtObject)this.Object)[new PBString("onhand_t"), PBBoolean.False];
												((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_lowered;
											}
											this.Sort();
											value = ((PBExtObject)this.Object)[new PBString("date_t"), PBBoolean.False];
											((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
											value = ((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False];
											((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
											value = ((PBExtObject)this.Object)[new PBString("type_t"), PBBoolean.False];
											((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
											value = ((PBExtObject)this.Object)[new PBString("num_t"), PBBoolean.False];
											((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
											value = ((PBExtObject)this.Object)[new PBString("qty_t"), PBBoolean.False];
											((PBExtObject)value.Value)[new PBString("border")] = (PBAny)ls_border_raised;
											lb_sorted = new PBBoolean(true);
										}
									}
								}
							}
						}
					}
					// lb_sorted is true only when one of the six labels was hit; clicks elsewhere
					// in the header band change neither order nor selection.
					if ((bool)lb_sorted)
					{
						// Find searches the whole list for the remembered listid; it returns 0
						// when nothing matches and a negative value on error, so only a positive
						// result moves the selection.
						ll_found = this.Find(new PBString("listid='") + ls_listid + new PBString("'"), new PBLong(1), this.RowCount());
						if ((bool)(ll_found > new PBLong(0)))
						{
							this.SelectRow(new PBLong(0), new PBBoolean(false));
							this.SelectRow(ll_found, new PBBoolean(true));
							this.ScrollToRow(ll_found);
							// SetRow makes the found record current as well as selected and
							// scrolled into view.
							this.SetRow(ll_found);
						}
					}
					// Redraw is switched on for every header-band click, including clicks that did
					// not hit a label and never switched it off.
					this.SetRedraw(new PBBoolean(true));
				}
			}
			else
			{
				// Calling rowfocuschanged directly runs its scroll-and-select steps for the
				// clicked row here, on every click of a data row.
				if ((bool)(row > new PBLong(0)) && (bool)(this.RowCount() > new PBLong(0)))
				{
					this.rowfocuschanged(row);
				}
			}
			return new PBLong(0);
		}
		
		// Scrolls to the given row, makes it current and highlights only that row. A row number of
		// 0, a negative one or one past RowCount is ignored.
		[PBEvent("rowfocuschanged"), PBEventToken(PBEventTokens.pbm_dwnrowchange)]
		public override PBLong rowfocuschanged(PBLong currentrow)
		{
			if ((bool)(currentrow <= this.RowCount()) && (bool)(currentrow > new PBLong(0)))
			{
				this.ScrollToRow(currentrow);
				// SetRow is skipped when the row is already current.
				if ((bool)(currentrow != this.GetRow()))
				{
					this.SetRow(currentrow);
				}
				this.SelectRow(new PBLong(0), new PBBoolean(false));
				this.SelectRow(currentrow, new PBBoolean(true));
			}
			return new PBLong(0);
		}
		
		// Binds dw_list to sqlca when the control is constructed, which must happen before
		// cb_retrieve calls Retrieve.
		[PBEvent("constructor"), PBEventToken(PBEventTokens.pbm_constructor)]
		public override PBLong constructor()
		{
			this.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
			return new PBLong(0);
		}
		
		// Opens w_view_invoice for the double-clicked row, passing a c__st_param with a mode and
		// the row's listid. The mode depends on the row's type: "Transfer" with positive qty gives
		// "Transfer;Receive", and with zero or negative qty "Transfer;Fill". "Invoice" gives
		// "Invoice", and "Sales Receipt" gives "SalesReceipt". Any other type, or a double-click
		// outside the data rows, opens nothing. Example: a Transfer row with qty -4 opens in
		// "Transfer;Fill" mode.
		[PBEvent("doubleclicked"), PBEventToken(PBEventTokens.pbm_dwnlbuttondblclk)]
		public override PBLong doubleclicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
		{
			Sybase.PowerBuilder.Win.PBWindow lw_view = null;
			c__st_param lstr_param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
			if ((bool)(row <= new PBLong(0)))
			{
				return new PBLong(0);
			}
			if ((bool)((PBString)((PBExtObject)this.Object)[new PBString("type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]
			{
				row
			}), PBBoolean.True] == new PBString("Transfer")))
			{
				// The qty value is cast to PBInt before the comparison, and a quantity of exactly
				// 0 takes the Fill branch.
				if ((bool)((PBInt)((PBExtObject)this.Object)[new PBString("qty"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]
				{
					row
				}), PBBoolean.True] > new PBInt(0)))
				{
					lstr_param.mode = new PBString("Transfer;Receive");
				}
				else
				{
					lstr_param.mode = new PBString("Transfer;Fill");
				}
			}
			else
			{
				if ((bool)((PBString)((PBExtObject)this.Object)[new PBString("type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]
				{
					row
				}), PBBoolean.True] == new PBString("Invoice")))
				{
					lstr_param.mode = new PBString("Invoice");
				}
				else
				{
					if ((bool)((PBString)((PBExtObject)this.Object)[new PBString("type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]
					{
						row
					}), PBBoolean.True] == new PBString("Sales Receipt")))
					{
						lstr_param.mode = new PBString("SalesReceipt");
					}
					else
					{
						return new PBLong(0);
					}
				}
			}
			// listid identifies the record for the opened window; it is the same column the
			// header-click sort uses to reselect rows.
			lstr_param.list_id = (PBString)((PBExtObject)this.Object)[new PBString("listid"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]
			{
				row
			}), PBBoolean.True];
			// OpenWithParm opens the window named by the string and hands it lstr_param; lw_view
			// receives the opened window.
			Sybase.PowerBuilder.Win.PBSystemFunctions.OpenWithParm<Sybase.PowerBuilder.Win.PBWindow>(ref lw_view, (PBPowerObject)lstr_param, new PBString("w_view_invoice"));
			return new PBLong(0);
		}
		
		// Wires the clicked, rowfocuschanged, constructor and doubleclicked handlers before
		// OnInitialUpdate runs.
		private void _init()
		{
			this.X = new PBInt(46);
			this.Y = new PBInt(348);
			this.Width = new PBInt(3410);
			this.Height = new PBInt(1120);
			this.TabOrder = new PBInt(50);
			this.Title = new PBString("none");
			this.DataObject = new PBString("d_inventory_transaction");
			this.VScrollBar = new PBBoolean(true);
			this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
			this.ClickedEvent += new PBM_EventHandler_dwn_iildw(this.clicked);
			this.RowFocusChangedEvent += new PBM_EventHandler_l(this.rowfocuschanged);
			this.ConstructorEvent += new PBM_EventHandler(this.constructor);
			this.DoubleClickedEvent += new PBM_EventHandler_dwn_iildw(this.doubleclicked);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}
		
		public c__dw_list()
		{
			this._init();
		}
	}
	
	// Retrieve button; its clicked handler validates the header, fills dw_list and turns on Print
	// when rows come back.
	[PBFieldInfoCollection(new object[]
	{
		"X",
		3013,
		typeof(PBInt),
		"Y",
		172,
		typeof(PBInt),
		"Width",
		421,
		typeof(PBInt),
		"Height",
		96,
		typeof(PBInt),
		"TabOrder",
		40,
		typeof(PBInt),
		"TextSize",
		-10,
		typeof(PBInt),
		"Weight",
		400,
		typeof(PBInt),
		"FaceName",
		"Tahoma",
		typeof(PBString),
		"Text",
		"Retrieve",
		typeof(PBString)
	})]
	public class c__cb_retrieve : Sybase.PowerBuilder.Win.PBCommandButton
	{
		// Reads item and site from header row 1 and rejects either if null, then stores both date
		// texts in the window's instance variables. It retrieves dw_list with item, start date,
		// end date and site in that order. With no rows, or a failed retrieve, Print is disabled
		// and a message is shown; otherwise uf_calculate_qoh fills OnHand and Print is enabled.
		[PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked()
		{
			PBLong ll_rows = PBLong.DefaultValue;
			((c__w_inventory_transactions)this.Parent).is_inventoryitem = ((c__w_inventory_transactions)this.Parent).dw_header.GetItemString(new PBLong(1), new PBString("Item"));
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)((c__w_inventory_transactions)this.Parent).is_inventoryitem))
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Please select item."), new PBIconValue(PBIcon.Exclamation));
				return new PBLong(0);
			}
			((c__w_inventory_transactions)this.Parent).ii_locationid = (PBInt)((c__w_inventory_transactions)this.Parent).dw_header.GetItemNumber(new PBLong(1), new PBString("Location"));
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)((c__w_inventory_transactions)this.Parent).ii_locationid))
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Please select site."), new PBIconValue(PBIcon.Exclamation));
				return new PBLong(0);
			}
			((c__w_inventory_transactions)this.Parent).is_startdate = ((Sybase.PowerBuilder.Win.PBMultiLineEdit)((c__w_inventory_transactions)this.Parent).em_start).Text;
			((c__w_inventory_transactions)this.Parent).is_enddate = ((Sybase.PowerBuilder.Win.PBMultiLineEdit)((c__w_inventory_transactions)this.Parent).em_end).Text;
			c__w_inventory_transactions.c__dw_list dw_list = ((c__w_inventory_transactions)this.Parent).dw_list;
			// Holds the three retrieval arguments after the item, which is passed separately as
			// Retrieve's first argument; the order must match the DataObject's retrieval
			// arguments.
			PBAny[] lany_args = new PBAny[3];
			lany_args[0] = (PBAny)Sybase.PowerBuilder.PBSystemFunctions.Date(((c__w_inventory_transactions)this.Parent).is_startdate);
			lany_args[1] = (PBAny)Sybase.PowerBuilder.PBSystemFunctions.Date(((c__w_inventory_transactions)this.Parent).is_enddate);
			lany_args[2] = (PBAny)((c__w_inventory_transactions)this.Parent).ii_locationid;
			ll_rows = dw_list.Retrieve((PBAny)((c__w_inventory_transactions)this.Parent).is_inventoryitem, lany_args);
			// A result below 1 covers both an empty result and a retrieve error, so Print is
			// turned off in either case.
			if ((bool)(ll_rows < new PBLong(1)))
			{
				((c__w_inventory_transactions)this.Parent).cb_print.Enabled = new PBBoolean(false);
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(c__imdesktop.GetCurrentApplication().gs_inventorytransactionwindowname, new PBString("No transactions are found"));
			}
			else
			{
				((c__w_inventory_transactions)this.Parent).uf_calculate_qoh();
				((c__w_inventory_transactions)this.Parent).cb_print.Enabled = new PBBoolean(true);
			}
			return new PBLong(0);
		}
		
		private void _init()
		{
			this.X = new PBInt(3013);
			this.Y = new PBInt(172);
			this.Width = new PBInt(421);
			this.Height = new PBInt(96);
			this.TabOrder = new PBInt(40);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Retrieve");
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}
		
		public c__cb_retrieve()
		{
			this._init();
		}
	}
	
	// Static "To" label placed between the two date edits.
	[PBFieldInfoCollection(new object[]
	{
		"X",
		2853,
		typeof(PBInt),
		"Y",
		60,
		typeof(PBInt),
		"Width",
		101,
		typeof(PBInt),
		"Height",
		64,
		typeof(PBInt),
		"TextSize",
		-10,
		typeof(PBInt),
		"Weight",
		400,
		typeof(PBInt),
		"FaceName",
		"Tahoma",
		typeof(PBString),
		"TextColor",
		33554432,
		typeof(PBLong),
		"BackColor",
		67108864,
		typeof(PBLong),
		"Text",
		"To",
		typeof(PBString),
		"FocusRectangle",
		false,
		typeof(PBBoolean)
	})]
	public class c__st_to : Sybase.PowerBuilder.Win.PBStaticText
	{
		private void _init()
		{
			this.X = new PBInt(2853);
			this.Y = new PBInt(60);
			this.Width = new PBInt(101);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("To");
			this.FocusRectangle = new PBBoolean(false);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}
		
		public c__st_to()
		{
			this._init();
		}
	}
	
	[PBFieldInfoCollection(new object[]
	{
		"X",
		2976,
		typeof(PBInt),
		"Y",
		44,
		typeof(PBInt),
		"Width",
		462,
		typeof(PBInt),
		"Height",
		96,
		typeof(PBInt),
		"TabOrder",
		30,
		typeof(PBInt),
		"TextSize",
		-10,
		typeof(PBInt),
		"Weight",
		400,
		typeof(PBInt),
		"FaceName",
		"Tahoma",
		typeof(PBString),
		"TextColor",
		33554432,
		typeof(PBLong),
		"Text",
		"none",
		typeof(PBString),
		"Mask",
		"dd-MMM-yy",
		typeof(PBString),
		"DropDownCalendar",
		true,
		typeof(PBBoolean)
	})]
	public partial class c__em_end : Sybase.PowerBuilder.Win.PBEditMask
	{
		// Validates a new end date in two checks. If start is after end, or end is after today, it
		// shows a message and restores is_enddate. The checks run in sequence, so the second tests
		// whatever text the first left. Example: with today as day D and start as day D-7,
		// entering day D+2 passes the first check and fails the second. Day D-9 fails the first;
		// the restored is_enddate then faces the future check.
		[PBEvent("modified"), PBEventToken(PBEventTokens.pbm_enmodified)]
		public override PBLong modified()
		{
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Date(((Sybase.PowerBuilder.Win.PBMultiLineEdit)((c__w_inventory_transactions)this.Parent).em_start).Text) > Sybase.PowerBuilder.PBSystemFunctions.Date(this.Text)))
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("End date cannot be before start date."), new PBIconValue(PBIcon.Exclamation));
				// is_enddate is the value from open or the last retrieve, not the previously typed
				// value, so a rejected edit can undo an earlier accepted one.
				this.Text = ((c__w_inventory_transactions)this.Parent).is_enddate;
			}
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Today() < Sybase.PowerBuilder.PBSystemFunctions.Date(this.Text)))
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("End date cannot be in the future."), new PBIconValue(PBIcon.Exclamation));
				this.Text = ((c__w_inventory_transactions)this.Parent).is_enddate;
			}
			return new PBLong(0);
		}
		
		// Overrides getfocus with a handler that only returns 0.
		[PBEvent("getfocus"), PBEventToken(PBEventTokens.pbm_ensetfocus)]
		public override PBLong getfocus()
		{
			return new PBLong(0);
		}
		
		public c__em_end()
		{
			this._init();
		}
	}
	
	[PBFieldInfoCollection(new object[]
	{
		"X",
		2350,
		typeof(PBInt),
		"Y",
		44,
		typeof(PBInt),
		"Width",
		462,
		typeof(PBInt),
		"Height",
		96,
		typeof(PBInt),
		"TabOrder",
		20,
		typeof(PBInt),
		"TextSize",
		-10,
		typeof(PBInt),
		"Weight",
		400,
		typeof(PBInt),
		"FaceName",
		"Tahoma",
		typeof(PBString),
		"TextColor",
		33554432,
		typeof(PBLong),
		"Text",
		"none",
		typeof(PBString),
		"Mask",
		"dd-MMM-yy",
		typeof(PBString),
		"DropDownCalendar",
		true,
		typeof(PBBoolean)
	})]
	public partial class c__em_start : Sybase.PowerBuilder.Win.PBEditMask
	{
		// Rejects a start date later than the current end date and restores is_startdate. There is
		// no separate future check here; while the end date passes its own checks, start ≤ end ≤
		// today holds.
		[PBEvent("modified"), PBEventToken(PBEventTokens.pbm_enmodified)]
		public override PBLong modified()
		{
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Date(((Sybase.PowerBuilder.Win.PBMultiLineEdit)((c__w_inventory_transactions)this.Parent).em_end).Text) < Sybase.PowerBuilder.PBSystemFunctions.Date(this.Text)))
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Start date cannot be after end date."), new PBIconValue(PBIcon.Exclamation));
				// Like em_end, the fallback is the value stored at open or by the last retrieve,
				// not the last accepted typed value.
				this.Text = ((c__w_inventory_transactions)this.Parent).is_startdate;
			}
			return new PBLong(0);
		}
		
		// Overrides getfocus with a handler that only returns 0.
		[PBEvent("getfocus"), PBEventToken(PBEventTokens.pbm_ensetfocus)]
		public override PBLong getfocus()
		{
			return new PBLong(0);
		}
		
		public c__em_start()
		{
			this._init();
		}
	}
	
	// Static "Dates From" label placed before the start date edit.
	[PBFieldInfoCollection(new object[]
	{
		"X",
		2030,
		typeof(PBInt),
		"Y",
		60,
		typeof(PBInt),
		"Width",
		334,
		typeof(PBInt),
		"Height",
		64,
		typeof(PBInt),
		"TextSize",
		-10,
		typeof(PBInt),
		"Weight",
		400,
		typeof(PBInt),
		"FaceName",
		"Tahoma",
		typeof(PBString),
		"TextColor",
		33554432,
		typeof(PBLong),
		"BackColor",
		67108864,
		typeof(PBLong),
		"Text",
		"Dates From",
		typeof(PBString),
		"FocusRectangle",
		false,
		typeof(PBBoolean)
	})]
	public class c__st_from : Sybase.PowerBuilder.Win.PBStaticText
	{
		private void _init()
		{
			this.X = new PBInt(2030);
			this.Y = new PBInt(60);
			this.Width = new PBInt(334);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("Dates From");
			this.FocusRectangle = new PBBoolean(false);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}
		
		public c__st_from()
		{
			this._init();
		}
	}
	
	// Static "Site" label for the header's location drop-down; its centred alignment is set only
	// in _init, not in the attribute list.
	[PBFieldInfoCollection(new object[]
	{
		"X",
		137,
		typeof(PBInt),
		"Y",
		192,
		typeof(PBInt),
		"Width",
		137,
		typeof(PBInt),
		"Height",
		64,
		typeof(PBInt),
		"TextSize",
		-10,
		typeof(PBInt),
		"Weight",
		400,
		typeof(PBInt),
		"FaceName",
		"Tahoma",
		typeof(PBString),
		"TextColor",
		33554432,
		typeof(PBLong),
		"BackColor",
		67108864,
		typeof(PBLong),
		"Text",
		"Site",
		typeof(PBString),
		"FocusRectangle",
		false,
		typeof(PBBoolean)
	})]
	public class c__st_location : Sybase.PowerBuilder.Win.PBStaticText
	{
		private void _init()
		{
			this.X = new PBInt(137);
			this.Y = new PBInt(192);
			this.Width = new PBInt(137);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("Site");
			this.Alignment = new PBAlignmentValue(PBAlignment.Center);
			this.FocusRectangle = new PBBoolean(false);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}
		
		public c__st_location()
		{
			this._init();
		}
	}
	
	// Static "Item" label for the header's item drop-down; like st_location, it is centred only in
	// _init.
	[PBFieldInfoCollection(new object[]
	{
		"X",
		110,
		typeof(PBInt),
		"Y",
		60,
		typeof(PBInt),
		"Width",
		165,
		typeof(PBInt),
		"Height",
		64,
		typeof(PBInt),
		"TextSize",
		-10,
		typeof(PBInt),
		"Weight",
		400,
		typeof(PBInt),
		"FaceName",
		"Tahoma",
		typeof(PBString),
		"TextColor",
		33554432,
		typeof(PBLong),
		"BackColor",
		67108864,
		typeof(PBLong),
		"Text",
		"Item",
		typeof(PBString),
		"FocusRectangle",
		false,
		typeof(PBBoolean)
	})]
	public class c__st_item : Sybase.PowerBuilder.Win.PBStaticText
	{
		private void _init()
		{
			this.X = new PBInt(110);
			this.Y = new PBInt(60);
			this.Width = new PBInt(165);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("Item");
			this.Alignment = new PBAlignmentValue(PBAlignment.Center);
			this.FocusRectangle = new PBBoolean(false);
			((Sybase.PowerBuilder.Win.PBWindowObject)this).OnInitialUpdate();
		}
		
		public c__st_item()
		{
			this._init();
		}
	}
}
