
public partial class c__w_generate_po : c__uo_window {

	/// <summary>
	/// Lays out the window once, on the first normal resize that finds ii_window_size still 0. In
	/// the SL edition it first hides the location and desired-quantity rows. It then lifts the
	/// controls beneath them by 90, shrinks gb_ml_1 by 90 and moves the options block 950 units
	/// left. dw_list.Y is read from gb_ml_1 only after that shrink, so the list starts 20 below the
	/// smaller group box. After that, dw_list is stretched from X 20 down to cb_generate_po, and
	/// the check-all box and progress control are placed relative to it. Every path returns 0.
	/// </summary>
	[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.resize)]
	[Sybase.PowerBuilder.PBEventAttribute("resize")]
	public override Sybase.PowerBuilder.PBLong resize(Sybase.PowerBuilder.PBULong sizetype, Sybase.PowerBuilder.PBInt newwidth, Sybase.PowerBuilder.PBInt newheight) {
		Sybase.PowerBuilder.PBLong result = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Only a normal resize (sizetype 0) is handled; minimize and maximize events return at
		// once and do not record ii_window_size, so the one-time layout waits for the first normal
		// resize.
		if(sizetype != (Sybase.PowerBuilder.PBULong)(new Sybase.PowerBuilder.PBInt(0)))
		{
			// This early return also skips the dw_list and progress-control sizing at the end, so
			// those controls stay where they were through a minimize or maximize.
			return new Sybase.PowerBuilder.PBLong(0);
		}
		// ii_window_size starts at 0 and is set here to the first observed Width, so the layout
		// below runs once per window instance. Every later normal resize returns at the else
		// branch, which keeps the relative moves below (-90, -950) from being applied again and
		// drifting the controls further each time.
		if(ii_window_size == (Sybase.PowerBuilder.PBInt)(new Sybase.PowerBuilder.PBInt(0)))
		{
			// Any non-zero Width stored here closes the gate for later calls. The stored value is
			// not read again anywhere in this event.
			ii_window_size = Width;
		}
		else
		{
			// Later normal resizes end here. dw_list therefore keeps the width and height worked
			// out the first time, even when the user later drags the window to another size.
			return new Sybase.PowerBuilder.PBLong(0);
		}
		// In the "SL" edition the location dropdown and the desired quantity-on-hand option are
		// hidden. The controls below them shift up by the 90 units those hidden rows took, and the
		// options group shrinks by the same 90 so no blank band is left.
		if(c__imdesktop.GetCurrentApplication().gs_torteniaversion == new Sybase.PowerBuilder.PBString("SL"))
		{
			((Sybase.PowerBuilder.Win.PBGraphicObject)st_location).Visible = new Sybase.PowerBuilder.PBBoolean(false);
			((Sybase.PowerBuilder.Win.PBGraphicObject)ddlb_location).Visible = new Sybase.PowerBuilder.PBBoolean(false);
			((Sybase.PowerBuilder.Win.PBGraphicObject)rb_desired_qoh).Visible = new Sybase.PowerBuilder.PBBoolean(false);
			((Sybase.PowerBuilder.Win.PBDragObject)cbx_exclude_inventory).Y = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)cbx_exclude_inventory).Y - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(90)));
			((Sybase.PowerBuilder.Win.PBDragObject)em_exclude_weeks).Y = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)em_exclude_weeks).Y - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(90)));
			((Sybase.PowerBuilder.Win.PBDragObject)em_exclude_weeks_total).Y = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)em_exclude_weeks_total).Y - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(90)));
			((Sybase.PowerBuilder.Win.PBDragObject)gb_ml_1).Height = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)gb_ml_1).Height - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(90)));
			((Sybase.PowerBuilder.Win.PBDragObject)dw_list).Y = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)gb_ml_1).Y + (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)gb_ml_1).Height) + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(20)));
			((Sybase.PowerBuilder.Win.PBDragObject)gb_ml_1).X = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)gb_ml_1).X - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(950)));
			((Sybase.PowerBuilder.Win.PBDragObject)st_ml_1).X = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)st_ml_1).X - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(950)));
			((Sybase.PowerBuilder.Win.PBDragObject)rb_sales_rates).X = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)rb_sales_rates).X - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(950)));
			((Sybase.PowerBuilder.Win.PBDragObject)em_start_date).X = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)em_start_date).X - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(950)));
			((Sybase.PowerBuilder.Win.PBDragObject)cbx_include_future_needs).X = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)cbx_include_future_needs).X - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(950)));
			((Sybase.PowerBuilder.Win.PBDragObject)em_finish_date).X = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)em_finish_date).X - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(950)));
			((Sybase.PowerBuilder.Win.PBDragObject)rb_avg_sales).X = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)rb_avg_sales).X - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(950)));
			((Sybase.PowerBuilder.Win.PBDragObject)em_future_weeks).X = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)em_future_weeks).X - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(950)));
			((Sybase.PowerBuilder.Win.PBDragObject)em_last_weeks).X = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)em_last_weeks).X - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(950)));
			((Sybase.PowerBuilder.Win.PBDragObject)rb_desired_qoh).X = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)rb_desired_qoh).X - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(950)));
			((Sybase.PowerBuilder.Win.PBDragObject)cbx_exclude_inventory).X = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)cbx_exclude_inventory).X - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(950)));
			((Sybase.PowerBuilder.Win.PBDragObject)em_exclude_weeks).X = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)em_exclude_weeks).X - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(950)));
			((Sybase.PowerBuilder.Win.PBDragObject)em_exclude_weeks_total).X = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)em_exclude_weeks_total).X - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(950)));
		}
		((Sybase.PowerBuilder.Win.PBDragObject)dw_list).X = new Sybase.PowerBuilder.PBInt(20);
		((Sybase.PowerBuilder.Win.PBDragObject)dw_list).Width = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)Width - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(80)));
		((Sybase.PowerBuilder.Win.PBDragObject)dw_list).Height = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)cb_generate_po).Y - (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(20))) - (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)dw_list).Y);
		((Sybase.PowerBuilder.Win.PBDragObject)cbx_checkall).X = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)dw_list).X + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(40)));
		((Sybase.PowerBuilder.Win.PBDragObject)cbx_checkall).Y = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.Win.PBDragObject)dw_list).Y + (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(24)));
		// The check-all box is disabled right after layout; nothing in this event enables it
		// again.
		cbx_checkall.Enabled = new Sybase.PowerBuilder.PBBoolean(false);
		((Sybase.PowerBuilder.Win.PBDragObject)uo_progressctl).X = (Sybase.PowerBuilder.PBInt)(((Sybase.PowerBuilder.PBDouble)((Sybase.PowerBuilder.PBDouble)Width - (Sybase.PowerBuilder.PBDouble)((Sybase.PowerBuilder.Win.PBDragObject)uo_progressctl).Width)) / ((Sybase.PowerBuilder.PBDouble)(new Sybase.PowerBuilder.PBInt(2))));
		((Sybase.PowerBuilder.Win.PBDragObject)uo_progressctl).Y = (Sybase.PowerBuilder.PBInt)(((Sybase.PowerBuilder.PBDouble)((Sybase.PowerBuilder.PBDouble)((Sybase.PowerBuilder.Win.PBDragObject)dw_list).Y + (((Sybase.PowerBuilder.PBDouble)((Sybase.PowerBuilder.PBDouble)((Sybase.PowerBuilder.Win.PBDragObject)dw_list).Height - (Sybase.PowerBuilder.PBDouble)((Sybase.PowerBuilder.Win.PBDragObject)uo_progressctl).Height)) / ((Sybase.PowerBuilder.PBDouble)(new Sybase.PowerBuilder.PBInt(2)))))));
		// Example with Width 3000, cb_generate_po.Y 1876, dw_list.Y 700 and a 1000 by 100 progress
		// control. dw_list becomes X 20, width 3000 - 80 = 2920 and height 1876 - 20 - 700 = 1156.
		// cbx_checkall sits at (60, 724). The progress control lands at X (3000 - 1000) / 2 = 1000
		// and Y 700 + (1156 - 100) / 2 = 1228.
		return new Sybase.PowerBuilder.PBLong(0);
	}

	/// <summary>
	/// This sets up the fixed-size arrays this window uses. The base call comes first so the
	/// ancestor's variables are set before these are.
	/// </summary>
	public override void InitUnInitedVariables() {
		// Each call replaces the three arrays below with fresh values, whatever they held before,
		// so anything stored in them earlier is lost.
		base.InitUnInitedVariables();
		// id_header_width holds 8 zeroed slots, declared with PowerBuilder bounds 1 to 8, built as
		// a long array and turned into an unbounded double array. Index 1 here maps to element [0]
		// of the temporary array.
		Sybase.PowerBuilder.PBArray.ArrayBounds generatePo1_1 = new Sybase.PowerBuilder.PBArray.ArrayBounds(1, 8);
		{
			// A C# array of exactly 8 elements matches the 1-to-8 bounds given to the bounded
			// array just above.
			Sybase.PowerBuilder.PBLong[] __PB__temp0 = new Sybase.PowerBuilder.PBLong[8];
			// All eight start at 0, so reading id_header_width at any index from 1 to 8 gives 0
			// until a real width is stored there.
			__PB__temp0[0] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			__PB__temp0[1] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			__PB__temp0[2] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			__PB__temp0[3] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			__PB__temp0[4] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			__PB__temp0[5] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			__PB__temp0[6] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			__PB__temp0[7] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			// The PBInt zeros are widened to PBLong for the bounded long array. ToUnbounded then
			// converts the elements to PBDouble, the element type declared for id_header_width.
			id_header_width = (Sybase.PowerBuilder.PBUnboundedDoubleArray)((Sybase.PowerBuilder.PBArray)new Sybase.PowerBuilder.PBBoundedLongArray(generatePo1_1, __PB__temp0)).ToUnbounded(typeof(Sybase.PowerBuilder.PBDouble));
		}
		// ii_last_width likewise holds 8 zeroed slots, indexed 1 to 8, stored as an unbounded int
		// array.
		Sybase.PowerBuilder.PBArray.ArrayBounds generatePo1_3 = new Sybase.PowerBuilder.PBArray.ArrayBounds(1, 8);
		{
			// Same zero-filled eight-slot layout as the block above; only the target element type
			// differs.
			Sybase.PowerBuilder.PBLong[] __PB__temp0 = new Sybase.PowerBuilder.PBLong[8];
			__PB__temp0[0] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			__PB__temp0[1] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			__PB__temp0[2] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			__PB__temp0[3] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			__PB__temp0[4] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			__PB__temp0[5] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			__PB__temp0[6] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			__PB__temp0[7] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			// Here ToUnbounded converts to PBInt, so any width later stored in ii_last_width must
			// fit the 16-bit PBInt range of -32768 to 32767.
			ii_last_width = (Sybase.PowerBuilder.PBUnboundedIntArray)((Sybase.PowerBuilder.PBArray)new Sybase.PowerBuilder.PBBoundedLongArray(generatePo1_3, __PB__temp0)).ToUnbounded(typeof(Sybase.PowerBuilder.PBInt));
		}
		// is_header_names holds 9 "<column>.Width" property names, one more than the two 8-slot
		// width arrays above. Their order (vendor before future_needs) differs from the order in
		// is_colnames, so code pairing these arrays by index must account for that.
		Sybase.PowerBuilder.PBArray.ArrayBounds generatePo1_5 = new Sybase.PowerBuilder.PBArray.ArrayBounds(1, 9);
		{
			// Index map for this array: PowerBuilder index 1 is name.Width, 6 is
			// vendor_pref_vendor.Width, 7 is vendor.Width, 8 is future_needs.Width and 9 is
			// cbx.Width.
			Sybase.PowerBuilder.PBString[] __PB__temp0 = new Sybase.PowerBuilder.PBString[9];
			__PB__temp0[0] = new Sybase.PowerBuilder.PBString("name.Width");
			__PB__temp0[1] = new Sybase.PowerBuilder.PBString("po_desc.Width");
			__PB__temp0[2] = new Sybase.PowerBuilder.PBString("cost.Width");
			__PB__temp0[3] = new Sybase.PowerBuilder.PBString("qoh.Width");
			__PB__temp0[4] = new Sybase.PowerBuilder.PBString("replenish.Width");
			__PB__temp0[5] = new Sybase.PowerBuilder.PBString("vendor_pref_vendor.Width");
			__PB__temp0[6] = new Sybase.PowerBuilder.PBString("vendor.Width");
			__PB__temp0[7] = new Sybase.PowerBuilder.PBString("future_needs.Width");
			// cbx.Width is index 9. It is the one entry with no matching slot in id_header_width
			// or ii_last_width, which stop at 8.
			__PB__temp0[8] = new Sybase.PowerBuilder.PBString("cbx.Width");
			// Strings need no element conversion, so ToUnbounded keeps PBString elements. It turns
			// the fixed 1-to-9 array into the unbounded form that is_header_names is declared
			// with.
			is_header_names = (Sybase.PowerBuilder.PBUnboundedStringArray)((Sybase.PowerBuilder.PBArray)new Sybase.PowerBuilder.PBBoundedStringArray(generatePo1_5, __PB__temp0)).ToUnbounded(typeof(Sybase.PowerBuilder.PBString));
		}
	}

