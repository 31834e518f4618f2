/*
 * Window that sizes itself to four fifths of the screen, centres itself, and lays out its controls
 * relative to its own bottom and right edges. The resize handler places the controls in a fixed
 * order, because each one is positioned from values set just before it. When uf_ischangesoccured
 * reports changes, closequery asks whether to save and hands is_templateid back to the opener. The
 * close handler then rolls back once for each transaction counted in il_trans_cnt and deletes any
 * logo.bmp, logo.jpg or logo.gif found beside the executable. Nested classes set the design-time
 * properties of the picture, orientation and paper-size controls.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

//---------C sharp code for w_basic_customization----------------

public partial class c__w_basic_customization : PBWindow
{
	/// <summary>
	/// In closequery this is copied into st_param.list_id, which is returned to the opener through
	/// CloseWithReturn.
	/// </summary>
	[PBVariable(VariableTypeKind.INSTANCE, "is_templateid", null, "w_basic_customization", null, null, PBModifier.NONE, "")]
	public PBString is_templateid = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.INSTANCE, "ib_changed", null, "w_basic_customization", false, typeof(PBBoolean), PBModifier.NONE, "ib_changed = false")]
	public PBBoolean ib_changed = new PBBoolean(false);
	[PBVariable(VariableTypeKind.INSTANCE, "ib_logo", null, "w_basic_customization", null, null, PBModifier.NONE, "")]
	public PBBlob ib_logo = PBBlob.DefaultValue;
	/// <summary>
	/// Filled by GetEnvironment on each resize. The screen size it holds is the basis for all
	/// window and control geometry.
	/// </summary>
	[PBVariable(VariableTypeKind.INSTANCE, "env", null, "w_basic_customization", null, null, PBModifier.NONE, "")]
	public PBEnvironment env = (PBEnvironment)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(PBEnvironment));
	/// <summary>
	/// Holds the number of pending rollbacks. On close, uf_rollback is called once per count until
	/// this reaches zero, so a zero or negative value means no rollback.
	/// </summary>
	[PBVariable(VariableTypeKind.INSTANCE, "il_trans_cnt", null, "w_basic_customization", 0, typeof(PBInt), PBModifier.NONE, "il_trans_cnt = 0")]
	public PBInt il_trans_cnt = new PBInt(0);


	[PBEvent("resize")]
	[PBEventToken(PBEventTokens.PBWM_SIZE)]
	public override PBLong resize(PBULong sizetype, PBInt newwidth, PBInt newheight)
	{
		PBInt SystemHeight = PBInt.DefaultValue;
		PBInt SystemWidth = PBInt.DefaultValue;
		PBInt li_rc = PBInt.DefaultValue;
		// If GetEnvironment does not return 1, the whole layout is skipped and the window keeps
		// its current size and position.
		li_rc = Sybase.PowerBuilder.Win.PBSystemFunctions.GetEnvironment(ref this.env);
		if ((bool)(li_rc != new PBInt(1)))
		{
			return new PBLong(0);
		}
		// Screen pixels become PowerBuilder units, so the later arithmetic mixes only unit values.
		SystemWidth = PBSystemFunctions.PixelsToUnits((PBInt)env.ScreenWidth, new PBConvertTypeValue(PBConvertType.XPixelsToUnits));
		SystemHeight = PBSystemFunctions.PixelsToUnits((PBInt)env.ScreenHeight, new PBConvertTypeValue(PBConvertType.YPixelsToUnits));
		// The window takes four fifths of each screen dimension. For example, a screen of 2000 by
		// 1500 units gives a window of 1600 by 1200.
		this.Height = (PBInt)((PBDouble)SystemHeight * (PBDouble)new PBInt(4) / (PBDouble)new PBInt(5));
		this.Width = (PBInt)((PBDouble)SystemWidth * (PBDouble)new PBInt(4) / (PBDouble)new PBInt(5));
		// Half the leftover space goes on each side. With the numbers above, X = (2000 - 1600) / 2
		// = 200 and Y = (1500 - 1200) / 2 = 150.
		X = (PBInt)(((PBDouble)SystemWidth - (PBDouble)Width) / (PBDouble)new PBInt(2));
		Y = (PBInt)(((PBDouble)SystemHeight - (PBDouble)Height) / (PBDouble)new PBInt(2));
		// The underline sits 70 pixels above the window's bottom edge. It must be placed before
		// the buttons, because their Y values are read from BeginY.
		ln_underline.BeginY = (PBInt)((PBLong)Height - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(70), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));
		ln_underline.EndY = (PBInt)((PBLong)Height - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(70), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));
		ln_underline.EndX = (PBInt)((PBLong)Width - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(16), new PBConvertTypeValue(PBConvertType.XPixelsToUnits)));
		// Cancel is placed 102 pixels and OK 200 pixels in from the right edge, and both sit 8
		// pixels below the underline.
		cb_cancel.X = (PBInt)((PBLong)Width - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(102), new PBConvertTypeValue(PBConvertType.XPixelsToUnits)));
		cb_cancel.Y = (PBInt)((PBLong)ln_underline.BeginY + (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(8), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));
		cb_ok.X = (PBInt)((PBLong)Width - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(200), new PBConvertTypeValue(PBConvertType.XPixelsToUnits)));
		cb_ok.Y = (PBInt)((PBLong)ln_underline.BeginY + (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(8), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));
		// The preview group box stretches to 16 pixels short of the right edge and 80 pixels short
		// of the bottom. It must be sized before cb_print, which is anchored to its lower right
		// corner.
		gb_preview.Width = (PBInt)((PBLong)Width - (PBLong)gb_preview.X - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(16), new PBConvertTypeValue(PBConvertType.XPixelsToUnits)));
		gb_preview.Height = (PBInt)((PBLong)Height - (PBLong)gb_preview.Y - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(80), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));
		cb_print.X = (PBInt)((PBLong)gb_preview.X + (PBLong)gb_preview.Width - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(112), new PBConvertTypeValue(PBConvertType.XPixelsToUnits)));
		cb_print.Y = (PBInt)((PBLong)gb_preview.Y + (PBLong)gb_preview.Height - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(36), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));
		// dw_preview is sized last because it depends on cb_print. It ends 8 pixels above the
		// print button and its right edge lines up with the button's right edge.
		dw_preview.Height = (PBInt)((PBLong)cb_print.Y - (PBLong)dw_preview.Y - (PBLong)PBSystemFunctions.PixelsToUnits(new PBInt(8), new PBConvertTypeValue(PBConvertType.YPixelsToUnits)));
		dw_preview.Width = (PBInt)((PBLong)cb_print.X + (PBLong)cb_print.Width - (PBLong)dw_preview.X);
		return new PBLong(0);
	}

	[PBEvent("closequery")]
	[PBEventToken(PBEventTokens.PBWM_CLOSEQUERY)]
	public override PBLong closequery()
	{
		// Created on every call, but it is only filled and returned on the Yes path.
		c__st_param st_param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
		if ((bool)this.uf_ischangesoccured())
		{
			PBInt li_confirm = PBInt.DefaultValue;
			// With YesNoCancel, 1 is Yes, 2 is No and 3 is Cancel. No falls through to return 0,
			// so the window closes without saving.
			li_confirm = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Confirmation"), new PBString("Would you like to save changes?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNoCancel));
			if ((bool)(li_confirm == new PBInt(1)))
			{
				// If ue_save returns false, returning 1 keeps the window open so nothing is lost.
				if (!(bool)this.ue_save())
				{
					return new PBLong(1);
				}
				st_param.list_id = this.is_templateid;
				// The opener receives a clone of st_param carrying the template id.
				Sybase.PowerBuilder.Win.PBSystemFunctions.CloseWithReturn(this, (PBPowerObject)PBSystemFunctions.PBClone(st_param));
			}
			else if ((bool)(li_confirm == new PBInt(3)))
			{
				// Cancel returns 1, which stops the close.
				return new PBLong(1);
			}
		}
		return new PBLong(0);
	}

	[PBEvent("close")]
	[PBEventToken(PBEventTokens.PBWM_CLOSE)]
	public override PBLong close()
	{
		// The "C:" start value is always replaced by the executable's folder before it is used.
		PBString path = new PBString("C:");
		// Runs only while the counter is positive. Each rollback lowers the counter by one, so a
		// count of 3 gives three uf_rollback calls.
		while ((bool)((PBLong)il_trans_cnt > (PBLong)new PBInt(0)))
		{
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			il_trans_cnt = (PBInt)((PBLong)il_trans_cnt - (PBLong)new PBInt(1));
		}
		path = (PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
		// Each logo file is deleted only if it exists, so a missing file causes no failed
		// FileDelete call.
		if ((bool)Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(path + new PBString("\\logo.bmp")))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.FileDelete(path + new PBString("\\logo.bmp"));
		}
		if ((bool)Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(path + new PBString("\\logo.jpg")))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.FileDelete(path + new PBString("\\logo.jpg"));
		}
		if ((bool)Sybase.PowerBuilder.Win.PBSystemFunctions.FileExists(path + new PBString("\\logo.gif")))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.FileDelete(path + new PBString("\\logo.gif"));
		}
		return new PBLong(0);
	}

	public override void InitUnInitedVariables()
	{
		base.InitUnInitedVariables();
		// The 14 strings are reshaped into a 7 by 2 array with bounds 1 to 7 and 1 to 2. The first
		// seven are labels and the last seven are numeric strings. How they pair up depends on the
		// element order used by ToBounded.
		this.is_colorlist = (PBBoundedStringArray)new PBBoundedStringArray(new PBArray.ArrayBounds ( new int[]{1, 14}), new PBString[] {
			new PBString("Please select..."),
			new PBString("Black"),
			new PBString("Gray"),
			new PBString("Maroon"),
			new PBString("Green"),
			new PBString("Blue"),
			new PBString("Beige"),
			new PBString(""),
			new PBString("0"),
			new PBString("8421504"),
			new PBString("128"),
			new PBString("32768"),
			new PBString("16711680"),
			new PBString("87128164")
			}).ToBounded(typeof(PBString), new PBArray.ArrayBounds(new int[]{1, 7, 1, 2}));
	}

	public c__w_basic_customization()
	{
		this._init();
	}

	[PBFieldInfoCollection(new object[] {
		"Visible", false, typeof(PBBoolean),
		"X", 37, typeof(PBInt),
		"Y", 32, typeof(PBInt),
		"OriginalSize", true, typeof(PBBoolean),
		"FocusRectangle", false, typeof(PBBoolean)
		})]
	public class c__p_1 : PBPicture
	{

		// A hidden picture drawn at its natural size (OriginalSize), placed at 37,32.
		private void _init()
		{
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(37);
			this.Y = new PBInt(32);
			this.OriginalSize = new PBBoolean(true);
			this.FocusRectangle = new PBBoolean(false);
			this.OnInitialUpdate();
		}

		public c__p_1()
		{
			this._init();
		}

	}
	[PBFieldInfoCollection(new object[] {
		"Visible", false, typeof(PBBoolean),
		"X", 3150, typeof(PBInt),
		"Y", 92, typeof(PBInt),
		"Width", 411, typeof(PBInt),
		"Height", 336, typeof(PBInt),
		"TabOrder", 60, typeof(PBInt),
		"TextSize", -10, typeof(PBInt),
		"Weight", 400, typeof(PBInt),
		"FaceName", "Tahoma", typeof(PBString),
		"TextColor", 33554432, typeof(PBLong),
		"Enabled", false, typeof(PBBoolean),
		"Sorted", false, typeof(PBBoolean)
		})]
	public class c__ddlb_orientation : PBDropDownListBox
	{

		
		// The handler posts rather than calls uf_set_orientation, so the parent window runs it
		// after this selection event has finished.
		[PBEvent("selectionchanged")]
		[PBEventToken(PBEventTokens.PBWM_CBNSELCHANGE)]
		public override PBLong selectionchanged(PBInt index)
		{
			((PBSessionBase)PBSession.CurrentSession).PostMethod((c__w_basic_customization)this.Parent, "uf_set_orientation", new PBArgument[0]);
			return new PBLong(0);
		}

		
		private void _init()
		{
			// The list starts hidden and disabled, so it cannot be used until other code shows and
			// enables it.
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(3150);
			this.Y = new PBInt(92);
			this.Width = new PBInt(411);
			this.Height = new PBInt(336);
			this.TabOrder = new PBInt(60);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.Enabled = new PBBoolean(false);
			this.Sorted = new PBBoolean(false);
			// Item indexes 1 to 3 are Default, Landscape and Portrait, and Sorted is false so they
			// keep this order.
			this.Item.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds (new int[]{1, 3}), new PBString[] {
				new PBString("Default"),
				new PBString("Landscape"),
				new PBString("Portrait")
				}));
			this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
			// The handler is attached before OnInitialUpdate, after all design properties have
			// been assigned.
			this.SelectionChangedEvent += new PBM_EventHandler_i(this.selectionchanged);
			this.OnInitialUpdate();
		}

		public c__ddlb_orientation()
		{
			this._init();
		}

	}
	[PBFieldInfoCollection(new object[] {
		"Visible", false, typeof(PBBoolean),
		"X", 2839, typeof(PBInt),
		"Y", 100, typeof(PBInt),
		"Width", 302, typeof(PBInt),
		"Height", 64, typeof(PBInt),
		"TextSize", -10, typeof(PBInt),
		"Weight", 400, typeof(PBInt),
		"FaceName", "Tahoma", typeof(PBString),
		"TextColor", 33554432, typeof(PBLong),
		"BackColor", 67108864, typeof(PBLong),
		"Text", "Orientation", typeof(PBString),
		"FocusRectangle", false, typeof(PBBoolean)
		})]
	public class c__st_orientation : PBStaticText
	{

		// This is the hidden "Orientation" label placed to the left of ddlb_orientation.
		private void _init()
		{
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(2839);
			this.Y = new PBInt(100);
			this.Width = new PBInt(302);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("Orientation");
			this.FocusRectangle = new PBBoolean(false);
			this.OnInitialUpdate();
		}

		public c__st_orientation()
		{
			this._init();
		}

	}
	[PBFieldInfoCollection(new object[] {
		"Visible", false, typeof(PBBoolean),
		"X", 2089, typeof(PBInt),
		"Y", 228, typeof(PBInt),
		"Width", 987, typeof(PBInt),
		"Height", 828, typeof(PBInt),
		"TabOrder", 40, typeof(PBInt),
		"TextSize", -10, typeof(PBInt),
		"Weight", 400, typeof(PBInt),
		"FaceName", "Tahoma", typeof(PBString),
		"TextColor", 33554432, typeof(PBLong),
		"Sorted", false, typeof(PBBoolean),
		"VScrollBar", true, typeof(PBBoolean)
		})]
	public partial class c__ddlb_papersize : PBDropDownListBox
	{

		// A paper-size selection triggers no action here and simply returns 0.
		[PBEvent("selectionchanged")]
		[PBEventToken(PBEventTokens.PBWM_CBNSELCHANGE)]
		public override PBLong selectionchanged(PBInt index)
		{
			return new PBLong(0);
		}

	}
}
