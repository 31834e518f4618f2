/*
 * Extends a PowerBuilder DataWindow control with click-driven row selection, a database-error
 * handler and binding to the application's transaction. Clicks and row-focus changes with a
 * positive row both feed uf_select_rows. That method reads the Ctrl and Shift keys and records the
 * row in il_last_click, which becomes the anchor for the next Shift range. The constructor event
 * binds the control to the current application's sqlca.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

[Sybase.PowerBuilder.PBGroup("uo_datawindow", Sybase.PowerBuilder.PBGroupType.Datastore, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
public partial class c__uo_datawindow : Sybase.PowerBuilder.Win.PBDataWindow
{
	/// <summary>
	/// Anchor row for Shift-range selection. Because it starts at 1, a Shift click before any other
	/// click extends from the first row.
	/// </summary>
	[PBVariable(VariableTypeKind.InstantiatedVariable, "il_last_click", null, "uo_datawindow", 1, typeof(PBInt), PBModifier.Public, "il_last_click = 1")]
	public PBLong il_last_click = new PBInt(1);
	[PBFunction("uf_select_rows", new string[] {"long"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual void uf_select_rows(PBLong al_row)
	{
	PBLong ll_start_row = PBLong.DefaultValue, ll_iter = PBLong.DefaultValue;
	PBBoolean lb_select = PBBoolean.DefaultValue;
	// Row numbers below 1 return before anything is selected or the anchor is moved.
	if ((al_row < 1)) return;
	// Ctrl toggles only the given row and keeps every other row's selection as it was.
	if ((bool)Sybase.PowerBuilder.PBSystemFunctions.KeyDown(new PBKeyCodeValue(PBKeyCode.KeyControl)))
      {
        lb_select = (PBBoolean) this.IsSelected(al_row);
        if ((bool) (PBBoolean) lb_select)
          this.SelectRow(al_row, (PBBoolean) new PBBoolean(false));
        else
          this.SelectRow(al_row, (PBBoolean) new PBBoolean(true));
      }
		          else if ((bool)Sybase.PowerBuilder.PBSystemFunctions.KeyDown(new PBKeyCodeValue(PBKeyCode.KeyShift))){
		          // Shift selects every row from the anchor through al_row inclusive, in either
		          // direction, without clearing earlier selections. For example, anchor 3 and row
		          // 7 select 3, 4, 5, 6 and 7, while an anchor equal to al_row selects nothing
		          // new.
		          if ((il_last_click < al_row)) {
				ll_start_row = il_last_click;
		                             for ( ; (ll_start_row <= al_row) ; ll_start_row += new PBLong(1) ) {
		                                          SelectRow(ll_start_row, new PBBoolean(true));
		          }
		          }
                          else if ((il_last_click > al_row)) {
                                       ll_start_row = il_last_click;
                                       for ( ; (ll_start_row >= al_row) ; ll_start_row += new PBLong(-1) ) {
                                           SelectRow(ll_start_row, new PBBoolean(true));
                                         }
                                   }
		        }
               else
                 {
        // With no modifier key, row 0 deselects all rows before the clicked row is selected,
        // leaving a single selection.
        SelectRow( new PBLong(0), new PBBoolean(false));
			SelectRow( al_row, new PBBoolean(true));
                             }
		     // Ctrl and Shift clicks move the anchor too, so consecutive Shift clicks extend from
		     // the last row clicked.
		     il_last_click = al_row;
	            }
				
	[PBFunction("uf_select_all", new string[] {"boolean"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual void uf_select_all(PBBoolean ab_select)
	{
	// Row 0 applies ab_select to every row at once, and il_last_click is left unchanged.
	SelectRow( new PBLong(0), ab_select);
	                }
	[PBEvent("create")]
	public override void create()
	{}
	[PBEvent("destroy")]
	public override void destroy()
	{}
	[PBEvent("dberror")]
	[PBEventToken(PBEventTokens.pbm_dwndberror)]
	public override PBLong dberror(PBLong sqldbcode, PBString sqlerrtext, PBString sqlsyntax, PBDWBufferValue buffer, PBLong row)
	{
	PBLong dberror = PBLong.DefaultValue;
	// Same mapping as the DataStore handler but titled DataWindow error. Codes -1 to -4 get fixed
	// text, 100 returns 1 silently, and any other code shows sqlerrtext and returns 0.
	if ((bool)(sqldbcode == new PBLong(-1)))
	{
			PBSystemFunctions.MessageBox( new PBString("DataWindow error"), new PBString("Cannot connect to the database because of missing values in the transaction object."), new PBIconValue(PBIcon.StopSign));
	}
	else if ((bool)(sqldbcode == new PBLong(-2)))
	{
			PBSystemFunctions.MessageBox( new PBString("DataWindow error"), new PBString("Cannot connect to the database."), new PBIconValue(PBIcon.StopSign));
	}
	else if ((bool)(sqldbcode == new PBLong(-3)))
	{
			PBSystemFunctions.MessageBox( new PBString("DataWindow error"), new PBString("The key specified in an Update or Retrieve no longer matches an existing row.\r\n") + new PBString("This can happen when another user has changed the row after you retrieved it."), new PBIconValue(PBIcon.StopSign));
	}
	else if ((bool)(sqldbcode == new PBLong(-4)))
	{
			PBSystemFunctions.MessageBox( new PBString("DataWindow error"), new PBString("Writing a blob to the database failed."), new PBIconValue(PBIcon.StopSign));
	}
	else if ((bool)(sqldbcode == new PBLong(100)))
	{
			return new PBLong(1);
	}
	else
	{
			PBSystemFunctions.MessageBox( new PBString("DataWindow error"), sqlerrtext, new PBIconValue(PBIcon.StopSign));
	}
	return new PBLong(0);
	                }
				
	[PBEvent("rowfocuschanged")]
	[PBEventToken(PBEventTokens.pbm_dwnrowchange)]
	public override PBLong rowfocuschanged(PBLong currentrow)
	{
	PBLong rowfocuschanged = PBLong.DefaultValue;
	// Focus moves from the keyboard or from code pass through uf_select_rows like clicks do, so
	// Ctrl and Shift are honoured here as well.
	if ((currentrow > 0)) uf_select_rows(currentrow);
	// Only a row within RowCount is made current, scrolled into view and selected again.
	if ((bool)(currentrow > 0) && (bool)(currentrow <= this.RowCount()))
      {
        this.SetRow(currentrow);
        this.ScrollToRow(currentrow);
        this.SelectRow(currentrow, (PBBoolean) new PBBoolean(true));
      }
		
	return new PBLong(0);
		                }
				
	[PBEvent("clicked")]
	[PBEventToken(PBEventTokens.pbm_dwnlbuttonclk)]
	public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
	{
	PBLong clicked = PBLong.DefaultValue;
	// Only clicks on a data row change selection, and the handler returns 0 in every case.
	if ((row > 0)) uf_select_rows(row);
	return new PBLong(0);
		                }
				
        [PBEvent("constructor")]
	[PBEventToken(PBEventTokens.pbm_constructor)]
	public override PBLong constructor()
	{
	PBLong constructor = PBLong.DefaultValue;
	// Binding here means Retrieve and Update on this control use the application's connection
	// without callers calling SetTransObject themselves.
	SetTransObject((Sybase.PowerBuilder.PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
	return new PBLong(0);
                  }

public c__uo_datawindow() { _init(); }
}
