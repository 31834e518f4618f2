/*
 * Shows transfers between two sites over a date range in a list grouped at level 1, where each
 * group is one transfer. For each transfer and each line, the user picks whether the filled or the
 * received quantity is kept, and can then upload, void or print the transfers. Nested control
 * classes reach the window by casting Parent. The open event gives dw_list its transaction, resets
 * the date and site pickers, records the dates and calls ue_refresh, which retrieves the list.
 * Checkbox clicks in dw_list set ib_changed, ue_refresh clears it and closequery reads it; upload
 * and void each run their SQL in one transaction on the application's sqlca.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using PBDataStore = Sybase.PowerBuilder.PBDataStore;

[PBFieldInfoCollection(new object[] { "Width", 3561, typeof(PBInt), "Height", 2236, typeof(PBInt), "TitleBar", true, typeof(PBBoolean), "Title", "Transfer Discrepancy Report", typeof(PBString), "ControlMenu", true, typeof(PBBoolean), "MinBox", true, typeof(PBBoolean), "MaxBox", true, typeof(PBBoolean), "Resizable", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong), "Icon", "AppIcon!", typeof(PBString), "Center", true, typeof(PBBoolean) })]
[PBGroup("w_transfer_discrepancy_qbml", PBGroupType.Object, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl")]
public partial class c__w_transfer_discrepancy_qbml : PBWindow
{

	// Control fields. Each is created and listed in the Control array in create and freed in
	// destroy, and nested classes reach them through Parent.
	public new c__w_transfer_discrepancy_qbml.c__st_6 st_6;
	public new c__w_transfer_discrepancy_qbml.c__dw_site2 dw_site2;
	public new c__w_transfer_discrepancy_qbml.c__st_5 st_5;
	public new c__w_transfer_discrepancy_qbml.c__cb_6 cb_6;
	public new c__w_transfer_discrepancy_qbml.c__cb_5 cb_5;
	public new c__w_transfer_discrepancy_qbml.c__cb_3 cb_3;
	public new c__w_transfer_discrepancy_qbml.c__dw_list dw_list;
	public new c__w_transfer_discrepancy_qbml.c__cb_2 cb_2;
	public new c__w_transfer_discrepancy_qbml.c__cb_1 cb_1;
	public new c__w_transfer_discrepancy_qbml.c__st_4 st_4;
	public new c__w_transfer_discrepancy_qbml.c__st_3 st_3;
	public new c__w_transfer_discrepancy_qbml.c__em_to em_to;
	public new c__w_transfer_discrepancy_qbml.c__st_2 st_2;
	public new c__w_transfer_discrepancy_qbml.c__st_1 st_1;
	public new c__w_transfer_discrepancy_qbml.c__em_from em_from;
	public new c__w_transfer_discrepancy_qbml.c__cb_4 cb_4;
	public new c__w_transfer_discrepancy_qbml.c__dw_site1 dw_site1;
	// Text of em_from as of the last open or ue_refresh. em_from.modified puts it back when a
	// newly typed start date falls after the end date.
	public PBString is_startdate = PBString.DefaultValue;
	// Text of em_to as of the last open or ue_refresh. em_to.modified puts it back when a new end
	// date is before the start date or after today.
	public PBString is_enddate = PBString.DefaultValue;
	// Set only by dw_list's clicked handler for its three group-level checkbox columns. ue_refresh
	// clears it, and closequery offers to upload only while it is true; itemchanged edits to line
	// checkboxes leave it unchanged.
	public PBBoolean ib_changed = (PBBoolean)false;

	public c__w_transfer_discrepancy_qbml() : base()
	{
		_init();
	}



		// Heading label above the two site pickers.
		[PBFieldInfoCollection(new object[] { "X", 1499, typeof(PBInt), "Y", 40, typeof(PBInt), "Width", 1125, typeof(PBInt), "Height", 60, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Transfers between sites", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]

		public class c__st_6 : PBStaticText 
		{
			private void _init()
			{
				this.X = new PBInt(1499);	// Designer Value
				this.Y = new PBInt(40);	// Designer Value
				this.Width = new PBInt(1125);	// Designer Value
				this.Height = new PBInt(60);	// Designer Value
				TextSize = new PBInt(-10);	// Designer Value
				Weight = new PBInt(400);	// Designer Value
				FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);	// Designer Value
				FontPitch = new PBFontPitchValue(PBFontPitch.Variable);	// Designer Value
				FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);	// Designer Value
				FaceName = new PBString("Tahoma");	// Designer Value
				TextColor = new PBLong(33554432);	// Designer Value
				BackColor = new PBLong(67108864);	// Designer Value
				Text = new PBString("Transfers between sites");	// Designer Value
				Alignment = new PBAlignmentValue(PBAlignment.Left);	// Designer Value
				FocusRectangle = false;	// Designer Value
				OnInitialUpdate();
			}

			public c__st_6() : base()
			{
				 _init();
			}
		}
		
		// Site 2 picker. The location value in its row 1 is the fourth retrieval argument for both
		// the list and the printed report.
		[PBFieldInfoCollection(new object[] { "X", 1495, typeof(PBInt), "Y", 252, typeof(PBInt), "Width", 1125, typeof(PBInt), "Height", 100, typeof(PBInt), "TabOrder", 70, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_locations_dddw", typeof(PBString), "LiveScroll", true, typeof(PBBoolean) })]

		public class c__dw_site2 : PBDataWindow 
		{
			// Puts Site 2 back to the "All" entry and then also resets both date fields;
			// dw_site1's reset does not touch the dates.
			[PBEvent("ue_reset")]
			
			public virtual void ue_reset()
			{
				PBLong ll_rows = PBLong.DefaultValue;
				PBLong ll_row = PBLong.DefaultValue;
				PBDataWindowChild ldwc_locations = (PBDataWindowChild)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(PBDataWindowChild));
				// InsertRow(0) appends an empty row to hold the chosen location; ue_refresh and
				// the print button read that value from row 1.
				ll_row = ((c__w_transfer_discrepancy_qbml)this.Parent).dw_site2.InsertRow(new PBLong(0));
				// GetChild returns -1 when the location column has no dropdown child. In that case
				// the location list is not loaded, but location is still set to "0" below.
				ll_rows = (PBLong)((c__w_transfer_discrepancy_qbml)this.Parent).dw_site2.GetChild<PBDataWindowChild>("location", ref ldwc_locations);
				if ((bool)(ll_rows != -1))
				{
					// The child needs its own transaction before Retrieve, which loads the
					// location list with no arguments.
					ldwc_locations.SetTrans(c__imdesktop.GetCurrentApplication().sqlca);
					ldwc_locations.Retrieve();
					// InsertRow(1) puts the new row before the first retrieved one, so "All" with
					// locationid 0 heads the dropdown. For example, with 4 locations retrieved,
					// All becomes row 1 and the others move to rows 2–5.
					ll_row = ldwc_locations.InsertRow(new PBLong(1));
					ldwc_locations.SetItem(ll_row, "locationid", new PBInt(0));
					ldwc_locations.SetItem(ll_row, "name", "All");
					// SelectRow(0, false) clears the highlight on every child row first, so only
					// the All row ends up current and highlighted.
					ldwc_locations.SelectRow(new PBLong(0), false);
					ldwc_locations.SetRow(ll_row);
					ldwc_locations.ScrollToRow(ll_row);
					ldwc_locations.SelectRow(ll_row, true);
				}
				((c__w_transfer_discrepancy_qbml)this.Parent).dw_site2.SetItem(((c__w_transfer_discrepancy_qbml)this.Parent).dw_site2.GetRow(), "location", "0");
				((c__w_transfer_discrepancy_qbml)this.Parent).em_to.ue_reset();
				((c__w_transfer_discrepancy_qbml)this.Parent).em_from.ue_reset();
			}
		
			private void _init()
			{
				this.X = new PBInt(1495);	// Designer Value
				this.Y = new PBInt(252);	// Designer Value
				this.Width = new PBInt(1125);	// Designer Value
				this.Height = new PBInt(100);	// Designer Value
				TabOrder = new PBInt(70);	// Designer Value
				Title = "none";	// Designer Value
				DataObject = "d_locations_dddw";	// Designer Value
				LiveScroll = true;	// Designer Value
				BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);	// Designer Value
				OnInitialUpdate();
			}

			public c__dw_site2() : base()
			{
				 _init();
			}
		}
		
		// Instruction label above the list.
		[PBFieldInfoCollection(new object[] { "X", 32, typeof(PBInt), "Y", 384, typeof(PBInt), "Width", 1554, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Pick Quantity values that should be uploaded to QuickBooks", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]

		public class c__st_5 : PBStaticText 
		{
			private void _init()
			{
				this.X = new PBInt(32);	// Designer Value
				this.Y = new PBInt(384);	// Designer Value
				this.Width = new PBInt(1554);	// Designer Value
				this.Height = new PBInt(64);	// Designer Value
				TextSize = new PBInt(-10);	// Designer Value
				Weight = new PBInt(400);	// Designer Value
				FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);	// Designer Value
				FontPitch = new PBFontPitchValue(PBFontPitch.Variable);	// Designer Value
				FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);	// Designer Value
				FaceName = new PBString("Tahoma");	// Designer Value
				TextColor = new PBLong(33554432);	// Designer Value
				BackColor = new PBLong(67108864);	// Designer Value
				Text = new PBString("Pick Quantity values that should be uploaded to QuickBooks");	// Designer Value
				FocusRectangle = false;	// Designer Value
				OnInitialUpdate();
			}

			public c__st_5() : base()
			{
				 _init();
			}
		}
		
		// Close button.
		[PBFieldInfoCollection(new object[] { "X", 2807, typeof(PBInt), "Y", 1984, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 90, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Close", typeof(PBString) })]

		public class c__cb_6 : PBCommandButton 
		{
			[PBEventToken(PBEventTokens.pbm_bnclicked)]
			[PBEvent("clicked")]
			public override PBLong clicked()
			{
				// Close raises this window's closequery, which may run the upload or cancel the
				// close while ib_changed is true.
				Sybase.PowerBuilder.Win.PBSystemFunctions.Close((PBWindow)(c__w_transfer_discrepancy_qbml)this.Parent);
				return (PBLong)new PBInt(0);
			}
		
			private void _init()
			{
				this.X = new PBInt(2807);	// Designer Value
				this.Y = new PBInt(1984);	// Designer Value
				this.Width = new PBInt(402);	// Designer Value
				this.Height = new PBInt(112);	// Designer Value
				TabOrder = new PBInt(90);	// Designer Value
				TextSize = new PBInt(-10);	// Designer Value
				Weight = new PBInt(400);	// Designer Value
				FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);	// Designer Value
				FontPitch = new PBFontPitchValue(PBFontPitch.Variable);	// Designer Value
				FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);	// Designer Value
				FaceName = new PBString("Tahoma");	// Designer Value
				Text = new PBString("Close");	// Designer Value
				this.ClickedEvent += clicked;
				OnInitialUpdate();
			}

			public c__cb_6() : base()
			{
				 _init();
			}
		}
		
		// Print button; prints the report for the current filters without using dw_list's rows.
		[PBFieldInfoCollection(new object[] { "X", 2030, typeof(PBInt), "Y", 1984, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Print Report", typeof(PBString) })]

		public class c__cb_5 : PBCommandButton 
		{
			[PBEventToken(PBEventTokens.pbm_bnclicked)]
			[PBEvent("clicked")]
			public override PBLong clicked()
			{
				PBLong ll_rows = PBLong.DefaultValue;
				PBLong li_print_handle = PBLong.DefaultValue;
				c__uo_datastore lds_pd;
				// The datastore gets the same four arguments as the list: the two dates taken from
				// the edit masks' current text (not is_startdate or is_enddate), then each site's
				// row 1 location parsed to a long. Unlike ue_refresh, no Site 1 versus Site 2
				// check is made here.
				lds_pd = (c__uo_datastore)CreateInstance(typeof(c__uo_datastore));
				lds_pd.DataObject = "d_view_transfer_discrepancy_qbml";
				lds_pd.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
				ll_rows = lds_pd.Retrieve(PBSystemFunctions.Date(((PBMultiLineEdit)((c__w_transfer_discrepancy_qbml)this.Parent).em_from).Text), PBSystemFunctions.Date(((PBMultiLineEdit)((c__w_transfer_discrepancy_qbml)this.Parent).em_to).Text), PBSystemFunctions.Long(((c__w_transfer_discrepancy_qbml)this.Parent).dw_site1.GetItemString(new PBLong(1), "location", new PBDWBufferValue(PBDWBuffer.Primary), false)), PBSystemFunctions.Long(((c__w_transfer_discrepancy_qbml)this.Parent).dw_site2.GetItemString(new PBLong(1), "location", new PBDWBufferValue(PBDWBuffer.Primary), false)));
				// Retrieve returns -1 on error and 0 when no rows match, so both cases get the
				// same warning. The datastore is destroyed on this exit and on every later one.
				if ((bool)(ll_rows < new PBInt(1)))
				{
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("There is no data to print!"));
					((IPBSession)PBSession.CurrentSession).DestroyObject(lds_pd);
					return (PBLong)new PBInt(0);
				}
				// RowCount is tested again after Retrieve, with the same message and cleanup.
				if ((bool)(lds_pd.RowCount() < new PBInt(1)))
				{
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("There is no data to print!"));
					((IPBSession)PBSession.CurrentSession).DestroyObject(lds_pd);
					return (PBLong)new PBInt(0);
				}
				// The true argument asks for the print dialog. A negative job handle ends the
				// event without printing or any message.
				li_print_handle = PBSystemFunctions.PrintOpen(new PBString("Transfer Discrepancy"), new PBBoolean(true));
				if ((bool)(li_print_handle < new PBInt(0)))
				{
					((IPBSession)PBSession.CurrentSession).DestroyObject(lds_pd);
					return (PBLong)new PBInt(0);
				}
				// PrintDataWindow sends the datastore's rows to the open job, and PrintClose then
				// ends the job before the datastore is freed.
				ll_rows = (PBLong)PBSystemFunctions.PrintDataWindow(li_print_handle, (PBDataStore)lds_pd);
				PBSystemFunctions.PrintClose(li_print_handle);
				((IPBSession)PBSession.CurrentSession).DestroyObject(lds_pd);
				return (PBLong)new PBInt(0);
			}
		
			private void _init()
			{
				this.X = new PBInt(2030);	// Designer Value
				this.Y = new PBInt(1984);	// Designer Value
				this.Width = new PBInt(402);	// Designer Value
				this.Height = new PBInt(112);	// Designer Value
				TabOrder = new PBInt(80);	// Designer Value
				TextSize = new PBInt(-10);	// Designer Value
				Weight = new PBInt(400);	// Designer Value
				FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);	// Designer Value
				FontPitch = new PBFontPitchValue(PBFontPitch.Variable);	// Designer Value
				FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);	// Designer Value
				FaceName = new PBString("Tahoma");	// Designer Value
				Text = new PBString("Print Report");	// Designer Value
				this.ClickedEvent += clicked;
				OnInitialUpdate();
			}

			public c__cb_5() : base()
			{
				 _init();
			}
		}
		
		// Upload button; the confirmation and all checks happen in uf_upload_transfer.
		[PBFieldInfoCollection(new object[] { "X", 247, typeof(PBInt), "Y", 1984, typeof(PBInt), "Width", 663, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 60, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Upload Transfers to Qb", typeof(PBString) })]

		public class c__cb_3 : PBCommandButton 
		{
			[PBEvent("clicked")]
			[PBEventToken(PBEventTokens.pbm_bnclicked)]
			public override PBLong clicked()
			{
				((c__w_transfer_discrepancy_qbml)this.Parent).uf_upload_transfer();
				return (PBLong)new PBInt(0);
			}
		
			private void _init()
			{
				this.X = new PBInt(247);	// Designer Value
				this.Y = new PBInt(1984);	// Designer Value
				this.Width = new PBInt(663);	// Designer Value
				this.Height = new PBInt(112);	// Designer Value
				TabOrder = new PBInt(60);	// Designer Value
				TextSize = new PBInt(-10);	// Designer Value
				Weight = new PBInt(400);	// Designer Value
				FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);	// Designer Value
				FontPitch = new PBFontPitchValue(PBFontPitch.Variable);	// Designer Value
				FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);	// Designer Value
				FaceName = new PBString("Tahoma");	// Designer Value
				Text = new PBString("Upload Transfers to Qb");	// Designer Value
				this.ClickedEvent += clicked;
				OnInitialUpdate();
			}

			public c__cb_3() : base()
			{
				 _init();
			}
		}
		
		// Transfer list. Each group's first row carries the transfer-level checkboxes cb_transfer,
		// cb_item_header and cb_recv_item_header. Every row carries cb_item, meaning the filled
		// quantity is kept, and cb_recv_item, meaning the received quantity is kept.
		[PBFieldInfoCollection(new object[] { "X", 32, typeof(PBInt), "Y", 464, typeof(PBInt), "Width", 3470, typeof(PBInt), "Height", 1488, typeof(PBInt), "TabOrder", 50, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_transfer_discrepancy_qbml", typeof(PBString), "VScrollBar", true, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean) })]

		public class c__dw_list : PBDataWindow 
		{
			// Reacts only to clicks on cb_transfer, cb_item_header and cb_recv_item_header,
			// matched by the clicked object's name. Values are written with SetItem, which does
			// not raise itemchanged.
			[PBEventToken(PBEventTokens.pbm_dwnlbuttonclk)]
			[PBEvent("clicked")]
			public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
			{
				PBLong il_row = PBLong.DefaultValue;
				PBLong ll_us_row = PBLong.DefaultValue;
				PBLong ll_recv = PBLong.DefaultValue;
				// Toggles only this row's transfer flag, which uf_upload_transfer and the Void
				// button read.
				if ((bool)(PBSystemFunctions.String(((PBExtObject)dwo)["name", PBBoolean.True]) == new PBString("cb_transfer")))
				{
					((c__w_transfer_discrepancy_qbml)this.Parent).uf_toggle_checkbox(row, "cb_transfer");
					((c__w_transfer_discrepancy_qbml)this.Parent).ib_changed = (PBBoolean)true;
				}
				if ((bool)(PBSystemFunctions.String(((PBExtObject)dwo)["name", PBBoolean.True]) == new PBString("cb_item_header")))
				{
					// The header's old value is read before toggling, so ll_recv = 0 means the
					// header is now being ticked.
					ll_recv = (PBLong)this.GetItemNumber(row, "cb_item_header");
					((c__w_transfer_discrepancy_qbml)this.Parent).uf_toggle_checkbox(row, "cb_item_header");
					// The filled and received headers exclude each other, so clicking the filled
					// header always clears the received one.
					this.SetItem(row, "cb_recv_item_header", new PBInt(0));
					// FindGroupChange(row+1, 1) gives the first row of the next group, or 0 when
					// this is the last group. For example, clicking row 5 of a group spanning rows
					// 5–8 gives 9, so the loop below covers rows 5 to 8. With 0 it runs on to
					// RowCount.
					ll_us_row = this.FindGroupChange(row + new PBInt(1), new PBInt(1));
					il_row = row;
					while ((bool)(il_row <= this.RowCount()))
					{
						// Stops at the next group's first row, unless ll_us_row is 0, in which
						// case only RowCount ends the loop.
						if (!(bool)(il_row < ll_us_row | ll_us_row == new PBInt(0)))
						{
							break;
						}
						// Ticking the header sets cb_item on every row of the group and clears
						// cb_recv_item. Unticking clears cb_item only and leaves cb_recv_item as
						// it was.
						if ((bool)(ll_recv == new PBInt(0)))
						{
							this.SetItem(il_row, "cb_item", new PBInt(1));
							this.SetItem(il_row, "cb_recv_item", new PBInt(0));
						}
						else
						{
							this.SetItem(il_row, "cb_item", new PBInt(0));
						}
						il_row = il_row + new PBInt(1);
					}
					((c__w_transfer_discrepancy_qbml)this.Parent).ib_changed = (PBBoolean)true;
				}
				if ((bool)(PBSystemFunctions.String(((PBExtObject)dwo)["name", PBBoolean.True]) == new PBString("cb_recv_item_header")))
				{
					// Mirrors the filled-header branch with the column roles swapped. Here the
					// filled header is cleared before the toggle, and the old value is again read
					// first.
					ll_recv = (PBLong)this.GetItemNumber(row, "cb_recv_item_header");
					this.SetItem(row, "cb_item_header", new PBInt(0));
					((c__w_transfer_discrepancy_qbml)this.Parent).uf_toggle_checkbox(row, "cb_recv_item_header");
					ll_us_row = this.FindGroupChange(row + new PBInt(1), new PBInt(1));
					il_row = row;
					while ((bool)(il_row <= this.RowCount()))
					{
						if (!(bool)(il_row < ll_us_row | ll_us_row == new PBInt(0)))
						{
							break;
						}
						// Ticking sets cb_recv_item on every row of the group and clears cb_item.
						// Unticking clears cb_recv_item only.
						if ((bool)(ll_recv == new PBInt(0)))
						{
							this.SetItem(il_row, "cb_recv_item", new PBInt(1));
							this.SetItem(il_row, "cb_item", new PBInt(0));
						}
						else
						{
							this.SetItem(il_row, "cb_recv_item", new PBInt(0));
						}
						il_row = il_row + new PBInt(1);
					}
					((c__w_transfer_discrepancy_qbml)this.Parent).ib_changed = (PBBoolean)true;
				}
				return (PBLong)new PBInt(0);
			}
		
			// Keeps a group's headers in step when a line checkbox is edited. data holds the new
			// value as text, not yet stored in the row, so the scan compares other rows against
			// data rather than against the row itself.
			[PBEvent("itemchanged")]
			[PBEventToken(PBEventTokens.pbm_dwnitemchange)]
			public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
			{
				PBLong ll_group_end = PBLong.DefaultValue;
				PBLong ll_trav = PBLong.DefaultValue;
				PBLong ll_group_start = PBLong.DefaultValue;
				PBBoolean lb_diff = PBBoolean.DefaultValue;
				// uf_find_next_group gives the next group's first row, and uf_find_group_header
				// walks back from it to this group's first row. For example, row 7 in a group of
				// rows 5–8 gives an end of 9 and a start of 5. In the last group both come back as
				// 0, and the scan below does nothing.
				ll_group_end = ((c__w_transfer_discrepancy_qbml)this.Parent).uf_find_next_group(row);
				ll_group_start = ((c__w_transfer_discrepancy_qbml)this.Parent).uf_find_group_header(ll_group_end);
				if ((bool)(PBSystemFunctions.String(((PBExtObject)dwo)["name", PBBoolean.True]) == new PBString("cb_recv_item")))
				{
					// A row cannot keep both quantities. Any edit of cb_recv_item clears cb_item
					// on the same row when that is 1.
					if ((bool)(this.GetItemNumber(row, "cb_item") == new PBInt(1)))
					{
						((c__w_transfer_discrepancy_qbml)this.Parent).uf_toggle_checkbox(row, "cb_item");
					}
					// Scans the group's rows after its first row, skipping the edited row, for any
					// cb_recv_item that differs from the new value. For example, in group 5–8,
					// ticking row 7 while rows 6 and 8 are already 1 leaves lb_diff false.
					ll_trav = ll_group_start + new PBInt(1);
					while ((bool)(ll_trav <= ll_group_end - new PBInt(1)))
					{
						if ((bool)(this.GetItemNumber(ll_trav, "cb_recv_item") != PBSystemFunctions.Long(data) & ll_trav != row))
						{
							lb_diff = (PBBoolean)true;
							break;
						}
						ll_trav = ll_trav + new PBInt(1);
					}
					// Unticking any line clears the received header. Ticking sets it only when
					// every scanned row already matched, and always clears the filled header.
					if ((bool)(PBSystemFunctions.Long(data) == new PBInt(0)))
					{
						this.SetItem(ll_group_start, "cb_recv_item_header", new PBInt(0));
					}
					else
					{
						if ((bool)!lb_diff)
						{
							this.SetItem(ll_group_start, "cb_recv_item_header", PBSystemFunctions.Long(data));
						}
						this.SetItem(ll_group_start, "cb_item_header", new PBInt(0));
					}
				}
				// Editing cb_item on a row whose cb_recv_item is 1 clears that box and the group's
				// received header. The filled header is not recomputed here.
				if ((bool)(PBSystemFunctions.String(((PBExtObject)dwo)["name", PBBoolean.True]) == new PBString("cb_item")) && (bool)(this.GetItemNumber(row, "cb_recv_item") == new PBInt(1)))
				{
					((c__w_transfer_discrepancy_qbml)this.Parent).uf_toggle_checkbox(row, "cb_recv_item");
					this.SetItem(ll_group_start, "cb_recv_item_header", new PBInt(0));
				}
				return (PBLong)new PBInt(0);
			}
		
			// Opens w_view_invoice for the double-clicked row's transfer in mode
			// "Transfer;Receive". Double-clicks that land on no row (row 0 or less) do nothing.
			[PBEvent("doubleclicked")]
			[PBEventToken(PBEventTokens.pbm_dwnlbuttondblclk)]
			public override PBLong doubleclicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
			{
				PBWindow w_view_invoice = null;
				c__st_param lc_param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
				if ((bool)(row <= new PBInt(0)))
				{
					return (PBLong)new PBInt(0);
				}
				// Reads the row's transfer_listid through the Object property and passes it in the
				// parameter object.
				lc_param.list_id = (PBString)((PBExtObject)this.Object)["transfer_listid", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {row}), PBBoolean.True];
				lc_param.mode = "Transfer;Receive";
				Sybase.PowerBuilder.Win.PBSystemFunctions.OpenWithParm(ref w_view_invoice, lc_param, "w_view_invoice");
				return (PBLong)new PBInt(0);
			}
		
			private void _init()
			{
				this.X = new PBInt(32);	// Designer Value
				this.Y = new PBInt(464);	// Designer Value
				this.Width = new PBInt(3470);	// Designer Value
				this.Height = new PBInt(1488);	// Designer Value
				TabOrder = new PBInt(50);	// Designer Value
				Title = "none";	// Designer Value
				DataObject = "d_transfer_discrepancy_qbml";	// Designer Value
				VScrollBar = true;	// Designer Value
				LiveScroll = true;	// Designer Value
				BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);	// Designer Value
				this.ClickedEvent += clicked;
				this.ItemChangedEvent += itemchanged;
				this.DoubleClickedEvent += doubleclicked;
				OnInitialUpdate();
			}

			public c__dw_list() : base()
			{
				 _init();
			}
		}
		
		// Reset button: returns both sites to All and the dates to yesterday and today without
		// retrieving again. dw_site2.ue_reset already resets the dates, so they are set twice.
		[PBFieldInfoCollection(new object[] { "X", 3054, typeof(PBInt), "Y", 112, typeof(PBInt), "Width", 357, typeof(PBInt), "Height", 100, typeof(PBInt), "TabOrder", 50, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Reset", typeof(PBString) })]

		public class c__cb_2 : PBCommandButton 
		{
			[PBEventToken(PBEventTokens.pbm_bnclicked)]
			[PBEvent("clicked")]
			public override PBLong clicked()
			{
				((c__w_transfer_discrepancy_qbml)this.Parent).dw_site1.ue_reset();
				((c__w_transfer_discrepancy_qbml)this.Parent).dw_site2.ue_reset();
				((c__w_transfer_discrepancy_qbml)this.Parent).em_to.ue_reset();
				((c__w_transfer_discrepancy_qbml)this.Parent).em_from.ue_reset();
				return (PBLong)new PBInt(0);
			}
		
			private void _init()
			{
				this.X = new PBInt(3054);	// Designer Value
				this.Y = new PBInt(112);	// Designer Value
				this.Width = new PBInt(357);	// Designer Value
				this.Height = new PBInt(100);	// Designer Value
				TabOrder = new PBInt(50);	// Designer Value
				TextSize = new PBInt(-10);	// Designer Value
				Weight = new PBInt(400);	// Designer Value
				FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);	// Designer Value
				FontPitch = new PBFontPitchValue(PBFontPitch.Variable);	// Designer Value
				FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);	// Designer Value
				FaceName = new PBString("Tahoma");	// Designer Value
				Text = new PBString("Reset");	// Designer Value
				this.ClickedEvent += clicked;
				OnInitialUpdate();
			}

			public c__cb_2() : base()
			{
				 _init();
			}
		}
		
		// Refresh button; ue_refresh checks the sites and retrieves with the dates currently
		// shown.
		[PBFieldInfoCollection(new object[] { "X", 2665, typeof(PBInt), "Y", 112, typeof(PBInt), "Width", 338, typeof(PBInt), "Height", 100, typeof(PBInt), "TabOrder", 40, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Refresh", typeof(PBString) })]

		public class c__cb_1 : PBCommandButton 
		{
			[PBEventToken(PBEventTokens.pbm_bnclicked)]
			[PBEvent("clicked")]
			public override PBLong clicked()
			{
				((c__w_transfer_discrepancy_qbml)this.Parent).ue_refresh();
				return (PBLong)new PBInt(0);
			}
		
			private void _init()
			{
				this.X = new PBInt(2665);	// Designer Value
				this.Y = new PBInt(112);	// Designer Value
				this.Width = new PBInt(338);	// Designer Value
				this.Height = new PBInt(100);	// Designer Value
				TabOrder = new PBInt(40);	// Designer Value
				TextSize = new PBInt(-10);	// Designer Value
				Weight = new PBInt(400);	// Designer Value
				FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);	// Designer Value
				FontPitch = new PBFontPitchValue(PBFontPitch.Variable);	// Designer Value
				FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);	// Designer Value
				FaceName = new PBString("Tahoma");	// Designer Value
				Text = new PBString("Refresh");	// Designer Value
				this.ClickedEvent += clicked;
				OnInitialUpdate();
			}

			public c__cb_1() : base()
			{
				 _init();
			}
		}
		
		// Label for the Site 2 picker.
		[PBFieldInfoCollection(new object[] { "X", 1298, typeof(PBInt), "Y", 260, typeof(PBInt), "Width", 197, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Site 2:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]

		public class c__st_4 : PBStaticText 
		{
			private void _init()
			{
				this.X = new PBInt(1298);	// Designer Value
				this.Y = new PBInt(260);	// Designer Value
				this.Width = new PBInt(197);	// Designer Value
				this.Height = new PBInt(64);	// Designer Value
				TextSize = new PBInt(-10);	// Designer Value
				Weight = new PBInt(400);	// Designer Value
				FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);	// Designer Value
				FontPitch = new PBFontPitchValue(PBFontPitch.Variable);	// Designer Value
				FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);	// Designer Value
				FaceName = new PBString("Tahoma");	// Designer Value
				TextColor = new PBLong(33554432);	// Designer Value
				BackColor = new PBLong(67108864);	// Designer Value
				Text = new PBString("Site 2:");	// Designer Value
				FocusRectangle = false;	// Designer Value
				OnInitialUpdate();
			}

			public c__st_4() : base()
			{
				 _init();
			}
		}
		
		// Label for the Site 1 picker.
		[PBFieldInfoCollection(new object[] { "X", 1298, typeof(PBInt), "Y", 132, typeof(PBInt), "Width", 197, typeof(PBInt), "Height", 60, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Site 1:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]

		public class c__st_3 : PBStaticText 
		{
			private void _init()
			{
				this.X = new PBInt(1298);	// Designer Value
				this.Y = new PBInt(132);	// Designer Value
				this.Width = new PBInt(197);	// Designer Value
				this.Height = new PBInt(60);	// Designer Value
				TextSize = new PBInt(-10);	// Designer Value
				Weight = new PBInt(400);	// Designer Value
				FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);	// Designer Value
				FontPitch = new PBFontPitchValue(PBFontPitch.Variable);	// Designer Value
				FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);	// Designer Value
				FaceName = new PBString("Tahoma");	// Designer Value
				TextColor = new PBLong(33554432);	// Designer Value
				BackColor = new PBLong(67108864);	// Designer Value
				Text = new PBString("Site 1:");	// Designer Value
				FocusRectangle = false;	// Designer Value
				OnInitialUpdate();
			}

			public c__st_3() : base()
			{
				 _init();
			}
		}
		
		[PBFieldInfoCollection(new object[] { "X", 869, typeof(PBInt), "Y", 124, typeof(PBInt), "Width", 411, typeof(PBInt), "Height", 92, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Text", "none", typeof(PBString), "Mask", "dd-MMM-yy", typeof(PBString), "DropDownCalendar", true, typeof(PBBoolean) })]

		public partial class c__em_to : PBEditMask 
		{
			// Defaults the end date to today, formatted to match the dd-MMM-yy mask.
			[PBEvent("ue_reset")]
			public virtual void ue_reset()
			{
				Text = PBSystemFunctions.String(PBSystemFunctions.Today(), "dd-MMM-yy");
			}
			
			[PBEvent("modified")]
			[PBEventToken(PBEventTokens.pbm_enmodified)]
			public override PBLong modified()
			{
				// When the typed end date is earlier than em_from's date, the text goes back to
				// is_enddate. For example, a start one day after the new end triggers the error.
				if ((bool)(PBSystemFunctions.Date(((PBMultiLineEdit)((c__w_transfer_discrepancy_qbml)this.Parent).em_from).Text) > PBSystemFunctions.Date(Text)))
				{
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("End date cannot be before start date."), new PBIconValue(PBIcon.Exclamation));
					Text = ((c__w_transfer_discrepancy_qbml)this.Parent).is_enddate;
				}
				// This runs after the first check, so it tests the possibly restored text. An end
				// date later than today is also put back to is_enddate.
				if ((bool)(PBSystemFunctions.Today() < PBSystemFunctions.Date(Text)))
				{
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("End date cannot be in the future."), new PBIconValue(PBIcon.Exclamation));
					Text = ((c__w_transfer_discrepancy_qbml)this.Parent).is_enddate;
				}
				return (PBLong)new PBInt(0);
			}
		
			public c__em_to() : base() {
				_init();
			}
		}
		
		// Label between the two date fields.
		[PBFieldInfoCollection(new object[] { "X", 791, typeof(PBInt), "Y", 140, typeof(PBInt), "Width", 69, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "to", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]

		public class c__st_2 : PBStaticText 
		{
			private void _init()
			{
				this.X = new PBInt(791);	// Designer Value
				this.Y = new PBInt(140);	// Designer Value
				this.Width = new PBInt(69);	// Designer Value
				this.Height = new PBInt(64);	// Designer Value
				TextSize = new PBInt(-10);	// Designer Value
				Weight = new PBInt(400);	// Designer Value
				FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);	// Designer Value
				FontPitch = new PBFontPitchValue(PBFontPitch.Variable);	// Designer Value
				FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);	// Designer Value
				FaceName = new PBString("Tahoma");	// Designer Value
				TextColor = new PBLong(33554432);	// Designer Value
				BackColor = new PBLong(67108864);	// Designer Value
				Text = new PBString("to");	// Designer Value
				FocusRectangle = false;	// Designer Value
				OnInitialUpdate();
			}

			public c__st_2() : base()
			{
				 _init();
			}
		}
		
		// Label before the start date field.
		[PBFieldInfoCollection(new object[] { "X", 37, typeof(PBInt), "Y", 132, typeof(PBInt), "Width", 320, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Dates from", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]

		public class c__st_1 : PBStaticText 
		{
			private void _init()
			{
				this.X = new PBInt(37);	// Designer Value
				this.Y = new PBInt(132);	// Designer Value
				this.Width = new PBInt(320);	// Designer Value
				this.Height = new PBInt(64);	// Designer Value
				TextSize = new PBInt(-10);	// Designer Value
				Weight = new PBInt(400);	// Designer Value
				FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);	// Designer Value
				FontPitch = new PBFontPitchValue(PBFontPitch.Variable);	// Designer Value
				FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);	// Designer Value
				FaceName = new PBString("Tahoma");	// Designer Value
				TextColor = new PBLong(33554432);	// Designer Value
				BackColor = new PBLong(67108864);	// Designer Value
				Text = new PBString("Dates from");	// Designer Value
				FocusRectangle = false;	// Designer Value
				OnInitialUpdate();
			}

			public c__st_1() : base()
			{
				 _init();
			}
		}
		
		[PBFieldInfoCollection(new object[] { "X", 361, typeof(PBInt), "Y", 124, typeof(PBInt), "Width", 411, typeof(PBInt), "Height", 92, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Text", "none", typeof(PBString), "Mask", "dd-MMM-yy", typeof(PBString), "DropDownCalendar", true, typeof(PBBoolean) })]

		public partial class c__em_from : PBEditMask 
		{
			// Defaults the start date to yesterday via RelativeDate(Today, -1), so after a reset
			// the range covers yesterday and today.
			[PBEvent("ue_reset")]
			public virtual void ue_reset()
			{
				Text = PBSystemFunctions.String(PBSystemFunctions.RelativeDate(PBSystemFunctions.Today(), new PBInt(-1)), "dd-MMM-yy");
			}
			
			[PBEvent("modified")]
			[PBEventToken(PBEventTokens.pbm_enmodified)]
			public override PBLong modified()
			{
				// The start date is checked only against em_to. A start after the end puts back
				// is_startdate, and there is no future-date test here.
				if ((bool)(PBSystemFunctions.Date(((PBMultiLineEdit)((c__w_transfer_discrepancy_qbml)this.Parent).em_to).Text) < PBSystemFunctions.Date(Text)))
				{
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Start date cannot be after end date."), new PBIconValue(PBIcon.Exclamation));
					Text = ((c__w_transfer_discrepancy_qbml)this.Parent).is_startdate;
				}
				return (PBLong)new PBInt(0);
			}
		
			public c__em_from() : base() {
				_init();
			}
		}
		
		// Void Transfer button: reverses the stock effect of every ticked transfer in one
		// transaction, then reloads.
		[PBFieldInfoCollection(new object[] { "X", 1239, typeof(PBInt), "Y", 1980, typeof(PBInt), "Width", 411, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 70, typeof(PBInt), "BringToTop", true, typeof(PBBoolean), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Void Transfer", typeof(PBString) })]

		public class c__cb_4 : PBCommandButton 
		{
			[PBEvent("clicked")]
			[PBEventToken(PBEventTokens.pbm_bnclicked)]
			public override PBLong clicked()
			{
				PBLong i = PBLong.DefaultValue;
				PBLong ll_row = PBLong.DefaultValue;
				// Find returns the first row with cb_transfer = 1, or 0 when none is ticked, in
				// which case a warning is shown and nothing runs.
				ll_row = ((c__w_transfer_discrepancy_qbml)this.Parent).dw_list.Find("cb_transfer = 1", new PBInt(0), ((c__w_transfer_discrepancy_qbml)this.Parent).dw_list.RowCount());
				if ((bool)(ll_row <= new PBInt(0)))
				{
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("Please select transfers to be voided!"));
					return (PBLong)new PBInt(0);
				}
				// Every void shares this transaction, which is committed only after all ticked
				// rows succeed.
				c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
				i = ll_row;
				// Walks from the first ticked row to the end. uf_void_transfer asks for
				// confirmation on each call, and a Cancel there counts as success, so the loop
				// goes on.
				while ((bool)(i <= ((c__w_transfer_discrepancy_qbml)this.Parent).dw_list.RowCount()))
				{
					// && short-circuits, so uf_void_transfer runs only for ticked rows. A false
					// return rolls back the voids already done for earlier rows as well.
					if ((bool)(((c__w_transfer_discrepancy_qbml)this.Parent).dw_list.GetItemNumber(i, "cb_transfer") == new PBInt(1)) && (bool)!((c__w_transfer_discrepancy_qbml)this.Parent).uf_void_transfer(i))
					{
						c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
						Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Can not void transfer"));
						return (PBLong)new PBInt(0);
					}
					i = i + new PBInt(1);
				}
				// After the commit, ue_refresh retrieves the list again and clears ib_changed.
				c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
				((c__w_transfer_discrepancy_qbml)this.Parent).ue_refresh();
				return (PBLong)new PBInt(0);
			}
		
			private void _init()
			{
				this.X = new PBInt(1239);	// Designer Value
				this.Y = new PBInt(1980);	// Designer Value
				this.Width = new PBInt(411);	// Designer Value
				this.Height = new PBInt(112);	// Designer Value
				TabOrder = new PBInt(70);	// Designer Value
				BringToTop = true;	// Designer Value
				TextSize = new PBInt(-10);	// Designer Value
				Weight = new PBInt(400);	// Designer Value
				FontCharSet = new PBFontCharSetValue(PBFontCharSet.Ansi);	// Designer Value
				FontPitch = new PBFontPitchValue(PBFontPitch.Variable);	// Designer Value
				FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);	// Designer Value
				FaceName = new PBString("Tahoma");	// Designer Value
				Text = new PBString("Void Transfer");	// Designer Value
				this.ClickedEvent += clicked;
				OnInitialUpdate();
			}

			public c__cb_4() : base()
			{
				 _init();
			}
		}
		
		// Site 1 picker. The location value in its row 1 is the third retrieval argument for the
		// list and the report.
		[PBFieldInfoCollection(new object[] { "X", 1495, typeof(PBInt), "Y", 120, typeof(PBInt), "Width", 1125, typeof(PBInt), "Height", 100, typeof(PBInt), "TabOrder", 60, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_locations_dddw", typeof(PBString), "LiveScroll", true, typeof(PBBoolean) })]

		public class c__dw_site1 : PBDataWindow 
		{
			// Same steps as dw_site2's reset, but it first gives this DataWindow itself the sqlca
			// transaction and leaves the date fields alone.
			[PBEvent("ue_reset")]
			public virtual void ue_reset()
			{
				PBLong ll_rows = PBLong.DefaultValue;
				PBLong ll_row = PBLong.DefaultValue;
				PBDataWindowChild ldwc_locations = (PBDataWindowChild)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(PBDataWindowChild));
				((c__w_transfer_discrepancy_qbml)this.Parent).dw_site1.SetTrans(c__imdesktop.GetCurrentApplication().sqlca);
				ll_row = ((c__w_transfer_discrepancy_qbml)this.Parent).dw_site1.InsertRow(new PBLong(0));
				ll_rows = (PBLong)((c__w_transfer_discrepancy_qbml)this.Parent).dw_site1.GetChild<PBDataWindowChild>("location", ref ldwc_locations);
				if ((bool)(ll_rows != -1))
				{
					ldwc_locations.SetTrans(c__imdesktop.GetCurrentApplication().sqlca);
					ldwc_locations.Retrieve();
					ll_row = ldwc_locations.InsertRow(new PBLong(1));
					ldwc_locations.SetItem(ll_row, "locationid", new PBInt(0));
					ldwc_locations.SetItem(ll_row, "name", "All");
					ldwc_locations.SelectRow(new PBLong(0), false);
					ldwc_locations.SetRow(ll_row);
					ldwc_locations.ScrollToRow(ll_row);
					ldwc_locations.SelectRow(ll_row, true);
				}
				((c__w_transfer_discrepancy_qbml)this.Parent).dw_site1.SetItem(((c__w_transfer_discrepancy_qbml)this.Parent).dw_site1.GetRow(), "location", "0");
			}
		
			private void _init()
			{
				this.X = new PBInt(1495);	// Designer Value
				this.Y = new PBInt(120);	// Designer Value
				this.Width = new PBInt(1125);	// Designer Value
				this.Height = new PBInt(100);	// Designer Value
				TabOrder = new PBInt(60);	// Designer Value
				Title = "none";	// Designer Value
				DataObject = "d_locations_dddw";	// Designer Value
				LiveScroll = true;	// Designer Value
				BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);	// Designer Value
				OnInitialUpdate();
			}

			public c__dw_site1() : base()
			{
				 _init();
			}
		}
		
		// Confirms pending site edits, rejects two equal specific sites, records the dates and
		// retrieves the list.
		[PBEvent("ue_refresh")]
		public virtual void ue_refresh()
		{
			PBString ls_site1 = PBString.DefaultValue;
			PBString ls_site2 = PBString.DefaultValue;
			// AcceptText returns 1 only when the pending edit passes validation. Any other result
			// ends the refresh with the old rows still shown.
			if ((bool)(dw_site1.AcceptText() != new PBInt(1)))
			{
				return;
			}
			if ((bool)(dw_site2.AcceptText() != new PBInt(1)))
			{
				return;
			}
			ls_site1 = dw_site1.GetItemString(new PBLong(1), "location", new PBDWBufferValue(PBDWBuffer.Primary), false);
			ls_site2 = dw_site2.GetItemString(new PBLong(1), "location", new PBDWBufferValue(PBDWBuffer.Primary), false);
			// Equal sites are rejected only when they are not "0". For example, "3" and "3" stop
			// with an error, while "0" and "0" (All to All) go ahead. The single & evaluates both
			// sides.
			if ((bool)((PBBoolean)(ls_site1 == ls_site2 & ls_site1 != new PBString("0"))))
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Site 1 cannot be equal to Site 2."), new PBIconValue(PBIcon.Stop));
				return;
			}
			// Recorded before Retrieve, so the date fields' modified handlers fall back to the
			// dates of the latest retrieval.
			is_startdate = ((PBMultiLineEdit)em_from).Text;
			is_enddate = ((PBMultiLineEdit)em_to).Text;
			// Arguments in order: start date, end date, Site 1 id, Site 2 id, where 0 is the All
			// entry's id. Retrieve replaces all rows, discarding checkbox edits.
			dw_list.Retrieve(PBSystemFunctions.Date(((PBMultiLineEdit)em_from).Text), PBSystemFunctions.Date(((PBMultiLineEdit)em_to).Text), PBSystemFunctions.Long(ls_site1), PBSystemFunctions.Long(ls_site2));
			// The checkbox edits went with the old rows, so nothing remains for closequery to
			// offer to upload.
			ib_changed = (PBBoolean)false;
		}
		
		// A value of 0 becomes 1, and any other value becomes 0. It writes with SetItem, which
		// does not raise itemchanged, so callers must fix up related boxes themselves.
		[PBFunction("uf_toggle_checkbox", new string[] { "long", "string" }, PBModifier.None, PBFunctionType.Function)]
		public virtual void uf_toggle_checkbox(PBLong al_row, PBString as_name)
		{
			PBInt li_select = new PBInt(0);
			if ((bool)(dw_list.GetItemNumber(al_row, as_name) == new PBInt(0)))
			{
				li_select = new PBInt(1);
			}
			dw_list.SetItem(al_row, as_name, li_select);
		}
		
		// Returns the first row of the next level-1 group after ll_row, or 0 when ll_row is in the
		// last group. Searching from ll_row+1 means a group's first row maps to the following
		// group, not to itself.
		[PBFunction("uf_find_next_group", new string[] { "long" }, PBModifier.None, PBFunctionType.Function)]
		public virtual PBLong uf_find_next_group(PBLong ll_row)
		{
			return dw_list.FindGroupChange(ll_row + new PBInt(1), new PBInt(1));
		}
		
		// Walks back from al_row to the first row whose next group change is not al_row; that is
		// the first row of the group ending before al_row. Example: for group 5–8 and al_row 9,
		// rows 9, 8, 7 and 6 all give 9 and row 5 gives 5, so the result is 5. With al_row of 0 or
		// less the loop does not run and 0 is returned.
		[PBFunction("uf_find_group_header", new string[] { "long" }, PBModifier.None, PBFunctionType.Function)]
		public virtual PBLong uf_find_group_header(PBLong al_row)
		{
			PBLong ll_i = PBLong.DefaultValue;
			PBLong ll_ret_val = PBLong.DefaultValue;
			ll_i = al_row;
			while ((bool)(ll_i >= new PBInt(1)))
			{
				if ((bool)(dw_list.FindGroupChange(ll_i, new PBInt(1)) != al_row))
				{
					ll_ret_val = ll_i;
					break;
				}
				ll_i = ll_i + new PBInt(-1);
			}
			return ll_ret_val;
		}
		
		// Reverses the stock effect of one transfer row according to its transfer_type. Begin,
		// commit and rollback are left to the caller, and the method returns false as soon as
		// gf_checksql reports a failed statement.
		[PBFunction("uf_void_transfer", new string[] { "long" }, PBModifier.None, PBFunctionType.Function)]
		public virtual PBBoolean uf_void_transfer(PBLong al_row)
		{
			PBString ls_id = PBString.DefaultValue;
			PBString ls_site = PBString.DefaultValue;
			ls_id = dw_list.GetItemString(al_row, "transfer_listid");
			// The confirmation is asked on each call. Cancel returns true without running any SQL,
			// so the caller treats the row as done.
			if ((bool)(Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Confirmation"), new PBString("Do you want to void selected transfers? QOH for items on source and target sites will be reverted."), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.OKCancel)) != new PBInt(1)))
			{
				return (PBBoolean)true;
			}
			// Fill transfers give the filled quantities back to the fill site, then to its bins
			// when tracked, and finally mark the transfer 'Void'.
			if ((bool)(dw_list.GetItemString(al_row, "transfer_type") == new PBString("Fill")))
			{
				ls_site = dw_list.GetItemString(al_row, "transfer_filllocationid");
				// DBStatement places its values between the text fragments in order: ls_id after
				// TransferId = and ls_site after LocationID =. Each Inventory row of the fill site
				// gains the FillQuantity of the matching item on this transfer.
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new[] {"update \"Inventory\" " + 
				"Set    " + 
				"\"QuantityOnHand\" = \"QuantityOnHand\" + \"TransferItem\".\"FillQuantity\"    " + 
				"From \"TransferItem\"    " + 
				"Where    " + 
				"\"TransferItem\".\"TransferId\" = ", 
				"    and \"Inventory\".\"InventoryItem\" = \"TransferItem\".\"InventoryItem\"    " + 
				"and \"Inventory\".\"LocationID\" = ", 
				" "}, new IPBValue[] { ls_id, ls_site}), new IPBValue[] { ls_id, ls_site}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
				{
					return (PBBoolean)false;
				}
				// Bins are adjusted only when gf_getqbtrackbinlocation returns true; each line's
				// FillLocatorID selects the bin that gets its FillQuantity back.
				if ((bool)c__gf_getqbtrackbinlocation.gf_getqbtrackbinlocation())
				{
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new[] {"update \"InventoryBin\" set  " + 
					"  \"InventoryBin\".\"QuantityOnHand\" = \"InventoryBin\".\"QuantityOnHand\" + \"TransferItem\".\"FillQuantity\"  " + 
					"  from \"TransferItem\"  " + 
					"  where  " + 
					"  \"InventoryBin\".\"InventoryItem\" = \"TransferItem\".\"InventoryItem\"  " + 
					"  and \"InventoryBin\".\"Bin\" = \"TransferItem\".\"FillLocatorID\"  " + 
					"  and \"TransferItem\".\"TransferID\" = ", 
					" "}, new IPBValue[] { ls_id}), new IPBValue[] { ls_id}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
					if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
					{
						return (PBBoolean)false;
					}
				}
				// The header is matched by listid and given Status 'Void' only after both quantity
				// updates passed.
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new[] {"update Transfer Set  " + 
				"  Status ='Void'  " + 
				"  Where listid = ", 
				" "}, new IPBValue[] { ls_id}), new IPBValue[] { ls_id}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
				{
					return (PBBoolean)false;
				}
			}
			else if ((bool)(dw_list.GetItemString(al_row, "transfer_type") == new PBString("Receive")))
			{
				// Receive transfers take the received quantities back out of the receiving site
				// and its bins. The transfer is then returned to an applied Fill rather than
				// voided. Any other transfer_type runs no SQL and still returns true.
				ls_site = dw_list.GetItemString(al_row, "transfer_recvlocationid");
				// Each Inventory row of the receiving site loses the ReceiveQuantity of the
				// matching item; ls_id and ls_site fill the two gaps in that order.
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new[] {"update \"Inventory\" " + 
				"Set    " + 
				"\"QuantityOnHand\" = \"QuantityOnHand\" - \"TransferItem\".\"ReceiveQuantity\"    " + 
				"From \"TransferItem\"    " + 
				"Where    " + 
				"\"TransferItem\".\"TransferId\" = ", 
				"    and \"Inventory\".\"InventoryItem\" = \"TransferItem\".\"InventoryItem\"    " + 
				"and \"Inventory\".\"LocationID\" = ", 
				" "}, new IPBValue[] { ls_id, ls_site}), new IPBValue[] { ls_id, ls_site}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
				{
					return (PBBoolean)false;
				}
				// With bin tracking on, each line's ReceiveLocatorID bin loses that line's
				// ReceiveQuantity.
				if ((bool)c__gf_getqbtrackbinlocation.gf_getqbtrackbinlocation())
				{
					PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new[] {"update \"InventoryBin\" set  " + 
					"  \"InventoryBin\".\"QuantityOnHand\" = \"InventoryBin\".\"QuantityOnHand\" - \"TransferItem\".\"ReceiveQuantity\"  " + 
					"  from \"TransferItem\"  " + 
					"  where  " + 
					"  \"InventoryBin\".\"InventoryItem\" = \"TransferItem\".\"InventoryItem\"  " + 
					"  and \"InventoryBin\".\"Bin\" = \"TransferItem\".\"ReceiveLocatorID\"  " + 
					"  and \"TransferItem\".\"TransferID\" = ", 
					" "}, new IPBValue[] { ls_id}), new IPBValue[] { ls_id}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
					if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
					{
						return (PBBoolean)false;
					}
				}
				// Every line of the transfer drops its receive data: ReceiveLocatorID becomes
				// null, OrderQuantity takes FillQuantity and ReceiveQuantity becomes 0.00.
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new[] {"update TransferItem set  " + 
				"  ReceiveLocatorID = null,  " + 
				" OrderQuantity = FillQuantity,  " + 
				" ReceiveQuantity = 0.00  " + 
				"  where TransferID = ", 
				" "}, new IPBValue[] { ls_id}), new IPBValue[] { ls_id}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
				{
					return (PBBoolean)false;
				}
				// The header goes back to Type 'Fill' and Status 'Applied', with QBLoaded reset to
				// 'N'.
				PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new[] {"update \"Transfer\" set  " + 
				"  \"Type\" ='Fill',  " + 
				" \"Status\" ='Applied',  " + 
				" \"QBLoaded\" ='N'  " + 
				"  where  " + 
				"  \"ListID\" = ", 
				" "}, new IPBValue[] { ls_id}), new IPBValue[] { ls_id}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
				{
					return (PBBoolean)false;
				}
			}
			// Also reached for rows whose transfer_type is neither Fill nor Receive.
			return (PBBoolean)true;
		}
		
		// For each ticked transfer, makes every line's fill and receive quantities equal according
		// to which box is ticked, then deletes lines left with both at zero. It commits everything
		// in one transaction, then sends an "UploadTransfers" request over remoting and refreshes.
		[PBFunction("uf_upload_transfer", new string[] {  }, PBModifier.None, PBFunctionType.Function)]
		public virtual void uf_upload_transfer()
		{
			PBLong i = PBLong.DefaultValue;
			PBBoolean lb_iq_item = (PBBoolean)false;
			PBBoolean lb_rq_item = (PBBoolean)false;
			PBBoolean lb_error = (PBBoolean)false;
			PBString ls_id = PBString.DefaultValue;
			PBString ls_lineid = PBString.DefaultValue;
			PBLong ll_cnt = PBLong.DefaultValue;
			PBLong ll_start = PBLong.DefaultValue;
			PBLong ll_row = PBLong.DefaultValue;
			PBLong ll_group_end = PBLong.DefaultValue;
			TorteNiaRemotingInterface ln_remoting_interface = null;
			// Find returns 0 when no row has cb_transfer = 1 and a negative number on error;
			// either way nothing is changed.
			if ((bool)(dw_list.Find(new PBString("cb_transfer = 1"), new PBInt(1), dw_list.RowCount()) <= new PBInt(0)))
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("Please select transfers to be uploaded to QuickBooks!"), new PBIconValue(PBIcon.Exclamation));
				return;
			}
			if ((bool)(Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Confirmation"), new PBString("Do you want to upload selected transfers to QuickBooks? QOH for items will be updated according to the selected Filled or Received Quantity."), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.OKCancel)) != new PBInt(1)))
			{
				return;
			}
			// Within the outer loop, ll_start is the first row of the current group and ll_row
			// ends up as its last row.
			ll_cnt = dw_list.RowCount();
			ll_start = new PBInt(1);
			ll_row = new PBInt(0);
			// One transaction covers every group, so any failure below undoes all of them.
			c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
			while ((bool)(ll_row < ll_cnt))
			{
				// FindGroupChange(ll_row+2, 1) skips the current group's first row (ll_row+1) and
				// finds the next group's first row. With 10 rows and groups starting at 1, 5 and
				// 9, the passes cover rows 1–4 (result 5), 5–8 (result 9) and 9–10 (result 0, so
				// ll_row = 10 ends the outer loop).
				ll_group_end = dw_list.FindGroupChange(ll_row + new PBInt(2), new PBInt(1));
				if ((bool)(ll_group_end == new PBInt(0)))
				{
					ll_group_end = ll_cnt;
					ll_row = ll_cnt;
				}
				else
				{
					ll_row = ll_group_end - new PBInt(1);
				}
				i = ll_start;
				while ((bool)(i <= ll_row))
				{
					// The transfer flag is read from the group's first row, because
					// FindGroupChange(ll_start, 1) is ll_start itself. Every line of a ticked
					// group is processed, and lines of unticked groups are skipped.
					if ((bool)(dw_list.GetItemNumber(dw_list.FindGroupChange(ll_start, new PBInt(1)), "cb_transfer") == new PBInt(1)))
					{
						lb_iq_item = (PBBoolean)(dw_list.GetItemNumber(i, "cb_item") == new PBInt(1));
						lb_rq_item = (PBBoolean)(dw_list.GetItemNumber(i, "cb_recv_item") == new PBInt(1));
						// Every line of a ticked transfer must have one quantity chosen. Otherwise
						// the whole transaction, earlier groups included, is rolled back before
						// the message, and the list scrolls to the offending line.
						if ((bool)(!lb_iq_item & !lb_rq_item))
						{
							c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
							dw_list.ScrollToRow(i);
							Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("Please select Filled or Received Qty to be uploaded to QuickBooks for the ") + dw_list.GetItemString(i, "inventorydetails_name") + new PBString(" item in the ") + dw_list.GetItemString(i, "transfer_refnumber") + new PBString(" transfer"), new PBIconValue(PBIcon.Exclamation));
							return;
						}
						ls_id = dw_list.GetItemString(i, "transfer_listid");
						ls_lineid = dw_list.GetItemString(i, "transferitem_lineid");
						// Each update writes the TransferItem line of the row at i only.
						if ((bool)lb_iq_item)
						{
							// Filled chosen: ReceiveQuantity takes FillQuantity. This branch is
							// tested first, so if both boxes were ticked the filled quantity wins.
							PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new[] {"update TransferItem set  " + 
							"  ReceiveQuantity = FillQuantity  " + 
							"  where  " + 
							"  TransferID = ", 
							"    and LineID = ", 
							" "}, new IPBValue[] { ls_id, ls_lineid}), new IPBValue[] { ls_id, ls_lineid}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
							if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
							{
								lb_error = (PBBoolean)true;
								break;
							}
						}
						else if ((bool)lb_rq_item)
						{
							// Received chosen: FillQuantity takes ReceiveQuantity for this line.
							PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new[] {"update TransferItem set  " + 
							"  FillQuantity = ReceiveQuantity  " + 
							"  where  " + 
							"  TransferID = ", 
							"    and LineID = ", 
							" "}, new IPBValue[] { ls_id, ls_lineid}), new IPBValue[] { ls_id, ls_lineid}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
							if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
							{
								lb_error = (PBBoolean)true;
								break;
							}
						}
						// Deletes every line of this transfer whose two quantities are now both
						// zero. It runs once per processed line, covering lines of the same
						// transfer that were updated earlier.
						PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new[] {"delete from TransferItem where  " + 
						"  TransferID = ", 
						"    and FillQuantity = 0.0    and ReceiveQuantity = 0.0 "}, new IPBValue[] { ls_id}), new IPBValue[] { ls_id}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
						if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
						{
							lb_error = (PBBoolean)true;
							break;
						}
					}
					i = i + 1;
				}
				// A failed statement only breaks the inner loop; this check also stops the outer
				// loop before ll_start advances.
				if ((bool)lb_error)
				{
					break;
				}
				else
				{
					ll_start = ll_row + new PBInt(1);
				}
			}
			// Any failed statement rolls back all groups processed so far, and no request is sent.
			if ((bool)lb_error)
			{
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				return;
			}
			c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
			// The request is sent only after the commit, and any exception from it is caught and
			// ignored, so the database changes stand whether or not the request gets through.
			try
			{
				ln_remoting_interface = new TorteNiaRemotingInterface();
				ln_remoting_interface = (TorteNiaRemotingInterface)Activator.GetObject(ln_remoting_interface.GetType(), (string)(new PBString("ipc://") + c__imdesktop.GetCurrentApplication().cappname + new PBString("Main/") + c__imdesktop.GetCurrentApplication().cappname));
				ln_remoting_interface.sendRequest("UploadTransfers");
			}
			catch (System.Exception)
			{
			}
			// Reloads the list so the updated and deleted lines show, and clears ib_changed.
			ue_refresh();
		}
		
		// Creates each of the 17 controls with this window as parent, then fills Control, with
		// bounds 1 to 17, in the same order.
		[PBEvent("create")]
		public override void create()
		{
			st_6 = (c__st_6)CreateInstance((PBPowerObject)this, "c__st_6");
			dw_site2 = (c__dw_site2)CreateInstance((PBPowerObject)this, "c__dw_site2");
			st_5 = (c__st_5)CreateInstance((PBPowerObject)this, "c__st_5");
			cb_6 = (c__cb_6)CreateInstance((PBPowerObject)this, "c__cb_6");
			cb_5 = (c__cb_5)CreateInstance((PBPowerObject)this, "c__cb_5");
			cb_3 = (c__cb_3)CreateInstance((PBPowerObject)this, "c__cb_3");
			dw_list = (c__dw_list)CreateInstance((PBPowerObject)this, "c__dw_list");
			cb_2 = (c__cb_2)CreateInstance((PBPowerObject)this, "c__cb_2");
			cb_1 = (c__cb_1)CreateInstance((PBPowerObject)this, "c__cb_1");
			st_4 = (c__st_4)CreateInstance((PBPowerObject)this, "c__st_4");
			st_3 = (c__st_3)CreateInstance((PBPowerObject)this, "c__st_3");
			em_to = (c__em_to)CreateInstance((PBPowerObject)this, "c__em_to");
			st_2 = (c__st_2)CreateInstance((PBPowerObject)this, "c__st_2");
			st_1 = (c__st_1)CreateInstance((PBPowerObject)this, "c__st_1");
			em_from = (c__em_from)CreateInstance((PBPowerObject)this, "c__em_from");
			cb_4 = (c__cb_4)CreateInstance((PBPowerObject)this, "c__cb_4");
			dw_site1 = (c__dw_site1)CreateInstance((PBPowerObject)this, "c__dw_site1");
			((PBArray)Control).AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] { 1, 17 }), new PBDragObject[] { st_6, dw_site2, st_5, cb_6, cb_5, cb_3, dw_list, cb_2, cb_1, st_4, st_3, em_to, st_2, st_1, em_from, cb_4, dw_site1 }));
		}
		
		// Frees each control that create made.
		[PBEvent("destroy")]
		public override void destroy()
		{
			((IPBSession)PBSession.CurrentSession).DestroyObject(st_6);
			((IPBSession)PBSession.CurrentSession).DestroyObject(dw_site2);
			((IPBSession)PBSession.CurrentSession).DestroyObject(st_5);
			((IPBSession)PBSession.CurrentSession).DestroyObject(cb_6);
			((IPBSession)PBSession.CurrentSession).DestroyObject(cb_5);
			((IPBSession)PBSession.CurrentSession).DestroyObject(cb_3);
			((IPBSession)PBSession.CurrentSession).DestroyObject(dw_list);
			((IPBSession)PBSession.CurrentSession).DestroyObject(cb_2);
			((IPBSession)PBSession.CurrentSession).DestroyObject(cb_1);
			((IPBSession)PBSession.CurrentSession).DestroyObject(st_4);
			((IPBSession)PBSession.CurrentSession).DestroyObject(st_3);
			((IPBSession)PBSession.CurrentSession).DestroyObject(em_to);
			((IPBSession)PBSession.CurrentSession).DestroyObject(st_2);
			((IPBSession)PBSession.CurrentSession).DestroyObject(st_1);
			((IPBSession)PBSession.CurrentSession).DestroyObject(em_from);
			((IPBSession)PBSession.CurrentSession).DestroyObject(cb_4);
			((IPBSession)PBSession.CurrentSession).DestroyObject(dw_site1);
		}
		
		// The order matters: the list needs its transaction before the Retrieve in ue_refresh, and
		// the dates and sites must hold defaults before that first retrieval.
		[PBEvent("open")]
		[PBEventToken(PBEventTokens.pbm_open)]
		public override PBLong open()
		{
			// dw_list's transaction must be set before ue_refresh calls Retrieve.
			dw_list.SetTrans(c__imdesktop.GetCurrentApplication().sqlca);
			em_to.ue_reset();
			em_from.ue_reset();
			// Recorded here so the modified handlers have a fallback even if the first refresh
			// stops early; ue_refresh records them again.
			is_startdate = ((PBMultiLineEdit)em_from).Text;
			is_enddate = ((PBMultiLineEdit)em_to).Text;
			// dw_site2.ue_reset also resets both dates to the same defaults.
			dw_site1.ue_reset();
			dw_site2.ue_reset();
			ue_refresh();
			return (PBLong)new PBInt(0);
		}
		
		// Asks about unsaved checkbox edits only while ib_changed is true; otherwise the window
		// closes.
		[PBEvent("closequery")]
		[PBEventToken(PBEventTokens.pbm_closequery)]
		public override PBLong closequery()
		{
			PBInt li_msg = PBInt.DefaultValue;
			if ((bool)ib_changed)
			{
				li_msg = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Confirmation"), new PBString("Do you want to save changes?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNoCancel));
				// Yes (1) runs the full upload, with its own confirmation, and then closes
				// whatever its outcome. No (2) closes without uploading. Cancel (3) returns 1,
				// which keeps the window open.
				if ((bool)(li_msg == new PBInt(1)))
				{
					uf_upload_transfer();
				}
				else if ((bool)(li_msg == new PBInt(3)))
				{
					return (PBLong)new PBInt(1);
				}
			}
			return (PBLong)new PBInt(0);
		}
		

}
