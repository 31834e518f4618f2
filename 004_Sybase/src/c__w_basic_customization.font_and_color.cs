using System;
using System.Drawing;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

	public partial class c__w_basic_customization : PBWindow
	{
		#region Controls

		// cb_changefont is defined as child.
		[PBFieldInfoCollection(new object[]{"X", 1042, typeof(PBInt), "Y", 724, typeof(PBInt), "Width", 581, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 60, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Enabled", false, typeof(PBBoolean), "Text", "Change Font...", typeof(PBString), "Default", true, typeof(PBBoolean)})]
		public class c__cb_changefont : PBCommandButton
		{
			/// <summary>
			/// <para>Occurs when the user clicks a control.</para>
			/// </summary>
			[PBEventToken(PBEventTokens.pbm_bnclicked)]
			[PBEvent("clicked")]
			public override PBLong clicked ()
			{
				// declarations
				PBString ls_facename , ls_height , ls_weight
					, ls_italic , ls_underline , ls_strikeout ;
				PBLong l_colorval , l_red , l_green
					, l_blue ;
				// variables
				Font myNetFont = null ;
				Color myNetColor = new Color();
				FontStyle myNetStyle = FontStyle.Regular;
				DialogResult result = System.Windows.Forms.DialogResult.None ;
				FontDialog fontDlg = null ;
				Exception exc = null ;
				PBLong rtnCmn = PBLong.DefaultValue ;
				try
				{
					try
					{
						myNetStyle = FontStyle.Regular ;
						// Each read names a property of the element selected in lb_font_for and
						// passes the fallback used when no value is stored. The button stays
						// disabled until an element is selected.
						ls_facename = ((c__w_basic_customization)this.Parent).uf_getfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem(), "Font.Face", "Arial");
						ls_height = ((c__w_basic_customization)this.Parent).uf_getfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem(), "Font.Height", "8");
						ls_weight = ((c__w_basic_customization)this.Parent).uf_getfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem(), "Font.Weight", "400");
						ls_italic = ((c__w_basic_customization)this.Parent).uf_getfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem(), "Font.Italic", "0");
						ls_underline = ((c__w_basic_customization)this.Parent).uf_getfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem(), "Font.Underline", "0");
						ls_strikeout = ((c__w_basic_customization)this.Parent).uf_getfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem(), "Font.Strikethrough", "0");
						// Only a weight of exactly 700 counts as bold, and any other weight opens
						// the picker as regular. On OK the weight is written back as only 700 or
						// 400.
						if ((bool)(ls_weight == "700"))
						{
							myNetStyle = myNetStyle | FontStyle.Bold ;
						}
						if ((bool)(ls_italic == "1"))
						{
							myNetStyle = myNetStyle | FontStyle.Italic ;
						}
						if ((bool)(ls_underline == "1"))
						{
							myNetStyle = myNetStyle | FontStyle.Underline ;
						}
						if ((bool)(ls_strikeout == "1"))
						{
							myNetStyle = myNetStyle | FontStyle.Strikeout ;
						}
						l_colorval = PBSystemFunctions.Long(((c__w_basic_customization)this.Parent).uf_getfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem(), "Font.Color", "0"));
						// Colour is stored as one integer packed as blue*65536 + green*256 + red,
						// so red is the low byte. Example: 16711680 gives red 0, green 0, blue
						// 255. Abs keeps a negative stored value from yielding a negative channel.
						l_red = (PBLong)PBSystemFunctions.Abs(PBSystemFunctions.Mod((PBDouble)l_colorval, (PBDouble)new PBInt(256)));
						// Dividing by 256 shifts green into the low byte before taking it mod 256.
						// For 32768 this gives 128.
						l_green = Math.Abs((int)l_colorval / 256 % 256);
						// Dividing by 65536 brings blue into the low byte. Mod 256 keeps the
						// channel in 0..255 even if higher bits are set.
						l_blue = Math.Abs((int)l_colorval / 65536 % 256);
						// Abs is needed because the stored height may be negative, and a Font
						// requires a positive size. A height of -10 opens the picker at size 10.
						// Face and style come from the values read above, so each missing property
						// falls back to its default.
						myNetFont = new Font((string)ls_facename, (float)(PBReal)PBSystemFunctions.Abs(PBSystemFunctions.Integer(ls_height)), myNetStyle);
						myNetColor = Color.FromArgb((int)l_red, (int)l_green, (int)l_blue);
						fontDlg = new FontDialog();
						fontDlg.Font = myNetFont;
						fontDlg.Color = myNetColor;
						fontDlg.ShowColor = true;
						result = fontDlg.ShowDialog();
						if (result == DialogResult.OK)
						{
							((c__w_basic_customization)this.Parent).uf_setfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem() , "Font.Face" , fontDlg.Font.Name);
							((c__w_basic_customization)this.Parent).uf_setfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem() , "Font.Height" , PBSystemFunctions.String(PBSystemFunctions.Round((PBDecimal)(decimal)fontDlg.Font.Size, new PBInt(0))));
							// Bold, italic, strikethrough and underline are each written
							// explicitly as on or off, so a style cleared in the picker is also
							// cleared in the template.
							if((bool)fontDlg.Font.Bold)
							{
								((c__w_basic_customization)this.Parent).uf_setfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem() , "Font.Weight" , "700");
							}
							else
							{
								((c__w_basic_customization)this.Parent).uf_setfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem() , "Font.Weight" , "400");
							}
							if((bool)fontDlg.Font.Italic)
							{
								((c__w_basic_customization)this.Parent).uf_setfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem() , "Font.Italic", "1");
							}
							else
							{
								((c__w_basic_customization)this.Parent).uf_setfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem() , "Font.Italic", "0");
							}
							if((bool)fontDlg.Font.Strikeout)
							{
								((c__w_basic_customization)this.Parent).uf_setfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem() , "Font.Strikethrough" , "1");
							}
							else
							{
								((c__w_basic_customization)this.Parent).uf_setfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem() , "Font.Strikethrough" , "0");
							}
							if((bool)fontDlg.Font.Underline)
							{
								((c__w_basic_customization)this.Parent).uf_setfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem() , "Font.Underline" , "1");
							}
							else
							{
								((c__w_basic_customization)this.Parent).uf_setfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem() , "Font.Underline" , "0");
							}

							// Packs the chosen colour back in the same blue*65536 + green*256 +
							// red order used when reading it. Pure red (255,0,0) becomes 255 and
							// pure blue becomes 16711680.
							l_colorval = 65536 * fontDlg.Color.B + 256 * fontDlg.Color.G + fontDlg.Color.R;
							((c__w_basic_customization)this.Parent).uf_setfontproperty(((c__w_basic_customization)this.Parent).lb_font_for.SelectedItem() , "Font.Color" , PBSystemFunctions.String(l_colorval));	
							((c__w_basic_customization)this.Parent).ib_changed = true ;
							((c__w_basic_customization)this.Parent).uf_preview();	
						}
					}
					catch(DivideByZeroException)
					{
						// Runtime errors are first reported through the runtime and then rethrown.
						// The outer catch therefore shows a message box and the handler still
						// returns normally.
						PBRuntimeError.Throw(RuntimeErrorCode.DIVIDE_BY_ZERO);
						throw new Exception();
					}
					catch(NullReferenceException)
					{
						PBRuntimeError.Throw(RuntimeErrorCode.NULL_OBJECT);
						throw new Exception();
					}
					catch(IndexOutOfRangeException)
					{
						PBRuntimeError.Throw(RuntimeErrorCode.ARRAY_BOUNDS_EXCEEDED);
						throw new Exception();
					}
				}
				catch(Exception e)
				{
					// Any exception from the dialog or the property calls ends in a message box
					// instead of escaping the click handler.
					exc = e;
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Error", exc.Message);
				}
				// Cleanup runs after the try block, so the dialog and font are released whether
				// the user pressed OK, cancelled, or an error occurred.
				if((bool)PBSystemFunctions.IsValid(fontDlg))
				{
					((IPBSession)PBSession.CurrentSession).DestroyObject(fontDlg);
				}
				if((bool)PBSystemFunctions.IsValid(myNetFont))
				{
					((IPBSession)PBSession.CurrentSession).DestroyObject(myNetFont);
				}
				return new PBLong(0);
			}



			/// <summary>
			/// Initialization code for control
			/// </summary>
			// Insure that each compiled class (even generated classes) has an _init
			// method.
			private void _init()
			{
				this.X = 1042;
				this.Y = 724;
				this.Width = 581;
				this.Height = 112;
				this.TabOrder = 60;	// TabOrder is 60
				// A negative text size sets the font size in points rather than pixels.
				this.TextSize = -10;	// TextSize is -10
				this.Weight = 400;	// Weight is 400
				this.FontCharSet = (PBFontCharSetValue)(PBFontCharSet.Russian);	// FontCharSet is Russian!
				this.FontPitch = (PBFontPitchValue)(PBFontPitch.Variable);	// FontPitch is Variable!
				this.FontFamily = (PBFontFamilyValue)(PBFontFamily.Swiss);	// FontFamily is Swiss!
				this.FaceName = "Tahoma";
				// Starts disabled until an element is picked in lb_font_for.
				this.Enabled = false;
				this.Text = "Change Font...";
				// As the default button, pressing Enter in the window triggers the font picker
				// once it is enabled.
				this.Default = true;	// Default is true

				this.ClickedEvent += new PBM_EventHandler(this.clicked);

				// Call OnInitialUpdate to run PostCreate code.
				((PBWindowObject)this).OnInitialUpdate() ;
			}

			/// <summary>
			/// Constructor for control
			/// </summary>
			public c__cb_changefont()
			{
				this._init();
			}
		}	// c__cb_changefont class

		// lb_font_for is defined as child.
		[PBFieldInfoCollection(new object[]{"X", 105, typeof(PBInt), "Y", 728, typeof(PBInt), "Width", 795, typeof(PBInt), "Height", 476, typeof(PBInt), "TabOrder", 50, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Sorted", false, typeof(PBBoolean)})]
		public class c__lb_font_for : PBListBox
		{
			/// <summary>
			/// <para>Occurs when the selected item in the list box changes as a result of a user action, calling the SelectItem function, or setting the SelectedIndex property.</para>
			/// </summary>
			[PBEventToken(PBEventTokens.pbm_lbnselchange)]
			[PBEvent("selectionchanged")]
			public override PBLong selectionchanged (PBInt index)
			{
				// declarations
				PBLong rtnCmn = PBLong.DefaultValue ;
                ((c__w_basic_customization)this.Parent).cb_changefont.Enabled = true;
				// default
				return new PBLong(0);
			}



			/// <summary>
			/// Initialization code for control
			/// </summary>
			// Insure that each compiled class (even generated classes) has an _init
			// method.
			private void _init()
			{
				this.X = 105;
				this.Y = 728;
				this.Width = 795;
				this.Height = 476;
				this.TabOrder = 50;	// TabOrder is 50
				this.TextSize = -10;	// TextSize is -10
				this.Weight = 400;	// Weight is 400
				this.FontCharSet = (PBFontCharSetValue)(PBFontCharSet.Russian);	// FontCharSet is Russian!
				this.FontPitch = (PBFontPitchValue)(PBFontPitch.Variable);	// FontPitch is Variable!
				this.FontFamily = (PBFontFamilyValue)(PBFontFamily.Swiss);	// FontFamily is Swiss!
				this.FaceName = "Tahoma";
				this.TextColor = 33554432;	// TextColor is 33554432!
				this.Sorted = false;	// Sorted is false
				this.BorderStyle = (PBBorderStyleValue)(PBBorderStyle.StyleLowered);	// BorderStyle is StyleLowered!

				// selectionchanged on the list enables the font button, since the font handler
				// needs an element selected to act on.
				this.SelectionChangedEvent += new PBM_EventHandler_lbn(this.selectionchanged);

				// Call OnInitialUpdate to run PostCreate code.
				((PBWindowObject)this).OnInitialUpdate() ;
			}

			/// <summary>
			/// Constructor for control
			/// </summary>
			public c__lb_font_for()
			{
				this._init();
			}
		}	// c__lb_font_for class

		// st_font is defined as child.
		[PBFieldInfoCollection(new object[]{"X", 105, typeof(PBInt), "Y", 652, typeof(PBInt), "Width", 475, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Change Font For:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean)})]
		public class c__st_font : PBStaticText
		{
			/// <summary>
			/// Initialization code for control
			/// </summary>
			// Insure that each compiled class (even generated classes) has an _init
			// method.
			private void _init()
			{
				this.X = 105;
				this.Y = 652;
				this.Width = 475;
				this.Height = 64;
				this.TextSize = -10;	// TextSize is -10
				this.Weight = 400;	// Weight is 400
				this.FontCharSet = (PBFontCharSetValue)(PBFontCharSet.Russian);	// FontCharSet is Russian!
				this.FontPitch = (PBFontPitchValue)(PBFontPitch.Variable);	// FontPitch is Variable!
				this.FontFamily = (PBFontFamilyValue)(PBFontFamily.Swiss);	// FontFamily is Swiss!
				this.FaceName = "Tahoma";
				this.TextColor = 33554432;	// TextColor is 33554432!
				this.BackColor = 67108864;	// BackColor is 67108864!
				this.Text = "Change Font For:";
				this.FocusRectangle = false;	// FocusRectangle is false

				// Call OnInitialUpdate to run PostCreate code.
				((PBWindowObject)this).OnInitialUpdate() ;
			}

			/// <summary>
			/// Constructor for control
			/// </summary>
			public c__st_font()
			{
				this._init();
			}
		}	// c__st_font class

		// cb_applycolor is defined as child.
		[PBFieldInfoCollection(new object[]{"X", 1042, typeof(PBInt), "Y", 492, typeof(PBInt), "Width", 581, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 40, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Enabled", false, typeof(PBBoolean), "Text", "Apply Color Scheme", typeof(PBString)})]
		public class c__cb_applycolor : PBCommandButton
		{
			/// <summary>
			/// <para>Occurs when the user clicks a control.</para>
			/// </summary>
			[PBEventToken(PBEventTokens.pbm_bnclicked)]
			[PBEvent("clicked")]
			public override PBLong clicked ()
			{
				// declarations
				PBLong i ;
				PBString bgcolor = PBString.DefaultValue ;
				// default
				i = 1;
				// Rows of is_colorlist pair a display name in column 1 with a colour value in
				// column 2. If names repeat, the last matching row wins.
				for (; (bool)(i <= PBSystemFunctions.UpperBound((PBAny)(PBArray)((c__w_basic_customization)this.Parent).is_colorlist, 1)); i += 1) {
					// The match is on the displayed text, so list names must be unique for a
					// predictable result.
					if ((bool)(((c__w_basic_customization)this.Parent).ddlb_color.Text == (PBString)((PBArray)((c__w_basic_customization)this.Parent).is_colorlist)[i, 1]))
					{
						bgcolor = (PBString)((PBArray)((c__w_basic_customization)this.Parent).is_colorlist)[i, 2];
					}
				}
				// With no matching name, such as the prompt text still showing, nothing is written
				// to the template.
				if((bool) c__gf_empty.gf_empty( bgcolor ))
				{
					return new PBLong(0);
				}
				
				// The colour is applied as the Color parameter of the template identified by
				// is_templateid.
				c__imdesktop.GetCurrentApplication().sqlca.setreportparametergroup(((c__w_basic_customization)this.Parent).is_templateid, "", "Color", bgcolor);
				// If the SQL check fails, the changed flag and preview are left as they were.
				if((bool)!c__gf_checksql.gf_checksql("", 1))
				{
					return new PBLong(0);
				}
				((c__w_basic_customization)this.Parent).ib_changed = true ;
				((c__w_basic_customization)this.Parent).uf_preview();
				return new PBLong(0);
			}



			/// <summary>
			/// Initialization code for control
			/// </summary>
			// Insure that each compiled class (even generated classes) has an _init
			// method.
			private void _init()
			{
				this.X = 1042;
				this.Y = 492;
				this.Width = 581;
				this.Height = 112;
				this.TabOrder = 40;	// TabOrder is 40
				this.TextSize = -10;	// TextSize is -10
				this.Weight = 400;	// Weight is 400
				this.FontCharSet = (PBFontCharSetValue)(PBFontCharSet.Russian);	// FontCharSet is Russian!
				this.FontPitch = (PBFontPitchValue)(PBFontPitch.Variable);	// FontPitch is Variable!
				this.FontFamily = (PBFontFamilyValue)(PBFontFamily.Swiss);	// FontFamily is Swiss!
				this.FaceName = "Tahoma";
				// Starts disabled until ddlb_color has a selection past the first item.
				this.Enabled = false;
				this.Text = "Apply Color Scheme";

				this.ClickedEvent += new PBM_EventHandler(this.clicked);

				// Call OnInitialUpdate to run PostCreate code.
				((PBWindowObject)this).OnInitialUpdate() ;
			}

			/// <summary>
			/// Constructor for control
			/// </summary>
			public c__cb_applycolor()
			{
				this._init();
			}
		}	// c__cb_applycolor class

		// ddlb_color is defined as child.
		[PBFieldInfoCollection(new object[]{"X", 105, typeof(PBInt), "Y", 504, typeof(PBInt), "Width", 795, typeof(PBInt), "Height", 508, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Text", "Please select...", typeof(PBString), "Sorted", false, typeof(PBBoolean)})]
		public class c__ddlb_color : PBDropDownListBox
		{
			/// <summary>
			/// <para>Occurs when the selected item in the drop-down list box changes as a result of a user action, calling the SelectItem function, or setting the SelectedIndex property. </para>
			/// </summary>
			[PBEventToken(PBEventTokens.pbm_cbnselchange)]
			[PBEvent("selectionchanged")]
			public override PBLong selectionchanged (PBInt index)
			{
				// declarations
				PBLong rtnCmn = PBLong.DefaultValue ;

				((c__w_basic_customization)this.Parent).cb_applycolor.Enabled = (PBLong)index > 1;
				((c__w_basic_customization)this.Parent).uf_preview();
				// default
				return new PBLong(0);
			}



			/// <summary>
			/// Initialization code for control
			/// </summary>
			// Insure that each compiled class (even generated classes) has an _init
			// method.
			private void _init()
			{
				this.X = 105;
				this.Y = 504;
				this.Width = 795;
				this.Height = 508;
				this.TabOrder = 30;	// TabOrder is 30
				this.TextSize = -10;	// TextSize is -10
				this.Weight = 400;	// Weight is 400
				this.FontCharSet = (PBFontCharSetValue)(PBFontCharSet.Russian);	// FontCharSet is Russian!
				this.FontPitch = (PBFontPitchValue)(PBFontPitch.Variable);	// FontPitch is Variable!
				this.FontFamily = (PBFontFamilyValue)(PBFontFamily.Swiss);	// FontFamily is Swiss!
				this.FaceName = "Tahoma";
				this.TextColor = 33554432;	// TextColor is 33554432!
				// Prompt text shown until a colour is chosen. It matches no colour name, so the
				// apply handler ignores it.
				this.Text = "Please select...";
				this.Sorted = false;	// Sorted is false
				this.BorderStyle = (PBBorderStyleValue)(PBBorderStyle.StyleLowered);	// BorderStyle is StyleLowered!

				// Picking a colour enables the apply button only for indexes above 1, so selecting
				// the first entry leaves it disabled. The preview is refreshed on every change.
				this.SelectionChangedEvent += new PBM_EventHandler_i(this.selectionchanged);

				// Call OnInitialUpdate to run PostCreate code.
				((PBWindowObject)this).OnInitialUpdate() ;
			}

			/// <summary>
			/// Constructor for control
			/// </summary>
			public c__ddlb_color()
			{
				this._init();
			}
		}	// c__ddlb_color class

		#endregion
	}	// c__w_basic_customization class