/// <summary>
/// is_start_date and is_end_date start at the PBString default, because their attributes carry no
/// initial value or initializer text.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "is_start_date", null, "w_generate_po", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
public  Sybase.PowerBuilder.PBString is_start_date = Sybase.PowerBuilder.PBString.DefaultValue;



[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "is_end_date", null, "w_generate_po", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
public  Sybase.PowerBuilder.PBString is_end_date = Sybase.PowerBuilder.PBString.DefaultValue;



/// <summary>
/// is_polistupdate begins as an empty unbounded string array, so its upper bound is 0 until entries
/// are added.
/// </summary>
[Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))]
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "is_polistupdate", null, "w_generate_po", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
public  Sybase.PowerBuilder.PBUnboundedStringArray is_polistupdate = new Sybase.PowerBuilder.PBUnboundedStringArray();



/// <summary>
/// The attribute repeats the 0 and the initializer text "ii_first_retrieve = 0". If the C#
/// initializer changes, the attribute has to change with it to stay consistent.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_first_retrieve", null, "w_generate_po", 0, typeof(Sybase.PowerBuilder.PBInt), Sybase.PowerBuilder.PBModifier.None, "ii_first_retrieve = 0")]
public  Sybase.PowerBuilder.PBInt ii_first_retrieve = new Sybase.PowerBuilder.PBInt(0);



