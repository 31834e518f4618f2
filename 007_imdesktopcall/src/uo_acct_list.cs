using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

/// <summary>
/// Sequential layout with Pack=1 and Unicode strings fixes the field order and packing and sends
/// the strings as UTF-16 when the struct is marshalled, so the fields must stay in this order.
/// </summary>
[StructLayout(
LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode 
)]
public struct c__st_param_unicode
{
    public string list_id;
    public string unit;
    public string mode;
    public int location_id_source;
    public int location_id;
    public string location_ids;
    public string title;
    public string adjustment_ids;
    public System.DateTime begin_date;
    public int ds_param;
    public string user_name;
    public string refnumber;
    public string qb_location_id;
    public System.DateTime end_date;
    public string locator_id;
	
	/// <summary>
	/// Copies each field from the PowerBuilder structure by casting it to the matching .NET type,
	/// so the Unicode struct can be passed where plain strings, ints and DateTime values are
	/// needed.
	/// </summary>
	public static implicit operator c__st_param_unicode(c__st_param other) 
	{
		c__st_param_unicode result = new c__st_param_unicode();
		result.list_id = (string)other.list_id;
		result.unit = (string)other.unit;
		result.mode = (string)other.mode;
		result.location_id_source = (int)other.location_id_source;
		result.location_id = (int)other.location_id;
		result.location_ids = (string)other.location_ids;
		result.title = (string)other.title;
		result.adjustment_ids = (string)other.adjustment_ids;
		result.begin_date = (System.DateTime)other.begin_date;
		result.user_name = (string)other.user_name;
		result.refnumber = (string)other.refnumber;
		result.qb_location_id = (string)other.qb_location_id;
		result.end_date = (System.DateTime)other.end_date;
		result.locator_id = (string)other.locator_id;
		return result;
	}
	
    /// <summary>
    /// Converts back the other way; the two dates go through PBDate before being stored in the
    /// PowerBuilder structure.
    /// </summary>
    public static implicit operator c__st_param(c__st_param_unicode other) 
	{
		c__st_param result = new c__st_param();
		result.list_id = other.list_id;
		result.unit = other.unit;
		result.mode = other.mode;
		result.location_id_source = other.location_id_source;
		result.location_id = other.location_id;
		result.location_ids = other.location_ids;
		result.title = other.title;
		result.adjustment_ids = other.adjustment_ids;
		result.begin_date = (PBDate)other.begin_date;
		result.user_name = other.user_name;
		result.refnumber = other.refnumber;
		result.qb_location_id = other.qb_location_id;
		result.end_date = (PBDate)other.end_date;
		result.locator_id = other.locator_id;
		return result;
	}
}

