/*
 * Shows the handheld devices registered in the database in a DataWindow, with license counters
 * above it, and lets the user select, delete, move to another site and re-prefix devices. Opening
 * the window posts ue_postopen, which calls uf_refresh. uf_refresh retrieves the list, stores the
 * free-license count in il_free_licenses and picks a layout and sort from the application's
 * gs_torteniaversion. The nested control classes reach the window through Parent and call its
 * functions. Deleting writes WorkPoint and TransPrefix changes inside one transaction, then passes
 * the remaining rows to CDeviceManager.SaveDevices through uf_save. An edit to the transpref
 * column runs uf_validate, which records the prefix's current owner in is_old_workpoint, and then
 * uf_set_prefix, which reads that owner.
 */
using System;
using System.Collections;
using System.IO;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using Galbevex.DeviceManager;
using PBSystem = Sybase.PowerBuilder.PBSystemFunctions;
using PBAppServices = Sybase.PowerBuilder.Win.PBSystemFunctions;
using PBSession = Sybase.PowerBuilder.Win.PBSession;

[PBGroup("w_device_manager", PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", (string)null)]
[PBFieldInfoCollection(new object[] { "Width", 2542, typeof(PBInt), "Height", 2176, typeof(PBInt), "Title", "Handheld Device Manager", typeof(PBString), "Icon", "main.ico", typeof(PBString) })]
public partial class c__w_device_manager : c__uo_window
{
	// Refresh button. Its click reruns the window's uf_refresh, which reloads the list, recomputes
	// the license counters and restores focus to the device that was current before the reload.
	[PBFieldInfoCollection(new object[] { "X", 2030, typeof(PBInt), "Y", 128, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Refresh", typeof(PBString) })]
	public class c__cb_refresh : PBCommandButton
	{
		// Parent is cast to c__w_device_manager, so this handler works only when the button was
		// created by that window's create event. The handler always returns 0.
		[PBEventToken(PBEventTokens.pbm_bnclicked)]
		[PBEvent("clicked")]
		public override PBLong clicked()
		{
			((c__w_device_manager)Parent).uf_refresh();
			return new PBLong(0);
		}

		// Sets the same geometry and font values that the class attribute lists. A TextSize of -10
		// is PowerBuilder's negative-point form, meaning 10-point text. The same pattern repeats
		// in every nested control's _init.
		private void _init()
		{
			X = new PBInt(2030);
			Y = new PBInt(128);
			Width = new PBInt(402);
			Height = new PBInt(112);
			TabOrder = new PBInt(20);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			Text = new PBString("Refresh");

			// Attaches the override to the control's clicked event before OnInitialUpdate runs;
			// without this line a button press would not reach the handler.
			ClickedEvent += clicked;
			((PBWindowObject)this).OnInitialUpdate();
		}

		public c__cb_refresh()
		{
			_init();
		}
	}

	// Static text that uf_refresh fills with il_free_licenses, the number of licenses left after
	// subtracting the listed devices.
	[PBFieldInfoCollection(new object[] { "X", 1042, typeof(PBInt), "Y", 276, typeof(PBInt), "Width", 297, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "FocusRectangle", false, typeof(PBBoolean) })]
	public class c__st_freeavailable : PBStaticText
	{
		private void _init()
		{
			X = new PBInt(1042);
			Y = new PBInt(276);
			Width = new PBInt(297);
			Height = new PBInt(64);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			FocusRectangle = new PBBoolean(false);

			((PBWindowObject)this).OnInitialUpdate();
		}

		public c__st_freeavailable()
		{
			_init();
		}
	}

	// Static text that uf_refresh fills with the number of rows retrieved into dw_list.
	[PBFieldInfoCollection(new object[] { "X", 1042, typeof(PBInt), "Y", 184, typeof(PBInt), "Width", 297, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "FocusRectangle", false, typeof(PBBoolean) })]
	public class c__st_used_licenses : PBStaticText
	{
		private void _init()
		{
			X = new PBInt(1042);
			Y = new PBInt(184);
			Width = new PBInt(297);
			Height = new PBInt(64);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			FocusRectangle = new PBBoolean(false);

			((PBWindowObject)this).OnInitialUpdate();
		}

		public c__st_used_licenses()
		{
			_init();
		}
	}

	// Bold static text (Weight 700) that uf_refresh fills with the application's gl_device_number.
	// It sits on the same line (Y 440) as the TOTAL: label.
	[PBFieldInfoCollection(new object[] { "X", 1042, typeof(PBInt), "Y", 440, typeof(PBInt), "Width", 297, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 700, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "FocusRectangle", false, typeof(PBBoolean) })]
	public class c__st_total : PBStaticText
	{
		private void _init()
		{
			X = new PBInt(1042);
			Y = new PBInt(440);
			Width = new PBInt(297);
			Height = new PBInt(64);
			TextSize = new PBInt(-10);
			Weight = new PBInt(700);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			FocusRectangle = new PBBoolean(false);

			((PBWindowObject)this).OnInitialUpdate();
		}

		public c__st_total()
		{
			_init();
		}
	}

	// Button that opens the site-change dialog for the current row. uf_refresh enables it only
	// when the list has rows, and uf_visualization hides it in the SL layout.
	[PBFieldInfoCollection(new object[] { "X", 1527, typeof(PBInt), "Y", 1732, typeof(PBInt), "Width", 485, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Change site", typeof(PBString) })]
	public class c__cb_changelocation : PBCommandButton
	{
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked()
		{
			PBLong ll_row = PBLong.DefaultValue;
			ll_row = ((c__w_device_manager)Parent).dw_list.GetRow();
			// GetRow returns 0 when there is no current row, so the click then does nothing.
			// uf_changelocation checks the same range again, and its boolean result is ignored
			// here.
			if ((bool)(ll_row > new PBLong(0) & ll_row <= ((c__w_device_manager)Parent).dw_list.RowCount()))
			{
				((c__w_device_manager)Parent).uf_changelocation(ll_row);
			}
			return new PBLong(0);
		}

		private void _init()
		{
			X = new PBInt(1527);
			Y = new PBInt(1732);
			Width = new PBInt(485);
			Height = new PBInt(112);
			TabOrder = new PBInt(30);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			Text = new PBString("Change site");

			ClickedEvent += clicked;
			((PBWindowObject)this).OnInitialUpdate();
		}

		public c__cb_changelocation()
		{
			_init();
		}
	}

	// Bold TOTAL: label. It shares Y 440 with st_total, the value it introduces.
	[PBFieldInfoCollection(new object[] { "X", 82, typeof(PBInt), "Y", 440, typeof(PBInt), "Width", 928, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 700, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "TOTAL:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
	public class c__st_totallic : PBStaticText
	{
		private void _init()
		{
			X = new PBInt(82);
			Y = new PBInt(440);
			Width = new PBInt(928);
			Height = new PBInt(64);
			TextSize = new PBInt(-10);
			Weight = new PBInt(700);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			Text = new PBString("TOTAL:");
			FocusRectangle = new PBBoolean(false);

			((PBWindowObject)this).OnInitialUpdate();
		}

		public c__st_totallic()
		{
			_init();
		}
	}

	[PBFieldInfoCollection(new object[] { "X", 64, typeof(PBInt), "Y", 384, typeof(PBInt), "Height", 32, typeof(PBInt), "TabOrder", 20, typeof(PBInt) })]
	public partial class c__uo_totalline : c__uo_line
	{
		[PBEvent("destroy")]
		public override void destroy()
		{
			base.destroy();
		}

		public c__uo_totalline()
		{
			_init();
		}
	}

	// Label for the free-licenses line. It shares Y 276 with st_freeavailable.
	[PBFieldInfoCollection(new object[] { "X", 82, typeof(PBInt), "Y", 276, typeof(PBInt), "Width", 928, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Free licenses available:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
	public class c__st_freelic : PBStaticText
	{
		private void _init()
		{
			X = new PBInt(82);
			Y = new PBInt(276);
			Width = new PBInt(928);
			Height = new PBInt(64);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			Text = new PBString("Free licenses available:");
			FocusRectangle = new PBBoolean(false);

			((PBWindowObject)this).OnInitialUpdate();
		}

		public c__st_freelic()
		{
			_init();
		}
	}

	// Label for the used-licenses line. It shares Y 184 with st_used_licenses.
	[PBFieldInfoCollection(new object[] { "X", 82, typeof(PBInt), "Y", 184, typeof(PBInt), "Width", 928, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Licenses used:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
	public class c__st_loc : PBStaticText
	{
		private void _init()
		{
			X = new PBInt(82);
			Y = new PBInt(184);
			Width = new PBInt(928);
			Height = new PBInt(64);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			Text = new PBString("Licenses used:");
			FocusRectangle = new PBBoolean(false);

			((PBWindowObject)this).OnInitialUpdate();
		}

		public c__st_loc()
		{
			_init();
		}
	}

	// Three-state check box above the list that sets or clears the selected column on all rows.
	// dw_list's clicked handler sets it to checked, unchecked or the third state to match the
	// rows.
	[PBFieldInfoCollection(new object[] { "X", 101, typeof(PBInt), "Y", 724, typeof(PBInt), "Width", 59, typeof(PBInt), "Height", 60, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "none", typeof(PBString), "Automatic", false, typeof(PBBoolean), "ThreeState", true, typeof(PBBoolean) })]
	public class c__cbx_selectall : PBCheckBox
	{
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked()
		{
			PBLong ll_row = new PBLong(0);
			PBLong ll_rowcount = new PBLong(0);
			PBInt li_selected = new PBInt(0);
			// Automatic is false, so the box does not toggle itself; the handler flips Checked and
			// then reads the new state to choose 1 or 0.
			base.Checked = !base.Checked;
			if ((bool)base.Checked)
			{
				li_selected = new PBInt(1);
			}
			else
			{
				li_selected = new PBInt(0);
			}
			// Writes the chosen value into the selected column of rows 1 through RowCount. With
			// zero rows the loop body never runs.
			ll_rowcount = ((c__w_device_manager)Parent).dw_list.RowCount();
			ll_row = new PBLong(1);
			while ((bool)(ll_row <= ll_rowcount))
			{
				// Each write goes through the DataWindow's Object property to the selected column
				// at the single row held in indices.
				PBDWObject dwObject = ((c__w_device_manager)Parent).dw_list.Object;
				PBLong[] indices = new PBLong[1] { ll_row };
				((PBExtObject)dwObject)[new PBString("selected"), new PBUInt((ushort)1), new PBUnboundedLongArray(indices)] = (PBAny)li_selected;
				ll_row += new PBLong(1);
			}
			return new PBLong(0);
		}

		private void _init()
		{
			X = new PBInt(101);
			Y = new PBInt(724);
			Width = new PBInt(59);
			Height = new PBInt(60);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			Text = new PBString("none");
			Automatic = new PBBoolean(false);
			ThreeState = new PBBoolean(true);

			ClickedEvent += clicked;
			((PBWindowObject)this).OnInitialUpdate();
		}

		public c__cbx_selectall()
		{
			_init();
		}
	}

	// Close button. ib_current_close is set to true on the window before Close is called on it.
	[PBFieldInfoCollection(new object[] { "X", 1006, typeof(PBInt), "Y", 1924, typeof(PBInt), "Width", 485, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Close", typeof(PBString) })]
	public class c__cb_close : PBCommandButton
	{
		[PBEventToken(PBEventTokens.pbm_bnclicked)]
		[PBEvent("clicked")]
		public override PBLong clicked()
		{
			((c__w_device_manager)Parent).ib_current_close = new PBBoolean(true);
			PBAppServices.Close((PBWindow)(c__w_device_manager)Parent);
			return new PBLong(0);
		}

		private void _init()
		{
			X = new PBInt(1006);
			Y = new PBInt(1924);
			Width = new PBInt(485);
			Height = new PBInt(112);
			TabOrder = new PBInt(30);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			Text = new PBString("Close");

			ClickedEvent += clicked;
			((PBWindowObject)this).OnInitialUpdate();
		}

		public c__cb_close()
		{
			_init();
		}
	}

	// Delete button. It asks for confirmation for each selected row and moves each confirmed row
	// to the delete buffer. It then deactivates each deleted device's WorkPoint and unlinks its
	// prefixes in one transaction, saves the remaining list and refreshes the window.
	[PBFieldInfoCollection(new object[] { "X", 475, typeof(PBInt), "Y", 1732, typeof(PBInt), "Width", 485, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Delete Device", typeof(PBString) })]
	public class c__cb_delete : PBCommandButton
	{
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked()
		{
			PBInt li_index = PBInt.DefaultValue;
			PBLong ll_row = PBLong.DefaultValue;
			PBLong ll_rowcount = PBLong.DefaultValue;
			PBString ls_deviceid = PBString.DefaultValue;
			ll_rowcount = ((c__w_device_manager)Parent).dw_list.RowCount();
			// Find returns the first row whose selected value is 1, or 0 when there is none. With
			// no selection the user is told so, but the uf_save and uf_refresh calls below still
			// run.
			if ((bool)(((c__w_device_manager)Parent).dw_list.Find(new PBString("selected = 1"), new PBLong(1), ll_rowcount) <= new PBLong(0)))
			{
				PBAppServices.MessageBox(new PBString("Information"), new PBString("There are no selected devices."), new PBIconValue(PBIcon.Information));
			}
			else
			{
				// Walks from the last row to the first, so deleting a row does not shift the rows
				// still to be visited. For example, with rows 1 to 5 and rows 2 and 4 selected,
				// row 4 is handled first and row 2 keeps its index.
				for (ll_row = ll_rowcount; (bool)(ll_row >= new PBLong(1)); ll_row += new PBLong(-1))
				{
					PBDWObject dwObject = ((c__w_device_manager)Parent).dw_list.Object;
					PBLong[] indices = new PBLong[1] { ll_row };
					// Only rows whose selected value in the primary buffer is 1 are offered for
					// deletion.
					if ((bool)((PBInt)((PBExtObject)dwObject)[new PBString("selected"), new PBUInt((ushort)1), new PBUnboundedLongArray(indices), PBBoolean.True] == new PBInt(1)))
					{
						PBString ls_title = new PBString("Confirmation");
						PBString ls_question = new PBString("Would you like to delete the device ");
						PBDWObject nameObject = ((c__w_device_manager)Parent).dw_list.Object;
						indices = new PBLong[1] { ll_row };
						// MessageBox with YesNo buttons returns 1 for Yes; only then is the row
						// copied to the delete buffer and deleted. The prompt names the device by
						// its devicename, converted with String.
						if ((bool)(PBAppServices.MessageBox(ls_title, ls_question + PBSystem.String(((PBExtObject)nameObject)[new PBString("devicename"), new PBUInt((ushort)1), new PBUnboundedLongArray(indices), PBBoolean.True]) + new PBString("?\r\nThe device will not be able to synchronize after deletion and all unsynchronized data will be lost."), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNo)) == new PBInt(1)))
						{
							((c__w_device_manager)Parent).dw_list.RowsCopy(ll_row, ll_row, new PBDWBufferValue(PBDWBuffer.Primary), (PBDataWindow)((c__w_device_manager)Parent).dw_list, new PBLong(1), new PBDWBufferValue(PBDWBuffer.Delete));
							((c__w_device_manager)Parent).dw_list.DeleteRow(ll_row);
						}
					}
				}
				((c__w_device_manager)Parent).cbx_selectall.Checked = new PBBoolean(false);
				((c__w_device_manager)Parent).cbx_selectall.Enabled = ((c__w_device_manager)Parent).dw_list.RowCount() > new PBLong(0);
				// DeletedCount counts the rows in the delete buffer, so database work runs only
				// when at least one deletion was confirmed. A single transaction covers every
				// deleted row.
				if ((bool)(((c__w_device_manager)Parent).dw_list.DeletedCount() > new PBLong(0)))
				{
					c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
					li_index = new PBInt(1);
					// Visits delete-buffer rows 1 through DeletedCount. GetItemString with the
					// Delete buffer and true reads each row's original deviceid value.
					while ((bool)(li_index <= (PBInt)((c__w_device_manager)Parent).dw_list.DeletedCount()))
					{
						ls_deviceid = ((c__w_device_manager)Parent).dw_list.GetItemString((PBLong)li_index, new PBString("deviceid"), new PBDWBufferValue(PBDWBuffer.Delete), new PBBoolean(true));
						string[] sqlParts = new string[2]
						{
							"update WorkPoint    Set IsActive = 0    Where listid = ",
							" "
						};
						// The device id is bound between the two SQL fragments as the ListID to
						// match. The WorkPoint row is marked inactive rather than removed.
						DBStatement statement = new DBStatement(sqlParts, new IPBValue[1] { ls_deviceid });
						PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, statement, new IPBValue[1] { ls_deviceid }, c__imdesktop.GetCurrentApplication().sqlca);
						// Any nonzero SQLCode rolls back the whole transaction and ends the
						// handler, so neither uf_save nor uf_refresh runs.
						if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)))
						{
							c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
							PBAppServices.MessageBox(new PBString("Error"), new PBString("An internal error has occurred.\r\n Failed to save changes"), new PBIconValue(PBIcon.Exclamation));
							return new PBLong(0);
						}
						// uf_clearlocation rolls back and reports its own failure, so the handler
						// only returns, again skipping the save and the refresh.
						if ((bool)(((c__w_device_manager)Parent).uf_clearlocation(ls_deviceid) == new PBBoolean(false)))
						{
							return new PBLong(0);
						}
						li_index += new PBInt(1);
					}
					// Commits only after every deleted device has been deactivated and unlinked.
					c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
				}
			}
			// uf_save sends the rows left in the primary buffer to CDeviceManager. A false result
			// only produces a message, and the list is reloaded either way.
			if ((bool)!((c__w_device_manager)Parent).uf_save())
			{
				PBAppServices.MessageBox(new PBString("Error"), new PBString("An internal error has occurred.\r\n Failed to save changes"), new PBIconValue(PBIcon.Exclamation));
			}
			((c__w_device_manager)Parent).uf_refresh();
			return new PBLong(0);
		}

		private void _init()
		{
			X = new PBInt(475);
			Y = new PBInt(1732);
			Width = new PBInt(485);
			Height = new PBInt(112);
			TabOrder = new PBInt(20);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			Text = new PBString("Delete Device");

			ClickedEvent += clicked;
			((PBWindowObject)this).OnInitialUpdate();
		}

		public c__cb_delete()
		{
			_init();
		}
	}

	// Device list. Its DataObject d_device_manager supplies the columns this code reads and writes
	// (deviceid, devicename, location, locationid, transpref, selected) and the header texts whose
	// names end in _t.
	[PBFieldInfoCollection(new object[] { "X", 82, typeof(PBInt), "Y", 708, typeof(PBInt), "Width", 2318, typeof(PBInt), "Height", 996, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_device_manager", typeof(PBString), "VScrollBar", true, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean) })]
	public class c__dw_list : PBDataWindow
	{
		// Makes currentrow the single highlighted, current and visible row. The getfocus and
		// clicked handlers, uf_refresh, and posted calls from itemchanged all use it as a
		// select-this-row helper.
		[PBEvent("rowfocuschanged")]
		[PBEventToken(PBEventTokens.pbm_dwnrowchange)]
		public override PBLong rowfocuschanged(PBLong currentrow)
		{
			PBLong ll_selected = PBLong.DefaultValue;
			ll_selected = GetSelectedRow(new PBLong(0));
			// An out-of-range row (0 for no row, or past RowCount) only clears any highlight;
			// SelectRow with row 0 and false deselects every row.
			if ((bool)(currentrow < new PBLong(1) | currentrow > RowCount()))
			{
				if ((bool)(ll_selected > new PBLong(0)))
				{
					SelectRow(new PBLong(0), new PBBoolean(false));
				}
				return new PBLong(0);
			}
			// If the row is already highlighted, focus moves to the window and back to the list
			// instead of clearing the highlights.
			if ((bool)(ll_selected == currentrow))
			{
				((c__w_device_manager)Parent).SetFocus();
				SetFocus();
			}
			else
			{
				SelectRow(new PBLong(0), new PBBoolean(false));
			}
			// In order: sets the current row, scrolls it into view, highlights it, and selects
			// characters 1 to 5 of the current column's text.
			SetRow(currentrow);
			ScrollToRow(currentrow);
			SelectRow(currentrow, new PBBoolean(true));
			SelectText(new PBInt(1), new PBInt(5));
			return new PBLong(0);
		}

		// On gaining focus, re-highlights the current row.
		[PBEventToken(PBEventTokens.pbm_dwnsetfocus)]
		[PBEvent("getfocus")]
		public override PBLong getfocus()
		{
			PBLong currentrow = PBLong.DefaultValue;
			// Uses the current row, or row 1 when it is out of range. With zero rows, row 1 is out
			// of range, so rowfocuschanged only clears highlights.
			currentrow = GetRow();
			if ((bool)(currentrow < new PBLong(1) | currentrow > RowCount()))
			{
				currentrow = new PBLong(1);
			}
			rowfocuschanged(currentrow);
			return new PBLong(0);
		}

		// Handles three kinds of click. A click on the selected column toggles that row. A click
		// on a header with more than one row sorts by that header's column. Any click on a data
		// row also focuses that row.
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.pbm_dwnlbuttonclk)]
		public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
		{
			PBString ls_deviceid = new PBString("");
			PBString ls_border = PBString.DefaultValue;
			// Header border values. ascending sort sets a header to ls_raised, and a descending
			// sort sets it to ls_lowered; a header found at ls_lowered is therefore sorted
			// ascending next.
			PBString ls_lowered = new PBString("5");
			PBString ls_raised = new PBString("6");
			PBLong ll_found = PBLong.DefaultValue;
			PBLong ll_row = PBLong.DefaultValue;
			PBBoolean lb_sorted = new PBBoolean(false);
			PBLong ll_rowcount = new PBLong(0);
			PBBoolean lb_any_selected = new PBBoolean(false);
			PBBoolean lb_any_unselected = new PBBoolean(false);
			// dwo's name identifies the clicked object; only the selected column toggles.
			if ((bool)((PBString)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True] == new PBString("selected")))
			{
				PBLong[] indices = new PBLong[1] { row };
				// The toggle turns 1 into 0 and any other value into 1.
				if ((bool)((PBInt)((PBExtObject)base.Object)[new PBString("selected"), new PBUInt((ushort)1), new PBUnboundedLongArray(indices), PBBoolean.True] == new PBInt(1)))
				{
					indices = new PBLong[1] { row };
					((PBExtObject)base.Object)[new PBString("selected"), new PBUInt((ushort)1), new PBUnboundedLongArray(indices)] = (PBAny)new PBInt(0);
				}
				else
				{
					indices = new PBLong[1] { row };
					((PBExtObject)base.Object)[new PBString("selected"), new PBUInt((ushort)1), new PBUnboundedLongArray(indices)] = (PBAny)new PBInt(1);
				}
				// AcceptText applies any pending edit so that the two Finds below see current
				// values.
				AcceptText();
				ll_rowcount = RowCount();
				// The two Finds classify the selection. All rows selected checks the box, a mix
				// sets the third state, and none leaves it unchecked without the third state.
				// Example: with 3 rows and 2 selected both Finds hit, so Checked is false and
				// ThirdState is true.
				lb_any_selected = Find(new PBString("selected = 1"), new PBLong(1), ll_rowcount) > new PBLong(0);
				lb_any_unselected = Find(new PBString("selected = 0"), new PBLong(1), ll_rowcount) > new PBLong(0);
				((c__w_device_manager)Parent).cbx_selectall.Checked = lb_any_selected & !lb_any_unselected;
				if ((bool)!((c__w_device_manager)Parent).cbx_selectall.Checked)
				{
					((c__w_device_manager)Parent).cbx_selectall.ThirdState = lb_any_selected & lb_any_unselected;
				}
			}
			// Row 0 means the click was not on a data row. Sorting is offered only when there are
			// at least two rows to order.
			if ((bool)(row == new PBLong(0) & RowCount() > new PBLong(1)))
			{
				// The band name is matched by its leading "header" text, so only header-band
				// clicks can sort.
				if ((bool)PBSystem.Match(GetBandAtPointer(), new PBString("^header")))
				{
					// Remembers the current device before sorting, so that focus can follow it to
					// its new position.
					ll_row = GetRow();
					if ((bool)(ll_row > new PBLong(0) & ll_row <= RowCount()))
					{
						PBLong[] indices = new PBLong[1] { ll_row };
						ls_deviceid = (PBString)((PBExtObject)base.Object)[new PBString("deviceid"), new PBUInt((ushort)1), new PBUnboundedLongArray(indices), PBBoolean.True];
					}
					// Each header branch works the same way. It turns redraw off, sorts by its own
					// column first with the other columns ascending as tie-breakers, flips its own
					// border, and resets the other three headers to ls_raised.
					if ((bool)PBSystem.Match(GetObjectAtPointer(), new PBString("^devicename_t")))
					{
						SetRedraw(new PBBoolean(false));
						PBAny header = ((PBExtObject)base.Object)[new PBString("devicename_t"), PBBoolean.False];
						ls_border = (PBString)((PBExtObject)header.Value)[new PBString("border"), PBBoolean.True];
						// Example: if devicename_t is at ls_lowered, the list sorts by devicename
						// ascending and the header is raised; otherwise it sorts descending and
						// the header is lowered.
						if ((bool)(ls_border == ls_lowered))
						{
							SetSort(new PBString("devicename A, deviceid A, location A, transpref A"));
							((PBExtObject)((PBExtObject)base.Object)[new PBString("devicename_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_raised;
						}
						else
						{
							SetSort(new PBString("devicename D, deviceid A, location A, transpref A"));
							((PBExtObject)((PBExtObject)base.Object)[new PBString("devicename_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_lowered;
						}
						Sort();
						((PBExtObject)((PBExtObject)base.Object)[new PBString("deviceid_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_raised;
						((PBExtObject)((PBExtObject)base.Object)[new PBString("transpref_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_raised;
						((PBExtObject)((PBExtObject)base.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_raised;
						lb_sorted = new PBBoolean(true);
					}
					else if ((bool)PBSystem.Match(GetObjectAtPointer(), new PBString("^deviceid_t")))
					{
						SetRedraw(new PBBoolean(false));
						PBAny header = ((PBExtObject)base.Object)[new PBString("deviceid_t"), PBBoolean.False];
						ls_border = (PBString)((PBExtObject)header.Value)[new PBString("border"), PBBoolean.True];
						if ((bool)(ls_border == ls_lowered))
						{
							SetSort(new PBString("deviceid A, devicename A, location A, transpref A"));
							((PBExtObject)((PBExtObject)base.Object)[new PBString("deviceid_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_raised;
						}
						else
						{
							SetSort(new PBString("deviceid D, devicename A, location A, transpref A"));
							((PBExtObject)((PBExtObject)base.Object)[new PBString("deviceid_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_lowered;
						}
						Sort();
						((PBExtObject)((PBExtObject)base.Object)[new PBString("devicename_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_raised;
						((PBExtObject)((PBExtObject)base.Object)[new PBString("transpref_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_raised;
						((PBExtObject)((PBExtObject)base.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_raised;
						lb_sorted = new PBBoolean(true);
					}
					else if ((bool)PBSystem.Match(GetObjectAtPointer(), new PBString("^location_t")))
					{
						SetRedraw(new PBBoolean(false));
						PBAny header = ((PBExtObject)base.Object)[new PBString("location_t"), PBBoolean.False];
						ls_border = (PBString)((PBExtObject)header.Value)[new PBString("border"), PBBoolean.True];
						if ((bool)(ls_border == ls_lowered))
						{
							SetSort(new PBString("location A, transpref A, deviceid A, devicename A"));
							((PBExtObject)((PBExtObject)base.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_raised;
						}
						else
						{
							SetSort(new PBString("location D, transpref A, deviceid A, devicename A"));
							((PBExtObject)((PBExtObject)base.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_lowered;
						}
						Sort();
						((PBExtObject)((PBExtObject)base.Object)[new PBString("deviceid_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_raised;
						((PBExtObject)((PBExtObject)base.Object)[new PBString("devicename_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_raised;
						((PBExtObject)((PBExtObject)base.Object)[new PBString("transpref_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_raised;
						lb_sorted = new PBBoolean(true);
					}
					else if ((bool)PBSystem.Match(GetObjectAtPointer(), new PBString("^transpref_t")))
					{
						SetRedraw(new PBBoolean(false));
						PBAny header = ((PBExtObject)base.Object)[new PBString("transpref_t"), PBBoolean.False];
						ls_border = (PBString)((PBExtObject)header.Value)[new PBString("border"), PBBoolean.True];
						if ((bool)(ls_border == ls_lowered))
						{
							SetSort(new PBString("transpref A, deviceid A, devicename A, location A"));
							((PBExtObject)((PBExtObject)base.Object)[new PBString("transpref_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_raised;
						}
						else
						{
							SetSort(new PBString("transpref D, deviceid A, devicename A, location A"));
							((PBExtObject)((PBExtObject)base.Object)[new PBString("transpref_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_lowered;
						}
						Sort();
						((PBExtObject)((PBExtObject)base.Object)[new PBString("deviceid_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_raised;
						((PBExtObject)((PBExtObject)base.Object)[new PBString("devicename_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_raised;
						((PBExtObject)((PBExtObject)base.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_raised;
						lb_sorted = new PBBoolean(true);
					}
					// Redraw is turned back on only here, because only a sorting branch turned it
					// off. A header click on any other object leaves redraw untouched.
					if ((bool)lb_sorted)
					{
						// Finds the remembered device by exact deviceid. If there was no valid
						// current row, ls_deviceid is still "" and the search is for an empty id;
						// when nothing matches, focus stays where the sort left it.
						ll_found = Find(new PBString("deviceid='") + ls_deviceid + new PBString("'"), new PBLong(1), RowCount());
						if ((bool)(ll_found > new PBLong(0)))
						{
							rowfocuschanged(ll_found);
						}
						SetRedraw(new PBBoolean(true));
					}
				}
			}
			else if ((bool)(row > new PBLong(0) & RowCount() > new PBLong(0)))
			{
				// This also runs after a toggle in the selected column, so that click focuses its
				// row as well.
				rowfocuschanged(row);
			}
			return new PBLong(0);
		}

		// Only edits to the transpref column are checked; other columns are accepted with return
		// 0.
		[PBEventToken(PBEventTokens.pbm_dwnitemchange)]
		[PBEvent("itemchanged")]
		public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
		{
			PBString ls_old_prefix = PBString.DefaultValue;
			if ((bool)((PBString)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True] == new PBString("transpref")))
			{
				PBLong[] indices = new PBLong[1] { row };
				// The old prefix is read from the row before the edit is applied, so it can be put
				// back if the edit is refused.
				ls_old_prefix = PBSystem.String(((PBExtObject)base.Object)[new PBString("transpref"), new PBUInt((ushort)1), new PBUnboundedLongArray(indices), PBBoolean.True]);
				// An unchanged value skips validation and all database work.
				if ((bool)(data != ls_old_prefix))
				{
					// If the prefix is invalid, the handler restores the old value and posts
					// rowfocuschanged, so the row is highlighted again after this event ends. It
					// then returns 2, which rejects the new data but still lets focus move.
					if ((bool)!((c__w_device_manager)Parent).uf_validate(row, data))
					{
						SetFocus();
						SetItem(row, new PBString("transpref"), ls_old_prefix);
						((PBSessionBase)PBSession.CurrentSession).PostMethod(this, "rowfocuschanged", new PBArgument[1] { new PBArgument(row, ParameterStyle.Value, typeof(PBLong)) });
						return new PBLong(2);
					}
					// Yes saves through uf_set_prefix and commits here. A failure shows sqlca's
					// SQLErrText, rolls back and rejects the edit. Commit and rollback happen in
					// this handler, not inside uf_set_prefix.
					if ((bool)(PBAppServices.MessageBox(new PBString("Confirmation"), new PBString("Would you like to change the transactions prefix?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNo)) == new PBInt(1)))
					{
						if ((bool)!((c__w_device_manager)Parent).uf_set_prefix(row, data))
						{
							PBAppServices.MessageBox(new PBString("Error"), new PBString("Failed to save the transactions prefix. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
							c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
							return new PBLong(2);
						}
						c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
						return new PBLong(0);
					}
					// Answering No restores the old prefix in the same way as a failed validation.
					SetFocus();
					SetItem(row, new PBString("transpref"), ls_old_prefix);
					((PBSessionBase)PBSession.CurrentSession).PostMethod(this, "rowfocuschanged", new PBArgument[1] { new PBArgument(row, ParameterStyle.Value, typeof(PBLong)) });
					return new PBLong(2);
				}
			}
			return new PBLong(0);
		}

		[PBEventToken(PBEventTokens.pbm_dwnkillfocus)]
		[PBEvent("losefocus")]
		public override PBLong losefocus()
		{
			// AcceptText on losing focus sends a pending edit through itemchanged before focus
			// leaves the list.
			AcceptText();
			return new PBLong(0);
		}

		private void _init()
		{
			X = new PBInt(82);
			Y = new PBInt(708);
			Width = new PBInt(2318);
			Height = new PBInt(996);
			TabOrder = new PBInt(10);
			Title = new PBString("none");
			DataObject = new PBString("d_device_manager");
			VScrollBar = new PBBoolean(true);
			LiveScroll = new PBBoolean(true);
			BorderStyle = new PBBorderStyleValue(PBBorderStyle.Lowered);

			RowFocusChangedEvent += rowfocuschanged;
			GetFocusEvent += getfocus;
			ClickedEvent += clicked;
			ItemChangedEvent += itemchanged;
			LoseFocusEvent += losefocus;
			((PBWindowObject)this).OnInitialUpdate();
		}

		public c__dw_list()
		{
			_init();
		}
	}

	// Group box around the device list and its buttons. Its Y of 608 lies just above the list at
	// 708.
	[PBFieldInfoCollection(new object[] { "X", 23, typeof(PBInt), "Y", 608, typeof(PBInt), "Width", 2437, typeof(PBInt), "Height", 1280, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Registered Handheld Devices", typeof(PBString) })]
	public class c__gb_devices : PBGroupBox
	{
		private void _init()
		{
			X = new PBInt(23);
			Y = new PBInt(608);
			Width = new PBInt(2437);
			Height = new PBInt(1280);
			TabOrder = new PBInt(10);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			Text = new PBString("Registered Handheld Devices");

			((PBWindowObject)this).OnInitialUpdate();
		}

		public c__gb_devices()
		{
			_init();
		}
	}

	// Group box around the license labels and counters in the top part of the window.
	[PBFieldInfoCollection(new object[] { "X", 23, typeof(PBInt), "Y", 64, typeof(PBInt), "Width", 2437, typeof(PBInt), "Height", 508, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Handheld Licenses", typeof(PBString) })]
	public class c__gb_licenses : PBGroupBox
	{
		private void _init()
		{
			X = new PBInt(23);
			Y = new PBInt(64);
			Width = new PBInt(2437);
			Height = new PBInt(508);
			TabOrder = new PBInt(10);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			Text = new PBString("Handheld Licenses");

			((PBWindowObject)this).OnInitialUpdate();
		}

		public c__gb_licenses()
		{
			_init();
		}
	}

	// Free-license count from the last uf_refresh: gl_device_number minus the number of listed
	// devices. uf_changelocation refuses to give a site to an unassigned device when this is 0 or
	// less.
	[PBVariable(VariableTypeKind.Instance, "il_free_licenses", (string)null, "w_device_manager", (object)null, (Type)null, PBModifier.Public, "")]
	public PBLong il_free_licenses = PBLong.DefaultValue;

	// Workpoint that owns an existing prefix. uf_validate writes it only when the entered prefix
	// already exists on an active site. uf_set_prefix reads it to choose how to move the prefix,
	// so for one edit the two calls must run in that order.
	[PBVariable(VariableTypeKind.Instance, "is_old_workpoint", (string)null, "w_device_manager", (object)null, (Type)null, PBModifier.Public, "")]
	public PBString is_old_workpoint = PBString.DefaultValue;

	// Control references created in create and destroyed in destroy. The nested control classes
	// reach them through Parent.
	public c__cb_refresh cb_refresh;

	public c__st_freeavailable st_freeavailable;

	public c__st_used_licenses st_used_licenses;

	public c__st_total st_total;

	public c__cb_changelocation cb_changelocation;

	public c__st_totallic st_totallic;

	public c__uo_totalline uo_totalline;

	public c__st_freelic st_freelic;

	public c__st_loc st_loc;

	public c__cbx_selectall cbx_selectall;

	public c__cb_close cb_close;

	public c__cb_delete cb_delete;

	public c__dw_list dw_list;

	public c__gb_devices gb_devices;

	public c__gb_licenses gb_licenses;

	public c__w_device_manager()
	{
		_init();
	}

	// Posted from open, so the first load runs after the open event has returned.
	[PBEvent("ue_postopen")]
	public virtual void ue_postopen()
	{
		uf_refresh();
	}

	// Builds a flat list of alternating device id and name for each primary-buffer row; two rows
	// give [id1, name1, id2, name2]. Rows moved to the delete buffer are not included. Returns
	// true only when CDeviceManager.SaveDevices accepts the list.
	[PBFunction("uf_save", new string[] { }, PBModifier.Public, PBFunctionType.PBUserFunction)]
	public virtual PBBoolean uf_save()
	{
		PBBoolean lb_result = PBBoolean.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		ArrayList list = null;
		CDeviceManager deviceManager = null;
		list = new ArrayList();
		deviceManager = new CDeviceManager();
		ll_row = new PBLong(1);
		while ((bool)(ll_row <= dw_list.RowCount()))
		{
			list.Add(dw_list.GetItemString(ll_row, new PBString("deviceId")).Value);
			list.Add(dw_list.GetItemString(ll_row, new PBString("devicename")).Value);
			ll_row += new PBLong(1);
		}
		if (deviceManager.SaveDevices(list))
		{
			lb_result = new PBBoolean(true);
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(deviceManager);
		return lb_result;
	}

	// Reloads the list and the license counters, applies the layout for gs_torteniaversion, and
	// restores focus to the device that was current before the reload.
	[PBFunction("uf_refresh", new string[] { }, PBModifier.Public, PBFunctionType.PBUserFunction)]
	public virtual void uf_refresh()
	{
		PBString ls_deviceid = PBString.DefaultValue;
		PBString ls_prefix = PBString.DefaultValue;
		PBInt li_row = PBInt.DefaultValue;
		PBString ls_current_deviceid = PBString.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		// Remembers the current device, using row 1 if there is no valid current row, or "" when
		// the list is empty.
		if ((bool)(dw_list.RowCount() > new PBLong(0)))
		{
			ll_row = dw_list.GetRow();
			if ((bool)(ll_row < new PBLong(1) | ll_row > dw_list.RowCount()))
			{
				ll_row = new PBLong(1);
			}
			ls_current_deviceid = dw_list.GetItemString(ll_row, new PBString("deviceid"));
		}
		else
		{
			ls_current_deviceid = new PBString("");
		}
		il_free_licenses = new PBLong(0);
		// Redraw stays off until the end, so the reset, retrieve, sort and prefix filling repaint
		// only once. Rows are retrieved through the application's sqlca.
		dw_list.SetRedraw(new PBBoolean(false));
		dw_list.Reset();
		dw_list.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		dw_list.Retrieve();
		st_total.Text = PBSystem.String((PBAny)c__imdesktop.GetCurrentApplication().gl_device_number);
		ll_count = dw_list.RowCount();
		if ((bool)(dw_list.RowCount() > new PBLong(0)))
		{
			cb_changelocation.Enabled = new PBBoolean(true);
		}
		else
		{
			cb_changelocation.Enabled = new PBBoolean(false);
		}
		// Worked numbers: with gl_device_number 10 and 7 retrieved rows, st_total shows 10,
		// st_used_licenses shows 7 and st_freeavailable shows 3. More rows than licenses gives a
		// negative free count.
		il_free_licenses = c__imdesktop.GetCurrentApplication().gl_device_number - ll_count;
		st_used_licenses.Text = PBSystem.String((PBAny)ll_count);
		st_freeavailable.Text = PBSystem.String((PBAny)il_free_licenses);
		// The ML layout sorts by location and keeps the site column. The SL layout sorts by name
		// and id, hides the site column through uf_visualization and fills transpref for each row.
		// Any other version shows an error and closes the window.
		if ((bool)(c__imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("ML")))
		{
			if ((bool)(ll_count == new PBLong(0)))
			{
				cb_changelocation.Enabled = new PBBoolean(false);
			}
			dw_list.SetSort(new PBString("location A"));
			dw_list.Sort();
		}
		else if ((bool)(c__imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("SL")))
		{
			dw_list.SetSort(new PBString("devicename A, deviceid A"));
			dw_list.Sort();
			uf_visualization();
			// Each row's prefix comes from uf_get_transprefix, with null and surrounding spaces
			// reduced to "". A blank prefix is replaced by the next "Main" prefix from sqlca; on
			// an SQL error that row keeps its retrieved transpref.
			li_row = new PBInt(1);
			while ((bool)(li_row <= (PBInt)ll_count))
			{
				ls_prefix = new PBString("");
				PBLong[] indices = new PBLong[1] { (PBLong)li_row };
				ls_deviceid = (PBString)((PBExtObject)dw_list.Object)[new PBString("deviceid"), new PBUInt((ushort)1), new PBUnboundedLongArray(indices), PBBoolean.True];
				ls_prefix = uf_get_transprefix(ls_deviceid);
				if ((bool)PBSystem.IsNull((PBAny)ls_prefix))
				{
					ls_prefix = new PBString("");
				}
				ls_prefix = PBSystem.Trim(ls_prefix);
				if ((bool)(ls_prefix == new PBString("")))
				{
					// hf_get_next_transactions_prefix is called on the application's transaction
					// object. Its trimmed result is written only into the row's transpref here.
					ls_prefix = c__imdesktop.GetCurrentApplication().sqlca.hf_get_next_transactions_prefix(new PBString("Main"));
					if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)))
					{
						PBAppServices.MessageBox(new PBString("Error"), new PBString("Can not receive transaction prefix. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
					}
					else
					{
						if ((bool)PBSystem.IsNull((PBAny)ls_prefix))
						{
							ls_prefix = new PBString("");
						}
						ls_prefix = PBSystem.Trim(ls_prefix);
						indices = new PBLong[1] { (PBLong)li_row };
						((PBExtObject)dw_list.Object)[new PBString("transpref"), new PBUInt((ushort)1), new PBUnboundedLongArray(indices)] = (PBAny)ls_prefix;
					}
				}
				else
				{
					indices = new PBLong[1] { (PBLong)li_row };
					((PBExtObject)dw_list.Object)[new PBString("transpref"), new PBUInt((ushort)1), new PBUnboundedLongArray(indices)] = (PBAny)ls_prefix;
				}
				li_row += new PBInt(1);
			}
		}
		else
		{
			PBAppServices.MessageBox(new PBString("Error"), new PBString("Unknown TorteNia version.\r\n Window cannot be opened.\r\n Please contact with TorteNia support."));
			PBAppServices.Close(this);
		}
		// Restores focus with a case-insensitive deviceid match against the remembered id. If the
		// device is gone, or no id was remembered, row 1 is focused instead.
		if ((bool)(dw_list.RowCount() > new PBLong(0)))
		{
			if ((bool)!c__gf_empty.gf_empty(ls_current_deviceid))
			{
				ll_row = dw_list.Find(new PBString("Upper(DeviceID) = Upper('") + ls_current_deviceid + new PBString("')"), new PBLong(1), dw_list.RowCount());
				if ((bool)(ll_row > new PBLong(0)))
				{
					dw_list.rowfocuschanged(ll_row);
				}
				else
				{
					dw_list.rowfocuschanged(new PBLong(1));
				}
			}
			else
			{
				dw_list.rowfocuschanged(new PBLong(1));
			}
		}
		// Every refresh clears the select-all box. The box and the delete button are enabled only
		// when the list has rows.
		dw_list.SetRedraw(new PBBoolean(true));
		cbx_selectall.Checked = new PBBoolean(false);
		cbx_selectall.Enabled = dw_list.RowCount() > new PBLong(0);
		cb_delete.Enabled = cbx_selectall.Enabled;
	}

	// Detaches all TransPrefix rows from the given workpoint by setting WorkPointID to NULL. It
	// does not commit; the caller owns the transaction.
	[PBFunction("uf_clearlocation", new string[] { "string" }, PBModifier.Public, PBFunctionType.PBUserFunction)]
	public virtual PBBoolean uf_clearlocation(PBString as_workpointid)
	{
		string[] sqlParts = new string[2]
		{
			"update \"TransPrefix\"    SET \"WorkPointID\" = NULL    WHERE \"WorkPointID\" = ",
			" "
		};
		DBStatement statement = new DBStatement(sqlParts, new IPBValue[1] { as_workpointid });
		PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, statement, new IPBValue[1] { as_workpointid }, c__imdesktop.GetCurrentApplication().sqlca);
		// Only a negative SQLCode counts as failure, so an update that matches no rows still
		// returns true. On failure this function rolls back the caller's transaction itself and
		// shows a message.
		if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))
		{
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBAppServices.MessageBox(new PBString("Error"), new PBString("An internal error has occurred.\r\n Failed to clear site."), new PBIconValue(PBIcon.Exclamation));
			return new PBBoolean(false);
		}
		return new PBBoolean(true);
	}

	// Returns the prefix linked to a workpoint id.
	[PBFunction("uf_get_transprefix", new string[] { "string" }, PBModifier.Public, PBFunctionType.PBUserFunction)]
	public virtual PBString uf_get_transprefix(PBString as_work_point_id)
	{
		PBString ls_prefix = PBString.DefaultValue;
		// A null or blank id returns "" without running a query.
		if ((bool)PBSystem.IsNull((PBAny)as_work_point_id))
		{
			as_work_point_id = new PBString("");
		}
		as_work_point_id = PBSystem.Trim(as_work_point_id);
		if ((bool)(as_work_point_id == new PBString("")))
		{
			return new PBString("");
		}
		IPBValue[] values = new IPBValue[1] { ls_prefix };
		string[] sqlParts = new string[2]
		{
			"select \"TransPrefix\".\"TransPrefix\"     from \"TransPrefix\"    WHERE \"TransPrefix\".\"WorkPointID\" = ",
			" "
		};
		DBStatement statement = new DBStatement(new DBStatement(sqlParts, new IPBValue[1] { as_work_point_id }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) });
		// The select writes into values[0], which is then copied back into ls_prefix. A negative
		// SQLCode shows a message and returns "".
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, statement, new IPBValue[1] { as_work_point_id }, values, new PBDataType[1] { PBDataType.String }, c__imdesktop.GetCurrentApplication().sqlca);
		ls_prefix = (PBString)values[0];
		if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))
		{
			PBAppServices.MessageBox(new PBString("Error"), new PBString("An internal error has occurred.\r\n Failed to select data"), new PBIconValue(PBIcon.Exclamation));
			return new PBString("");
		}
		return ls_prefix;
	}

	// Checks that a new prefix may be given to the device in row al_row. It returns false, usually
	// after a message, when the prefix is blank, the device has no site, or the prefix belongs to
	// another owner or site.
	[PBFunction("uf_validate", new string[] { "long", "string" }, PBModifier.Public, PBFunctionType.PBUserFunction)]
	public virtual PBBoolean uf_validate(PBLong al_row, PBString as_prefix)
	{
		PBLong ll_locationid = PBLong.DefaultValue;
		PBLong ll_prefix_locationid = PBLong.DefaultValue;
		PBLong ll_count = new PBLong(0);
		// The row guards fail silently: a null, zero, negative or past-RowCount row returns false
		// with no message.
		if ((bool)PBSystem.IsNull((PBAny)al_row))
		{
			return new PBBoolean(false);
		}
		if ((bool)(al_row <= new PBLong(0) | dw_list.RowCount() < al_row))
		{
			return new PBBoolean(false);
		}
		if ((bool)PBSystem.IsNull((PBAny)as_prefix))
		{
			as_prefix = new PBString("");
		}
		as_prefix = PBSystem.Trim(as_prefix);
		// The prefix is checked after Trim, so a value made only of spaces is refused as empty.
		if ((bool)(as_prefix == new PBString("")))
		{
			PBAppServices.MessageBox(new PBString("Attention"), new PBString("Transaction Prefix field could not be empty!"), new PBIconValue(PBIcon.Exclamation));
			return new PBBoolean(false);
		}
		// Reads the current (not original) locationid. A value of 0 or less means no site is
		// assigned, and the edit is refused.
		ll_locationid = (PBLong)dw_list.GetItemNumber(al_row, new PBString("locationid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
		if ((bool)(ll_locationid <= new PBLong(0)))
		{
			PBAppServices.MessageBox(new PBString("Attention"), new PBString("Transaction Prefix field could not be changed when Site is not assigned!"), new PBIconValue(PBIcon.Exclamation));
			return new PBBoolean(false);
		}
		// The prefix goes through gf_preparestringforsearching before it is used in both queries
		// below.
		as_prefix = c__gf_preparestringforsearching.gf_preparestringforsearching(as_prefix);
		IPBValue[] values = new IPBValue[1] { ll_count };
		IPBValue[] values2;
		// Counts prefixes equal to the entered one, ignoring case and surrounding spaces, limited
		// to active locations. An SQL error rolls back and fails.
		string[] countParts = new string[2]
		{
			"select count (\"TransPrefix\".\"LocationID\")    from \"TransPrefix\" left join \"Location\" on \"Location\".\"LocationID\" = \"TransPrefix\".\"LocationID\"    WHERE TRIM (Lower (\"TransPrefix\".\"TransPrefix\"))= TRIM (Lower (",
			"))      and \"Location\".\"isActive\" = 1 "
		};
		DBStatement countStatement = new DBStatement(new DBStatement(countParts, new IPBValue[1] { as_prefix }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) });
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, countStatement, new IPBValue[1] { as_prefix }, values, new PBDataType[1] { PBDataType.Long }, c__imdesktop.GetCurrentApplication().sqlca);
		ll_count = (PBLong)values[0];
		if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))
		{
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			PBAppServices.MessageBox(new PBString("Error"), new PBString("An internal error has occurred.\r\n Failed to select data"), new PBIconValue(PBIcon.Exclamation));
			return new PBBoolean(false);
		}
		// The prefix's owner is read only when such a prefix exists; otherwise is_old_workpoint
		// keeps its earlier value.
		if ((bool)(ll_count > new PBLong(0)))
		{
			values2 = new IPBValue[2] { is_old_workpoint, ll_prefix_locationid };
			string[] ownerParts = new string[2]
			{
				"select \"TransPrefix\".\"WorkpointID\",\"TransPrefix\".\"LocationID\"     from \"TransPrefix\"    WHERE TRIM (Lower (\"TransPrefix\".\"TransPrefix\"))= TRIM (Lower (",
				"))"
			};
			DBStatement ownerStatement = new DBStatement(new DBStatement(ownerParts, new IPBValue[1] { as_prefix }), new DBOutputVarInfo[2]
			{
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			});
			PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, ownerStatement, new IPBValue[1] { as_prefix }, values2, new PBDataType[2]
			{
				PBDataType.String,
				PBDataType.Long
			}, c__imdesktop.GetCurrentApplication().sqlca);
			is_old_workpoint = (PBString)values2[0];
			ll_prefix_locationid = (PBLong)values2[1];
			// Since & binds tighter than |, the prefix is refused when a workpoint owns it, or
			// when nothing owns it but it sits on another location. Example: an unowned prefix on
			// location 4 passes for a row on location 4 and fails for a row on location 5.
			if ((bool)(c__gf_empty.gf_empty(is_old_workpoint) & ll_prefix_locationid != ll_locationid | !c__gf_empty.gf_empty(is_old_workpoint)))
			{
				PBAppServices.MessageBox(new PBString("Error"), new PBString("Transactions Prefix is already in use for other site.\r\n Please enter another prefix."), new PBIconValue(PBIcon.Exclamation));
				return new PBBoolean(false);
			}
		}
		return new PBBoolean(true);
	}

	// Appends a list row for each device from CDeviceManager.GetDevicesFullInfo whose id appears
	// exactly once as a WorkPoint ListID. It fills in site and prefix data and returns the number
	// of rows added.
	[PBFunction("uf_retrieve_registered_dev", new string[] { }, PBModifier.Public, PBFunctionType.PBUserFunction)]
	public virtual PBLong uf_retrieve_registered_dev()
	{
		PBString ls_location = PBString.DefaultValue;
		PBString ls_prefix = PBString.DefaultValue;
		PBLong ll_first = PBLong.DefaultValue;
		PBLong ll_last = PBLong.DefaultValue;
		PBLong ll_index = PBLong.DefaultValue;
		PBLong ll_newrow = PBLong.DefaultValue;
		PBLong ll_added = PBLong.DefaultValue;
		PBLong ll_locationid = PBLong.DefaultValue;
		PBLong ll_prefixid = PBLong.DefaultValue;
		PBLong ll_exists = PBLong.DefaultValue;
		PBString ls_deviceid = PBString.DefaultValue;
		ArrayList list = null;
		CDeviceManager deviceManager = null;
		list = new ArrayList();
		deviceManager = new CDeviceManager();
		list = deviceManager.GetDevicesFullInfo();
		ll_first = new PBLong(0);
		// The manager's list holds id and name pairs. Example: [id1, name1, id2, name2] has a
		// Count of 4, so ll_last is 3 and the loop visits indices 0 and 2.
		ll_last = new PBLong(list.Count) - new PBLong(1);
		ll_index = ll_first;
		while ((bool)(ll_index <= ll_last))
		{
			// An empty device id aborts the whole read with -1, and rows already inserted stay in
			// the list.
			if (string.IsNullOrEmpty(list[(int)ll_index].ToString()))
			{
				return new PBLong(-1);
			}
			ls_deviceid = new PBString(list[(int)ll_index].ToString());
			IPBValue[] values = new IPBValue[1] { ll_exists };
			string[] sqlParts = new string[2]
			{
				"select isnull (count (ListID),0) from WorkPoint where ListID = ",
				" "
			};
			DBStatement statement = new DBStatement(new DBStatement(sqlParts, new IPBValue[1] { ls_deviceid }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) });
			PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, statement, new IPBValue[1] { ls_deviceid }, values, new PBDataType[1] { PBDataType.Long }, c__imdesktop.GetCurrentApplication().sqlca);
			ll_exists = (PBLong)values[0];
			// Ids with zero matching WorkPoint rows, or more than one, are skipped without a
			// message.
			if ((bool)(ll_exists == new PBLong(1)))
			{
				ls_location = new PBString("");
				ls_prefix = new PBString("");
				ll_locationid = new PBLong(-1);
				ll_prefixid = new PBLong(-1);
				// InsertRow(0) appends at the end of the list; a result of 0 or less aborts with
				// -1.
				ll_newrow = dw_list.InsertRow(new PBLong(0));
				if ((bool)(ll_newrow <= new PBLong(0)))
				{
					return new PBLong(-1);
				}
				dw_list.SetItem(ll_newrow, new PBString("deviceid"), new PBString(list[(int)ll_index].ToString()));
				// The lookup fills the four ref values, and a failure aborts with -1. A null or
				// empty site name is shown as NOT ASSIGNED.
				if ((bool)(uf_get_location_transprefix(new PBString(list[(int)ll_index].ToString()), ref ll_locationid, ref ls_location, ref ll_prefixid, ref ls_prefix) == new PBBoolean(false)))
				{
					return new PBLong(-1);
				}
				if ((bool)(PBSystem.IsNull((PBAny)ls_location) | ls_location == new PBString("")))
				{
					ls_location = new PBString("NOT ASSIGNED");
				}
				ll_added++;
				// The name is taken from the element after the id, at ll_index + 1. Each new row
				// starts unselected.
				dw_list.SetItem(ll_newrow, new PBString("devicename"), new PBString(list[(int)(ll_index + new PBLong(1))].ToString()));
				dw_list.SetItem(ll_newrow, new PBString("LocationID"), (PBAny)ll_locationid);
				dw_list.SetItem(ll_newrow, new PBString("location"), ls_location);
				dw_list.SetItem(ll_newrow, new PBString("TransPrefixID"), (PBAny)ll_prefixid);
				dw_list.SetItem(ll_newrow, new PBString("transpref"), ls_prefix);
				dw_list.SetItem(ll_newrow, new PBString("selected"), (PBAny)new PBInt(0));
			}
			// Together with the ll_index++ above, this moves the index forward by two, to the next
			// id.
			ll_index++;
			ll_index += new PBLong(1);
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(deviceManager);
		// Returns how many rows this call appended.
		return ll_added;
	}

	// Looks up the site id, site name, prefix id and prefix for one workpoint and returns them
	// through the ref parameters.
	[PBFunction("uf_get_location_transprefix", new string[] { "string", "ref long", "ref string", "ref long", "ref string" }, PBModifier.Public, PBFunctionType.PBUserFunction)]
	public virtual PBBoolean uf_get_location_transprefix(PBString as_work_point_id, ref PBLong al_location_id, ref PBString as_location_name, ref PBLong al_trans_prefix_id, ref PBString as_trans_prefix)
	{
		// The outputs are reset to -1 and "" first, so a blank id returns false with these values
		// in place.
		al_location_id = new PBLong(-1);
		as_location_name = new PBString("");
		al_trans_prefix_id = new PBLong(-1);
		as_trans_prefix = new PBString("");
		if ((bool)PBSystem.IsNull((PBAny)as_work_point_id))
		{
			as_work_point_id = new PBString("");
		}
		as_work_point_id = PBSystem.Trim(as_work_point_id);
		if ((bool)(as_work_point_id == new PBString("")))
		{
			return new PBBoolean(false);
		}
		// values starts with the reset outputs and receives the four selected columns, which are
		// then copied back into the ref parameters. The query follows WorkPoint.ListID to
		// TransPrefix and then to Location.
		IPBValue[] values = new IPBValue[4] { al_location_id, as_location_name, al_trans_prefix_id, as_trans_prefix };
		string[] sqlParts = new string[2]
		{
			"select \"Location\".\"LocationID\",\"Location\".\"Name\",\"TransPrefix\".\"TransPrefixID\",\"TransPrefix\".\"TransPrefix\"     from \"WorkPoint\"    join \"TransPrefix\" on \"TransPrefix\".\"WorkPointID\" = \"WorkPoint\".\"ListID\"    join \"Location\" on \"TransPrefix\".\"LocationID\" = \"Location\".\"LocationID\"    where \"WorkPoint\".\"ListID\" = ",
			" "
		};
		DBStatement statement = new DBStatement(new DBStatement(sqlParts, new IPBValue[1] { as_work_point_id }), new DBOutputVarInfo[4]
		{
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false)
		});
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, statement, new IPBValue[1] { as_work_point_id }, values, new PBDataType[4]
		{
			PBDataType.Long,
			PBDataType.String,
			PBDataType.Long,
			PBDataType.String
		}, c__imdesktop.GetCurrentApplication().sqlca);
		al_location_id = (PBLong)values[0];
		as_location_name = (PBString)values[1];
		al_trans_prefix_id = (PBLong)values[2];
		as_trans_prefix = (PBString)values[3];
		// Only a negative SQLCode is a failure and shows sqlca's SQLErrText; otherwise the
		// function returns true.
		if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))
		{
			PBAppServices.MessageBox(new PBString("Error"), new PBString("Can not receive site name and transaction prefix. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
			return new PBBoolean(false);
		}
		return new PBBoolean(true);
	}

	// Opens the site-change window for the device in row al_row, after checking the row range and
	// whether a license is available.
	[PBFunction("uf_changelocation", new string[] { "long" }, PBModifier.Public, PBFunctionType.PBUserFunction)]
	public virtual PBBoolean uf_changelocation(PBLong al_row)
	{
		PBLong ll_rowcount = PBLong.DefaultValue;
		PBLong ll_locationid = PBLong.DefaultValue;
		PBString ls_deviceid = PBString.DefaultValue;
		PBWindow changeLocationWindow = null;
		ll_rowcount = dw_list.RowCount();
		if ((bool)(ll_rowcount <= new PBLong(0)))
		{
			return new PBBoolean(false);
		}
		// Row 0 or less, or a row past RowCount, returns false without a message.
		if ((bool)(al_row <= new PBLong(0) | ll_rowcount < al_row))
		{
			return new PBBoolean(false);
		}
		ll_locationid = (PBLong)dw_list.GetItemNumber(al_row, new PBString("locationid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
		// A device without a site (locationid 0 or less) needs a free license, so with
		// il_free_licenses at 0 it is refused. A device that already has a site can always be
		// moved.
		if ((bool)(ll_locationid <= new PBLong(0)) && (bool)(il_free_licenses <= new PBLong(0)))
		{
			PBAppServices.MessageBox(new PBString("Attention"), new PBString("There are no free licences available."), new PBIconValue(PBIcon.Exclamation));
			return new PBBoolean(false);
		}
		ls_deviceid = dw_list.GetItemString(al_row, new PBString("deviceid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
		if ((bool)PBSystem.IsNull((PBAny)ls_deviceid))
		{
			ls_deviceid = new PBString("");
		}
		ls_deviceid = PBSystem.Trim(ls_deviceid);
		// Opens w_change_location with the trimmed device id as its parameter and returns true
		// without checking what the window did. The list is not refreshed here.
		PBAppServices.OpenWithParm<PBWindow>(ref changeLocationWindow, ls_deviceid, new PBString("w_change_location"));
		return new PBBoolean(true);
	}

	// Writes the new prefix for the row's device into TransPrefix and stamps
	// TransactionIncrements, without committing; itemchanged commits or rolls back.
	[PBFunction("uf_set_prefix", new string[] { "long", "string" }, PBModifier.Public, PBFunctionType.PBUserFunction)]
	public virtual PBBoolean uf_set_prefix(PBLong row, PBString as_prefix)
	{
		PBString ls_deviceid = PBString.DefaultValue;
		PBString ls_temp_prefix = PBString.DefaultValue;
		PBLong ll_prefix_locationid = PBLong.DefaultValue;
		PBLong[] indices = new PBLong[1] { row };
		ls_deviceid = (PBString)((PBExtObject)dw_list.Object)[new PBString("deviceid"), new PBUInt((ushort)1), new PBUnboundedLongArray(indices), PBBoolean.True];
		IPBValue[] values = new IPBValue[1] { ll_prefix_locationid };
		string[] selectParts = new string[2]
		{
			"select \"TransPrefix\".\"locationid\"     from \"TransPrefix\" left join \"Location\" on \"TransPrefix\".\"LocationID\" = \"Location\".\"LocationID\"    WHERE TRIM (Lower (\"TransPrefix\".\"TransPrefix\"))= TRIM (Lower (",
			"))"
		};
		DBStatement selectStatement = new DBStatement(new DBStatement(selectParts, new IPBValue[1] { as_prefix }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) });
		// Finds the location of an existing prefix with the same name, ignoring case and
		// surrounding spaces. A negative SQLCode fails; SQLCode 100 (not found) becomes -1, so
		// only the rename of the device's own row runs.
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, selectStatement, new IPBValue[1] { as_prefix }, values, new PBDataType[1] { PBDataType.Long }, c__imdesktop.GetCurrentApplication().sqlca);
		ll_prefix_locationid = (PBLong)values[0];
		if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)))
		{
			return new PBBoolean(false);
		}
		if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new PBLong(100)))
		{
			ll_prefix_locationid = new PBLong(-1);
		}
		// If the prefix already exists on a location and has no owner, as uf_validate recorded,
		// the device's current prefix links are cleared and the existing prefix is assigned to the
		// device. Its sync_date is then stamped, and the function returns without the rename
		// below.
		if ((bool)(ll_prefix_locationid > new PBLong(0)))
		{
			if ((bool)c__gf_empty.gf_empty(is_old_workpoint))
			{
				string[] clearParts = new string[2]
				{
					"update \"TransPrefix\"    set \"workpointID\" = null    where TRIM (Lower (\"TransPrefix\".\"workpointID\"))= TRIM (Lower (",
					"))"
				};
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(clearParts, new IPBValue[1] { ls_deviceid }), new IPBValue[1] { ls_deviceid }, c__imdesktop.GetCurrentApplication().sqlca);
				string[] assignParts = new string[3]
				{
					"update \"TransPrefix\"    set \"workpointID\" = ",
					"    where TRIM (Lower (\"TransPrefix\".\"TransPrefix\"))= TRIM (Lower (",
					"))"
				};
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(assignParts, new IPBValue[2] { ls_deviceid, as_prefix }), new IPBValue[2] { ls_deviceid, as_prefix }, c__imdesktop.GetCurrentApplication().sqlca);
				return uf_update_transaction_increments(as_prefix);
			}
			// Otherwise the prefix row at that location is first renamed to the first five
			// characters of gf_uid, which frees the name for the device's own row.
			ls_temp_prefix = PBSystem.Mid(c__gf_uid.gf_uid(), new PBLong(1), new PBLong(5));
			if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)))
			{
				return new PBBoolean(false);
			}
			string[] renameParts = new string[3]
			{
				"update \"TransPrefix\"    SET \"TransPrefix\" = ",
				"    WHERE \"LocationID\" = ",
				" "
			};
			PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(renameParts, new IPBValue[2] { ls_temp_prefix, ll_prefix_locationid }), new IPBValue[2] { ls_temp_prefix, ll_prefix_locationid }, c__imdesktop.GetCurrentApplication().sqlca);
			if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)))
			{
				return new PBBoolean(false);
			}
		}
		// Renames the device's own TransPrefix row, matched by WorkPointID, to the new prefix. A
		// nonzero SQLCode fails the call.
		string[] updateParts = new string[3]
		{
			"update \"TransPrefix\"    SET \"TransPrefix\" = ",
			"    WHERE \"WorkPointID\" = ",
			" "
		};
		PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(updateParts, new IPBValue[2] { as_prefix, ls_deviceid }), new IPBValue[2] { as_prefix, ls_deviceid }, c__imdesktop.GetCurrentApplication().sqlca);
		if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)))
		{
			return new PBBoolean(false);
		}
		// After the rename, stamps sync_date for the new prefix and returns that result.
		return uf_update_transaction_increments(as_prefix);
	}

	// Sets sync_date to the database's current timestamp on the TransactionIncrements row with
	// this prefix. Any nonzero SQLCode returns false.
	[PBFunction("uf_update_transaction_increments", new string[] { "string" }, PBModifier.Public, PBFunctionType.PBUserFunction)]
	public virtual PBBoolean uf_update_transaction_increments(PBString as_prefix)
	{
		string[] sqlParts = new string[2]
		{
			"update \"TransactionIncrements\"    SET \"sync_date\" = current timestamp    WHERE \"Prefix\" = ",
			" "
		};
		PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(sqlParts, new IPBValue[1] { as_prefix }), new IPBValue[1] { as_prefix }, c__imdesktop.GetCurrentApplication().sqlca);
		if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)))
		{
			return new PBBoolean(false);
		}
		return new PBBoolean(true);
	}

	// Removes any filter and returns the full row count, stored in a PBInt and then widened to
	// PBLong.
	[PBFunction("uf_get_used_license_count", new string[] { }, PBModifier.Public, PBFunctionType.PBUserFunction)]
	public virtual PBLong uf_get_used_license_count()
	{
		PBInt li_count = PBInt.DefaultValue;
		dw_list.SetRedraw(new PBBoolean(false));
		dw_list.SetFilter(new PBString(""));
		dw_list.Filter();
		li_count = (PBInt)dw_list.RowCount();
		dw_list.SetRedraw(new PBBoolean(true));
		return (PBLong)li_count;
	}

	// SL-only layout. It hides the site column and its header, widens and shifts the deviceid and
	// devicename columns, moves line l_7 and hides l_4. It also moves the delete button and hides
	// the change-site button. Every change names a DataWindow object, so each of these names must
	// exist in d_device_manager.
	[PBFunction("uf_visualization", new string[] { }, PBModifier.Public, PBFunctionType.PBUserFunction)]
	public virtual PBBoolean uf_visualization()
	{
		((PBExtObject)((PBExtObject)dw_list.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("visible")] = (PBAny)new PBBoolean(false);
		((PBExtObject)((PBExtObject)dw_list.Object)[new PBString("location"), PBBoolean.False].Value)[new PBString("visible")] = (PBAny)new PBBoolean(false);
		((PBExtObject)((PBExtObject)dw_list.Object)[new PBString("deviceid_t"), PBBoolean.False].Value)[new PBString("width")] = (PBAny)new PBInt(780);
		((PBExtObject)((PBExtObject)dw_list.Object)[new PBString("deviceid"), PBBoolean.False].Value)[new PBString("width")] = (PBAny)new PBInt(780);
		((PBExtObject)((PBExtObject)dw_list.Object)[new PBString("devicename_t"), PBBoolean.False].Value)[new PBString("x")] = (PBAny)new PBInt(880);
		((PBExtObject)((PBExtObject)dw_list.Object)[new PBString("devicename_t"), PBBoolean.False].Value)[new PBString("width")] = (PBAny)new PBInt(750);
		((PBExtObject)((PBExtObject)dw_list.Object)[new PBString("devicename"), PBBoolean.False].Value)[new PBString("x")] = (PBAny)new PBInt(880);
		((PBExtObject)((PBExtObject)dw_list.Object)[new PBString("devicename"), PBBoolean.False].Value)[new PBString("width")] = (PBAny)new PBInt(750);
		((PBExtObject)((PBExtObject)dw_list.Object)[new PBString("l_7"), PBBoolean.False].Value)[new PBString("x1")] = (PBAny)new PBInt(867);
		((PBExtObject)((PBExtObject)dw_list.Object)[new PBString("l_7"), PBBoolean.False].Value)[new PBString("x2")] = (PBAny)new PBInt(867);
		((PBExtObject)((PBExtObject)dw_list.Object)[new PBString("l_4"), PBBoolean.False].Value)[new PBString("visible")] = (PBAny)new PBBoolean(false);
		// X 1006 is the same horizontal position as cb_close, one row of buttons higher.
		cb_delete.X = new PBInt(1006);
		cb_changelocation.Visible = new PBBoolean(false);
		PBAny deviceidBackground = ((PBExtObject)((PBExtObject)dw_list.Object)[new PBString("deviceid"), PBBoolean.False].Value)[new PBString("background"), PBBoolean.False];
		((PBExtObject)deviceidBackground.Value)[new PBString("color")] = (PBAny)new PBLong(1073741824);
		PBAny devicenameBackground = ((PBExtObject)((PBExtObject)dw_list.Object)[new PBString("devicename"), PBBoolean.False].Value)[new PBString("background"), PBBoolean.False];
		((PBExtObject)devicenameBackground.Value)[new PBString("color")] = (PBAny)new PBLong(1073741824);
		PBAny transprefBackground = ((PBExtObject)((PBExtObject)dw_list.Object)[new PBString("transpref"), PBBoolean.False].Value)[new PBString("background"), PBBoolean.False];
		((PBExtObject)transprefBackground.Value)[new PBString("color")] = (PBAny)new PBLong(1073741824);
		return new PBBoolean(true);
	}

	// Creates this window's controls and adds them to the window's Control array.
	[PBEvent("create")]
	public override void create()
	{
		PBInt li_upper = PBInt.DefaultValue;
		// The ancestor's create runs first, so its controls already fill the start of Control.
		base.create();
		cb_refresh = (c__cb_refresh)CreateInstance(this, "c__cb_refresh");
		st_freeavailable = (c__st_freeavailable)CreateInstance(this, "c__st_freeavailable");
		st_used_licenses = (c__st_used_licenses)CreateInstance(this, "c__st_used_licenses");
		st_total = (c__st_total)CreateInstance(this, "c__st_total");
		cb_changelocation = (c__cb_changelocation)CreateInstance(this, "c__cb_changelocation");
		st_totallic = (c__st_totallic)CreateInstance(this, "c__st_totallic");
		uo_totalline = (c__uo_totalline)CreateInstance(this, "c__uo_totalline");
		st_freelic = (c__st_freelic)CreateInstance(this, "c__st_freelic");
		st_loc = (c__st_loc)CreateInstance(this, "c__st_loc");
		cbx_selectall = (c__cbx_selectall)CreateInstance(this, "c__cbx_selectall");
		cb_close = (c__cb_close)CreateInstance(this, "c__cb_close");
		cb_delete = (c__cb_delete)CreateInstance(this, "c__cb_delete");
		dw_list = (c__dw_list)CreateInstance(this, "c__dw_list");
		gb_devices = (c__gb_devices)CreateInstance(this, "c__gb_devices");
		gb_licenses = (c__gb_licenses)CreateInstance(this, "c__gb_licenses");
		// The new controls are appended after the ancestor's upper bound. With an upper bound of
		// 2, cb_refresh goes to index 3 and gb_licenses to index 17; each Extend grows the array
		// to the index it writes.
		li_upper = (PBInt)PBSystem.UpperBound((PBAny)(PBArray)Control);
		((PBArray)Control)[Control.Extend((int)((PBLong)li_upper + new PBLong(1)))] = cb_refresh;
		((PBArray)Control)[Control.Extend((int)((PBLong)li_upper + new PBLong(2)))] = st_freeavailable;
		((PBArray)Control)[Control.Extend((int)((PBLong)li_upper + new PBLong(3)))] = st_used_licenses;
		((PBArray)Control)[Control.Extend((int)((PBLong)li_upper + new PBLong(4)))] = st_total;
		((PBArray)Control)[Control.Extend((int)((PBLong)li_upper + new PBLong(5)))] = cb_changelocation;
		((PBArray)Control)[Control.Extend((int)((PBLong)li_upper + new PBLong(6)))] = st_totallic;
		((PBArray)Control)[Control.Extend((int)((PBLong)li_upper + new PBLong(7)))] = uo_totalline;
		((PBArray)Control)[Control.Extend((int)((PBLong)li_upper + new PBLong(8)))] = st_freelic;
		((PBArray)Control)[Control.Extend((int)((PBLong)li_upper + new PBLong(9)))] = st_loc;
		((PBArray)Control)[Control.Extend((int)((PBLong)li_upper + new PBLong(10)))] = cbx_selectall;
		((PBArray)Control)[Control.Extend((int)((PBLong)li_upper + new PBLong(11)))] = cb_close;
		((PBArray)Control)[Control.Extend((int)((PBLong)li_upper + new PBLong(12)))] = cb_delete;
		((PBArray)Control)[Control.Extend((int)((PBLong)li_upper + new PBLong(13)))] = dw_list;
		((PBArray)Control)[Control.Extend((int)((PBLong)li_upper + new PBLong(14)))] = gb_devices;
		((PBArray)Control)[Control.Extend((int)((PBLong)li_upper + new PBLong(15)))] = gb_licenses;
	}

	// Runs the ancestor's destroy first, then destroys each control that create made.
	[PBEvent("destroy")]
	public override void destroy()
	{
		base.destroy();
		((IPBSession)PBSession.CurrentSession).DestroyObject(cb_refresh);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_freeavailable);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_used_licenses);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_total);
		((IPBSession)PBSession.CurrentSession).DestroyObject(cb_changelocation);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_totallic);
		((IPBSession)PBSession.CurrentSession).DestroyObject(uo_totalline);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_freelic);
		((IPBSession)PBSession.CurrentSession).DestroyObject(st_loc);
		((IPBSession)PBSession.CurrentSession).DestroyObject(cbx_selectall);
		((IPBSession)PBSession.CurrentSession).DestroyObject(cb_close);
		((IPBSession)PBSession.CurrentSession).DestroyObject(cb_delete);
		((IPBSession)PBSession.CurrentSession).DestroyObject(dw_list);
		((IPBSession)PBSession.CurrentSession).DestroyObject(gb_devices);
		((IPBSession)PBSession.CurrentSession).DestroyObject(gb_licenses);
	}

	// Sets up the window's icon, title and column options, then defers the first load.
	[PBEvent("open")]
	[PBEventToken(PBEventTokens.pbm_open)]
	public override PBLong open()
	{
		PBString ls_icon = new PBString("main.ico");
		// The icon is main.ico from the executable's folder, which replaces the attribute's plain
		// file name.
		ls_icon = new PBString(System.IO.Path.GetDirectoryName(global::System.Windows.Forms.Application.ExecutablePath)) + new PBString("\\main.ico");
		base.Icon = ls_icon;
		// The title comes from the application's gs_devmanwindowname. The next lines make the
		// selected, devicename and deviceid columns non-resizable and post ue_postopen, so the
		// first refresh runs after open returns.
		base.Title = c__imdesktop.GetCurrentApplication().gs_devmanwindowname;
		((PBExtObject)((PBExtObject)dw_list.Object)[new PBString("selected"), PBBoolean.False].Value)[new PBString("resizeable")] = (PBAny)new PBInt(0);
		((PBExtObject)((PBExtObject)dw_list.Object)[new PBString("devicename"), PBBoolean.False].Value)[new PBString("resizeable")] = (PBAny)new PBInt(0);
		((PBExtObject)((PBExtObject)dw_list.Object)[new PBString("deviceid"), PBBoolean.False].Value)[new PBString("resizeable")] = (PBAny)new PBInt(0);
		((PBSessionBase)PBSession.CurrentSession).PostMethod(this, "ue_postopen", new PBArgument[0]);
		return new PBLong(0);
	}
}
