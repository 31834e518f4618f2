/*
 * Event handlers for a details grid of transfer lines, keeping each row's item, unit of measure,
 * quantities and bin consistent with the owning control. When an item is entered, it is matched
 * against the item dropdown's list IDs or looked up by full name in InventoryDetails, and the row
 * update is posted. A unit change rescales the row's quantities by the old-to-new conversion
 * ratio. A bin change reloads its quantity on hand, and focus changes filter the unit list and
 * reload the bin dropdown. Shared state lives on the parent: is_inventoryitem, ib_ischanged,
 * idwc_bins, is_type and ib_read_only.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__uo_edit_transfer_qbml : PBUserObject
{
	public partial class c__dw_details : PBDataWindow
	{
		/// <summary>
		/// Returns 0 to accept a value, 1 to reject it and keep focus, or 2 to reject the typed
		/// text but let focus move; several column branches can run in one call because each is a
		/// separate if.
		/// </summary>
		[PBEventToken((PBEventTokens)192)]
		[PBEvent("itemchanged")]
		public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
		{
			PBString ls_umset = PBString.DefaultValue;
			PBString ls_listid = PBString.DefaultValue;
			PBLong ll_rows = PBLong.DefaultValue;
			PBLong ll_found = PBLong.DefaultValue;
			PBDecimal ldc_new_ratio = new PBDecimal(new decimal(0), 4);
			PBDecimal ldc_new_value = new PBDecimal(new decimal(0), 4);
			PBDecimal ldc_value = new PBDecimal(new decimal(0), 4);
			PBDecimal ldc_old_ratio = new PBDecimal(new decimal(0), 4);
			PBDecimal ldc_bin_qoh = new PBDecimal(new decimal(0), 4);
			// The item branch runs only for a real row and only when both the unit and item
			// dropdowns are valid; otherwise the typed item goes through untouched.
			if ((bool)((PBString)(object)dwo[(PBString)"name", PBBoolean.True] == (PBString)"inventoryitem" & (PBLong)row > (PBLong)(PBInt)0 & PBSystemFunctions.IsValid(((c__uo_edit_transfer_qbml)Parent).idwc_um) & PBSystemFunctions.IsValid(((c__uo_edit_transfer_qbml)Parent).idwc_items)))
			{
				ll_rows = ((c__uo_edit_transfer_qbml)Parent).idwc_items.RowCount();
				if ((bool)((PBLong)ll_rows > (PBInt)0))
				{
					// Searches every dropdown row for a list ID equal to the typed text.
					ll_found = ((c__uo_edit_transfer_qbml)Parent).idwc_items.Find((PBString)"listid = '" + data + (PBString)"'", (PBLong)(PBInt)1, ll_rows);
					// The text is not a list ID, so it is treated as an item's full name and
					// resolved to a list ID among active inventory parts and assemblies.
					if ((bool)((PBLong)ll_found <= (PBInt)0))
					{
						IPBValue[] lv_outputs = new IPBValue[1] { ls_listid };
						DBStatement lst_select = new DBStatement(
							new DBStatement(
								new string[2]
								{
									"select isnull (ListID,'') from InventoryDetails where IsActive = 1 and (ItemType ='InventoryPart' or ItemType ='InventoryAssembly')and FullName = ",
									" "
								},
								new IPBValue[1] { data }),
							new DBOutputVarInfo[1] { new DBOutputVarInfo(false) });
						PBSQL.Select(PBSession.CurrentSession.rtthis, lst_select, new IPBValue[1] { data }, lv_outputs, new PBDataType[1] { (PBDataType)10 }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
						ls_listid = (PBString)(object)lv_outputs[0];
						// An empty lookup means no such item: the previous item, saved by
						// itemfocuschanged, is written back so the row keeps a valid list ID.
						if ((bool)c__gf_empty.gf_empty(ls_listid))
						{
							Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((PBString)"Error", (PBString)"Item " + data + (PBString)" is not found");
							SetItem(row, (PBString)"inventoryitem", ((c__uo_edit_transfer_qbml)Parent).is_inventoryitem);
						}
						else
						{
							((c__uo_edit_transfer_qbml)Parent).is_inventoryitem = ls_listid;
							PBArgument[] obj = new PBArgument[2]
							{
								new PBArgument(row, ParameterStyle.By_Value, typeof(PBLong)),
								new PBArgument(ls_listid, ParameterStyle.By_Value, typeof(PBString))
							};
							// Posting delays ue_set_item until this event has finished, so the
							// resolved list ID, not the typed name, is what the row ends up with.
							PBSession.CurrentSession.PostMethod(this, "ue_set_item", obj);
						}
						// Rejects the typed name in both cases; the cell is either restored or
						// updated by the posted call.
						return (PBLong)(PBInt)2;
					}
					// The text already matched a list ID, so it is posted as is.
					PBArgument[] obj2 = new PBArgument[2]
					{
						new PBArgument(row, ParameterStyle.By_Value, typeof(PBLong)),
						new PBArgument(data, ParameterStyle.By_Value, typeof(PBString))
					};
					PBSession.CurrentSession.PostMethod(this, "ue_set_item", obj2);
				}
				// In fill mode the buttons are rechecked, even when the dropdown had no rows.
				if ((bool)(((c__uo_edit_transfer_qbml)Parent).is_type == (PBString)"fill"))
				{
					ue_check_button_status();
				}
			}
			if ((bool)((PBString)(object)dwo[(PBString)"name", PBBoolean.True] == (PBString)"unitofmeasure" & (PBLong)row > (PBInt)0 & PBSystemFunctions.IsValid(((c__uo_edit_transfer_qbml)Parent).idwc_um)))
			{
				ls_umset = (PBString)GetItemString(row, (PBString)"unitofmeasureset");
				if ((bool)c__gf_empty.gf_empty(ls_umset))
				{
					// A missing unit set falls back to "NONE" before the ratio lookup.
					ls_umset = (PBString)"NONE";
				}
				ls_umset = PBSystemFunctions.Trim(ls_umset);
				ldc_old_ratio.AssignFrom((PBDecimal)GetItemDecimal(row, (PBString)"conversionratio"));
				// The new ratio comes from the unit set and the newly chosen unit.
				ldc_new_ratio.AssignFrom((PBDecimal)ue_get_conversion_ratio(ls_umset, data));
				SetItem(row, (PBString)"conversionratio", (PBAny)ldc_new_ratio);
				ldc_value.AssignFrom((PBDecimal)GetItemDecimal(row, (PBString)"orderquantity"));
				// Each quantity keeps the same base amount: for example 10 at old ratio 12 with
				// new ratio 1 becomes 10 × 12 / 1 = 120.
				ldc_new_value.AssignFrom(ldc_value * ldc_old_ratio / ldc_new_ratio);
				SetItem(row, (PBString)"orderquantity", (PBAny)ldc_new_value);
				ldc_value.AssignFrom((PBDecimal)GetItemDecimal(row, (PBString)"bin_qoh"));
				ldc_new_value.AssignFrom(ldc_value * ldc_old_ratio / ldc_new_ratio);
				SetItem(row, (PBString)"bin_qoh", (PBAny)ldc_new_value);
				ldc_value.AssignFrom((PBDecimal)GetItemDecimal(row, (PBString)"filledquantity"));
				ldc_new_value.AssignFrom(ldc_value * ldc_old_ratio / ldc_new_ratio);
				SetItem(row, (PBString)"filledquantity", (PBAny)ldc_new_value);
				ldc_value.AssignFrom((PBDecimal)GetItemDecimal(row, (PBString)"inventory_quantityonhand"));
				ldc_new_value.AssignFrom(ldc_value * ldc_old_ratio / ldc_new_ratio);
				SetItem(row, (PBString)"inventory_quantityonhand", (PBAny)ldc_new_value);
				PBArgument[] obj3 = new PBArgument[2]
				{
					new PBArgument(row, ParameterStyle.By_Value, typeof(PBLong)),
					new PBArgument(ldc_old_ratio / ldc_new_ratio, ParameterStyle.By_Value, typeof(PBDecimal))
				};
				// The parent receives the same scaling factor, old ratio over new ratio, through a
				// posted call that runs after this handler returns.
				PBSession.CurrentSession.PostMethod((c__uo_edit_transfer_qbml)Parent, "uf_set_unitofmeasure", obj3);
				// Replenish is rescaled like the other quantities.
				ldc_value.AssignFrom((PBDecimal)GetItemDecimal(row, (PBString)"replenish"));
				ldc_new_value.AssignFrom(ldc_value * ldc_old_ratio / ldc_new_ratio);
				SetItem(row, (PBString)"replenish", (PBAny)ldc_new_value);
				((c__uo_edit_transfer_qbml)Parent).ib_ischanged = new PBBoolean(value: true);
			}
			if ((bool)((PBString)(object)dwo[(PBString)"name", PBBoolean.True] == (PBString)"orderquantity" & (PBLong)row > (PBInt)0))
			{
				// Returning 1 rejects non-numeric text, which leads to itemerror and its warning.
				if ((bool)(PBSystemFunctions.IsNumber(data) == PBBoolean.False))
				{
					return (PBLong)(PBInt)1;
				}
				if ((bool)(((c__uo_edit_transfer_qbml)Parent).is_type == (PBString)"fill"))
				{
					// Fill mode checks the new quantity against stock and refreshes the buttons.
					ue_check_transfer_qoh(row, data);
					ue_check_button_status();
				}
				((c__uo_edit_transfer_qbml)Parent).ib_ischanged = new PBBoolean(value: true);
			}
			if ((bool)((PBString)(object)dwo[(PBString)"name", PBBoolean.True] == (PBString)"bin_listid" & (PBLong)row > (PBInt)0))
			{
				ldc_new_ratio.AssignFrom((PBDecimal)GetItemDecimal(row, (PBString)"conversionratio"));
				// The bin's quantity on hand is divided by the row's conversion ratio to put it in
				// the row's unit, for example 24 at ratio 12 gives 2.
				ldc_bin_qoh.AssignFrom((PBDecimal)((c__uo_edit_transfer_qbml)Parent).uf_get_bin_qoh(((c__uo_edit_transfer_qbml)Parent).dw_details.GetItemString(row, (PBString)"inventoryitem"), data));
				((c__uo_edit_transfer_qbml)Parent).dw_details.SetItem(row, (PBString)"bin_qoh", (PBAny)(ldc_bin_qoh / ldc_new_ratio));
				if ((bool)(((c__uo_edit_transfer_qbml)Parent).is_type == (PBString)"fill"))
				{
					// The current order quantity is passed as text so the same check used for
					// typed quantities applies.
					ue_check_transfer_qoh(row, PBSystemFunctions.String((PBAny)GetItemDecimal(row, (PBString)"orderquantity")));
				}
				// Moves the cursor to the quantity cell and selects its whole text, so a bin
				// choice leads straight into entering a quantity.
				SetColumn((PBString)"orderquantity");
				SetFocus();
				SelectText((PBInt)1, (PBInt)PBSystemFunctions.Len((PBString)GetText()));
				((c__uo_edit_transfer_qbml)Parent).ib_ischanged = new PBBoolean(value: true);
			}
			return (PBLong)(PBInt)0;
		}

		/// <summary>
		/// Returning 1 shows this custom warning for a bad transfer quantity in place of the
		/// default error message; other columns keep the default behaviour.
		/// </summary>
		[PBEventToken((PBEventTokens)194)]
		[PBEvent("itemerror")]
		public override PBLong itemerror(PBLong row, PBDWObject dwo, PBString data)
		{
			PBAny pBAny = dwo[(PBString)"name", PBBoolean.True];
			if ((bool)(pBAny == (PBAny)(PBString)"orderquantity"))
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((PBString)"Warning", (PBString)"Transfer Qty value is incorrect.", new PBIconValue((PBIcon)2));
				return (PBLong)(PBInt)1;
			}
			return (PBLong)(PBInt)0;
		}

		[PBEvent("itemfocuschanged")]
		[PBEventToken((PBEventTokens)193)]
		public override PBLong itemfocuschanged(PBLong row, PBDWObject dwo)
		{
			PBString ls_umset = PBString.DefaultValue;
			// Entering the unit cell narrows the unit dropdown to the row's unit set, with null
			// treated as an empty set.
			if ((bool)((PBLong)row > (PBInt)0 & (PBString)dwo[(PBString)"name", PBBoolean.True] == (PBString)"unitofmeasure"))
			{
				ls_umset = (PBString)GetItemString(row, (PBString)"unitofmeasureset");
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_umset))
				{
					ls_umset = (PBString)"";
				}
				ls_umset = PBSystemFunctions.Trim(ls_umset);
				ue_filter_um(ls_umset);
			}
			if ((bool)((PBLong)row > (PBInt)0 & (PBString)dwo[(PBString)"name", PBBoolean.True] == (PBString)"orderquantity"))
			{
				SelectText((PBInt)1, (PBInt)PBSystemFunctions.Len((PBString)GetText()));
			}
			// The && means the bins child is fetched only for the bin column; it is reloaded for
			// the parent site, the row's item and its conversion ratio.
			if ((bool)((PBLong)row > (PBInt)0 & (PBString)dwo[(PBString)"name", PBBoolean.True] == (PBString)"bin_listid") && (bool)(((c__uo_edit_transfer_qbml)Parent).dw_details.GetChild<PBDataWindowChild>((PBString)"bin_listid", ref ((c__uo_edit_transfer_qbml)Parent).idwc_bins) == (PBInt)1))
			{
				((c__uo_edit_transfer_qbml)Parent).idwc_bins.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				((c__uo_edit_transfer_qbml)Parent).idwc_bins.Retrieve((PBAny)((c__uo_edit_transfer_qbml)Parent).is_parent_site, (PBAny)GetItemString(row, (PBString)"inventoryitem"), (PBAny)GetItemDecimal(row, (PBString)"conversionratio"));
			}
			// Saves the item before editing so a failed lookup in itemchanged can restore it.
			if ((bool)((PBLong)row > (PBInt)0 & (PBString)dwo[(PBString)"name", PBBoolean.True] == (PBString)"inventoryitem"))
			{
				((c__uo_edit_transfer_qbml)Parent).is_inventoryitem = GetItemString(row, (PBString)"inventoryitem");
			}
			// In edit mode the current row's edit_field records the focused column, and deleting a
			// bin is allowed only when the row has a parent.
			if ((bool)!((c__uo_edit_transfer_qbml)Parent).ib_read_only)
			{
				((PBExtObject)Object)[(PBString)"edit_field", new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { GetRow() })] = dwo[(PBString)"name", PBBoolean.True];
				((c__uo_edit_transfer_qbml)Parent).cb_delete_bin.Enabled = !c__gf_empty.gf_empty(GetItemString(row, (PBString)"parent"));
				((c__uo_edit_transfer_qbml)Parent).cb_add_bin.Enabled = new PBBoolean(value: true);
			}
			return (PBLong)(PBInt)0;
		}

		[PBEventToken((PBEventTokens)217)]
		[PBEvent("rowfocuschanged")]
		public override PBLong rowfocuschanged(PBLong currentrow)
		{
			// Ignores row numbers outside 1 to RowCount, such as 0 when no row is current.
			if ((bool)(currentrow <= RowCount() & currentrow > (PBInt)0))
			{
				ScrollToRow(currentrow);
				if ((bool)(currentrow != GetRow()))
				{
					SetRow(currentrow);
				}
				// Clears every highlight, then highlights only the new current row.
				SelectRow((PBInt)0, PBBoolean.False);
				SelectRow(currentrow, PBBoolean.True);
				// Reloads the bin dropdown so it lists bins for the new row's item and ratio.
				if ((bool)((PBLong)currentrow > (PBInt)0) && (bool)(((c__uo_edit_transfer_qbml)Parent).dw_details.GetChild<PBDataWindowChild>((PBString)"bin_listid", ref ((c__uo_edit_transfer_qbml)Parent).idwc_bins) == (PBInt)1))
				{
					((c__uo_edit_transfer_qbml)Parent).idwc_bins.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
					((c__uo_edit_transfer_qbml)Parent).idwc_bins.Retrieve((PBAny)((c__uo_edit_transfer_qbml)Parent).is_parent_site, (PBAny)GetItemString(currentrow, (PBString)"inventoryitem"), (PBAny)GetItemDecimal(currentrow, (PBString)"conversionratio"));
				}
			}
			return (PBLong)(PBInt)0;
		}

		[PBEvent("losefocus")]
		[PBEventToken((PBEventTokens)196)]
		public override PBLong losefocus()
		{
			// Clears edit_field on the current row so no column is marked as being edited after
			// focus leaves the grid.
			SetItem(GetRow(), (PBString)"edit_field", (PBString)"");
			return (PBLong)(PBInt)0;
		}

		[PBEventToken((PBEventTokens)211)]
		[PBEvent("retrieveend")]
		public override PBLong retrieveend(PBLong rowcount)
		{
			if ((bool)((c__uo_edit_transfer_qbml)Parent).ib_read_only)
			{
				// Once a retrieve finishes in read-only mode, the whole grid is locked against
				// edits.
				Modify((PBString)"DataWindow.ReadOnly=Yes");
			}
			return (PBLong)(PBInt)0;
		}

		/// <summary>
		/// Sets size, position and style, subscribes the event handlers, and then calls
		/// OnInitialUpdate.
		/// </summary>
		private void _init()
		{
			Y = new PBInt(248);
			Width = new PBInt(3831);
			Height = new PBInt(1408);
			TabOrder = new PBInt(10);
			BringToTop = PBBoolean.True;
			Title = (PBString)"none";
			Border = PBBoolean.False;
			LiveScroll = PBBoolean.True;
			ClickedEvent += clicked;
			GetFocusEvent += getfocus;
			ItemChangedEvent += itemchanged;
			ItemErrorEvent += itemerror;
			ItemFocusChangedEvent += itemfocuschanged;
			RowFocusChangedEvent += rowfocuschanged;
			LoseFocusEvent += losefocus;
			RetrieveEndEvent += retrieveend;
			OnInitialUpdate();
		}

		/// <summary>
		/// Construction does all its setup through _init.
		/// </summary>
		public c__dw_details()
		{
			_init();
		}
	}
}
