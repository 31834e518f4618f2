/*
 * Lists inventory items, and bins when bin tracking is configured, with their barcodes, and lets
 * the user generate, save, export and print them. On open a configuration value picks one of two
 * layouts: a single items panel, or a tab with an Items page and a Bins page. Nearly every window
 * function then routes to the matching panel by testing ib_is_row_and_beans_enable and
 * current_tab_index. The tab's selectionchanged handler keeps current_tab_index and dw_list
 * pointed at the visible page, so the buttons act on that list. Label printing copies the checked,
 * validated rows into a fresh datastore and hands it to the label selection window.
 */
using System;
using System.Drawing;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;
[PBFieldInfoCollection(new object[] { "Width", 2752, typeof(PBInt), "Height", 1772, typeof(PBInt), "Title", "Barcodes List", typeof(PBString), "Icon", "main.ico", typeof(PBString) })]
[PBGroup("w_barcode_list", PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
public partial class c__w_barcode_list : c__uo_window
{
	// True when the QB.Track.Bin.Locations setting matched "true" in open. It selects the tabbed
	// Items/Bins layout instead of the single uo_items panel, and every routing function tests it
	// first.
	[PBVariable(VariableTypeKind.Instance, "ib_is_row_and_beans_enable", null, "w_barcode_list", null, null, 0, "")]
	public PBBoolean ib_is_row_and_beans_enable=PBBoolean.DefaultValue;
	// Index of the selected tab page, written only by the tab's selectionchanged handler: 1 is the
	// Items page, and the routers treat any other value as the Bins page. It is only consulted
	// when ib_is_row_and_beans_enable is true.
	[PBVariable(VariableTypeKind.Instance, "current_tab_index", null, "w_barcode_list", null, null, 0, "")]
	public PBInt current_tab_index=PBInt.DefaultValue;
	public c__w_barcode_list():base()
	{
		_init();
	}

	// Child controls built in create and destroyed in destroy. Only one of uo_items and
	// tab_items_bins is visible, depending on the bin setting.
	public c__w_barcode_list.c__uo_items uo_items;
	public c__w_barcode_list.c__tab_items_bins tab_items_bins;
	public c__w_barcode_list.c__cb_export cb_export;
	public c__w_barcode_list.c__cb_print_list cb_print_list;
	public c__w_barcode_list.c__cb_cancel cb_cancel;
	public c__w_barcode_list.c__cb_print cb_print;
	public c__w_barcode_list.c__cb_generate cb_generate;
	public c__w_barcode_list.c__cb_save cb_save;
	// Datastore of rows copied for label printing. It is owned by this window: it is destroyed and
	// recreated on each label print and destroyed in ue_close.
	[PBVariable(VariableTypeKind.Instance, "ids_print", null, "w_barcode_list", null, null, 0, "")]
	public c__uo_datastore ids_print;
	// Reference to the list of the active view, not a separate control. open points it at
	// uo_items.dw_list in the single-panel layout, and selectionchanged repoints it on each tab
	// switch.
	[PBVariable(VariableTypeKind.Instance, "dw_list", null, "w_barcode_list", null, null, 0, "")]
	public PBDataWindow dw_list;
	[PBVariable(VariableTypeKind.Instance, "cbx_inactive", null, "w_barcode_list", null, null, 0, "")]
	public PBCheckBox cbx_inactive;
	[PBVariable(VariableTypeKind.Instance, "mainservice", null, "w_barcode_list", null, null, 0, "")]
	public TorteNiaRemotingInterface mainservice;
	[PBEvent("ue_search"),PBNoImplement()]
	public virtual void ue_search()
	{
	}

	[PBEvent("ue_save"),PBNoImplement()]
	public virtual void ue_save()
	{
	}

	// Asks whether to save pending changes before closing. MessageBox returns 1 for Yes, 2 for No
	// and 3 for Cancel.
	[PBEvent("ue_close"),PBEventToken(PBEventTokens.PBEVT_CLOSE)]
	public virtual PBLong ue_close()
	{
		PBInt li_confirm_save=PBInt.DefaultValue;
		// Prompts only when uf_is_changed reports edits. In the tabbed layout either page's edits
		// count.
		if ((bool)uf_is_changed())
		{
			li_confirm_save=PBSystemFunctions.MessageBox(new PBString("Confirmation"),new PBString("Do you want to save all changes?"),new PBIconValue(PBIcon.Question),new PBButtonValue(PBButton.YesNoCancel));
			PBInt MessageBox_arg0=li_confirm_save;
			// Yes saves every panel that can hold edits: uo_items alone, or both tab pages, not
			// just the current one.
			if ((bool)(MessageBox_arg0==new PBInt(1)))
			{
				if ((bool)!ib_is_row_and_beans_enable)
				{
					uo_items.uf_save();
				}
				else
				{
					tab_items_bins.tabpage_items.uf_save();
					tab_items_bins.tabpage_bins.uf_save();
				}
			}
			else if ((bool)(MessageBox_arg0==new PBInt(2)))
			{
				// No discards the edit flags so the closequery raised by Close below returns 0 and
				// lets the window close. uf_set_changed clears only the current page, so in the
				// tabbed layout both pages are cleared here as well.
				uf_set_changed(new PBBoolean(false));
				if ((bool)ib_is_row_and_beans_enable)
				{
					tab_items_bins.tabpage_items.ib_change=new PBBoolean(false);
					tab_items_bins.tabpage_bins.ib_change=new PBBoolean(false);
				}
			}
			else if ((bool)(MessageBox_arg0==new PBInt(3)))
			{
				// Cancel leaves the window open.
				return new PBLong(0);
			}
		}
		// Releases the print datastore before the window goes away.
		if ((bool)PBSystemFunctions.IsValid(ids_print))
		{
			PBSession.CurrentSession.DestroyObject(ids_print);
		}
		PBSystemFunctions.Close(this);
		return new PBLong(0);
	}

	[PBEvent("ue_postopen")]
	public virtual void ue_postopen()
	{
		// Runs after open returns, because open posts this event. It replaces the icon file that
		// open set with the AppIcon! stock icon.
		Icon=new PBString("AppIcon!");
	}

	// Validates the checked rows of the active list and opens w_label_selection with a datastore
	// of the rows to print. The li_row argument is not read.
	[PBFunction("uf_open_label_selection",new string[] {"integer"},PBModifier.Public,PBFunctionType.User)]
	public virtual void uf_open_label_selection(PBInt li_row)
	{
		c__st_param lst_param=(c__st_param)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_param));
		PBString ls_filter=PBString.DefaultValue;
		PBInt li_rows=PBInt.DefaultValue;
		PBInt li_count=PBInt.DefaultValue;
		PBString ls_barcode=PBString.DefaultValue;
		PBInt li_rows_copied=PBInt.DefaultValue;
		// Captures the active view's filter before it is temporarily overwritten, so it can be
		// combined with the print conditions below.
		ls_filter=uf_get_filter();
		// Stops early when no row is checked or a checked row has a missing or below-1 copy
		// number. uf_check_copy_number shows its own message.
		if ((bool)!uf_check_copy_number())
		{
			return;
		}
		li_count=(PBInt)dw_list.RowCount();
		li_rows=new PBInt(1);
		// Checks every checked row of the currently filtered list. The first row with an empty
		// barcode, or one longer than 18 characters, aborts with a message. For example, a
		// 19-character barcode is refused and an 18-character one passes.
		for (;(bool)(li_rows<=li_count);li_rows+=(PBInt)(short)1)
		{
			if ((bool)(dw_list.GetItemNumber(li_rows,new PBString("checked"))==new PBInt(1)))
			{
				ls_barcode=dw_list.GetItemString(li_rows,new PBString("Barcode"));
				if ((bool)c__gf_empty.gf_empty(ls_barcode))
				{
					PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Please set barcodes for selected items"),new PBIconValue(PBIcon.Information));
					return;
				}
				if ((bool)(PBSystemFunctions.Len(ls_barcode)>new PBInt(18)))
				{
					PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Length of the barcode you are trying to print is greater than 18 symbols"),new PBIconValue(PBIcon.Information));
					return;
				}
			}
		}
		((PBDragObject)dw_list).SetRedraw(new PBBoolean(false));
		// The temporary filter keeps only checked rows with a copy number and a non-empty barcode,
		// narrowed by the current view filter. When the show-inactive box is ticked, IsActive 0
		// and 1 are both allowed; otherwise only active rows are kept.
		if ((bool)uf_is_inactive())
		{
			dw_list.SetFilter(ls_filter+new PBString(" and (IsActive between 0 and 1) and checked = 1 and not isnull(copynumber) and barcode <> '' "));
		}
		else
		{
			dw_list.SetFilter(ls_filter+new PBString(" and IsActive = 1 and checked = 1 and not isnull(copynumber) and barcode <> '' "));
		}
		dw_list.Filter();
		// Rows can vanish here even after validation, because the view filter and the active
		// condition also apply. In that case nothing is printed.
		if ((bool)(dw_list.RowCount()<new PBInt(1)))
		{
			PBSystemFunctions.MessageBox(new PBString("Warning"),new PBString("There are no selected items!"),new PBIconValue(PBIcon.Information));
			return;
		}
		// Drops the previous run's datastore so each print starts from a datastore whose
		// DataObject matches the current view.
		if ((bool)PBSystemFunctions.IsValid(ids_print))
		{
			PBSession.CurrentSession.DestroyObject(ids_print);
		}
		ids_print=uf_create_datastore_for_print();
		// Copies all rows left by the temporary filter into the new datastore. RowsCopy returns 1
		// on success, so any other value is reported, but the function still carries on.
		li_rows_copied=dw_list.RowsCopy(new PBInt(1),dw_list.RowCount(),new PBDWBufferValue(PBDWBuffer.Primary),ids_print,new PBInt(1),new PBDWBufferValue(PBDWBuffer.Primary));
		if ((bool)(li_rows_copied!=new PBInt(1)))
		{
			PBSystemFunctions.MessageBox(new PBString(""),new PBString("Rows were copied with error(s): ")+PBSystemFunctions.String(li_rows_copied));
		}
		// Restores the view's normal filter before redraw is turned back on, so the user never
		// sees the print-only filter.
		uf_setfilter();
		((PBDragObject)dw_list).SetRedraw(new PBBoolean(true));
		if ((bool)(ids_print.RowCount()<new PBInt(1)))
		{
			PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Fail to print selected items!"),new PBIconValue(PBIcon.Information));
			return;
		}
		// The label window receives the datastore and a title that tells it whether items or bins
		// are being printed.
		lst_param.ds_param=ids_print;
		lst_param.title=uf_get_tittle_for_print_label();
		PBSystemFunctions.OpenWithParm(ref c__imdesktop.GetCurrentApplication().w_label_selection,lst_param);
	}

	// Asks the user for an export path, filling in defaults, and returns GetFileSaveName's result:
	// 1 when a file was chosen. Both arguments are by reference, so on success they hold the
	// chosen full path and file name.
	[PBFunction("uf_get_file_name",new string[] {"ref string","ref string"},PBModifier.Public,PBFunctionType.User)]
	public virtual PBInt uf_get_file_name(ref PBString as_path_name,ref PBString as_default_filename)
	{
		PBString ls_temp=PBString.DefaultValue;
		PBString ls_filter=PBString.DefaultValue;
		PBInt li_result=PBInt.DefaultValue;
		PBInt li_msg=PBInt.DefaultValue;
		// Null or blank file names fall back to "Barcodes Report". A null or blank path becomes
		// that name in the executable's folder.
		if ((bool)PBSystemFunctions.IsNull(as_default_filename))
		{
			as_default_filename=new PBString("");
		}
		as_default_filename=PBSystemFunctions.Trim(as_default_filename);
		if ((bool)(as_default_filename==new PBString("")))
		{
			as_default_filename=new PBString("Barcodes Report");
		}
		if ((bool)PBSystemFunctions.IsNull(as_path_name))
		{
			as_path_name=new PBString("");
		}
		as_path_name=PBSystemFunctions.Trim(as_path_name);
		if ((bool)(as_path_name==new PBString("")))
		{
			ls_temp=(PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
			as_path_name=ls_temp+new PBString("\\")+as_default_filename;
		}
		ls_filter=new PBString("Microsoft Excel (*.xls),*xls,")+new PBString("CSV file (*.csv),*.csv,")+new PBString("Text file (*.txt),*.txt");
		li_result=PBSystemFunctions.GetFileSaveName(new PBString("ExportBarcodes Report"),ref as_path_name,ref as_default_filename,new PBString("xls"),ls_filter);
		if ((bool)(li_result==new PBInt(1)))
		{
			// If the chosen file exists and the user declines to replace it (No is 2 and is also
			// the default button), the dialog is shown again. The last choice is passed back in,
			// and the result of that nested call is returned.
			if ((bool)PBSystemFunctions.FileExists(as_path_name))
			{
				li_msg=PBSystemFunctions.MessageBox(new PBString("Warning"),as_default_filename+new PBString(" already exists. Would you like to replace it?"),new PBIconValue(PBIcon.Question),new PBButtonValue(PBButton.YesNo),new PBInt(2));
				if ((bool)(li_msg==new PBInt(2)))
				{
					return uf_get_file_name(ref as_path_name,ref as_default_filename);
				}
			}
		}
		return li_result;
	}

	// Returns false when the save dialog was cancelled or failed. Otherwise it returns whatever
	// the active panel's uf_export returns, and the Export button only reports success on true.
	[PBFunction("uf_export",new string[] {},PBModifier.Public,PBFunctionType.User)]
	public virtual PBBoolean uf_export()
	{
		PBString as_path_name=PBString.DefaultValue;
		PBString as_default_filename=PBString.DefaultValue;
		PBInt li_result=PBInt.DefaultValue;
		as_path_name=new PBString("");
		as_default_filename=new PBString("");
		li_result=uf_get_file_name(ref as_path_name,ref as_default_filename);
		if ((bool)(li_result!=new PBInt(1)))
		{
			return new PBBoolean(false);
		}
		if ((bool)!ib_is_row_and_beans_enable)
		{
			return uo_items.uf_export(as_path_name,as_default_filename);
		}
		if ((bool)(current_tab_index==new PBInt(1)))
		{
			return tab_items_bins.tabpage_items.uf_export(as_path_name,as_default_filename);
		}
		return tab_items_bins.tabpage_bins.uf_export(as_path_name,as_default_filename);
	}

	// Prints the list of the active view only: uo_items, or the Items page when tab 1 is selected,
	// else the Bins page.
	[PBFunction("uf_print",new string[] {},PBModifier.Public,PBFunctionType.User)]
	public virtual void uf_print()
	{
		if ((bool)!ib_is_row_and_beans_enable)
		{
			uo_items.uf_print();
			return;
		}
		if ((bool)(current_tab_index==new PBInt(1)))
		{
			tab_items_bins.tabpage_items.uf_print();
			return;
		}
		tab_items_bins.tabpage_bins.uf_print();
	}

	// Validates checked rows before label printing by running Find over all rows. Find returns the
	// first matching row, or 0 when none matches.
	[PBFunction("uf_check_copy_number",new string[] {},PBModifier.Public,PBFunctionType.User)]
	public virtual PBBoolean uf_check_copy_number()
	{
		PBLong ll_found=PBLong.DefaultValue;
		ll_found=dw_list.Find(new PBString("checked = 1"),new PBInt(1),dw_list.RowCount());
		// 0 means no row is checked.
		if ((bool)(ll_found==new PBInt(0)))
		{
			PBSystemFunctions.MessageBox(new PBString("Warning!"),new PBString("There are no selected items!"),new PBIconValue(PBIcon.None));
			return new PBBoolean(false);
		}
		ll_found=dw_list.Find(new PBString("checked = 1 and isnull(copynumber)"),new PBInt(1),dw_list.RowCount());
		if ((bool)(ll_found>new PBInt(0)))
		{
			PBSystemFunctions.MessageBox(new PBString("Warning!"),new PBString("Please, enter a copy number for the item!"),new PBIconValue(PBIcon.None));
			// Triggers the list's rowfocuschanged handler with the offending row before returning
			// false.
			dw_list.rowfocuschanged(ll_found);
			return new PBBoolean(false);
		}
		// Copy numbers of 0 or below are rejected. For example, a checked row with copynumber 0 is
		// found here and blocks printing.
		ll_found=dw_list.Find(new PBString("checked = 1 and copynumber < 1"),new PBInt(1),dw_list.RowCount());
		if ((bool)(ll_found>new PBInt(0)))
		{
			dw_list.rowfocuschanged(ll_found);
			PBSystemFunctions.MessageBox(new PBString("Warning!"),new PBString("Copy number cannot be zero!"),new PBIconValue(PBIcon.None));
			return new PBBoolean(false);
		}
		return new PBBoolean(true);
	}

	// Saves only the active view. ue_close and the Export and Print List buttons call the tab
	// pages directly when both must be saved.
	[PBFunction("uf_save",new string[] {},PBModifier.Public,PBFunctionType.User)]
	public virtual void uf_save()
	{
		if ((bool)!ib_is_row_and_beans_enable)
		{
			uo_items.uf_save();
			return;
		}
		if ((bool)(current_tab_index==new PBInt(1)))
		{
			tab_items_bins.tabpage_items.uf_save();
			return;
		}
		tab_items_bins.tabpage_bins.uf_save();
	}

	// Builds the confirmation text for the Generate button. The single-panel layout and the Items
	// tab use the items wording; only the Bins tab uses the bins wording.
	[PBFunction("uf_get_genarate_barcode_message",new string[] {},PBModifier.Public,PBFunctionType.User)]
	public virtual PBString uf_get_genarate_barcode_message()
	{
		PBString ls_return_message=PBString.DefaultValue;
		if ((bool)(current_tab_index==new PBInt(1)|!ib_is_row_and_beans_enable))
		{
			ls_return_message=new PBString("Would you like to generate barcodes for inventory items that have no barcode assigned?");
		}
		else
		{
			ls_return_message=new PBString("Would you like to generate barcodes for Bins that have no barcode assigned?");
		}
		return ls_return_message;
	}

	// Reapplies the active view's own filter. Callers use it to undo a temporary filter set on
	// that view's list.
	[PBFunction("uf_setfilter",new string[] {},PBModifier.Public,PBFunctionType.User)]
	public virtual void uf_setfilter()
	{
		if ((bool)!ib_is_row_and_beans_enable)
		{
			uo_items.uf_setfilter();
			return;
		}
		if ((bool)(current_tab_index==new PBInt(1)))
		{
			tab_items_bins.tabpage_items.uf_setfilter();
			return;
		}
		tab_items_bins.tabpage_bins.uf_setfilter();
	}

	// Reports unsaved edits. In the tabbed layout it ORs both pages, so edits on a hidden page
	// still count, unlike uf_is_current_changed.
	[PBFunction("uf_is_changed",new string[] {},PBModifier.Public,PBFunctionType.User)]
	public virtual PBBoolean uf_is_changed()
	{
		PBBoolean lb_return=PBBoolean.DefaultValue;
		if ((bool)!ib_is_row_and_beans_enable)
		{
			lb_return=uo_items.ib_change;
		}
		else
		{
			lb_return=tab_items_bins.tabpage_items.ib_change|tab_items_bins.tabpage_bins.ib_change;
		}
		return lb_return;
	}

	[PBFunction("uf_set_changed",new string[] {"boolean"},PBModifier.Public,PBFunctionType.User)]
	public virtual void uf_set_changed(PBBoolean value)
	{
		if ((bool)!ib_is_row_and_beans_enable)
		{
			uo_items.ib_change=value;
			return;
		}
		if ((bool)(current_tab_index==new PBInt(1)))
		{
			tab_items_bins.tabpage_items.ib_change=value;
			return;
		}
		tab_items_bins.tabpage_bins.ib_change=value;
	}

	// Edit flag of the active view alone. The Print Label button uses it to see whether the save
	// it just requested cleared the flag.
	private PBBoolean uf_is_current_changed()
	{
		if ((bool)!ib_is_row_and_beans_enable)
		{
			return uo_items.ib_change;
		}
		if ((bool)(current_tab_index==new PBInt(1)))
		{
			return tab_items_bins.tabpage_items.ib_change;
		}
		return tab_items_bins.tabpage_bins.ib_change;
	}

	// Reads the show-inactive check box of the active view, which decides whether inactive rows go
	// into the label print filter.
	[PBFunction("uf_is_inactive",new string[] {},PBModifier.Public,PBFunctionType.User)]
	public virtual PBBoolean uf_is_inactive()
	{
		PBBoolean lb_return=PBBoolean.DefaultValue;
		if ((bool)!ib_is_row_and_beans_enable)
		{
			lb_return=uo_items.cbx_inactive.Checked;
		}
		else if ((bool)(current_tab_index==new PBInt(1)))
		{
			lb_return=tab_items_bins.tabpage_items.cbx_inactive.Checked;
		}
		else
		{
			lb_return=tab_items_bins.tabpage_bins.cbx_inactive.Checked;
		}
		return lb_return;
	}

	// Returns the active view's stored filter expression, used as the base of the label print
	// filter.
	[PBFunction("uf_get_filter",new string[] {},PBModifier.Public,PBFunctionType.User)]
	public virtual PBString uf_get_filter()
	{
		PBString ls_return=PBString.DefaultValue;
		if ((bool)!ib_is_row_and_beans_enable)
		{
			ls_return=uo_items.is_filter;
		}
		else if ((bool)(current_tab_index==new PBInt(1)))
		{
			ls_return=tab_items_bins.tabpage_items.is_filter;
		}
		else
		{
			ls_return=tab_items_bins.tabpage_bins.is_filter;
		}
		return ls_return;
	}

	// Resolves the active view's list. selectionchanged stores the result in dw_list on each tab
	// switch.
	[PBFunction("uf_get_datawindow",new string[] {},PBModifier.Public,PBFunctionType.User)]
	public virtual PBDataWindow uf_get_datawindow()
	{
		PBDataWindow ldw_return=null;
		if ((bool)!ib_is_row_and_beans_enable)
		{
			ldw_return=uo_items.dw_list;
		}
		else if ((bool)(current_tab_index==new PBInt(1)))
		{
			ldw_return=tab_items_bins.tabpage_items.dw_list;
		}
		else
		{
			ldw_return=tab_items_bins.tabpage_bins.dw_list;
		}
		return ldw_return;
	}

	// Shows the auto-generate status text. In the tabbed layout only the Items page gets it.
	[PBFunction("uf_set_auto_generate_text",new string[] {"string"},PBModifier.Public,PBFunctionType.User)]
	public virtual void uf_set_auto_generate_text(PBString text)
	{
		if ((bool)!ib_is_row_and_beans_enable)
		{
			uo_items.st_auto_generate.Text=text;
			return;
		}
		tab_items_bins.tabpage_items.st_auto_generate.Text=text;
	}

	// Returns false when the barcode already appears on any bin row or on any item row. Bins are
	// searched in their list as it currently stands. Items are searched with their filter cleared
	// so hidden rows count, and the Items filter is restored afterwards.
	[PBFunction("uf_is_unique_barcode",new string[] {"string"},PBModifier.Public,PBFunctionType.User)]
	public virtual PBBoolean uf_is_unique_barcode(PBString ls_barcode_to_verify)
	{
		PBBoolean lb_return=PBBoolean.DefaultValue;
		PBDataWindow ldw_items=null;
		// When the Generate button calls this on the Bins tab, it has already cleared that list's
		// filter, so all bin rows are searched.
		lb_return=uf_check_barcode_in_datawindow(tab_items_bins.tabpage_bins.dw_list,ls_barcode_to_verify);
		if ((bool)!lb_return)
		{
			return new PBBoolean(false);
		}
		ldw_items=tab_items_bins.tabpage_items.dw_list;
		((PBDragObject)ldw_items).SetRedraw(new PBBoolean(false));
		ldw_items.SetFilter(new PBString(""));
		ldw_items.Filter();
		lb_return=uf_check_barcode_in_datawindow(ldw_items,ls_barcode_to_verify);
		tab_items_bins.tabpage_items.uf_setfilter();
		((PBDragObject)ldw_items).SetRedraw(new PBBoolean(true));
		if ((bool)!lb_return)
		{
			return new PBBoolean(false);
		}
		return new PBBoolean(true);
	}

	// Linear scan of every row in the given list. It returns false on the first non-empty barcode
	// that equals the value being checked, and true when no row matches, including for an empty
	// list.
	[PBFunction("uf_check_barcode_in_datawindow",new string[] {"datawindow","string"},PBModifier.Public,PBFunctionType.User)]
	public virtual PBBoolean uf_check_barcode_in_datawindow(PBDataWindow dw_list_to_check,PBString ls_barcode_to_verify)
	{
		PBInt li_rows=PBInt.DefaultValue;
		PBInt li_row=PBInt.DefaultValue;
		PBString ls_bar_temp=PBString.DefaultValue;
		li_rows=(PBInt)dw_list_to_check.RowCount();
		li_row=new PBInt(1);
		for (;(bool)(li_row<=li_rows);li_row+=(PBInt)(short)1)
		{
			// Reads the barcode column of row li_row through the DataWindow Object indexer.
			ls_bar_temp=(PBString)((PBExtObject)dw_list_to_check.Object)[new PBString("barcode"),new PBUInt((ushort)1),new PBUnboundedLongArray(new PBLong[] {(PBLong)li_row}),PBBoolean.True];
			if (!(bool)c__gf_empty.gf_empty(ls_bar_temp)&&(bool)(ls_barcode_to_verify==ls_bar_temp))
			{
				return new PBBoolean(false);
			}
		}
		return new PBBoolean(true);
	}

	// Produces a barcode for one row during generation. Items, in either layout, get a new value
	// from gf_uid. A bin uses its name column, but gets an empty string when that name already
	// appears as a barcode on any bin or item, so the row stays without a barcode.
	[PBFunction("uf_generate_barcode",new string[] {"datawindow","integer"},PBModifier.Public,PBFunctionType.User)]
	public virtual PBString uf_generate_barcode(PBDataWindow dw_bins,PBInt ll_row)
	{
		PBString ls_barcode=PBString.DefaultValue;
		if ((bool)(current_tab_index==new PBInt(1)|!ib_is_row_and_beans_enable))
		{
			ls_barcode=c__gf_uid.gf_uid();
		}
		else
		{
			ls_barcode=dw_bins.GetItemString(ll_row,new PBString("name"));
			if ((bool)!uf_is_unique_barcode(ls_barcode))
			{
				ls_barcode=new PBString("");
			}
		}
		return ls_barcode;
	}

	// Creates an empty datastore whose layout matches the rows being printed: d_barcode for items,
	// d_barcode_bins for bins. It is bound to the application's sqlca; it is filled by RowsCopy,
	// not retrieved.
	[PBFunction("uf_create_datastore_for_print",new string[] {},PBModifier.Public,PBFunctionType.User)]
	public virtual c__uo_datastore uf_create_datastore_for_print()
	{
		c__uo_datastore lds_barcode=null;
		if ((bool)(current_tab_index==new PBInt(1)|!ib_is_row_and_beans_enable))
		{
			lds_barcode=(c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
			lds_barcode.DataObject=new PBString("d_barcode");
			lds_barcode.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		}
		else
		{
			lds_barcode=(c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
			lds_barcode.DataObject=new PBString("d_barcode_bins");
			lds_barcode.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		}
		return lds_barcode;
	}

	// Title passed to the label window: "items_list" for items in either layout, "bins_list" only
	// on the Bins tab.
	[PBFunction("uf_get_tittle_for_print_label",new string[] {},PBModifier.Public,PBFunctionType.User)]
	public virtual PBString uf_get_tittle_for_print_label()
	{
		if ((bool)!ib_is_row_and_beans_enable)
		{
			return new PBString("items_list");
		}
		if ((bool)(current_tab_index==new PBInt(1)))
		{
			return new PBString("items_list");
		}
		return new PBString("bins_list");
	}

	// Calls uf_loadunits with the given flag on the items view only. In the tabbed layout that is
	// the Items page, whatever tab is selected.
	[PBFunction("uf_restart_synch",new string[] {"boolean"},PBModifier.Public,PBFunctionType.User)]
	public virtual void uf_restart_synch(PBBoolean value)
	{
		if ((bool)!ib_is_row_and_beans_enable)
		{
			uo_items.uf_loadunits(value);
			return;
		}
		tab_items_bins.tabpage_items.uf_loadunits(value);
	}

	// Creates the child controls and appends them after the ancestor's entries in Control. Control
	// is extended one slot at a time from its original upper bound, so the order here is the order
	// in the array.
	[PBEvent("create")]
	public override void create()
	{
		PBInt ll_upper=PBInt.DefaultValue;
		base.create();
		uo_items=(c__w_barcode_list.c__uo_items)CreateInstance(this,"c__uo_items");
		tab_items_bins=(c__w_barcode_list.c__tab_items_bins)CreateInstance(this,"c__tab_items_bins");
		cb_export=(c__w_barcode_list.c__cb_export)CreateInstance(this,"c__cb_export");
		cb_print_list=(c__w_barcode_list.c__cb_print_list)CreateInstance(this,"c__cb_print_list");
		cb_cancel=(c__w_barcode_list.c__cb_cancel)CreateInstance(this,"c__cb_cancel");
		cb_print=(c__w_barcode_list.c__cb_print)CreateInstance(this,"c__cb_print");
		cb_generate=(c__w_barcode_list.c__cb_generate)CreateInstance(this,"c__cb_generate");
		cb_save=(c__w_barcode_list.c__cb_save)CreateInstance(this,"c__cb_save");
		ll_upper=(PBInt)PBSystemFunctions.UpperBound(Control);
		Control[Control.Extend((int)((PBLong)ll_upper+(PBLong)new PBInt(1)))]=uo_items;
		Control[Control.Extend((int)((PBLong)ll_upper+(PBLong)new PBInt(2)))]=tab_items_bins;
		Control[Control.Extend((int)((PBLong)ll_upper+(PBLong)new PBInt(3)))]=cb_export;
		Control[Control.Extend((int)((PBLong)ll_upper+(PBLong)new PBInt(4)))]=cb_print_list;
		Control[Control.Extend((int)((PBLong)ll_upper+(PBLong)new PBInt(5)))]=cb_cancel;
		Control[Control.Extend((int)((PBLong)ll_upper+(PBLong)new PBInt(6)))]=cb_print;
		Control[Control.Extend((int)((PBLong)ll_upper+(PBLong)new PBInt(7)))]=cb_generate;
		Control[Control.Extend((int)((PBLong)ll_upper+(PBLong)new PBInt(8)))]=cb_save;
	}

	// Destroys the child controls after the ancestor's destroy. Other objects, such as ids_print,
	// are released in ue_close.
	[PBEvent("destroy")]
	public override void destroy()
	{
		base.destroy();
		PBSession.CurrentSession.DestroyObject(uo_items);
		PBSession.CurrentSession.DestroyObject(tab_items_bins);
		PBSession.CurrentSession.DestroyObject(cb_export);
		PBSession.CurrentSession.DestroyObject(cb_print_list);
		PBSession.CurrentSession.DestroyObject(cb_cancel);
		PBSession.CurrentSession.DestroyObject(cb_print);
		PBSession.CurrentSession.DestroyObject(cb_generate);
		PBSession.CurrentSession.DestroyObject(cb_save);
	}

	// Applies the configuration and picks the layout. Title comes from the application's
	// gs_barcodewindowname.
	[PBEvent("open"),PBEventToken(PBEventTokens.PBEVT_OPEN)]
	public override PBLong open()
	{
		PBString ls_generate_text=PBString.DefaultValue;
		PBString ls_icon=new PBString("main.ico");
		PBString ls_bin_enable=PBString.DefaultValue;
		PBString ls_generate=PBString.DefaultValue;
		ls_icon=(PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath)+new PBString("\\main.ico");
		Icon=ls_icon;
		#pragma warning disable CS1690
		Title=c__imdesktop.GetCurrentApplication().gs_barcodewindowname;
		#pragma warning restore CS1690
		ls_bin_enable=c__gf_getconfigvalue.gf_getconfigvalue(new PBString("QB.Track.Bin.Locations"));
		// Pattern match, so any configured value containing "true" enables the tabbed Items/Bins
		// layout. A null setting leaves it disabled.
		ib_is_row_and_beans_enable=!PBSystemFunctions.IsNull(ls_bin_enable)&PBSystemFunctions.Match(ls_bin_enable,new PBString("true"));
		ls_generate=c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Generate.Barcode"));
		// A null value or one matching "false" shows DISABLED, and one matching "true" shows
		// ENABLED. Any other value leaves the text at its default, and that is what gets
		// displayed.
		if ((bool)(PBSystemFunctions.IsNull(ls_generate)|PBSystemFunctions.Match(ls_generate,new PBString("false"))))
		{
			ls_generate_text=new PBString("Automatically generate barcodes for new items: DISABLED");
		}
		else if ((bool)PBSystemFunctions.Match(ls_generate,new PBString("true")))
		{
			ls_generate_text=new PBString("Automatically generate barcodes for new items: ENABLED");
		}
		uf_set_auto_generate_text(ls_generate_text);
		// In the single-panel layout, dw_list is bound here once, the tab is hidden and the
		// buttons move up to Y 1360. The window is shortened through the application's
		// w_barcode_list reference. In the tabbed layout dw_list is set only by selectionchanged.
		if ((bool)!ib_is_row_and_beans_enable)
		{
			dw_list=uo_items.dw_list;
			((PBGraphicObject)tab_items_bins).Visible=new PBBoolean(false);
			((PBGraphicObject)uo_items).Visible=new PBBoolean(true);
			((PBDragObject)cb_export).Y=new PBInt(1360);
			((PBDragObject)cb_print_list).Y=new PBInt(1360);
			((PBDragObject)cb_cancel).Y=new PBInt(1360);
			((PBDragObject)cb_print).Y=new PBInt(1360);
			((PBDragObject)cb_generate).Y=new PBInt(1360);
			((PBDragObject)cb_save).Y=new PBInt(1360);
			c__imdesktop.GetCurrentApplication().w_barcode_list.Height=new PBInt(1604);
		}
		// Loads units for the items view with true, then posts ue_postopen so it runs after open
		// completes.
		uf_restart_synch(new PBBoolean(true));
		BringToTop=new PBBoolean(true);
		PBSession.CurrentSession.PostMethod(this,"ue_postopen");
		return new PBLong(0);
	}

	// Returning 1 blocks the close while edits exist. AcceptText first commits any pending cell
	// edit into the buffers. The posted ue_close then asks the user and calls Close again, which
	// reaches this event once more.
	[PBEvent("closequery"),PBEventToken(PBEventTokens.PBEVT_CLOSEQUERY)]
	public override PBLong closequery()
	{
		if (!(bool)uf_is_changed())
		{
			return new PBLong(0);
		}
		if (!(bool)ib_is_row_and_beans_enable)
		{
			uo_items.dw_list.AcceptText();
		}
		else
		{
			tab_items_bins.tabpage_items.dw_list.AcceptText();
			tab_items_bins.tabpage_bins.dw_list.AcceptText();
		}
		PBSession.CurrentSession.PostMethod(this,"ue_close");
		return new PBLong(1);
	}

	[PBFieldInfoCollection(new object[] { "Visible", false, typeof(PBBoolean), "X", 41, typeof(PBInt), "Y", 28, typeof(PBInt), "TabOrder", 30, typeof(PBInt) })]
	public partial class c__uo_items:c__uo_barcode_list_items
	{
		// Adds nothing to the inherited destroy.
		[PBEvent("destroy")]
		public override void destroy()
		{
			base.destroy();
		}

		public c__uo_items():base()
		{
			_init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 37, typeof(PBInt), "Y", 28, typeof(PBInt), "Width", 2693, typeof(PBInt), "Height", 1520, typeof(PBInt), "TabOrder", 130, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "BackColor", 67108864, typeof(PBLong), "RaggedRight", true, typeof(PBBoolean), "FocusOnButtonDown", true, typeof(PBBoolean), "SelectedTab", 1, typeof(PBInt) })]
	public partial class c__tab_items_bins:PBTab
	{
		// Creates the two pages and installs them as Control[1] and Control[2]. That order is why
		// tab index 1 means Items throughout the window.
		[PBEvent("create")]
		public override void create()
		{
			tabpage_items=(c__w_barcode_list.c__tab_items_bins.c__tabpage_items)CreateInstance(this,"c__tabpage_items");
			tabpage_bins=(c__w_barcode_list.c__tab_items_bins.c__tabpage_bins)CreateInstance(this,"c__tabpage_bins");
			Control.AssignFrom(new PBBoundedArray(typeof(PBUserObject),new PBArray.ArrayBounds(new int[] {1, 2}),new PBUserObject[] {tabpage_items, tabpage_bins}));
		}

		public c__w_barcode_list.c__tab_items_bins.c__tabpage_items tabpage_items;
		public c__w_barcode_list.c__tab_items_bins.c__tabpage_bins tabpage_bins;
		// Destroys the two pages this tab created.
		[PBEvent("destroy")]
		public override void destroy()
		{
			PBSession.CurrentSession.DestroyObject(tabpage_items);
			PBSession.CurrentSession.DestroyObject(tabpage_bins);
		}

		// Keeps the parent window's current_tab_index and dw_list in step with the selected page,
		// so the buttons and routers act on the visible list.
		[PBEvent("selectionchanged"),PBEventToken(PBEventTokens.PBEVT_SELECTIONCHANGED)]
		public override PBLong selectionchanged(PBInt oldindex,PBInt newindex)
		{
			((c__w_barcode_list)Parent).current_tab_index=newindex;
			((c__w_barcode_list)Parent).dw_list=((c__w_barcode_list)Parent).uf_get_datawindow();
			return new PBLong(0);
		}

		public c__tab_items_bins():base()
		{
			_init();
		}

		[PBFieldInfoCollection(new object[] { "X", 18, typeof(PBInt), "Y", 112, typeof(PBInt), "Width", 2656, typeof(PBInt), "Height", 1392, typeof(PBInt), "Text", "Items", typeof(PBString) })]
		public class c__tabpage_items:c__uo_barcode_list_items
		{
			// Sets the page position, size and tab caption, then finishes initialisation.
			private void _init()
			{
				X=new PBInt(18);
				Y=new PBInt(112);
				Width=new PBInt(2656);
				Height=new PBInt(1392);
				Text=new PBString("Items");
				OnInitialUpdate();
			}

			public c__tabpage_items():base()
			{
				_init();
			}
		}

		[PBFieldInfoCollection(new object[] { "X", 18, typeof(PBInt), "Y", 112, typeof(PBInt), "Width", 2656, typeof(PBInt), "Height", 1392, typeof(PBInt), "Text", "Bins", typeof(PBString) })]
		public class c__tabpage_bins:c__uo_barcode_list_bins
		{
			// Same geometry as the Items page, with the caption "Bins".
			private void _init()
			{
				X=new PBInt(18);
				Y=new PBInt(112);
				Width=new PBInt(2656);
				Height=new PBInt(1392);
				Text=new PBString("Bins");
				OnInitialUpdate();
			}

			public c__tabpage_bins():base()
			{
				_init();
			}
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 1787, typeof(PBInt), "Y", 1564, typeof(PBInt), "Width", 329, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 120, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Export List", typeof(PBString) })]
	public class c__cb_export:PBCommandButton
	{
		// Offers to save before exporting. Yes saves all editable panels and aborts if edits
		// remain after saving, No exports without saving, and Cancel aborts.
		[PBEvent("clicked"),PBEventToken(PBEventTokens.PBEVT_CLICKED)]
		public override PBLong clicked()
		{
			PBInt li_confirm_save=PBInt.DefaultValue;
			if ((bool)((c__w_barcode_list)Parent).uf_is_changed())
			{
				li_confirm_save=PBSystemFunctions.MessageBox(new PBString("Warning"),new PBString("Do you want to save all changes?"),new PBIconValue(PBIcon.Question),new PBButtonValue(PBButton.YesNoCancel));
				PBInt MessageBox_arg0=li_confirm_save;
				if ((bool)(MessageBox_arg0==new PBInt(1)))
				{
					// The single-panel layout goes through uf_save. The tabbed layout saves both
					// pages because uf_is_changed looks at both.
					if ((bool)!((c__w_barcode_list)Parent).ib_is_row_and_beans_enable)
					{
						((c__w_barcode_list)Parent).uf_save();
					}
					else
					{
						((c__w_barcode_list)Parent).tab_items_bins.tabpage_items.uf_save();
						((c__w_barcode_list)Parent).tab_items_bins.tabpage_bins.uf_save();
					}
					// A flag still set after saving is taken as a failed save, so the export is
					// skipped.
					if ((bool)((c__w_barcode_list)Parent).uf_is_changed())
					{
						return new PBLong(0);
					}
				}
				else if ((bool)(MessageBox_arg0==new PBInt(2)))
				{
				}
				else if ((bool)(MessageBox_arg0==new PBInt(3)))
				{
					return new PBLong(0);
				}
			}
			// uf_export returns false when the file dialog was cancelled or the panel export
			// reported failure, so the success message only appears on a completed export.
			if ((bool)((c__w_barcode_list)Parent).uf_export())
			{
				PBSystemFunctions.MessageBox(new PBString("Export"),new PBString("Data was successfully exported."),new PBIconValue(PBIcon.None));
			}
			return new PBLong(0);
		}

		// Sets the button's position, size, font and caption, and wires the clicked handler before
		// OnInitialUpdate.
		private void _init()
		{
			X=new PBInt(1787);
			Y=new PBInt(1564);
			Width=new PBInt(329);
			Height=new PBInt(112);
			TabOrder=new PBInt(120);
			TextSize=new PBInt(-10);
			Weight=new PBInt(400);
			FontCharSet=new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch=new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily=new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName=new PBString("Tahoma");
			Text=new PBString("Export List");
			ClickedEvent+=new Sybase.PowerBuilder.PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cb_export():base()
		{
			_init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 1403, typeof(PBInt), "Y", 1564, typeof(PBInt), "Width", 329, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 110, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Print List", typeof(PBString) })]
	public class c__cb_print_list:PBCommandButton
	{
		// Same save prompt as Export List, followed by printing the active view's list.
		[PBEvent("clicked"),PBEventToken(PBEventTokens.PBEVT_CLICKED)]
		public override PBLong clicked()
		{
			PBInt li_confirm_save=PBInt.DefaultValue;
			if ((bool)((c__w_barcode_list)Parent).uf_is_changed())
			{
				li_confirm_save=PBSystemFunctions.MessageBox(new PBString("Warning"),new PBString("Do you want to save all changes?"),new PBIconValue(PBIcon.Question),new PBButtonValue(PBButton.YesNoCancel));
				PBInt MessageBox_arg0=li_confirm_save;
				if ((bool)(MessageBox_arg0==new PBInt(1)))
				{
					if ((bool)!((c__w_barcode_list)Parent).ib_is_row_and_beans_enable)
					{
						((c__w_barcode_list)Parent).uf_save();
					}
					else
					{
						((c__w_barcode_list)Parent).tab_items_bins.tabpage_items.uf_save();
						((c__w_barcode_list)Parent).tab_items_bins.tabpage_bins.uf_save();
					}
					// Printing is skipped if the save left any panel flagged as changed.
					if ((bool)((c__w_barcode_list)Parent).uf_is_changed())
					{
						return new PBLong(0);
					}
				}
				else if ((bool)(MessageBox_arg0==new PBInt(2)))
				{
				}
				else if ((bool)(MessageBox_arg0==new PBInt(3)))
				{
					return new PBLong(0);
				}
			}
			((c__w_barcode_list)Parent).uf_print();
			return new PBLong(0);
		}

		// Sets the Print List button's geometry, font and caption and wires its clicked handler.
		private void _init()
		{
			X=new PBInt(1403);
			Y=new PBInt(1564);
			Width=new PBInt(329);
			Height=new PBInt(112);
			TabOrder=new PBInt(110);
			TextSize=new PBInt(-10);
			Weight=new PBInt(400);
			FontCharSet=new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch=new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily=new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName=new PBString("Tahoma");
			Text=new PBString("Print List");
			ClickedEvent+=new Sybase.PowerBuilder.PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cb_print_list():base()
		{
			_init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 2171, typeof(PBInt), "Y", 1564, typeof(PBInt), "Width", 329, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 130, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Close", typeof(PBString) })]
	public class c__cb_cancel:PBCommandButton
	{
		// Sets the parent's ib_current_close to true, then runs ue_close directly, so the save
		// prompt appears before the window closes.
		[PBEvent("clicked"),PBEventToken(PBEventTokens.PBEVT_CLICKED)]
		public override PBLong clicked()
		{
			((c__w_barcode_list)Parent).ib_current_close=new PBBoolean(true);
			((c__w_barcode_list)Parent).ue_close();
			return new PBLong(0);
		}

		// Sets the Close button's geometry, font and caption and wires its clicked handler.
		private void _init()
		{
			X=new PBInt(2171);
			Y=new PBInt(1564);
			Width=new PBInt(329);
			Height=new PBInt(112);
			TabOrder=new PBInt(130);
			TextSize=new PBInt(-10);
			Weight=new PBInt(400);
			FontCharSet=new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch=new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily=new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName=new PBString("Tahoma");
			Text=new PBString("Close");
			ClickedEvent+=new Sybase.PowerBuilder.PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cb_cancel():base()
		{
			_init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 1019, typeof(PBInt), "Y", 1564, typeof(PBInt), "Width", 329, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 100, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Print Label", typeof(PBString) })]
	public class c__cb_print:PBCommandButton
	{
		// Prints labels for the checked rows of the active list, first settling unsaved edits. The
		// current row is read before any save or reload.
		[PBEvent("clicked"),PBEventToken(PBEventTokens.PBEVT_CLICKED)]
		public override PBLong clicked()
		{
			PBInt li_currentrow=PBInt.DefaultValue;
			PBInt li_confirm_save=PBInt.DefaultValue;
			li_currentrow=(PBInt)((c__w_barcode_list)Parent).dw_list.GetRow();
			if ((bool)((c__w_barcode_list)Parent).uf_is_changed())
			{
				li_confirm_save=PBSystemFunctions.MessageBox(new PBString("Confirmation"),new PBString("Do you want to save changes?"),new PBIconValue(PBIcon.Question),new PBButtonValue(PBButton.YesNoCancel));
				PBInt MessageBox_arg0=li_confirm_save;
				// Yes saves only the active view and stops if its flag is still set. Otherwise it
				// clears the flag and opens label selection.
				if ((bool)(MessageBox_arg0==new PBInt(1)))
				{
					((c__w_barcode_list)Parent).uf_save();
					if ((bool)((c__w_barcode_list)Parent).uf_is_current_changed())
					{
						return new PBLong(0);
					}
					((c__w_barcode_list)Parent).uf_set_changed(new PBBoolean(false));
					((c__w_barcode_list)Parent).uf_open_label_selection(li_currentrow);
				}
				else if ((bool)(MessageBox_arg0==new PBInt(2)))
				{
					((PBDragObject)((c__w_barcode_list)Parent).dw_list).SetRedraw(new PBBoolean(false));
					((c__w_barcode_list)Parent).dw_list.Reset();
					((c__w_barcode_list)Parent).dw_list.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
					((c__w_barcode_list)Parent).dw_list.Retrieve();
					((c__w_barcode_list)Parent).dw_list.ScrollToRow(li_currentrow);
					((c__w_barcode_list)Parent).uf_set_changed(new PBBoolean(false));
					((PBDragObject)((c__w_barcode_list)Parent).dw_list).SetRedraw(new PBBoolean(true));
					((c__w_barcode_list)Parent).uf_open_label_selection(li_currentrow);
				}
				else if ((bool)(MessageBox_arg0==new PBInt(3)))
				{
				}
			}
			else
			{
				((c__w_barcode_list)Parent).uf_open_label_selection(li_currentrow);
			}
			return new PBLong(0);
		}

		// Sets the Print Label button's geometry, font and caption and wires its clicked handler.
		private void _init()
		{
			X=new PBInt(1019);
			Y=new PBInt(1564);
			Width=new PBInt(329);
			Height=new PBInt(112);
			TabOrder=new PBInt(100);
			TextSize=new PBInt(-10);
			Weight=new PBInt(400);
			FontCharSet=new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch=new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily=new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName=new PBString("Tahoma");
			Text=new PBString("Print Label");
			ClickedEvent+=new Sybase.PowerBuilder.PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cb_print():base()
		{
			_init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 635, typeof(PBInt), "Y", 1564, typeof(PBInt), "Width", 334, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 90, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 700, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Generate", typeof(PBString) })]
	public class c__cb_generate:PBCommandButton
	{
		// Fills empty barcodes in every row of the active list after confirmation. The filter is
		// cleared first so rows hidden by it are included, and is restored on both exit paths.
		[PBEvent("clicked"),PBEventToken(PBEventTokens.PBEVT_CLICKED)]
		public override PBLong clicked()
		{
			PBInt li_confirm=PBInt.DefaultValue;
			PBInt li_rows=PBInt.DefaultValue;
			PBInt li_row=PBInt.DefaultValue;
			PBString ls_barcode_temp=PBString.DefaultValue;
			PBLong ll_currentrow=new PBInt(0);
			ll_currentrow=((c__w_barcode_list)Parent).dw_list.GetRow();
			((PBDragObject)((c__w_barcode_list)Parent).dw_list).SetRedraw(new PBBoolean(false));
			((c__w_barcode_list)Parent).dw_list.SetFilter(new PBString(""));
			((c__w_barcode_list)Parent).dw_list.Filter();
			// Find returns 0 when no row has a null or empty barcode. The user is told, the filter
			// and row focus are restored, and nothing is generated.
			if ((bool)(((c__w_barcode_list)Parent).dw_list.Find(new PBString("isnull(barcode) or barcode = ''"),new PBInt(1),((c__w_barcode_list)Parent).dw_list.RowCount())<=new PBInt(0)))
			{
				PBSystemFunctions.MessageBox(new PBString("Attention"),new PBString("There are no empty barcodes."));
				((c__w_barcode_list)Parent).uf_setfilter();
				((c__w_barcode_list)Parent).dw_list.rowfocuschanged(ll_currentrow);
				((PBDragObject)((c__w_barcode_list)Parent).dw_list).SetRedraw(new PBBoolean(true));
				return new PBInt(1);
			}
			// YesNo returns 1 for Yes. On No the loop is skipped, but the filter is still restored
			// below.
			li_confirm=PBSystemFunctions.MessageBox(new PBString("Attention"),((c__w_barcode_list)Parent).uf_get_genarate_barcode_message(),new PBIconValue(PBIcon.Question),new PBButtonValue(PBButton.YesNo));
			if ((bool)(li_confirm==new PBInt(1)))
			{
				li_rows=(PBInt)((c__w_barcode_list)Parent).dw_list.RowCount();
				li_row=new PBInt(1);
				// Only rows whose barcode gf_empty reports as empty get a value from
				// uf_generate_barcode. A bin whose name clashes gets an empty string and stays
				// empty.
				for (;(bool)(li_row<=li_rows);li_row+=(PBInt)(short)1)
				{
					ls_barcode_temp=(PBString)((PBExtObject)((c__w_barcode_list)Parent).dw_list.Object)[new PBString("barcode"),new PBUInt((ushort)1),new PBUnboundedLongArray(new PBLong[] {(PBLong)li_row}),PBBoolean.True];
					if ((bool)c__gf_empty.gf_empty(ls_barcode_temp))
					{
						((PBExtObject)((c__w_barcode_list)Parent).dw_list.Object)[new PBString("barcode"),new PBUInt((ushort)1),new PBUnboundedLongArray(new PBLong[] {(PBLong)li_row})]=((c__w_barcode_list)Parent).uf_generate_barcode(((c__w_barcode_list)Parent).dw_list,li_row);
					}
				}
				((c__w_barcode_list)Parent).uf_set_changed(new PBBoolean(true));
			}
			((c__w_barcode_list)Parent).uf_setfilter();
			((c__w_barcode_list)Parent).dw_list.rowfocuschanged(ll_currentrow);
			((PBDragObject)((c__w_barcode_list)Parent).dw_list).SetRedraw(new PBBoolean(true));
			return new PBLong(0);
		}

		// Sets the Generate button's geometry, bold weight, font and caption and wires its clicked
		// handler.
		private void _init()
		{
			X=new PBInt(635);
			Y=new PBInt(1564);
			Width=new PBInt(334);
			Height=new PBInt(112);
			TabOrder=new PBInt(90);
			TextSize=new PBInt(-10);
			Weight=new PBInt(700);
			FontCharSet=new PBFontCharSetValue(PBFontCharSet.Ansi);
			FontPitch=new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily=new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName=new PBString("Tahoma");
			Text=new PBString("Generate");
			ClickedEvent+=new Sybase.PowerBuilder.PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cb_generate():base()
		{
			_init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 251, typeof(PBInt), "Y", 1564, typeof(PBInt), "Width", 329, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Save", typeof(PBString) })]
	public class c__cb_save:PBCommandButton
	{
		// Saves only the active view, through uf_save.
		[PBEvent("clicked"),PBEventToken(PBEventTokens.PBEVT_CLICKED)]
		public override PBLong clicked()
		{
			((c__w_barcode_list)Parent).uf_save();
			return new PBLong(0);
		}

		// Sets the Save button's geometry, font and caption and wires its clicked handler.
		private void _init()
		{
			X=new PBInt(251);
			Y=new PBInt(1564);
			Width=new PBInt(329);
			Height=new PBInt(112);
			TabOrder=new PBInt(80);
			TextSize=new PBInt(-10);
			Weight=new PBInt(400);
			FontCharSet=new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch=new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily=new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName=new PBString("Tahoma");
			Text=new PBString("Save");
			ClickedEvent+=new Sybase.PowerBuilder.PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cb_save():base()
		{
			_init();
		}
	}
}
