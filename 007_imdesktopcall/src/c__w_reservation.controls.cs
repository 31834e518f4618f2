/*
 * Defines the reservation window's child controls and its create, destroy and open handlers. The
 * controls are a caption, a select-all check box, a DataWindow list, a hidden progress control, a
 * hidden list box, and two more controls named cb_import and cb_export. create builds every child
 * and appends it to the window's Control array after whatever the base window put there, and
 * destroy releases the same seven. The check box and the list keep each other in step: clicking
 * the box writes its state into the checked column of every row, and any edit in the list posts
 * ue_clicked, which sets the box again from whether any row is still unchecked. open sets the
 * window icon from the executable's folder and then runs ue_postopen.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.Interop;
using Sybase.PowerBuilder.Common;

public partial class c__w_reservation:c__uo_window
{
	#region instance_variable_nested_class

	/// <summary>
	/// The attribute lists the same property values that _init assigns below. Editing one without
	/// the other leaves the two out of step.
	/// </summary>
	[PBFieldInfoCollectionAttribute(
		"X", 32, typeof(Sybase.PowerBuilder.PBInt), 
		"Y", 16, typeof(Sybase.PowerBuilder.PBInt), 
		"Width", 1586, typeof(Sybase.PowerBuilder.PBInt), 
		"Height", 64, typeof(Sybase.PowerBuilder.PBInt), 
		"TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), 
		"Weight", 400, typeof(Sybase.PowerBuilder.PBInt), 
		"FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), 
		"TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), 
		"BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), 
		"Text", "Select the lists that you would like to export or import", typeof(Sybase.PowerBuilder.PBString), 
		"FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean))]
	public class c__st_1:PBStaticText
	{

		/// <summary>
		/// Assigns position, size, font and colours one property at a time, then finishes with
		/// OnInitialUpdate.
		/// </summary>
		void _init() 
		{
			this.X = new Sybase.PowerBuilder.PBInt(32);
			this.Y = new Sybase.PowerBuilder.PBInt(16);
			this.Width = new Sybase.PowerBuilder.PBInt(1586);
			this.Height = new Sybase.PowerBuilder.PBInt(64);
			// A negative PowerBuilder TextSize is given in points, so -10 means a 10-point font.
			this.TextSize = new Sybase.PowerBuilder.PBInt(-10);
			this.Weight = new Sybase.PowerBuilder.PBInt(400);
			// Character set, pitch and family are set only here; the attribute above does not list
			// them.
			this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharset);
			this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			this.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			this.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
			this.BackColor = new Sybase.PowerBuilder.PBLong(67108864);
			this.Text = new Sybase.PowerBuilder.PBString("Select the lists that you would like to export or import");
			this.FocusRectangle = new Sybase.PowerBuilder.PBBoolean(false);
			// Runs only after every property above has been assigned, so it sees the complete
			// initial state.
			this.OnInitialUpdate();
		}

		/// <summary>
		/// Every instance is built through _init, so the attribute values and the event wiring are
		/// applied on construction.
		/// </summary>
		public  c__st_1() 
		{
			_init();
		}
	}
	#endregion

	#region instance_variable_nested_class

	/// <summary>
	/// A small check box with no caption, placed just above the list's top edge. Its Checked state
	/// drives the checked column of every list row.
	/// </summary>
	[PBFieldInfoCollectionAttribute(
		"X", 69, typeof(Sybase.PowerBuilder.PBInt), 
		"Y", 100, typeof(Sybase.PowerBuilder.PBInt), 
		"Width", 78, typeof(Sybase.PowerBuilder.PBInt), 
		"Height", 60, typeof(Sybase.PowerBuilder.PBInt), 
		"TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), 
		"Weight", 400, typeof(Sybase.PowerBuilder.PBInt), 
		"FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), 
		"TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), 
		"BackColor", 12632256, typeof(Sybase.PowerBuilder.PBLong))]
	public class c__cbx_select_all:PBCheckBox
	{

		/// <summary>
		/// Copies the box's new Checked value into the checked column of every row of dw_list.
		/// Checking the box therefore selects all rows and clearing it deselects all of them.
		/// </summary>
		[PBEventAttribute("clicked")]
		[PBEventTokenAttribute((PBEventTokens)8)]
		public override PBLong clicked()
		{
			// The loop counter starts at 1 because DataWindow rows are numbered from 1.
			PBInt i = PBInt.DefaultValue;
			i = new Sybase.PowerBuilder.PBInt(1);
			// RowCount is read again on each pass and rows 1 through RowCount inclusive are
			// visited; with zero rows the body never runs. For example, with 3 rows SetItem writes
			// rows 1, 2 and 3, and the loop exits when i reaches 4. Each SetItem passes the
			// PBBoolean Checked value as a PBAny into the checked column.
			while((bool)(i <= (Sybase.PowerBuilder.PBInt)(((c__w_reservation)(Parent)).dw_list).RowCount()))
			{
				((c__w_reservation)(Parent)).dw_list.SetItem((Sybase.PowerBuilder.PBLong)i, new Sybase.PowerBuilder.PBString("checked"), (Sybase.PowerBuilder.PBAny)this.Checked);
				// The literal is cast to Int16 so the addition stays in the 16-bit PBInt type of
				// the counter.
				i += (Sybase.PowerBuilder.PBInt)(System.Int16)1;
			}
			// The clicked event's result is always 0.
			return new PBLong(0);
		}
		
		void _init() 
		{
			this.X = new Sybase.PowerBuilder.PBInt(69);
			this.Y = new Sybase.PowerBuilder.PBInt(100);
			this.Width = new Sybase.PowerBuilder.PBInt(78);
			this.Height = new Sybase.PowerBuilder.PBInt(60);
			this.TextSize = new Sybase.PowerBuilder.PBInt(-10);
			this.Weight = new Sybase.PowerBuilder.PBInt(400);
			this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharset);
			this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			this.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			this.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
			this.BackColor = new Sybase.PowerBuilder.PBLong(12632256);
			// Subscribes clicked to ClickedEvent, so a user click runs the select-all loop.
			this.ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}

		public  c__cbx_select_all() 
		{
			_init();
		}
	}
	#endregion

	#region instance_variable_nested_class

	/// <summary>
	/// The main list, bound to the d_reservation DataWindow object, with live scrolling enabled.
	/// The handlers read and write its column named checked.
	/// </summary>
	[PBFieldInfoCollectionAttribute(
		"X", 32, typeof(Sybase.PowerBuilder.PBInt), 
		"Y", 88, typeof(Sybase.PowerBuilder.PBInt), 
		"Width", 1582, typeof(Sybase.PowerBuilder.PBInt), 
		"Height", 708, typeof(Sybase.PowerBuilder.PBInt), 
		"TabOrder", 30, typeof(Sybase.PowerBuilder.PBInt), 
		"Title", "none", typeof(Sybase.PowerBuilder.PBString), 
		"DataObject", "d_reservation", typeof(Sybase.PowerBuilder.PBString), 
		"LiveScroll", true, typeof(Sybase.PowerBuilder.PBBoolean))]
	public class c__dw_list:PBDataWindow
	{

		/// <summary>
		/// Find returns the first row in the range 1 to RowCount that matches "checked = 0", or 0
		/// when no row matches. The box is checked only when the result is 0, meaning no row is
		/// unchecked. For example, with checked values 1, 1, 0, Find returns 3 and the box is
		/// cleared; once row 3 is checked, Find returns 0 and the box is set.
		/// </summary>
		[PBEventAttribute("ue_clicked")]
		public virtual void ue_clicked() 
		{
			((c__w_reservation)(Parent)).cbx_select_all.Checked = ((c__w_reservation)(Parent)).dw_list.Find(new Sybase.PowerBuilder.PBString("checked = 0"), new Sybase.PowerBuilder.PBLong(1), ((c__w_reservation)(Parent)).dw_list.RowCount()) == new Sybase.PowerBuilder.PBLong(0);
		}

		/// <summary>
		/// ItemChanged fires before the edited value is stored in the row. Calling ue_clicked
		/// directly here would make Find see the old value.
		/// </summary>
		[PBEventAttribute("itemchanged")]
		[PBEventTokenAttribute(PBEventTokens.ClientOOBHandling|PBEventTokens.ServerHandling)]
		public override PBLong itemchanged ( PBLong row, PBDWObject dwo, PBString data )
		{
			// PostMethod queues ue_clicked to run after this event has finished and the new value
			// is in the buffer. It is passed an empty argument array because ue_clicked takes
			// none.
			PBSessionBase.CurrentSession.PostMethod(this, "ue_clicked", new Sybase.PowerBuilder.PBArgument[0]);
			// Returning 0 tells the DataWindow to accept the edited value.
			return new Sybase.PowerBuilder.PBLong(0);
		}
		
		void _init() 
		{
			this.X = new Sybase.PowerBuilder.PBInt(32);
			this.Y = new Sybase.PowerBuilder.PBInt(88);
			this.Width = new Sybase.PowerBuilder.PBInt(1582);
			this.Height = new Sybase.PowerBuilder.PBInt(708);
			this.TabOrder = new Sybase.PowerBuilder.PBInt(30);
			this.Title = new Sybase.PowerBuilder.PBString("none");
			// Setting DataObject binds the list to d_reservation, which supplies its columns,
			// including checked.
			this.DataObject = new Sybase.PowerBuilder.PBString("d_reservation");
			this.LiveScroll = new Sybase.PowerBuilder.PBBoolean(true);
			this.BorderStyle = new Sybase.PowerBuilder.PBBorderStyleValue(Sybase.PowerBuilder.PBBorderStyle.StyleLowered);
			((PBDataWindow)(this)).ItemChangedEvent += new PBM_EventHandler_dwn_ldws(itemchanged);
			// Runs only after the DataObject binding and the ItemChanged subscription are in
			// place.
			this.OnInitialUpdate();
		}

		public  c__dw_list() 
		{
			_init();
		}
	}
	#endregion

	#region instance_variable_nested_class

	[PBFieldInfoCollectionAttribute(
		"Visible", false, typeof(Sybase.PowerBuilder.PBBoolean), 
		"X", 18, typeof(Sybase.PowerBuilder.PBInt), 
		"Y", 180, typeof(Sybase.PowerBuilder.PBInt), 
		"TabOrder", 30, typeof(Sybase.PowerBuilder.PBInt))]
	public partial class c__uo_progressctrl:c__uo_progress
	{
		/// <summary>
		/// Adds nothing of its own; it hands teardown to the inherited progress control.
		/// </summary>
		[PBEventAttribute("destroy")]
		public override void destroy()
		{
			base.destroy();
		}

		/// <summary>
		/// Applies this instance's initial settings through _init when the window creates it.
		/// </summary>
		public  c__uo_progressctrl() 
		{
			_init();
		}
	}
	#endregion

	#region instance_variable_nested_class

	/// <summary>
	/// A list box that starts hidden and has no event handlers here. Its size and font settings
	/// take effect only if other code shows it.
	/// </summary>
	[PBFieldInfoCollectionAttribute(
		"Visible", false, typeof(Sybase.PowerBuilder.PBBoolean), 
		"X", 1262, typeof(Sybase.PowerBuilder.PBInt), 
		"Y", 28, typeof(Sybase.PowerBuilder.PBInt), 
		"Width", 201, typeof(Sybase.PowerBuilder.PBInt), 
		"Height", 636, typeof(Sybase.PowerBuilder.PBInt), 
		"TabOrder", 20, typeof(Sybase.PowerBuilder.PBInt), 
		"TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), 
		"Weight", 400, typeof(Sybase.PowerBuilder.PBInt), 
		"FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), 
		"TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong))]
	public class c__lb_filename:PBListBox
	{

		void _init() 
		{
			// Hidden from the start; the attribute above records the same Visible value.
			this.Visible = new Sybase.PowerBuilder.PBBoolean(false);
			this.X = new Sybase.PowerBuilder.PBInt(1262);
			this.Y = new Sybase.PowerBuilder.PBInt(28);
			this.Width = new Sybase.PowerBuilder.PBInt(201);
			this.Height = new Sybase.PowerBuilder.PBInt(636);
			this.TabOrder = new Sybase.PowerBuilder.PBInt(20);
			this.TextSize = new Sybase.PowerBuilder.PBInt(-10);
			this.Weight = new Sybase.PowerBuilder.PBInt(400);
			this.FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.RussianCharset);
			this.FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			this.FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			this.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			this.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
			this.BorderStyle = new Sybase.PowerBuilder.PBBorderStyleValue(Sybase.PowerBuilder.PBBorderStyle.StyleLowered);
			this.OnInitialUpdate();
		}

		public  c__lb_filename() 
		{
			_init();
		}
	}
	#endregion

	#region constructor
	/// <summary>
	/// Builds the window through _init before create adds the child controls.
	/// </summary>
	public c__w_reservation() 
	{
		_init();
	}
	#endregion

	#region instance_variables

	/// <summary>
	/// The attribute repeats the variable's name, its owner w_reservation, the initial value, the
	/// PowerBuilder type, the Private modifier and the declaration text. The C# initializer must
	/// give the same value. The export path starts empty.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_path_to_export", null, "w_reservation", "", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_path_to_export = ''")]
	public Sybase.PowerBuilder.PBString is_path_to_export = new Sybase.PowerBuilder.PBString("");

	/// <summary>
	/// The import path also starts as an empty string, with the same attribute layout as the export
	/// path.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_path_for_import", null, "w_reservation", "", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_path_for_import = ''")]
	public Sybase.PowerBuilder.PBString is_path_for_import = new Sybase.PowerBuilder.PBString("");

	/// <summary>
	/// The following string variables hold fixed descriptive captions as their initial values, one
	/// per kind of list.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_barcodes", null, "w_reservation", "Inventory Barcodes", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_barcodes = \"Inventory Barcodes\"")]
	public Sybase.PowerBuilder.PBString is_barcodes = new Sybase.PowerBuilder.PBString("Inventory Barcodes");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_bin_barcodes", null, "w_reservation", "Bin location barcodes", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_bin_barcodes = \"Bin location barcodes\"")]
	public Sybase.PowerBuilder.PBString is_bin_barcodes = new Sybase.PowerBuilder.PBString("Bin location barcodes");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_devices", null, "w_reservation", "Device list and transaction numbering", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_devices = \"Device list and transaction numbering\"")]
	public Sybase.PowerBuilder.PBString is_devices = new Sybase.PowerBuilder.PBString("Device list and transaction numbering");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_users", null, "w_reservation", "User information and settings", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_users = \"User information and settings\"")]
	public Sybase.PowerBuilder.PBString is_users = new Sybase.PowerBuilder.PBString("User information and settings");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_qoh", null, "w_reservation", "Quantity on Hand and Desired QOH by site", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_qoh = \"Quantity on Hand and Desired QOH by site\"")]
	public Sybase.PowerBuilder.PBString is_qoh = new Sybase.PowerBuilder.PBString("Quantity on Hand and Desired QOH by site");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_device_user", null, "w_reservation", "Device ID and handheld user for transactions", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_device_user = \"Device ID and handheld user for transactions\"")]
	public Sybase.PowerBuilder.PBString is_device_user = new Sybase.PowerBuilder.PBString("Device ID and handheld user for transactions");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_signatures_on_invoices", null, "w_reservation", "Customer signatures on Open Invoices", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_signatures_on_invoices = \"Customer signatures on Open Invoices\"")]
	public Sybase.PowerBuilder.PBString is_signatures_on_invoices = new Sybase.PowerBuilder.PBString("Customer signatures on Open Invoices");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_transfers", null, "w_reservation", "Not received transfers", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_transfers = \"Not received transfers\"")]
	public Sybase.PowerBuilder.PBString is_transfers = new Sybase.PowerBuilder.PBString("Not received transfers");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_counting_sessions", null, "w_reservation", "Not applied counting sessions", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_counting_sessions = \"Not applied counting sessions\"")]
	public Sybase.PowerBuilder.PBString is_counting_sessions = new Sybase.PowerBuilder.PBString("Not applied counting sessions");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_desired_qoh", null, "w_reservation", "Desired QOH by site", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_desired_qoh = \"Desired QOH by site\"")]
	public Sybase.PowerBuilder.PBString is_desired_qoh = new Sybase.PowerBuilder.PBString("Desired QOH by site");

	/// <summary>
	/// The following string variables hold fixed XML file names, each set only by its initializer
	/// in this file.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_inventory_qtyxml", null, "w_reservation", "inventory_qty.xml", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_inventory_qtyxml = \"inventory_qty.xml\"")]
	public Sybase.PowerBuilder.PBString is_inventory_qtyxml = new Sybase.PowerBuilder.PBString("inventory_qty.xml");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_creditmemoxml", null, "w_reservation", "creditmemo.xml", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_creditmemoxml = \"creditmemo.xml\"")]
	public Sybase.PowerBuilder.PBString is_creditmemoxml = new Sybase.PowerBuilder.PBString("creditmemo.xml");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_invoicexml", null, "w_reservation", "invoice.xml", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_invoicexml = \"invoice.xml\"")]
	public Sybase.PowerBuilder.PBString is_invoicexml = new Sybase.PowerBuilder.PBString("invoice.xml");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_inventoryreceiptxml", null, "w_reservation", "inventoryreceipt.xml", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_inventoryreceiptxml = \"inventoryreceipt.xml\"")]
	public Sybase.PowerBuilder.PBString is_inventoryreceiptxml = new Sybase.PowerBuilder.PBString("inventoryreceipt.xml");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_poxml", null, "w_reservation", "po.xml", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_poxml = \"po.xml\"")]
	public Sybase.PowerBuilder.PBString is_poxml = new Sybase.PowerBuilder.PBString("po.xml");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_receiptxml", null, "w_reservation", "receipt.xml", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_receiptxml = \"receipt.xml\"")]
	public Sybase.PowerBuilder.PBString is_receiptxml = new Sybase.PowerBuilder.PBString("receipt.xml");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_soxml", null, "w_reservation", "so.xml", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_soxml = \"so.xml\"")]
	public Sybase.PowerBuilder.PBString is_soxml = new Sybase.PowerBuilder.PBString("so.xml");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_inventory_countingxml", null, "w_reservation", "inventory_counting.xml", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_inventory_countingxml = \"inventory_counting.xml\"")]
	public Sybase.PowerBuilder.PBString is_inventory_countingxml = new Sybase.PowerBuilder.PBString("inventory_counting.xml");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_inventory_counting_itemxml", null, "w_reservation", "inventory_counting_item.xml", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_inventory_counting_itemxml = \"inventory_counting_item.xml\"")]
	public Sybase.PowerBuilder.PBString is_inventory_counting_itemxml = new Sybase.PowerBuilder.PBString("inventory_counting_item.xml");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_transferxml", null, "w_reservation", "transfer.xml", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_transferxml = \"transfer.xml\"")]
	public Sybase.PowerBuilder.PBString is_transferxml = new Sybase.PowerBuilder.PBString("transfer.xml");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_transferitemxml", null, "w_reservation", "transfer_item.xml", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_transferitemxml = \"transfer_item.xml\"")]
	public Sybase.PowerBuilder.PBString is_transferitemxml = new Sybase.PowerBuilder.PBString("transfer_item.xml");

	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "is_invoice_signaturexml", null, "w_reservation", "invoice_signature.xml", typeof(Sybase.PowerBuilder.PBString), PBModifier.Private, "is_invoice_signaturexml = \"invoice_signature.xml\"")]
	public Sybase.PowerBuilder.PBString is_invoice_signaturexml = new Sybase.PowerBuilder.PBString("invoice_signature.xml");

	/// <summary>
	/// Boolean flag that starts false.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.InstanceVariable, "ib_onlyclosed", null, "w_reservation", false, typeof(Sybase.PowerBuilder.PBBoolean), PBModifier.Private, "ib_onlyclosed = false")]
	public Sybase.PowerBuilder.PBBoolean ib_onlyclosed = new Sybase.PowerBuilder.PBBoolean(false);
	#endregion

	#region creators_preservation
	/// <summary>
	/// Creates all seven child controls and registers them with the window.
	/// </summary>
	[PBEventAttribute("create")]
	public override void create() 
	{
		// Calling base.create first lets the inherited window build its own controls before these
		// are added after them.
		base.create();
		// Each child is created by its class name with this window as owner. The nested handlers
		// cast Parent to c__w_reservation to reach dw_list and cbx_select_all, so that ownership
		// is required.
		st_1 = (c__st_1)CreateInstance(this, "c__st_1");
		cbx_select_all = (c__cbx_select_all)CreateInstance(this, "c__cbx_select_all");
		dw_list = (c__dw_list)CreateInstance(this, "c__dw_list");
		uo_progressctrl = (c__uo_progressctrl)CreateInstance(this, "c__uo_progressctrl");
		lb_filename = (c__lb_filename)CreateInstance(this, "c__lb_filename");
		cb_import = (c__cb_import)CreateInstance(this, "c__cb_import");
		cb_export = (c__cb_export)CreateInstance(this, "c__cb_export");
		// The upper bound is read once before any child is appended, so each new control goes to a
		// fixed offset from it. For example, if the base left 3 entries, the children land at
		// indexes 4 through 10.
		Sybase.PowerBuilder.PBInt upperbound = (Sybase.PowerBuilder.PBInt)Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)Control);
		// Extend makes room for the requested index before the control is stored there. The order
		// of these seven lines fixes each child's position in the Control array.
		Control[Control.Extend((int)((Sybase.PowerBuilder.PBLong)upperbound + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))] = st_1;
		Control[Control.Extend((int)((Sybase.PowerBuilder.PBLong)upperbound + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(2)))] = cbx_select_all;
		Control[Control.Extend((int)((Sybase.PowerBuilder.PBLong)upperbound + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(3)))] = dw_list;
		Control[Control.Extend((int)((Sybase.PowerBuilder.PBLong)upperbound + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(4)))] = uo_progressctrl;
		Control[Control.Extend((int)((Sybase.PowerBuilder.PBLong)upperbound + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(5)))] = lb_filename;
		Control[Control.Extend((int)((Sybase.PowerBuilder.PBLong)upperbound + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(6)))] = cb_import;
		Control[Control.Extend((int)((Sybase.PowerBuilder.PBLong)upperbound + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(7)))] = cb_export;
	}
	/// <summary>
	/// Releases the window and then each child control created in create.
	/// </summary>
	[PBEventAttribute("destroy")]
	public override void destroy() 
	{
		// Base teardown runs first, and each of the seven children is then destroyed through the
		// current session.
		base.destroy();
		((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(this.st_1);
		((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_select_all);
		((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(this.dw_list);
		((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(this.uo_progressctrl);
		((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(this.lb_filename);
		((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_import);
		((Sybase.PowerBuilder.IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_export);
	}

	/// <summary>
	/// Loads the window icon, then runs the post-open logic, and returns 0.
	/// </summary>
	[PBEventAttribute("open")]
	[PBEventTokenAttribute(PBEventTokens.StartAnchor|PBEventTokens.ClientOOBHandling|PBEventTokens.ClientHandling|PBEventTokens.ServerHandling|PBEventTokens.Stackable)]
	public override PBLong open ( )
	{
		PBString ls_desktop;
		// The bare file name set here is replaced on the next line by a full path.
		ls_desktop = new Sybase.PowerBuilder.PBString("main.ico");
		// The icon path is the running executable's directory joined with "\main.ico". An
		// executable in a folder named App gives App\main.ico.
		ls_desktop = (Sybase.PowerBuilder.PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + new Sybase.PowerBuilder.PBString("\\main.ico");
		this.Icon = ls_desktop;
		// ue_postopen is called directly rather than posted, so it finishes before open returns.
		this.ue_postopen();
		return new Sybase.PowerBuilder.PBLong(0);
	}
	#endregion
}
