/*
 * A base window that sets up a tooltip helper when it opens and decides how a close request is
 * handled. ue_syscommand sets ib_current_close when the message object's WordParm is 61536.
 * ue_close_system reads that flag: if it was set, it closes only this window; otherwise it posts
 * uf_close_application to the application's imdesktop object. So ue_syscommand has to run before
 * ue_close_system for a single-window close to happen. uo_custom1 hands lparam to
 * imdesktop.uf_open_window when wparam is 1024.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

[PBGroup("uo_window", PBGroupType.Window, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl")]
[PBFieldInfoCollection("Width", 3141, typeof(PBInt),
 "Height", 1852, typeof(PBInt),
 "TitleBar", true, typeof(PBBoolean),
 "Title", "Untitled", typeof(PBString),
 "ControlMenu", true, typeof(PBBoolean),
 "MinBox", true, typeof(PBBoolean),
 "BackColor", 67108864, typeof(PBLong),
 "Icon", "AppIcon!", typeof(PBString),
 "Center", true, typeof(PBBoolean))]
public partial class c__uo_window : PBWindow
{
	/// <summary>
	/// Starts false and only ue_syscommand sets it true; no shown code resets it afterwards.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "ib_current_close", null, "uo_window", false, typeof(PBBoolean), default(PBModifier), "ib_current_close = false")]
    public PBBoolean ib_current_close = new PBBoolean(false);
	/// <summary>
	/// Created through the current session when the window is built, so open can configure it
	/// straight away.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "iuo_tooltip", null, "uo_window", null, null, default(PBModifier), "")]
    public c__uo_tooltip iuo_tooltip = (c__uo_tooltip)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__uo_tooltip));
	[PBEventAttribute("uo_custom1")]
	[PBEventToken(PBEventTokens.User)]
    
    public virtual PBLong uo_custom1(PBULong wparam, PBLong lparam) 
	{
		// Any other wparam is ignored and the event still returns 0.
		if ((PBBoolean)(wparam == 1024)) 
		{
			c__imdesktop.GetCurrentApplication().imdesktop.uf_open_window(lparam);
		}
		return 0;
	}
	[PBEvent("ue_syscommand")]
	[PBEventToken(PBEventTokens.Syscommand)]
    
    public virtual PBLong ue_syscommand(PBULong commandtype, PBInt xpos, PBInt ypos) 
	{
		// Tests the application's message object, not the commandtype argument.
		if ((PBBoolean)(c__imdesktop.GetCurrentApplication().message.WordParm == 61536)) 
		{
			ib_current_close = true;
		}
		return 0;
	}
	[PBEvent("ue_close_system")]
	[PBEventToken(PBEventTokens.PbDwnCommit)]
    
    public virtual PBLong ue_close_system() 
	{
		
		if ((PBBoolean)!ib_current_close) 
		{
			// Posted rather than called, so uf_close_application runs only after this event has
			// returned.
			PBSession.CurrentSession.PostMethod(c__imdesktop.GetCurrentApplication().imdesktop, "uf_close_application", new PBArgument[0]);
		}
		else if ((PBBoolean)Sybase.PowerBuilder.PBSystemFunctions.IsValid(this)) 
		{ 
			// The IsValid check above keeps Close from acting on a window that has already been
			// destroyed.
			Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
		}
		return 0;
	}
	[PBEvent("create")]
    
    public override void create() 
	{
	}
	[PBEvent("destroy")]
    
    public override void destroy() 
	{
	}
	[PBEvent("open")]
	[PBEventToken(PBEventTokens.Activate)]
    
    public override PBLong open() 
	{
		
		PBLong li_rc = PBLong.DefaultValue;
		iuo_tooltip.of_setmaxwidth(2000);
		// Tooltips get a light blue-grey background, black text and a 1000 initial delay.
		iuo_tooltip.of_settipbkcolor(Sybase.PowerBuilder.PBSystemFunctions.RGB(181, 190, 214));
		iuo_tooltip.of_settiptextcolor(Sybase.PowerBuilder.PBSystemFunctions.RGB(0, 0, 0));
		iuo_tooltip.of_setdelaytime(c__uo_tooltip.ttdt_initial, 1000);
		return 0;
	}
	
	public c__uo_window() 
	{
		this._init();
	}
}
