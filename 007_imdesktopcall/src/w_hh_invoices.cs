/*
 * Shows a sortable, filterable list of handheld invoices in dw_list and lets the user find one or
 * open it in a viewer window. Opening sets the title and icon, picks which field fills the first
 * list column, sizes the seven list columns and posts ue_postopen, which runs ue_refresh.
 * ue_refresh reloads the three DataWindows from the application's sqlca, and then ue_change_status
 * applies the drop-down filter and restores the selected row. Typing in dw_cust or dw_invoice
 * jumps dw_list to the first customer-name or reference match, and header clicks re-sort the list.
 * Double-clicking a row or pressing View passes the row's listid and type to uf_view. The parallel
 * arrays id_header_width, ii_last_width and is_header_names run from 1 to 7 and are shared by
 * open, resize, uf_column_resize and the list's mouse handlers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using System.Drawing.Printing;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup("w_hh_invoices",PBGroupType.Window,"d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl",null), PBFieldInfoCollection("Width",3456,typeof(PBInt),"Height",1964,typeof(PBInt),"Title","Handheld Invoices",typeof(PBString),"Icon","main.ico",typeof(PBString))]
public partial class c__w_hh_invoices : c__uo_window
{
/// <summary>
/// Y position of the last left-button press in dw_list. mouselbuttondwn stores it only when it is
/// above 17, and mouselbuttonup tests it to decide whether a column resize may have happened.
/// </summary>
[PBVariable(VariableTypeKind.Instance,"ii_column_y",null,"w_hh_invoices",null,null,PBModifier.None,"")]
public PBInt ii_column_y = PBInt.DefaultValue;
/// <summary>
/// Width of each list column as a fraction of dw_list.Width, with slots 1 to 7 matching
/// is_header_names. uf_column_resize multiplies these by the current width, so a wider list widens
/// every column in proportion.
/// </summary>
[PBArray(typeof(PBDouble)),PBVariable(VariableTypeKind.Instance,"id_header_width",null,"w_hh_invoices",null,null,PBModifier.None,"id_header_width [ ] = { 0.15 , 0.2 , 0.12 , 0.12 , 0.1 , 0.12 , 0.12 }")]
public PBUnboundedDoubleArray id_header_width;
/// <summary>
/// Pixel width last written to each column by uf_column_resize or mouselbuttonup. mouselbuttonup
/// compares these with the widths Describe reports to find the column the user dragged.
/// </summary>
[PBArray(typeof(PBInt)),PBVariable(VariableTypeKind.Instance,"ii_last_width",null,"w_hh_invoices",null,null,PBModifier.None,"ii_last_width [ ] = { 0 , 0 , 0 , 0 , 0 , 0 , 0 }")]
public PBUnboundedIntArray ii_last_width;
/// <summary>
/// DataWindow property names passed to Modify and Describe. open rewrites slot 1, and in its "SL"
/// branch slots 2 and 3, so this order must stay aligned with id_header_width.
/// </summary>
[PBArray(typeof(PBString)),PBVariable(VariableTypeKind.Instance,"is_header_names",null,"w_hh_invoices",null,null,PBModifier.None,"is_header_names [ ] = { \"device_name.Width\" , \"cust_name.Width\" , \"type.Width\" , \"ref_num.Width\" , \"inv_date.Width\" , \"amt.Width\" , \"open_bal.Width\" }")]
public PBUnboundedStringArray is_header_names;
/// <summary>
/// ListID of the list's current row. ue_refresh captures it before Retrieve replaces the rows and
/// uses it afterwards to find that record again; it is empty when the list had no rows.
/// </summary>
[PBVariable(VariableTypeKind.Instance,"is_invoice_id",null,"w_hh_invoices",null,null,PBModifier.None,"")]
public PBString is_invoice_id = PBString.DefaultValue;
/// <summary>
/// Text of the filter drop-down as last applied by ue_change_status. ue_refresh selects this text
/// again after reloading, so the user's filter choice survives a refresh.
/// </summary>
[PBVariable(VariableTypeKind.Instance,"is_status_name",null,"w_hh_invoices",null,null,PBModifier.None,"")]
public PBString is_status_name = PBString.DefaultValue;
/// <summary>
/// Child controls. create builds each one and appends it to the window's Control array, and destroy
/// releases them.
/// </summary>
public c__cb_refresh cb_refresh;
public c__dw_list dw_list;
public c__dw_invoice dw_invoice;
public c__dw_cust dw_cust;
public c__ddlb_filter ddlb_filter;
public c__st_filter st_filter;
public c__st_invoice st_invoice;
public c__st_customer st_customer;
public c__cb_view cb_view;
public c__cb_close cb_close;
/// <summary>
/// Runs after open has returned, because open posts it rather than calling it, so the first data
/// load happens once the window and its controls exist.
/// </summary>
[PBEvent("ue_postopen")]
public virtual void ue_postopen ()
{
	// ue_refresh is the only work done here.
	this.ue_refresh();
}

/// <summary>
/// Applies the filter chosen in ddlb_filter to dw_list while keeping the same record selected if it
/// survives the filter. It reads the current row's listid first, filters, and then searches the
/// filtered rows for that listid. If the record is gone, or no listid was read, the first row is
/// selected instead.
/// </summary>
[PBEvent("ue_change_status")]
public virtual void ue_change_status ()
{
	PBString ls_listid = PBString.DefaultValue;

	PBInt ll_row = PBInt.DefaultValue;

	PBLong li_pos = PBLong.DefaultValue;

	ll_row = (PBInt) this.dw_list.GetRow();
	// GetRow gives 0 when the list has no current row, so listid is read only for a real row and
	// otherwise stays empty.
	if ((PBLong) ll_row > (PBLong) 0)
	{
		PBDWObject obj_1 = this.dw_list.Object;
		PBString name_1 = new PBString("listid");
		PBUInt pos_1 = new PBUInt((ushort) 1);
		PBLong[] arg_value_1 = new PBLong[]{(PBLong) ll_row};
		// Reads the listid value of the current row through the DataWindow's object property
		// access.
		ls_listid = (PBString) obj_1[name_1, pos_1, new PBUnboundedLongArray(arg_value_1), PBBoolean.True];
	}
	// Filter choices are matched against the item texts at positions 1 and 2 of the drop-down, so
	// reordering or renaming its items in c__ddlb_filter changes which filter applies.
	this.is_status_name = this.ddlb_filter.Text;
	if ((bool) (this.is_status_name == this.ddlb_filter.text(new PBInt(1))))
	{
		// Item 1 keeps only rows whose open_bal is above zero.
		this.dw_list.SetFilter(new PBString("open_bal > 0"));
	}
	else
	{
		if ((bool) (this.is_status_name == this.ddlb_filter.text(new PBInt(2))))
		{
			// Item 2 clears the filter, so every retrieved row is shown.
			this.dw_list.SetFilter(new PBString(""));
		}
	}
	// Filter is called after either branch. If the text matched neither item, the filter string
	// set earlier is applied again unchanged.
	this.dw_list.Filter();
	if (! c__gf_empty.gf_empty(ls_listid))
	{
		// Case-insensitive search over the rows still shown; Find returns the first matching row
		// number, or 0 when none matches. Example: listid "ab-1" that lands at filtered row 4
		// gives li_pos 4, and the list scrolls to row 4.
		li_pos = this.dw_list.Find(new PBString("Upper(ListID) = Upper('") + ls_listid + new PBString("')"),(PBLong) new PBInt(1),(PBLong) this.dw_list.RowCount());
	}
	// A match at row 1 falls to the else branch, which selects row 1 anyway, so both paths end on
	// the same row. A result of 0 or below also lands on row 1 when any rows remain, and an empty
	// list is left untouched.
	if ((PBLong) li_pos > (PBLong) 1)
	{
		this.dw_list.ScrollToRow(li_pos);
		// rowfocuschanged is called directly, so the highlight and current row are set by the same
		// code a user click goes through.
		this.dw_list.rowfocuschanged(li_pos);
	}
	else if ((PBLong) this.dw_list.RowCount() > (PBLong) 0)
	{
		this.dw_list.ScrollToRow((PBLong) new PBInt(1));
		this.dw_list.rowfocuschanged((PBLong) new PBInt(1));
	}
}

/// <summary>
/// Reloads the customer and invoice lookup DataWindows and the invoice list, then restores the
/// filter choice and the previously current invoice. Redraw is off for the whole run, so the list
/// does not repaint while rows are replaced, filtered and reselected.
/// </summary>
[PBEvent("ue_refresh")]
public virtual void ue_refresh ()
{
	PBLong li_row = PBLong.DefaultValue;

	this.dw_list.SetRedraw(false);
	// SetTransObject comes before each Retrieve, so each DataWindow uses the application's sqlca
	// connection.
	this.dw_cust.SetTransObject((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
	this.dw_cust.Retrieve();
	this.dw_invoice.SetTransObject((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
	this.dw_invoice.Retrieve();
	// The current invoice is captured before dw_list.Retrieve below, because Retrieve replaces the
	// rows and a row number alone would no longer point at the same record.
	if ((PBLong) this.dw_list.RowCount() > (PBLong) 0)
	{
		li_row = this.dw_list.GetRow();
		// An out-of-range current row, such as 0 while rows exist, is treated as row 1 so that an
		// ID is still remembered.
		if ((PBLong) li_row < (PBLong) 1 | (PBLong) li_row > (PBLong) this.dw_list.RowCount())
		{
			li_row = (PBLong) new PBInt(1);
		}
		// Reads the ListID column of that row; this is the value searched for after the reload.
		this.is_invoice_id = this.dw_list.GetItemString(li_row, new PBString("ListID"));
	}
	else
	{
		// With no rows the ID is blanked, so the search after the reload is skipped.
		this.is_invoice_id = new PBString("");
	}
	// The list is retrieved only after its current ID has been saved above.
	this.dw_list.SetTransObject((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
	this.dw_list.Retrieve();
	// A remembered filter text is selected again by matching text, starting from item 1. On the
	// first refresh is_status_name is still empty, so item 1 is selected.
	if (! c__gf_empty.gf_empty(this.is_status_name))
	{
		this.ddlb_filter.SelectItem(this.is_status_name,new PBInt(1));
	}
	else
	{
		this.ddlb_filter.SelectItem(new PBInt(1));
	}
	// ue_change_status applies that filter and moves to its own saved row or to row 1. The search
	// below then overrides that choice with the invoice remembered before Retrieve.
	this.ue_change_status();
	if ((PBLong) this.dw_list.RowCount() > (PBLong) 0 & ! c__gf_empty.gf_empty(this.is_invoice_id))
	{
		// Case-insensitive search for the saved ListID across the filtered rows.
		li_row = this.dw_list.Find(new PBString("Upper(ListID) = Upper('") + this.is_invoice_id + new PBString("')"),(PBLong) new PBInt(1),(PBLong) this.dw_list.RowCount());
		// If the invoice is found it becomes the highlighted row. If it was filtered out or no
		// longer exists, the list's current row is highlighted again instead.
		if ((PBLong) li_row > (PBLong) 0)
		{
			this.dw_list.rowfocuschanged(li_row);
		}
		else if ((PBLong) this.dw_list.GetRow() > (PBLong) 0)
		{
			this.dw_list.rowfocuschanged((PBLong) this.dw_list.GetRow());
		}
	}
	// Redraw is turned back on only here, after every step, so a single repaint shows the final
	// state.
	this.dw_list.SetRedraw(true);
}

/// <summary>
/// Applies id_header_width to dw_list, giving each of the 7 columns its fraction of the list's
/// current width, and records the resulting integer widths in ii_last_width. Example: with
/// dw_list.Width 3310 and fraction 0.15, column 1 gets 0.15 * 3310 = 496.5 converted by Integer,
/// and Modify receives "device_name.Width=" followed by that number.
/// </summary>
[PBFunction("uf_column_resize",new string[]{},PBModifier.None,PBFunctionType.Public)]
public virtual void uf_column_resize ()
{
	PBInt li_column = PBInt.DefaultValue;

	// Redraw is off while the 7 Modify calls run, so the columns repaint once.
	this.dw_list.SetRedraw(false);
	li_column = new PBInt(1);
	// The bound of 7 matches the size given to the three width arrays in InitUnInitedVariables.
	// Each pass stores the width first and then builds the Modify string from the stored value, so
	// ii_last_width holds exactly what was sent.
	while ((PBLong) li_column <= (PBLong) new PBInt(7))
	{
		((PBArray)this.ii_last_width)[((PBUnboundedArray)this.ii_last_width).Extend((int) (PBLong) li_column)] = (object) PBSystemFunctions.Integer((PBAny) ((PBDouble) ((PBArray)this.id_header_width)[(PBLong) li_column] * (PBDouble) this.dw_list.Width));
		this.dw_list.Modify((PBString) ((PBArray)this.is_header_names)[(PBLong) li_column] + new PBString("=") + PBSystemFunctions.String((PBAny) (PBInt) ((PBArray)this.ii_last_width)[(PBLong) li_column]));
		li_column += (PBInt) (short) 1;
	}
	this.dw_list.SetRedraw(true);
}

/// <summary>
/// Opens w_view_invoice for one invoice, passing a c__st_param whose list_id is the invoice ListID
/// and whose mode is the transaction type with every space removed. It returns true on every path.
/// </summary>
[PBFunction("uf_view",new string[]{"string","string"},PBModifier.None,PBFunctionType.Public)]
public virtual PBBoolean uf_view (PBString as_invoice_listid, PBString as_transaction_type)
{
	// The parameter object is created through the session, and OpenWithParm below hands it to the
	// opened window.
	c__st_param lst = (c__st_param) PBSession.GetCurrentSession().CreateInstance(typeof(c__st_param));
	PBString ls_mode = PBString.DefaultValue;

	PBWindow lw_inst = null;

	lst.list_id = as_invoice_listid;
	ls_mode = as_transaction_type;
	// Each pass removes the first space that Pos finds, until Pos returns 0. Example: "Sales
	// Receipt" becomes "SalesReceipt" after one pass, and a type with no spaces passes through
	// unchanged.
	while ((PBLong) PBSystemFunctions.Pos(ls_mode, new PBString(" ")) > (PBLong) 0)
	{
		ls_mode = PBSystemFunctions.Replace(ls_mode, PBSystemFunctions.Pos(ls_mode, new PBString(" ")), (PBLong) new PBInt(1), new PBString(""));
	}
	lst.mode = ls_mode;
	// lw_inst is null on entry and OpenWithParm fills it; the window class is chosen by the name
	// string "w_view_invoice".
	Sybase.PowerBuilder.Win.PBSystemFunctions.OpenWithParm<PBWindow>(ref lw_inst, (PBPowerObject) lst, new PBString("w_view_invoice"));
	return new PBBoolean(true);
}

/// <summary>
/// Builds the ten child controls after the base window's own create, then appends them to the end
/// of the Control array so the inherited controls keep their slots. Example: if the base window
/// already holds 3 controls, UpperBound gives 3 and the new ones go to slots 4 through 13 in the
/// order listed.
/// </summary>
[PBEvent("create")]
public override void create ()
{
	PBInt index_1 = PBInt.DefaultValue;

	// base.create runs first, so the Control array already holds the inherited controls when
	// UpperBound is read below.
	base.create();
	this.cb_refresh = (c__cb_refresh) this.CreateInstance(this, "c__cb_refresh");
	this.dw_list = (c__dw_list) this.CreateInstance(this, "c__dw_list");
	this.dw_invoice = (c__dw_invoice) this.CreateInstance(this, "c__dw_invoice");
	this.dw_cust = (c__dw_cust) this.CreateInstance(this, "c__dw_cust");
	this.ddlb_filter = (c__ddlb_filter) this.CreateInstance(this, "c__ddlb_filter");
	this.st_filter = (c__st_filter) this.CreateInstance(this, "c__st_filter");
	this.st_invoice = (c__st_invoice) this.CreateInstance(this, "c__st_invoice");
	this.st_customer = (c__st_customer) this.CreateInstance(this, "c__st_customer");
	this.cb_view = (c__cb_view) this.CreateInstance(this, "c__cb_view");
	this.cb_close = (c__cb_close) this.CreateInstance(this, "c__cb_close");
	index_1 = (PBInt) PBSystemFunctions.UpperBound((PBAny) this.Control);
	this.Control[this.Control.Extend((int) ((PBLong) index_1 + (PBLong) new PBInt(1)))] = this.cb_refresh;
	this.Control[this.Control.Extend((int) ((PBLong) index_1 + (PBLong) new PBInt(2)))] = this.dw_list;
	this.Control[this.Control.Extend((int) ((PBLong) index_1 + (PBLong) new PBInt(3)))] = this.dw_invoice;
	this.Control[this.Control.Extend((int) ((PBLong) index_1 + (PBLong) new PBInt(4)))] = this.dw_cust;
	this.Control[this.Control.Extend((int) ((PBLong) index_1 + (PBLong) new PBInt(5)))] = this.ddlb_filter;
	this.Control[this.Control.Extend((int) ((PBLong) index_1 + (PBLong) new PBInt(6)))] = this.st_filter;
	this.Control[this.Control.Extend((int) ((PBLong) index_1 + (PBLong) new PBInt(7)))] = this.st_invoice;
	this.Control[this.Control.Extend((int) ((PBLong) index_1 + (PBLong) new PBInt(8)))] = this.st_customer;
	this.Control[this.Control.Extend((int) ((PBLong) index_1 + (PBLong) new PBInt(9)))] = this.cb_view;
	this.Control[this.Control.Extend((int) ((PBLong) index_1 + (PBLong) new PBInt(10)))] = this.cb_close;
}

/// <summary>
/// Runs the base destroy and then destroys each of the ten controls that create made. This list
/// must match create whenever a control is added or removed.
/// </summary>
[PBEvent("destroy")]
public override void destroy ()
{
	base.destroy();
	PBSession.CurrentSession.DestroyObject(this.cb_refresh);
	PBSession.CurrentSession.DestroyObject(this.dw_list);
	PBSession.CurrentSession.DestroyObject(this.dw_invoice);
	PBSession.CurrentSession.DestroyObject(this.dw_cust);
	PBSession.CurrentSession.DestroyObject(this.ddlb_filter);
	PBSession.CurrentSession.DestroyObject(this.st_filter);
	PBSession.CurrentSession.DestroyObject(this.st_invoice);
	PBSession.CurrentSession.DestroyObject(this.st_customer);
	PBSession.CurrentSession.DestroyObject(this.cb_view);
	PBSession.CurrentSession.DestroyObject(this.cb_close);
}

/// <summary>
/// Sets the icon and title, chooses which field fills the first list column, sizes the columns and
/// posts ue_postopen so the data load runs after open finishes. It returns 0.
/// </summary>
[PBEvent("open"),PBEventToken(PBEventTokens.pbm_open)]
public override PBLong open ()
{
	PBString ls_icon = new PBString("main.ico");

	// The icon path becomes the running executable's folder plus main.ico, replacing the bare name
	// assigned on the line above.
	ls_icon = (PBString) System.IO.Path.GetDirectoryName(Application.ExecutablePath) + new PBString("\\main.ico");
	this.Icon = ls_icon;
	this.Title = new PBString("Handheld Invoices");
	// When gs_torteniaversion is "SL", the first column shows device_name and hides location_name.
	// Slots 2 and 3 are swapped to type then cust_name, with widths 0.12 and 0.2, the reverse of
	// the defaults. Otherwise slot 1 is pointed at location_name, which is made visible while
	// device_name is hidden.
	if ((bool) (c__imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("SL")))
	{
		((PBArray)this.is_header_names)[((PBUnboundedArray)this.is_header_names).Extend((int) (PBLong) new PBInt(1))] = (object) new PBString("device_name.Width");
		this.dw_list.Modify(new PBString("location_name.Visible = 0"));
		this.dw_list.Modify(new PBString("device_name.Visible = 1"));
		((PBArray)this.is_header_names)[((PBUnboundedArray)this.is_header_names).Extend((int) (PBLong) new PBInt(2))] = (object) new PBString("type.Width");
		((PBArray)this.is_header_names)[((PBUnboundedArray)this.is_header_names).Extend((int) (PBLong) new PBInt(3))] = (object) new PBString("cust_name.Width");
		// Only this branch repositions type; its width in slot 2 is set afterwards by
		// uf_column_resize.
		this.dw_list.Modify(new PBString("type.X = 507"));
		((PBArray)this.id_header_width)[((PBUnboundedArray)this.id_header_width).Extend((int) (PBLong) new PBInt(2))] = (object) (PBDouble) new PBDecimal(new decimal(12,0,0,false,(byte)2));
		((PBArray)this.id_header_width)[((PBUnboundedArray)this.id_header_width).Extend((int) (PBLong) new PBInt(3))] = (object) (PBDouble) new PBDecimal(new decimal(2,0,0,false,(byte)1));
	}
	else
	{
		((PBArray)this.is_header_names)[((PBUnboundedArray)this.is_header_names).Extend((int) (PBLong) new PBInt(1))] = (object) new PBString("location_name.Width");
		this.dw_list.Modify(new PBString("location_name.Visible = 1"));
		this.dw_list.Modify(new PBString("device_name.Visible = 0"));
	}
	// Column widths are applied here, after slots 1 to 3 may have been rewritten, so the names and
	// fractions in use match the chosen layout.
	this.uf_column_resize();
	// PostMethod queues ue_postopen instead of calling it, so open returns first and the refresh
	// runs after open has completed.
	PBSession.CurrentSession.PostMethod(this, "ue_postopen");
	return new PBLong(0);
}

/// <summary>
/// Keeps the window at least 2900 wide and 1200 high. When it is at least that size, it stretches
/// dw_list to fit, centres the View and Close buttons around the middle and re-applies the column
/// fractions. Example at the design size 3456 by 1964: dw_list becomes 3281 by 1214, View moves to
/// X 1728 - (195 + 402) = 1131, and Close moves to X 1728 + 195 = 1923, both at Y 1669.
/// </summary>
[PBEvent("resize"),PBEventToken(PBEventTokens.pbm_size)]
public override PBLong resize (PBULong sizetype, PBInt newwidth, PBInt newheight)
{
	if ((PBLong) this.Width >= (PBLong) new PBInt(2900) & (PBLong) this.Height >= (PBLong) new PBInt(1200))
	{
		this.dw_list.Width = (PBInt) ((PBLong) this.Width - (PBLong) new PBInt(175));
		this.dw_list.Height = (PBInt) ((PBLong) this.Height - (PBLong) new PBInt(750));
		// The buttons keep a 390-unit gap centred on the window: View ends 195 left of the centre
		// and Close starts 195 right of it.
		this.cb_view.X = (PBInt) ((PBDouble) this.Width / (PBDouble) new PBInt(2) - ((PBDouble) new PBInt(195) + (PBDouble) this.cb_view.Width));
		this.cb_view.Y = (PBInt) ((PBLong) this.Height - (PBLong) new PBInt(295));
		this.cb_close.X = (PBInt) ((PBDouble) this.Width / (PBDouble) new PBInt(2) + (PBDouble) new PBInt(195));
		this.cb_close.Y = (PBInt) ((PBLong) this.Height - (PBLong) new PBInt(295));
		this.uf_column_resize();
	}
	else
	{
		// A size that is too small is raised to the minimum in each short dimension, and no layout
		// is done in this pass.
		if ((PBLong) this.Width < (PBLong) new PBInt(2900))
		{
			this.Width = new PBInt(2900);
		}
		if ((PBLong) this.Height < (PBLong) new PBInt(1200))
		{
			this.Height = new PBInt(1200);
		}
	}
	return new PBLong(0);
}

/// <summary>
/// Gives the three parallel arrays their starting values, each with bounds 1 to 7, and converts
/// them to the unbounded types the fields are declared with.
/// </summary>
public override void InitUnInitedVariables()
{
	base.InitUnInitedVariables();
	// The fractions are 0.15, 0.2, 0.12, 0.12, 0.1, 0.12 and 0.12, built as decimals and converted
	// to doubles. They add up to 0.93 of the list width.
	this.id_header_width = (PBUnboundedDoubleArray) new PBBoundedDecimalArray(new PBArray.ArrayBounds(new int[]{1,7}), new PBDecimal[]{new PBDecimal(new decimal(15,0,0,false,(byte)2)), new PBDecimal(new decimal(2,0,0,false,(byte)1)), new PBDecimal(new decimal(12,0,0,false,(byte)2)), new PBDecimal(new decimal(12,0,0,false,(byte)2)), new PBDecimal(new decimal(1,0,0,false,(byte)1)), new PBDecimal(new decimal(12,0,0,false,(byte)2)), new PBDecimal(new decimal(12,0,0,false,(byte)2))}).ToUnbounded(typeof(PBDouble));
	// Every stored width starts at 0 until uf_column_resize first runs.
	this.ii_last_width = (PBUnboundedIntArray) new PBBoundedLongArray(new PBArray.ArrayBounds(new int[]{1,7}), new PBLong[]{(PBLong) new PBInt(0), (PBLong) new PBInt(0), (PBLong) new PBInt(0), (PBLong) new PBInt(0), (PBLong) new PBInt(0), (PBLong) new PBInt(0), (PBLong) new PBInt(0)}).ToUnbounded(typeof(PBInt));
	// Slot 1 starts as device_name and is set again in open according to gs_torteniaversion.
	this.is_header_names = (PBUnboundedStringArray) new PBBoundedStringArray(new PBArray.ArrayBounds(new int[]{1,7}), new PBString[]{new PBString("device_name.Width"), new PBString("cust_name.Width"), new PBString("type.Width"), new PBString("ref_num.Width"), new PBString("inv_date.Width"), new PBString("amt.Width"), new PBString("open_bal.Width")}).ToUnbounded(typeof(PBString));
}

public c__w_hh_invoices()
{
	this._init();
}

/// <summary>
/// Refresh button. A click runs the window's ue_refresh, which reloads all data and keeps the
/// filter and the current invoice.
/// </summary>
[PBFieldInfoCollection("X",2976,typeof(PBInt),"Y",180,typeof(PBInt),"Width",402,typeof(PBInt),"Height",112,typeof(PBInt),"TabOrder",30,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"Text","Refresh",typeof(PBString))]
public class c__cb_refresh : PBCommandButton
{
	[PBEvent("clicked"),PBEventToken(PBEventTokens.pbm_bnclicked)]
	public override PBLong clicked ()
	{
		((c__w_hh_invoices) this.Parent).ue_refresh();
		return new PBLong(0);
	}

	private void _init()
	{
		this.X = new PBInt(2976);
		this.Y = new PBInt(180);
		this.Width = new PBInt(402);
		this.Height = new PBInt(112);
		this.TabOrder = new PBInt(30);
		this.TextSize = new PBInt(-10);
		this.Weight = new PBInt(400);
		this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
		this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
		this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
		this.FaceName = new PBString("Tahoma");
		this.Text = new PBString("Refresh");
		// The click handler is attached before OnInitialUpdate runs, so it is in place once the
		// button finishes initialising.
		this.ClickedEvent += new PBM_EventHandler(this.clicked);
		this.OnInitialUpdate();
	}

	public c__cb_refresh()
	{
		this._init();
	}

}

/// <summary>
/// The invoice list, bound to d_hh_invoices with a vertical scroll bar. Its handlers keep one row
/// highlighted, sort on header clicks, track column drags and open the viewer on double-click.
/// </summary>
[PBFieldInfoCollection("X",69,typeof(PBInt),"Y",324,typeof(PBInt),"Width",3310,typeof(PBInt),"Height",1332,typeof(PBInt),"TabOrder",40,typeof(PBInt),"Title","none",typeof(PBString),"DataObject","d_hh_invoices",typeof(PBString),"VScrollBar",true,typeof(PBBoolean))]
public class c__dw_list : PBDataWindow
{
	/// <summary>
	/// After a press in the header strip, compares each column's current width from Describe with
	/// ii_last_width; the first column whose width differs is taken as the one resized. Its new
	/// fraction is its width divided by dw_list.Width, and every other column gets one shared
	/// fraction: the remaining width divided by 6.5, over the list width. uf_column_resize then
	/// reapplies all fractions after any header press, whether or not a width changed.
	/// </summary>
	[PBEvent("mouselbuttonup"),PBEventToken(PBEventTokens.pbm_dwnlbuttonup)]
	public virtual PBLong mouselbuttonup (PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
	{
		PBInt li_col = PBInt.DefaultValue;

		PBInt li_colindex = PBInt.DefaultValue;

		// ii_column_y is set only for presses above 17, so this test treats such presses as header
		// presses.
		if ((PBLong) ((c__w_hh_invoices) this.Parent).ii_column_y <= (PBLong) new PBInt(17))
		{
			li_col = new PBInt(1);
			while ((PBLong) li_col <= (PBLong) new PBInt(7))
			{
				// Describe returns the width as a string, so Integer converts it before comparing
				// it with the stored width.
				if ((bool) ((PBInt) ((PBArray)((c__w_hh_invoices) this.Parent).ii_last_width)[(PBLong) li_col] != PBSystemFunctions.Integer((PBAny) ((c__w_hh_invoices) this.Parent).dw_list.Describe((PBString) ((PBArray)((c__w_hh_invoices) this.Parent).is_header_names)[(PBLong) li_col]))))
				{
					((PBArray)((c__w_hh_invoices) this.Parent).id_header_width)[((PBUnboundedArray)((c__w_hh_invoices) this.Parent).id_header_width).Extend((int) (PBLong) li_col)] = (object) (PBDouble) ((PBDouble) PBSystemFunctions.Integer((PBAny) ((c__w_hh_invoices) this.Parent).dw_list.Describe((PBString) ((PBArray)((c__w_hh_invoices) this.Parent).is_header_names)[(PBLong) li_col])) / (PBDouble) ((c__w_hh_invoices) this.Parent).dw_list.Width);
					((PBArray)((c__w_hh_invoices) this.Parent).ii_last_width)[((PBUnboundedArray)((c__w_hh_invoices) this.Parent).ii_last_width).Extend((int) (PBLong) li_col)] = (object) PBSystemFunctions.Integer((PBAny) ((PBDouble) ((PBArray)((c__w_hh_invoices) this.Parent).id_header_width)[(PBLong) li_col] * (PBDouble) ((c__w_hh_invoices) this.Parent).dw_list.Width));
					// The dragged column's fraction and stored width are set first, because the
					// share given to the other columns below is computed from that stored width.
					li_colindex = new PBInt(1);
					while ((PBLong) li_colindex <= (PBLong) new PBInt(7))
					{
						// Example: with dw_list.Width 3310 and column 2 dragged to 662, column 2
						// gets 662 / 3310 = 0.2. Each other column gets (3310 - 662) / 6.5 / 3310
						// = 407.38 / 3310, about 0.123, so after uf_column_resize each of them is
						// about 407 wide.
						if ((bool) (li_colindex != li_col))
						{
							((PBArray)((c__w_hh_invoices) this.Parent).id_header_width)[((PBUnboundedArray)((c__w_hh_invoices) this.Parent).id_header_width).Extend((int) (PBLong) li_colindex)] = (object) (PBDouble) (((PBDecimal) ((c__w_hh_invoices) this.Parent).dw_list.Width - (PBDecimal) (PBInt) ((PBArray)((c__w_hh_invoices) this.Parent).ii_last_width)[(PBLong) li_col]) / new PBDecimal(new decimal(65,0,0,false,(byte)1)) / (PBDecimal) ((c__w_hh_invoices) this.Parent).dw_list.Width);
						}
						li_colindex += (PBInt) (short) 1;
					}
					// Only one changed column is handled per button release; the loop stops at the
					// first mismatch.
					break;
				}
				li_col += (PBInt) (short) 1;
			}
			((c__w_hh_invoices) this.Parent).uf_column_resize();
		}
		return new PBLong(0);
	}

	/// <summary>
	/// Records the press position only when it is within the top 17 units of the list, which
	/// mouselbuttonup reads as a press on the header.
	/// </summary>
	[PBEvent("mouselbuttondwn"),PBEventToken(PBEventTokens.pbm_lbuttondown)]
	public virtual PBLong mouselbuttondwn (PBULong flags, PBInt xpos, PBInt ypos)
	{
		if ((PBLong) ypos < (PBLong) new PBInt(17))
		{
			((c__w_hh_invoices) this.Parent).ii_column_y = ypos;
		}
		return new PBLong(0);
	}

	/// <summary>
	/// Makes currentrow the single highlighted, current and visible row. A row outside 1 to
	/// RowCount only clears any highlight and returns 0, which is how an empty list is handled.
	/// </summary>
	[PBEvent("rowfocuschanged"),PBEventToken(PBEventTokens.pbm_dwnrowchange)]
	public override PBLong rowfocuschanged (PBLong currentrow)
	{
		PBLong ll_row = PBLong.DefaultValue;

		// GetSelectedRow(0) returns the first highlighted row, or 0 when no row is highlighted.
		ll_row = this.GetSelectedRow((PBLong) new PBInt(0));
		if ((PBLong) currentrow < (PBLong) new PBInt(1) | (PBLong) currentrow > this.RowCount())
		{
			if ((PBLong) ll_row > (PBLong) new PBInt(0))
			{
				this.SelectRow((PBLong) new PBInt(0), new PBBoolean(false));
			}
			return new PBLong(0);
		}
		// When the row is already highlighted, focus moves to the window and back to the list
		// instead of the selection being cleared. Otherwise all highlights are cleared, so exactly
		// one row ends up selected.
		if ((PBLong) ll_row == (PBLong) currentrow)
		{
			((c__w_hh_invoices) this.Parent).SetFocus();
			this.SetFocus();
		}
		else
		{
			this.SelectRow((PBLong) new PBInt(0), new PBBoolean(false));
		}
		// SetRow, ScrollToRow and SelectRow leave the row current, in view and highlighted.
		// ue_change_status, ue_refresh and clicked all depend on this method to move the
		// highlight.
		this.SetRow((PBLong) currentrow);
		this.ScrollToRow((PBLong) currentrow);
		this.SelectRow((PBLong) currentrow, new PBBoolean(true));
		return new PBLong(0);
	}

	/// <summary>
	/// A click on a data row highlights it and routes it through rowfocuschanged. A click in the
	/// header band, with more than one row present, sorts by the clicked header text, flips that
	/// header's border marker and resets the others. It then finds the previously current listid
	/// again, so the same record stays selected after the sort. With one row or none, a header
	/// click only clears the highlight.
	/// </summary>
	[PBEvent("clicked"),PBEventToken(PBEventTokens.pbm_dwnlbuttonclk)]
	public override PBLong clicked (PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
	{
		PBString ls_obj = PBString.DefaultValue;

		PBString ls_border = PBString.DefaultValue;

		// Border values used as sort-direction markers on the header texts. A header holding
		// ls_border_asc is sorted ascending on its next click and then switched to ls_border_desc;
		// any other value sorts descending and switches the header to ls_border_asc.
		PBString ls_border_asc = new PBString("5");

		PBString ls_border_desc = new PBString("6");

		PBLong ll_index = PBLong.DefaultValue;

		PBLong ll_row = PBLong.DefaultValue;

		PBBoolean lb_found = new PBBoolean(false);

		// Every click first clears all highlights; a click on a data row re-highlights that row
		// straight away.
		this.SelectRow((PBLong) new PBInt(0), new PBBoolean(false));
		if ((PBLong) row > (PBLong) new PBInt(0))
		{
			this.SelectRow((PBLong) row, new PBBoolean(true));
		}
		if ((PBLong) row == (PBLong) new PBInt(0) & (PBLong) this.RowCount() > (PBLong) new PBInt(1))
		{
			// Match with "^header" accepts any band name that starts with header.
			if ((bool) PBSystemFunctions.Match(this.GetBandAtPointer(), new PBString("^header")))
			{
				ll_row = this.GetRow();
				PBDWObject obj_1 = this.Object;
				PBString name_1 = new PBString("listid");
				PBUInt pos_1 = new PBUInt((ushort) 1);
				PBLong[] arg_value_1 = new PBLong[]{(PBLong) ll_row};
				// The current row's listid is read before sorting, because Sort reorders the rows
				// and the current row number would then point at a different record.
				ls_obj = (PBString) obj_1[name_1, pos_1, new PBUnboundedLongArray(arg_value_1), PBBoolean.True];
				// Each header text object is matched by a pattern anchored with ^ on its name. The
				// branches cover device_name, cust_name, ref_num, inv_date, amt, open_bal,
				// location_name and type.
				if ((bool) PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^device_name_t")))
				{
					// Redraw is turned off before sorting and turned back on once, after the
					// reselect at the end of the header branch.
					this.SetRedraw(new PBBoolean(false));
					// Reads the header's current border property as a string to decide the sort
					// direction.
					ls_border = (PBString) ((PBExtObject) ((PBExtObject) this.Object)[new PBString("device_name_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
					if ((bool) (ls_border == ls_border_asc))
					{
						// Ties on the chosen column are ordered by ref_num and then listid, so
						// rows with equal values keep a fixed order between sorts.
						this.SetSort(new PBString("device_name A, ref_num A, listid A"));
						((PBExtObject) ((PBExtObject) this.Object)[new PBString("device_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
					}
					else
					{
						this.SetSort(new PBString("device_name D, ref_num A, listid A"));
						((PBExtObject) ((PBExtObject) this.Object)[new PBString("device_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_asc;
					}
					// After sorting, every other header text gets the descending marker, so a
					// later click on any of them sorts that column descending first.
					this.Sort();
					((PBExtObject) ((PBExtObject) this.Object)[new PBString("cust_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
					((PBExtObject) ((PBExtObject) this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
					((PBExtObject) ((PBExtObject) this.Object)[new PBString("ref_num_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
					((PBExtObject) ((PBExtObject) this.Object)[new PBString("inv_date_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
					((PBExtObject) ((PBExtObject) this.Object)[new PBString("amt_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
					((PBExtObject) ((PBExtObject) this.Object)[new PBString("open_bal_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
					((PBExtObject) ((PBExtObject) this.Object)[new PBString("location_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
					// lb_found tells the code after the branches that a sort happened and the
					// saved row must be found again; a header click on any other object leaves it
					// false.
					lb_found = new PBBoolean(true);
				}
				else
				{
					// The remaining branches repeat the same pattern for the other columns.
					// ref_num uses only listid as its tie-breaker, since ref_num is already the
					// secondary key in the other sorts.
					if ((bool) PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^cust_name_t")))
					{
						this.SetRedraw(new PBBoolean(false));
						ls_border = (PBString) ((PBExtObject) ((PBExtObject) this.Object)[new PBString("cust_name_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
						if ((bool) (ls_border == ls_border_asc))
						{
							this.SetSort(new PBString("cust_name A, ref_num A, listid A"));
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("cust_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
						}
						else
						{
							this.SetSort(new PBString("cust_name D, ref_num A, listid A"));
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("cust_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_asc;
						}
						this.Sort();
						((PBExtObject) ((PBExtObject) this.Object)[new PBString("device_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
						((PBExtObject) ((PBExtObject) this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
						((PBExtObject) ((PBExtObject) this.Object)[new PBString("ref_num_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
						((PBExtObject) ((PBExtObject) this.Object)[new PBString("inv_date_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
						((PBExtObject) ((PBExtObject) this.Object)[new PBString("amt_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
						((PBExtObject) ((PBExtObject) this.Object)[new PBString("open_bal_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
						((PBExtObject) ((PBExtObject) this.Object)[new PBString("location_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
						lb_found = new PBBoolean(true);
					}
					else
					{
						if ((bool) PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^ref_num_t")))
						{
							this.SetRedraw(new PBBoolean(false));
							ls_border = (PBString) ((PBExtObject) ((PBExtObject) this.Object)[new PBString("ref_num_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
							if ((bool) (ls_border == ls_border_asc))
							{
								this.SetSort(new PBString("ref_num A, listid A"));
								((PBExtObject) ((PBExtObject) this.Object)[new PBString("ref_num_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
							}
							else
							{
								this.SetSort(new PBString("ref_num D, listid A"));
								((PBExtObject) ((PBExtObject) this.Object)[new PBString("ref_num_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_asc;
							}
							this.Sort();
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("device_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("cust_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("inv_date_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("amt_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("open_bal_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("location_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
							lb_found = new PBBoolean(true);
						}
						else
						{
							if ((bool) PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^inv_date_t")))
							{
								this.SetRedraw(new PBBoolean(false));
								ls_border = (PBString) ((PBExtObject) ((PBExtObject) this.Object)[new PBString("inv_date_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
								if ((bool) (ls_border == ls_border_asc))
								{
									this.SetSort(new PBString("inv_date A, ref_num A, listid A"));
									((PBExtObject) ((PBExtObject) this.Object)[new PBString("inv_date_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
								}
								else
								{
									this.SetSort(new PBString("inv_date D, ref_num A, listid A"));
									((PBExtObject) ((PBExtObject) this.Object)[new PBString("inv_date_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_asc;
								}
								this.Sort();
								((PBExtObject) ((PBExtObject) this.Object)[new PBString("device_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
								((PBExtObject) ((PBExtObject) this.Object)[new PBString("cust_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
								((PBExtObject) ((PBExtObject) this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
								((PBExtObject) ((PBExtObject) this.Object)[new PBString("ref_num_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
								((PBExtObject) ((PBExtObject) this.Object)[new PBString("amt_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
								((PBExtObject) ((PBExtObject) this.Object)[new PBString("open_bal_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
								((PBExtObject) ((PBExtObject) this.Object)[new PBString("location_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
								lb_found = new PBBoolean(true);
							}
							else
							{
								if ((bool) PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^amt_t")))
								{
									this.SetRedraw(new PBBoolean(false));
									ls_border = (PBString) ((PBExtObject) ((PBExtObject) this.Object)[new PBString("amt_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
									if ((bool) (ls_border == ls_border_asc))
									{
										this.SetSort(new PBString("amt A, ref_num A, listid A"));
										((PBExtObject) ((PBExtObject) this.Object)[new PBString("amt_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
									}
									else
									{
										this.SetSort(new PBString("amt D, ref_num A, listid A"));
										((PBExtObject) ((PBExtObject) this.Object)[new PBString("amt_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_asc;
									}
									this.Sort();
									((PBExtObject) ((PBExtObject) this.Object)[new PBString("device_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
									((PBExtObject) ((PBExtObject) this.Object)[new PBString("cust_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
									((PBExtObject) ((PBExtObject) this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
									((PBExtObject) ((PBExtObject) this.Object)[new PBString("ref_num_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
									((PBExtObject) ((PBExtObject) this.Object)[new PBString("inv_date_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
									((PBExtObject) ((PBExtObject) this.Object)[new PBString("open_bal_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
									((PBExtObject) ((PBExtObject) this.Object)[new PBString("location_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
									lb_found = new PBBoolean(true);
								}
								else
								{
									if ((bool) PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^open_bal_t")))
									{
										this.SetRedraw(new PBBoolean(false));
										ls_border = (PBString) ((PBExtObject) ((PBExtObject) this.Object)[new PBString("open_bal_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
										if ((bool) (ls_border == ls_border_asc))
										{
											this.SetSort(new PBString("open_bal A, ref_num A, listid A"));
											((PBExtObject) ((PBExtObject) this.Object)[new PBString("open_bal_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
										}
										else
										{
											this.SetSort(new PBString("open_bal D, ref_num A, listid A"));
											((PBExtObject) ((PBExtObject) this.Object)[new PBString("open_bal_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_asc;
										}
										this.Sort();
										((PBExtObject) ((PBExtObject) this.Object)[new PBString("device_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
										((PBExtObject) ((PBExtObject) this.Object)[new PBString("cust_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
										((PBExtObject) ((PBExtObject) this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
										((PBExtObject) ((PBExtObject) this.Object)[new PBString("ref_num_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
										((PBExtObject) ((PBExtObject) this.Object)[new PBString("inv_date_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
										((PBExtObject) ((PBExtObject) this.Object)[new PBString("amt_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
										((PBExtObject) ((PBExtObject) this.Object)[new PBString("location_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
										lb_found = new PBBoolean(true);
									}
									else
									{
										if ((bool) PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^location_name_t")))
										{
											this.SetRedraw(new PBBoolean(false));
											ls_border = (PBString) ((PBExtObject) ((PBExtObject) this.Object)[new PBString("location_name_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
											if ((bool) (ls_border == ls_border_asc))
											{
												this.SetSort(new PBString("location_name A, ref_num A, listid A"));
												((PBExtObject) ((PBExtObject) this.Object)[new PBString("location_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
											}
											else
											{
												this.SetSort(new PBString("location_name D, ref_num A, listid A"));
												((PBExtObject) ((PBExtObject) this.Object)[new PBString("location_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_asc;
											}
											this.Sort();
											((PBExtObject) ((PBExtObject) this.Object)[new PBString("device_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
											((PBExtObject) ((PBExtObject) this.Object)[new PBString("cust_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
											((PBExtObject) ((PBExtObject) this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
											((PBExtObject) ((PBExtObject) this.Object)[new PBString("ref_num_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
											((PBExtObject) ((PBExtObject) this.Object)[new PBString("inv_date_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
											((PBExtObject) ((PBExtObject) this.Object)[new PBString("amt_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
											((PBExtObject) ((PBExtObject) this.Object)[new PBString("open_bal_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
											lb_found = new PBBoolean(true);
										}
										else
										{
											if ((bool) PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^type_t")))
											{
												this.SetRedraw(new PBBoolean(false));
												ls_border = (PBString) ((PBExtObject) ((PBExtObject) this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
												if ((bool) (ls_border == ls_border_asc))
												{
													this.SetSort(new PBString("type A, ref_num A, listid A"));
													((PBExtObject) ((PBExtObject) this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
												}
												else
												{
													this.SetSort(new PBString("type D, ref_num A, listid A"));
													((PBExtObject) ((PBExtObject) this.Object)[new PBString("type_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_asc;
												}
												this.Sort();
												((PBExtObject) ((PBExtObject) this.Object)[new PBString("device_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
												((PBExtObject) ((PBExtObject) this.Object)[new PBString("cust_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
												((PBExtObject) ((PBExtObject) this.Object)[new PBString("ref_num_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
												((PBExtObject) ((PBExtObject) this.Object)[new PBString("inv_date_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
												((PBExtObject) ((PBExtObject) this.Object)[new PBString("amt_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
												((PBExtObject) ((PBExtObject) this.Object)[new PBString("open_bal_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
												((PBExtObject) ((PBExtObject) this.Object)[new PBString("location_name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) ls_border_desc;
												lb_found = new PBBoolean(true);
											}
										}
									}
								}
							}
						}
					}
				}
				if ((bool) lb_found)
				{
					// Finds the saved listid in the sorted rows with a plain equality match,
					// unlike the Upper comparisons used elsewhere, and makes that row the only
					// highlighted, current and visible row. If the listid is not found, the
					// selection cleared at the top stays empty.
					ll_index = this.Find(new PBString("listid='") + ls_obj + new PBString("'"),(PBLong) new PBInt(1),this.RowCount());
					if ((PBLong) ll_index > (PBLong) 0)
					{
						this.SelectRow((PBLong) new PBInt(0), new PBBoolean(false));
						this.SelectRow((PBLong) ll_index, new PBBoolean(true));
						this.ScrollToRow((PBLong) ll_index);
						this.SetRow((PBLong) ll_index);
					}
				}
				// Restores redraw after every header click, whether or not a sort happened.
				this.SetRedraw(new PBBoolean(true));
			}
		}
		else
		{
			// A click on a data row goes through rowfocuschanged, so highlighting and the current
			// row follow the same rules as every other row change.
			if ((PBLong) row > (PBLong) 0 & (PBLong) this.RowCount() > (PBLong) 0)
			{
				this.rowfocuschanged((PBLong) row);
			}
		}
		return new PBLong(0);
	}

	/// <summary>
	/// Double-clicking a data row opens that invoice in the viewer through uf_view, passing its
	/// listid and type. Clicks outside 1 to RowCount, including header clicks, are ignored.
	/// </summary>
	[PBEvent("doubleclicked"),PBEventToken(PBEventTokens.pbm_dwnlbuttondblclk)]
	public override PBLong doubleclicked (PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
	{
		if ((PBLong) row > (PBLong) 0 & (PBLong) row <= ((c__w_hh_invoices) this.Parent).dw_list.RowCount())
		{
			((c__w_hh_invoices) this.Parent).uf_view(((c__w_hh_invoices) this.Parent).dw_list.GetItemString((PBLong) row, new PBString("listid")), ((c__w_hh_invoices) this.Parent).dw_list.GetItemString((PBLong) row, new PBString("type")));
		}
		return new PBLong(0);
	}

	private void _init()
	{
		this.X = new PBInt(69);
		this.Y = new PBInt(324);
		this.Width = new PBInt(3310);
		this.Height = new PBInt(1332);
		this.TabOrder = new PBInt(40);
		this.Title = new PBString("none");
		this.DataObject = new PBString("d_hh_invoices");
		this.VScrollBar = new PBBoolean(true);
		this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
		// The row-change, click and double-click handlers are attached before OnInitialUpdate
		// runs.
		this.RowFocusChangedEvent += new PBM_EventHandler_l(this.rowfocuschanged);
		this.ClickedEvent += new PBM_EventHandler_dwn_iildw(this.clicked);
		this.DoubleClickedEvent += new PBM_EventHandler_dwn_iildw(this.doubleclicked);
		this.OnInitialUpdate();
	}

	public c__dw_list()
	{
		this._init();
	}

}

/// <summary>
/// One-line search box for invoices. Each change jumps dw_list to the first row whose ref_num
/// starts with the typed text, ignoring case.
/// </summary>
[PBFieldInfoCollection("X",631,typeof(PBInt),"Y",180,typeof(PBInt),"Width",1280,typeof(PBInt),"Height",92,typeof(PBInt),"TabOrder",20,typeof(PBInt),"Title","none",typeof(PBString),"DataObject","d_scroll",typeof(PBString),"LiveScroll",true,typeof(PBBoolean))]
public class c__dw_invoice : PBDataWindow
{
	/// <summary>
	/// Runs on every edit change with the text typed so far, and does nothing for blank or
	/// all-space input. The text is trimmed, escaped for the Find expression, upper-cased and
	/// matched as a prefix with like and a trailing %. A match becomes the only highlighted,
	/// current and visible list row, and focus returns to this box.
	/// </summary>
	[PBEvent("editchanged"),PBEventToken(PBEventTokens.pbm_dwnchanging)]
	public override PBLong editchanged (PBLong row, PBDWObject dwo, PBString data)
	{
		PBString ls_text = PBString.DefaultValue;

		PBLong lli_row = PBLong.DefaultValue;

		if ((bool) (PBSystemFunctions.LeftTrim(data) != new PBString("")))
		{
			ls_text = PBSystemFunctions.Trim(data);
			// Tildes are doubled before quotes are escaped, so the tilde added in front of each
			// quote is not doubled again. For example, a'b~c becomes a~'b~~c inside the quoted
			// Find string.
			ls_text = new PBString(ls_text.ToString().Replace("~", "~~").Replace("'", "~'"));
			// Find returns 0 when no row matches, and the check below then leaves the list's
			// current row and highlight as they were.
			lli_row = ((c__w_hh_invoices) this.Parent).dw_list.Find(new PBString("Upper(ref_num) like '") + PBSystemFunctions.Upper(ls_text) + new PBString("%'"),(PBLong) new PBInt(1),(PBLong) ((c__w_hh_invoices) this.Parent).dw_list.RowCount());
			if ((bool) (lli_row != (PBLong) new PBInt(0)))
			{
				((c__w_hh_invoices) this.Parent).dw_list.SelectRow((PBLong) new PBInt(0), new PBBoolean(false));
				((c__w_hh_invoices) this.Parent).dw_list.SelectRow((PBLong) lli_row, new PBBoolean(true));
				((c__w_hh_invoices) this.Parent).dw_list.SetRow((PBLong) lli_row);
				((c__w_hh_invoices) this.Parent).dw_list.ScrollToRow((PBLong) lli_row);
			}
			// Focus is set back on this box after each non-blank change, whether or not a match
			// was found.
			this.SetFocus();
		}
		return new PBLong(0);
	}

	/// <summary>
	/// Each time the box gains focus, it sets the edit mask of scroll_field and puts the caret
	/// after the last character with nothing selected. Example: text "INV12" has length 5, so
	/// SelectText starts at 6 with length 0.
	/// </summary>
	[PBEvent("getfocus"),PBEventToken(PBEventTokens.pbm_dwnsetfocus)]
	public override PBLong getfocus ()
	{
		PBLong li_pos = PBLong.DefaultValue;

		((PBExtObject) ((PBExtObject) ((PBExtObject) this.Object)[new PBString("scroll_field"), PBBoolean.False].Value)[new PBString("editmask"), PBBoolean.False].Value)[new PBString("mask")] = (PBAny) new PBString("XXXXXXXXXXX");
		li_pos = (PBLong) PBSystemFunctions.Len(this.GetText()) + (PBLong) new PBInt(1);
		this.SelectText((PBInt) li_pos,(PBInt) new PBInt(0));
		return new PBLong(0);
	}

	private void _init()
	{
		this.X = new PBInt(631);
		this.Y = new PBInt(180);
		this.Width = new PBInt(1280);
		this.Height = new PBInt(92);
		this.TabOrder = new PBInt(20);
		this.Title = new PBString("none");
		this.DataObject = new PBString("d_scroll");
		this.LiveScroll = new PBBoolean(true);
		this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
		this.EditChangedEvent += new PBM_EventHandler_dwn_ldws(this.editchanged);
		this.GetFocusEvent += new PBM_EventHandler(this.getfocus);
		this.OnInitialUpdate();
	}

	public c__dw_invoice()
	{
		this._init();
	}

}

/// <summary>
/// Customer search box. It works like dw_invoice but matches the start of cust_name; it also uses
/// d_scroll and has tab order 10, the lowest of the window's controls.
/// </summary>
[PBFieldInfoCollection("X",631,typeof(PBInt),"Y",56,typeof(PBInt),"Width",1280,typeof(PBInt),"Height",92,typeof(PBInt),"TabOrder",10,typeof(PBInt),"Title","none",typeof(PBString),"DataObject","d_scroll",typeof(PBString),"LiveScroll",true,typeof(PBBoolean))]
public class c__dw_cust : PBDataWindow
{
	[PBEvent("editchanged"),PBEventToken(PBEventTokens.pbm_dwnchanging)]
	public override PBLong editchanged (PBLong row, PBDWObject dwo, PBString data)
	{
		PBString ls_text = PBString.DefaultValue;

		PBLong lli_row = PBLong.DefaultValue;

		if ((bool) (PBSystemFunctions.LeftTrim(data) != new PBString("")))
		{
			ls_text = PBSystemFunctions.Trim(data);
			ls_text = new PBString(ls_text.ToString().Replace("~", "~~").Replace("'", "~'"));
			// Same escaping and prefix search as the invoice box, here on Upper(cust_name). Typing
			// "ab" finds the first row still shown after filtering whose customer name starts with
			// AB, in any case.
			lli_row = ((c__w_hh_invoices) this.Parent).dw_list.Find(new PBString("Upper(cust_name) like '") + PBSystemFunctions.Upper(ls_text) + new PBString("%'"),(PBLong) new PBInt(1),(PBLong) ((c__w_hh_invoices) this.Parent).dw_list.RowCount());
			if ((bool) (lli_row != (PBLong) new PBInt(0)))
			{
				((c__w_hh_invoices) this.Parent).dw_list.SelectRow((PBLong) new PBInt(0), new PBBoolean(false));
				((c__w_hh_invoices) this.Parent).dw_list.SelectRow((PBLong) lli_row, new PBBoolean(true));
				((c__w_hh_invoices) this.Parent).dw_list.SetRow((PBLong) lli_row);
				((c__w_hh_invoices) this.Parent).dw_list.ScrollToRow((PBLong) lli_row);
			}
			this.SetFocus();
		}
		return new PBLong(0);
	}

	[PBEvent("getfocus"),PBEventToken(PBEventTokens.pbm_dwnsetfocus)]
	public override PBLong getfocus ()
	{
		PBLong li_pos = PBLong.DefaultValue;

		((PBExtObject) ((PBExtObject) ((PBExtObject) this.Object)[new PBString("scroll_field"), PBBoolean.False].Value)[new PBString("editmask"), PBBoolean.False].Value)[new PBString("mask")] = (PBAny) new PBString("XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX");
		// The caret goes to Len + 1, so it lands after the existing text. The mask set just above
		// is longer than the one used by the invoice box.
		li_pos = (PBLong) PBSystemFunctions.Len(this.GetText()) + (PBLong) new PBInt(1);
		this.SelectText((PBInt) li_pos,(PBInt) new PBInt(0));
		return new PBLong(0);
	}

	private void _init()
	{
		this.X = new PBInt(631);
		this.Y = new PBInt(56);
		this.Width = new PBInt(1280);
		this.Height = new PBInt(92);
		this.TabOrder = new PBInt(10);
		this.Title = new PBString("none");
		this.DataObject = new PBString("d_scroll");
		this.LiveScroll = new PBBoolean(true);
		this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
		this.EditChangedEvent += new PBM_EventHandler_dwn_ldws(this.editchanged);
		this.GetFocusEvent += new PBM_EventHandler(this.getfocus);
		this.OnInitialUpdate();
	}

	public c__dw_cust()
	{
		this._init();
	}

}

/// <summary>
/// Filter drop-down with two unsorted items; choosing either one runs ue_change_status at once.
/// </summary>
[PBFieldInfoCollection("X",2405,typeof(PBInt),"Y",52,typeof(PBInt),"Width",965,typeof(PBInt),"Height",264,typeof(PBInt),"TabOrder",30,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"TextColor",33554432,typeof(PBLong),"Sorted",false,typeof(PBBoolean))]
public class c__ddlb_filter : PBDropDownListBox
{
	/// <summary>
	/// Every selection change re-filters the list and keeps the current record when it survives the
	/// new filter.
	/// </summary>
	[PBEvent("selectionchanged"),PBEventToken(PBEventTokens.pbm_cbnselchange)]
	public override PBLong selectionchanged (PBInt index)
	{
		((c__w_hh_invoices) this.Parent).ue_change_status();
		return new PBLong(0);
	}

	private void _init()
	{
		this.X = new PBInt(2405);
		this.Y = new PBInt(52);
		this.Width = new PBInt(965);
		this.Height = new PBInt(264);
		this.TabOrder = new PBInt(30);
		this.TextSize = new PBInt(-10);
		this.Weight = new PBInt(400);
		this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
		this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
		this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
		this.FaceName = new PBString("Tahoma");
		this.TextColor = new PBLong(33554432);
		this.Sorted = new PBBoolean(false);
		// Item order matters: ue_change_status treats item 1 as the open-balance filter and item 2
		// as no filter. Sorted is false, so the order stays as written here.
		this.Item.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[]{1,2}), new PBString[]{new PBString("Open Invoices"), new PBString("All Invoices and Sales Receipts")}));
		this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
		this.SelectionChangedEvent += new PBM_EventHandler_i(this.selectionchanged);
		this.OnInitialUpdate();
	}

	public c__ddlb_filter()
	{
		this._init();
	}

}

/// <summary>
/// Static "Filter By:" label placed to the left of the drop-down; it has no event handlers.
/// </summary>
[PBFieldInfoCollection("X",2112,typeof(PBInt),"Y",68,typeof(PBInt),"Width",270,typeof(PBInt),"Height",64,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"TextColor",33554432,typeof(PBLong),"BackColor",67108864,typeof(PBLong),"Text","Filter By:",typeof(PBString),"FocusRectangle",false,typeof(PBBoolean))]
public class c__st_filter : PBStaticText
{
	private void _init()
	{
		this.X = new PBInt(2112);
		this.Y = new PBInt(68);
		this.Width = new PBInt(270);
		this.Height = new PBInt(64);
		this.TextSize = new PBInt(-10);
		this.Weight = new PBInt(400);
		this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
		this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
		this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
		this.FaceName = new PBString("Tahoma");
		this.TextColor = new PBLong(33554432);
		this.BackColor = new PBLong(67108864);
		this.Text = new PBString("Filter By:");
		this.FocusRectangle = new PBBoolean(false);
		this.OnInitialUpdate();
	}

	public c__st_filter()
	{
		this._init();
	}

}

/// <summary>
/// Label for the invoice search box, placed at about the same height as dw_invoice.
/// </summary>
[PBFieldInfoCollection("X",91,typeof(PBInt),"Y",192,typeof(PBInt),"Width",517,typeof(PBInt),"Height",64,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"TextColor",33554432,typeof(PBLong),"BackColor",67108864,typeof(PBLong),"Text","Look for Invoice:",typeof(PBString),"FocusRectangle",false,typeof(PBBoolean))]
public class c__st_invoice : PBStaticText
{
	private void _init()
	{
		this.X = new PBInt(91);
		this.Y = new PBInt(192);
		this.Width = new PBInt(517);
		this.Height = new PBInt(64);
		this.TextSize = new PBInt(-10);
		this.Weight = new PBInt(400);
		this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
		this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
		this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
		this.FaceName = new PBString("Tahoma");
		this.TextColor = new PBLong(33554432);
		this.BackColor = new PBLong(67108864);
		this.Text = new PBString("Look for Invoice:");
		this.FocusRectangle = new PBBoolean(false);
		this.OnInitialUpdate();
	}

	public c__st_invoice()
	{
		this._init();
	}

}

/// <summary>
/// Label for the customer search box, placed at about the same height as dw_cust.
/// </summary>
[PBFieldInfoCollection("X",91,typeof(PBInt),"Y",68,typeof(PBInt),"Width",517,typeof(PBInt),"Height",64,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"TextColor",33554432,typeof(PBLong),"BackColor",67108864,typeof(PBLong),"Text","Look for Customer:",typeof(PBString),"FocusRectangle",false,typeof(PBBoolean))]
public class c__st_customer : PBStaticText
{
	private void _init()
	{
		this.X = new PBInt(91);
		this.Y = new PBInt(68);
		this.Width = new PBInt(517);
		this.Height = new PBInt(64);
		this.TextSize = new PBInt(-10);
		this.Weight = new PBInt(400);
		this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
		this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
		this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
		this.FaceName = new PBString("Tahoma");
		this.TextColor = new PBLong(33554432);
		this.BackColor = new PBLong(67108864);
		this.Text = new PBString("Look for Customer:");
		this.FocusRectangle = new PBBoolean(false);
		this.OnInitialUpdate();
	}

	public c__st_customer()
	{
		this._init();
	}

}

/// <summary>
/// View button. It opens the list's current row in the viewer, the same as double-clicking that
/// row.
/// </summary>
[PBFieldInfoCollection("X",1138,typeof(PBInt),"Y",1716,typeof(PBInt),"Width",402,typeof(PBInt),"Height",112,typeof(PBInt),"TabOrder",50,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"Text","View",typeof(PBString))]
public class c__cb_view : PBCommandButton
{
	[PBEvent("clicked"),PBEventToken(PBEventTokens.pbm_bnclicked)]
	public override PBLong clicked ()
	{
		PBLong li_row = PBLong.DefaultValue;

		li_row = ((c__w_hh_invoices) this.Parent).dw_list.GetRow();
		// A current row outside 1 to RowCount, as with an empty list, makes the click do nothing.
		if ((PBLong) li_row > (PBLong) 0 & (PBLong) li_row <= ((c__w_hh_invoices) this.Parent).dw_list.RowCount())
		{
			((c__w_hh_invoices) this.Parent).uf_view(((c__w_hh_invoices) this.Parent).dw_list.GetItemString((PBLong) li_row, new PBString("listid")), ((c__w_hh_invoices) this.Parent).dw_list.GetItemString((PBLong) li_row, new PBString("type")));
		}
		return new PBLong(0);
	}

	private void _init()
	{
		this.X = new PBInt(1138);
		this.Y = new PBInt(1716);
		this.Width = new PBInt(402);
		this.Height = new PBInt(112);
		this.TabOrder = new PBInt(50);
		this.TextSize = new PBInt(-10);
		this.Weight = new PBInt(400);
		this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
		this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
		this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
		this.FaceName = new PBString("Tahoma");
		this.Text = new PBString("View");
		this.ClickedEvent += new PBM_EventHandler(this.clicked);
		this.OnInitialUpdate();
	}

	public c__cb_view()
	{
		this._init();
	}

}

/// <summary>
/// Close button.
/// </summary>
[PBFieldInfoCollection("X",1934,typeof(PBInt),"Y",1716,typeof(PBInt),"Width",402,typeof(PBInt),"Height",112,typeof(PBInt),"TabOrder",60,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"Text","Close",typeof(PBString))]
public class c__cb_close : PBCommandButton
{
	/// <summary>
	/// Sets the inherited ib_current_close flag on the window to true and then closes the window,
	/// so the flag is already true while the close is handled.
	/// </summary>
	[PBEvent("clicked"),PBEventToken(PBEventTokens.pbm_bnclicked)]
	public override PBLong clicked ()
	{
		((c__w_hh_invoices) this.Parent).ib_current_close = new PBBoolean(true);
		Sybase.PowerBuilder.Win.PBSystemFunctions.Close((PBWindow) ((c__w_hh_invoices) this.Parent));
		return new PBLong(0);
	}

	private void _init()
	{
		this.X = new PBInt(1934);
		this.Y = new PBInt(1716);
		this.Width = new PBInt(402);
		this.Height = new PBInt(112);
		this.TabOrder = new PBInt(60);
		this.TextSize = new PBInt(-10);
		this.Weight = new PBInt(400);
		this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
		this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
		this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
		this.FaceName = new PBString("Tahoma");
		this.Text = new PBString("Close");
		this.ClickedEvent += new PBM_EventHandler(this.clicked);
		this.OnInitialUpdate();
	}

	public c__cb_close()
	{
		this._init();
	}

}

}
