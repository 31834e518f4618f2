/*
 * Reads report templates from the Report table and shows them in a preview DataWindow.
 * gf_getreportdatawindow and gf_getreportpreviewparameters run the same two selects: first the id
 * and default flag of the in-use report for a transaction type and size, then the id of its root
 * report, and each select is checked with gf_checksql. gf_preview and gf_preview_full load a
 * template's settings into a datastore, apply each DataWindow setting with Modify and set the
 * zoom. Both then call gf_setcompanylogo, which writes the stored logo blob next to the executable
 * and fits it into the comp_logo object. gf_updatereportbarcode rewrites the barcode column row by
 * row, and all database work goes through the application's sqlca transaction.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;

[PBGroup("gf_getreportdatawindow", PBGroupType.Function, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\reports.pbl", null)]
public class c__gf_getreportdatawindow : PBFunction_Object
{
	[PBFunction("gf_getreportdatawindow", new string[] { "string", "string", "ref integer", "ref string", "ref string" }, PBModifier.Public, PBFunctionType.Function)]
	public static PBBoolean gf_getreportdatawindow(PBString as_txntype, PBString as_reportsize, ref PBInt ai_isdefault, ref PBString as_reportid, ref PBString as_datawindow)
	{
		// The select fills this array, not the ref parameters, so its two slots are read back into
		// ai_isdefault and as_reportid once it returns.
		IPBValue[] receiveVars = new IPBValue[] { ai_isdefault, as_reportid };
		IPBValue[] outputVars;
		// The statement text is split where the two bound values go. Transaction type and size are
		// compared upper-cased, so "Invoice" matches "INVOICE", and only rows with inUse = 1 are
		// read.
		PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis,
			new DBStatement(
				new DBStatement(new string[] { 
					"select \"isDefault\",\"ListID\" "+
					"    from \"Report\" "+
					"   where Upper (\"TxnType\")= Upper (",
					")"+
					"   and Upper (\"Size\")= Upper (",
					")"+
					"   and \"inUse\" = 1 "
				}, new IPBValue[] { as_txntype, as_reportsize }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) })
		, new IPBValue[] { as_txntype, as_reportsize }
		, receiveVars, new PBDataType[] { PBDataType.Numeric, PBDataType.String }, (PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
		ai_isdefault = (PBInt) receiveVars[0];
		as_reportid = (PBString) receiveVars[1];
		// If the first select fails the check, ai_isdefault is forced to 1 and the function
		// returns false without running the second lookup.
		if (!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
		{
			ai_isdefault = new PBInt(1);
			return new PBBoolean(false);
		}
		outputVars = new IPBValue[] { as_datawindow };
		// The second lookup uses the same type and size but the row flagged isRoot, so
		// as_datawindow can hold a different ListID from as_reportid.
		PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis,
			new DBStatement(
				new DBStatement(new string[] { 
					"select \"ListID\" "+
					"    from \"Report\" "+
					"   where Upper (\"TxnType\")= Upper (",
					")"+
					"   and Upper (\"Size\")= Upper (",
					")"+
					"   and \"isRoot\" = 1 "
				}, new IPBValue[] { as_txntype, as_reportsize }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) })
		, new IPBValue[] { as_txntype, as_reportsize }
		, outputVars, new PBDataType[] { PBDataType.String }, (PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
		as_datawindow = (PBString) outputVars[0];
		if (!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
		{
			ai_isdefault = new PBInt(1);
			return new PBBoolean(false);
		}
		// True only when both selects have passed gf_checksql.
		return new PBBoolean(true);
	}
}

[PBGroup("gf_getreportparameter", PBGroupType.Function, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\reports.pbl", null)]
public class c__gf_getreportparameter : PBFunction_Object
{
	[PBFunction("getreportparameter", new string[] { "string", "string" }, PBModifier.Public, PBFunctionType.Function)]
	public static PBString getreportparameter(PBString as_report_id, PBString as_param)
	{
		// Returns an empty string whatever the arguments.
		return new PBString("");
	}

	/// <summary>
	/// The value of a report parameter in a datastore of the report's settings (columns name and
	/// value, as d_report_settings_export); the name is matched without regard to case. An
	/// unknown name gives "".
	/// </summary>
	[PBFunction("gf_getreportparameter", new string[] { "ref datastore", "string" }, PBModifier.Public, PBFunctionType.Function)]
	public static PBString gf_getreportparameter<T>(ref T ads_parameter, PBString as_param)
		where T : Sybase.PowerBuilder.PBDataStore
	{
		PBLong ll_row = PBLong.DefaultValue;
		// Builds a Find expression such as upper(name) = 'REPORT.ZOOM', searched from row 1 to the
		// last row. Single quotes in the name are passed to gf_replace with ~' so that they can
		// sit inside the quoted literal.
		ll_row = ads_parameter.Find(new PBString("upper(name) = '") + Sybase.PowerBuilder.PBSystemFunctions.Upper(c__gf_replace.gf_replace(as_param, new PBString("'"), new PBString("~'"))) + new PBString("'"), new PBLong(1), ads_parameter.RowCount());
		// Find gives 0 when no row matches and a negative number on error, and both give "".
		if (ll_row <= new PBLong(0))
		{
			return new PBString("");
		}
		return ads_parameter.GetItemString(ll_row, new PBString("value"));
	}
}

[PBGroup("gf_getreportpreviewparameters", PBGroupType.Function, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\reports.pbl", null)]
public class c__gf_getreportpreviewparameters : PBFunction_Object
{
	[PBFunction("gf_getreportpreviewparameters", new string[] { "string", "string", "ref integer", "ref string", "ref string" }, PBModifier.Public, PBFunctionType.Function)]
	public static PBBoolean gf_getreportpreviewparameters(PBString as_txntype, PBString as_reportsize, ref PBInt ai_isdefault, ref PBString as_reportid, ref PBString as_datawindow)
	{
		// Same two selects, read-back order and failure handling as gf_getreportdatawindow:
		// isdefault becomes 1 and the result is false when either check fails.
		IPBValue[] receiveVars = new IPBValue[] { ai_isdefault, as_reportid };
		IPBValue[] outputVars;
		PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis,
			new DBStatement(
				new DBStatement(new string[] { 
					"select \"isDefault\",\"ListID\" "+
					"    from \"Report\" "+
					"   where Upper (\"TxnType\")= Upper (",
					")"+
					"   and Upper (\"Size\")= Upper (",
					")"+
					"   and \"inUse\" = 1 "
				}, new IPBValue[] { as_txntype, as_reportsize }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) })
		, new IPBValue[] { as_txntype, as_reportsize }
		, receiveVars, new PBDataType[] { PBDataType.Numeric, PBDataType.String }, (PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
		ai_isdefault = (PBInt) receiveVars[0];
		as_reportid = (PBString) receiveVars[1];
		if (!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
		{
			ai_isdefault = new PBInt(1);
			return new PBBoolean(false);
		}
		outputVars = new IPBValue[] { as_datawindow };
		PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis,
			new DBStatement(
				new DBStatement(new string[] { 
					"select \"ListID\" "+
					"    from \"Report\" "+
					"   where Upper (\"TxnType\")= Upper (",
					")"+
					"   and Upper (\"Size\")= Upper (",
					")"+
					"   and \"isRoot\" = 1 "
				}, new IPBValue[] { as_txntype, as_reportsize }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) })
		, new IPBValue[] { as_txntype, as_reportsize }
		, outputVars, new PBDataType[] { PBDataType.String }, (PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
		as_datawindow = (PBString) outputVars[0];
		if (!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
		{
			ai_isdefault = new PBInt(1);
			return new PBBoolean(false);
		}
		return new PBBoolean(true);
	}
}

[PBGroup("gf_prepare_print", PBGroupType.Function, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\reports.pbl", null)]
public class c__gf_prepare_print : PBFunction_Object
{
}

[PBGroup("gf_preview", PBGroupType.Function, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\reports.pbl", null)]
public class c__gf_preview : PBFunction_Object
{
	/// <summary>
	/// Shows a report template in a retrieved preview DataWindow: every stored setting of the
	/// template ("object.property" = value) is applied with Modify, the values' references to
	/// other settings resolved from the template's settings (gf_getevalstring), then the company
	/// logo (gf_setcompanylogo) and the template's zoom. The settings that only drive the
	/// customization lists (.screen, .noshow, .protect, .linkedTo, .order, .default_width) and the
	/// report-level ones (report.*) are not DataWindow properties and are skipped. False when the
	/// settings cannot be read.
	/// </summary>
	[PBFunction("gf_preview", new string[] { "ref datawindow", "string", "picture" }, PBModifier.Public, PBFunctionType.Function)]
	public static PBBoolean gf_preview<T>(ref T adw_preview, PBString as_report_id, PBPicture ap_picture)
		where T : PBDataWindow
	{
		c__uo_datastore lds_parameter = null;
		PBLong ll_row = PBLong.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		PBString ls_value = PBString.DefaultValue;
		// The datastore must have its DataObject and transaction set before Retrieve can run.
		lds_parameter = (c__uo_datastore)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(c__uo_datastore));
		lds_parameter.DataObject = new PBString("d_report_settings_export");
		lds_parameter.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		// On a retrieve error the datastore is destroyed before returning. With zero rows the loop
		// does nothing, but the zoom and logo steps still run and the result is true.
		if (lds_parameter.Retrieve(as_report_id) < new PBLong(0))
		{
			((IPBSession)PBSession.CurrentSession).DestroyObject(lds_parameter);
			return new PBBoolean(false);
		}
		ll_row = new PBLong(1);
		// RowCount is read again on each pass, and rows are numbered from 1.
		while (ll_row <= lds_parameter.RowCount())
		{
			ls_name = lds_parameter.GetItemString(ll_row, new PBString("name"));
			ls_value = lds_parameter.GetItemString(ll_row, new PBString("value"));
			if (gf_isdatawindowsetting(ls_name, ls_value))
			{
				// For a setting t_title.font.face with value Nimbus Sans, the value is resolved by
				// gf_getevalstring and quoted by gf_modifyvalue, so Modify receives
				// t_title.font.face='Nimbus Sans'.
				adw_preview.Modify(ls_name + new PBString("=") + gf_modifyvalue(c__gf_getevalstring.gf_getevalstring<c__uo_datastore, T>(ref lds_parameter, ref adw_preview, ls_value, as_report_id)));
			}
			ll_row += new PBLong(1);
		}
		// The zoom is read from the datastore, so this must come before the datastore is destroyed
		// on the next line.
		gf_setzoom(adw_preview, c__gf_getreportparameter.gf_getreportparameter<c__uo_datastore>(ref lds_parameter, new PBString("report.zoom")));
		((IPBSession)PBSession.CurrentSession).DestroyObject(lds_parameter);
		// The logo's own result is ignored, so a template without a logo still previews with true.
		c__gf_setcompanylogo.gf_setcompanylogo(adw_preview, as_report_id, ap_picture);
		return new PBBoolean(true);
	}

	/// <summary>Whether a stored setting is a DataWindow property that the preview applies.</summary>
	public static PBBoolean gf_isdatawindowsetting(PBString as_name, PBString as_value)
	{
		PBString ls_property = PBString.DefaultValue;
		// A setting is rejected if its name is empty, its value is null, or its name has no dot to
		// separate the object from the property.
		if (c__gf_empty.gf_empty(as_name) || Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_value) || Sybase.PowerBuilder.PBSystemFunctions.Pos(as_name, new PBString(".")) < new PBLong(1))
		{
			return new PBBoolean(false);
		}
		// Only the first dot-separated token is tested, so report.zoom is skipped here while
		// t_report.x passes on.
		if (Sybase.PowerBuilder.PBSystemFunctions.Lower(c__gf_token.gf_token(as_name, new PBString("."), new PBInt(1))) == new PBString("report"))
		{
			return new PBBoolean(false);
		}
		// The property is everything after the first dot, lower-cased. t_1.Screen gives screen and
		// is skipped; t_1.font.face gives font.face and is applied. Because the whole remainder is
		// compared, t_1.font.screen is applied.
		ls_property = Sybase.PowerBuilder.PBSystemFunctions.Lower(Sybase.PowerBuilder.PBSystemFunctions.Mid(as_name, Sybase.PowerBuilder.PBSystemFunctions.Pos(as_name, new PBString(".")) + new PBLong(1)));
		return new PBBoolean(!(ls_property == new PBString("screen") || ls_property == new PBString("noshow") || ls_property == new PBString("protect") || ls_property == new PBString("linkedto") || ls_property == new PBString("order") || ls_property == new PBString("default_width")));
	}

	/// <summary>A setting's value as Modify takes it: in quotes (a face such as "Nimbus Sans" holds a space), unless it is
	/// quoted already as the stored texts are.</summary>
	public static PBString gf_modifyvalue(PBString as_value)
	{
		// A null value is treated as empty and becomes ''.
		string ls_value = as_value.Value ?? "";
		// Tildes are doubled before the quotes are escaped, so the ~ added before each ' is not
		// doubled again. For example, it's becomes 'it~'s' and a~b becomes 'a~~b'. A value that
		// starts with ' or " is returned untouched.
		return ls_value.StartsWith("'") || ls_value.StartsWith("\"") ? as_value : new PBString("'" + ls_value.Replace("~", "~~").Replace("'", "~'") + "'");
	}

	/// <summary>Sets the preview's zoom to a stored percentage; a blank or non-numeric one leaves it.</summary>
	public static void gf_setzoom(PBDataWindow adw_preview, PBString as_zoom)
	{
		// A value of 150 gives DataWindow.Zoom=150, while "" or abc changes nothing.
		if (!c__gf_empty.gf_empty(as_zoom) && Sybase.PowerBuilder.PBSystemFunctions.IsNumber(as_zoom))
		{
			adw_preview.Modify(new PBString("DataWindow.Zoom=") + as_zoom);
		}
	}
}

[PBGroup("gf_preview_full", PBGroupType.Function, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\reports.pbl", null)]
public class c__gf_preview_full : PBFunction_Object
{
	/// <summary>
	/// gf_preview for a template whose settings have changed since its layout was saved: the
	/// same settings are applied, but every reference in a value is read afresh from the
	/// database (gf_getevalstring_full) instead of from the settings loaded at the start.
	/// </summary>
	[PBFunction("gf_preview_full", new string[] { "ref datawindow", "string", "picture" }, PBModifier.Public, PBFunctionType.Function)]
	public static PBBoolean gf_preview_full<T>(ref T adw_preview, PBString as_report_id, PBPicture ap_picture)
		where T : PBDataWindow
	{
		c__uo_datastore lds_parameter = null;
		PBLong ll_row = PBLong.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		PBString ls_value = PBString.DefaultValue;
		lds_parameter = (c__uo_datastore)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(c__uo_datastore));
		lds_parameter.DataObject = new PBString("d_report_settings_export");
		lds_parameter.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		if (lds_parameter.Retrieve(as_report_id) < new PBLong(0))
		{
			((IPBSession)PBSession.CurrentSession).DestroyObject(lds_parameter);
			return new PBBoolean(false);
		}
		ll_row = new PBLong(1);
		while (ll_row <= lds_parameter.RowCount())
		{
			ls_name = lds_parameter.GetItemString(ll_row, new PBString("name"));
			ls_value = lds_parameter.GetItemString(ll_row, new PBString("value"));
			if (c__gf_preview.gf_isdatawindowsetting(ls_name, ls_value))
			{
				// gf_getevalstring_full gets only the DataWindow, value and report id, not the
				// loaded settings datastore.
				adw_preview.Modify(ls_name + new PBString("=") + c__gf_preview.gf_modifyvalue(c__gf_getevalstring_full.gf_getevalstring_full<T>(ref adw_preview, ls_value, as_report_id)));
			}
			ll_row += new PBLong(1);
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(lds_parameter);
		// Unlike gf_preview, the zoom is fetched through sqlca.getreportparameter after the
		// datastore is destroyed, not from the loaded rows.
		c__gf_preview.gf_setzoom(adw_preview, c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(as_report_id, new PBString("report.zoom")));
		c__gf_setcompanylogo.gf_setcompanylogo(adw_preview, as_report_id, ap_picture);
		return new PBBoolean(true);
	}
}

[PBGroup("gf_setcompanylogo", PBGroupType.Function, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\reports.pbl", null)]
public class c__gf_setcompanylogo : PBFunction_Object
{
	[PBFunction("gf_setcompanylogo", new string[] { "datawindow", "string", "picture" }, PBModifier.Public, PBFunctionType.Function)]
	public static PBBoolean gf_setcompanylogo(PBDataWindow adw_preview, PBString as_report_id, PBPicture ap_picture)
	{
		PBInt il_rop = PBInt.DefaultValue;
		PBBlob ll_data = PBBlob.DefaultValue;
		// This start value is replaced on the next assignment by the folder of the running
		// executable.
		PBString ls_directory = new PBString("C:");
		PBString ls_extension = PBString.DefaultValue;
		PBInt ll_height = PBInt.DefaultValue;
		PBInt ll_width = PBInt.DefaultValue;
		PBInt ll_maxheight = PBInt.DefaultValue;
		PBInt ll_maxwidth = PBInt.DefaultValue;
		PBString ls_param = PBString.DefaultValue;
		PBDecimal ldec_ratioimage = new PBDecimal(0);
		PBDecimal ldec_ratio = new PBDecimal(0);
		ls_directory = (PBString) System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
		// Any logo file left in that folder with one of the three extensions is deleted before the
		// current blob is written.
		if (Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(ls_directory + new PBString("\\logo.bmp")))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.FileDelete(ls_directory + new PBString("\\logo.bmp"));
		}
		if (Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(ls_directory + new PBString("\\logo.jpg")))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.FileDelete(ls_directory + new PBString("\\logo.jpg"));
		}
		if (Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(ls_directory + new PBString("\\logo.gif")))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.FileDelete(ls_directory + new PBString("\\logo.gif"));
		}
		IPBValue[] outputVars = new IPBValue[] { ll_data };
		// Reads the Logo blob of the Report row whose ListID is the report id.
		PBSQL.SelectBlob(((PBSessionBase) PBSession.CurrentSession).rtthis,
			new DBStatement(
				new DBStatement(new string[] { 
					"selectblob \"Logo\" "+
					"    from \"Report\" "+
					"   where \"ListID\" = ",
					" "
				}, new IPBValue[] { as_report_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) })
		, new IPBValue[] { as_report_id }
		, outputVars, (PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
		ll_data = (PBBlob) outputVars[0];
		if (!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1)))
		{
			return new PBBoolean(false);
		}
		// A null blob means the template has no logo. Nothing is written and the result is false.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ll_data))
		{
			return new PBBoolean(false);
		}
		// The first four bytes of the blob are passed to gf_getimageextension to pick the file
		// extension used for the written file.
		ls_extension = c__gf_getimageextension.gf_getimageextension(Sybase.PowerBuilder.PBSystemFunctions.BlobMid(ll_data.ToPBBlob(-1), new PBULong(1), new PBULong(4)).ToPBBlob(-1));
		// The file is opened for writing in stream mode with Replace, so an existing file of that
		// name is overwritten.
		il_rop = Sybase.PowerBuilder.Win.PBSystemFunctions.FileOpen(ls_directory + new PBString("\\logo") + ls_extension, new PBFileModeValue(PBFileMode.StreamMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.LockWrite), new PBWriteModeValue(PBWriteMode.Replace));
		Sybase.PowerBuilder.Win.PBSystemFunctions.FileWriteEx(il_rop, ll_data.ToPBBlob(-1));
		Sybase.PowerBuilder.Win.PBSystemFunctions.FileClose(il_rop);
		if (Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(ls_directory + new PBString("\\logo") + ls_extension))
		{
			// The picture is hidden and set to its original size, so the Height and Width read
			// next are the image's own dimensions.
			ap_picture.Visible = false;
			ap_picture.OriginalSize = true;
			ap_picture.PictureName = ls_directory + new PBString("\\logo") + ls_extension;
			ll_height = ap_picture.Height;
			ll_width = ap_picture.Width;
			// The box the logo must fit comes from the comp_logo.height and comp_logo.width
			// parameters, converted with Integer.
			ls_param = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(as_report_id, new PBString("comp_logo.height"));
			c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1));
			ll_maxheight = Sybase.PowerBuilder.PBSystemFunctions.Integer(ls_param);
			ls_param = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(as_report_id, new PBString("comp_logo.width"));
			c__gf_checksql.gf_checksql(new PBString(""), new PBInt(1));
			ll_maxwidth = Sybase.PowerBuilder.PBSystemFunctions.Integer(ls_param);
			ldec_ratioimage.AssignFrom((PBDecimal) ((PBDouble) ll_width / (PBDouble) ll_height));
			ldec_ratio.AssignFrom((PBDecimal) ((PBDouble) ll_maxwidth / (PBDouble) ll_maxheight));
			// The logo keeps its aspect ratio inside the box. A 400×200 image (ratio 2.0) in a
			// 300×300 box (ratio 1.0) takes the else branch and becomes 300×150. A 100×200 image
			// (ratio 0.5) becomes 150×300.
			if (ldec_ratioimage <= ldec_ratio)
			{
				ll_maxwidth = (PBInt) ((PBDecimal) ll_maxheight * ldec_ratioimage);
			}
			else
			{
				ll_maxheight = (PBInt) ((PBDecimal) ll_maxwidth / ldec_ratioimage);
			}
			// The fitted size and the file path are applied to the comp_logo object of the
			// preview, and the path is quoted for Modify.
			adw_preview.Modify(new PBString("comp_logo.width = ") + Sybase.PowerBuilder.PBSystemFunctions.String(ll_maxwidth) + new PBString(""));
			adw_preview.Modify(new PBString("comp_logo.height = ") + Sybase.PowerBuilder.PBSystemFunctions.String(ll_maxheight) + new PBString(""));
			adw_preview.Modify(new PBString("comp_logo.filename = '") + ls_directory + new PBString("\\logo") + ls_extension + new PBString("' "));
		}
		// Also true when the written file cannot be found, in which case the DataWindow is left
		// unchanged.
		return new PBBoolean(true);
	}
}

[PBGroup("gf_setheightline_customize", PBGroupType.Function, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\reports.pbl", null)]
public class c__gf_setheightline_customize : PBFunction_Object
{
}

[PBGroup("gf_setreportparameter", PBGroupType.Function, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\reports.pbl", null)]
public class c__gf_setreportparameter : PBFunction_Object
{
}

[PBGroup("gf_updatereportbarcode", PBGroupType.Function, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\reports.pbl", null)]
public class c__gf_updatereportbarcode : PBFunction_Object
{
	[PBFunction("gf_updatereportbarcode", new string[] { "datawindow" }, PBModifier.Public, PBFunctionType.Function)]
	public static void gf_updatereportbarcode(PBDataWindow adw_preview)
	{
		PBInt i = PBInt.DefaultValue;
		PBInt li_rowcount = PBInt.DefaultValue;
		PBString ls_barcode = PBString.DefaultValue;
		// Each row from 1 to RowCount is visited in turn.
		li_rowcount = (PBInt) adw_preview.RowCount();
		i = 1;
		while (i <= li_rowcount)
		{
			ls_barcode = adw_preview.GetItemString(i, new PBString("barcode_barcode"));
			// Empty barcode cells are left as they are. Any other value is replaced by what
			// gf_getbarcodestring returns for it.
			if (!c__gf_empty.gf_empty(ls_barcode))
			{
				adw_preview.SetItem(i, new PBString("barcode_barcode"), c__gf_getbarcodestring.gf_getbarcodestring(ls_barcode));
			}
			i += 1;
		}
	}
}
