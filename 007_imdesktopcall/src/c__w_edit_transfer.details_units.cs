/*
 * Sets up the transfer window's "Add Line" button and the event logic of its details DataWindow.
 * The details grid fills itself from the parent window's state: in edit mode it retrieves the
 * saved transfer, and otherwise it takes rows from ue_replenish_items. Other events widen
 * drop-down columns so their longest lookup text fits, filter the parent's unit-of-measure child
 * by set, and write quantity-on-hand figures into one row from database selects. Every event casts
 * Parent to c__w_edit_transfer and reads its fields, so the grid works only inside that window.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using System;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;


public partial class c__w_edit_transfer : PBWindow
{
	public partial class c__cb_add_line : PBCommandButton
	{
		/// <summary>
		/// Positions and sizes the button, sets its font, and hooks the Clicked event to clicked
		/// before OnInitialUpdate runs.
		/// </summary>
		private void _init()
		{
			this.X = new PBInt(2720);
			this.Y = new PBInt(1684);
			this.Width = new PBInt(297);
			this.Height = new PBInt(92);
			this.TabOrder = new PBInt(30);
			this.BringToTop = new PBBoolean(true);
			// In PowerBuilder a negative TextSize is a size in points, so this is 8-point text.
			this.TextSize = new PBInt(-8);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Add Line");
			this.ClickedEvent += clicked;
			this.OnInitialUpdate();
		}

		public c__cb_add_line()
		{
			_init();
		}

	}
	[PBFieldInfoCollection("X", 18, typeof(PBInt), "Y", 256, typeof(PBInt), "Width", 3621, typeof(PBInt), "Height", 1408, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "BringToTop", true, typeof(PBBoolean), "Title", "none", typeof(PBString), "DataObject", "d_transfer_details", typeof(PBString), "Border", false, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean))]
	public partial class c__dw_details : PBDataWindow
	{
		#region " User Events "

		[PBEvent("ue_retrieve")]
		public virtual PBLong ue_retrieve()
		{
			PBLong ll_rows = PBLong.DefaultValue;
			// Edit mode loads the item lookups before Retrieve, while the other path loads them
			// after its rows are built.
			if ((bool)(((c__w_edit_transfer)this.Parent).is_mode == new PBString("edit")))
			{
				ue_retrieve_items();
				// The transfer id and the fill transfer id are the retrieval arguments for the
				// details DataObject.
				PBAny la_transfer_id = (PBAny)(((c__w_edit_transfer)this.Parent).is_transfer_id);
				PBAny[] la_args = new PBAny[1];
				la_args[0] = (PBAny)(((c__w_edit_transfer)this.Parent).is_filltransfer);
				ll_rows = this.Retrieve(la_transfer_id, la_args);
			}
			else
			{
				// The row count comes from replenishment, so no Retrieve runs on this path.
				ll_rows = ue_replenish_items();
				// A grid with zero rows gets one blank line to edit, unless the window is in
				// receive mode.
				if ((bool)(ll_rows <= new PBInt(0) & ((c__w_edit_transfer)this.Parent).is_mode != new PBString("receive")))
				{
					// InsertRow(0) appends at the end and returns the new row number, so ll_rows
					// becomes that row's number.
					ll_rows = this.InsertRow(0);
				}
				ue_retrieve_items();
				// retrieveend is called by hand so that post-load handling runs even though
				// Retrieve was never called.
				this.retrieveend(ll_rows);
			}
			return ll_rows;
		}
		
		
		
		[PBEvent("ue_fit_dwc")]
		public virtual PBInt ue_fit_dwc()
		{
			PBString ls_obj = PBString.DefaultValue;
			PBString ls_text = PBString.DefaultValue;
			PBString ls_columns = PBString.DefaultValue;
			PBString ls_validate = PBString.DefaultValue;
			PBLong ll_index = PBLong.DefaultValue;
			PBLong ll_numcols = PBLong.DefaultValue;
			PBLong ll_columnwidth = PBLong.DefaultValue;
			PBLong ll_lookuprows = PBLong.DefaultValue;
			PBLong ll_maxstrlen = PBLong.DefaultValue;
			PBLong ll_row = PBLong.DefaultValue;
			PBLong ll_columnwidthnew = PBLong.DefaultValue;
			PBLong ll_percentwidth = PBLong.DefaultValue;
			
			// One child handle is reused by GetChild for every drop-down column in turn.
			PBDataWindowChild ldwc_dw = (PBDataWindowChild)(object)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(PBDataWindowChild));
			
			// Each lookup character is counted as 36 width units when judging whether a column is
			// wide enough.
			ll_columnwidth = (PBLong)new PBInt(36);
			// Describe returns "!" or "?" when it fails. Those, null, and non-numbers all collapse
			// to blank so one check can reject them.
			ls_obj = this.Describe(new PBString("DataWindow.Column.Count"));
			if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_obj))))
			{
				ls_obj = new PBString("");
			}
			ls_obj = PBSystemFunctions.Trim(ls_obj);
			if ((bool)(ls_obj == new PBString(@"!") | ls_obj == new PBString(@"?")))
			{
				ls_obj = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNumber(ls_obj) == new PBBoolean(false)))
			{
				ls_obj = new PBString("");
			}
			if ((bool)(ls_obj == new PBString("")))
			{
				// -1 means the column count could not be read. Once the columns are walked the
				// result is 1, even if no column changed.
				return new PBInt(-1);
			}
			ll_numcols = PBSystemFunctions.Long((PBAny)(ls_obj));
			ll_index = new PBInt(1);
			while ((bool)(ll_index <= ll_numcols))
			{
				// "#n" addresses a column by its position, so every column is visited from 1 to
				// the count.
				ls_obj = this.Describe(new PBString("#") + PBSystemFunctions.String((PBAny)(ll_index)) + new PBString(".Edit.Style"));
				if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_obj))))
				{
					ls_obj = new PBString(@"");
				}
				ls_obj = PBSystemFunctions.Trim(PBSystemFunctions.Lower(ls_obj));
				if ((bool)(ls_obj == new PBString(@"!") | ls_obj == new PBString(@"?")))
				{
					ls_obj = new PBString("");
				}
				// Only columns whose edit style is dddw go on to the width check.
				if (!(bool)(ls_obj == new PBString("")) && !(bool)(ls_obj != new PBString("dddw")))
				{
					ls_obj = this.Describe(new PBString("#") + PBSystemFunctions.String((PBAny)(ll_index)) + new PBString(".Name"));
					if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_obj))))
					{
						ls_obj = new PBString("");
					}
					ls_obj = PBSystemFunctions.Trim(ls_obj);
					if ((bool)(ls_obj == new PBString("!") | ls_obj == new PBString("?")))
					{
						ls_obj = new PBString("");
					}
					if (!(bool)(ls_obj == new PBString("")))
					{
						ls_text = ls_obj;
						ls_obj = this.Describe(ls_text + new PBString(".Width"));
						if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_obj))))
						{
							ls_obj = new PBString("");
						}
						ls_obj = PBSystemFunctions.Trim(ls_obj);
						if ((bool)(ls_obj == new PBString("!") | ls_obj == new PBString("?")))
						{
							ls_obj = new PBString("");
						}
						if ((bool)(PBSystemFunctions.IsNumber(ls_obj) == new PBBoolean(false)))
						{
							ls_obj = new PBString("");
						}
						if (!(bool)(ls_obj == new PBString("")))
						{
							ll_columnwidthnew = PBSystemFunctions.Long((PBAny)(ls_obj));
							// GetChild binds ldwc_dw to this column's drop-down so its lookup rows
							// can be read.
							this.GetChild(ls_text, ref ldwc_dw);
							ll_lookuprows = ldwc_dw.RowCount();
							// An empty lookup leaves the column as it is.
							if (!(bool)(ll_lookuprows <= new PBInt(0)))
							{
								ls_obj = this.Describe(ls_text + new PBString(".DDDW.DisplayColumn"));
								if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_obj))))
								{
									ls_obj = new PBString(@"");
								}
								ls_obj = PBSystemFunctions.Trim(ls_obj);
								if ((bool)(ls_obj == new PBString("!") | ls_obj == new PBString("?")))
								{
									ls_obj = new PBString("");
								}
								if (!(bool)(ls_obj == new PBString("")))
								{
									ls_columns = ls_obj;
									ll_maxstrlen = new PBInt(0);
									ll_row = new PBInt(1);
									while ((bool)(ll_row <= ll_lookuprows))
									{
										// Reads current values from the primary buffer. Null or
										// all-blank entries count as length 0 and never raise the
										// maximum.
										ls_validate = ldwc_dw.GetItemString(ll_row, ls_columns, new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
										if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_validate))))
										{
											ls_validate = new PBString("");
										}
										ls_validate = PBSystemFunctions.Trim(ls_validate);
										if (!(bool)(ls_validate == new PBString("")) && (bool)(PBSystemFunctions.Len(ls_validate) > ll_maxstrlen))
										{
											ll_maxstrlen = PBSystemFunctions.Len(ls_validate);
										}
										ll_row += (PBLong)1;
									}
									// Widths only grow. A column already at least 36 times the
									// longest text is untouched.
									if ((bool)(ll_columnwidthnew < (ll_columnwidth * ll_maxstrlen)))
									{
										// Example: the column is 300 wide and the longest value
										// has 12 characters. The needed width is 36 × 12 = 432, so
										// the percent width is 100 × (432 / 300) + 1 = 145.
										ll_percentwidth = (PBLong)((PBDouble)new PBInt(100) * ((PBDouble)(ll_columnwidth * ll_maxstrlen) / (PBDouble)(ll_columnwidthnew)) + (PBDouble)new PBInt(1));
										ll_columnwidthnew = ll_columnwidth * ll_maxstrlen;
										// PercentWidth sizes the drop-down list relative to the
										// column, and the child's display column is set to the
										// full needed width (432 in the example).
										this.Modify(ls_text + new PBString(".DDDW.PercentWidth=") + PBSystemFunctions.String((PBAny)(ll_percentwidth)));
										ldwc_dw.Modify(ls_columns + new PBString(".Width=") + PBSystemFunctions.String((PBAny)(ll_columnwidthnew)));
									}
								}
							}
						}
					}
				}
				ll_index += (PBLong)1;
			}
			return new PBInt(1);
		}
		
		[
		PBEvent("ue_filter_um")
		]
		public virtual PBInt ue_filter_um(PBString as_unitofmeasureset)
		{
			// A null set is treated as blank, which leads to the show-all filter.
			if ((bool)(PBSystemFunctions.IsNull((PBAny)(as_unitofmeasureset))))
			{
				as_unitofmeasureset = new PBString("");
			}
			as_unitofmeasureset = PBSystemFunctions.Trim(as_unitofmeasureset);
			if ((bool)(PBSystemFunctions.IsValid((PBPowerObject)(((c__w_edit_transfer)this.Parent).idwc_um)) == new PBBoolean(false)))
			{
				return new PBInt(-1);
			}
			// RowCount plus FilteredCount counts rows in both buffers, so a child whose rows are
			// all filtered out is still seen as non-empty.
			if ((bool)(((c__w_edit_transfer)this.Parent).idwc_um.RowCount() + ((c__w_edit_transfer)this.Parent).idwc_um.FilteredCount() <= new PBInt(0)))
			{
				return new PBInt(-1);
			}
			// "0 <> 1" is true for every row, so a blank set clears the effect of any earlier set
			// filter.
			if ((bool)(as_unitofmeasureset == new PBString("")))
			{
				((c__w_edit_transfer)this.Parent).idwc_um.SetFilter(new PBString("0 <> 1"));
			}
			else
			{
				((c__w_edit_transfer)this.Parent).idwc_um.SetFilter(new PBString("unitofmeasureset = '") + as_unitofmeasureset + new PBString("'"));
			}
			((c__w_edit_transfer)this.Parent).idwc_um.Filter();
			// The child is refiltered in place on the parent, so every column sharing idwc_um sees
			// the result.
			return new PBInt(1);
		}
		
		[PBEvent("ue_set_baseunit_qoh")]
		public virtual PBInt ue_set_baseunit_qoh(PBLong al_row, PBString as_inventory_item_id, PBLong al_fill_location_id, PBLong al_receive_location_id)
		{
			// Both quantities are decimals with 4 places. receive_qty is filled by either the
			// receive-location select or the fill-quantity select.
			PBDecimal main_qty = new PBDecimal(0, 4);
			PBDecimal receive_qty = new PBDecimal(0, 4);
			if ((bool)(PBSystemFunctions.IsNull((PBAny)(al_row))))
			{
				// A null row becomes 0 and is rejected with the other non-positive rows.
				al_row = new PBInt(0);
			}
			if ((bool)(al_row <= new PBInt(0)))
			{
				return new PBInt(-1);
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny)(as_inventory_item_id))))
			{
				as_inventory_item_id = new PBString("");
			}
			as_inventory_item_id = PBSystemFunctions.Trim(as_inventory_item_id);
			if ((bool)(as_inventory_item_id == new PBString("")))
			{
				return new PBInt(-1);
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny)(al_fill_location_id))))
			{
				return new PBInt(-1);
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny)(al_receive_location_id))))
			{
				return new PBInt(-1);
			}
			// The select writes its result into this array, not into main_qty directly, so the
			// value is copied back after the call.
			IPBValue[] main_out = new IPBValue[]
			{
				main_qty
			};
			// The text fragments sit between the bound values: location id, then inventory item
			// id.
			DBStatement main_select = new DBStatement(new string[]
			{
				"select \"Inventory\".\"QuantityOnHand\"" +
				"     from \"Inventory\"" +
				"    WHERE \"Inventory\".\"LocationID\" = ",
				" and \"Inventory\".\"InventoryItem\" = ",
				" "
			}, new IPBValue[]
			{
				((c__w_edit_transfer)this.Parent).il_location_id,
				as_inventory_item_id
			});
			DBOutputVarInfo[] main_outinfo = new DBOutputVarInfo[1];
			main_outinfo[0] = new DBOutputVarInfo(false);
			DBStatement st = new DBStatement(main_select, main_outinfo);
			IPBValue[] main_args = new IPBValue[]
			{
				((c__w_edit_transfer)this.Parent).il_location_id,
				as_inventory_item_id
			};
			PBDataType[] main_types = new PBDataType[1];
			main_types[0] = PBDataType.Decimal;
			// Runs against the application's sqlca. The outcome is judged only by sqlca.SQLCode
			// afterward.
			PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, st, main_args, main_out, main_types, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			main_qty = (PBDecimal)(object)main_out[0];
			// Any non-zero SQLCode stops the event, including 100 (no row found) when the item has
			// no inventory record at that location.
			if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)))
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot get QOH on Main site. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
				return new PBInt(-1);
			}
			// For a fill, the second figure is the receiving location's quantity on hand. Any
			// other type uses the quantity filled on the fill transfer.
			if ((bool)(((c__w_edit_transfer)this.Parent).is_type == new PBString("fill")))
			{
				IPBValue[] receive_out = new IPBValue[]
				{
					receive_qty
				};
				DBStatement receive_select = new DBStatement(new string[]
				{
					"select \"Inventory\".\"QuantityOnHand\"" +
					"     from \"Inventory\"" +
					"    WHERE \"Inventory\".\"LocationID\" = ",
					" and \"Inventory\".\"InventoryItem\" = ",
					" "
				}, new IPBValue[]
				{
					al_receive_location_id,
					as_inventory_item_id
				});
				DBOutputVarInfo[] receive_outinfo = new DBOutputVarInfo[1];
				receive_outinfo[0] = new DBOutputVarInfo(false);
				DBStatement st2 = new DBStatement(receive_select, receive_outinfo);
				IPBValue[] receive_args = new IPBValue[]
				{
					al_receive_location_id,
					as_inventory_item_id
				};
				PBDataType[] receive_types = new PBDataType[1];
				receive_types[0] = PBDataType.Decimal;
				PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, st2, receive_args, receive_out, receive_types, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				receive_qty = (PBDecimal)(object)receive_out[0];
				if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)))
				{
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Can not receive QOH. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
					return new PBInt(-1);
				}
			}
			else
			{
				IPBValue[] fill_out = new IPBValue[]
				{
					receive_qty
				};
				// Joins each item to its transfer and picks the fillquantity line for the fill
				// transfer's listid.
				DBStatement fill_select = new DBStatement(new string[]
				{
					"select \"transferitem\".\"fillquantity\"" +
					"     from \"transferitem\"" +
					"    join \"transfer\" on \"transfer\".\"listid\" = \"transferitem\".\"transferid\"" +
					"    where \"transfer\".\"listid\" = ",
					"    and \"transferitem\".\"inventoryitem\" = ",
					" "
				}, new IPBValue[]
				{
					((c__w_edit_transfer)this.Parent).is_filltransfer,
					as_inventory_item_id
				});
				DBOutputVarInfo[] fill_outinfo = new DBOutputVarInfo[1];
				fill_outinfo[0] = new DBOutputVarInfo(false);
				DBStatement st3 = new DBStatement(fill_select, fill_outinfo);
				IPBValue[] fill_args = new IPBValue[]
				{
					((c__w_edit_transfer)this.Parent).is_filltransfer,
					as_inventory_item_id
				};
				PBDataType[] fill_types = new PBDataType[1];
				fill_types[0] = PBDataType.Decimal;
				PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, st3, fill_args, fill_out, fill_types, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				receive_qty = (PBDecimal)(object)fill_out[0];
				if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)))
				{
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Can not get fill Qty. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
					return new PBInt(-1);
				}
			}
			// SetItem returns 1 on success. A failure stops at once and leaves earlier columns of
			// the row already set.
			if ((bool)(this.SetItem(al_row, new PBString("qoh"), (PBAny)(main_qty)) != new PBInt(1)))
			{
				return new PBInt(-1);
			}
			// The same second figure goes to both inventory_recv_qoh and filledqty, so in both
			// cases those two columns match.
			if ((bool)(this.SetItem(al_row, new PBString("inventory_recv_qoh"), (PBAny)(receive_qty)) != new PBInt(1)))
			{
				return new PBInt(-1);
			}
			if ((bool)(this.SetItem(al_row, new PBString("filledqty"), (PBAny)(receive_qty)) != new PBInt(1)))
			{
				return new PBInt(-1);
			}
			return new PBInt(1);
		}
		#endregion

	}

}
