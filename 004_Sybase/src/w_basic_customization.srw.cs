/*
 * Builds the controls of a report-customization window as nested classes of the partial window
 * c__w_basic_customization. Each control sets its own position, font and text in _init, which its
 * constructor runs, and ends with OnInitialUpdate. Two handlers carry the logic. The "Use logo"
 * check box clears or keeps the stored logo and writes a comp_logo Visible parameter. The "Select
 * Logo..." button reads a picture file into the window's ib_logo and stores it in the Report row
 * whose ListID equals is_templateid. Both handlers reach the window through Parent, share its
 * ib_logo, is_templateid and ib_changed fields, and finish by redrawing the preview.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

public partial class c__w_basic_customization : PBWindow
{
	/// <summary>
	/// Label for the color-scheme choice; its Y of 428 lies inside the "Logo &amp; Fonts" group
	/// box, which spans Y 212 to 1244.
	/// </summary>
	[PBFieldInfoCollection("X", 105, typeof(PBInt), "Y", 428, typeof(PBInt), "Width", 581, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Select Color Scheme:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean))]
	public class c__st_colorscheme : PBStaticText
	{
		/// <summary>
		/// Assigns the values the attribute above lists, plus character set, pitch and family,
		/// which the attribute does not carry; OnInitialUpdate is called only after every property
		/// is assigned.
		/// </summary>
		private void _init()
		{
			this.X = new PBInt(105);
			this.Y = new PBInt(428);
			this.Width = new PBInt(581);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("Select Color Scheme:");
			this.FocusRectangle = new PBBoolean(false);
			this.OnInitialUpdate();
		}

		public c__st_colorscheme()
		{
			this._init();
		}

	}

	/// <summary>
	/// Button that loads a logo picture; it starts disabled and is enabled only by the "Use logo"
	/// handler, which copies the box's Checked state into Enabled. Its Y band of 288 to 400 is
	/// centred on 344, the same centre as the check box at 304 to 384.
	/// </summary>
	[PBFieldInfoCollection("X", 1042, typeof(PBInt), "Y", 288, typeof(PBInt), "Width", 581, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Enabled", false, typeof(PBBoolean), "Text", "Select Logo...", typeof(PBString))]
	public class c__cb_logo : PBCommandButton
	{
		/// <summary>
		/// Runs on click: prompts for a picture, reads the file into the window's ib_logo, writes
		/// it to the Logo column and, on success, refreshes the preview through uf_preview. It
		/// returns 0 on every path.
		/// </summary>
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked()
		{
			
			PBInt li_FileNum;
			PBInt li_rc;
			PBString ls_path = PBString.DefaultValue;
			PBString ls_file = PBString.DefaultValue;
			
			// ls_file, the first ref argument, receives the full chosen path that FileOpen uses;
			// the filter offers .bmp, .jpg and .gif files, with bmp as the default extension.
			li_rc = PBSystemFunctions.GetFileOpenName(new PBString("Open logo picture"), ref ls_file, ref ls_path, new PBString("bmp"), new PBString("Graphic Files (*.bmp; *.jpg; *.gif), *.bmp;*.jpg;*.gif;"), new PBString("C:\\\\"));
			// Any result other than 1, such as a cancelled or failed dialog, leaves the logo, the
			// database and ib_changed untouched.
			if (!(li_rc == 1))
				return 0;
			
			// Stream mode lets FileReadEx read the bytes into the blob ib_logo, passed by
			// reference so the window's own field is filled; the file is closed before the
			// database call.
			li_FileNum = PBSystemFunctions.FileOpen(ls_file, new PBFileModeValue(PBFileMode.StreamMode));
			PBSystemFunctions.FileReadEx(li_FileNum, ref ((c__w_basic_customization)this.Parent).ib_logo);
			PBSystemFunctions.FileClose(li_FileNum);
			
			// The statement fragments alternate with the values: ib_logo goes after "set Logo ="
			// and is_templateid after "where ListID =", so one Report row is targeted. ib_logo is
			// also passed separately as the blob to write, and the application's sqlca carries the
			// connection and the result.
			PBSQL.UpdateBlob(PBSession.CurrentSession.rtthis,
				new DBStatement(new string[] { "updateblob \"Report\"    set \"Logo\" = ", "    where \"ListID\" = ", " " },
					new IPBValue[] { ((c__w_basic_customization)this.Parent).ib_logo, ((c__w_basic_customization)this.Parent).is_templateid }),
				new IPBValue[] { ((c__w_basic_customization)this.Parent).ib_logo, ((c__w_basic_customization)this.Parent).is_templateid },
				((c__w_basic_customization)this.Parent).ib_logo,
				c__imdesktop.GetCurrentApplication().sqlca);
			
			// A nonzero SQLCode after UPDATEBLOB shows SQLErrText and returns, so ib_changed keeps
			// its earlier value and the preview is not redrawn.
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)
			{
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Could not update logo! SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
				return 0;
			}
			
			((c__w_basic_customization)this.Parent).ib_changed = true;
			((c__w_basic_customization)this.Parent).uf_preview();
			
			// ib_changed is set and the preview refreshed only after UPDATEBLOB succeeded.
			return 0;
		}

		/// <summary>
		/// Sets layout and font, disables the button and subscribes clicked to ClickedEvent, so a
		/// click runs the handler above.
		/// </summary>
		private void _init()
		{
			this.X = new PBInt(1042);
			this.Y = new PBInt(288);
			this.Width = new PBInt(581);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(20);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.Enabled = new PBBoolean(false);
			this.Text = new PBString("Select Logo...");
			this.ClickedEvent += new PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}

		public c__cb_logo()
		{
			this._init();
		}

	}

	/// <summary>
	/// "Use logo" check box; TabOrder 10 puts it before the logo button's 20 in tab order.
	/// </summary>
	[PBFieldInfoCollection("X", 105, typeof(PBInt), "Y", 304, typeof(PBInt), "Width", 457, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Use logo", typeof(PBString))]
	public class c__cbx_logo : PBCheckBox
	{
		/// <summary>
		/// Syncs the logo button with the box, nulls the stored logo when unchecked, writes the
		/// comp_logo Visible parameter as "1" or "0", and redraws the full preview with
		/// uf_preview_full. On either database failure it sets ib_changed to false and closes the
		/// window.
		/// </summary>
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked()
		{
			
			PBString ls_visible;
			
			// Starts as "0" so that an unchecked box hides the logo; only a checked box changes it
			// to "1".
			ls_visible = new PBString("0");
			
			if (((c__w_basic_customization)this.Parent).cbx_logo.Checked)
				ls_visible = new PBString("1");
			
			((c__w_basic_customization)this.Parent).cb_logo.Enabled = ((c__w_basic_customization)this.Parent).cbx_logo.Checked;
			
			// Unchecking clears the stored picture by setting Logo to null for the template's row;
			// checking leaves any stored picture in place and writes nothing here.
			if (!((c__w_basic_customization)this.Parent).cbx_logo.Checked)
			{
				PBSQL.Update(PBSession.CurrentSession.rtthis,
					new DBStatement(new string[] { "update \"Report\"    set \"Logo\" = null    where \"ListID\" = ", " " },
						new IPBValue[] { ((c__w_basic_customization)this.Parent).is_templateid }),
					new IPBValue[] { ((c__w_basic_customization)this.Parent).is_templateid },
					c__imdesktop.GetCurrentApplication().sqlca);
			}
			
			// When the box is checked no update runs above, so SQLCode is tested only after the
			// update has run.
			if (!((c__w_basic_customization)this.Parent).cbx_logo.Checked && c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)
			{
				// The failed update is rolled back before the error is shown and the window is
				// closed.
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Could not update logo! SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
				((c__w_basic_customization)this.Parent).ib_changed = false;
				PBSystemFunctions.Close((c__w_basic_customization)this.Parent);
				return 0;
			}
			
			// Runs for both states once the logo step has passed: the template id, the group
			// "comp_logo", the key "Visible" and ls_visible go to sqlca's setreportparametergroup,
			// and its SQLCode is checked next.
			c__imdesktop.GetCurrentApplication().sqlca.setreportparametergroup(((c__w_basic_customization)this.Parent).is_templateid, new PBString("comp_logo"), new PBString("Visible"), ls_visible);
			if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)
			{
				// The message differs from the logo-update one, but the outcome matches:
				// ib_changed becomes false and the window closes.
				PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot set logo visible value. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
				((c__w_basic_customization)this.Parent).ib_changed = false;
				PBSystemFunctions.Close((c__w_basic_customization)this.Parent);
				return 0;
			}
			
			((c__w_basic_customization)this.Parent).ib_changed = true;
			((c__w_basic_customization)this.Parent).uf_preview_full();
			
			return 0;
		}

		/// <summary>
		/// Same layout and font setup as the other controls, plus the ClickedEvent subscription
		/// that routes clicks to the handler above.
		/// </summary>
		private void _init()
		{
			this.X = new PBInt(105);
			this.Y = new PBInt(304);
			this.Width = new PBInt(457);
			this.Height = new PBInt(80);
			this.TabOrder = new PBInt(10);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("Use logo");
			this.ClickedEvent += new PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}

		public c__cbx_logo()
		{
			this._init();
		}

	}

	/// <summary>
	/// Bold heading, weight 700 against 400 elsewhere, inside the "Selected Template" box, which
	/// spans Y 20 to 192; unlike the color-scheme label, no Text is assigned here.
	/// </summary>
	[PBFieldInfoCollection("X", 101, typeof(PBInt), "Y", 96, typeof(PBInt), "Width", 1504, typeof(PBInt), "Height", 68, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 700, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "FocusRectangle", false, typeof(PBBoolean))]
	public class c__st_selected_template : PBStaticText
	{
		private void _init()
		{
			this.X = new PBInt(101);
			this.Y = new PBInt(96);
			this.Width = new PBInt(1504);
			this.Height = new PBInt(68);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(700);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.FocusRectangle = new PBBoolean(false);
			this.OnInitialUpdate();
		}

		public c__st_selected_template()
		{
			this._init();
		}

	}

	/// <summary>
	/// Top group box of the left column: X 41 plus width 1637 ends at 1678, and the three left
	/// boxes stack at Y 20 to 192, 212 to 1244 and 1260 to 1664, with gaps of 20 and 16 units.
	/// </summary>
	[PBFieldInfoCollection("X", 41, typeof(PBInt), "Y", 20, typeof(PBInt), "Width", 1637, typeof(PBInt), "Height", 172, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Selected Template", typeof(PBString))]
	public class c__gb_template : PBGroupBox
	{
		private void _init()
		{
			this.X = new PBInt(41);
			this.Y = new PBInt(20);
			this.Width = new PBInt(1637);
			this.Height = new PBInt(172);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("Selected Template");
			this.OnInitialUpdate();
		}

		public c__gb_template()
		{
			this._init();
		}

	}

	/// <summary>
	/// The doubled ampersand in "Logo &amp;&amp; Fonts" shows one literal ampersand, since a single
	/// one would mark an access key.
	/// </summary>
	[PBFieldInfoCollection("X", 41, typeof(PBInt), "Y", 212, typeof(PBInt), "Width", 1637, typeof(PBInt), "Height", 1032, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Logo && Fonts", typeof(PBString))]
	public class c__gb_logo_fonts : PBGroupBox
	{
		private void _init()
		{
			this.X = new PBInt(41);
			this.Y = new PBInt(212);
			this.Width = new PBInt(1637);
			this.Height = new PBInt(1032);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("Logo && Fonts");
			this.OnInitialUpdate();
		}

		public c__gb_logo_fonts()
		{
			this._init();
		}

	}

	/// <summary>
	/// Its bottom edge, 1260 plus 404, is 1664, level with the bottom of the preview box.
	/// </summary>
	[PBFieldInfoCollection("X", 41, typeof(PBInt), "Y", 1260, typeof(PBInt), "Width", 1637, typeof(PBInt), "Height", 404, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Company Information", typeof(PBString))]
	public class c__gb_compinfo : PBGroupBox
	{
		private void _init()
		{
			this.X = new PBInt(41);
			this.Y = new PBInt(1260);
			this.Width = new PBInt(1637);
			this.Height = new PBInt(404);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("Company Information");
			this.OnInitialUpdate();
		}

		public c__gb_compinfo()
		{
			this._init();
		}

	}

	/// <summary>
	/// Right-hand frame: X 1723 plus width 1989 ends at 3712, and Y 20 to 1664 matches the full
	/// height of the left column.
	/// </summary>
	[PBFieldInfoCollection("X", 1723, typeof(PBInt), "Y", 20, typeof(PBInt), "Width", 1989, typeof(PBInt), "Height", 1644, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Preview", typeof(PBString))]
	public class c__gb_preview : PBGroupBox
	{
		private void _init()
		{
			this.X = new PBInt(1723);
			this.Y = new PBInt(20);
			this.Width = new PBInt(1989);
			this.Height = new PBInt(1644);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("Preview");
			this.OnInitialUpdate();
		}

		public c__gb_preview()
		{
			this._init();
		}

	}

	/// <summary>
	/// Horizontal rule at Y 1696, 32 units below the bottom of the boxes, running from X 41 to
	/// 3707, just inside the preview box's right edge at 3712.
	/// </summary>
	[PBFieldInfoCollection("LineColor", 268435456, typeof(PBLong), "LineThickness", 5, typeof(PBInt), "BeginX", 41, typeof(PBInt), "BeginY", 1696, typeof(PBInt), "EndX", 3707, typeof(PBInt), "EndY", 1696, typeof(PBInt))]
	public class c__ln_underline : PBLine
	{
		private void _init()
		{
			this.LineColor = new PBLong(268435456);
			this.LineThickness = new PBInt(5);
			this.BeginX = new PBInt(41);
			this.BeginY = new PBInt(1696);
			this.EndX = new PBInt(3707);
			this.EndY = new PBInt(1696);
			this.OnInitialUpdate();
		}

		public c__ln_underline()
		{
			this._init();
		}

	}

	/// <summary>
	/// Preview DataWindow placed inside the Preview group box, at X 1755 to 2939 and Y 204 to 1016;
	/// BringToTop puts it in front of that surrounding box.
	/// </summary>
	[PBFieldInfoCollection("X", 1755, typeof(PBInt), "Y", 204, typeof(PBInt), "Width", 1184, typeof(PBInt), "Height", 812, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "BringToTop", true, typeof(PBBoolean), "Title", "none", typeof(PBString), "HScrollBar", true, typeof(PBBoolean), "VScrollBar", true, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean))]
	public class c__dw_preview : PBDataWindow
	{
		/// <summary>
		/// Besides the attribute's values, sets a lowered border, which the attribute list does not
		/// record; both scroll bars and live scrolling are on.
		/// </summary>
		private void _init()
		{
			this.X = new PBInt(1755);
			this.Y = new PBInt(204);
			this.Width = new PBInt(1184);
			this.Height = new PBInt(812);
			this.TabOrder = new PBInt(20);
			this.BringToTop = new PBBoolean(true);
			this.Title = new PBString("none");
			this.HScrollBar = new PBBoolean(true);
			this.VScrollBar = new PBBoolean(true);
			this.LiveScroll = new PBBoolean(true);
			this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
			this.OnInitialUpdate();
		}

		public c__dw_preview()
		{
			this._init();
		}
	}
}