/// <summary>
/// ii_column_y has no explicit initializer, so it starts at the PBInt default value.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_column_y", null, "w_generate_po", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
public  Sybase.PowerBuilder.PBInt ii_column_y = Sybase.PowerBuilder.PBInt.DefaultValue;



/// <summary>
/// The initial value is 2.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_selected", null, "w_generate_po", 2, typeof(Sybase.PowerBuilder.PBInt), Sybase.PowerBuilder.PBModifier.None, "ii_selected = 2")]
public  Sybase.PowerBuilder.PBInt ii_selected = new Sybase.PowerBuilder.PBInt(2);



/// <summary>
/// il_location_id likewise starts at the PBLong default.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "il_location_id", null, "w_generate_po", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
public  Sybase.PowerBuilder.PBLong il_location_id = Sybase.PowerBuilder.PBLong.DefaultValue;



/// <summary>
/// A DataWindowChild object is created from the current session during field initialization, before
/// the constructor body runs _init. Building a window therefore needs a current session, and
/// idw_bin already refers to an object when _init starts.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "idw_bin", null, "w_generate_po", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
public  Sybase.PowerBuilder.PBDataWindowChild idw_bin = (Sybase.PowerBuilder.PBDataWindowChild)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(Sybase.PowerBuilder.PBDataWindowChild));



