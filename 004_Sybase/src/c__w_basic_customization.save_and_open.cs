/*
 * Runs a window for customizing a report template. Its open event takes the template's ListID from
 * the parameter structure passed in the application's Message object and keeps it in
 * is_templateid. uf_save_srd later uses that field as the key when it writes the preview
 * DataWindow's syntax back to the Report table. uf_save_srd writes the syntax twice: first
 * unchanged into SRD_Orig, then into SRD after ValviNix.ValviNix.Parse_SRD has rewritten it.
 * uf_gettxnid returns the ListID of the most recently modified Invoice or Receipt row, picked by
 * report name. The create and destroy events build and release the window's 34 controls, and open
 * posts ue_postopen so that further setup runs after open returns.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using System.IO;
using ValviNix;

public partial class c__w_basic_customization : Sybase.PowerBuilder.Win.PBWindow 
{
	/// <summary>
	/// Maps a report name to a table and returns the ListID of that table's most recently modified
	/// row. It returns an empty string when the gf_checksql check after the query returns false.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("uf_gettxnid", new string[]{"string"}, default(Sybase.PowerBuilder.PBModifier), Sybase.PowerBuilder.PBFunctionType.PUBLIC)]
	public virtual Sybase.PowerBuilder.PBString uf_gettxnid(Sybase.PowerBuilder.PBString as_current_report)
	{
		// Starts empty, and is returned unchanged when the report name matches neither branch and
		// the check passes.
		Sybase.PowerBuilder.PBString ls_txnid = "";
		// Both sides are uppercased, so the match ignores case. For example, "sales receipt"
		// becomes "SALES RECEIPT", which equals Upper("Sales Receipt").
		Sybase.PowerBuilder.PBString ls_current_report = global::Sybase.PowerBuilder.PBSystemFunctions.Upper(as_current_report);
		if (ls_current_report == global::Sybase.PowerBuilder.PBSystemFunctions.Upper("Invoice"))
		{
			// PBSQL.Select writes its output into element 0 of this array rather than into
			// ls_txnid itself, which is why the value is read back from the array after the call.
			global::Sybase.PowerBuilder.IPBValue[] param_ls_txnid = new global::Sybase.PowerBuilder.IPBValue[] {ls_txnid};
			// The subquery finds the latest TimeModified in Invoice, and "first" keeps a single
			// row when several rows share that time, so at most one ListID comes back. The query
			// runs on the application's sqlca transaction.
			global::Sybase.PowerBuilder.DB.PBSQL.Select(((global::Sybase.PowerBuilder.PBSessionBase) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(new string[]{"select first \"ListID\"     from \"Invoice\"    where \"TimeModified\" = (select max (\"TimeModified\")from \"Invoice\")"}, null), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, param_ls_txnid, new global::Sybase.PowerBuilder.PBDataType[] {global::Sybase.PowerBuilder.PBDataType.STRING}, global::c__imdesktop.GetCurrentApplication().sqlca);
			ls_txnid = ((global::Sybase.PowerBuilder.PBString) param_ls_txnid[0]);
		}
		else if (ls_current_report == global::Sybase.PowerBuilder.PBSystemFunctions.Upper("Sales Receipt"))
		{
			// Same pattern as the Invoice branch, but the "Sales Receipt" report name reads from
			// the Receipt table.
			global::Sybase.PowerBuilder.IPBValue[] param_ls_txnid = new global::Sybase.PowerBuilder.IPBValue[] {ls_txnid};
			global::Sybase.PowerBuilder.DB.PBSQL.Select(((global::Sybase.PowerBuilder.PBSessionBase) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(new string[]{"select first \"ListID\"     from \"Receipt\"    where \"TimeModified\" = (select max (\"TimeModified\")from \"Receipt\")"}, null), new global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, param_ls_txnid, new global::Sybase.PowerBuilder.PBDataType[] {global::Sybase.PowerBuilder.PBDataType.STRING}, global::c__imdesktop.GetCurrentApplication().sqlca);
			ls_txnid = ((global::Sybase.PowerBuilder.PBString) param_ls_txnid[0]);
		}
		// The check runs after either branch, and also when neither branch ran. A false result
		// discards any ListID already fetched and returns an empty string instead.
		if (!global::c__gf_checksql.gf_checksql(new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBInt(0)))
		{
			return new Sybase.PowerBuilder.PBString("");
		}
		return ls_txnid;
	}

	/// <summary>
	/// Saves the current syntax of dw_preview into the Report row whose ListID equals
	/// is_templateid, so open must have set that field first. The unchanged syntax goes to SRD_Orig
	/// and the version rewritten by Parse_SRD goes to SRD.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("uf_save_srd", new string[]{}, default(Sybase.PowerBuilder.PBModifier), Sybase.PowerBuilder.PBFunctionType.PUBLIC)]
	public virtual void uf_save_srd()
	{
		Sybase.PowerBuilder.PBString ls_syntax = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBlob lblob_data = Sybase.PowerBuilder.PBBlob.DefaultValue;
		ValviNix.ValviNix lnv_tortenia = null;
		// Describe with "DataWindow.Syntax" returns the full source syntax of the DataWindow
		// currently shown in dw_preview.
		ls_syntax = dw_preview.Describe(new Sybase.PowerBuilder.PBString("DataWindow.Syntax"));
		// The syntax is trimmed and then tested with gf_empty. When the test reports empty,
		// neither column is written.
		if (!global::c__gf_empty.gf_empty(global::c__gf_alltrim.gf_alltrim(ls_syntax)))
		{
			// updateblob takes a blob, so the syntax string is converted before it is bound as the
			// value.
			lblob_data.AssignFrom(global::Sybase.PowerBuilder.PBSystemFunctions.Blob(ls_syntax));
			// Stores the unchanged syntax in SRD_Orig. This must come before Parse_SRD, because
			// ls_syntax is overwritten with the rewritten text a few lines down and the original
			// would otherwise be lost.
			global::Sybase.PowerBuilder.DB.PBSQL.UpdateBlob(((global::Sybase.PowerBuilder.PBSessionBase) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new global::Sybase.PowerBuilder.DB.DBStatement(new string[]{"updateblob Report SET SRD_Orig = ", " where ListID = ", " "}, new global::Sybase.PowerBuilder.IPBValue[] {lblob_data, is_templateid}), new global::Sybase.PowerBuilder.IPBValue[] {lblob_data, is_templateid}, lblob_data, global::c__imdesktop.GetCurrentApplication().sqlca);
			global::c__gf_checksql.gf_checksql(new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBInt(0));
			lnv_tortenia = new ValviNix.ValviNix();
			// Parse_SRD is called statically on the original syntax, and its string result
			// replaces ls_syntax.
			ls_syntax = (Sybase.PowerBuilder.PBString) ( ValviNix.ValviNix.Parse_SRD((string) ls_syntax));
			((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lnv_tortenia);
			// The same blob variable is reused, and AssignFrom replaces its contents with the
			// rewritten syntax.
			lblob_data.AssignFrom(global::Sybase.PowerBuilder.PBSystemFunctions.Blob(ls_syntax));
			// Writes the rewritten syntax to the SRD column of the same Report row, keyed again by
			// is_templateid.
			global::Sybase.PowerBuilder.DB.PBSQL.UpdateBlob(((global::Sybase.PowerBuilder.PBSessionBase) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new global::Sybase.PowerBuilder.DB.DBStatement(new string[]{"updateblob Report SET SRD = ", " where ListID = ", " "}, new global::Sybase.PowerBuilder.IPBValue[] {lblob_data, is_templateid}), new global::Sybase.PowerBuilder.IPBValue[] {lblob_data, is_templateid}, lblob_data, global::c__imdesktop.GetCurrentApplication().sqlca);
			global::c__gf_checksql.gf_checksql(new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBInt(0));
		}
	}

	/// <summary>
	/// Instantiates every control and then registers them in the window's Control array in the same
	/// order. Adding a control needs four changes: a CreateInstance line, a new array entry with
	/// the upper bound raised, and a matching DestroyObject call in destroy.
	/// </summary>
	[Sybase.PowerBuilder.PBEvent("create")]
	public override void create()
	{
		this.p_1 = (c__w_basic_customization.c__p_1) this.CreateInstance(this, "c__p_1");
		this.ddlb_orientation = (c__w_basic_customization.c__ddlb_orientation) this.CreateInstance(this, "c__ddlb_orientation");
		this.st_orientation = (c__w_basic_customization.c__st_orientation) this.CreateInstance(this, "c__st_orientation");
		this.ddlb_papersize = (c__w_basic_customization.c__ddlb_papersize) this.CreateInstance(this, "c__ddlb_papersize");
		this.st_papersize = (c__w_basic_customization.c__st_papersize) this.CreateInstance(this, "c__st_papersize");
		this.st_zoom_p = (c__w_basic_customization.c__st_zoom_p) this.CreateInstance(this, "c__st_zoom_p");
		this.em_zoom = (c__w_basic_customization.c__em_zoom) this.CreateInstance(this, "c__em_zoom");
		this.st_zoom_custom = (c__w_basic_customization.c__st_zoom_custom) this.CreateInstance(this, "c__st_zoom_custom");
		this.ddlb_zoom = (c__w_basic_customization.c__ddlb_zoom) this.CreateInstance(this, "c__ddlb_zoom");
		this.st_zoom = (c__w_basic_customization.c__st_zoom) this.CreateInstance(this, "c__st_zoom");
		this.cb_print = (c__w_basic_customization.c__cb_print) this.CreateInstance(this, "c__cb_print");
		this.cb_ok = (c__w_basic_customization.c__cb_ok) this.CreateInstance(this, "c__cb_ok");
		this.cb_cancel = (c__w_basic_customization.c__cb_cancel) this.CreateInstance(this, "c__cb_cancel");
		this.cbx_website = (c__w_basic_customization.c__cbx_website) this.CreateInstance(this, "c__cbx_website");
		this.cbx_email = (c__w_basic_customization.c__cbx_email) this.CreateInstance(this, "c__cbx_email");
		this.cbx_phone = (c__w_basic_customization.c__cbx_phone) this.CreateInstance(this, "c__cbx_phone");
		this.cbx_fax = (c__w_basic_customization.c__cbx_fax) this.CreateInstance(this, "c__cbx_fax");
		this.cbx_comp_addr = (c__w_basic_customization.c__cbx_comp_addr) this.CreateInstance(this, "c__cbx_comp_addr");
		this.cbx_comp_name = (c__w_basic_customization.c__cbx_comp_name) this.CreateInstance(this, "c__cbx_comp_name");
		this.cb_changefont = (c__w_basic_customization.c__cb_changefont) this.CreateInstance(this, "c__cb_changefont");
		this.lb_font_for = (c__w_basic_customization.c__lb_font_for) this.CreateInstance(this, "c__lb_font_for");
		this.st_font = (c__w_basic_customization.c__st_font) this.CreateInstance(this, "c__st_font");
		this.cb_applycolor = (c__w_basic_customization.c__cb_applycolor) this.CreateInstance(this, "c__cb_applycolor");
		this.ddlb_color = (c__w_basic_customization.c__ddlb_color) this.CreateInstance(this, "c__ddlb_color");
		this.st_colorscheme = (c__w_basic_customization.c__st_colorscheme) this.CreateInstance(this, "c__st_colorscheme");
		this.cb_logo = (c__w_basic_customization.c__cb_logo) this.CreateInstance(this, "c__cb_logo");
		this.cbx_logo = (c__w_basic_customization.c__cbx_logo) this.CreateInstance(this, "c__cbx_logo");
		this.st_selected_template = (c__w_basic_customization.c__st_selected_template) this.CreateInstance(this, "c__st_selected_template");
		this.gb_template = (c__w_basic_customization.c__gb_template) this.CreateInstance(this, "c__gb_template");
		this.gb_logo_fonts = (c__w_basic_customization.c__gb_logo_fonts) this.CreateInstance(this, "c__gb_logo_fonts");
		this.gb_compinfo = (c__w_basic_customization.c__gb_compinfo) this.CreateInstance(this, "c__gb_compinfo");
		this.gb_preview = (c__w_basic_customization.c__gb_preview) this.CreateInstance(this, "c__gb_preview");
		this.ln_underline = (c__w_basic_customization.c__ln_underline) this.CreateInstance(this, "c__ln_underline");
		this.dw_preview = (c__w_basic_customization.c__dw_preview) this.CreateInstance(this, "c__dw_preview");
		// The bounds run from 1 to 34 and must match the number of controls listed in the array.
		this.Control.AssignFrom(new Sybase.PowerBuilder.PBBoundedArray(typeof(Sybase.PowerBuilder.Win.PBWindowObject), new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[]{1, 34}), new Sybase.PowerBuilder.Win.PBWindowObject[]{this.p_1, this.ddlb_orientation, this.st_orientation, this.ddlb_papersize, this.st_papersize, this.st_zoom_p, this.em_zoom, this.st_zoom_custom, this.ddlb_zoom, this.st_zoom, this.cb_print, this.cb_ok, this.cb_cancel, this.cbx_website, this.cbx_email, this.cbx_phone, this.cbx_fax, this.cbx_comp_addr, this.cbx_comp_name, this.cb_changefont, this.lb_font_for, this.st_font, this.cb_applycolor, this.ddlb_color, this.st_colorscheme, this.cb_logo, this.cbx_logo, this.st_selected_template, this.gb_template, this.gb_logo_fonts, this.gb_compinfo, this.gb_preview, this.ln_underline, this.dw_preview}));
	}

	/// <summary>
	/// Releases each of the 34 controls created in create, with one DestroyObject call per control.
	/// </summary>
	[Sybase.PowerBuilder.PBEvent("destroy")]
	public override void destroy()
	{
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.p_1);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.ddlb_orientation);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_orientation);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.ddlb_papersize);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_papersize);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_zoom_p);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.em_zoom);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_zoom_custom);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.ddlb_zoom);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_zoom);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cb_print);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cb_ok);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cb_cancel);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cbx_website);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cbx_email);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cbx_phone);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cbx_fax);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cbx_comp_addr);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cbx_comp_name);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cb_changefont);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.lb_font_for);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_font);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cb_applycolor);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.ddlb_color);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_colorscheme);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cb_logo);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cbx_logo);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_selected_template);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.gb_template);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.gb_logo_fonts);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.gb_compinfo);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.gb_preview);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.ln_underline);
		((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.dw_preview);
	}

	/// <summary>
	/// Sets up the window's icon, title and z-order, reads the template id, and returns 0 on every
	/// path.
	/// </summary>
	[Sybase.PowerBuilder.PBEvent("open")]
	[Sybase.PowerBuilder.PBEventToken(Sybase.PowerBuilder.PBEventTokens.NONSYSTEM_EVENT_TOKEN+1)]
	public override Sybase.PowerBuilder.PBLong open()
	{
		// This value is replaced by the full path built two lines below.
		Sybase.PowerBuilder.PBString ls_icon = new Sybase.PowerBuilder.PBString("main.ico");
		global::c__st_param lst_param = (global::c__st_param) ((global::Sybase.PowerBuilder.IPBSession) global::Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(global::c__st_param));
		// Builds the icon path from the directory of the running executable plus "\main.ico". For
		// example, an executable in X:\App gives X:\App\main.ico.
		ls_icon = (Sybase.PowerBuilder.PBString) ( System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath)) + (new Sybase.PowerBuilder.PBString("\\main.ico"));
		this.Icon = ls_icon;
		this.Title = new Sybase.PowerBuilder.PBString("Basic Customization");
		this.BringToTop = new Sybase.PowerBuilder.PBBoolean(true);
		// The caller must pass a c__st_param through the application's Message object. If
		// PowerObjectParm is not a valid object, the window closes and returns before anything is
		// read from it.
		if (!global::Sybase.PowerBuilder.PBSystemFunctions.IsValid(global::c__imdesktop.GetCurrentApplication().message.PowerObjectParm))
		{
			global::Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
			return new Sybase.PowerBuilder.PBLong(0);
		}
		// The parameter is cast to c__st_param, and its list_id becomes the Report key used later
		// by uf_save_srd.
		lst_param = ((global::c__st_param) global::Sybase.PowerBuilder.PBSystemFunctions.PBClone(global::c__imdesktop.GetCurrentApplication().message.PowerObjectParm));
		this.is_templateid = lst_param.list_id;
		// An empty template id leaves uf_save_srd with no Report row to key on, so the window is
		// closed.
		if (global::c__gf_empty.gf_empty(this.is_templateid))
		{
			global::Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
		}
		((global::Sybase.PowerBuilder.PBSessionBase) global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod(this, "ue_postopen", new global::Sybase.PowerBuilder.PBArgument[0]);
		// ue_postopen was posted just above, so it runs after this event has returned rather than
		// inside it.
		return new Sybase.PowerBuilder.PBLong(0);
	}
}
