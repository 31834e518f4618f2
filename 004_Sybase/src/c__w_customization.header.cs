/*
 * Adds to the customization window the routine that rebuilds the Header or Footer list. It reads
 * the template's rows through ids_get_part and each item's settings as report parameters from the
 * application's sqlca. It handles one part per call, so it runs once for each of the two lists.
 * The loop keeps the part's row order and appends each kept item at the end of adw_list.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using PBDataStore = Sybase.PowerBuilder.PBDataStore;

public partial class c__w_customization : PBWindow
{
	/// <summary>
	/// Fills the Header or Footer list (d_header) from the template's part (ids_get_part), as
	/// uf_refresh_column does for the column lists: an item whose "&lt;name&gt;.noshow" is "1" is
	/// left out, one whose "&lt;name&gt;.protect" is "1" is protected, the others show their title
	/// ("&lt;name&gt;.text", quotes removed) and whether "&lt;linkedTo&gt;.format" holds a format.
	/// The tab page is shown only when the part has items. Header and footer items have no order.
	/// </summary>
	[PBFunction("uf_refresh_header", new string[] { "datawindow", "string" }, PBModifier.Public, PBFunctionType.Function)]
	public virtual void uf_refresh_header(PBDataWindow adw_list, PBString as_part)
	{
		PBLong ll_loop = PBLong.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		PBString ls_report = PBString.DefaultValue;
		PBString ls_link = PBString.DefaultValue;
		c__uo_trans_database lt_sqlca = c__imdesktop.GetCurrentApplication().sqlca;

		// Redraw stays off while the list is emptied and refilled, so the list is painted once,
		// when redraw is turned back on after the loop.
		adw_list.SetRedraw(new PBBoolean(false));
		// The list is emptied before ids_get_part is retrieved by report id and part; both the
		// visibility test and the loop read that result.
		adw_list.Reset();
		((PBDataStore)ids_get_part).Retrieve((PBAny)is_report_id, (PBAny)as_part);
		if ((bool)(as_part == new PBString("header")))
		{
			((PBGraphicObject)this.tab_template.tabpage_header).Visible = ((PBDataStore)this.ids_get_part).RowCount() != new PBLong(0);
		}
		else if ((bool)(as_part == new PBString("footer")))
		{
			((PBGraphicObject)this.tab_template.tabpage_footer).Visible = ((PBDataStore)this.ids_get_part).RowCount() != new PBLong(0);
		}
		else
		{
			// Any part name other than header or footer leaves the window through ue_back without
			// filling the list.
			ue_back();
			return;
		}
		for (ll_loop = new PBLong(1); (bool)(ll_loop <= ((PBDataStore)this.ids_get_part).RowCount()); ll_loop += new PBLong(1))
		{
			// Every parameter key below is built on ls_name, the value gf_token returns for the
			// row's name with "." and 1.
			ls_name = c__gf_token.gf_token(((PBDataStore)this.ids_get_part).GetItemString(ll_loop, new PBString("name")), new PBString("."), new PBInt(1));
			ls_report = lt_sqlca.getreportparameter(this.is_report_id, ls_name + new PBString(".noshow"));
			if ((bool)(!c__gf_empty.gf_empty(ls_report) & ls_report == new PBString("1")))
			{
				continue;
			}
			// InsertRow(0) appends a row; a result of 0 or less means no row was added, so the
			// item is skipped.
			ll_row = adw_list.InsertRow(new PBLong(0));
			if ((bool)(ll_row <= new PBLong(0)))
			{
				continue;
			}
			adw_list.SetItem(ll_row, new PBString("desc"), (PBAny)((PBDataStore)this.ids_get_part).GetItemString(ll_loop, new PBString("value")));
			adw_list.SetItem(ll_row, new PBString("report"), (PBAny)this.is_report_id);
			adw_list.SetItem(ll_row, new PBString("name"), (PBAny)ls_name);
			adw_list.SetItem(ll_row, new PBString("isprint"), (PBAny)((PBDataStore)this.ids_get_part).GetItemNumber(ll_loop, new PBString("visible")));
			adw_list.SetItem(ll_row, new PBString("reportsize"), (PBAny)this.is_size);
			ls_report = lt_sqlca.getreportparameter(this.is_report_id, ls_name + new PBString(".protect"));
			if ((bool)(!c__gf_empty.gf_empty(ls_report) & ls_report == new PBString("1")))
			{
				adw_list.SetItem(ll_row, new PBString("protectrow"), (PBAny)new PBInt(1));
				// A protected row keeps protectrow 1 and gets neither a title nor hasformat.
				continue;
			}
			adw_list.SetItem(ll_row, new PBString("protectrow"), (PBAny)new PBInt(0));
			// The pattern keeps the character after each tilde and drops single quotes, so a
			// stored text 'Net ~"Qty~"' becomes Net "Qty".
			adw_list.SetItem(ll_row, new PBString("title"), (PBAny)new PBString(System.Text.RegularExpressions.Regex.Replace(lt_sqlca.getreportparameter(this.is_report_id, ls_name + new PBString(".text")).ToString(), "~(.)|'", "$1")));
			ls_link = lt_sqlca.getreportparameter(this.is_report_id, ls_name + new PBString(".linkedTo"));
			// hasformat is 1 when the item this one is linked to has a non-empty format parameter;
			// with no link the key is just ".format".
			adw_list.SetItem(ll_row, new PBString("hasformat"), (PBAny)(c__gf_empty.gf_empty(lt_sqlca.getreportparameter(this.is_report_id, ls_link + new PBString(".format"))) ? new PBInt(0) : new PBInt(1)));
		}
		adw_list.SetRedraw(new PBBoolean(true));
	}
}
