/*
 * Fills in and checks the single header row of a stock-transfer editing window, pulling the mode,
 * location ids, transfer id and type from the parent window. ue_set_data writes defaults into row
 * 1 and calls ue_set_locations_desc, which looks up both location names in the "Location" table
 * through the application's sqlca transaction. ue_validate checks the reference number and counts
 * other transfers that already use it. ue_ischanged reports whether any row has been edited. The
 * methods that fill or check the header work only when the control holds exactly one row, and they
 * stop at the first failed step with -1 or false.
 */
using System;
using Sybase.PowerBuilder;
using DB = Sybase.PowerBuilder.DB;

	public partial class c__w_edit_transfer : Sybase.PowerBuilder.Win.PBWindow {
		public partial class c__dw_header : Sybase.PowerBuilder.Win.PBDataWindow {
			/// <summary>
			/// Fills a fresh header for "fill" or "receive" mode and returns 1, or -1 as soon as
			/// any SetItem, lookup or AcceptText call fails; steps that already ran are not undone.
			/// </summary>
			[PBEventAttribute("ue_set_data")]
			public virtual PBInt ue_set_data() {
				#region Locals
				PBString ls_prefix = PBString.DefaultValue;
				PBString ls_mode = PBString.DefaultValue;
				#endregion
				// Any mode other than these two is rejected before row 1 is touched.
				if((bool)(((c__w_edit_transfer)(this.Parent)).is_mode != new PBString("fill") & ((c__w_edit_transfer)(this.Parent)).is_mode != new PBString("receive"))) {
					return new PBInt(-1);
				}
				if((bool)(RowCount() != new PBLong(1))) {
					return new PBInt(-1);
				}
				// The prefix from ue_get_transfer_prefix becomes the initial reference number that
				// ue_validate later trims and checks.
				ls_prefix = this.ue_get_transfer_prefix();
				if((bool)(this.SetItem(new PBLong(1), new PBString("refnumber"), ls_prefix) != new PBInt(1))) {
					return new PBInt(-1);
				}
				if((bool)(this.SetItem(new PBLong(1), new PBString("transferdate"), (PBAny)PBSystemFunctions.Today()) != new PBInt(1))) {
					return new PBInt(-1);
				}
				// locationid is the window's source location in both modes; only the fill and
				// receive columns below depend on the mode.
				if((bool)(this.SetItem(new PBLong(1), new PBString("locationid"), (PBAny)((c__w_edit_transfer)(this.Parent)).il_location_id_source) != new PBInt(1))) {
					return new PBInt(-1);
				}
				ls_mode = ((c__w_edit_transfer)(this.Parent)).is_mode;
				// The two modes swap roles: with source 5 and il_location_id 9, "fill" stores
				// fill=5 and receive=9, while "receive" stores fill=9 and receive=5.
				if((bool)(ls_mode == new PBString("fill"))) {
					if((bool)(this.SetItem(new PBLong(1), new PBString("filllocationid"), (PBAny)((c__w_edit_transfer)(this.Parent)).il_location_id_source) != new PBInt(1))) {
						return new PBInt(-1);
					}
					if((bool)(this.SetItem(new PBLong(1), new PBString("recvlocationid"), (PBAny)((c__w_edit_transfer)(this.Parent)).il_location_id) != new PBInt(1))) {
						return new PBInt(-1);
					}
					// The descriptions are looked up in the same fill/receive order as the ids
					// just stored, so the names match the id columns.
					if((bool)(this.ue_set_locations_desc(((c__w_edit_transfer)(this.Parent)).il_location_id_source, ((c__w_edit_transfer)(this.Parent)).il_location_id) != new PBInt(1))) {
						return new PBInt(-1);
					}
					if((bool)(this.SetItem(new PBLong(1), new PBString("type"), new PBString("Fill")) != new PBInt(1))) {
						return new PBInt(-1);
					}
				}
				else if((bool)(ls_mode == new PBString("receive"))) {
					if((bool)(this.SetItem(new PBLong(1), new PBString("filllocationid"), (PBAny)((c__w_edit_transfer)(this.Parent)).il_location_id) != new PBInt(1))) {
						return new PBInt(-1);
					}
					if((bool)(this.SetItem(new PBLong(1), new PBString("recvlocationid"), (PBAny)((c__w_edit_transfer)(this.Parent)).il_location_id_source) != new PBInt(1))) {
						return new PBInt(-1);
					}
					if((bool)(this.ue_set_locations_desc(((c__w_edit_transfer)(this.Parent)).il_location_id, ((c__w_edit_transfer)(this.Parent)).il_location_id_source) != new PBInt(1))) {
						return new PBInt(-1);
					}
					if((bool)(this.SetItem(new PBLong(1), new PBString("type"), new PBString("Receive")) != new PBInt(1))) {
						return new PBInt(-1);
					}
				}
				// Every header built here starts with status "New", whichever mode set the other
				// columns.
				if((bool)(this.SetItem(new PBLong(1), new PBString("status"), new PBString("New")) != new PBInt(1))) {
					return new PBInt(-1);
				}
				// AcceptText commits any pending edit in the control, and a failure here makes the
				// whole event fail.
				if((bool)(this.AcceptText() != new PBInt(1))) {
					return new PBInt(-1);
				}
				return new PBInt(1);
			}

			/// <summary>
			/// Looks up the two location names and writes them into the display columns of row 1;
			/// returns 1 on success and -1 on a null id, a row count other than 1, an SQL error or
			/// a failed SetItem.
			/// </summary>
			[PBEventAttribute("ue_set_locations_desc")]
			public virtual PBInt ue_set_locations_desc(PBLong al_fill_location_id, PBLong al_receive_location_id) {
				#region Locals
				PBString ls_fill_location_name = PBString.DefaultValue;
				PBString ls_receive_location_name = PBString.DefaultValue;
				#endregion
				if((bool)(RowCount() != new PBLong(1))) {
					return new PBInt(-1);
				}
				// A null id would give a WHERE clause that matches nothing, so both ids are
				// checked before any query runs.
				if((bool)(PBSystemFunctions.IsNull((PBAny)al_fill_location_id))) {
					return new PBInt(-1);
				}
				if((bool)(PBSystemFunctions.IsNull((PBAny)al_receive_location_id))) {
					return new PBInt(-1);
				}
				// The output array starts with the empty local and receives the selected Name; the
				// value is copied back into the local after the Select.
				IPBValue[] lv_fill_name = new IPBValue[] { ls_fill_location_name };
				DB.DBStatement lst_fill_select = new DB.DBStatement(
					new DB.DBStatement(new string[] { "select \"Location\".\"Name\"     from \"Location\"    WHERE \"Location\".\"LocationID\" = ", " " }, new IPBValue[] { al_fill_location_id }),
					new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false) });
				DB.PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, lst_fill_select, new IPBValue[] { al_fill_location_id }, lv_fill_name, new PBDataType[] { PBDataType.String }, c__imdesktop.GetCurrentApplication().sqlca);
				ls_fill_location_name = (PBString)lv_fill_name[0];
				// Any nonzero SQLCode, including the not-found code, shows the SQL error text and
				// fails, so an id with no Location row stops the event.
				if((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))) {
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Can not receive Site Name. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
					return new PBInt(-1);
				}
				IPBValue[] lv_receive_name = new IPBValue[] { ls_receive_location_name };
				DB.DBStatement lst_receive_select = new DB.DBStatement(
					new DB.DBStatement(new string[] { "select \"Location\".\"Name\"     from \"Location\"    WHERE \"Location\".\"LocationID\" = ", " " }, new IPBValue[] { al_receive_location_id }),
					new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false) });
				DB.PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, lst_receive_select, new IPBValue[] { al_receive_location_id }, lv_receive_name, new PBDataType[] { PBDataType.String }, c__imdesktop.GetCurrentApplication().sqlca);
				ls_receive_location_name = (PBString)lv_receive_name[0];
				if((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))) {
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Can not receive Site Name. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
					return new PBInt(-1);
				}
				// The names go into computed display columns; no id columns are changed here.
				if((bool)(this.SetItem(new PBLong(1), new PBString("location_src_location_name"), ls_fill_location_name) != new PBInt(1))) {
					return new PBInt(-1);
				}
				if((bool)(this.SetItem(new PBLong(1), new PBString("location_dst_location_name"), ls_receive_location_name) != new PBInt(1))) {
					return new PBInt(-1);
				}
				return new PBInt(1);
			}

			/// <summary>
			/// Returns true when the header can be saved: the reference number is not blank, and
			/// either no other transfer uses it or the user chooses to keep it in the duplicate
			/// dialog.
			/// </summary>
			[PBEventAttribute("ue_validate")]
			public virtual PBBoolean ue_validate() {
				#region Locals
				PBString ls_refnumber = PBString.DefaultValue;
				PBLong ll_cnt = PBLong.DefaultValue;
				PBInt li_rc = PBInt.DefaultValue;
				#endregion
				c__st_param lst_param;
				// The parameter object is created before the checks and is used only if a
				// duplicate number is found.
				lst_param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
				if((bool)(this.AcceptText() != new PBInt(1))) {
					return new PBBoolean(false);
				}
				if((bool)(RowCount() != new PBLong(1))) {
					return new PBBoolean(false);
				}
				// Reads the current Primary-buffer value, not the original one, so it sees what
				// the user has typed since AcceptText.
				ls_refnumber = this.GetItemString(new PBLong(1), new PBString("refnumber"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
				// A null number becomes an empty string so that Trim and the empty check below
				// treat null and blank alike.
				if((bool)(PBSystemFunctions.IsNull((PBAny)ls_refnumber))) {
					ls_refnumber = new PBString("");
				}
				ls_refnumber = PBSystemFunctions.Trim(ls_refnumber);
				if((bool)(ls_refnumber == new PBString(""))) {
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Transfer Number cannot be empty."), new PBIconValue(PBIcon.StopSign));
					return new PBBoolean(false);
				}
				// An empty transfer id means a new transfer, so every existing row with this
				// RefNumber counts as a duplicate.
				if((bool)(((c__w_edit_transfer)(this.Parent)).is_transfer_id == new PBString(""))) {
					IPBValue[] lv_count = new IPBValue[] { ll_cnt };
					DB.DBStatement lst_count_select = new DB.DBStatement(
						new DB.DBStatement(new string[] { "select count (*)    from \"Transfer\"    WHERE \"RefNumber\" = ", " " }, new IPBValue[] { ls_refnumber }),
						new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false) });
					DB.PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, lst_count_select, new IPBValue[] { ls_refnumber }, lv_count, new PBDataType[] { PBDataType.Long }, c__imdesktop.GetCurrentApplication().sqlca);
					ll_cnt = (PBLong)lv_count[0];
					if((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))) {
						Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Can not receive Transfer Number. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
						return new PBBoolean(false);
					}
				}
				else {
					// For an existing transfer its own ListID is excluded: saving "T-100"
					// unchanged gives a count of 0 instead of 1, because only other transfers are
					// counted.
					IPBValue[] lv_count = new IPBValue[] { ll_cnt };
					IPBValue[] lv_args = new IPBValue[] { ls_refnumber, ((c__w_edit_transfer)(this.Parent)).is_transfer_id };
					DB.DBStatement lst_count_select = new DB.DBStatement(
						new DB.DBStatement(new string[] { "select count (*)    from \"Transfer\"    WHERE \"RefNumber\" = ", " and \"ListID\" <> ", " " }, lv_args),
						new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false) });
					DB.PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, lst_count_select, new IPBValue[] { ls_refnumber, ((c__w_edit_transfer)(this.Parent)).is_transfer_id }, lv_count, new PBDataType[] { PBDataType.Long }, c__imdesktop.GetCurrentApplication().sqlca);
					ll_cnt = (PBLong)lv_count[0];
					if((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))) {
						Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Can not receive Transfer Number. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
						return new PBBoolean(false);
					}
				}
				// Duplicates are checked only when the window's is_type is not "receive"; for
				// "receive" any count is accepted without asking.
				if((bool)(((c__w_edit_transfer)(this.Parent)).is_type != new PBString("receive")) && (bool)(ll_cnt > new PBLong(0))) {
					// The parameter object carries the message text, the title and two option
					// strings to the c__w_message dialog.
					lst_param.list_id = new PBString("Another transfer already has number ") + ls_refnumber;
					lst_param.unit = new PBString("Keep Number");
					lst_param.mode = new PBString("Cancel");
					lst_param.title = new PBString("Duplicate Transfer Number");
					Sybase.PowerBuilder.Win.PBSystemFunctions.OpenWithParm<c__w_message>(ref c__imdesktop.GetCurrentApplication().w_message, (PBPowerObject)lst_param);
					// The dialog's answer is read back from the application's message object; a
					// result of 1 keeps the duplicate number, and any other value blocks the save.
					li_rc = (PBInt)(c__imdesktop.GetCurrentApplication().message.DoubleParm);
					if((bool)(li_rc == new PBInt(1))) {
						return new PBBoolean(true);
					}
					else {
						return new PBBoolean(false);
					}
				}
				return new PBBoolean(true);
			}

			/// <summary>
			/// Returns true if any row in the Primary buffer has been changed by the user or by
			/// code.
			/// </summary>
			[PBEventAttribute("ue_ischanged")]
			public virtual PBBoolean ue_ischanged() {
				#region Locals
				PBLong ll_row = PBLong.DefaultValue;
				PBLong ll_max_row = PBLong.DefaultValue;
				PBDWItemStatusValue ls_status;
				ls_status = default(PBDWItemStatusValue);
				#endregion
				// The row count is taken before AcceptText, so the loop covers only rows that
				// existed when the event started.
				ll_max_row = this.RowCount();
				this.AcceptText();
				for(ll_row = new PBLong(1); (bool)(ll_row <= ll_max_row); ll_row += new PBLong(1)) {
					// Column 0 asks for the status of the whole row rather than of a single
					// column.
					ls_status = this.GetItemStatus(ll_row, new PBInt(0), new PBDWBufferValue(PBDWBuffer.Primary));
					// Only DataModified and NewModified rows count; a row that was inserted but
					// never set stays New and is ignored, while a row filled by ue_set_data
					// becomes NewModified and does count.
					if((bool)(ls_status != new PBDWItemStatusValue(PBDWItemStatus.NotModified) & ls_status != new PBDWItemStatusValue(PBDWItemStatus.New))) {
						return new PBBoolean(true);
					}
				}
				return new PBBoolean(false);
			}

			[PBEventAttribute("constructor")]
			[PBEventTokenAttribute(PBEventTokens.PBMethodPublic | PBEventTokens.PBMethodExtendedDescription | PBEventTokens.PBMethodReturnType)]
			public override PBLong constructor() {
				// Binds the control to the application's sqlca transaction so that its retrieve
				// and update calls go through that connection.
				this.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
				return new PBLong(0);
			}

			/// <summary>
			/// Sets the control's size, position and tab order, assigns the d_transfer_header data
			/// object and connects the constructor event to the handler above.
			/// </summary>
			private void _init() {
				this.X = new Sybase.PowerBuilder.PBInt(18);
				this.Y = new Sybase.PowerBuilder.PBInt(12);
				this.Width = new Sybase.PowerBuilder.PBInt(3621);
				this.Height = new Sybase.PowerBuilder.PBInt(2044);
				this.TabOrder = new Sybase.PowerBuilder.PBInt(10);
				this.Title = new Sybase.PowerBuilder.PBString("none");
				this.DataObject = new Sybase.PowerBuilder.PBString("d_transfer_header");
				this.Border = new Sybase.PowerBuilder.PBBoolean(false);
				this.LiveScroll = new Sybase.PowerBuilder.PBBoolean(true);
				// The handler is attached before OnInitialUpdate runs, so the constructor event
				// raised during setup reaches the handler.
				this.ConstructorEvent += new PBM_EventHandler(this.constructor);
				OnInitialUpdate();
			}

			public c__dw_header() {
				this._init();
			}
		}
	}
