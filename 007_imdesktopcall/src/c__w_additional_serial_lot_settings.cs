	/*
	 * A small dialog that lets the user choose whether to be warned about duplicate serial numbers
	 * or blank lot numbers. open() reads a mode from the parameter object in the application
	 * message and reads the saved warn setting. It then disables the label and list for the other
	 * mode and preselects items to match the setting. The window's warn field is the shared state:
	 * open() and both lists' selectionchanged handlers write it, and the OK button hands it to
	 * w_system_settings through setwarnsettingvalue before closing the window.
	 */
	using System;
	using Sybase.PowerBuilder;
	using Sybase.PowerBuilder.Win;
	using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;
	[PBFieldInfoCollectionAttribute(new object[] {"Width", 1646, typeof(Sybase.PowerBuilder.PBInt), "Height", 520, typeof(Sybase.PowerBuilder.PBInt), "TitleBar", true, typeof(Sybase.PowerBuilder.PBBoolean), "Title", "Additional settings for Serial/Lot numbers", typeof(Sybase.PowerBuilder.PBString), "ControlMenu", true, typeof(Sybase.PowerBuilder.PBBoolean), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Icon", "AppIcon!", typeof(Sybase.PowerBuilder.PBString), "Center", true, typeof(Sybase.PowerBuilder.PBBoolean)})]
	[PBGroupAttribute("w_additional_serial_lot_settings", Sybase.PowerBuilder.PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
	public partial class c__w_additional_serial_lot_settings : PBWindow {
		// The five child controls are built in create(), placed in the window's Control array, and
		// released in destroy(); a new control has to be added in all three places.
		public c__st_2 st_2;
		public c__st_1 st_1;
		public c__ddlb_serial_warning ddlb_serial_warning;
		public c__ddlb_lot_warning ddlb_lot_warning;
		public c__cb_1 cb_1;

		[PBEventAttribute("create")]
		public  override void create() {
			// Each control is created by class name; the array assigned next has bounds 1 to 5, so
			// its size must match the number of controls listed.
			this.st_2 = (c__st_2)this.CreateInstance(this, "c__st_2");
			this.st_1 = (c__st_1)this.CreateInstance(this, "c__st_1");
			this.ddlb_serial_warning = (c__ddlb_serial_warning)this.CreateInstance(this, "c__ddlb_serial_warning");
			this.ddlb_lot_warning = (c__ddlb_lot_warning)this.CreateInstance(this, "c__ddlb_lot_warning");
			this.cb_1 = (c__cb_1)this.CreateInstance(this, "c__cb_1");
			((PBArray)this.Control).AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] {1, 5}), (Array)new PBDragObject[]{this.st_2, this.st_1, this.ddlb_serial_warning, this.ddlb_lot_warning, this.cb_1}));
		}

		// Destroys the same five controls that create() built, one call each.
		[PBEventAttribute("destroy")]
		public  override void destroy() {
			((IPBSession)PBSession.CurrentSession).DestroyObject(this.st_2);
			((IPBSession)PBSession.CurrentSession).DestroyObject(this.st_1);
			((IPBSession)PBSession.CurrentSession).DestroyObject(this.ddlb_serial_warning);
			((IPBSession)PBSession.CurrentSession).DestroyObject(this.ddlb_lot_warning);
			((IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_1);
		}

		// Runs when the window opens and sets the enabled state and initial selection of both
		// lists; it always returns 0.
		[PBEventAttribute("open")]
		[PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.parent | Sybase.PowerBuilder.PBEventTokens.activated | Sybase.PowerBuilder.PBEventTokens.original)]
		public  override PBLong open() {
			PBString ls_Mode = PBString.DefaultValue;
			PBString ls_Setting = PBString.DefaultValue;
			PBLong ll_Pos = PBLong.DefaultValue;
			c__st_param lstr_Param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));

			// The parameter object is cloned from Message.PowerObjectParm, so lstr_Param is a
			// separate copy of what the caller passed.
			lstr_Param = (c__st_param)(PBPowerObject)PBSystemFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
			// Only the exact value "SerialNumber" selects serial mode; any other mode, including
			// an empty one, takes the lot branch below.
			ls_Mode = lstr_Param.mode;
			// The setting is only compared with "false"; any other value, empty included, leads to
			// item 1 ("Warn me") and leaves warn at its initial "true".
			ls_Setting = c__gf_get_setting_warn_on_item_number.gf_get_setting_warn_on_item_number();

			// Serial mode: for example, with setting "false" the lot list is disabled on item 1,
			// the serial list shows item 2 ("Don't warn me"), and warn becomes "false".
			if (ls_Mode == new PBString("SerialNumber")) {
				this.st_1.Enabled = new PBBoolean(false);
				this.ddlb_lot_warning.Enabled = new PBBoolean(false);
				// The disabled list still gets a selection so it shows a value instead of being
				// blank.
				this.ddlb_lot_warning.SelectItem(new PBInt(1));

				if (ls_Setting == new PBString("false")) {
					// Item 2 is "Don't warn me" in the list's fixed item order; warn is set
					// directly on the next line rather than being left to a list event.
					this.ddlb_serial_warning.SelectItem(new PBInt(2));
					this.warn = new PBString("false");
				} else {
					this.ddlb_serial_warning.SelectItem(new PBInt(1));
				}
			} else {
				// Lot mode mirrors serial mode: the serial label and list are disabled, and only
				// the lot list reflects the setting.
				this.st_2.Enabled = new PBBoolean(false);
				this.ddlb_serial_warning.Enabled = new PBBoolean(false);
				this.ddlb_serial_warning.SelectItem(new PBInt(1));

				if (ls_Setting == new PBString("false")) {
					this.ddlb_lot_warning.SelectItem(new PBInt(2));
					this.warn = new PBString("false");
				} else {
					this.ddlb_lot_warning.SelectItem(new PBInt(1));
				}
			}

			// The open event always returns 0.
			return new PBLong(0);
		}

		// Starts as "true"; open() sets it to "false" when the saved setting is "false", and
		// after that it changes only when the user picks an item, so pressing OK without
		// touching a list sends back the saved setting.
		[PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.INSTANCE, "warn", null, "w_additional_serial_lot_settings", (object)"true", typeof(PBString), Sybase.PowerBuilder.PBModifier.Null, "warn = \"true\"")]
		public PBString warn = new PBString("true");

		// Runs _init when the window object is constructed.
		public c__w_additional_serial_lot_settings() {
			this._init();
		}

		// Label for the serial list, placed to the left of it at X 110.
		[PBFieldInfoCollectionAttribute(new object[] {"X", 110, typeof(Sybase.PowerBuilder.PBInt), "Y", 184, typeof(Sybase.PowerBuilder.PBInt), "Width", 741, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "If serial number is duplicate", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean)})]
		public class c__st_2 : PBStaticText {
			// Sets the label's position, font and text; OnInitialUpdate is called only after every
			// property has been assigned.
			private void _init() {
				this.X = new PBInt(110);
				this.Y = new PBInt(184);
				this.Width = new PBInt(741);
				this.Height = new PBInt(64);
				// A negative TextSize is read by PowerBuilder as a size in points rather than
				// pixels.
				this.TextSize = new PBInt(-10);
				this.Weight = new PBInt(400);
				this.FontCharSet = new PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Ansi);
				this.FontPitch = new PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
				this.FontFamily = new PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
				this.FaceName = new PBString("Tahoma");
				this.TextColor = new PBLong(33554432);
				this.BackColor = new PBLong(67108864);
				this.Text = new PBString("If serial number is duplicate");
				this.FocusRectangle = new PBBoolean(false);
				this.OnInitialUpdate();
			}

			public c__st_2() {
				this._init();
			}

		}

		// Label for the lot list, at the same X as the serial label and above it.
		[PBFieldInfoCollectionAttribute(new object[] {"X", 110, typeof(Sybase.PowerBuilder.PBInt), "Y", 64, typeof(Sybase.PowerBuilder.PBInt), "Width", 617, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "If a lot number is blank", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean)})]
		public class c__st_1 : PBStaticText {
			private void _init() {
				this.X = new PBInt(110);
				this.Y = new PBInt(64);
				this.Width = new PBInt(617);
				this.Height = new PBInt(64);
				this.TextSize = new PBInt(-10);
				this.Weight = new PBInt(400);
				this.FontCharSet = new PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Ansi);
				this.FontPitch = new PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
				this.FontFamily = new PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
				this.FaceName = new PBString("Tahoma");
				this.TextColor = new PBLong(33554432);
				this.BackColor = new PBLong(67108864);
				this.Text = new PBString("If a lot number is blank");
				this.FocusRectangle = new PBBoolean(false);
				this.OnInitialUpdate();
			}

			public c__st_1() {
				this._init();
			}

		}

		// List holding the serial warning choice; open() enables it only in serial mode.
		[PBFieldInfoCollectionAttribute(new object[] {"X", 905, typeof(Sybase.PowerBuilder.PBInt), "Y", 164, typeof(Sybase.PowerBuilder.PBInt), "Width", 635, typeof(Sybase.PowerBuilder.PBInt), "Height", 400, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 20, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "Sorted", false, typeof(Sybase.PowerBuilder.PBBoolean)})]
		public class c__ddlb_serial_warning : PBDropDownListBox {
			[PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.unsignedint)]
			[PBEventAttribute("selectionchanged")]
			public override PBLong selectionchanged(PBInt index) {
				// Index 1 ("Warn me") sets the window's warn to "true"; any other index, which
				// here can only be 2 ("Don't warn me"), sets it to "false".
				if (index == new PBInt(1)) {
					((c__w_additional_serial_lot_settings)this.Parent).warn = new PBString("true");
				} else {
					((c__w_additional_serial_lot_settings)this.Parent).warn = new PBString("false");
				}

				// Returns 0 for both branches.
				return new PBLong(0);
			}

			// Sets position, tab order and font, fills the two fixed items, and hooks up the
			// selection handler.
			private void _init() {
				this.X = new PBInt(905);
				this.Y = new PBInt(164);
				this.Width = new PBInt(635);
				this.Height = new PBInt(400);
				this.TabOrder = new PBInt(20);
				this.TextSize = new PBInt(-10);
				this.Weight = new PBInt(400);
				this.FontCharSet = new PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Ansi);
				this.FontPitch = new PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
				this.FontFamily = new PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
				this.FaceName = new PBString("Tahoma");
				this.TextColor = new PBLong(33554432);
				// Sorting stays off so that "Warn me" remains index 1 and "Don't warn me" index 2;
				// a sorted list would put "Don't warn me" first and reverse the mapping in
				// selectionchanged.
				this.Sorted = new PBBoolean(false);
				((PBArray)this.Item).AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] {1, 2}), new PBString[]{new PBString("Warn me"), new PBString("Don't warn me")}));
				this.BorderStyle = new PBBorderStyleValue(Sybase.PowerBuilder.PBBorderStyle.StyleLowered);
				// Connects the list's selection-changed event to the handler above, which is how a
				// user choice reaches warn.
				this.SelectionChangedEvent += new PBM_EventHandler_i(this.selectionchanged);
				this.OnInitialUpdate();
			}

			public c__ddlb_serial_warning() {
				this._init();
			}

		}

		// List holding the lot warning choice; open() enables it only when the mode is not
		// "SerialNumber".
		[PBFieldInfoCollectionAttribute(new object[] {"X", 905, typeof(Sybase.PowerBuilder.PBInt), "Y", 40, typeof(Sybase.PowerBuilder.PBInt), "Width", 635, typeof(Sybase.PowerBuilder.PBInt), "Height", 240, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 10, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "Sorted", false, typeof(Sybase.PowerBuilder.PBBoolean)})]
		public class c__ddlb_lot_warning : PBDropDownListBox {
			[PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.unsignedint)]
			[PBEventAttribute("selectionchanged")]
			public override PBLong selectionchanged(PBInt index) {
				// Same mapping as the serial list: index 1 gives "true", every other index gives
				// "false".
				if (index == new PBInt(1)) {
					((c__w_additional_serial_lot_settings)this.Parent).warn = new PBString("true");
				} else {
					((c__w_additional_serial_lot_settings)this.Parent).warn = new PBString("false");
				}

				return new PBLong(0);
			}

			private void _init() {
				this.X = new PBInt(905);
				this.Y = new PBInt(40);
				this.Width = new PBInt(635);
				this.Height = new PBInt(240);
				this.TabOrder = new PBInt(10);
				this.TextSize = new PBInt(-10);
				this.Weight = new PBInt(400);
				this.FontCharSet = new PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Ansi);
				this.FontPitch = new PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
				this.FontFamily = new PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
				this.FaceName = new PBString("Tahoma");
				this.TextColor = new PBLong(33554432);
				// Sorting stays off for the same reason as in the serial list, keeping indexes 1
				// and 2 tied to "Warn me" and "Don't warn me".
				this.Sorted = new PBBoolean(false);
				((PBArray)this.Item).AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] {1, 2}), new PBString[]{new PBString("Warn me"), new PBString("Don't warn me")}));
				this.BorderStyle = new PBBorderStyleValue(Sybase.PowerBuilder.PBBorderStyle.StyleLowered);
				// Without this subscription, picking an item in the lot list would leave warn at
				// the value open() set.
				this.SelectionChangedEvent += new PBM_EventHandler_i(this.selectionchanged);
				this.OnInitialUpdate();
			}

			public c__ddlb_lot_warning() {
				this._init();
			}

		}

		// OK button: hands the chosen warn value back and closes the dialog.
		[PBFieldInfoCollectionAttribute(new object[] {"X", 617, typeof(Sybase.PowerBuilder.PBInt), "Y", 312, typeof(Sybase.PowerBuilder.PBInt), "Width", 402, typeof(Sybase.PowerBuilder.PBInt), "Height", 112, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 10, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "Text", "OK", typeof(Sybase.PowerBuilder.PBString)})]
		public class c__cb_1 : PBCommandButton {
			[PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.powerobject)]
			[PBEventAttribute("clicked")]
			public override PBLong clicked() {
				// The value is sent only while w_system_settings is a valid window; otherwise the
				// choice is dropped and the dialog simply closes.
				if (Sybase.PowerBuilder.PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().w_system_settings)) {
					// warn is passed by reference to the helper below, which calls
					// setwarnsettingvalue on the settings window.
					this.c__w_system_settings_setwarnsettingvalue__refSybase_PowerBuilder_PBString(c__imdesktop.GetCurrentApplication().w_system_settings, ref ((c__w_additional_serial_lot_settings)this.Parent).warn);
				}

				// Closes the parent dialog whether or not the value was sent.
				Sybase.PowerBuilder.Win.PBSystemFunctions.Close((PBWindow)this.Parent);
				return new PBLong(0);
			}

			// Calls setwarnsettingvalue by name at run time through PBMethod.InvokeDynamic, so the
			// method is looked up on the settings object only when the call is made.
			private PBAny c__w_system_settings_setwarnsettingvalue__refSybase_PowerBuilder_PBString(c__w_system_settings this__object, ref PBString temp_arg_name_0) {
				PBArgument[] PBArgs;
				PBAny ret;
				// The single argument is built with Value style and typed as PBString.
				PBArgs = new PBArgument[1]{new PBArgument(temp_arg_name_0, Sybase.PowerBuilder.ParameterStyle.Value, typeof(PBString))};
				// PBArgs is passed by ref so the call's changes to the argument list can be read
				// afterwards.
				ret = PBMethod.InvokeDynamic((PBSessionBase)this__object.Session, this__object, "setwarnsettingvalue", ref PBArgs);

				// The value is copied back into the caller's variable (here warn) only when the
				// argument's style is Reference after the call.
				if (PBArgs[0].Style == Sybase.PowerBuilder.ParameterStyle.Reference) {
					temp_arg_name_0 = (PBString)PBArgs[0].Value;
				}

				// Returns whatever the dynamic call produced; clicked() ignores it.
				return ret;
			}

			// Sets the button's position, font and caption, then connects its click handler.
			private void _init() {
				this.X = new PBInt(617);
				this.Y = new PBInt(312);
				this.Width = new PBInt(402);
				this.Height = new PBInt(112);
				this.TabOrder = new PBInt(10);
				this.TextSize = new PBInt(-10);
				this.Weight = new PBInt(400);
				this.FontCharSet = new PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Ansi);
				this.FontPitch = new PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
				this.FontFamily = new PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
				this.FaceName = new PBString("Tahoma");
				this.Text = new PBString("OK");
				// Without this line a click would neither send warn nor close the window.
				this.ClickedEvent += new PBM_EventHandler(this.clicked);
				this.OnInitialUpdate();
			}

			// Runs _init when the button is constructed.
			public c__cb_1() {
				this._init();
			}

		}

	}
