/*
 * Defines the controls of the adjust-quantity window: two fixed-layout labels and a DataWindow
 * list whose event handlers manage sorting, row selection and entry of a new quantity. Clicking a
 * header text object sorts by that column, and the header's border value records which direction
 * the next click will use. Each row focus change reselects the current row and recomputes two
 * totals shown in labels on the parent window. Edits to newquantity are rejected when they are
 * negative or above 99,999,999.99. Accepted edits are rewritten with two decimals and post a
 * rowfocuschanged call, so the totals are refreshed after the edit is committed.
 */
#pragma warning disable 1591


using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

using Sybase.PowerBuilder;

using Sybase.PowerBuilder.Win;

using System;

public partial class c__w_adjust_quantity : PBWindow
{
	#region  All Controls 

	[PBFieldInfoCollectionAttribute("X", 434, typeof(PBInt), "Y", 28, typeof(PBInt), "Width", 1701, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "FocusRectangle", false, typeof(PBBoolean))]
	public class c__st_name : PBStaticText
	{	
		/// <summary>
		/// Assigns position, size, font and colours, then calls OnInitialUpdate once every property
		/// is in place.
		/// </summary>
		private void _init()
		{
			this.X = new PBInt(434);
			this.Y = new PBInt(28);
			this.Width = new PBInt(1701);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			FocusRectangle = new PBBoolean(false);
			OnInitialUpdate();
		}

		public c__st_name() { _init(); }
	}

	/// <summary>
	/// Shares X, Width and Height with st_name but sits lower: st_name spans Y 28 to 92, which
	/// leaves a 28-unit gap above this label at Y 120.
	/// </summary>
	[PBFieldInfoCollectionAttribute("X", 434, typeof(PBInt), "Y", 120, typeof(PBInt), "Width", 1701, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "FocusRectangle", false, typeof(PBBoolean))]
	public class c__st_description : PBStaticText
	{	
		/// <summary>
		/// Same setup order as st_name: properties first, then OnInitialUpdate.
		/// </summary>
		private void _init()
		{
			this.X = new PBInt(434);
			this.Y = new PBInt(120);
			this.Width = new PBInt(1701);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			FocusRectangle = new PBBoolean(false);
			OnInitialUpdate();
		}

		public c__st_description() { _init(); }
	}

