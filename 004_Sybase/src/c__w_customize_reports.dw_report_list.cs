/*
 * Drives the report list of the customize-reports window. Header clicks re-sort the list, and row
 * focus selects the report that the window previews. Edits of a report's name or inUse flag are
 * written at once as report parameters through the application's sqlca. State is shared with the
 * parent window through is_current_sort, is_report_id, ib_process_sort and ib_changed. A clicked
 * data row reaches rowfocuschanged by a posted call, so the preview refresh runs after the click
 * has been handled.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
public partial class c__w_customize_reports : global::Sybase.PowerBuilder.Win.PBWindow
{
	[PBFieldInfoCollection(new object[] { "X", 82, typeof(PBInt), "Y", 240, typeof(PBInt), "Width", 1687, typeof(PBInt), "Height", 1280, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_reports", typeof(PBString), "VScrollBar", true, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean) })]
	public partial class c__dw_report_list : global::c__uo_datawindow
	{
		public c__dw_report_list()
		{
			// _init sets position and size, sets DataObject to d_reports and subscribes
			// itemchanged.
			this._init();
		}

		// A header click on name_t, size_t or inuse_t toggles that column's sort order. Border 5
		// marks the active column and 6 the others. The row that was current before the sort is
		// selected again afterwards. A click on a data row posts rowfocuschanged.
		public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
		{
			PBString ls_id = default(PBString);
			PBString ls_old = default(PBString);
			// These are the border values compared and written on the header texts name_t, size_t
			// and inuse_t; only one of them holds 5 at a time.
			PBString ls_on = new PBString("5");
			PBString ls_off = new PBString("6");
			PBLong ll_row = default(PBLong);
			PBLong loc_currentrow = default(PBLong);
			PBBoolean lb_sortok = new PBBoolean(false);
			base.clicked(xpos, ypos, row, dwo);
			// Sorting needs at least 2 rows.
			if ((PBBoolean)(row == new PBInt(0) & this.RowCount() > new PBInt(1)))
			{
				if ((PBBoolean)PBSystemFunctions.Match(this.GetBandAtPointer(), new PBString("^header")))
				{
					// The ListID of the current row is kept so that the same report can be found
					// and reselected after the rows move.
					loc_currentrow = this.GetRow();
					ls_id = this.GetItemString(loc_currentrow, new PBString("ListID"));
					if ((PBBoolean)PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^name_t")))
					{
						this.SetRedraw(new PBBoolean(false));
						ls_old = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
						// A column that is already active (border 5) flips back to ascending and
						// loses the mark; otherwise it sorts descending and becomes active. For
						// example, a first click on name_t gives "isDefault D, name D, size A" and
						// a second click gives "isDefault D, name A, size A". isDefault D always
						// stays the first key.
						if ((PBBoolean)(ls_old == ls_on))
						{
							((c__w_customize_reports)this.Parent).is_current_sort = new PBString("isDefault D, name A, size A");
							((PBExtObject)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_off;
						}
						else
						{
							((c__w_customize_reports)this.Parent).is_current_sort = new PBString("isDefault D, name D, size A");
							((PBExtObject)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_on;
						}

						((PBExtObject)((PBExtObject)this.Object)[new PBString("size_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_off;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("inuse_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_off;
						// This is set only for a hit on a sortable header, and the reselection
						// below depends on it.
						lb_sortok = new PBBoolean(true);
					}
					else if ((PBBoolean)PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^size_t")))
					{
						this.SetRedraw(new PBBoolean(false));
						ls_old = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("size_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
						if ((PBBoolean)(ls_old == ls_on))
						{
							((c__w_customize_reports)this.Parent).is_current_sort = new PBString("isDefault D, size A, name A");
							((PBExtObject)((PBExtObject)this.Object)[new PBString("size_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_off;
						}
						else
						{
							((c__w_customize_reports)this.Parent).is_current_sort = new PBString("isDefault D, size D, name A");
							((PBExtObject)((PBExtObject)this.Object)[new PBString("size_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_on;
						}

						((PBExtObject)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_off;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("inuse_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_off;
						lb_sortok = new PBBoolean(true);
					}
					else if ((PBBoolean)PBSystemFunctions.Match(this.GetObjectAtPointer(), new PBString("^inuse_t")))
					{
						this.SetRedraw(new PBBoolean(false));
						ls_old = (PBString)((PBExtObject)((PBExtObject)this.Object)[new PBString("inuse_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
						if ((PBBoolean)(ls_old == ls_on))
						{
							((c__w_customize_reports)this.Parent).is_current_sort = new PBString("isDefault D, inUse A, name A, size A");
							((PBExtObject)((PBExtObject)this.Object)[new PBString("inuse_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_off;
						}
						else
						{
							((c__w_customize_reports)this.Parent).is_current_sort = new PBString("isDefault D, inUse D, name A, size A");
							((PBExtObject)((PBExtObject)this.Object)[new PBString("inuse_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_on;
						}

						((PBExtObject)((PBExtObject)this.Object)[new PBString("name_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_off;
						((PBExtObject)((PBExtObject)this.Object)[new PBString("size_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)ls_off;
						lb_sortok = new PBBoolean(true);
					}

					// Runs even when no sortable header was hit, which re-sorts by the current
					// order.
					this.SetSort(((c__w_customize_reports)this.Parent).is_current_sort);
					this.Sort();
					if ((PBBoolean)lb_sortok)
					{
						// Searches all rows for the remembered ListID, ignoring case; nothing is
						// reselected when it is not found.
						ll_row = this.Find(new PBString("Upper(ListID) = Upper('") + ls_id + new PBString("')"), new PBInt(1), this.RowCount());
						if ((PBBoolean)(ll_row > new PBInt(0)))
						{
							// Clears every selection before selecting the found row, so exactly
							// one row is highlighted.
							this.SelectRow(new PBInt(0), new PBBoolean(false));
							this.SelectRow(ll_row, new PBBoolean(true));
							this.ScrollToRow(ll_row);
							this.SetRow(ll_row);
						}
					}

					// Pairs with the SetRedraw(false) of the header branches; a click elsewhere in
					// the header never turned redraw off.
					this.SetRedraw(new PBBoolean(true));
				}

				// A header click never posts rowfocuschanged, so sorting does not rebuild the
				// preview.
				return new PBLong(0);
			}
			else if ((PBBoolean)(row > new PBInt(0) & this.RowCount() > new PBInt(0)))
			{
				((PBSessionBase)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod(this, "rowfocuschanged", new PBArgument[] { new PBArgument(row, ParameterStyle.ByValue, typeof(PBLong)) });
			}

			return new PBLong(0);
		}

		// Row 0 is treated as row 1 when the list has rows. The preview is rebuilt only when the ListID changes, and
		// never while ib_process_sort is set.
		public override PBLong rowfocuschanged(PBLong currentrow)
		{
			base.rowfocuschanged(currentrow);
			try
			{
				if ((PBBoolean)(currentrow == new PBInt(0) & this.RowCount() > new PBInt(0)))
				{
					// For example, a focus change to row 0 in a three-row list is handled as row
					// 1; in an empty list the row stays 0.
					currentrow = new PBInt(1);
				}

				// Scroll position, current row and the single selection are set only for a row
				// that exists.
				if ((PBBoolean)(currentrow <= this.RowCount() & currentrow > new PBInt(0)))
				{
					this.ScrollToRow(currentrow);
					this.SetRow(currentrow);
					this.SelectRow(new PBInt(0), new PBBoolean(false));
					this.SelectRow(currentrow, new PBBoolean(true));
				}

				((c__w_customize_reports)this.Parent).uf_refresh_button_status(currentrow);
				// Button states are refreshed first for any row, including 0. While the parent has
				// ib_process_sort set, the preview is neither changed nor cleared.
				if ((PBBoolean)!((c__w_customize_reports)this.Parent).ib_process_sort)
				{
					// Row 0 here means an empty list, so the else branch clears is_report_id and
					// resets the preview.
					if ((PBBoolean)(currentrow > new PBInt(0)))
					{
						// The current row's ListID is read through Object. An unchanged id leaves
						// the preview as it is, so refocusing the same row does not call
						// ue_refresh.
						if ((PBBoolean)(((c__w_customize_reports)this.Parent).is_report_id != 
						(PBString)((PBExtObject)this.Object)[new PBString("listid"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { currentrow }), PBBoolean.True]))
						{
							((c__w_customize_reports)this.Parent).is_report_id = 
								(PBString)((PBExtObject)this.Object)[new PBString("listid"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { currentrow }), PBBoolean.True];
							((c__w_customize_reports)this.Parent).ue_refresh();
						}
					}
					else
					{
						((c__w_customize_reports)this.Parent).is_report_id = new PBString("");
						((c__w_customize_reports)this.Parent).dw_preview.Reset();
					}
				}

				return new PBLong(0);
			}
			finally
			{
			}
		}

		// Renaming rejects a name used by any template, ignoring case; returning 2 rejects the
		// edit. Setting inUse to 1 is refused when uf_check_inuse finds a conflict. Each change is
		// written at once inside the open transaction.
		public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
		{
			PBString ls_listid = default(PBString);
			PBString ls_oldname = default(PBString);
			PBString ls_size = default(PBString);
			PBLong ll_cnt = PBLong.DefaultValue;
			IPBValue[] loc_values = default(IPBValue[]);
			base.itemchanged(row, dwo, data);
			if ((PBBoolean)((PBString)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True] == new PBString("name")))
			{
				// In itemchanged the buffer still holds the value from before the edit, so
				// ls_oldname is the old name and data is the new one.
				ls_oldname = this.GetItemString(row, new PBString("name"));
				if ((PBBoolean)(data != ls_oldname))
				{
					loc_values = new IPBValue[] { ll_cnt };
					// Counts reports whose Name equals the new one, ignoring case. The row itself
					// is counted when only the case changes, so renaming Sales to SALES is
					// refused.
					PBSQL.Select(((PBSessionBase)global::Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis,
						new DBStatement(new DBStatement(new string[] { "select count (\"ListID\") from \"Report\" where Upper (\"Name\")= Upper (", ")" },
						new IPBValue[] { data }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
						new IPBValue[] { data }, 
						loc_values,
						new PBDataType[] { PBDataType.Long }, 
						(PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
					// The select returns its output through loc_values, and ll_cnt is taken from
					// there.
					ll_cnt = (PBLong)loc_values[0];
					// When the check fails, the window is left through ue_back with ib_changed
					// cleared.
					if ((PBBoolean)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
					{
						((c__w_customize_reports)this.Parent).ib_changed = new PBBoolean(false);
						((c__w_customize_reports)this.Parent).ue_back();
						return new PBLong(0);
                    }

					if ((PBBoolean)(ll_cnt != new PBInt(0)))
					{
						this.SetFocus();
						global::Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(c__imdesktop.GetCurrentApplication().gs_customizereportswindowname, new PBString("Name is already in use."), new PBIconValue(PBIcon.Exclamation));
						// The old name is put back before returning 2, so the row shows its stored
						// name again.
						this.SetItem(row, new PBString("name"), ls_oldname);
						this.ScrollToRow(row);
						return new PBLong(2);
					}

					this.SetItem(row, new PBString("name"), data);
					// SetItem and AcceptText commit the new name into the row before ListID is
					// read and the parameter is written.
					this.AcceptText();
					ls_listid = this.GetItemString(row, new PBString("ListID"));
					// Stored under report.name for the row's ListID.
					c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(ls_listid, new PBString("report.name"), data);
					if ((PBBoolean)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
					{
						((c__w_customize_reports)this.Parent).ib_changed = new PBBoolean(false);
						((c__w_customize_reports)this.Parent).ue_back();
						return new PBLong(0);
                    }

					((c__w_customize_reports)this.Parent).ib_changed = new PBBoolean(true);
					this.ScrollToRow(row);
					return new PBLong(0);
				}
			}
			else if ((PBBoolean)((PBString)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True] == new PBString("inuse")))
			{
				// ListID and Size are read before the edit is applied, and uf_check_inuse receives
				// both.
				ls_listid = this.GetItemString(row, new PBString("ListID"));
				ls_size = this.GetItemString(row, new PBString("Size"));
				// Only turning inUse on is checked; turning it off is always allowed.
				if ((PBBoolean)(PBSystemFunctions.Integer((PBAny)data) == new PBInt(1)) && !(PBBoolean)((c__w_customize_reports)this.Parent).uf_check_inuse(ls_listid, ls_size))
				{
					return new PBLong(2);
				}

				// Integer(data) writes the flag into the row as a number, while the parameter
				// below is written with the text as typed.
				this.SetItem(row, new PBString("inUse"), (PBAny)PBSystemFunctions.Integer((PBAny)data));
				this.AcceptText();
				((c__w_customize_reports)this.Parent).uf_refresh_button_status(row);
				// report.inuse gets the raw edit text, for example "1" or "0".
				c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(ls_listid, new PBString("report.inuse"), data);
				if ((PBBoolean)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
				{
					((c__w_customize_reports)this.Parent).ib_changed = new PBBoolean(false);
					((c__w_customize_reports)this.Parent).ue_back();
					return new PBLong(0);
                }

				((c__w_customize_reports)this.Parent).ib_changed = new PBBoolean(true);
				this.ScrollToRow(row);
				return new PBLong(0);
			}

			return new PBLong(0);
		}

		public override PBLong getfocus()
		{
			base.getfocus();
			return new PBLong(0);
		}

		// Commits any pending edit when the focus leaves, so that itemchanged runs.
		public override PBLong losefocus()
		{
			base.losefocus();
			this.AcceptText();
			return new PBLong(0);
		}
	}
}