/// <summary>
/// ib_qbtrackbinlocation starts false. The attribute records both the false value and its source
/// text.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ib_qbtrackbinlocation", null, "w_generate_po", false, typeof(Sybase.PowerBuilder.PBBoolean), Sybase.PowerBuilder.PBModifier.None, "ib_qbtrackbinlocation = false")]
public  Sybase.PowerBuilder.PBBoolean ib_qbtrackbinlocation = new Sybase.PowerBuilder.PBBoolean(false);



/// <summary>
/// ib_resize starts false. It is separate from ii_window_size, which is the only flag the resize
/// event reads for its one-time layout.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ib_resize", null, "w_generate_po", false, typeof(Sybase.PowerBuilder.PBBoolean), Sybase.PowerBuilder.PBModifier.None, "ib_resize = false")]
public  Sybase.PowerBuilder.PBBoolean ib_resize = new Sybase.PowerBuilder.PBBoolean(false);



/// <summary>
/// This is a semicolon-delimited column list that starts and ends with ";", so a search for
/// ";name;" style tokens also matches the first and last entries.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "is_colnames", null, "w_generate_po", ";name;po_desc;cost;qoh;replenish;future_needs;vendor_pref_vendor;vendor;cbx;", typeof(Sybase.PowerBuilder.PBString), Sybase.PowerBuilder.PBModifier.None, "is_colnames = \";name;po_desc;cost;qoh;replenish;future_needs;vendor_pref_vendor;vendor;cbx;\"")]
public  Sybase.PowerBuilder.PBString is_colnames = new Sybase.PowerBuilder.PBString(";name;po_desc;cost;qoh;replenish;future_needs;vendor_pref_vendor;vendor;cbx;");