	[PBFieldInfoCollectionAttribute("X", 27, typeof(PBInt), "Y", 324, typeof(PBInt), "Width", 2117, typeof(PBInt), "Height", 632, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "BringToTop", true, typeof(PBBoolean), "Title", "none", typeof(PBString), "DataObject", "d_adjust_quantity", typeof(PBString), "HScrollBar", true, typeof(PBBoolean), "VScrollBar", true, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean))]
	public partial class c__dw_list : PBDataWindow
	{
		#region Events
	
		/// <summary>
		/// A click on a data row selects that row and runs rowfocuschanged. A click on a header
		/// sort label re-sorts the list and then reselects the row that had focus.
		/// </summary>
		[Sybase.PowerBuilder.PBEvent("clicked")]
		[Sybase.PowerBuilder.PBEventToken(PBEventTokens.clicked)]
		public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
		{
			// These values are written to the border property of header text objects, and that
			// property stores the direction for each column's next sort. A header holding desc
			// ("6") sorts descending and is set to asc ("5"), so the next click sorts ascending.
			// For example, a first click on location_t sorts descending and a second click sorts
			// ascending.
			PBString asc = new PBString("5");
			PBString desc = new PBString("6");
			PBString  lb_oldforground;
			PBString  lb_col;
			PBLong  ll_pos;
			PBLong  ll_row;
			PBBoolean  lb_sorted = new PBBoolean(false);

			// Clears every selection first, so after the click at most the clicked row is
			// highlighted.
			SelectRow(new PBInt(0), new PBBoolean(false));

			if (row > new PBInt(0))
			{
				SelectRow(row, new PBBoolean(true));
			}

			// Row 0 means the click did not land on a data row. Sorting is skipped when there are
			// fewer than two rows, because there is nothing to reorder.
			if (row == new PBInt(0) & RowCount() > new PBInt(1))
			{
				// Only clicks in a band whose name starts with "header" can trigger a sort.
				if (PBSystemFunctions.Match(GetBandAtPointer(), new PBString("^header")))
				{
					// Captures the current row's location before sorting, so that row can be found
					// again once the rows move.
					ll_row = this.GetRow();

					lb_col = (PBString) ((PBExtObject) this.Object)[new PBString("location_location"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];

					if (PBSystemFunctions.Match(GetObjectAtPointer(), new PBString("^location_t")))
					{
						{
							// Repainting stays off during the sort and the border updates. It is
							// turned back on below on every path through the header branch,
							// including when no sortable label was clicked.
							this.SetRedraw(new PBBoolean(false));
							lb_oldforground = (PBString) ((PBExtObject) ((PBExtObject) this.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
							if (lb_oldforground == asc)
							{
								this.SetSort(new PBString("location_location A"));
								((PBExtObject) ((PBExtObject) this.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) desc;
							}
							else
							{
								this.SetSort(new PBString("location_location D"));
								((PBExtObject) ((PBExtObject) this.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) asc;
							}
							// After sorting, the other three headers are reset to desc, so the
							// next click on any of them starts with a descending sort.
							this.Sort();
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("qoh_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) desc;
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("newquantity_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) desc;
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("dif_qty_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) desc;
							lb_sorted = new PBBoolean(true);
						}
					}
					else if (PBSystemFunctions.Match(GetObjectAtPointer(), new PBString("^qoh_t")))
					{
						{
							this.SetRedraw(new PBBoolean(false));
							lb_oldforground = (PBString) ((PBExtObject) ((PBExtObject) this.Object)[new PBString("qoh_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
							if (lb_oldforground == asc)
							{
								// A null inventory_qoh is treated as -999999.99, so null rows sort
								// as the lowest values. location_location breaks ties in ascending
								// order.
								this.SetSort(new PBString("if(isnull(inventory_qoh), -999999.99, inventory_qoh) A, location_location A"));
								((PBExtObject) ((PBExtObject) this.Object)[new PBString("qoh_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) desc;
							}
							else
							{
								this.SetSort(new PBString("if(isnull(inventory_qoh), -999999.99, inventory_qoh) D, location_location A"));
								((PBExtObject) ((PBExtObject) this.Object)[new PBString("qoh_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) asc;
							}
							this.Sort();
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) desc;
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("newquantity_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) desc;
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("dif_qty_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) desc;
							lb_sorted = new PBBoolean(true);
						}
					}
					else if (PBSystemFunctions.Match(GetObjectAtPointer(), new PBString("^newquantity_t")))
					{
						{
							this.SetRedraw(new PBBoolean(false));
							lb_oldforground = (PBString) ((PBExtObject) ((PBExtObject) this.Object)[new PBString("newquantity_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
							if (lb_oldforground == asc)
							{
								// Uses the same null handling as the qoh sort: a null newquantity
								// sorts as -999999.99, with location as the tie-breaker.
								this.SetSort(new PBString("if(isnull(newquantity), -999999.99, newquantity) A, location_location A"));
								((PBExtObject) ((PBExtObject) this.Object)[new PBString("newquantity_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) desc;
							}
							else
							{
								this.SetSort(new PBString("if(isnull(newquantity), -999999.99, newquantity) D, location_location A"));
								((PBExtObject) ((PBExtObject) this.Object)[new PBString("newquantity_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) asc;
							}
							this.Sort();
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) desc;
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("qoh_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) desc;
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("dif_qty_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) desc;
							lb_sorted = new PBBoolean(true);
						}
					}
					else if (PBSystemFunctions.Match(GetObjectAtPointer(), new PBString("^dif_qty_t")))
					{
						{
							this.SetRedraw(new PBBoolean(false));
							lb_oldforground = (PBString) ((PBExtObject) ((PBExtObject) this.Object)[new PBString("dif_qty_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
							if (lb_oldforground == asc)
							{
								this.SetSort(new PBString("if(isnull(dif_qty), -999999.99, dif_qty) A, location_location A"));
								((PBExtObject) ((PBExtObject) this.Object)[new PBString("dif_qty_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) desc;
							}
							else
							{
								this.SetSort(new PBString("if(isnull(dif_qty), -999999.99, dif_qty) D, location_location A"));
								((PBExtObject) ((PBExtObject) this.Object)[new PBString("dif_qty_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) asc;
							}
							this.Sort();
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) desc;
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("qoh_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) desc;
							((PBExtObject) ((PBExtObject) this.Object)[new PBString("newquantity_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny) desc;
							lb_sorted = new PBBoolean(true);
						}
					}

					// Find searches from row 1 and returns the first row whose location equals the
					// saved value. If several rows share that location, the first one after the
					// sort is selected.
					if (lb_sorted)
					{
						ll_pos = this.Find(new PBString("location_location='") + lb_col + new PBString("'"),new PBInt(1),this.RowCount());
						if (ll_pos > new PBInt(0))
						{
							// Selects, scrolls to and focuses the found row. If the location is
							// not found, the selection cleared at the start of the click stays
							// cleared.
							this.SelectRow(ll_pos, new PBBoolean(true));
							this.ScrollToRow(ll_pos);
							this.SetRow(ll_pos);
						}
					}

					this.SetRedraw(new PBBoolean(true));

				}
			}
			else if (row > new PBInt(0) & RowCount() > new PBInt(0))
			{
				// A data-row click runs the focus logic directly, so the row is selected and the
				// totals are refreshed.
				this.rowfocuschanged(row);
			}

			return new PBLong(0);

		}

		/// <summary>
		/// Keeps the selection on the current row and then refreshes both totals. The new total
		/// sums newquantity, falling back to inventory_qoh where newquantity is null: rows (qoh 10,
		/// new null) and (qoh 5, new 8) give 18, shown as "18.00". The difference total sums
		/// dif_qty with the same format.
		/// </summary>
		[Sybase.PowerBuilder.PBEvent("rowfocuschanged")]
		[Sybase.PowerBuilder.PBEventToken(PBEventTokens.rowfocuschanged)]
		public override PBLong rowfocuschanged(PBLong currentrow)
		{
			PBLong ll_selectedrow;

			// Gets the first selected row, or 0 when nothing is selected.
			ll_selectedrow = GetSelectedRow(new PBInt(0));
			// An out-of-range row, such as 0 in an empty list, only clears any selection.
			if (currentrow < new PBInt(1) | currentrow > RowCount())
			{
				if (ll_selectedrow > new PBInt(0))
				{
					SelectRow(new PBInt(0), new PBBoolean(false));
				}
			}
			else
			{
				// If the row is already selected, focus moves to the window and straight back to
				// the list instead of clearing the selection.
				if (ll_selectedrow == currentrow)
				{
					((c__w_adjust_quantity) this.Parent).SetFocus();
					this.SetFocus();
				}
				else
				{
					SelectRow(new PBInt(0), new PBBoolean(false));
				}
				// Sets the current row, scrolls to it and selects it, in that order.
				SetRow(currentrow);
				ScrollToRow(currentrow);
				SelectRow(currentrow, new PBBoolean(true));
			}
			((c__w_adjust_quantity) this.Parent).st_totalnew.Text = PBSystemFunctions.String((PBAny) PBSystemFunctions.Double((PBAny) ((c__w_adjust_quantity) this.Parent).dw_list.Describe((PBString)"Evaluate(\'sum( if(isnull(newquantity),inventory_qoh, newquantity)  for all )\',0)")), (PBString)"#,##0.00");
			((c__w_adjust_quantity) this.Parent).st_totaldiff.Text = PBSystemFunctions.String((PBAny) PBSystemFunctions.Double((PBAny) ((c__w_adjust_quantity) this.Parent).dw_list.Describe((PBString)"Evaluate(\'sum( dif_qty for all )\',0)")), (PBString)"#,##0.00");
			return new PBLong(0);
		}

		[Sybase.PowerBuilder.PBEvent("itemchanged")]
		[Sybase.PowerBuilder.PBEventToken(PBEventTokens.itemchanged)]
		public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
		{
			PBDecimal ldec_new = new PBDecimal(new decimal(0));
			PBString ls_newvalue = PBString.DefaultValue;

			ls_newvalue.SetNull();

			// Only the newquantity column is checked. An empty entry skips validation and is
			// accepted with return 0.
			if (((PBString) ((PBExtObject) dwo)[new PBString("name"), PBBoolean.True]) == (PBString)"newquantity" &  data != new PBString(""))
			{
				ldec_new.AssignFrom(PBSystemFunctions.Dec((PBAny) data));
				if (ldec_new < new PBDecimal(new decimal(0)))
				{
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((PBString)"Warning", (PBString)"New Qty value cannot be negative.", new PBIconValue(PBIcon.StopSign));
					// The refresh is posted, so it runs after this event returns. Return code 2
					// rejects the entered value but lets focus move on.
					PBSession.CurrentSession.PostMethod(this, "rowfocuschanged", new PBArgument[] { new PBArgument((IPBValue) row, ParameterStyle.PowerBuilder, typeof(PBLong)) });
					return new PBLong(2);
				}
				// The upper bound is inclusive: 99999999.99 is accepted and 100000000 is rejected.
				if (ldec_new > new PBDecimal(99999999.99m))
				{
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((PBString)"Warning", (PBString)"The number is larger than the maximum allowed.\n\r(The maximum number allowed is 99,999,999.99).", new PBIconValue(PBIcon.StopSign));
					PBSession.CurrentSession.PostMethod(this, "rowfocuschanged", new PBArgument[] { new PBArgument((IPBValue) row, ParameterStyle.PowerBuilder, typeof(PBLong)) });
					return new PBLong(2);
				}
				// Commits the edit, then stores the value formatted with two decimals; for
				// example, 12.5 is stored as "12.50".
				this.AcceptText();
				this.SetItem(row, new PBString("newquantity"), PBSystemFunctions.String((PBAny) ldec_new, (PBString)"######0.00"));
				// The totals are recalculated only after the new value is in the row.
				PBSession.CurrentSession.PostMethod(this, "rowfocuschanged", new PBArgument[] { new PBArgument((IPBValue) row, ParameterStyle.PowerBuilder, typeof(PBLong)) });
			}

			return new PBLong(0);			
		}

		#endregion
	}
	#endregion
}

#pragma warning restore 1591
