/*
 * Declares the Generate Purchase Order window as a partial class over c__uo_window, with its
 * controls and PowerBuilder instance variables as public fields. The class attributes hand the
 * runtime the window's width, height, title, icon and client-edge setting.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBDataStore = Sybase.PowerBuilder.Win.PBDataStore;

[PBFieldInfoCollection("Width", 4827, typeof(PBInt), "Height", 2216, typeof(PBInt), "Title", "Generate Purchase Order", typeof(PBString), "Icon", "main.ico", typeof(PBString), "ClientEdge", true, typeof(PBBoolean))]
[PBGroup("w_generate_po", PBGroupType.Window, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
public partial class c__w_generate_po : c__uo_window
{
	/// <summary>
	/// Each control field is typed by its own class, named c__ plus the control name, rather than
	/// by a generic control type.
	/// </summary>
	public c__cb_export cb_export;
	public c__cbx_checkall cbx_checkall;
	public c__rb_desired_qoh rb_desired_qoh;
	public c__em_exclude_weeks_total em_exclude_weeks_total;
	public c__st_ml_2 st_ml_2;
	public c__em_exclude_weeks em_exclude_weeks;
	public c__cbx_exclude_inventory cbx_exclude_inventory;
	public c__em_finish_date em_finish_date;
	public c__cbx_include_future_needs cbx_include_future_needs;
	public c__rb_sales_rates rb_sales_rates;
	public c__st_ml_1 st_ml_1;
	public c__cb_print cb_print;
	public c__st_location st_location;
	public c__uo_progressctl uo_progressctl;
	public c__cb_cancel cb_cancel;
	public c__cb_generate_po cb_generate_po;
	public c__cb_retrieve cb_retrieve;
	public c__dw_list dw_list;
	public c__ddlb_location ddlb_location;
	public c__gb_ml_1 gb_ml_1;
	public c__rb_avg_sales rb_avg_sales;
	public c__em_last_weeks em_last_weeks;
	public c__em_start_date em_start_date;
	public c__em_future_weeks em_future_weeks;
	/// <summary>
	/// The empty last argument of this PBVariable attribute records no initializer, so the field
	/// stays null until a PBDataStore is assigned to it; the same holds for the other datastores
	/// here.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "ids_po", null, "w_generate_po", null, null, (PBModifier)0, "")]
	public PBDataStore ids_po;
	[PBVariable(VariableTypeKind.Instance, "ids_po_item", null, "w_generate_po", null, null, (PBModifier)0, "")]
	public PBDataStore ids_po_item;
	[PBVariable(VariableTypeKind.Instance, "ids_dw_list", null, "w_generate_po", null, null, (PBModifier)0, "")]
	public PBDataStore ids_dw_list;
	/// <summary>
	/// The attribute's initializer text gives this array eight zero entries, and ii_last_width
	/// below starts the same way.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "id_header_width", null, "w_generate_po", null, null, (PBModifier)0, "id_header_width [ ] = { 0 , 0 , 0 , 0 , 0 , 0 , 0 , 0 }")]
	[PBArray(typeof(PBDouble))]
	public PBUnboundedDoubleArray id_header_width;
	[PBVariable(VariableTypeKind.Instance, "ii_last_width", null, "w_generate_po", null, null, (PBModifier)0, "ii_last_width [ ] = { 0 , 0 , 0 , 0 , 0 , 0 , 0 , 0 }")]
	[PBArray(typeof(PBInt))]
	public PBUnboundedIntArray ii_last_width;
	/// <summary>
	/// Each entry has the column.Width form that DataWindow Describe and Modify expressions use to
	/// read or set a column's width.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "is_header_names", null, "w_generate_po", null, null, (PBModifier)0, "is_header_names [ ] = { \"name.Width\" , \"po_desc.Width\" , \"cost.Width\" , \"qoh.Width\" , \"replenish.Width\" , \"vendor_pref_vendor.Width\" , \"vendor.Width\" , \"future_needs.Width\" , \"cbx.Width\" }")]
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray is_header_names;
	[PBVariable(VariableTypeKind.Instance, "ids_locations", null, "w_generate_po", null, null, (PBModifier)0, "")]
	public PBDataStore ids_locations;
}
