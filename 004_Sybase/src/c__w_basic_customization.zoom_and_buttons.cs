/*
 * Defines the zoom row, the paper-size row and the Print Preview and OK buttons of
 * c__w_basic_customization as nested control classes; the constructors shown call a private _init
 * that sets position, font and text and ends with OnInitialUpdate. The zoom can be set two ways.
 * Choosing an entry in ddlb_zoom writes it into em_zoom and calls the window's uf_set_zoom at
 * once. Typing in em_zoom clamps the value to 20..200 and posts uf_set_zoom instead. Print Preview
 * posts the window's uf_print, and OK calls ue_save, closing the window with a cloned c__st_param
 * only when the save succeeds.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

public partial class c__w_basic_customization : PBWindow
{
	#region Embedded controls
	#region 1: ddlb_papersize
	public partial class c__ddlb_papersize : PBDropDownListBox
	{
		/// <summary>
		/// Sets geometry and font, loads the 43 paper-size entries, and calls OnInitialUpdate last,
		/// after every property and the item list are in place.
		/// </summary>
		private void _init ()
		{
			// Starts hidden, as st_papersize does, so the whole paper-size row at Y 228–232 is not
			// visible when the window opens.
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(2089);
			this.Y = new PBInt(228);
			this.Width = new PBInt(987);
			this.Height = new PBInt(828);
			this.TabOrder = new PBInt(40);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = PBFontPitchValue.Variable;
			this.FontFamily = PBFontFamilyValue.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.Sorted = new PBBoolean(false);
			this.VScrollBar = new PBBoolean(true);
			var f = this.Item;
			// Bounds 1 to 43 make the list 1-based and sized to exactly the 43 strings below, so
			// entry n is the nth string; the upper bound must stay equal to the string count.
			PBArray.ArrayBounds g = new PBArray.ArrayBounds(new int[] { 1, 43 });
			PBString[] e = {
			  new PBString("Default paper size for the printer"), 
			  new PBString("Letter 8 1/2 x 11 in"), 
			  new PBString("LetterSmall 8 1/2 x 11 in"), 
			  new PBString("Tabloid 17 x 11 in"), 
			  new PBString("Ledger 17 x 11 in"), 
			  new PBString("Legal 8 1/2 x 14 in"), 
			  new PBString("Statement 5 1/2 x 8 1/2 in"), 
			  new PBString("Executive 7 1/4 x 10 1/2 in"), 
			  new PBString("A3 297 x 420 mm"), 
			  new PBString("A4 210 x 297 mm"), 
			  new PBString("A4 Small 210 x 297 mm"), 
			  new PBString("A5 148 x 210 mm"), 
			  new PBString("B4 250 x 354 mm"), 
			  new PBString("B5 182 x 257 mm"), 
			  new PBString("Folio 8 1/2 x 13 in"), 
			  new PBString("Quarto 215 x 275 mm"), 
			  new PBString("10x14 in"), 
			  new PBString("11x17 in"), 
			  new PBString("Note 8 1/2 x 11 in"), 
			  new PBString("Envelope #9 3 7/8 x 8 7/8"), 
			  new PBString("Envelope #10 4 1/8 x 9 1/2"), 
			  new PBString("Envelope #11 4 1/2 x 10 3/8"), 
			  new PBString("Envelope #12 4 x 11 1/276"), 
			  new PBString("Envelope #14 5 x 11 1/2"), 
			  new PBString("C size sheet"), 
			  new PBString("D size sheet"), 
			  new PBString("E size sheet"), 
			  new PBString("Envelope DL 110 x 220 mm"), 
			  new PBString("Envelope C5 162 x 229 mm"), 
			  new PBString("Envelope C3 324 x 458 mm"), 
			  new PBString("Envelope C4 229 x 324 mm"), 
			  new PBString("Envelope C6 114 x 162 mm"), 
			  new PBString("Envelope C65 114 x 229 mm"), 
			  new PBString("Envelope B4 250 x 353 mm"), 
			  new PBString("Envelope B5 176 x 250 mm"), 
			  new PBString("Envelope B6 176 x 125 mm"), 
			  new PBString("Envelope 110 x 230 mm"), 
			  new PBString("Envelope Monarch 3.875 x 7.5 in"), 
			  new PBString("6 3/4 Envelope 3 5/8 x 6 1/2 in"), 
			  new PBString("US Std Fanfold 14 7/8 x 11 in"), 
			  new PBString("German Std Fanfold 8 1/2 x 12 in"), 
			  new PBString("German Legal Fanfold 8 1/2 x 13 in"), 
			  new PBString("2 in")};
			// Fills Item by assigning the whole bounded array at once rather than adding entries
			// one by one.
			f.AssignFrom(new PBBoundedStringArray(g, e));
			this.BorderStyle = PBBorderStyleValue.Lowered;
			this.SelectionChangedEvent -= new PBM_EventHandler_i(this.selectionchanged);
			this.OnInitialUpdate();
		}

		public c__ddlb_papersize ()
		{
			this._init();
		}
	}
	#endregion
	#region 2: st_papersize
	/// <summary>
	/// The attribute lists the same property values that _init assigns, except font charset, pitch
	/// and family, which only _init sets.
	/// </summary>
	[
	PBFieldInfoCollectionAttribute(
		new object[] {
			"Visible", false, typeof(PBBoolean),
			"X", 1778, typeof(PBInt),
			"Y", 232, typeof(PBInt),
			"Width", 293, typeof(PBInt),
			"Height", 64, typeof(PBInt),
			"TextSize", -10, typeof(PBInt),
			"Weight", 400, typeof(PBInt),
			"FaceName", "Tahoma", typeof(PBString),
			"TextColor", 33554432, typeof(PBLong),
			"BackColor", 67108864, typeof(PBLong),
			"Text", "Paper Size", typeof(PBString),
			"FocusRectangle", false, typeof(PBBoolean)
		}
	)
	]
	public class c__st_papersize : PBStaticText
	{
		// This is the hidden label for the paper-size list: X 1778 puts it left of ddlb_papersize
		// at 2089, on nearly the same row (Y 232 against 228).
		private void _init ()
		{
			this.Visible = new PBBoolean(false);
			this.X = new PBInt(1778);
			this.Y = new PBInt(232);
			this.Width = new PBInt(293);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = PBFontPitchValue.Variable;
			this.FontFamily = PBFontFamilyValue.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("Paper Size");
			this.FocusRectangle = new PBBoolean(false);
			this.OnInitialUpdate();
		}

		public c__st_papersize ()
		{
			this._init();
		}
	}
	#endregion
	#region 3: st_zoom_p
	[
	PBFieldInfoCollectionAttribute(
		new object[] {
			"X", 2761, typeof(PBInt),
			"Y", 100, typeof(PBInt),
			"Width", 110, typeof(PBInt),
			"Height", 64, typeof(PBInt),
			"TextSize", -10, typeof(PBInt),
			"Weight", 400, typeof(PBInt),
			"FaceName", "Tahoma", typeof(PBString),
			"TextColor", 33554432, typeof(PBLong),
			"BackColor", 67108864, typeof(PBLong),
			"Text", "%", typeof(PBString),
			"FocusRectangle", false, typeof(PBBoolean)
		}
	)
	]
	public class c__st_zoom_p : PBStaticText
	{
		// The "%" label at X 2761 sits just right of em_zoom, which spans 2542 to 2752 (2542 +
		// 210).
		private void _init ()
		{
			this.X = new PBInt(2761);
			this.Y = new PBInt(100);
			this.Width = new PBInt(110);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = PBFontPitchValue.Variable;
			this.FontFamily = PBFontFamilyValue.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("%");
			this.FocusRectangle = new PBBoolean(false);
			this.OnInitialUpdate();
		}

		public c__st_zoom_p ()
		{
			this._init();
		}
	}
	#endregion
	#region 4: em_zoom
	[
	PBFieldInfoCollectionAttribute(
		new object[] {
			"X", 2542, typeof(PBInt),
			"Y", 88, typeof(PBInt),
			"Width", 210, typeof(PBInt),
			"Height", 88, typeof(PBInt),
			"TabOrder", 20, typeof(PBInt),
			"TextSize", -10, typeof(PBInt),
			"Weight", 400, typeof(PBInt),
			"FaceName", "Tahoma", typeof(PBString),
			"TextColor", 33554432, typeof(PBLong),
			"Mask", "###", typeof(PBString),
			"Increment", 10, typeof(PBInt),
			"MinMax", "10~1000", typeof(PBString)
		}
	)
	]
	public partial class c__em_zoom : PBEditMask
	{
		// Runs on pbm_enmodified. It reads em_zoom through the parent window and clamps the number
		// to 20..200 by rewriting the field's text, then posts uf_set_zoom so that it runs after
		// this event returns. Example: typing 350 sets the text to "200", typing 15 sets it to
		// "20", and 120 is left as typed.
		[
		PBEventAttribute("modified"),
		PBEventTokenAttribute(PBEventTokens.pbm_enmodified)
		]
		public override PBLong modified()
		{
			/*
			Sets zoom based on zoom entry field.
			*/
			PBInt li_zoom = PBInt.DefaultValue;
			PBLong ll_length = PBLong.DefaultValue;
			// Converts the field text to an integer by way of PBAny; both comparisons below widen
			// it to PBLong.
			li_zoom = Sybase.PowerBuilder.PBSystemFunctions.Integer((PBAny)((c__w_basic_customization)(object)this.Parent).em_zoom.Text);
			// Only out-of-range values are rewritten; a value from 20 through 200 leaves the text
			// untouched, and the post below happens in every case.
			if ((bool)((PBLong)li_zoom < (PBLong)new PBInt(20)))
			{
				((c__w_basic_customization)(object)this.Parent).em_zoom.Text = new PBString("20");
			}
			else
				if ((bool)((PBLong)li_zoom > (PBLong)new PBInt(200)))
			{
				((c__w_basic_customization)(object)this.Parent).em_zoom.Text = new PBString("200");
			}
			((PBSessionBase)PBSession.CurrentSession).PostMethod((object)(c__w_basic_customization)(object)this.Parent, "uf_set_zoom", new PBArgument[0]);
			// Returns 0 whichever branch ran.
			return new PBLong(0);
		}

		public c__em_zoom ()
		{
			this._init();
		}
	}
	#endregion
	#region 5: st_zoom_custom
	[
	PBFieldInfoCollectionAttribute(
		new object[] {
			"X", 2336, typeof(PBInt),
			"Y", 100, typeof(PBInt),
			"Width", 215, typeof(PBInt),
			"Height", 64, typeof(PBInt),
			"TextSize", -10, typeof(PBInt),
			"Weight", 400, typeof(PBInt),
			"FaceName", "Tahoma", typeof(PBString),
			"TextColor", 33554432, typeof(PBLong),
			"BackColor", 67108864, typeof(PBLong),
			"Text", "custom", typeof(PBString),
			"FocusRectangle", false, typeof(PBBoolean)
		}
	)
	]
	public class c__st_zoom_custom : PBStaticText
	{
		// The "custom" label at X 2336 sits between ddlb_zoom, which ends at 2318 (1975 + 343),
		// and em_zoom at 2542.
		private void _init ()
		{
			this.X = new PBInt(2336);
			this.Y = new PBInt(100);
			this.Width = new PBInt(215);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = PBFontPitchValue.Variable;
			this.FontFamily = PBFontFamilyValue.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("custom");
			this.FocusRectangle = new PBBoolean(false);
			this.OnInitialUpdate();
		}

		public c__st_zoom_custom ()
		{
			this._init();
		}
	}
	#endregion
	#region 6: ddlb_zoom
	[
	PBFieldInfoCollectionAttribute(
		new object[] {
			"X", 1975, typeof(PBInt),
			"Y", 84, typeof(PBInt),
			"Width", 343, typeof(PBInt),
			"Height", 828, typeof(PBInt),
			"TabOrder", 40, typeof(PBInt),
			"TextSize", -10, typeof(PBInt),
			"Weight", 400, typeof(PBInt),
			"FaceName", "Tahoma", typeof(PBString),
			"TextColor", 33554432, typeof(PBLong),
			"Sorted", false, typeof(PBBoolean)
		}
	)
	]
	public class c__ddlb_zoom : PBDropDownListBox
	{
		// Fires on pbm_cbnselchange with the 1-based index of the chosen entry. For any entry
		// except the exact string "Custom", it writes into em_zoom the result of gf_replace on
		// that entry, "%" and an empty string. It then calls uf_set_zoom directly, not posted as
		// em_zoom.modified does. Picking index 4 handles "100%"; picking index 7 ("Custom")
		// changes nothing.
		[
		PBEventAttribute("selectionchanged"),
		PBEventTokenAttribute(PBEventTokens.pbm_cbnselchange)
		]
		public override PBLong selectionchanged(PBInt index)
		{
			/*
			Handles zoom percent based on the selected item in the list.
			*/
			if ((bool)((PBString)(object)((PBArray)this.Item)[(PBLong)index] != new PBString("Custom")))
			{
				((PBMultiLineEdit)(((c__w_basic_customization)(object)this.Parent).em_zoom)).Text = c__gf_replace.gf_replace((PBString)(object)((PBArray)this.Item)[(PBLong)index], new PBString("%"), new PBString(""));
				((c__w_basic_customization)(object)this.Parent).uf_set_zoom();
			}
			// Returns 0 whether or not the zoom was changed.
			return new PBLong(0);
		}

		// Loads the seven zoom choices and subscribes selectionchanged before OnInitialUpdate, so
		// picking an entry reaches the handler above.
		private void _init ()
		{
			this.X = new PBInt(1975);
			this.Y = new PBInt(84);
			this.Width = new PBInt(343);
			this.Height = new PBInt(828);
			this.TabOrder = new PBInt(40);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = PBFontPitchValue.Variable;
			this.FontFamily = PBFontFamilyValue.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.Sorted = new PBBoolean(false);
			var f = this.Item;
			// Bounds 1 to 7 match the seven strings; the handler indexes Item directly with the
			// event's index, so the order here decides what each position means.
			PBArray.ArrayBounds g = new PBArray.ArrayBounds(new int[] { 1, 7 });
			// The percent entries carry the "%" that the handler passes to gf_replace; "Custom"
			// must keep this exact spelling, since the handler compares against it.
			PBString[] e = {
			  new PBString("20%"), 
			  new PBString("50%"), 
			  new PBString("75%"), 
			  new PBString("100%"), 
			  new PBString("150%"), 
			  new PBString("200%"), 
			  new PBString("Custom")};
			f.AssignFrom(new PBBoundedStringArray(g, e));
			this.BorderStyle = PBBorderStyleValue.Lowered;
			this.SelectionChangedEvent += new PBM_EventHandler_i(this.selectionchanged);
			this.OnInitialUpdate();
		}

		public c__ddlb_zoom ()
		{
			this._init();
		}
	}
	#endregion
	#region 7: st_zoom
	[
	PBFieldInfoCollectionAttribute(
		new object[] {
			"X", 1792, typeof(PBInt),
			"Y", 100, typeof(PBInt),
			"Width", 165, typeof(PBInt),
			"Height", 64, typeof(PBInt),
			"TextSize", -10, typeof(PBInt),
			"Weight", 400, typeof(PBInt),
			"FaceName", "Tahoma", typeof(PBString),
			"TextColor", 33554432, typeof(PBLong),
			"BackColor", 67108864, typeof(PBLong),
			"Text", "Zoom", typeof(PBString),
			"FocusRectangle", false, typeof(PBBoolean)
		}
	)
	]
	public class c__st_zoom : PBStaticText
	{
		// "Zoom" at X 1792 starts the zoom row and ends at 1957 (1792 + 165), just before
		// ddlb_zoom at 1975.
		private void _init ()
		{
			this.X = new PBInt(1792);
			this.Y = new PBInt(100);
			this.Width = new PBInt(165);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = PBFontPitchValue.Variable;
			this.FontFamily = PBFontFamilyValue.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("Zoom");
			this.FocusRectangle = new PBBoolean(false);
			this.OnInitialUpdate();
		}

		public c__st_zoom ()
		{
			this._init();
		}
	}
	#endregion
	#region 8: cb_print
	[
	PBFieldInfoCollectionAttribute(
		new object[] {
			"X", 3209, typeof(PBInt),
			"Y", 1516, typeof(PBInt),
			"Width", 471, typeof(PBInt),
			"Height", 112, typeof(PBInt),
			"TabOrder", 130, typeof(PBInt),
			"TextSize", -10, typeof(PBInt),
			"Weight", 400, typeof(PBInt),
			"FaceName", "Tahoma", typeof(PBString),
			"Text", "Print Preview", typeof(PBString)
		}
	)
	]
	public class c__cb_print : PBCommandButton
	{
		// Posts uf_print to the parent window rather than calling it, so uf_print runs after this
		// click handler has returned.
		[
		PBEventAttribute("clicked"),
		PBEventTokenAttribute(PBEventTokens.pbm_bnclicked)
		]
		public override PBLong clicked()
		{
			((PBSessionBase)PBSession.CurrentSession).PostMethod((object)(c__w_basic_customization)(object)this.Parent, "uf_print", new PBArgument[0]);
			return new PBLong(0);
		}

		// TabOrder 130 puts this button before OK (140) in the tab sequence.
		private void _init ()
		{
			this.X = new PBInt(3209);
			this.Y = new PBInt(1516);
			this.Width = new PBInt(471);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(130);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = PBFontPitchValue.Variable;
			this.FontFamily = PBFontFamilyValue.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Print Preview");
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			this.OnInitialUpdate();
		}

		public c__cb_print ()
		{
			this._init();
		}
	}
	#endregion
	#region 9: cb_ok
	[
	PBFieldInfoCollectionAttribute(
		new object[] {
			"X", 2866, typeof(PBInt),
			"Y", 1736, typeof(PBInt),
			"Width", 402, typeof(PBInt),
			"Height", 112, typeof(PBInt),
			"TabOrder", 140, typeof(PBInt),
			"TextSize", -10, typeof(PBInt),
			"Weight", 400, typeof(PBInt),
			"FaceName", "Tahoma", typeof(PBString),
			"Text", "OK", typeof(PBString)
		}
	)
	]
	public class c__cb_ok : PBCommandButton
	{
		// Builds a c__st_param and asks the window to save through ue_save. Only when ue_save
		// returns true does it close the window with the parameter as the return value. When the
		// save fails, the window stays open and the parameter is dropped.
		[
		PBEventAttribute("clicked"),
		PBEventTokenAttribute(PBEventTokens.pbm_bnclicked)
		]
		public override PBLong clicked()
		{
			c__st_param st_param;
			PBLong ll_rc = PBLong.DefaultValue;
		
			st_param = (c__st_param)(object)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));

			if ((bool)((c__w_basic_customization)(object)this.Parent).ue_save())
			{
				// Copies the window's is_templateid into list_id, so the caller of this window
				// receives it in the returned object.
				st_param.list_id = ((c__w_basic_customization)(object)this.Parent).is_templateid;
				// CloseWithReturn is given a copy made by PBClone, not the local st_param itself.
				Sybase.PowerBuilder.Win.PBSystemFunctions.CloseWithReturn((PBWindow)(c__w_basic_customization)(object)this.Parent, (PBPowerObject)(c__st_param)(object)Sybase.PowerBuilder.PBSystemFunctions.PBClone((PBPowerObject)st_param));
			}
			// Returns 0 whether or not the window closed.
			return new PBLong(0);
		}

		// OK sits at X 2866, Y 1736, below and to the left of Print Preview at 3209, 1516.
		private void _init ()
		{
			this.X = new PBInt(2866);
			this.Y = new PBInt(1736);
			this.Width = new PBInt(402);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(140);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = PBFontPitchValue.Variable;
			this.FontFamily = PBFontFamilyValue.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("OK");
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			this.OnInitialUpdate();
		}

		public c__cb_ok ()
		{
			this._init();
		}
	}
	#endregion
	#endregion
}
