/*
 * Defines the nested controls of the c__w_customization window: two command buttons, an
 * active-state checkbox, two group boxes, a static text, a line and a preview DataWindow. Each
 * constructor calls _init, which sets position, size, font and colours, subscribes a clicked
 * handler where the control has one, and finishes with OnInitialUpdate. The clickable controls act
 * only through the parent window: OK closes it after a successful ue_save, the checkbox sets
 * ib_changed and posts uf_set_isactive, and the other button calls uf_basic_customization. Each
 * attribute lists the same values that _init assigns to the properties it names.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

public partial class c__w_customization : PBWindow
{
   /// <summary>
   /// The attribute values repeat what _init assigns, so moving or resizing the button means
   /// changing both places.
   /// </summary>
   [PBFieldInfoCollection(new object[]{"X", 2619, typeof(PBInt), "Y", 1628, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "OK", typeof(PBString)})]
   public class c__cb_ok : PBCommandButton
   {
      [PBEventToken(PBEventTokens.pbm_bnclicked)]
      [PBEvent("clicked")]
      public override PBLong clicked()
      {
         // The parameter structure is created through the current session rather than with new.
         c__st_param param = (c__st_param) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_param));
         // The only field filled is list_id, taken from the parent window's is_report_id.
         param.list_id = ((c__w_customization) this.Parent).is_report_id;
         // Saving gates the close: if ue_save returns false the window stays open and nothing is
         // handed back to the opener.
         if (((c__w_customization) this.Parent).ue_save())
         {
            // The window closes with the PBClone result of the parameter as its return value, so
            // the opener gets the report id only after a successful save.
            PBSystemFunctions.CloseWithReturn((c__w_customization) this.Parent, (c__st_param) PBSystemFunctions.PBClone(param));
         }
         // Returns 0 whether or not the save succeeded.
         return new PBLong(0);
      }

      private void _init()
      {
         // The OK button spans X 2619 to 3021 (2619 + 402), to the right of the
         // basic-customization button, which ends at 2587 on the same Y of 1628.
         this.X = new PBInt(2619);
         this.Y = new PBInt(1628);
         this.Width = new PBInt(402);
         this.Height = new PBInt(112);
         // Tab order 30 is also used by the preview group box and DataWindow, while the
         // basic-customization button has 20 and the selected-template group box has 10.
         this.TabOrder = new PBInt(30);
         // A negative TextSize is read by PowerBuilder as points, so -10 gives 10-point text; the
         // same value is used on every text control here.
         this.TextSize = new PBInt(-10);
         this.Weight = new PBInt(400);
         // Every control with a font in this file uses the Russian character set with the Tahoma
         // face.
         this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBRussianCharSet);
         this.FontPitch = new PBFontPitchValue(PBFontPitch.PBVariablePitch);
         this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBSwiss);
         this.FaceName = new PBString("Tahoma");
         this.Text = new PBString("OK");
         // The handler is subscribed before OnInitialUpdate, so the click event is wired by the
         // time the control finishes setup.
         ClickedEvent += new PBM_EventHandler(clicked);
         OnInitialUpdate();
      }

      public c__cb_ok()
      {
         _init();
      }
   }


   [PBFieldInfoCollection(new object[]{"X", 2002, typeof(PBInt), "Y", 1628, typeof(PBInt), "Width", 585, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Basic Customization", typeof(PBString)})]
   public class c__cb_basiccustomization : PBCommandButton
   {
      [PBEvent("clicked")]
      [PBEventToken(PBEventTokens.pbm_bnclicked)]
      public override PBLong clicked()
      {
         ((c__w_customization) this.Parent).uf_basic_customization();
         // Returns 0 after the parent's uf_basic_customization call; any outcome of that call is
         // not checked here.
         return new PBLong(0);
      }

      private void _init()
      {
         this.X = new PBInt(2002);
         this.Y = new PBInt(1628);
         this.Width = new PBInt(585);
         this.Height = new PBInt(112);
         this.TabOrder = new PBInt(20);
         this.TextSize = new PBInt(-10);
         this.Weight = new PBInt(400);
         this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBRussianCharSet);
         this.FontPitch = new PBFontPitchValue(PBFontPitch.PBVariablePitch);
         this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBSwiss);
         this.FaceName = new PBString("Tahoma");
         this.Text = new PBString("Basic Customization");
         ClickedEvent += new PBM_EventHandler(clicked);
         OnInitialUpdate();
      }

      public c__cb_basiccustomization()
      {
         _init();
      }
   }


   [PBFieldInfoCollection(new object[]{"X", 1074, typeof(PBInt), "Y", 96, typeof(PBInt), "Width", 626, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Template is inactive", typeof(PBString)})]
   public class c__cbx_isactive : PBCheckBox
   {
      [PBEvent("clicked")]
      [PBEventToken(PBEventTokens.pbm_bnclicked)]
      public override PBLong clicked()
      {
         ((c__w_customization) this.Parent).ib_changed = new PBBoolean(true);
         // PostMethod queues uf_set_isactive on the parent instead of calling it now, so it runs
         // after this clicked event has returned; it takes no arguments.
         PBSession.CurrentSession.PostMethod(this.Parent, "uf_set_isactive", new PBArgument[0]);
         // Returns 0 in every case.
         return new PBLong(0);
      }

      private void _init()
      {
         this.X = new PBInt(1074);
         this.Y = new PBInt(96);
         this.Width = new PBInt(626);
         this.Height = new PBInt(80);
         this.TextSize = new PBInt(-10);
         this.Weight = new PBInt(400);
         this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBRussianCharSet);
         this.FontPitch = new PBFontPitchValue(PBFontPitch.PBVariablePitch);
         this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBSwiss);
         this.FaceName = new PBString("Tahoma");
         this.TextColor = new PBLong(33554432);
         this.BackColor = new PBLong(67108864);
         this.Text = new PBString("Template is inactive");
         ClickedEvent += new PBM_EventHandler(clicked);
         OnInitialUpdate();
      }

      public c__cbx_isactive()
      {
         _init();
      }
   }


   [PBFieldInfoCollection(new object[]{"X", 78, typeof(PBInt), "Y", 104, typeof(PBInt), "Width", 983, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 700, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "FocusRectangle", false, typeof(PBBoolean)})]
   public class c__st_selectedtemplate : PBStaticText
   {
      private void _init()
      {
         this.X = new PBInt(78);
         this.Y = new PBInt(104);
         this.Width = new PBInt(983);
         this.Height = new PBInt(64);
         this.TextSize = new PBInt(-10);
         // Weight 700 makes this the only bold text in the file; every other control uses 400.
         this.Weight = new PBInt(700);
         this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBRussianCharSet);
         this.FontPitch = new PBFontPitchValue(PBFontPitch.PBVariablePitch);
         this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBSwiss);
         this.FaceName = new PBString("Tahoma");
         this.TextColor = new PBLong(33554432);
         this.BackColor = new PBLong(67108864);
         // With FocusRectangle off, no focus outline is drawn around the static text.
         this.FocusRectangle = new PBBoolean(false);
         OnInitialUpdate();
      }

      public c__st_selectedtemplate()
      {
         _init();
      }
   }


   [PBFieldInfoCollection(new object[]{"X", 37, typeof(PBInt), "Y", 32, typeof(PBInt), "Width", 1687, typeof(PBInt), "Height", 160, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Selected Template", typeof(PBString)})]
   public class c__gb_selectedtemplate : PBGroupBox
   {
      private void _init()
      {
         this.X = new PBInt(37);
         this.Y = new PBInt(32);
         this.Width = new PBInt(1687);
         this.Height = new PBInt(160);
         // The group box takes tab order 10, lower than either button.
         this.TabOrder = new PBInt(10);
         this.TextSize = new PBInt(-10);
         this.Weight = new PBInt(400);
         this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBRussianCharSet);
         this.FontPitch = new PBFontPitchValue(PBFontPitch.PBVariablePitch);
         this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBSwiss);
         this.FaceName = new PBString("Tahoma");
         this.TextColor = new PBLong(33554432);
         this.BackColor = new PBLong(67108864);
         this.Text = new PBString("Selected Template");
         OnInitialUpdate();
      }

      public c__gb_selectedtemplate()
      {
         _init();
      }
   }


   [PBFieldInfoCollection(new object[]{"LineColor", 268435456, typeof(PBLong), "LineThickness", 5, typeof(PBInt), "BeginX", 635, typeof(PBInt), "BeginY", 1600, typeof(PBInt), "EndX", 3086, typeof(PBInt), "EndY", 1600, typeof(PBInt)})]
   public class c__ln_underline : PBLine
   {
      private void _init()
      {
         this.LineColor = new PBLong(268435456);
         this.LineThickness = new PBInt(5);
         // BeginY and EndY are both 1600, so the line is horizontal, running 2451 units from X 635
         // to 3086, just above the buttons at Y 1628.
         this.BeginX = new PBInt(635);
         this.BeginY = new PBInt(1600);
         this.EndX = new PBInt(3086);
         this.EndY = new PBInt(1600);
         OnInitialUpdate();
      }

      public c__ln_underline()
      {
         _init();
      }
   }


   [PBFieldInfoCollection(new object[]{"X", 1774, typeof(PBInt), "Y", 28, typeof(PBInt), "Width", 2441, typeof(PBInt), "Height", 1536, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Preview", typeof(PBString)})]
   public class c__gb_preview : PBGroupBox
   {
      private void _init()
      {
         // The preview frame covers X 1774 to 4215 and Y 28 to 1564. The preview DataWindow (X
         // 1815 to 3424, Y 212 to 1392) falls inside it.
         this.X = new PBInt(1774);
         this.Y = new PBInt(28);
         this.Width = new PBInt(2441);
         this.Height = new PBInt(1536);
         this.TabOrder = new PBInt(30);
         this.TextSize = new PBInt(-10);
         this.Weight = new PBInt(400);
         this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.PBRussianCharSet);
         this.FontPitch = new PBFontPitchValue(PBFontPitch.PBVariablePitch);
         this.FontFamily = new PBFontFamilyValue(PBFontFamily.PBSwiss);
         this.FaceName = new PBString("Tahoma");
         this.TextColor = new PBLong(33554432);
         this.BackColor = new PBLong(67108864);
         this.Text = new PBString("Preview");
         OnInitialUpdate();
      }

      public c__gb_preview()
      {
         _init();
      }
   }


   [PBFieldInfoCollection(new object[]{"X", 1815, typeof(PBInt), "Y", 212, typeof(PBInt), "Width", 1609, typeof(PBInt), "Height", 1180, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "BringToTop", true, typeof(PBBoolean), "Title", "none", typeof(PBString), "HScrollBar", true, typeof(PBBoolean), "VScrollBar", true, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean)})]
   public class c__dw_preview : PBDataWindow
   {
      private void _init()
      {
         // Position and size place this DataWindow within the preview group box.
         this.X = new PBInt(1815);
         this.Y = new PBInt(212);
         this.Width = new PBInt(1609);
         this.Height = new PBInt(1180);
         this.TabOrder = new PBInt(30);
         // BringToTop is set so the DataWindow sits above the group box that frames it.
         this.BringToTop = new PBBoolean(true);
         this.Title = new PBString("none");
         this.HScrollBar = new PBBoolean(true);
         this.VScrollBar = new PBBoolean(true);
         // Both scroll bars are on, and with LiveScroll the contents move while the scroll thumb
         // is dragged.
         this.LiveScroll = new PBBoolean(true);
         // The lowered border style is set only here and does not appear in the attribute list.
         this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.PBStyleLowered);
         OnInitialUpdate();
      }

      public c__dw_preview()
      {
         _init();
      }
   }
}
