/*
 * Lays out one static text label and six group boxes on the advanced settings tab page, each as
 * its own nested class. Every class's constructor runs its _init, which assigns position, size,
 * tab order where present, font and colours, then the caption, and last calls OnInitialUpdate. The
 * group boxes share X 23 and width 1623 and stack by Y, so moving or resizing one means shifting
 * the Y of those below it. Each class's attribute repeats the values that _init assigns, so an
 * edit to one must be copied to the other.
 */
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

public partial class c__w_system_settings : c__uo_window {

	public partial class c__tab_settings : PBTab {

		public partial class c__tabpage_advanced : PBUserObject {

			/// <summary>
			/// The attribute lists each field as a name, value and PowerBuilder type triple.
			/// Character set, pitch and family appear only in _init, not here.
			/// </summary>
			[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] {"X", 105, typeof(Sybase.PowerBuilder.PBInt), "Y", 112, typeof(Sybase.PowerBuilder.PBInt), "Width", 951, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Make database backup each day at:", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean)})]
			public class c__st_db_text : PBStaticText {
				// The label's top-left point, X 105 and Y 112, falls inside the backup group box's
				// area (X 23 to 1646, Y 28 to 372), so the label reads as part of that box.
				void _init() {
					X = new PBInt(105);
					Y = new PBInt(112);
					Width = new PBInt(951);
					Height = new PBInt(64);
					// A negative TextSize gives the size in points rather than pixels. Every
					// control in this file uses the same -10.
					TextSize = new PBInt(-10);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					TextColor = new PBLong(33554432);
					BackColor = new PBLong(67108864);
					// The caption must fit in the 951 by 64 area set above at this font size. A
					// longer text would need a wider Width here and in the attribute.
					Text = new PBString("Make database backup each day at:");
					FocusRectangle = new PBBoolean(false);
					// Called last so that it runs after every property above holds its final
					// value.
					OnInitialUpdate();
				}

				// The constructor does nothing but _init, so any value a caller assigns after
				// construction overrides these defaults.
				public c__st_db_text() {
					_init();
				}

			}
			/// <summary>
			/// First box both on the page and in tab order. Y 28 plus height 344 ends at 372,
			/// leaving an 8-unit gap before the next box at Y 380.
			/// </summary>
			[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] {"X", 23, typeof(Sybase.PowerBuilder.PBInt), "Y", 28, typeof(Sybase.PowerBuilder.PBInt), "Width", 1623, typeof(Sybase.PowerBuilder.PBInt), "Height", 344, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 30, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Database backup", typeof(Sybase.PowerBuilder.PBString)})]
			public class c__gb_db_backup : PBGroupBox {
				void _init() {
					X = new PBInt(23);
					Y = new PBInt(28);
					Width = new PBInt(1623);
					Height = new PBInt(344);
					// TabOrder 30 is the lowest among these boxes. The label above sets no
					// TabOrder.
					TabOrder = new PBInt(30);
					TextSize = new PBInt(-10);
					Weight = new PBInt(400);
					// Uses the same Russian character set as the label and every other box, so all
					// captions share one charset.
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					TextColor = new PBLong(33554432);
					BackColor = new PBLong(67108864);
					Text = new PBString("Database backup");
					OnInitialUpdate();
				}

				public c__gb_db_backup() {
					_init();
				}

			}
			/// <summary>
			/// Starts at Y 380, which is the backup box's end at 372 plus 8. With height 204 it
			/// ends at 584.
			/// </summary>
			[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] {"X", 23, typeof(Sybase.PowerBuilder.PBInt), "Y", 380, typeof(Sybase.PowerBuilder.PBInt), "Width", 1623, typeof(Sybase.PowerBuilder.PBInt), "Height", 204, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 50, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "QuickBooks Multi-User mode", typeof(Sybase.PowerBuilder.PBString)})]
			public class c__gb_transactions_recovery : PBGroupBox {
				void _init() {
					X = new PBInt(23);
					Y = new PBInt(380);
					Width = new PBInt(1623);
					Height = new PBInt(204);
					TabOrder = new PBInt(50);
					TextSize = new PBInt(-10);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					TextColor = new PBLong(33554432);
					BackColor = new PBLong(67108864);
					Text = new PBString("QuickBooks Multi-User mode");
					OnInitialUpdate();
				}

