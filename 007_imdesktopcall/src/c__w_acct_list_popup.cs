/*
 * A borderless popup that starts hidden and hosts one DataWindow bound to the d_acct_list data
 * object. create builds the control and registers it with the window. open sets the window icon,
 * connects the DataWindow to the application's sqlca transaction, retrieves rows and only then
 * shows the window. destroy releases the control. The nested class applies the control's size,
 * scroll and border settings when it is constructed.
 */
using System.IO;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

[PBGroup("w_acct_list_popup", PBGroupType.Window, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl")]
[PBFieldInfoCollection("Visible", false, typeof(PBBoolean),
 "Width", 2510, typeof(PBInt),
 "Height", 1244, typeof(PBInt),
 "Border", false, typeof(PBBoolean),
 "BackColor", 67108864, typeof(PBLong),
 "Icon", "AppIcon!", typeof(PBString))]
public partial class c__w_acct_list_popup : PBWindow
{
	public c__dw_acct_list dw_acct_list;
	[PBEventAttribute("create")]
    
    public override void create() 
	{
// This must happen before open, which uses dw_acct_list without a null check.
dw_acct_list = (c__dw_acct_list)CreateInstance(this, "c__dw_acct_list");
		// A one-element array with bounds 1..1 makes this DataWindow the window's only control.
		Control.AssignFrom(new PBBoundedArray(typeof(c__dw_acct_list), new PBArray.ArrayBounds(new int[] { 1, 1 }), new c__dw_acct_list[] { dw_acct_list }));
	}
	[PBEventAttribute("destroy")]
    
    public override void destroy() 
	{
         ((IPBSession)PBSession.CurrentSession).DestroyObject(dw_acct_list);
	}
	[PBEventAttribute("open")]
	[PBEventTokenAttribute(PBEventTokens.Activate)]
	public override PBLong open() 
	{
		PBString ls_ico;
		PBLong ll_ret = PBLong.DefaultValue;
		// For an executable in C:\App, this gives C:\App\main.ico.
		ls_ico = (PBString)Path.GetDirectoryName(Application.ExecutablePath) + (PBString)"\\main.ico";
		this.Icon = ls_ico;
		// SetTransObject must come before Retrieve, or the DataWindow has no transaction to fetch
		// through.
		dw_acct_list.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		dw_acct_list.Retrieve();
		// The window is declared not visible, so it appears only after the rows are retrieved.
		this.Show();
		return 0;
	}
	
	public c__w_acct_list_popup() 
	{
		this._init();
	}
	[PBFieldInfoCollection("Width", 2519, typeof(PBInt),
	 "Height", 1252, typeof(PBInt),
	 "TabOrder", 10, typeof(PBInt),
	 "DataObject", "d_acct_list", typeof(PBString),
	 "VScrollBar", true, typeof(PBBoolean),
	 "Border", false, typeof(PBBoolean),
	 "Icon", @"D:\Work\Sources\SYMENIA-QBSyncService\Monitor\Resources\Online.ico", typeof(PBString),
	 "LiveScroll", true, typeof(PBBoolean))]
	public class c__dw_acct_list : PBDataWindow
	{
		
		/// <summary>
		/// Repeats the attribute values above and calls OnInitialUpdate last, after every property
		/// has been set.
		/// </summary>
		private void _init() 
		{
			Width = 2519;
			Height = 1252;
			this.TabOrder = 10;
			this.DataObject = "d_acct_list";
			this.VScrollBar = true;
			this.Border = false;
			this.Icon = @"D:\Work\Sources\SYMENIA-QBSyncService\Monitor\Resources\Online.ico";
			this.LiveScroll = true;
			BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
			OnInitialUpdate();
		}
		public c__dw_acct_list() 
		{
			this._init();
		}
	}
}
