/*
 * Lets the user customize the report template named by is_templateid and then print it. Each
 * setting, whether font, company-info visibility, zoom, paper size or orientation, is written as a
 * report parameter through the application's sqlca object and checked with gf_checksql, and most
 * setters also change the dw_preview DataWindow directly. When a check or a full preview rebuild
 * fails, several methods call ue_back. ib_changed is set once a visibility change has been saved,
 * and uf_ischangesoccured reports it. uf_arrange compacts the layout when the template has no logo
 * object.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__w_basic_customization : PBWindow
{
	[Sybase.PowerBuilder.PBFunction("uf_create_logo_file", new string[] {  }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Event)]
	public virtual void uf_create_logo_file()
	{
		PBInt li_file = PBInt.DefaultValue;
		PBString ls_path = (PBString)"C:";
		// Nothing is written when no logo blob is held.
		if ((bool)PBSystemFunctions.IsNull((PBAny)ib_logo)) return;
		// The file is written to the folder of the running executable, so logo.bmp ends up next to
		// the program.
		ls_path = (PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
		// Replace mode overwrites any existing logo.bmp, and LockWrite stops other writers while
		// the file is open.
		li_file = Sybase.PowerBuilder.Win.PBSystemFunctions.FileOpen(ls_path + "\\logo.bmp", new PBFileModeValue(PBFileMode.StreamMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.LockWrite), new PBWriteModeValue(PBWriteMode.Replace));
		Sybase.PowerBuilder.Win.PBSystemFunctions.FileWriteEx(li_file, ib_logo.ToPBBlob(-1));
		Sybase.PowerBuilder.Win.PBSystemFunctions.FileClose(li_file);
	}

	/// <summary>
	/// Leaves the designed layout alone when the template has a logo object. Otherwise it hides the
	/// logo controls and moves everything below them up.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("uf_arrange", new string[] {  }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Event)]
	public virtual void uf_arrange()
	{
		PBLong li_count = PBLong.DefaultValue;
		// A count above zero means the template defines a comp_logo.Visible report object.
		li_count = (PBLong)c__imdesktop.GetCurrentApplication().sqlca.isexistsreportobject(is_templateid, "comp_logo.Visible");
		// From here the colour label takes the logo checkbox's Y, and each later control is placed
		// below the one before it with pixel gaps converted to units. For example, ddlb_color sits
		// 2 px under st_colorscheme. The group box is sized to enclose lb_font_for plus 10 px. The
		// company checkboxes form two columns, with phone beside name, email beside address and
		// website beside fax, and each row sits 6 px below the previous one.
		if ((bool)(li_count > 0)) return;
		((PBGraphicObject)cbx_logo).Visible = false;
		((PBGraphicObject)cb_logo).Visible = false;
		((PBDragObject)st_colorscheme).Y = ((PBDragObject)cbx_logo).Y;
		((PBDragObject)ddlb_color).Y = (PBInt)(((PBLong)((PBDragObject)st_colorscheme).Y) + ((PBLong)((PBDragObject)st_colorscheme).Height) + ((PBLong)PBSystemFunctions.PixelsToUnits((PBInt)2, new PBConvertTypeValue(PBConvertType.YPixelsToUnits))));
		((PBDragObject)cb_applycolor).Y = (PBInt)(((PBLong)((PBDragObject)st_colorscheme).Y) + ((PBLong)((PBDragObject)st_colorscheme).Height));
		((PBDragObject)st_font).Y = (PBInt)(((PBLong)((PBDragObject)ddlb_color).Y) + ((PBLong)PBSystemFunctions.PixelsToUnits((PBInt)38, new PBConvertTypeValue(PBConvertType.YPixelsToUnits))));
		((PBDragObject)lb_font_for).Y = (PBInt)(((PBLong)((PBDragObject)st_font).Y) + ((PBLong)((PBDragObject)st_font).Height) + ((PBLong)PBSystemFunctions.PixelsToUnits((PBInt)2, new PBConvertTypeValue(PBConvertType.YPixelsToUnits))));
		((PBDragObject)cb_changefont).Y = (PBInt)(((PBLong)((PBDragObject)st_font).Y) + ((PBLong)((PBDragObject)st_font).Height));
		((PBDragObject)gb_logo_fonts).Height = (PBInt)(((PBLong)((PBDragObject)lb_font_for).Y) - ((PBLong)((PBDragObject)gb_logo_fonts).Y) + ((PBLong)((PBDragObject)lb_font_for).Height) + ((PBLong)PBSystemFunctions.PixelsToUnits((PBInt)10, new PBConvertTypeValue(PBConvertType.YPixelsToUnits))));
		((PBDragObject)gb_compinfo).Y = (PBInt)(((PBLong)((PBDragObject)gb_logo_fonts).Y) + ((PBLong)((PBDragObject)gb_logo_fonts).Height) + ((PBLong)PBSystemFunctions.PixelsToUnits((PBInt)4, new PBConvertTypeValue(PBConvertType.YPixelsToUnits))));
		((PBDragObject)cbx_comp_name).Y = (PBInt)(((PBLong)((PBDragObject)gb_compinfo).Y) + ((PBLong)PBSystemFunctions.PixelsToUnits((PBInt)20, new PBConvertTypeValue(PBConvertType.YPixelsToUnits))));
		((PBDragObject)cbx_phone).Y = ((PBDragObject)cbx_comp_name).Y;
		((PBDragObject)cbx_comp_addr).Y = (PBInt)(((PBLong)((PBDragObject)cbx_comp_name).Y) + ((PBLong)((PBDragObject)cbx_comp_name).Height) + ((PBLong)PBSystemFunctions.PixelsToUnits((PBInt)6, new PBConvertTypeValue(PBConvertType.YPixelsToUnits))));
		((PBDragObject)cbx_email).Y = ((PBDragObject)cbx_comp_addr).Y;
		((PBDragObject)cbx_fax).Y = (PBInt)(((PBLong)((PBDragObject)cbx_comp_addr).Y) + ((PBLong)((PBDragObject)cbx_comp_addr).Height) + ((PBLong)PBSystemFunctions.PixelsToUnits((PBInt)6, new PBConvertTypeValue(PBConvertType.YPixelsToUnits))));
		((PBDragObject)cbx_website).Y = ((PBDragObject)cbx_fax).Y;
	}

	[Sybase.PowerBuilder.PBFunction("uf_ischangesoccured", new string[] {  }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Event)]
	public virtual PBBoolean uf_ischangesoccured()
	{
		// Within this code, ib_changed is set only by uf_company_info_visible after a successful
		// save.
		return ib_changed;
	}

	[Sybase.PowerBuilder.PBFunction("uf_setfontproperty", new string[] { "string", "string", "string" }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Event)]
	public virtual void uf_setfontproperty(PBString as_object, PBString as_param, PBString as_value)
	{
		// Maps the display names shown to the user onto report object names. Any name not listed
		// is passed through unchanged. The same table appears in uf_getfontproperty, so the two
		// must be kept in step.
		switch ((string)as_object)
		{
			case "Title" :
				as_object = "txn_title";
				break;
			case "Company Name" :
				as_object = "comp_name";
				break;
			case "Company Address" :
				as_object = "comp_addr";
				break;
			case "Labels" :
				as_object = "label_";
				break;
			case "Data" :
				as_object = "data_";
				break;
			case "Subtotal Label" :
				as_object = "subtotal_";
				break;
			case "Total Label" :
				as_object = "total_";
				break;
		}

		c__imdesktop.GetCurrentApplication().sqlca.setreportparametergroup(is_templateid, as_object, as_param, as_value);
		if (!(bool)c__gf_checksql.gf_checksql("", 1)) { }
	}

	[Sybase.PowerBuilder.PBFunction("uf_company_info_visible", new string[] { "string", "boolean" }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Event)]
	public virtual void uf_company_info_visible(PBString as_object, PBBoolean ab_value)
	{
		// Visibility is stored as the string "0" or "1".
		PBString ls_visible = (PBString)"0";
		if ((bool)ab_value) ls_visible = (PBString)"1";
		c__imdesktop.GetCurrentApplication().sqlca.setreportparametergroup(is_templateid, as_object, "Visible", ls_visible);
		// If the parameter write fails, the method returns before marking a change or refreshing
		// the preview.
		if (!(bool)c__gf_checksql.gf_checksql("", 1)) return;
		ib_changed = true;
		((PBDragObject)dw_preview).SetRedraw(false);
		// Redraw is turned off while the preview is rebuilt. On failure it is restored before
		// ue_back runs, and the final SetRedraw(true) runs in either case.
		if (!(bool)c__gf_preview_full.gf_preview_full<c__dw_preview>(ref dw_preview, is_templateid, p_1))
		{
			((PBDragObject)dw_preview).SetRedraw(true);
			ue_back();
		}

		((PBDragObject)dw_preview).SetRedraw(true);
	}

	[Sybase.PowerBuilder.PBFunction("uf_getfontproperty", new string[] { "string", "string", "string" }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Event)]
	public virtual PBString uf_getfontproperty(PBString as_object, PBString as_param, PBString as_defvalue)
	{
		PBString ls_value = (PBString)"";
		// Uses the same name mapping as uf_setfontproperty.
		switch ((string)as_object)
		{
			case "Title" :
				as_object = "txn_title";
				break;
			case "Company Name" :
				as_object = "comp_name";
				break;
			case "Company Address" :
				as_object = "comp_addr";
				break;
			case "Labels" :
				as_object = "label_";
				break;
			case "Data" :
				as_object = "data_";
				break;
			case "Subtotal Label" :
				as_object = "subtotal_";
				break;
			case "Total Label" :
				as_object = "total_";
				break;
		}

		// as_defvalue is handed to the lookup together with the object and parameter names.
		ls_value = c__imdesktop.GetCurrentApplication().sqlca.getdefaultreportparameter(is_templateid, as_object, as_param, as_defvalue);
		// A failed check returns an empty string, not as_defvalue.
		if (!(bool)c__gf_checksql.gf_checksql("", 1)) return (PBString)"";
		return ls_value;
	}

	[Sybase.PowerBuilder.PBFunction("uf_preview", new string[] {  }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Event)]
	public virtual void uf_preview()
	{
		((PBDragObject)dw_preview).SetRedraw(false);
		// Uses gf_preview rather than gf_preview_full, and ignores its result.
		c__gf_preview.gf_preview<c__dw_preview>(ref dw_preview, is_templateid, p_1);
		((PBDragObject)dw_preview).SetRedraw(true);
	}

	[Sybase.PowerBuilder.PBFunction("uf_set_zoom", new string[] {  }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Event)]
	public virtual void uf_set_zoom()
	{
		// SelectItem returns 0 when the typed zoom is not in the list, and the list then shows
		// "Custom". For example, typing 137 when it is not a listed item selects "Custom".
		if ((bool)(ddlb_zoom.SelectItem(((PBMultiLineEdit)em_zoom).Text, 1) == 0))
		{
			ddlb_zoom.SelectItem("Custom", 1);
		}

		// Walks the dynamic path datawindow.print.preview.zoom on the preview object and sets it
		// to the integer value of em_zoom's text.
		PBAny la_datawindow = ((PBExtObject)dw_preview.Object)["datawindow", PBBoolean.False];
		PBAny la_print = ((PBExtObject)(object)la_datawindow.Value)["print", PBBoolean.False];
		((PBExtObject)(object)((PBExtObject)(object)la_print.Value)["preview", PBBoolean.False].Value)["zoom"] = (PBAny)PBSystemFunctions.Integer((PBAny)((PBMultiLineEdit)em_zoom).Text);
		// The zoom is saved as the raw text from em_zoom.
		c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(is_templateid, "report.zoom", ((PBMultiLineEdit)em_zoom).Text);
		if (!(bool)c__gf_checksql.gf_checksql("", 0)) ue_back();
	}

	[Sybase.PowerBuilder.PBFunction("uf_preview_full", new string[] {  }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Event)]
	public virtual void uf_preview_full()
	{
		((PBDragObject)dw_preview).SetRedraw(false);
		if (!(bool)c__gf_preview_full.gf_preview_full<c__dw_preview>(ref dw_preview, is_templateid, p_1))
		{
			((PBDragObject)dw_preview).SetRedraw(true);
			ue_back();
		}
		else
		{
			((PBDragObject)dw_preview).SetRedraw(true);
		}
	}

	[Sybase.PowerBuilder.PBFunction("uf_modify", new string[] { "ref datawindow", "string" }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Event)]
	public virtual PBBoolean uf_modify_Sybase_PowerBuilder_Win_PBDataWindow<T0>(ref T0 adw_modify, PBString as_modify) where T0 : Sybase.PowerBuilder.Win.PBDataWindow
	{
		PBString ls_errors = PBString.DefaultValue;
		// Modify returns an empty string on success and error text otherwise.
		ls_errors = adw_modify.Modify(as_modify);
		if ((bool)(ls_errors != ""))
		{
			// The message shows the modify expression that failed, not the error text returned.
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Error", "Error modify report:" + as_modify);
			return false;
		}

		return true;
	}

	[Sybase.PowerBuilder.PBFunction("uf_set_papersize", new string[] {  }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Event)]
	public virtual void uf_set_papersize()
	{
		PBInt ll_index = PBInt.DefaultValue;
		// An empty selection changes nothing.
		if ((bool)c__gf_empty.gf_empty(ddlb_papersize.Text)) return;
		// FindItem gives a 1-based position, so index - 1 becomes the paper size code. For
		// example, the third item produces Paper.Size=2.
		ll_index = ddlb_papersize.FindItem(ddlb_papersize.Text, 0);
		if ((bool)(ll_index > 0))
		{
			// Every item except the last maps straight to a size code. The last item is handled as
			// a custom page.
			if ((bool)((PBLong)ll_index != PBSystemFunctions.UpperBound((PBAny)(PBArray)ddlb_papersize.Item)))
			{
				// The parameter is saved only when the preview accepts the Modify.
				if ((bool)(dw_preview.Modify("DataWindow.Print.Paper.Size=" + PBSystemFunctions.String((PBAny)((PBLong)ll_index - 1))) == ""))
				{
					c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(is_templateid, "report.papersize", PBSystemFunctions.String((PBAny)((PBLong)ll_index - 1)));
					if (!(bool)c__gf_checksql.gf_checksql("", 0)) ue_back();
				}
			}
			else if ((bool)uf_modify_Sybase_PowerBuilder_Win_PBDataWindow(ref dw_preview, "DataWindow.Print.Paper.Size=256") && (bool)uf_modify_Sybase_PowerBuilder_Win_PBDataWindow(ref dw_preview, "DataWindow.Print.CustomPage.Width=50") && (bool)uf_modify_Sybase_PowerBuilder_Win_PBDataWindow(ref dw_preview, "DataWindow.Print.CustomPage.Length=1000"))
			{
				// The custom page is size 256 with width 50 and length 1000. Because of the &&
				// chain, the first Modify that fails stops the sequence, and nothing is saved.
				c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(is_templateid, "report.papersize", "256");
				if (!(bool)c__gf_checksql.gf_checksql("", 0)) ue_back();
			}
		}
	}

	[Sybase.PowerBuilder.PBFunction("uf_set_orientation", new string[] {  }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Event)]
	public virtual void uf_set_orientation()
	{
		PBInt ll_index = PBInt.DefaultValue;
		if ((bool)c__gf_empty.gf_empty(ddlb_orientation.Text)) return;
		ll_index = ddlb_orientation.FindItem(ddlb_orientation.Text, 0);
		// With && short-circuiting, Modify runs only when the text was found. The orientation code
		// is the list position minus one.
		if ((bool)(ll_index > 0) && (bool)(dw_preview.Modify("DataWindow.Print.Orientation=" + PBSystemFunctions.String((PBAny)((PBLong)ll_index - 1))) == ""))
		{
			c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(is_templateid, "report.orientation", PBSystemFunctions.String((PBAny)((PBLong)ll_index - 1)));
			if (!(bool)c__gf_checksql.gf_checksql("", 0)) ue_back();
		}
	}

	[Sybase.PowerBuilder.PBFunction("uf_print", new string[] {  }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Event)]
	public virtual void uf_print()
	{
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_prnt_id = PBLong.DefaultValue;
		ll_row = dw_preview.RowCount();
		// An empty preview is reported to the user, and nothing is printed.
		if ((bool)(ll_row < 1))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Attention", "There is no data to print");
			return;
		}

		// A negative result from PrintSetUp ends printing before any job is opened.
		if ((bool)((PBLong)Sybase.PowerBuilder.Win.PBSystemFunctions.PrintSetUp() < 0)) return;
		// The print job is named from the template's report.name parameter followed by " Preview".
		ll_prnt_id = PBSystemFunctions.PrintOpen(c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(is_templateid, "report.name") + " Preview");
		if ((bool)(ll_prnt_id < 0)) return;
		ll_row = (PBLong)Sybase.PowerBuilder.Win.PBSystemFunctions.PrintDataWindow(ll_prnt_id, (PBDataWindow)dw_preview);
		// The job opened above is closed after PrintDataWindow.
		PBSystemFunctions.PrintClose(ll_prnt_id);
	}
}
