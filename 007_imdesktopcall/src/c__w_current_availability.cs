/*
 * Shows a read-only window of stock figures for one item, read from the application's database
 * transaction when the window opens. open only sets the icon and posts ue_postopen. ue_postopen
 * reads the st_param passed in the application message, looks up the item, site, optional bin and
 * unit ratio through uf_select, and then fills the static text lines. Every quantity goes through
 * uf_quantity, which turns a null into zero and divides by the unit ratio. create and destroy
 * build and free the nine controls, whose positions and fonts are set in their own constructors.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

/// <summary>
/// Current availability of one transfer line's item: the quantity on hand, on sales orders, on
/// purchase orders and the available quantity (on hand less on sales orders) at the line's site,
/// or in its bin when the line has one, in the line's unit of measure. The transfer editors open
/// it with a st_param: list_id = item, location_id = site, unit, locator_id = bin (optional).
/// </summary>
[PBGroup("w_current_availability", PBGroupType.Window, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
[PBFieldInfoCollection(new object[] { "Width", 1883, typeof(PBInt), "Height", 1060, typeof(PBInt), "TitleBar", true, typeof(PBBoolean), "Title", @"Current Availability", typeof(PBString), "ControlMenu", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong), "Icon", @"AppIcon!", typeof(PBString), "Center", true, typeof(PBBoolean) })]
public partial class c__w_current_availability : PBWindow
{
	public c__st_item st_item;
	public c__st_site st_site;
	public c__st_bin st_bin;
	public c__st_unit st_unit;
	public c__st_onhand st_onhand;
	public c__st_onso st_onso;
	public c__st_available st_available;
	public c__st_onpo st_onpo;
	public c__cb_close cb_close;

	[PBEvent("ue_postopen")]
	public virtual void ue_postopen()
	{
		// The parameter arrives through the application's message object; if the caller passed
		// anything else, lst_param is null and the error branch runs.
		c__st_param lst_param = c__imdesktop.GetCurrentApplication().message.PowerObjectParm as c__st_param;
		PBString ls_item = PBString.DefaultValue;
		PBString ls_site = PBString.DefaultValue;
		PBString ls_bin = PBString.DefaultValue;
		// Ratio 1 is the fallback when the unit lookup gives no row, a null or a value not above
		// 0, which keeps uf_quantity from dividing by zero.
		PBDecimal ld_ratio = new PBDecimal(1);
		PBDecimal ld_onhand = new PBDecimal(0);
		PBDecimal ld_onso = new PBDecimal(0);
		PBDecimal ld_onpo = new PBDecimal(0);
		IPBValue[] lv_out;
		// Item and site are required because every later query filters by them; unit and bin may
		// be missing.
		if (lst_param == null || (bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)lst_param.list_id) || (bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)lst_param.location_id))
		{
			PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot find information about inventory item"), new PBIconValue(PBIcon.StopSign));
			PBSystemFunctions.Close(this);
			return;
		}
		lv_out = uf_select(new string[] { "select \"FullName\" from \"InventoryDetails\" where \"ListID\" = ", " " }, new IPBValue[] { lst_param.list_id }, new PBDataType[] { PBDataType.String });
		// A lookup that finds nothing leaves the name at its default, and the label is still
		// shown.
		if (lv_out != null) ls_item = (PBString)lv_out[0];
		lv_out = uf_select(new string[] { "select \"Name\" from \"Location\" where \"LocationID\" = ", " " }, new IPBValue[] { lst_param.location_id }, new PBDataType[] { PBDataType.String });
		if (lv_out != null) ls_site = (PBString)lv_out[0];
		// The quantities are kept in the item's base unit; the ratio of the line's unit turns them
		// into that unit (a unit that is not in the item's set counts as the base unit).
		lv_out = uf_select(new string[] { "select \"UnitOfMeasureSetItem\".\"ConversionRatio\" from \"InventoryDetails\" join \"UnitOfMeasureSetItem\" on \"UnitOfMeasureSetItem\".\"UnitOfMeasureSet\" = \"InventoryDetails\".\"UnitOfMeasureSet\" where \"InventoryDetails\".\"ListID\" = ", " and \"UnitOfMeasureSetItem\".\"UnitOfMeasure\" = ", " " }, new IPBValue[] { lst_param.list_id, lst_param.unit }, new PBDataType[] { PBDataType.Decimal });
		// Example: the line's unit has ratio 12 and on hand is 24 in base units, so uf_quantity
		// gives 2 and the window shows 2.00.
		if (lv_out != null && !(bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)(PBDecimal)lv_out[0]) && (PBDecimal)lv_out[0] > new PBDecimal(0)) ld_ratio = (PBDecimal)lv_out[0];
		// A non-empty bin moves both the name lookup and the quantities to the InventoryBin row
		// for item and bin; otherwise the site totals come from Inventory.
		if (!(bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)lst_param.locator_id) && lst_param.locator_id != new PBString(""))
		{
			lv_out = uf_select(new string[] { "select \"Name\" from \"Bin\" where \"ListID\" = ", " " }, new IPBValue[] { lst_param.locator_id }, new PBDataType[] { PBDataType.String });
			if (lv_out != null) ls_bin = (PBString)lv_out[0];
			lv_out = uf_select(new string[] { "select \"QuantityOnHand\", \"QuantityOnSalesOrder\", \"QuantityOnOrder\" from \"InventoryBin\" where \"InventoryItem\" = ", " and \"Bin\" = ", " " }, new IPBValue[] { lst_param.list_id, lst_param.locator_id }, new PBDataType[] { PBDataType.Decimal, PBDataType.Decimal, PBDataType.Decimal });
		}
		else
		{
			lv_out = uf_select(new string[] { "select \"QuantityOnHand\", \"QuantityOnSalesOrder\", \"QuantityOnOrder\" from \"Inventory\" where \"InventoryItem\" = ", " and \"LocationID\" = ", " " }, new IPBValue[] { lst_param.list_id, lst_param.location_id }, new PBDataType[] { PBDataType.Decimal, PBDataType.Decimal, PBDataType.Decimal });
		}
		// When no quantity row is found, all three figures stay 0 and the window still fills its
		// lines.
		if (lv_out != null)
		{
			ld_onhand = uf_quantity((PBDecimal)lv_out[0], ld_ratio);
			ld_onso = uf_quantity((PBDecimal)lv_out[1], ld_ratio);
			ld_onpo = uf_quantity((PBDecimal)lv_out[2], ld_ratio);
		}
		st_item.Text = new PBString("Item: ") + ls_item;
		st_site.Text = new PBString("Site: ") + ls_site;
		st_bin.Text = new PBString("Bin: ") + ls_bin;
		// Visibility follows whether the bin name read is null, not whether a bin was passed.
		st_bin.Visible = !(bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_bin);
		// The unit code NONE is shown as an empty unit.
		st_unit.Text = new PBString("U/M: ") + (lst_param.unit == new PBString("NONE") ? new PBString("") : lst_param.unit);
		st_onhand.Text = new PBString("On hand: ") + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)ld_onhand, new PBString("#,##0.00"));
		st_onso.Text = new PBString("On sales orders: ") + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)ld_onso, new PBString("#,##0.00"));
		// Available uses the already converted figures, so on hand 5.00 and on sales orders 1.50
		// give Available: 3.50; the result can be negative.
		st_available.Text = new PBString("Available: ") + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)(ld_onhand - ld_onso), new PBString("#,##0.00"));
		st_onpo.Text = new PBString("On purchase orders: ") + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)ld_onpo, new PBString("#,##0.00"));
	}

	/// <summary>A quantity in the base unit, null as 0, in the unit of the given ratio.</summary>
	PBDecimal uf_quantity(PBDecimal ad_quantity, PBDecimal ad_ratio)
	{
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ad_quantity))
		{
			return new PBDecimal(0);
		}
		// ad_ratio is always above 0 here, because ue_postopen only passes 1 or a positive ratio
		// read from the database.
		return ad_quantity / ad_ratio;
	}

	/// <summary>Runs a one-row select; the row's values, or null when there is none or on an error (shown).</summary>
	IPBValue[] uf_select(string[] as_sql, IPBValue[] av_in, PBDataType[] at_types)
	{
		// The statement is built from the as_sql fragments with the av_in values placed between
		// them, so as_sql has one more element than av_in. at_types gives one output type per
		// selected column, and lv_out and lo_info are sized to match.
		c__uo_trans_database lt_sqlca = c__imdesktop.GetCurrentApplication().sqlca;
		IPBValue[] lv_out = new IPBValue[at_types.Length];
		DBOutputVarInfo[] lo_info = new DBOutputVarInfo[at_types.Length];
		for (int li_i = 0; li_i < at_types.Length; li_i++)
		{
			lo_info[li_i] = new DBOutputVarInfo(false);
		}
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(as_sql, av_in), lo_info), av_in, lv_out, at_types, lt_sqlca);
		// A negative SQLCode is a database error and is reported in a message box. Any other
		// nonzero code, such as no matching row, returns null without a message, so callers cannot
		// tell the two cases apart.
		if ((bool)(lt_sqlca.SQLCode < new PBLong(0)))
		{
			PBSystemFunctions.MessageBox(new PBString("SQL error"), lt_sqlca.SQLErrText);
			return null;
		}
		return (bool)(lt_sqlca.SQLCode == new PBLong(0)) ? lv_out : null;
	}

	[PBEvent("create")]
	public override void create()
	{
		st_item = (c__st_item)CreateInstance(this, "c__st_item");
		st_site = (c__st_site)CreateInstance(this, "c__st_site");
		st_bin = (c__st_bin)CreateInstance(this, "c__st_bin");
		st_unit = (c__st_unit)CreateInstance(this, "c__st_unit");
		st_onhand = (c__st_onhand)CreateInstance(this, "c__st_onhand");
		st_onso = (c__st_onso)CreateInstance(this, "c__st_onso");
		st_available = (c__st_available)CreateInstance(this, "c__st_available");
		st_onpo = (c__st_onpo)CreateInstance(this, "c__st_onpo");
		cb_close = (c__cb_close)CreateInstance(this, "c__cb_close");
		// The control array runs from 1 to 9 and must list every control created above; adding a
		// control means changing these CreateInstance calls, this array and destroy together.
		Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] { 1, 9 }), new PBDragObject[] { st_item, st_site, st_bin, st_unit, st_onhand, st_onso, st_available, st_onpo, cb_close }));
	}

	[PBEvent("destroy")]
	public override void destroy()
	{
		// Frees each control built in create; this list must stay in step with it.
		PBSession.CurrentSession.DestroyObject(st_item);
		PBSession.CurrentSession.DestroyObject(st_site);
		PBSession.CurrentSession.DestroyObject(st_bin);
		PBSession.CurrentSession.DestroyObject(st_unit);
		PBSession.CurrentSession.DestroyObject(st_onhand);
		PBSession.CurrentSession.DestroyObject(st_onso);
		PBSession.CurrentSession.DestroyObject(st_available);
		PBSession.CurrentSession.DestroyObject(st_onpo);
		PBSession.CurrentSession.DestroyObject(cb_close);
	}

	[PBEventToken(PBEventTokens.pbm_open)]
	[PBEvent("open")]
	public override PBLong open()
	{
		// Replaces the AppIcon! set in _init with main.ico from the executable's folder. The
		// queries then run in the posted ue_postopen, after open has returned.
		this.Icon = new PBString(Path.GetDirectoryName(Application.ExecutablePath)) + new PBString("\\main.ico");
		((PBSessionBase)PBSession.CurrentSession).PostMethod(this, "ue_postopen", new PBArgument[0]);
		return new PBLong(0);
	}

	private void _init()
	{
		this.Width = new PBInt(1883);
		this.Height = new PBInt(1060);
		this.TitleBar = new PBBoolean(true);
		this.Title = new PBString("Current Availability");
		this.ControlMenu = new PBBoolean(true);
		this.BackColor = new PBLong(67108864);
		this.Icon = new PBString("AppIcon!");
		this.Center = new PBBoolean(true);
	}

	public c__w_current_availability()
	{
		_init();
	}

	/// <summary>One line of text of the window (its text is set when the window opens).</summary>
	public class c__st_line : PBStaticText
	{
		/// <summary>
		/// All text lines share this layout and differ only in Y and font weight. Each subclass
		/// below calls this from its constructor, so every line starts at X 101 with the same
		/// width.
		/// </summary>
		protected void uf_init(int ai_y, int ai_weight)
		{
			this.X = new PBInt(101);
			this.Y = new PBInt(ai_y);
			this.Width = new PBInt(1650);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(ai_weight);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.FocusRectangle = new PBBoolean(false);
			this.OnInitialUpdate();
		}
	}
	// The lines sit 84 units apart, with a larger gap between the unit line and the quantity
	// lines. Item and available use weight 700; the rest use 400.
	public class c__st_item : c__st_line { public c__st_item() { uf_init(40, 700); } }
	public class c__st_site : c__st_line { public c__st_site() { uf_init(124, 400); } }
	public class c__st_bin : c__st_line { public c__st_bin() { uf_init(208, 400); } }
	public class c__st_unit : c__st_line { public c__st_unit() { uf_init(292, 400); } }
	public class c__st_onhand : c__st_line { public c__st_onhand() { uf_init(412, 400); } }
	public class c__st_onso : c__st_line { public c__st_onso() { uf_init(496, 400); } }
	public class c__st_available : c__st_line { public c__st_available() { uf_init(580, 700); } }
	public class c__st_onpo : c__st_line { public c__st_onpo() { uf_init(664, 400); } }

	[PBFieldInfoCollection(new object[] { "X", 713, typeof(PBInt), "Y", 800, typeof(PBInt), "Width", 457, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", @"Tahoma", typeof(PBString), "Text", @"Close", typeof(PBString), "Default", true, typeof(PBBoolean) })]
	public class c__cb_close : PBCommandButton
	{
		[PBEventToken(PBEventTokens.pbm_bnclicked)]
		[PBEvent("clicked")]
		public override PBLong clicked()
		{
			// Parent is cast to this window type, so the button only works when placed on this
			// window.
			PBSystemFunctions.Close((c__w_current_availability)this.Parent);
			return new PBLong(0);
		}
		private void _init()
		{
			this.X = new PBInt(713);
			this.Y = new PBInt(800);
			this.Width = new PBInt(457);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(10);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Close");
			// Default makes the Enter key press this button.
			this.Default = new PBBoolean(true);
			// Attaching the handler here connects button clicks to clicked; without it the button
			// would do nothing.
			this.ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
			this.OnInitialUpdate();
		}
		public c__cb_close()
		{
			_init();
		}
	}
}
