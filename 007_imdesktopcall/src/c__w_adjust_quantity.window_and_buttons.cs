/*
 * Defines part of the inventory quantity adjustment window: its QuickBooks session check, the
 * creation and teardown of its child controls, its open event, and its Cancel and Save buttons.
 * uf_ifsessionsallowed sends a qbXML HostQueryRq to the local QuickBooks desktop through
 * QBXMLRP2Lib and reads the file mode and product name from the reply. create instantiates every
 * child control and registers them in the window's Control array, and destroy releases the same
 * controls. open sets the icon and posts ue_postopen, so later setup runs after open returns.
 * Cancel posts ue_close to the window, while Save calls ue_save on it directly.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

public partial class c__w_adjust_quantity : PBWindow
{
	/// <summary>
	/// Returns false only when QuickBooks reports a MultiUser company file and the product name
	/// lacks "Enterprise". SingleUser gives true, MultiUser with Enterprise gives true, and
	/// MultiUser with a non-Enterprise product gives false. If any step throws before the flags are
	/// set, both stay false and the result is true after the error box.
	/// </summary>
	[PBFunctionAttribute("uf_ifsessionsallowed", new string[] {  },PBModifier.Public,PBFunctionType.Default)]
	public virtual PBBoolean uf_ifsessionsallowed ()
	{
		PBBoolean lb_result = false;
		PBBoolean lb_isenterprise = false;
		PBString ls_qbmode = "";
		PBString ls_xmlversion = "";
		PBString ls_productname = "";
		// Only the XML declaration and the start of the qbxml processing instruction are here; the
		// version number and the closing quote are appended below.
		PBString ls_xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + "<?qbxml version=\"";
		PBString ls_requestxml = "";
		QBXMLRP2Lib.RequestProcessor2Class qbSessionManager;
		PBString ls_response = PBString.DefaultValue;
		System.Xml.XmlDocument xmldoc;
		System.Exception exception;

        // A blank or missing QBXMLVersion config value falls back to "7", which gives a header of
        // qbxml version="7.0".
        ls_xmlversion = Sybase.PowerBuilder.PBSystemFunctions.Trim(c__gf_getconfigvalue.gf_getconfigvalue("QBXMLVersion"));
		if ((bool)c__gf_empty.gf_empty(ls_xmlversion))
		{
			ls_xmlversion = "7";
		}

		// The request is a single empty HostQueryRq. With stopOnError, QuickBooks stops processing
		// at the first failing request in the message set.
		ls_xml = ls_xml + ls_xmlversion + ".0\"?>" + "<QBXML>" + "<QBXMLMsgsRq onError=\"stopOnError\">" + "<HostQueryRq>" + "</HostQueryRq>" + "</QBXMLMsgsRq>" + "</QBXML>";

        try 
		{
			qbSessionManager = new QBXMLRP2Lib.RequestProcessor2Class();

			// Uses the application's id and name from the current application object and connects
			// to a locally running QuickBooks desktop.
			qbSessionManager.OpenConnection2((string)c__imdesktop.GetCurrentApplication().cappid, (string)c__imdesktop.GetCurrentApplication().cappname, QBXMLRP2Lib.QBXMLRPConnectionType.localQBD);

			// ls_requestxml first holds the company file path from the INI Application/QBFile key,
			// which is empty if the key is absent. After BeginSession it holds the session ticket
			// used by ProcessRequest and EndSession.
			ls_requestxml = Sybase.PowerBuilder.Win.PBSystemFunctions.ProfileString(c__imdesktop.GetCurrentApplication().gs_ini_file, "Application", "QBFile", "");

			try 
			{
				// qbFileOpenDoNotCare accepts whichever mode the file is already open in, so the
				// mode can be read back from the response.
				ls_requestxml = (PBString)qbSessionManager.BeginSession((string)ls_requestxml, QBXMLRP2Lib.QBFileMode.qbFileOpenDoNotCare);
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				// If opening the configured path fails with a COM error, the session is retried
				// with an empty path instead. Other exception types fall through to the outer
				// handler.
				ls_requestxml = (PBString)qbSessionManager.BeginSession("", QBXMLRP2Lib.QBFileMode.qbFileOpenDoNotCare);
			}

			
			ls_response = (PBString)qbSessionManager.ProcessRequest((string)ls_requestxml, (string)ls_xml);

			// The session is ended and the connection closed before the response is parsed, so
			// parsing errors no longer involve QuickBooks.
			qbSessionManager.EndSession((string)ls_requestxml);

			qbSessionManager.CloseConnection();
			
			xmldoc = new System.Xml.XmlDocument();
			xmldoc.LoadXml((string)ls_response);

			try{
				// SelectSingleNode returns null when the path is missing, and the
				// NullReferenceException from .InnerText is caught to treat the mode as empty.
				ls_qbmode =(PBString) xmldoc.SelectSingleNode("/QBXML/QBXMLMsgsRs/HostQueryRs/HostRet/QBFileMode").InnerText;
			}catch(System.NullReferenceException){
				ls_qbmode = "";
			}

			// The comparison is exact, so only the literal "MultiUser" sets lb_result. Any other
			// mode or a missing node leaves it false.
			if ((bool)(ls_qbmode == "MultiUser"))
			{
				lb_result = true;
			}

			try{
				ls_productname = (PBString)xmldoc.SelectSingleNode("/QBXML/QBXMLMsgsRs/HostQueryRs/HostRet/ProductName").InnerText;
			}catch(System.NullReferenceException){
				ls_productname = "";
			}
			// Pos is 1-based and returns 0 when the text is absent, so a product name such as
			// "QuickBooks Enterprise Solutions" sets the flag.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_productname, "Enterprise", 1) > 0))
			{
				lb_isenterprise = true;
			}
		}
        catch (System.Exception e)
        {
			exception = e;
			// The message names the INI-configured company file and appends the exception's
			// message, stack trace and source. The method then continues to the return with
			// whatever flag values were reached.
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Error", "Failed to retrieve information from the QuickBooks company file. Please re-open the QuickBooks company file " + Sybase.PowerBuilder.Win.PBSystemFunctions.ProfileString(c__imdesktop.GetCurrentApplication().gs_ini_file, "Application", "QBFile", "") + " and check there are no opened QuickBooks dialog windows." + "\r\n " + exception.Message + " " + exception.StackTrace + " " + exception.Source, new PBIconValue(PBIcon.StopSign));
		}

		// The non-short-circuit | evaluates both operands, which gives the same result as || here
		// because both are plain booleans.
		return !lb_result | lb_isenterprise;
	}

	// event namespace: Event "w_adjust_quantity::create"

	[Sybase.PowerBuilder.PBEventAttribute("create")]
	public override void create ()
	{
		// Each child control is instantiated by its nested class name with this window as parent
		// before it is placed in the Control array.
		uo_progressctl = (c__w_adjust_quantity.c__uo_progressctl)this.CreateInstance(this, "c__uo_progressctl");
		cb_cancel = (c__w_adjust_quantity.c__cb_cancel)this.CreateInstance(this, "c__cb_cancel");
		cb_save = (c__w_adjust_quantity.c__cb_save)this.CreateInstance(this, "c__cb_save");
		mle_memo = (c__w_adjust_quantity.c__mle_memo)this.CreateInstance(this, "c__mle_memo");
		st_6 = (c__w_adjust_quantity.c__st_6)this.CreateInstance(this, "c__st_6");
		sle_refnumber = (c__w_adjust_quantity.c__sle_refnumber)this.CreateInstance(this, "c__sle_refnumber");
		st_5 = (c__w_adjust_quantity.c__st_5)this.CreateInstance(this, "c__st_5");
		st_totaldiff = (c__w_adjust_quantity.c__st_totaldiff)this.CreateInstance(this, "c__st_totaldiff");
		st_totalnew = (c__w_adjust_quantity.c__st_totalnew)this.CreateInstance(this, "c__st_totalnew");
		st_4 = (c__w_adjust_quantity.c__st_4)this.CreateInstance(this, "c__st_4");
		st_totalonhand = (c__w_adjust_quantity.c__st_totalonhand)this.CreateInstance(this, "c__st_totalonhand");
		st_um = (c__w_adjust_quantity.c__st_um)this.CreateInstance(this, "c__st_um");
		st_3 = (c__w_adjust_quantity.c__st_3)this.CreateInstance(this, "c__st_3");
		st_1 = (c__w_adjust_quantity.c__st_1)this.CreateInstance(this, "c__st_1");
		st_2 = (c__w_adjust_quantity.c__st_2)this.CreateInstance(this, "c__st_2");
		st_name = (c__w_adjust_quantity.c__st_name)this.CreateInstance(this, "c__st_name");
		st_description = (c__w_adjust_quantity.c__st_description)this.CreateInstance(this, "c__st_description");
		dw_list = (c__w_adjust_quantity.c__dw_list)this.CreateInstance(this, "c__dw_list");

		// The array holds the same 18 controls created above, and the bounds 1 to 18 must match
		// that count for AssignFrom to cover them all.
		PBDragObject[] controls = new PBDragObject[] { uo_progressctl, cb_cancel, cb_save, mle_memo, st_6, sle_refnumber, st_5, st_totaldiff, st_totalnew, st_4, st_totalonhand, st_um, st_3, st_1, st_2, st_name, st_description, dw_list };
		((PBArray)this.Control).AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] { 1, 18 }), controls));
	}

	// event namespace: Event "w_adjust_quantity::destroy"

	[Sybase.PowerBuilder.PBEventAttribute("destroy")]
	public override void destroy ()
	{
		((IPBSession)PBSession.CurrentSession).DestroyObject(uo_progressctl);
		((IPBSession)PBSession.CurrentSession).DestroyObject(cb_cancel);
		((IPBSession)PBSession.CurrentSession).DestroyObject(cb_save);
		((IPBSession)PBSession.CurrentSession).DestroyObject(mle_memo);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_6);
		((IPBSession)PBSession.CurrentSession).DestroyObject(sle_refnumber);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_5);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_totaldiff);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_totalnew);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_4);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_totalonhand);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_um);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_3);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_1);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_2);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_name);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_description);
		((IPBSession)PBSession.CurrentSession).DestroyObject(dw_list);
	}

	// event namespace: Event "w_adjust_quantity::open"

	[Sybase.PowerBuilder.PBEventAttribute("open")]
	[Sybase.PowerBuilder.PBEventTokenAttribute(PBEventTokens.pbm_open)]
	public override PBLong open ()
	{
		PBString ls_iconpath;

		// The icon is main.ico in the executable's folder. The following PostMethod queues
		// ue_postopen instead of calling it, so it runs after this open event has returned 0 and
		// the window is created.
		ls_iconpath = (PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\main.ico";
		this.Icon = ls_iconpath;
		((PBSessionBase)PBSession.CurrentSession).PostMethod(this, "ue_postopen", new PBArgument[0]);
		return new PBLong(0);
	}

	/// <summary>
	/// Calls ue_refresh_after_adjust on a c__w_qohviewer by name at run time, passing the string by
	/// reference. The possibly changed value is copied back into temp_arg_name_0 after the call.
	/// </summary>
	private PBAny c__w_qohviewer_ue_refresh_after_adjust__refSybase_PowerBuilder_PBString(c__w_qohviewer this__object, ref PBString temp_arg_name_0)
	{
		PBArgument[] args;
		PBAny _pbrtnval;
		
		args = new PBArgument[]{new PBArgument(temp_arg_name_0, ParameterStyle.ByRef, typeof(PBString))};
		_pbrtnval = PBMethod.InvokeDynamic(this__object.Session, this__object, "ue_refresh_after_adjust", ref args);
		if (args[0].Style == ParameterStyle.ByRef)
		{
			temp_arg_name_0 = (PBString)args[0].Value;
		}
		return _pbrtnval;
	}

	// instance variables
	[PBVariable(VariableTypeKind.Instance, "is_inventoryadjustment", null, "w_adjust_quantity", null, null, PBModifier.Public, "")]
	public PBString is_inventoryadjustment = PBString.DefaultValue;

	/// <summary>
	/// Public instance state that other code reads or fills, holding the default adjustment account
	/// id and name.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "is_defaultadjustmentaccountid", null, "w_adjust_quantity", null, null, PBModifier.Public, "")]
	public PBString is_defaultadjustmentaccountid = PBString.DefaultValue;

	[PBVariable(VariableTypeKind.Instance, "is_defaultadjustmentaccountname", null, "w_adjust_quantity", null, null, PBModifier.Public, "")]
	public PBString is_defaultadjustmentaccountname = PBString.DefaultValue;


	[PBVariable(VariableTypeKind.Instance, "is_item_listid", null, "w_adjust_quantity", null, null, PBModifier.Public, "")]
	public PBString is_item_listid = PBString.DefaultValue;

	[PBVariable(VariableTypeKind.Instance, "is_item_qblistid", null, "w_adjust_quantity", null, null, PBModifier.Public, "")]
	public PBString is_item_qblistid = PBString.DefaultValue;

	[PBVariable(VariableTypeKind.Instance, "is_listids", null, "w_adjust_quantity", null, null, PBModifier.Public, "")]
	public PBString is_listids = PBString.DefaultValue;

	[PBVariable(VariableTypeKind.Instance, "is_type", null, "w_adjust_quantity", null, null, PBModifier.Public, "")]
	public PBString is_type = PBString.DefaultValue;

	/// <summary>
	/// Defaults to false until set elsewhere.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "ib_isquickbooksmlenabled", null, "w_adjust_quantity", false, typeof(PBBoolean), PBModifier.Public, "ib_isquickbooksmlenabled = false")]
	public PBBoolean ib_isquickbooksmlenabled = new PBBoolean(false);


	/// <summary>
	/// The attribute records a decimal default of 0.00, while the field itself holds a PBDouble
	/// converted from that decimal.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "totalinitialdifference", null, "w_adjust_quantity", 0.00, typeof(PBDecimal), PBModifier.Public, "totalinitialdifference = 0.00")]
	public PBDouble totalinitialdifference = (PBDouble)new PBDecimal(0.00m);

	[PBVariable(VariableTypeKind.Instance, "id_totalonhand", null, "w_adjust_quantity", 0.00, typeof(PBDecimal), PBModifier.Public, "id_totalonhand = 0.00")]
	public PBDouble id_totalonhand = (PBDouble)new PBDecimal(0.00m);

	[PBVariable(VariableTypeKind.Instance, "id_totalqbqoh", null, "w_adjust_quantity", 0.00, typeof(PBDecimal), PBModifier.Public, "id_totalqbqoh = 0.00")]
	public PBDouble id_totalqbqoh = (PBDouble)new PBDecimal(0.00m);

	public c__w_adjust_quantity()
	{
		// instance variable initialization
		_init();
	}

	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute("Visible", false, typeof(PBBoolean), "X", 389, typeof(PBInt), "Y", 604, typeof(PBInt), "TabOrder", 20, typeof(PBInt))]
	public partial class c__uo_progressctl : c__uo_progress
	{
		// event namespace: Event "uo_progressctl::destroy"

		[Sybase.PowerBuilder.PBEventAttribute("destroy")]
		public override void destroy ()
		{
			base.destroy();
		}

		public c__uo_progressctl()
		{
			// instance variable initialization
			_init();
		}
	}// c__uo_progressctl end

	/// <summary>
	/// Cancel posts ue_close to the parent window rather than calling it, so the close runs after
	/// the clicked event has finished.
	/// </summary>
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute("X", 1239, typeof(PBInt), "Y", 1500, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 40, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Cancel", typeof(PBString))]
	public class c__cb_cancel : PBCommandButton
	{
		// event namespace: Event "c__cb_cancel::clicked"

		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		[Sybase.PowerBuilder.PBEventTokenAttribute(PBEventTokens.hidden)]
		public override PBLong clicked ()
		{
			((PBSessionBase)PBSession.CurrentSession).PostMethod((PBPowerObject)((c__w_adjust_quantity)this.Parent), "ue_close", new PBArgument[0]);
			return new PBLong(0);
		}

		private void _init()
		{
			this.X = 1239;
			this.Y = 1500;
			this.Width = 402;
			this.Height = 112;
			this.TabOrder = 40;
			// In PowerBuilder a negative TextSize is in points, so -10 means 10-point text.
			this.TextSize = -10;
			this.Weight = 400;
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = "Tahoma";
			this.Text = "Cancel";
			// Attaching the handler here is what makes clicked run when the button is pressed.
			// OnInitialUpdate is called after all properties are set.
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			// Initialize DragObject
			this.OnInitialUpdate();
		}

		public c__cb_cancel()
		{
			// instance variable initialization
			_init();
		}
	}// c__cb_cancel end

	/// <summary>
	/// Save calls ue_save on the parent window synchronously, unlike Cancel, so the save finishes
	/// before clicked returns 0.
	/// </summary>
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute("X", 539, typeof(PBInt), "Y", 1500, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 40, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Save", typeof(PBString))]
	public class c__cb_save : PBCommandButton
	{
		// event namespace: Event "c__cb_save::clicked"

		[Sybase.PowerBuilder.PBEventAttribute("clicked")]
		[Sybase.PowerBuilder.PBEventTokenAttribute(PBEventTokens.hidden)]
		public override PBLong clicked ()
		{
			((c__w_adjust_quantity)this.Parent).ue_save();
			return new PBLong(0);
		}

		private void _init()
		{
			this.X = 539;
			this.Y = 1500;
			this.Width = 402;
			this.Height = 112;
			this.TabOrder = 40;
			this.TextSize = -10;
			this.Weight = 400;
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = "Tahoma";
			this.Text = "Save";
			// Same wiring as Cancel: the handler is attached after the layout and font properties
			// are assigned.
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			// Initialize DragObject
			this.OnInitialUpdate();
		}

		public c__cb_save()
		{
			// instance variable initialization
			_init();
		}
	}// c__cb_save end
}
