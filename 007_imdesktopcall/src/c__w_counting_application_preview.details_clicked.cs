/*
 * Handles clicks on the details DataWindow of the counting preview window in three ways. A click
 * on the selected column toggles that row's flag between 0 and 1 and sets the parent's select-all
 * checkbox to checked, mixed or cleared. A click on a header text object, when there are at least
 * two rows, sorts on that column, flips its border to record the direction, raises the other
 * headers' borders and refocuses the row that was current before the sort. A click on a data row
 * queues rowfocuschanged for that row, and every click also queues it once at the start.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using RmtComp;
using static Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__w_counting_application_preview : Sybase.PowerBuilder.Win.PBWindow
{
	public partial class c__dw_details : Sybase.PowerBuilder.Win.PBDataWindow
	{
		/// <summary>
		/// row is 0 when the click is not on a data row; the name attribute of dwo, the object
		/// under the pointer, decides whether the selection branch runs.
		/// </summary>
		[Sybase.PowerBuilder.PBEvent("clicked")]
		[Sybase.PowerBuilder.PBEventToken(PBEventTokens.dwo_clicked)]
		public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
		{
			// Local variable declarations
			PBLong l_row_count = 0;
			PBBoolean lb_any_selected = false;
			// Set true when at least one row has selected = 0; together with lb_any_selected it
			// separates all, some and none selected.
			PBBoolean lb_all_selected = false;
			PBString ls_border = default(PBString);
			PBString ls_sort_nme = default(PBString);
			// These two values alternate on the clicked header: ls_bdr_lwr means the last sort on
			// that column was descending, and any other border value counts as ascending or
			// unsorted, so the next click sorts descending.
			PBString ls_bdr_lwr = new PBString("5");
			PBString ls_bdr_raised = new PBString("6");
			PBLong ll_orig_pos = default(PBLong);
			PBLong ll_row = default(PBLong);
			// Set only by the header branches that sorted; it gates both re-enabling redraw and
			// refocusing the prior row.
			PBBoolean lb_sort_ctl = false;
			PBLong ll_pos = default(PBLong);
			
			// Queued, so it runs after this handler returns; on a header click row is 0, and this
			// queued call still runs after the direct rowfocuschanged call made once sorting
			// finishes.
			Sybase.PowerBuilder.Win.PBSession.CurrentSession.PostMethod(this, "rowfocuschanged", new PBArgument(row, ParameterStyle.ByValue, typeof(PBLong)));
			//is the user clicking one of these to select or deselect?
			if (((PBString)(dwo[new PBString("name"), PBBoolean.True]) == new PBString("selected")))
			{
				//The user has selected these rows
				if (((PBInt)(this.Object[new PBString("selected"), 1, new PBUnboundedLongArray(row), PBBoolean.True]) == 1))
				{
					// Toggle rule: 1 becomes 0, and any other value, including null, becomes 1.
					this.Object[new PBString("selected"), 1, new PBUnboundedLongArray(row)] = 0;
				}
				else
				{
					this.Object[new PBString("selected"), 1, new PBUnboundedLongArray(row)] = 1;
				}
				// Pushes any pending edit-control text into the buffer before the Find calls below
				// read the selected column.
				AcceptText();
				//Update the check all & trees check boxes
				l_row_count = RowCount();
				// Example with three rows flagged 1,0,1: the first search finds row 1 and the
				// second finds row 2, so the checkbox is unchecked and ThirdState becomes true;
				// with 1,1,1 the second search returns 0 and the checkbox is checked.
				lb_any_selected = ((Find(new PBString("selected = 1"), 1, l_row_count)) > 0);
				lb_all_selected = ((Find(new PBString("selected = 0"), 1, l_row_count)) > 0);
				((c__w_counting_application_preview)(this.Parent)).cbx_selectall.Checked = lb_any_selected && !lb_all_selected;
				// ThirdState is changed only when the box is not checked; with no rows selected
				// lb_any_selected is false, so ThirdState is cleared.
				if (!((c__w_counting_application_preview)(this.Parent)).cbx_selectall.Checked)
				{
					((c__w_counting_application_preview)(this.Parent)).cbx_selectall.ThirdState = lb_any_selected && lb_all_selected;
				}
			}
			else
			{
				// Row 0 means the click was outside any data row; sorting needs at least two rows,
				// so with one or zero rows a header click does nothing.
				if ((row == 0 && RowCount() > 1))
				{
					// Only clicks in the header band count as sort requests; other row-0 areas
					// fall through with no effect.
					if (Match(this.GetBandAtPointer(), new PBString("^header")))
					{
						// The current row's qblistid is captured before Sort moves rows, so the
						// same record can be found again afterwards.
						ll_orig_pos = GetRow();
						//select sort order
						//this first row was the selected list item
						//kind of annoying but apparently  this will not repopulate 
						//the rowfocuschanged stuff
						ls_sort_nme = (PBString)(this.Object[new PBString("inventorydetails_qblistid"), 1, new PBUnboundedLongArray(ll_orig_pos), PBBoolean.True]);
						// GetObjectAtPointer returns the object name followed by a tab and the
						// row, so each test is a prefix match on a header text name; the first
						// matching branch wins, and a header with no branch leaves lb_sort_ctl
						// false.
						if (Match(this.GetObjectAtPointer(), new PBString("^location_name_t")))
						{
							// Each sorting branch turns redraw off itself, and the matching
							// SetRedraw(true) runs only under lb_sort_ctl, so any new branch that
							// turns redraw off must also set lb_sort_ctl.
							this.SetRedraw(false);
							ls_border = (PBString)(this.Object[new PBString("location_name_t"), PBBoolean.False].Value[new PBString("border"), PBBoolean.True]);
							// Example: the first click on a raised header gives the D sort and a
							// lowered border; the next click sees ls_bdr_lwr, sorts A and raises
							// the border again.
							if (ls_border == ls_bdr_lwr)
							{
								// Ties on location are broken by name, purchase description and
								// list id, always ascending whatever the direction of the primary
								// key.
								SetSort(new PBString("location_name A, inventorydetails_name A, inventorydetails_purchasedesc A, inventorydetails_listid A"));
								this.Object[new PBString("location_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							}
							else
							{
								SetSort(new PBString("location_name D, inventorydetails_name A, inventorydetails_purchasedesc A, inventorydetails_listid A"));
								this.Object[new PBString("location_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_lwr;
							}
							// SetSort only stores the criteria; Sort applies them to the rows.
							Sort();
							// All other headers are raised, so only the active sort column can
							// show the lowered border, and the next click on any other header
							// starts from descending.
							this.Object[new PBString("inventorydetails_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("inventorydetails_purchasedesc_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("old_qty_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("new_qty_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("qty_diff_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("unitofmeasure_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							lb_sort_ctl = new PBBoolean(true);
						}
						else if (Match(this.GetObjectAtPointer(), new PBString("^inventorydetails_name_t")))
						{
							this.SetRedraw(false);
							ls_border = (PBString)(this.Object[new PBString("inventorydetails_name_t"), PBBoolean.False].Value[new PBString("border"), PBBoolean.True]);
							if (ls_border == ls_bdr_lwr)
							{
								SetSort(new PBString("inventorydetails_name A, inventorydetails_purchasedesc A, inventorydetails_listid A"));
								this.Object[new PBString("inventorydetails_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							}
							else
							{
								SetSort(new PBString("inventorydetails_name D, inventorydetails_purchasedesc A, inventorydetails_listid A"));
								this.Object[new PBString("inventorydetails_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_lwr;
							}
							Sort();
							this.Object[new PBString("inventorydetails_purchasedesc_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("old_qty_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("new_qty_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("qty_diff_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("unitofmeasure_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							// location_name_t is reset only when ib_qbtrackbinlocations is false;
							// when it is true, the location header keeps whatever border it
							// already had.
							if (!((c__w_counting_application_preview)(this.Parent)).ib_qbtrackbinlocations)
							{
								this.Object[new PBString("location_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							}
							lb_sort_ctl = new PBBoolean(true);
						}
						else if (Match(this.GetObjectAtPointer(), new PBString("^inventorydetails_purchasedesc_t")))
						{
							this.SetRedraw(false);
							ls_border = (PBString)(this.Object[new PBString("inventorydetails_purchasedesc_t"), PBBoolean.False].Value[new PBString("border"), PBBoolean.True]);
							if (ls_border == ls_bdr_lwr)
							{
								SetSort(new PBString("inventorydetails_purchasedesc A, inventorydetails_name A, inventorydetails_listid A"));
								this.Object[new PBString("inventorydetails_purchasedesc_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							}
							else
							{
								SetSort(new PBString("inventorydetails_purchasedesc D, inventorydetails_name A, inventorydetails_listid A"));
								this.Object[new PBString("inventorydetails_purchasedesc_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_lwr;
							}
							Sort();
							this.Object[new PBString("old_qty_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("new_qty_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("qty_diff_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("unitofmeasure_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("inventorydetails_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							if (!((c__w_counting_application_preview)(this.Parent)).ib_qbtrackbinlocations)
							{
								this.Object[new PBString("location_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							}
							lb_sort_ctl = new PBBoolean(true);
						}
						else if (Match(this.GetObjectAtPointer(), new PBString("^old_qty_t")))
						{
							this.SetRedraw(false);
							ls_border = (PBString)(this.Object[new PBString("old_qty_t"), PBBoolean.False].Value[new PBString("border"), PBBoolean.True]);
							if (ls_border == ls_bdr_lwr)
							{
								// Unlike the other columns, old_qty is sorted with no tie-break
								// keys, so this spec sets no further order among rows with equal
								// old_qty.
								SetSort(new PBString("old_qty A"));
								this.Object[new PBString("old_qty_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							}
							else
							{
								SetSort(new PBString("old_qty D"));
								this.Object[new PBString("old_qty_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_lwr;
							}
							Sort();
							this.Object[new PBString("inventorydetails_purchasedesc_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("new_qty_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("qty_diff_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("unitofmeasure_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("inventorydetails_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							if (!((c__w_counting_application_preview)(this.Parent)).ib_qbtrackbinlocations)
							{
								this.Object[new PBString("location_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							}
							lb_sort_ctl = new PBBoolean(true);
						}
						else if (Match(this.GetObjectAtPointer(), new PBString("^new_qty_t")))
						{
							this.SetRedraw(false);
							ls_border = (PBString)(this.Object[new PBString("new_qty_t"), PBBoolean.False].Value[new PBString("border"), PBBoolean.True]);
							if (ls_border == ls_bdr_lwr)
							{
								SetSort(new PBString("new_qty A, inventorydetails_name A, inventorydetails_purchasedesc A, inventorydetails_listid A"));
								this.Object[new PBString("new_qty_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							}
							else
							{
								SetSort(new PBString("new_qty D, inventorydetails_name A, inventorydetails_purchasedesc A, inventorydetails_listid A"));
								this.Object[new PBString("new_qty_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_lwr;
							}
							Sort();
							this.Object[new PBString("inventorydetails_purchasedesc_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("old_qty_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("qty_diff_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("unitofmeasure_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("inventorydetails_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							if (!((c__w_counting_application_preview)(this.Parent)).ib_qbtrackbinlocations)
							{
								this.Object[new PBString("location_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							}
							lb_sort_ctl = new PBBoolean(true);
						}
						else if (Match(this.GetObjectAtPointer(), new PBString("^qty_diff_t")))
						{
							this.SetRedraw(false);
							ls_border = (PBString)(this.Object[new PBString("qty_diff_t"), PBBoolean.False].Value[new PBString("border"), PBBoolean.True]);
							if (ls_border == ls_bdr_lwr)
							{
								SetSort(new PBString("qty_diff A, inventorydetails_name A, inventorydetails_purchasedesc A, inventorydetails_listid A"));
								this.Object[new PBString("qty_diff_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							}
							else
							{
								SetSort(new PBString("qty_diff D, inventorydetails_name A, inventorydetails_purchasedesc A, inventorydetails_listid A"));
								this.Object[new PBString("qty_diff_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_lwr;
							}
							Sort();
							this.Object[new PBString("inventorydetails_purchasedesc_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("old_qty_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("new_qty_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("unitofmeasure_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("inventorydetails_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							if (!((c__w_counting_application_preview)(this.Parent)).ib_qbtrackbinlocations)
							{
								this.Object[new PBString("location_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							}
							lb_sort_ctl = new PBBoolean(true);
						}
						else if (Match(this.GetObjectAtPointer(), new PBString("^unitofmeasure_name_t")))
						{
							this.SetRedraw(false);
							ls_border = (PBString)(this.Object[new PBString("unitofmeasure_name_t"), PBBoolean.False].Value[new PBString("border"), PBBoolean.True]);
							if (ls_border == ls_bdr_lwr)
							{
								SetSort(new PBString("unitofmeasure_name A, inventorydetails_name A, inventorydetails_purchasedesc A, inventorydetails_listid A"));
								this.Object[new PBString("unitofmeasure_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							}
							else
							{
								SetSort(new PBString("unitofmeasure_name D, inventorydetails_name A, inventorydetails_purchasedesc A, inventorydetails_listid A"));
								this.Object[new PBString("unitofmeasure_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_lwr;
							}
							Sort();
							this.Object[new PBString("inventorydetails_purchasedesc_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("old_qty_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("new_qty_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("qty_diff_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							this.Object[new PBString("inventorydetails_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							if (!((c__w_counting_application_preview)(this.Parent)).ib_qbtrackbinlocations)
							{
								this.Object[new PBString("location_name_t"), PBBoolean.False].Value[new PBString("border")] = ls_bdr_raised;
							}
							lb_sort_ctl = new PBBoolean(true);
						}
						// False when the header band was clicked outside any header handled above,
						// so no refocus and no redraw change happen.
						if (lb_sort_ctl)
						{
							//repopulate
							ll_pos = Find("inventorydetails_qblistid='" + ls_sort_nme + "'", 1, RowCount());
							if (ll_pos > 0)
							{
								// Called directly rather than posted, so the refocus finishes
								// before redraw is turned back on.
								this.rowfocuschanged(ll_pos);
							}
							// Redraw comes back on only here, after the sort, the border changes
							// and the refocus, so the user sees one repaint.
							this.SetRedraw(true);
						}
					}
				}
				else if ((row > 0 && RowCount() > 0))
				{
					// This repeats the queued call made at the top with the same row, so a
					// data-row click queues rowfocuschanged twice.
					Sybase.PowerBuilder.Win.PBSession.CurrentSession.PostMethod(this, "rowfocuschanged", new PBArgument(row, ParameterStyle.ByValue, typeof(PBLong)));
				}
			}
			// ll_row is never assigned in this handler, so every path returns its initial default
			// value.
			return ll_row;
		}
	}
}