/// <summary>
/// This is the same list as is_colnames with "bin" inserted after future_needs. The two strings
/// must stay in step apart from that one column.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "is_colnamesbin", null, "w_generate_po", ";name;po_desc;cost;qoh;replenish;future_needs;bin;vendor_pref_vendor;vendor;cbx;", typeof(Sybase.PowerBuilder.PBString), Sybase.PowerBuilder.PBModifier.None, "is_colnamesbin = \";name;po_desc;cost;qoh;replenish;future_needs;bin;vendor_pref_vendor;vendor;cbx;\"")]
public  Sybase.PowerBuilder.PBString is_colnamesbin = new Sybase.PowerBuilder.PBString(";name;po_desc;cost;qoh;replenish;future_needs;bin;vendor_pref_vendor;vendor;cbx;");



/// <summary>
/// is_colname is an array and is distinct from the is_colnames string above. It starts empty, with
/// an upper bound of 0.
/// </summary>
[Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))]
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "is_colname", null, "w_generate_po", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
public  Sybase.PowerBuilder.PBUnboundedStringArray is_colname = new Sybase.PowerBuilder.PBUnboundedStringArray();



/// <summary>
/// ii_colwidth starts as an empty PBInt array, so any column width stored in it must fit the PBInt
/// range.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_colwidth", null, "w_generate_po", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
[Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBInt))]
public  Sybase.PowerBuilder.PBUnboundedIntArray ii_colwidth = new Sybase.PowerBuilder.PBUnboundedIntArray();



/// <summary>
/// ii_colvisible also starts empty with PBInt elements, declared in the same way as ii_colwidth.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_colvisible", null, "w_generate_po", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
[Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBInt))]
public  Sybase.PowerBuilder.PBUnboundedIntArray ii_colvisible = new Sybase.PowerBuilder.PBUnboundedIntArray();



/// <summary>
/// This value starts with a quote character before the first ";", so a search for ";replenish;"
/// matches here but ";cbx;" does not, since there is no closing ";".
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "is_colunresize", null, "w_generate_po", "';replenish;future_needs;cbx", typeof(Sybase.PowerBuilder.PBString), Sybase.PowerBuilder.PBModifier.None, "is_colunresize = \"\';replenish;future_needs;cbx\"")]
public  Sybase.PowerBuilder.PBString is_colunresize = new Sybase.PowerBuilder.PBString("';replenish;future_needs;cbx");



/// <summary>
/// id_installationdate starts at the PBDate default, because its attribute has no initial value.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "id_installationdate", null, "w_generate_po", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
public  Sybase.PowerBuilder.PBDate id_installationdate = Sybase.PowerBuilder.PBDate.DefaultValue;



