/*
 * Prints barcode labels for bins or items, either through an external label program found in the
 * Windows registry or through the application's own printing in the bins or items child object.
 * The open event reads a parameter structure from the message object, copying its title into
 * ls_print_label_mode and its datastore into ids_param. That mode decides which child object is
 * shown and which file names are built. On Print, uf_read_idautomation_registry is called one or
 * more times and fills is_idautomationpath and is_idautomationversion as shared state; the
 * template file is then checked and its data-file entry rewritten before printing is handed off.
 * Cancel and closequery each destroy ids_param when it is still valid.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;
using PBDataStore = Sybase.PowerBuilder.PBDataStore;

[PBFieldInfoCollectionAttribute(new object[] {"Width", 1161, typeof(PBInt), "Height", 1144, typeof(PBInt), "TitleBar", true, typeof(PBBoolean), "Title", "Print Barcode Label", typeof(PBString), "MinBox", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong), "Icon", "AppIcon!", typeof(PBString), "Center", true, typeof(PBBoolean)})]
[PBGroupAttribute("w_label_selection", PBGroupType.Application, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
public partial class c__w_label_selection : PBWindow
{
	// Child controls built in create and listed in Control; uo_bins starts hidden per its
	// field-info attribute and is shown only in bins_list mode.
	public c__w_label_selection.c__uo_bins uo_bins;
	public c__w_label_selection.c__uo_items uo_items;
	public c__w_label_selection.c__cb_print cb_print;
	public c__w_label_selection.c__cb_cancel cb_cancel;
	// Rows to print, taken from the open parameter and passed to the child object's print calls;
	// it is destroyed by Cancel or closequery.
	[PBVariableAttribute(VariableTypeKind.Instance, "ids_param", null, "w_label_selection", null, null, PBModifier.Public, "")]
	public c__uo_datastore ids_param;

	// Dispatches on the mode: bins_list prints through uo_bins and any other mode through
	// uo_items, and uf_save_size is then called on that same object.
	[PBEventAttribute("ue_print_from_application")]
	public virtual void ue_print_from_application()
	{
		if ((ls_print_label_mode == "bins_list"))
		{
			this.uo_bins.uf_print_from_application(this.ids_param);
			this.uo_bins.uf_save_size();
			return;
		}
		this.uo_items.uf_print_from_application(this.ids_param);
		this.uo_items.uf_save_size();
	}

	// Same dispatch as ue_print_from_application, passing the program path as_path, the template
	// directory and both template names, CSV and XLS variants, built for the current mode and
	// version; no uf_save_size call follows here.
	[PBEventAttribute("ue_print_from_idautomation")]
	public virtual void ue_print_from_idautomation(PBString as_path)
	{
		if ((ls_print_label_mode == "bins_list"))
		{
			this.uo_bins.uf_print_from_idautomation(as_path, this.ids_param, this.uf_get_template_directory(), this.uf_get_barcodes_ida_name_csv(), this.uf_get_barcodes_ida_name_xls());
			return;
		}
		this.uo_items.uf_print_from_idautomation(as_path, this.ids_param, this.uf_get_template_directory(), this.uf_get_barcodes_ida_name_csv(), this.uf_get_barcodes_ida_name_xls());
	}

	// Pro registry entries are tried first, and non-Pro ones only when Pro yields an empty path.
	// An empty result sends the Print button to the application's own printing.
	[PBFunctionAttribute("uf_get_idautomationpath", new string[] {}, PBModifier.Public, PBFunctionType.String)]
	public virtual PBString uf_get_idautomationpath()
	{
		PBString lstr_path = PBString.DefaultValue;

		lstr_path = this.uf_get_idautomationpath_pro();
		if ((c__gf_empty.gf_empty(lstr_path)))
		{
			lstr_path = this.uf_get_idautomationpath_simple();
		}
		return lstr_path;
	}

	// True when the mode's template exists, trying the CSV-named file before the XLS-named one.
	// Both names embed uf_getidautomationversion, so a registry read must have set
	// is_idautomationversion first.
	[PBFunctionAttribute("uf_check_idautomationlabel", new string[] {}, PBModifier.Public, PBFunctionType.Boolean)]
	public virtual PBBoolean uf_check_idautomationlabel()
	{
		PBBoolean lb_valid = PBBoolean.DefaultValue;

		lb_valid = PBSystemFunctions.FileExists(this.uf_get_barcodes_ida_path_csv());
		if ((!lb_valid))
		{
			lb_valid = PBSystemFunctions.FileExists(this.uf_get_barcodes_ida_path_xls());
		}
		return lb_valid;
	}

	// Probes eight key variants with ab_pro false and stops at the first that yields a non-empty
	// path. The order is the 32-bit view before Wow6432Node, DEMO before full, and no middle name
	// before the Barcode middle name.
	[PBFunctionAttribute("uf_get_idautomationpath_simple", new string[] {}, PBModifier.Public, PBFunctionType.String)]
	public virtual PBString uf_get_idautomationpath_simple()
	{
		if ((!this.uf_read_idautomation_registry(false, "", false, true)) && (!this.uf_read_idautomation_registry(true, "", false, true)) && (!this.uf_read_idautomation_registry(false, "", false, false)) && (!this.uf_read_idautomation_registry(true, "", false, false)) && (!this.uf_read_idautomation_registry(false, "Barcode", false, true)) && (!this.uf_read_idautomation_registry(true, "Barcode", false, true)) && (!this.uf_read_idautomation_registry(false, "Barcode", false, false)) && (!this.uf_read_idautomation_registry(true, "Barcode", false, false)))
		{
			return new PBString("");
		}

		// A successful probe leaves its trimmed path in the shared field, and that path is turned
		// into the executable path.
		if ((!c__gf_empty.gf_empty(this.is_idautomationpath)))
		{
			return this.uf_prepare_idautomation_path(false);
		}
		return new PBString("");
	}

	// Same eight-step probe as uf_get_idautomationpath_simple but with ab_pro true, so Pro keys
	// are searched and the executable name gets the Pro suffix.
	[PBFunctionAttribute("uf_get_idautomationpath_pro", new string[] {}, PBModifier.Public, PBFunctionType.String)]
	public virtual PBString uf_get_idautomationpath_pro()
	{
		if ((!this.uf_read_idautomation_registry(false, "", true, true)) && (!this.uf_read_idautomation_registry(true, "", true, true)) && (!this.uf_read_idautomation_registry(false, "", true, false)) && (!this.uf_read_idautomation_registry(true, "", true, false)) && (!this.uf_read_idautomation_registry(false, "Barcode", true, true)) && (!this.uf_read_idautomation_registry(true, "Barcode", true, true)) && (!this.uf_read_idautomation_registry(false, "Barcode", true, false)) && (!this.uf_read_idautomation_registry(true, "Barcode", true, false)))
		{
			return new PBString("");
		}

		if ((!c__gf_empty.gf_empty(this.is_idautomationpath)))
		{
			return this.uf_prepare_idautomation_path(true);
		}
		return new PBString("");
	}

	// Points the CSV-named template's ExternalDataFileSpec entry at the data file from
	// uf_get_barcodes_csv_path. The whole template is read as text, the first match of
	// is_csv_file_spec is replaced, and the result is written back in replace mode. Returns false
	// when the template cannot be opened or yields no text. Returns true after a rewrite and also
	// when the pattern is absent.
	[PBFunctionAttribute("uf_setexternaldatasourcepath", new string[] {}, PBModifier.Public, PBFunctionType.Boolean)]
	public virtual PBBoolean uf_setexternaldatasourcepath()
	{
		PBString lstr_csv_path = PBString.DefaultValue;

		PBInt li_handle = PBInt.DefaultValue;

		PBLong ll_rows = PBLong.DefaultValue;

		PBString lstr_csv = PBString.DefaultValue;

		// Matched literally as the key followed by an empty pair of quotes; a template whose entry
		// already holds a path does not match and is left unchanged.
		PBString is_csv_file_spec = @"ExternalDataFileSpec=""""";
		PBString ls_new_line = PBString.DefaultValue;

		PBString ls_formatted_string = PBString.DefaultValue;

		PBLong ll_position = PBLong.DefaultValue;


		lstr_csv_path = this.uf_get_barcodes_ida_path_csv();
		// Size in bytes. The read below runs only when it is under 32767; otherwise lstr_csv stays
		// empty and the method returns false.
		ll_rows = PBSystemFunctions.FileLength64(lstr_csv_path);
		li_handle = PBSystemFunctions.FileOpen(lstr_csv_path, PBFileMode.TextMode);
		if ((li_handle == -1))
		{
			return false;
		}

		if ((ll_rows < 32767))
		{
			PBSystemFunctions.FileRead(li_handle, ref lstr_csv);
		}

		// The handle is closed before the content check, so the early return does not leave the
		// file open.
		PBSystemFunctions.FileClose(li_handle);
		if ((c__gf_empty.gf_empty(lstr_csv)))
		{
			return false;
		}

		// Example: with template directory D and CSV name N, the new entry is
		// ExternalDataFileSpec="D\N".
		ls_new_line = @"ExternalDataFileSpec=""" + this.uf_get_barcodes_csv_path() + @"""";
		ll_position = PBSystemFunctions.Pos(lstr_csv, is_csv_file_spec);
		if ((ll_position < 1))
		{
			return true;
		}

		// Exactly Len(is_csv_file_spec) characters are swapped starting at the match, so only the
		// empty entry changes and the surrounding text is kept.
		ls_formatted_string = PBSystemFunctions.Replace(lstr_csv, ll_position, PBSystemFunctions.Len(is_csv_file_spec), ls_new_line);
		// Reopened for writing with a write lock in replace mode, so the edited text overwrites
		// the old content.
		li_handle = PBSystemFunctions.FileOpen(lstr_csv_path, PBFileMode.TextMode, PBFileAccess.Write, PBFileLock.LockWrite, PBWriteMode.Replace);
		if ((li_handle == -1))
		{
			return false;
		}

		PBSystemFunctions.FileWrite(li_handle, ls_formatted_string);
		PBSystemFunctions.FileClose(li_handle);
		return true;
	}

	// Only 2013 and 2015 pass through; any other value gives an empty string, and the template
	// names then carry no version part.
	[PBFunctionAttribute("uf_getidautomationversion", new string[] {}, PBModifier.Public, PBFunctionType.String)]
	public virtual PBString uf_getidautomationversion()
	{
		if (((is_idautomationversion == "2013") | (is_idautomationversion == "2015")))
		{
			return this.is_idautomationversion;
		}

		return new PBString("");
	}

	// Data file name from application globals: the bins variant for bins_list and the items
	// variant for every other mode.
	[PBFunctionAttribute("uf_get_barcodes_csv_name", new string[] {}, PBModifier.Public, PBFunctionType.String)]
	public virtual PBString uf_get_barcodes_csv_name()
	{
		PBString ls_name = PBString.DefaultValue;


		if ((ls_print_label_mode == "bins_list"))
		{
			ls_name = c__imdesktop.GetCurrentApplication().gs_binsbarcodescsv;
		}
		else
		{
			ls_name = c__imdesktop.GetCurrentApplication().gs_barcodescsv;
		}

		return ls_name;
	}

	// Template directory, a backslash, then the mode's CSV name; this is the value written into
	// the ExternalDataFileSpec entry.
	[PBFunctionAttribute("uf_get_barcodes_csv_path", new string[] {}, PBModifier.Public, PBFunctionType.String)]
	public virtual PBString uf_get_barcodes_csv_path()
	{
		PBString ls_path = PBString.DefaultValue;

		PBString ls_directory = PBString.DefaultValue;


		ls_directory = this.uf_get_template_directory();
		ls_path = ls_directory + @"\" + this.uf_get_barcodes_csv_name();
		return ls_path;
	}

	// Takes the shared Documents folder from the Windows registry and appends a fixed vendor
	// folder and the application's cappname. When the registry read fails the result is empty, and
	// callers then build paths that begin with a bare backslash.
	[PBFunctionAttribute("uf_get_template_directory", new string[] {}, PBModifier.Public, PBFunctionType.String)]
	public virtual PBString uf_get_template_directory()
	{
		PBString ls_directory = PBString.DefaultValue;

		PBInt li_rtn = PBInt.DefaultValue;


		// RegistryGet returns 1 on success; any other result means ls_directory was not read.
		li_rtn = PBSystemFunctions.RegistryGet(@"HKEY_LOCAL_MACHINE\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", "Common Documents", PBRegistryValueType.String, ref ls_directory);
		if ((li_rtn != 1))
		{
			return new PBString("");
		}

		return ls_directory + @"\Galbevex Group\" + c__imdesktop.GetCurrentApplication().cappname;
	}

	// Looks up one installation and stores its uninstall command in is_idautomationpath and its
	// version in is_idautomationversion. Returns true when the trimmed path is non-empty. The key
	// name is built from the flags; if that yields nothing, two fixed key names under the same
	// Uninstall branch are tried in turn. Example: ab_x64 true, as_middle_name Barcode, ab_pro
	// true and ab_demo false give SOFTWARE\Wow6432Node\...\Uninstall\<fixed prefix>Barcode Label
	// Software Pro.
	[PBFunctionAttribute("uf_read_idautomation_registry", new string[] {"boolean", "string", "boolean", "boolean"}, PBModifier.Public, PBFunctionType.Boolean)]
	public virtual PBBoolean uf_read_idautomation_registry(PBBoolean ab_x64, PBString as_middle_name, PBBoolean ab_pro, PBBoolean ab_demo)
	{
		PBString ls_path = @"HKEY_LOCAL_MACHINE\SOFTWARE\";

		PBString ls_registry = @"Microsoft\Windows\CurrentVersion\Uninstall\IDAutomation.com ";

		PBString ls_x64 = @"";

		PBString ls_pro = @"";

		PBString ls_demo = @"";

		if (ab_x64) //true then
		{
			// Wow6432Node selects the 32-bit registry view on 64-bit Windows.
			ls_x64 = @"Wow6432Node\";
		}

		if ((!c__gf_empty.gf_empty(as_middle_name)))
		{
			// The trailing space separates the middle word from the fixed Label Software part; an
			// empty middle name adds nothing.
			as_middle_name = (as_middle_name + " ");
		}

		if (ab_pro)
		{
			ls_pro = " Pro";
		}

		if (ab_demo)
		{
			ls_demo = " DEMO";
		}

		// Both shared fields are cleared first, so the result reflects only this call's lookups.
		is_idautomationpath = "";
		is_idautomationversion = "";
		PBSystemFunctions.RegistryGet((ls_path + ls_x64 + ls_registry + as_middle_name + "Label Software" + ls_pro + ls_demo), "UninstallString", PBRegistryValueType.String, ref is_idautomationpath);
		PBSystemFunctions.RegistryGet((ls_path + ls_x64 + ls_registry + as_middle_name + "Label Software" + ls_pro + ls_demo), "DisplayVersion", PBRegistryValueType.String, ref is_idautomationversion);
		// A null read becomes an empty string, so Trim and gf_empty work on a real value.
		if (((bool)PBSystemFunctions.IsNull(is_idautomationpath)))
		{
			is_idautomationpath = @"";
		}

		is_idautomationpath = PBSystemFunctions.Trim(is_idautomationpath);
		// First fallback: a fixed key name under the same Uninstall branch, chosen by ab_pro and
		// still honouring ab_x64.
		if ((c__gf_empty.gf_empty(is_idautomationpath)))
		{
			ls_path = ls_path + ls_x64 + @"Microsoft\Windows\CurrentVersion\Uninstall\";
			if ((ab_pro == true))
			{
				ls_path = ls_path + @"{E20957AE-CE8F-4242-A4DF-3CAE3808066C}_is1";
			}
			else
			{
				ls_path = ls_path + @"{AF544C0F-E8CF-4DD3-84DA-5BCE6B6813F4}_is1";
			}

			PBSystemFunctions.RegistryGet(ls_path, "UninstallString", PBRegistryValueType.String, ref is_idautomationpath);
			PBSystemFunctions.RegistryGet(ls_path, "DisplayVersion", PBRegistryValueType.String, ref is_idautomationversion);
		}

		// Second fallback, reached only when the first one also left the path empty.
		if ((c__gf_empty.gf_empty(is_idautomationpath)))
		{
			ls_path = @"HKEY_LOCAL_MACHINE\SOFTWARE\" + ls_x64 + @"Microsoft\Windows\CurrentVersion\Uninstall\";
			if ((ab_pro == true))
			{
				ls_path = ls_path + @"{E8D58DA6-A93A-4551-A1D2-6D74D8634C38}_is1";
			}
			else
			{
				ls_path = ls_path + @"{E8D58DA6-A93A-4551-A1D2-6D74D8634C38}_is1";
			}

			PBSystemFunctions.RegistryGet(ls_path, "UninstallString", PBRegistryValueType.String, ref is_idautomationpath);
			PBSystemFunctions.RegistryGet(ls_path, "DisplayVersion", PBRegistryValueType.String, ref is_idautomationversion);
		}

		if (((bool)PBSystemFunctions.IsNull(is_idautomationpath)))
		{
			is_idautomationpath = @"";
		}

		is_idautomationpath = PBSystemFunctions.Trim(is_idautomationpath);
		// This result drives the short-circuit chains in the simple and pro lookups.
		return !c__gf_empty.gf_empty(is_idautomationpath);
	}

	// Turns the uninstall command into the path of the label program's executable. A leading quote
	// is detected, and a closing quote is appended at the end when one was there. For version 2015
	// a fixed-length uninstaller tail is cut off. For other versions everything up to the last
	// backslash is kept, and the Demo executable name is used when that file exists.
	[PBFunctionAttribute("uf_prepare_idautomation_path", new string[] {"boolean"}, PBModifier.Public, PBFunctionType.String)]
	public virtual PBString uf_prepare_idautomation_path(PBBoolean ab_pro)
	{
		PBString ls_path = PBString.DefaultValue;

		PBBoolean lb_truncated = PBBoolean.DefaultValue;

		PBString ls_pro = @"";

		PBString ls_demo = PBString.DefaultValue;


		if ((ab_pro == true))
		{
			ls_pro = " Pro";
		}

		if ((is_idautomationversion == "2015"))
		{
			ls_path = is_idautomationpath;
			// lb_truncated records a quoted command; the removed tail includes the closing quote,
			// so one is added back below.
			lb_truncated = (PBSystemFunctions.Left(ls_path, 1) == "\"");
			// The tail measured here is 24 characters, so a 50-character command keeps its first
			// 26 before the executable name is appended.
			ls_path = PBSystemFunctions.Left(ls_path, (PBSystemFunctions.Len(ls_path) - PBSystemFunctions.Len("Uninstall\\unins000l.exe\"")));
			ls_path = (ls_path + @"\IDAutomation Barcode Label Software" + ls_pro + ".exe");
			if (lb_truncated)
			{
				ls_path = (ls_path + @"""");
			}
		}
		else
		{
			ls_path = is_idautomationpath;
			lb_truncated = (PBSystemFunctions.Left(ls_path, 1) == "\"");
			// LastPos finds the last backslash and Left keeps it, so the file name can be appended
			// directly.
			ls_path = PBSystemFunctions.Left(ls_path, PBSystemFunctions.LastPos(ls_path, "\\"));
			ls_demo = (ls_path + @"IDAutomation Barcode Label Software" + ls_pro + " - Demo.exe");
			if (lb_truncated)
			{
				// The opening quote is dropped from the probe path only, so FileExists sees a path
				// without it; ls_path itself keeps the quote.
				ls_demo = PBSystemFunctions.Right(ls_demo, (PBSystemFunctions.Len(ls_demo) - 1));
			}

			// The Demo executable is chosen only when it exists on disk; otherwise the
			// full-version name is used.
			if ((PBSystemFunctions.FileExists(ls_demo)))
			{
				ls_demo = ("IDAutomation Barcode Label Software" + ls_pro + " - Demo.exe");
			}
			else
			{
				ls_demo = ("IDAutomation Barcode Label Software" + ls_pro + ".exe");
			}

			ls_path = (ls_path + ls_demo);
			if (lb_truncated)
			{
				ls_path = (ls_path + @"""");
			}
		}

		return ls_path;
	}

	// Mode's global prefix, then the version from uf_getidautomationversion, then the gs_ida
	// suffix; for example prefix P, version 2015 and suffix S give P2015S, and an unsupported
	// version gives PS.
	[PBFunctionAttribute("uf_get_barcodes_ida_name_csv", new string[] {}, PBModifier.Public, PBFunctionType.String)]
	public virtual PBString uf_get_barcodes_ida_name_csv()
	{
		PBString ls_name = PBString.DefaultValue;


		if ((ls_print_label_mode == "bins_list"))
		{
			ls_name = c__imdesktop.GetCurrentApplication().gs_binsbarcodesida + uf_getidautomationversion() + c__imdesktop.GetCurrentApplication().gs_ida;
		}
		else
		{
			ls_name = c__imdesktop.GetCurrentApplication().gs_barcodesida + uf_getidautomationversion() + c__imdesktop.GetCurrentApplication().gs_ida;
		}

		return ls_name;
	}

	// CSV-variant template path, checked by uf_check_idautomationlabel and rewritten by
	// uf_setexternaldatasourcepath.
	[PBFunctionAttribute("uf_get_barcodes_ida_path_csv", new string[] {}, PBModifier.Public, PBFunctionType.String)]
	public virtual PBString uf_get_barcodes_ida_path_csv()
	{
		PBString ls_path = PBString.DefaultValue;

		PBString ls_directory = PBString.DefaultValue;


		ls_directory = this.uf_get_template_directory();
		ls_path = ls_directory + @"\" + this.uf_get_barcodes_ida_name_csv();
		return ls_path;
	}

	// Same scheme as uf_get_barcodes_ida_name_csv, using the XLS prefix globals.
	[PBFunctionAttribute("uf_get_barcodes_ida_name_xls", new string[] {}, PBModifier.Public, PBFunctionType.String)]
	public virtual PBString uf_get_barcodes_ida_name_xls()
	{
		PBString ls_name = PBString.DefaultValue;


		if ((ls_print_label_mode == "bins_list"))
		{
			ls_name = c__imdesktop.GetCurrentApplication().gs_binsbarcodesxlsida + uf_getidautomationversion() + c__imdesktop.GetCurrentApplication().gs_ida;
		}
		else
		{
			ls_name = c__imdesktop.GetCurrentApplication().gs_barcodesxlsida + uf_getidautomationversion() + c__imdesktop.GetCurrentApplication().gs_ida;
		}

		return ls_name;
	}

	// XLS-variant template path, used only as the second choice in uf_check_idautomationlabel.
	[PBFunctionAttribute("uf_get_barcodes_ida_path_xls", new string[] {}, PBModifier.Public, PBFunctionType.String)]
	public virtual PBString uf_get_barcodes_ida_path_xls()
	{
		PBString ls_path = PBString.DefaultValue;

		PBString ls_directory = PBString.DefaultValue;


		ls_directory = this.uf_get_template_directory();
		ls_path = ls_directory + @"\" + this.uf_get_barcodes_ida_name_xls();
		return ls_path;
	}
	#region Instance variables
	// Mode from the open parameter's title. bins_list selects the bins child and bins file names;
	// the dispatch methods treat every other value as the items case.
	[PBVariableAttribute(VariableTypeKind.Instance, "ls_print_label_mode", null, "w_label_selection", null, null, PBModifier.Public, "")]
	public PBString ls_print_label_mode = PBString.DefaultValue;

	// Shared output of uf_read_idautomation_registry: the trimmed uninstall command that
	// uf_prepare_idautomation_path turns into an executable path.
	[PBVariableAttribute(VariableTypeKind.Instance, "is_idautomationpath", null, "w_label_selection", "", typeof(PBString), PBModifier.Public, "is_idautomationpath = \"\"")]
	public PBString is_idautomationpath = "";

	// Set together with the path on each registry read. Only 2013 and 2015 reach the file names,
	// and 2015 switches uf_prepare_idautomation_path to its fixed-tail branch.
	[PBVariableAttribute(VariableTypeKind.Instance, "is_idautomationversion", null, "w_label_selection", "", typeof(PBString), PBModifier.Public, "is_idautomationversion = \"\"")]
	public PBString is_idautomationversion = "";
	#endregion	// End instance variables

	public c__w_label_selection()
	{
		this._init();
	}

	[PBFieldInfoCollectionAttribute(new object[] {"Visible", false, typeof(PBBoolean), "X", 64, typeof(PBInt), "TabOrder", 20, typeof(PBInt)})]
	public partial class c__uo_bins : c__uo_label_selection_bins
	{
		[PBEventAttribute("destroy")]
		public override void destroy()
		{
			base.destroy();
		}

		public c__uo_bins()
		{
			this._init();
		}
	}

	[PBFieldInfoCollectionAttribute(new object[] {"X", 64, typeof(PBInt), "TabOrder", 10, typeof(PBInt)})]
	public partial class c__uo_items : c__uo_label_selection_items
	{
		[PBEventAttribute("destroy")]
		public override void destroy()
		{
			base.destroy();
		}

		public c__uo_items()
		{
			this._init();
		}
	}

	[PBFieldInfoCollectionAttribute(new object[] {"X", 663, typeof(PBInt), "Y", 932, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Print", typeof(PBString), "Default", true, typeof(PBBoolean)})]
	public class c__cb_print : PBCommandButton
	{
		// The visible child must have something checked before anything else runs. The label
		// program is then looked up, and one of three outcomes follows: own printing when none is
		// found, external printing when the template exists and its data-file entry is updated, or
		// own printing after a Yes to the warning.
		[PBEventTokenAttribute(PBEventTokens.consumed)]
		[PBEventAttribute("clicked")]
		public override PBLong clicked()
		{
			PBString lstr_path = PBString.DefaultValue;

			PBLong ll_rtn = PBLong.DefaultValue;


			// The mode decides which child's checked state counts; with nothing checked the window
			// stays open so the user can select.
			if ((!(((c__w_label_selection)Parent).ls_print_label_mode == "bins_list" ? ((c__w_label_selection)Parent).uo_bins.uf_is_any_checked() : ((c__w_label_selection)Parent).uo_items.uf_is_any_checked())))
			{
				PBSystemFunctions.MessageBox("Warning!", "Please, select items to print.", PBIcon.Information);
				return 0;
			}

			((c__w_label_selection)Parent).cb_cancel.Enabled = false;
			// Cancel is disabled while the registry is probed and re-enabled right after.
			lstr_path = ((c__w_label_selection)Parent).uf_get_idautomationpath();
			((c__w_label_selection)Parent).cb_cancel.Enabled = true;
			if ((c__gf_empty.gf_empty(lstr_path)))
			{
				((c__w_label_selection)Parent).ue_print_from_application();
			}
			else if ((((c__w_label_selection)Parent).uf_check_idautomationlabel() & ((c__w_label_selection)Parent).uf_setexternaldatasourcepath()))
			{
				((c__w_label_selection)Parent).ue_print_from_idautomation(lstr_path);
			}
			else if ((PBSystemFunctions.MessageBox("Warning", "The IDAutomation label is not found.\r\n" + "Do you want to print the TorteNia barcode label (size is ? x ? inches)?", PBIcon.Exclamation, PBButton.YesNo) == 1))
			{
				((c__w_label_selection)Parent).ue_print_from_application();
			}

			// Reached on every branch past the selection check, including after No; the close then
			// triggers closequery, which destroys ids_param.
			PBSystemFunctions.Close(((c__w_label_selection)Parent));
			return 0;
		}

		// Repeats the field-info layout in code and attaches clicked to ClickedEvent so the
		// override runs on a click.
		private void _init()
		{
			this.X = 663;
			this.Y = 932;
			this.Width = 402;
			this.Height = 112;
			this.TabOrder = 10;
			this.TextSize = -10;
			this.Weight = 400;
			this.FontCharSet = PBFontCharSet.Russian;
			this.FontPitch = PBFontPitch.Variable;
			this.FontFamily = PBFontFamily.Swiss;
			this.FaceName = "Tahoma";
			this.Text = "Print";
			this.Default = true;
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			this.OnInitialUpdate();
		}

		public c__cb_print()
		{
			this._init();
		}
	}

	[PBFieldInfoCollectionAttribute(new object[] {"X", 82, typeof(PBInt), "Y", 932, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Cancel", typeof(PBString)})]
	public class c__cb_cancel : PBCommandButton
	{
		// Destroys ids_param before closing; closequery then finds it no longer valid and skips a
		// second destroy.
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute(PBEventTokens.consumed)]
		public override PBLong clicked()
		{
			if ((PBSystemFunctions.IsValid(((c__w_label_selection)Parent).ids_param)))
			{
				((PBSession)PBSession.CurrentSession).DestroyObject(((c__w_label_selection)Parent).ids_param);
			}

			PBSystemFunctions.Close(((c__w_label_selection)Parent));
			return 0;
		}

		private void _init()
		{
			this.X = 82;
			this.Y = 932;
			this.Width = 402;
			this.Height = 112;
			this.TabOrder = 20;
			this.TextSize = -10;
			this.Weight = 400;
			this.FontCharSet = PBFontCharSet.Russian;
			this.FontPitch = PBFontPitch.Variable;
			this.FontFamily = PBFontFamily.Swiss;
			this.FaceName = "Tahoma";
			this.Text = "Cancel";
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			this.OnInitialUpdate();
		}

		public c__cb_cancel()
		{
			this._init();
		}
	}

	#region Events

	// Creates the four child controls and registers them in the Control array with bounds 1 to 4;
	// open relies on uo_bins and uo_items existing by then.
	[PBEventAttribute("create")]
	public override void create()
	{
		this.uo_bins = ((c__w_label_selection.c__uo_bins)this.CreateInstance(this, "c__uo_bins"));
		this.uo_items = ((c__w_label_selection.c__uo_items)this.CreateInstance(this, "c__uo_items"));
		this.cb_print = ((c__w_label_selection.c__cb_print)this.CreateInstance(this, "c__cb_print"));
		this.cb_cancel = ((c__w_label_selection.c__cb_cancel)this.CreateInstance(this, "c__cb_cancel"));
		this.Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] {1, 4}), new PBDragObject[] {this.uo_bins, this.uo_items, this.cb_print, this.cb_cancel}));
	}

	// Releases the four child controls only; ids_param is released by Cancel or closequery.
	[PBEventAttribute("destroy")]
	public override void destroy()
	{
		((PBSession)PBSession.CurrentSession).DestroyObject(this.uo_bins);
		((PBSession)PBSession.CurrentSession).DestroyObject(this.uo_items);
		((PBSession)PBSession.CurrentSession).DestroyObject(this.cb_print);
		((PBSession)PBSession.CurrentSession).DestroyObject(this.cb_cancel);
	}

	// Sets the mode and datastore from the parameter passed with the open call. Shows a message
	// and closes the window when the mode is unknown, the datastore is invalid, or it has no rows.
	[PBEventAttribute("open")]
	[PBEventTokenAttribute(PBEventTokens.force)]
	public override PBLong open()
	{
		PBString ls_icon = "main.ico";

		c__st_param lstr_param = (c__st_param)((PBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));

		PBLong ll_rtn = PBLong.DefaultValue;

		// The window icon is main.ico from the folder of the running executable.
		ls_icon = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\main.ico";
		this.Icon = ls_icon;
		lstr_param = (c__st_param)PBSystemFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
		this.ls_print_label_mode = lstr_param.title;
		this.ids_param = ((c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore)));
		this.ids_param = ((c__uo_datastore)lstr_param.ds_param);
		// bins_list shows uo_bins and hides uo_items; items_list keeps the default layout, where
		// uo_items is visible and uo_bins hidden.
		if ((ls_print_label_mode == "bins_list"))
		{
			this.uo_bins.Visible = true;
			this.uo_items.Visible = false;
		}
		else if ((ls_print_label_mode != "items_list"))
		{
			PBSystemFunctions.MessageBox("Error!", "Cannot print labels for selected items!");
			PBSystemFunctions.Close(this);
		}

		if ((!PBSystemFunctions.IsValid(this.ids_param)))
		{
			PBSystemFunctions.MessageBox("Error!", "Cannot print labels for selected items!");
			PBSystemFunctions.Close(this);
			return new PBLong(0);
		}

		// An empty datastore gives the same warning the Print button uses for an empty selection.
		if ((((PBDataStore)this.ids_param).RowCount() < 1))
		{
			PBSystemFunctions.MessageBox("Warning!", "Please, select items to print.", PBIcon.Information);
			PBSystemFunctions.Close(this);
		}

		// Both children run uf_set_size, whichever one is shown.
		this.uo_items.uf_set_size();
		this.uo_bins.uf_set_size();
		return new PBLong(0);
	}

	// Runs on every close and destroys ids_param if it is still valid; returning 0 lets the close
	// proceed.
	[PBEventAttribute("closequery")]
	[PBEventTokenAttribute(PBEventTokens.postConsumed)]
	public override PBLong closequery()
	{
		PBLong ll_rtn = PBLong.DefaultValue;


		if ((PBSystemFunctions.IsValid(this.ids_param)))
		{
			((PBSession)PBSession.CurrentSession).DestroyObject(this.ids_param);
		}

		return 0;
	}
	#endregion
}
