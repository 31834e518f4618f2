/*
 * Hosts a counting-sessions user object and, once the window has opened, feeds it settings read
 * from configuration and the database. Creating the window adds the user object to its Control
 * array, and destroying the window releases it. Open sets the icon and title and posts
 * ue_postopen, so the settings load only after open has finished. ue_postopen then resolves the
 * manager-approval flag, the default adjustment account id and that account's name, passes all
 * three to the user object and starts its transaction check. The three instance variables keep
 * those values for the life of the window.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;


[
PBGroup("w_counting_sessions", (Sybase.PowerBuilder.PBGroupType)1, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null),
PBFieldInfoCollection(
	"Width", 2825, typeof(PBInt),
	"Height", 1440, typeof(PBInt),
	"Title", "Counting Sessions", typeof(PBString)
    )
]
public partial class c__w_counting_sessions : c__uo_window
{
	/// <summary>
	/// Whether adjustments need manager approval, as resolved by uf_manager_approval during
	/// ue_postopen.
	/// </summary>
	[PBVariable((VariableTypeKind)2, "ib_manager_approval", null, "w_counting_sessions", null, null, (PBModifier)0, "")]
    public PBBoolean ib_manager_approval = PBBoolean.DefaultValue;

	/// <summary>
	/// Trimmed default adjustment account ListID; it is empty when no Adjustment.Account setting
	/// exists.
	/// </summary>
	[PBVariable((VariableTypeKind)2, "is_adjustment_account_id", null, "w_counting_sessions", null, null, (PBModifier)0, "")]
    public PBString is_adjustment_account_id = PBString.DefaultValue;

	/// <summary>
	/// Display name of that account. It is empty when the id is empty or the lookup fails.
	/// </summary>
	[PBVariable((VariableTypeKind)2, "is_adjustment_account_name", null, "w_counting_sessions", null, null, (PBModifier)0, "")]
    public PBString is_adjustment_account_name = PBString.DefaultValue;



	public c__uo_single_location uo_single_location;

	[PBEvent("ue_postopen")]
	public virtual void ue_postopen()
	{
		// The order matters here. The name lookup needs the id, and the user object must receive
		// its settings before the transaction check is switched on and run.
		ib_manager_approval = uf_manager_approval(); //FormatChecked: ArenatoSupport CommandString: ib_manager_approval = uf_manager_approval()
		is_adjustment_account_id = uf_get_default_adjustment_account_id(); //FormatChecked: ArenatoSupport CommandString: is_adjustment_account_id = uf_get_default_adjustment_account_id()
		is_adjustment_account_name = uf_get_account_name(is_adjustment_account_id); //FormatChecked: ArenatoSupport CommandString: is_adjustment_account_name = uf_get_account_name(is_adjustment_account_id)
		uo_single_location.ue_set_settings(ib_manager_approval, is_adjustment_account_id, is_adjustment_account_name);
		uo_single_location.ue_set_check_transactions(true);
		uo_single_location.ue_check_transactions(1);
	}

	[PBEvent("ue_close")]
	public virtual void ue_close()
	{
		// Sets the inherited ib_current_close flag before closing, so the flag is already true
		// when close processing runs.
		ib_current_close = true; //FormatChecked: ArenatoSupport CommandString: ib_current_close = true
		Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this); //FormatChecked: unknown CommandString: close(this)
	}

	/// <summary>
	/// Reads the Adjustment.Account configuration value, turns null into an empty string and trims
	/// it, so callers never get null or padded text.
	/// </summary>
	[PBFunction("uf_get_default_adjustment_account_id", new string[] 
    {
    }, (Sybase.PowerBuilder.PBModifier)0, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual PBString uf_get_default_adjustment_account_id()
	{
		PBString ls_account_id = PBString.DefaultValue;

		ls_account_id = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Adjustment.Account")); //FormatChecked: ArenatoSupport CommandString: ls_account_id = gf_getconfigvalue("Adjustment.Account")
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_account_id)) //FormatChecked: ArenatoSupport CommandString: if IsNull(ls_account_id) THEN
		{
			ls_account_id = ""; //FormatChecked: ArenatoSupport CommandString: ls_account_id = ""
		}
		ls_account_id = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_account_id);
		return ls_account_id;
	}

	/// <summary>
	/// Looks up an account name by ListID. A null or blank id returns an empty string without
	/// querying the database.
	/// </summary>
	[PBFunction("uf_get_account_name", new string[] 
    {
        "string"
    }, (Sybase.PowerBuilder.PBModifier)0, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual PBString uf_get_account_name(PBString as_account_id)
	{
        PBString ls_name = new PBString("");

		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_account_id)) //FormatChecked: ArenatoSupport CommandString: if IsNull(as_account_id) THEN
		{
			as_account_id = ""; //FormatChecked: ArenatoSupport CommandString: as_account_id = ""
		}
		as_account_id = Sybase.PowerBuilder.PBSystemFunctions.Trim(as_account_id); //FormatChecked: ArenatoSupport CommandString: as_account_id = Trim(as_account_id)
		if (as_account_id == "") //FormatChecked: ArenatoSupport CommandString: if as_account_id = "" THEN
		{
			return "";
		}

		IPBValue[] lv_name = new IPBValue[] { ls_name };
		DBStatement ldb_statement = new DBStatement(
			new string[] { @"select ""Account"".""name""     from ""Account""    WHERE ""Account"".""ListID"" = ", " " },
			new IPBValue[] { as_account_id });
		DBStatement ldb_select = new DBStatement(ldb_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		// The id fills the WHERE clause, and the single name column comes back in lv_name[0].
		PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, ldb_select, new IPBValue[] { as_account_id }, lv_name, new PBDataType[] { (PBDataType)10 }, c__imdesktop.GetCurrentApplication().sqlca);
		ls_name = (PBString)lv_name[0];
		// Any nonzero SQLCode, including 100 when no account matches, shows an error box with the
		// database error text and returns an empty string.
		if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) //FormatChecked: ArenatoSupport CommandString: if(c__imdesktop.GetCurrentApplication().sqlca.SQLCode)<>0THEN
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Getting account name is failed.\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue((PBIcon)1));
			return new PBString("");
		}
		// A matching row whose name is null also yields an empty string.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_name)) //FormatChecked: ArenatoSupport CommandString: if IsNull(ls_name) THEN
		{
			ls_name = ""; //FormatChecked: ArenatoSupport CommandString: ls_name = ""
		}
		ls_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_name);
		return ls_name;
	}

	/// <summary>
	/// Resolves the manager-approval flag from the first nonempty value among three keys:
	/// Manager.Approval.Adjustment, then its .Main variant, then its .Mobile variant. After
	/// trimming and lower-casing, only "true" gives true. For example, " TRUE " gives true, while
	/// "yes", "false" or an empty value give false.
	/// </summary>
	[PBFunction("uf_manager_approval", new string[] 
    {
    }, (Sybase.PowerBuilder.PBModifier)0, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual PBBoolean uf_manager_approval()
	{
		PBString ls_config = PBString.DefaultValue;
		PBBoolean lb_approval = PBBoolean.DefaultValue;

		ls_config = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Manager.Approval.Adjustment")); //FormatChecked: ArenatoSupport CommandString: ls_config = gf_getconfigvalue("Manager.Approval.Adjustment")
		if (c__gf_empty.gf_empty(ls_config)) //FormatChecked: ArenatoSupport CommandString: if gf_empty(ls_config) THEN
		{
			ls_config = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Manager.Approval.Adjustment.Main")); //FormatChecked: ArenatoSupport CommandString: ls_config = gf_getconfigvalue("Manager.Approval.Adjustment.Main")
		}
		if (c__gf_empty.gf_empty(ls_config)) //FormatChecked: ArenatoSupport CommandString: if gf_empty(ls_config) THEN
		{
			ls_config = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Manager.Approval.Adjustment.Mobile")); //FormatChecked: ArenatoSupport CommandString: ls_config = gf_getconfigvalue("Manager.Approval.Adjustment.Mobile")
		}
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_config)) //FormatChecked: ArenatoSupport CommandString: if IsNull(ls_config) THEN
		{
			ls_config = ""; //FormatChecked: ArenatoSupport CommandString: ls_config = ""
		}
		ls_config = Sybase.PowerBuilder.PBSystemFunctions.Lower(Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_config)); //FormatChecked: ArenatoSupport CommandString: ls_config = Lower(Trim(ls_config))
		if (ls_config != "true" & ls_config != "false") //FormatChecked: ArenatoSupport CommandString: if ls_config <> "true" and ls_config <> "false" THEN
		{
			lb_approval = false; //FormatChecked: ArenatoSupport CommandString: lb_approval = false
		}
		else if (ls_config == "true") //FormatChecked: ArenatoSupport CommandString: if ls_config = "true" THEN
		{
			lb_approval = true; //FormatChecked: ArenatoSupport CommandString: lb_approval = true
		}
		else
		{
			lb_approval = false; //FormatChecked: ArenatoSupport CommandString: lb_approval = false
		}
		return lb_approval;
	}

	/// <summary>
	/// Runs the inherited teardown, then destroys the user object that create made.
	/// </summary>
	[PBEvent("destroy")]
	public override void destroy()
	{
		base.destroy();
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(uo_single_location); //FormatChecked: ArenatoSupport CommandString: DestroyInstance(uo_single_location)
	}

	[PBEvent("create")]
	public override void create()
	{
		PBInt li_vpi = PBInt.DefaultValue;
		base.create();
		// Creates the user object and appends it to Control by extending the array one past its
		// current upper bound. For example, with 3 controls it becomes element 4, so it sits among
		// the window's other controls.
		uo_single_location = (c__w_counting_sessions.c__uo_single_location)CreateInstance(this, "c__uo_single_location"); //FormatChecked: ArenatoSupport CommandString: uo_single_location= CreateInstance("uo_single_location")
		li_vpi = (PBInt)Sybase.PowerBuilder.PBSystemFunctions.UpperBound(Control);
		Control[Control.Extend((int)(li_vpi + 1))] = uo_single_location;
	}

	/// <summary>
	/// Loads main.ico from the executable's folder and takes the window title from the
	/// application's gs_countingwindowname.
	/// </summary>
	[PBEvent("open"), PBEventToken((PBEventTokens)453)]
	public override PBLong open()
	{
		PBString ls_icon = new PBString("main.ico");
		ls_icon = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\main.ico";
		this.Icon = ls_icon;
		this.Title = c__imdesktop.GetCurrentApplication().gs_countingwindowname;
		this.BringToTop = true;
		((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod(this, "ue_postopen", new PBArgument[0]); //FormatChecked: ArenatoSupport CommandString: POST ue_postopen()
		return new PBLong(0);
	}

	public c__w_counting_sessions()
	{
		_init();
	}

	[
	PBFieldInfoCollection(
		"X", 32, typeof(PBInt),
		"Y", 28, typeof(PBInt),
		"TabOrder", 60, typeof(PBInt)
	)
	]
	public partial class c__uo_single_location : c__uo_counting_sessions
	{
		/// <summary>
		/// Adds nothing beyond the inherited teardown.
		/// </summary>
		[PBEvent("destroy")]
		public override void destroy()
		{
			base.destroy();
		}

		public c__uo_single_location()
		{
			_init();
		}
	}
}