/// <summary>
/// is_edittext_start and is_edittext_end both start at the PBString default value.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "is_edittext_start", null, "w_generate_po", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
public  Sybase.PowerBuilder.PBString is_edittext_start = Sybase.PowerBuilder.PBString.DefaultValue;



[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "is_edittext_end", null, "w_generate_po", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
public  Sybase.PowerBuilder.PBString is_edittext_end = Sybase.PowerBuilder.PBString.DefaultValue;

/// <summary>
/// qbcountry has no initializer and starts at the PBString default.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "qbcountry", null, "w_generate_po", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
public  Sybase.PowerBuilder.PBString qbcountry = Sybase.PowerBuilder.PBString.DefaultValue;



/// <summary>
/// ib_dropdowndropped starts False while ib_dropdownredrawn starts True, so the two dropdown flags
/// begin in opposite states.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ib_dropdowndropped", null, "w_generate_po", false, typeof(Sybase.PowerBuilder.PBBoolean), Sybase.PowerBuilder.PBModifier.None, "ib_dropdowndropped = False")]
public  Sybase.PowerBuilder.PBBoolean ib_dropdowndropped = new Sybase.PowerBuilder.PBBoolean(false);



[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ib_dropdownredrawn", null, "w_generate_po", true, typeof(Sybase.PowerBuilder.PBBoolean), Sybase.PowerBuilder.PBModifier.None, "ib_dropdownredrawn = True")]
public  Sybase.PowerBuilder.PBBoolean ib_dropdownredrawn = new Sybase.PowerBuilder.PBBoolean(true);



/// <summary>
/// ib_taxenabled starts False. As with the other flags, the attribute text repeats that starting
/// value.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ib_taxenabled", null, "w_generate_po", false, typeof(Sybase.PowerBuilder.PBBoolean), Sybase.PowerBuilder.PBModifier.None, "ib_taxenabled = False")]
public  Sybase.PowerBuilder.PBBoolean ib_taxenabled = new Sybase.PowerBuilder.PBBoolean(false);



/// <summary>
/// A value of 0 means the one-time layout in resize has not run yet. The resize event relies on
/// this starting value being 0.
/// </summary>
[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_window_size", null, "w_generate_po", 0, typeof(Sybase.PowerBuilder.PBInt), Sybase.PowerBuilder.PBModifier.None, "ii_window_size = 0")]
public  Sybase.PowerBuilder.PBInt ii_window_size = new Sybase.PowerBuilder.PBInt(0);


	/// <summary>
	/// The field initializers above run before this body, including ii_window_size = 0 and the new
	/// idw_bin instance. When _init runs, those fields already hold their starting values.
	/// </summary>
	public c__w_generate_po() {
		_init();
	}

/// <summary>
/// Design-time values of the Export button: the same X, Y, size, tab order, font and text that
/// _init assigns below. The two sets have to match.
/// </summary>
[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute("X",2254,typeof(Sybase.PowerBuilder.PBInt),"Y",1876,typeof(Sybase.PowerBuilder.PBInt),"Width",421,typeof(Sybase.PowerBuilder.PBInt),"Height",112,typeof(Sybase.PowerBuilder.PBInt),"TabOrder",80,typeof(Sybase.PowerBuilder.PBInt),"TextSize",-10,typeof(Sybase.PowerBuilder.PBInt),"Weight",400,typeof(Sybase.PowerBuilder.PBInt),"FaceName","Tahoma",typeof(Sybase.PowerBuilder.PBString),"Text","Export",typeof(Sybase.PowerBuilder.PBString))]
public class c__cb_export : Sybase.PowerBuilder.Win.PBCommandButton
{

	/// <summary>
	/// Calls uf_export on the parent directly, so the export finishes before this click event
	/// returns. The cast needs the button to sit on a c__w_generate_po; any other parent throws
	/// InvalidCastException.
	/// </summary>
	[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.clicked)]
	[Sybase.PowerBuilder.PBEventAttribute("clicked")]
	public override Sybase.PowerBuilder.PBLong clicked()
	{
		Sybase.PowerBuilder.PBLong result = Sybase.PowerBuilder.PBLong.DefaultValue;
		((c__w_generate_po)this.Parent).uf_export();
		// The click always reports 0. Whatever uf_export returns is not checked here.
		return new Sybase.PowerBuilder.PBLong(0);
	}

	/// <summary>
	/// Applies the design-time properties, wires the clicked handler and only then calls
	/// OnInitialUpdate. The constructor calls this once for each button it creates.
	/// </summary>
	private void _init()
	{
		// The button spans X 2254 to 2254 + 421 = 2675 and Y 1876 to 1876 + 112 = 1988. These are
		// in the same units the window's resize event uses.
		this.X = new Sybase.PowerBuilder.PBInt(2254);
		this.Y = new Sybase.PowerBuilder.PBInt(1876);
		this.Width = new Sybase.PowerBuilder.PBInt(421);
		this.Height = new Sybase.PowerBuilder.PBInt(112);
		// A non-zero TabOrder of 80 puts the button in the window's tab sequence; a TabOrder of 0
		// would leave it out.
		this.TabOrder = new Sybase.PowerBuilder.PBInt(80);
		base.TextSize = new Sybase.PowerBuilder.PBInt(-10);
		// Weight 400 is the normal, non-bold font weight.
		base.Weight = new Sybase.PowerBuilder.PBInt(400);
		// Character set 204 with Tahoma at size -10; a negative TextSize is a point size in
		// PowerBuilder.
		base.FontCharSet = (Sybase.PowerBuilder.PBFontCharSetValue)((Sybase.PowerBuilder.PBFontCharSet)(new Sybase.PowerBuilder.PBInt(204)));
		base.FontPitch = (Sybase.PowerBuilder.PBFontPitchValue)((Sybase.PowerBuilder.PBFontPitch)(new Sybase.PowerBuilder.PBInt(2)));
		base.FontFamily = (Sybase.PowerBuilder.PBFontFamilyValue)((Sybase.PowerBuilder.PBFontFamily)(new Sybase.PowerBuilder.PBInt(2)));
		base.FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
		// The caption set here matches the Text value in the class attribute above.
		base.Text = new Sybase.PowerBuilder.PBString("Export");
		// The handler is attached before OnInitialUpdate, so the click is wired by the time the
		// control is initialized.
		base.ClickedEvent +=(new Sybase.PowerBuilder.PBM_EventHandler(clicked));
		base.OnInitialUpdate();
	}


	/// <summary>
	/// Each new Export button runs _init once, which leaves the click handler attached exactly
	/// once.
	/// </summary>
	public c__cb_export() {
		_init();
	}

}


[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute("Y",384,typeof(Sybase.PowerBuilder.PBInt),"Width",78,typeof(Sybase.PowerBuilder.PBInt),"Height",80,typeof(Sybase.PowerBuilder.PBInt),"TextSize",-10,typeof(Sybase.PowerBuilder.PBInt),"Weight",400,typeof(Sybase.PowerBuilder.PBInt),"FaceName","Tahoma",typeof(Sybase.PowerBuilder.PBString),"TextColor",33554432,typeof(Sybase.PowerBuilder.PBLong),"BackColor",12632256,typeof(Sybase.PowerBuilder.PBLong))]
public partial class c__cbx_checkall : Sybase.PowerBuilder.Win.PBCheckBox
{

	/// <summary>
	/// Posts uf_set_checkall to the parent window with an empty argument list instead of calling
	/// it, so the click event returns first and the method runs later from the session's queue. The
	/// double cast through object still needs Parent to be a c__w_generate_po at run time.
	/// </summary>
	[Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.clicked)]
	[Sybase.PowerBuilder.PBEventAttribute("clicked")]
	public override Sybase.PowerBuilder.PBLong clicked()
	{
		Sybase.PowerBuilder.PBLong result = Sybase.PowerBuilder.PBLong.DefaultValue;
		((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod((object)(c__w_generate_po)(object)this.Parent, "uf_set_checkall", new Sybase.PowerBuilder.PBArgument[0]);
		return new Sybase.PowerBuilder.PBLong(0);
	}

}

}