				public c__gb_transactions_recovery() {
					_init();
				}

			}
			/// <summary>
			/// Y 592 follows the previous box's end at 584 by 8. Height 272 ends it at 864, and the
			/// next box starts 20 units lower at 884.
			/// </summary>
			[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] {"X", 23, typeof(Sybase.PowerBuilder.PBInt), "Y", 592, typeof(Sybase.PowerBuilder.PBInt), "Width", 1623, typeof(Sybase.PowerBuilder.PBInt), "Height", 272, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 110, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Description on transactions", typeof(Sybase.PowerBuilder.PBString)})]
			public class c__gb_description : PBGroupBox {
				void _init() {
					X = new PBInt(23);
					Y = new PBInt(592);
					Width = new PBInt(1623);
					Height = new PBInt(272);
					TabOrder = new PBInt(110);
					TextSize = new PBInt(-10);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					TextColor = new PBLong(33554432);
					BackColor = new PBLong(67108864);
					Text = new PBString("Description on transactions");
					OnInitialUpdate();
				}

				public c__gb_description() {
					_init();
				}

			}
			/// <summary>
			/// Y 884 plus height 252 ends at 1136. The synchronization box that begins at 1156 sits
			/// directly below, though it is declared last in this file.
			/// </summary>
			[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] {"X", 23, typeof(Sybase.PowerBuilder.PBInt), "Y", 884, typeof(Sybase.PowerBuilder.PBInt), "Width", 1623, typeof(Sybase.PowerBuilder.PBInt), "Height", 252, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 120, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Multi-Location", typeof(Sybase.PowerBuilder.PBString)})]
			public class c__gb_reassigntransaction : PBGroupBox {
				void _init() {
					X = new PBInt(23);
					Y = new PBInt(884);
					Width = new PBInt(1623);
					Height = new PBInt(252);
					TabOrder = new PBInt(120);
					TextSize = new PBInt(-10);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					TextColor = new PBLong(33554432);
					BackColor = new PBLong(67108864);
					Text = new PBString("Multi-Location");
					OnInitialUpdate();
				}

				public c__gb_reassigntransaction() {
					_init();
				}

			}
			/// <summary>
			/// Sits lowest on the page. Y 1584 plus height 268 ends at 1852, 24 units below the
			/// synchronization box's end at 1560.
			/// </summary>
			[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] {"X", 23, typeof(Sybase.PowerBuilder.PBInt), "Y", 1584, typeof(Sybase.PowerBuilder.PBInt), "Width", 1623, typeof(Sybase.PowerBuilder.PBInt), "Height", 268, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 140, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Sales Rep assignment", typeof(Sybase.PowerBuilder.PBString)})]
			public class c__gb_salesrep : PBGroupBox {
				void _init() {
					X = new PBInt(23);
					Y = new PBInt(1584);
					Width = new PBInt(1623);
					Height = new PBInt(268);
					// TabOrder 140 is lower than the synchronization box's 150, so tabbing reaches
					// this box before that one even though that one sits above it.
					TabOrder = new PBInt(140);
					TextSize = new PBInt(-10);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					TextColor = new PBLong(33554432);
					BackColor = new PBLong(67108864);
					Text = new PBString("Sales Rep assignment");
					OnInitialUpdate();
				}

				public c__gb_salesrep() {
					_init();
				}

			}
			/// <summary>
			/// The tallest box, with height 404. It is placed between the multi-location box, which
			/// ends at 1136, and the sales rep box, which starts at 1584; Y 1156 plus 404 ends at
			/// 1560.
			/// </summary>
			[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] {"X", 23, typeof(Sybase.PowerBuilder.PBInt), "Y", 1156, typeof(Sybase.PowerBuilder.PBInt), "Width", 1623, typeof(Sybase.PowerBuilder.PBInt), "Height", 404, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 150, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Synchronization management", typeof(Sybase.PowerBuilder.PBString)})]
			public class c__gb_2 : PBGroupBox {
				void _init() {
					X = new PBInt(23);
					Y = new PBInt(1156);
					Width = new PBInt(1623);
					Height = new PBInt(404);
					// TabOrder 150 is the highest in this file, so this box comes last in tab
					// order despite its middle position on the page.
					TabOrder = new PBInt(150);
					TextSize = new PBInt(-10);
					Weight = new PBInt(400);
					FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
					FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
					FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
					FaceName = new PBString("Tahoma");
					TextColor = new PBLong(33554432);
					BackColor = new PBLong(67108864);
					Text = new PBString("Synchronization management");
					OnInitialUpdate();
				}

				// As with every class here, construction applies the layout at once through _init.
				// No other initialisation happens in this file.
				public c__gb_2() {
					_init();
				}

			}
		}
	}
}