[PBFieldInfoCollection(new object[]{"Width",1669,typeof(Sybase.PowerBuilder.PBInt),"Height",516,typeof(Sybase.PowerBuilder.PBInt),"BackColor",67108864,typeof(Sybase.PowerBuilder.PBLong),"Text","none",typeof(Sybase.PowerBuilder.PBString),"TabTextColor",33554432,typeof(Sybase.PowerBuilder.PBLong),"PictureMaskColor",536870912,typeof(Sybase.PowerBuilder.PBLong)})]
[PBGroup("uo_acct_list", PBGroupType.UserObject, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
public partial class c__uo_acct_list : Sybase.PowerBuilder.Win.PBUserObject
{
	// The one DataWindow this user object holds; create sets it, constructor binds and fills it,
	// and destroy releases it.
	public c__uo_acct_list.c__dw_acct_list dw_acct_list;
	
	#region Events
	#region ue_loosefocus
	// Marked with no implementation and returns a null long, so it gives callers no result.
	[Sybase.PowerBuilder.PBEventToken(Sybase.PowerBuilder.PBEventTokens.PB_ue_loosefocus)]
	[PBEvent("ue_loosefocus")]
	[PBNoImplementAttribute]
	public virtual PBLong ue_loosefocus() 
	{ 
		return PBLong.NullValue; 
	}
	#endregion
	
	[PBEvent("create")]
	public override void create() 
    { 
		this.dw_acct_list = (c__dw_acct_list)this.CreateInstance(this, "c__dw_acct_list");
		
		// Registers the new DataWindow as the object's Control array, bounded 1 to 1, so it is the
		// only control listed.
		this.Control.AssignFrom(new PBBoundedArray(typeof(c__dw_acct_list), new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[] { 1, 1}), new c__dw_acct_list[] { this.dw_acct_list}));
	}
	
	[PBEvent("destroy")]
	public override void destroy() 
	{ 
		((IPBSession)PBSession.CurrentSession).DestroyObject( this.dw_acct_list); 
	}

    [PBEvent("constructor"),PBEventToken(Sybase.PowerBuilder.PBEventTokens.Constructor)]
    public override PBLong constructor() 
    {
        PBLong ld = PBLong.DefaultValue;
		
        // Binds the DataWindow to the application's sqlca transaction before Retrieve, because
        // Retrieve needs a transaction object to query; this uses dw_acct_list, so create must
        // already have run.
        this.dw_acct_list.SetTransObject((c__imdesktop.GetCurrentApplication().sqlca));
		this.dw_acct_list.Retrieve();
		return (PBLong)(0);

	}

	public c__uo_acct_list()
	{
		_init();
	}
		
	#endregion
	[PBFieldInfoCollection(new object[]{"Width",1664,typeof(Sybase.PowerBuilder.PBInt),"Height",516,typeof(Sybase.PowerBuilder.PBInt),"TabOrder",10,typeof(Sybase.PowerBuilder.PBInt),"DataObject","d_acct_list",typeof(Sybase.PowerBuilder.PBString),"VScrollBar",true,typeof(Sybase.PowerBuilder.PBBoolean),"Border",false,typeof(Sybase.PowerBuilder.PBBoolean),"LiveScroll",true,typeof(Sybase.PowerBuilder.PBBoolean)})]
	public class c__dw_acct_list : Sybase.PowerBuilder.Win.PBDataWindow
	{
		#region Events
		#region clicked
		[Sybase.PowerBuilder.PBEventToken(Sybase.PowerBuilder.PBEventTokens.PB_clicked)]
		[PBEvent("clicked")]
        public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, Sybase.PowerBuilder.PBDWObject dwo) 
		{ 
			PBLong ld = PBLong.DefaultValue;
			// Routes the clicked row through rowfocuschanged so it becomes current and
			// highlighted, then hides the parent. A click that falls on no row fails the row check
			// there, but the parent is still hidden.
			this.rowfocuschanged(row);
            ( (Sybase.PowerBuilder.Win.PBGraphicObject)this.Parent).Visible = new PBBoolean(false);
            return (PBLong)(0);
		}
		#endregion
		
		#region rowfocuschanged
		[Sybase.PowerBuilder.PBEventToken(Sybase.PowerBuilder.PBEventTokens.PB_rowfocuschanged)]
		[PBEvent("rowfocuschanged")]
		public override PBLong rowfocuschanged(PBLong currentrow) 
		{ 
			PBLong ld = PBLong.DefaultValue;
			// Acts only when the row lies in 1..RowCount and is not already current. For example,
			// with 5 rows and row 1 current, a currentrow of 3 scrolls to and selects row 3, while
			// 0, 6 or 1 do nothing. The single & evaluates all three tests.
			if ((bool)(currentrow <= this.RowCount() & currentrow > (PBLong)(0) & currentrow != this.GetRow()))
			{
                this.ScrollToRow(currentrow);
                this.SetRow(currentrow);
                // Row 0 with false clears every selection first, so only one row stays highlighted
                // after the next line.
                this.SelectRow((PBLong)(0), new PBBoolean(false));
                this.SelectRow(currentrow, new PBBoolean(true));
			}
			return (PBLong)(0);
		}
		#endregion
		
		#region losefocus
		[Sybase.PowerBuilder.PBEventToken(Sybase.PowerBuilder.PBEventTokens.PB_losefocus)]
		[PBEvent("losefocus")]
        public override PBLong losefocus() 
		{ 
			PBLong ld = PBLong.DefaultValue;
            ( (Sybase.PowerBuilder.Win.PBGraphicObject)this.Parent).Visible = new PBBoolean(false);
            return (PBLong)(0);
		}
		#endregion
		
		#endregion
		
		private void _init()
		{
            // These values repeat the attribute on the class declaration.
            this.Width = new PBInt(1664);
            this.Height = new PBInt(516);
            this.TabOrder = new PBInt(10);
            this.DataObject = new PBString("d_acct_list");
            this.VScrollBar = new PBBoolean(true);
            this.Border = new PBBoolean(false);
            this.LiveScroll = new PBBoolean(true);
            this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
            // Connects the base DataWindow events to the overrides above; without this the click,
            // row-change and focus-loss handling would not run.
            base.ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler_dwn_iildw(this.clicked);
            base.RowFocusChangedEvent += new Sybase.PowerBuilder.PBM_EventHandler_l(this.rowfocuschanged);
            base.LoseFocusEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.losefocus);
            
            // Called last, after the properties and handlers are in place.
            this.OnInitialUpdate();
        }

		public c__dw_acct_list()
		{
			_init();
		}
	}
}
