/*
 * Shows a borderless, centered splash window whose status line animates with trailing dots while
 * the application starts. Creating the window builds two static-text controls, a raised panel and
 * a bold status line, and registers them as its controls. Destroying the window releases both
 * controls. Opening the window loads main.ico from the executable's folder and starts a
 * half-second timer, and each tick appends a dot. Callers change the message through uf_setstatus,
 * which also resets the dot counter that the timer handler reads.
 */
using System.Runtime.CompilerServices;
using System;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.Interop;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

using System.IO; // for directory

[PBGroup("w_splash", PBGroupType.Window, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl")]
[PBFieldInfoCollection("Width", 1435, typeof(PBInt), "Height", 184, typeof(PBInt), "Title", "TorteNia", typeof(PBString), "Border", false, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong), "Icon", "main.ico", typeof(PBString), "Center", true, typeof(PBBoolean))]
public partial class c__w_splash : PBWindow
{
	public c__w_splash.c__st_status st_status;
	public c__w_splash.c__st_panel st_panel;
	
	[PBNoImplement]
	[PBEvent("ue_postopen")]
	public virtual void ue_postopen()
	{
	}
	
	/// <summary>
	/// Stores the bare message in is_status so the timer can rebuild the line later, and shows it
	/// with three dots in the status line and as the window title. It then restarts the dot count,
	/// so passing "Loading" makes the line read "Loading...".
	/// </summary>
	[PBFunction("uf_setstatus", new System.String[] {"string"}, PBModifier.Undefined, PBFunctionType.Public | PBFunctionType.Function)]
	public virtual void uf_setstatus(PBString as_sts)
	{
		this.st_status.Text = as_sts + new PBString("...");
		this.is_status = as_sts;
		this.Title = as_sts;
		this.il_dotcount = (PBLong)(new PBInt(0));
	}
	
	/// <summary>
	/// Message without its trailing dots. The initial value matches the status control's starting
	/// text, so the first timer cycle works before any call to uf_setstatus.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "is_status", null, "w_splash", "Opening...", typeof(PBString), PBModifier.Undefined, "is_status = \"Opening...\"")]
	public PBString is_status = new PBString("Opening...");
	
	/// <summary>
	/// Dots added since the last reset, incremented by the timer handler and zeroed by
	/// uf_setstatus.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "il_dotcount", null, "w_splash", 0, typeof(PBInt), PBModifier.Undefined, "il_dotcount = 0")]
	public PBLong il_dotcount = (PBLong)(new PBInt(0));
	
	[PBEvent("create")]
	public override void create()
	{
		this.st_status = (c__w_splash.c__st_status)this.CreateInstance(this, "c__st_status");
		this.st_panel = (c__w_splash.c__st_panel)this.CreateInstance(this, "c__st_panel");
		// Registers both controls as the window's control array with bounds 1 to 2, with the
		// status line first.
		this.Control.AssignFrom(new PBBoundedArray(typeof(PBStaticText), new PBArray.ArrayBounds(new int[] {1, 2}), new PBStaticText[] {this.st_status, this.st_panel}));
	}
	
	[PBEvent("destroy")]
	public override void destroy()
	{
		PBSession.CurrentSession.DestroyObject(this.st_status);
		PBSession.CurrentSession.DestroyObject(this.st_panel);
	}
	
	[PBEvent("open")]
	[PBEventToken(PBEventTokens.open)]
	public override PBLong open()
	{
		PBString obj_0 = new PBString("main.ico");

		// Resolves the icon against the folder of the running executable.
		obj_0 = (PBString)Path.GetDirectoryName(Application.ExecutablePath) + new PBString("\\main.ico");
		this.Icon = obj_0;
		// Fires the timer event on this window every 0.5 seconds.
		PBSystemFunctions.Timer((PBDouble)(new PBDecimal(0.5M)), this);
		this.BringToTop = new PBBoolean(true);
		return (PBLong)(0);
	}
	
	[PBEvent("timer")]
	[PBEventToken(PBEventTokens.timer)]
	public override PBLong timer()
	{
		// Each tick lengthens the line by one dot, so "Opening..." becomes "Opening...." after the
		// first tick.
		this.st_status.Text = this.st_status.Text + new PBString(".");
		this.il_dotcount = this.il_dotcount + (PBLong)(new PBInt(1));
		// On the sixth tick the count reaches 6 and the line holds nine dots. It is rebuilt with
		// three dots and the count returns to 0, which gives a cycle of about three seconds.
		if ((bool)(this.il_dotcount > (PBLong)(new PBInt(5))))
		{
			this.uf_setstatus(this.is_status);
		}
		return (PBLong)(0);
	}
	
	public c__w_splash()
	{
		this._init();
	}

	[PBFieldInfoCollection("X", 18, typeof(PBInt), "Y", 52, typeof(PBInt), "Width", 1399, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 700, typeof(PBInt), "FaceName", "Arial", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Opening...", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean))]
	public class c__st_status : PBStaticText
	{
		
		private void _init()
		{
			this.X = new PBInt(18);
			this.Y = new PBInt(52);
			this.Width = new PBInt(1399);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(700);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Standard);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Arial");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("Opening...");
			this.FocusRectangle = new PBBoolean(false);
			this.OnInitialUpdate();
		}
		
		public c__st_status()
		{
			this._init();
		}
	}
	[PBFieldInfoCollection("Width", 1431, typeof(PBInt), "Height", 184, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Border", true, typeof(PBBoolean), "FocusRectangle", false, typeof(PBBoolean))]
	public class c__st_panel : PBStaticText
	{
		
		/// <summary>
		/// Panel sized 1431 by 184, close to the window's 1435 by 184, with a raised border around
		/// the status line.
		/// </summary>
		private void _init()
		{
			this.Width = new PBInt(1431);
			this.Height = new PBInt(184);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Border = new PBBoolean(true);
			this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.Raised);
			this.FocusRectangle = new PBBoolean(false);
			this.OnInitialUpdate();
		}

		public c__st_panel()
		{
			this._init();
		}
	}
}
