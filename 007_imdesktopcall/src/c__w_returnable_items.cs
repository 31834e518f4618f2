/*
 * Maintains a list of inventory items marked as returnable, stored through the application's
 * shared sqlca transaction. Open sets the icon and title and posts ue_postopen, which loads the
 * list and the item lookup behind dw_filter and leaves one empty selection row. Add copies the
 * chosen item and its lookup details into a new list row, the check box ticks or clears every row,
 * Delete removes ticked rows, and Save writes all pending changes through uf_save inside a
 * transaction. While unsaved changes exist, closequery blocks the close and posts ue_close, which
 * asks whether to save before closing.
 */
using System;
[Sybase.PowerBuilder.PBFieldInfoCollection(new object[] {"Width", 3040, typeof(Sybase.PowerBuilder.PBInt), "Height", 1856, typeof(Sybase.PowerBuilder.PBInt), "TitleBar", true, typeof(Sybase.PowerBuilder.PBBoolean), "Title", "Untitled", typeof(Sybase.PowerBuilder.PBString), "ControlMenu", true, typeof(Sybase.PowerBuilder.PBBoolean), "MinBox", true, typeof(Sybase.PowerBuilder.PBBoolean), "MaxBox", true, typeof(Sybase.PowerBuilder.PBBoolean), "Resizable", true, typeof(Sybase.PowerBuilder.PBBoolean), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Icon", "AppIcon!", typeof(Sybase.PowerBuilder.PBString), "Center", true, typeof(Sybase.PowerBuilder.PBBoolean)})]
[Sybase.PowerBuilder.PBGroupAttribute("w_returnable_items", Sybase.PowerBuilder.PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
public partial class c__w_returnable_items : Sybase.PowerBuilder.Win.PBWindow
{

	// The body is empty, so triggering this event does nothing; the save path shown in this window
	// runs through uf_save.
	[Sybase.PowerBuilder.PBEventAttribute("ue_save")]
	[Sybase.PowerBuilder.PBNoImplementAttribute()]
	public virtual void  ue_save()
	{
	}

	// Runs after open has returned, because open posts it, so the window is already on screen
	// while the rows are loaded.
	[Sybase.PowerBuilder.PBEvent("ue_postopen")]
	public virtual void ue_postopen()
	{
		Sybase.PowerBuilder.PBLong pbl_count;

		pbl_count = Sybase.PowerBuilder.PBLong.DefaultValue;

		// Redraw is turned off while the rows are retrieved and turned on again afterwards.
		dw_list.SetRedraw(Sybase.PowerBuilder.PBBoolean.False);

		// SetTransObject must come before Retrieve, because the list reads through the transaction
		// object it was given; the list and the lookup child both use the application's sqlca.
		dw_list.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		// The result of Retrieve is not tested, so the window opens with whatever rows came back,
		// possibly none.
		dw_list.Retrieve();

		dw_list.SetRedraw(Sybase.PowerBuilder.PBBoolean.True);

		// The child DataWindow behind the listid column supplies both the choices in the lookup
		// and the fullname, salesdesc and itemtype values copied into new rows.
		dw_filter.GetChild("listid", ref idwc_item);
		// GetChild hands back the child DataWindow as a separate object with its own transaction
		// binding, so it needs SetTransObject and Retrieve of its own; retrieving dw_list does not
		// fill it.
		idwc_item.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		// Retrieve returns the number of rows read, or -1 on failure, so the single test below
		// covers both the empty and the failed case.
		pbl_count = idwc_item.Retrieve();

		// An empty or failed lookup retrieval closes the window, because no item could be added
		// without it.
		if(pbl_count < 1)
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Error", "Cannot find information about items", new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.StopSign));

			// Close runs closequery first. Nothing has been edited yet at this point, so
			// uf_ischangesoccured is false, closequery returns 0 and the window closes without a
			// prompt.
			Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);

			// The return keeps the InsertRow below from running on a window that is closing.
			return;
		}

		// The selection DataWindow needs one row to hold the chosen item. Add reads that item from
		// row 1.
		dw_filter.InsertRow(0);
	}

	// In this window it is only posted, from the Close button and from closequery, and never
	// called directly.
	[Sybase.PowerBuilder.PBEvent("ue_close")]
	public virtual void ue_close()
	{
		Sybase.PowerBuilder.PBInt pbl_answer;

		pbl_answer = Sybase.PowerBuilder.PBInt.DefaultValue;

		// The prompt appears only when the list has modified rows or pending deletions.
		if(uf_ischangesoccured())
		{
			pbl_answer = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Confirmation", "Do you want to save changes?", new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Question), new Sybase.PowerBuilder.PBButtonValue(Sybase.PowerBuilder.PBButton.YesNoCancel));

                        // 1 means Yes and 3 means Cancel. Anything else (No) falls through and
                        // closes the window without saving.
                        if(pbl_answer == 1)
                        {
                                // A failed save leaves the window open so the changes are kept.
                                if(!uf_save())
                                {
                                        // uf_save has already shown its error and rolled back, so
                                        // returning here keeps both the edits and their update
                                        // flags for another try.
                                        return;
                                }
                        }
			else if(pbl_answer == 3)
			{
				// Cancel returns here before Close, which leaves the window open.
				return;
			}
			// The changes are saved or given up, so closequery lets the window close.
			dw_list.ResetUpdate();
		}

		// Close triggers closequery again. After ResetUpdate, or with no changes from the start,
		// uf_ischangesoccured is false, so closequery returns 0 instead of posting ue_close once
		// more. Example: on Yes with a successful save, uf_save clears the flags, closequery sees
		// no changes and the close goes through.
		Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
	}

	// Shared test for unsaved work, used by closequery, ue_close and the Save button. Example:
	// after Add inserts one row and fills it, ModifiedCount is 1 and DeletedCount 0, so the result
	// is True.
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_ischangesoccured", new string[] { }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Protected | Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBBoolean uf_ischangesoccured()
	{
		// Deleted rows are counted separately, so a list whose only change is a deletion still
		// reports changes.
		if(dw_list.ModifiedCount() > 0 || dw_list.DeletedCount() > 0)
		{
			return Sybase.PowerBuilder.PBBoolean.True;
		}
		else
		{
			return Sybase.PowerBuilder.PBBoolean.False;
		}
	}

	// Created empty when the window object is built; GetChild in ue_postopen attaches it to the
	// listid lookup, and the Add button reads the current lookup row from it.
	[Sybase.PowerBuilder.PBVariableAttribute((Sybase.PowerBuilder.VariableTypeKind)2, "idwc_item", null, "w_returnable_items", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
	public Sybase.PowerBuilder.PBDataWindowChild idwc_item = (Sybase.PowerBuilder.PBDataWindowChild)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(Sybase.PowerBuilder.PBDataWindowChild));

	public c__w_returnable_items()
	{
		_init();
	}

	// Returns True after a commit and False when Update fails. ue_close uses the result to keep
	// the window open; the Save button ignores it, so the message shown here is the user's only
	// feedback.
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_save", new string[] { }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Protected | Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBBoolean uf_save()
	{
		Sybase.PowerBuilder.PBLong pbl_count;

		// The transaction is opened before Update so that the uf_rollback and uf_commit calls
		// below apply to the rows Update sends.
		c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();

		// Update(True, False) accepts the pending edits without resetting the update flags. The
		// flags are cleared by ResetUpdate only after the commit, so a failed save leaves the rows
		// still marked as changed.
		pbl_count = (Sybase.PowerBuilder.PBLong)dw_list.Update(Sybase.PowerBuilder.PBBoolean.True, Sybase.PowerBuilder.PBBoolean.False);

		// Only -1 is treated as a failure. On that result the transaction opened above is rolled
		// back, and the function returns False without clearing any flags.
		if(pbl_count == -1)
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Error", "An internal error has occurred.\r\n Failed to save items", new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();

			// The rows keep their update flags, so uf_ischangesoccured still reports changes and
			// closequery keeps blocking the close.
			return Sybase.PowerBuilder.PBBoolean.False;
		}

		// The commit comes before ResetUpdate. If the flags were reset first and the commit then
		// failed, the changes would no longer be tracked as unsaved.
		c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
		dw_list.ResetUpdate();

		// True tells ue_close that it may go on to close the window.
		return Sybase.PowerBuilder.PBBoolean.True;
	}

	// Control references, filled by create and released in destroy; each nested class below sets
	// its control's layout and wires its handlers, and every handler reaches the window by casting
	// Parent to c__w_returnable_items.
	public c__w_returnable_items.c__st_1 st_1;
	public c__w_returnable_items.c__cbx_checked cbx_checked;
	public c__w_returnable_items.c__cb_add cb_add;
	public c__w_returnable_items.c__dw_filter dw_filter;
	public c__w_returnable_items.c__cb_save cb_save;
	public c__w_returnable_items.c__cb_close cb_close;
	public c__w_returnable_items.c__cb_delete cb_delete;
	public c__w_returnable_items.c__dw_list dw_list;
	// Instantiates all eight controls through CreateInstance with this window as the first
	// argument, then lists them in Control.
	[Sybase.PowerBuilder.PBEventAttribute("create")]
	public override void create()
	{
		st_1 = (c__w_returnable_items.c__st_1)this.CreateInstance(this, "c__st_1");
		cbx_checked = (c__w_returnable_items.c__cbx_checked)this.CreateInstance(this, "c__cbx_checked");
		cb_add = (c__w_returnable_items.c__cb_add)this.CreateInstance(this, "c__cb_add");
		dw_filter = (c__w_returnable_items.c__dw_filter)this.CreateInstance(this, "c__dw_filter");
		cb_save = (c__w_returnable_items.c__cb_save)this.CreateInstance(this, "c__cb_save");
		cb_close = (c__w_returnable_items.c__cb_close)this.CreateInstance(this, "c__cb_close");
		cb_delete = (c__w_returnable_items.c__cb_delete)this.CreateInstance(this, "c__cb_delete");
		dw_list = (c__w_returnable_items.c__dw_list)this.CreateInstance(this, "c__dw_list");
		// The bounds 1 to 8 must match the eight controls listed; adding a control means raising
		// the upper bound and adding it here, in the assignments above and in destroy.
		Control.AssignFrom(new Sybase.PowerBuilder.PBBoundedArray(typeof(Sybase.PowerBuilder.Win.PBDragObject), new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[] {1, 8}), new Sybase.PowerBuilder.Win.PBDragObject[] {st_1, cbx_checked, cb_add, dw_filter, cb_save, cb_close, cb_delete, dw_list}));
	}

	// Releases the same eight controls that create built; a control added to create needs a
	// matching DestroyObject call here.
	[Sybase.PowerBuilder.PBEventAttribute("destroy")]
	public override void destroy()
	{
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(st_1);
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(cbx_checked);
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(cb_add);
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(dw_filter);
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(cb_save);
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(cb_close);
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(cb_delete);
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(dw_list);
	}

	// Sets the window's appearance only; all data loading is left to ue_postopen.
	[Sybase.PowerBuilder.PBEventAttribute("open")]
	[Sybase.PowerBuilder.PBEventToken((Sybase.PowerBuilder.PBEventTokens)453)]
	public override Sybase.PowerBuilder.PBLong open()
	{
		Sybase.PowerBuilder.PBString ls_icon;

		ls_icon = new Sybase.PowerBuilder.PBString("main.ico");

		// This replaces the "main.ico" value set just above with the same file name placed next to
		// the running executable.
		ls_icon = (Sybase.PowerBuilder.PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\main.ico";

		Icon = ls_icon;
		Title = "Returnable Items";

		BringToTop = Sybase.PowerBuilder.PBBoolean.True;

		((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod(this, "ue_postopen");

		// Returning 0 lets open complete; ue_postopen, posted just above, runs only after this
		// event has finished.
		return (Sybase.PowerBuilder.PBLong)0;
	}

	// With changes in the list the window stays open and ue_close asks about saving them.
	[Sybase.PowerBuilder.PBEvent("closequery")]
	[Sybase.PowerBuilder.PBEventToken(Sybase.PowerBuilder.PBEventTokens.PBEVT_CLOSEQUERY)]
	public override Sybase.PowerBuilder.PBLong closequery()
	{
		// Example: after the user ticks all rows with the check box, ModifiedCount is above 0, so
		// this test fails and the close is blocked.
		if(!uf_ischangesoccured())
		{
			// 0 lets the window close without a prompt.
			return (Sybase.PowerBuilder.PBLong)0;
		}
                ((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod(this, "ue_close");

		// Returning 1 cancels this close request. The posted ue_close then prompts and, unless the
		// user cancels or the save fails, calls Close again once the flags are clear.
		return (Sybase.PowerBuilder.PBLong)1;
	}
	// Static caption above the selection row; it has no event handlers.
	[Sybase.PowerBuilder.PBFieldInfoCollection(new object[] {"X", 59, typeof(Sybase.PowerBuilder.PBInt), "Y", 32, typeof(Sybase.PowerBuilder.PBInt), "Width", 1714, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Choose items that should be tracked as returnable", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean)})]
	public class c__st_1 : Sybase.PowerBuilder.Win.PBStaticText
	{
		private void _init()
		{
			X = new Sybase.PowerBuilder.PBInt(59);
			Y = new Sybase.PowerBuilder.PBInt(32);
			Width = new Sybase.PowerBuilder.PBInt(1714);
			Height = new Sybase.PowerBuilder.PBInt(64);
			// TextSize -10 gives a 10-point font, because a negative size is read as points rather
			// than pixels.
			TextSize = new Sybase.PowerBuilder.PBInt(-10);
			Weight = new Sybase.PowerBuilder.PBInt(400);
			FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Russian);
			FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			TextColor = new Sybase.PowerBuilder.PBLong(33554432);
			BackColor = new Sybase.PowerBuilder.PBLong(67108864);
			Text = new Sybase.PowerBuilder.PBString("Choose items that should be tracked as returnable");
			FocusRectangle = Sybase.PowerBuilder.PBBoolean.False;
			// OnInitialUpdate is called after every property has been set, as in each nested
			// control's _init.
			OnInitialUpdate();
		}

		public c__st_1()
		{
			_init();
		}
	}
	// Tick-all box over the list; its own state is never set from the rows, only flipped on each
	// click.
	[Sybase.PowerBuilder.PBFieldInfoCollection(new object[] {"X", 64, typeof(Sybase.PowerBuilder.PBInt), "Y", 308, typeof(Sybase.PowerBuilder.PBInt), "Width", 78, typeof(Sybase.PowerBuilder.PBInt), "Height", 56, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 12632256, typeof(Sybase.PowerBuilder.PBLong), "Automatic", false, typeof(Sybase.PowerBuilder.PBBoolean), "ThreeState", true, typeof(Sybase.PowerBuilder.PBBoolean)})]
	public class c__cbx_checked : Sybase.PowerBuilder.Win.PBCheckBox
	{
		// Example: box clear and three rows in the list: Checked becomes true, pbl_checked is 1
		// and rows 1 to 3 get checked = 1; a second click writes 0 to all three.
		[Sybase.PowerBuilder.PBEvent("clicked")]
		[Sybase.PowerBuilder.PBEventToken((Sybase.PowerBuilder.PBEventTokens)8)]
		public override Sybase.PowerBuilder.PBLong clicked()
		{
			Sybase.PowerBuilder.PBLong pbl_rowcount;
			Sybase.PowerBuilder.PBLong pbl_row;
			Sybase.PowerBuilder.PBInt pbl_checked;

			pbl_rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
			pbl_row = Sybase.PowerBuilder.PBLong.DefaultValue;
			pbl_checked = 0;

			// Automatic is off, so the control does not toggle itself. The handler flips Checked
			// before it reads it, and the rows get 1 when ticked and 0 when not.
			Checked = !Checked;
			// ThreeState is on, but only Checked is flipped here and ThirdState is never touched,
			// so the box alternates between ticked and clear.
			if(Checked == true)
			{
				pbl_checked = 1;
			}
			else
			{
				pbl_checked = 0;
			}

			// The row count is read once, before the loop; the loop adds and removes no rows.
			pbl_rowcount = ((c__w_returnable_items)this.Parent).dw_list.RowCount();

			// Every row in the list is written, including rows already in the database. Those rows
			// then count as modified, so uf_ischangesoccured reports changes after a tick-all even
			// if nothing else was edited.
			for(pbl_row = 1; pbl_row <= pbl_rowcount; pbl_row++)
			{
				((Sybase.PowerBuilder.PBExtObject)((c__w_returnable_items)this.Parent).dw_list.Object)["checked", (ushort)1, new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { pbl_row })] = (Sybase.PowerBuilder.PBAny)pbl_checked;
			}

			return (Sybase.PowerBuilder.PBLong)0;
		}

		private void _init()
		{
			X = new Sybase.PowerBuilder.PBInt(64);
			Y = new Sybase.PowerBuilder.PBInt(308);
			Width = new Sybase.PowerBuilder.PBInt(78);
			Height = new Sybase.PowerBuilder.PBInt(56);
			TextSize = new Sybase.PowerBuilder.PBInt(-10);
			Weight = new Sybase.PowerBuilder.PBInt(400);
			FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Russian);
			FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			TextColor = new Sybase.PowerBuilder.PBLong(33554432);
			BackColor = new Sybase.PowerBuilder.PBLong(12632256);
			Automatic = Sybase.PowerBuilder.PBBoolean.False;
			ThreeState = Sybase.PowerBuilder.PBBoolean.True;
			// Subscribing clicked to ClickedEvent is what makes a click run the handler above;
			// each button's _init does the same.
			ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cbx_checked()
		{
			_init();
		}
	}
	// Button that copies the item chosen in dw_filter into dw_list as a new, unticked row.
	[Sybase.PowerBuilder.PBFieldInfoCollection(new object[] {"X", 1842, typeof(Sybase.PowerBuilder.PBInt), "Y", 124, typeof(Sybase.PowerBuilder.PBInt), "Width", 402, typeof(Sybase.PowerBuilder.PBInt), "Height", 92, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 20, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "Text", "Add", typeof(Sybase.PowerBuilder.PBString)})]
	public class c__cb_add : Sybase.PowerBuilder.Win.PBCommandButton
	{
		// Example: with an item picked and not yet listed, Find returns 0, a row is appended at
		// the end and filled with the item key, checked 0 and the three details from the lookup.
		// Picking the same item again makes Find return that row number, and only the warning is
		// shown.
		[Sybase.PowerBuilder.PBEvent("clicked")]
		[Sybase.PowerBuilder.PBEventToken((Sybase.PowerBuilder.PBEventTokens)8)]
		public override Sybase.PowerBuilder.PBLong clicked()
		{
			Sybase.PowerBuilder.PBString ls_item;
			Sybase.PowerBuilder.PBString ls_fullname;
			Sybase.PowerBuilder.PBString ls_salesdesc;
			Sybase.PowerBuilder.PBString ls_itemtype;
			Sybase.PowerBuilder.PBLong pbl_row;

			ls_item = Sybase.PowerBuilder.PBString.DefaultValue;
			ls_fullname = Sybase.PowerBuilder.PBString.DefaultValue;
			ls_salesdesc = Sybase.PowerBuilder.PBString.DefaultValue;
			ls_itemtype = Sybase.PowerBuilder.PBString.DefaultValue;
			pbl_row = Sybase.PowerBuilder.PBLong.DefaultValue;

			// This reads the chosen item from row 1 of the selection DataWindow. The final True
			// argument asks for the current buffer value (the flag marks current values).
			ls_item = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)((c__w_returnable_items)this.Parent).dw_filter.Object)["listid", (ushort)1, new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { 1 }), Sybase.PowerBuilder.PBBoolean.True];
			// Clicking Add with nothing chosen does nothing and returns 0.
			if(c__gf_empty.gf_empty(ls_item ))
			{
				return (Sybase.PowerBuilder.PBLong)0;
			}

			// A row in the list whose returnableitem_inventoryitem matches the chosen value means
			// the item is already there. The value is placed between single quotes in the Find
			// expression, so a value that contains a quote changes the expression.
			pbl_row = ((c__w_returnable_items)this.Parent).dw_list.Find((Sybase.PowerBuilder.PBString)( "returnableitem_inventoryitem = '" + ls_item + "'"), 1, ((c__w_returnable_items)this.Parent).dw_list.RowCount());
			// Find returns the first matching row number, 0 when none matches and a negative value
			// on error, so only a positive result counts as a duplicate.
			if(pbl_row > 0)
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Warning", "The item is already in the list!");
				return (Sybase.PowerBuilder.PBLong)0;
			}

			// The row is inserted before the lookup values are read. Those values come from the
			// current row of the lookup child, which is assumed to still be the row the user
			// picked.
			pbl_row = ((c__w_returnable_items)this.Parent).dw_list.InsertRow(0);
			// All three reads use the same GetRow result, so the details written to the new row
			// come from one lookup row.
			ls_fullname = ((c__w_returnable_items)this.Parent).idwc_item.GetItemString(((c__w_returnable_items)this.Parent).idwc_item.GetRow(), (Sybase.PowerBuilder.PBString)"fullname");
			ls_salesdesc = ((c__w_returnable_items)this.Parent).idwc_item.GetItemString(((c__w_returnable_items)this.Parent).idwc_item.GetRow(), (Sybase.PowerBuilder.PBString)"salesdesc");
			ls_itemtype = ((c__w_returnable_items)this.Parent).idwc_item.GetItemString(((c__w_returnable_items)this.Parent).idwc_item.GetRow(), (Sybase.PowerBuilder.PBString)"itemtype");

			// InsertRow returns a number below 1 when it fails. In that case no column is set, but
			// the handler still returns 1.
			if(pbl_row > 0)
			{
				((c__w_returnable_items)this.Parent).dw_list.SetItem(pbl_row, (Sybase.PowerBuilder.PBString)"returnableitem_inventoryitem", ls_item);
				((c__w_returnable_items)this.Parent).dw_list.SetItem(pbl_row, (Sybase.PowerBuilder.PBString)"checked", (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBInt(0));
				((c__w_returnable_items)this.Parent).dw_list.SetItem(pbl_row, (Sybase.PowerBuilder.PBString)"inventorydetails_fullname", ls_fullname);
				((c__w_returnable_items)this.Parent).dw_list.SetItem(pbl_row, (Sybase.PowerBuilder.PBString)"inventorydetails_salesdesc", ls_salesdesc);
				((c__w_returnable_items)this.Parent).dw_list.SetItem(pbl_row, (Sybase.PowerBuilder.PBString)"inventorydetails_itemtype", ls_itemtype);
			}

			return (Sybase.PowerBuilder.PBLong)1;
		}

		private void _init()
		{
			X = new Sybase.PowerBuilder.PBInt(1842);
			Y = new Sybase.PowerBuilder.PBInt(124);
			Width = new Sybase.PowerBuilder.PBInt(402);
			Height = new Sybase.PowerBuilder.PBInt(92);
			TabOrder = new Sybase.PowerBuilder.PBInt(20);
			TextSize = new Sybase.PowerBuilder.PBInt(-10);
			Weight = new Sybase.PowerBuilder.PBInt(400);
			FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Russian);
			FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			Text = new Sybase.PowerBuilder.PBString("Add");
			ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cb_add()
		{
			_init();
		}
	}
	// Single-row selection DataWindow holding the listid lookup; ue_postopen inserts its one row
	// and the Add button reads row 1.
	[Sybase.PowerBuilder.PBFieldInfoCollection(new object[] {"X", 59, typeof(Sybase.PowerBuilder.PBInt), "Y", 128, typeof(Sybase.PowerBuilder.PBInt), "Width", 1696, typeof(Sybase.PowerBuilder.PBInt), "Height", 96, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 10, typeof(Sybase.PowerBuilder.PBInt), "Title", "none", typeof(Sybase.PowerBuilder.PBString), "DataObject", "d_returnable_item_selection", typeof(Sybase.PowerBuilder.PBString), "LiveScroll", true, typeof(Sybase.PowerBuilder.PBBoolean)})]
	public class c__dw_filter : Sybase.PowerBuilder.Win.PBDataWindow
	{

		private void _init()
		{
			X = new Sybase.PowerBuilder.PBInt(59);
			Y = new Sybase.PowerBuilder.PBInt(128);
			Width = new Sybase.PowerBuilder.PBInt(1696);
			Height = new Sybase.PowerBuilder.PBInt(96);
			TabOrder = new Sybase.PowerBuilder.PBInt(10);
			Title = new Sybase.PowerBuilder.PBString("none");
			DataObject = new Sybase.PowerBuilder.PBString("d_returnable_item_selection");
			LiveScroll = Sybase.PowerBuilder.PBBoolean.True;
			BorderStyle = new Sybase.PowerBuilder.PBBorderStyleValue(Sybase.PowerBuilder.PBBorderStyle.StyleLowered);
			OnInitialUpdate();
		}

		public c__dw_filter()
		{
			_init();
		}
	}
	// Save button; after a successful save the update flags are cleared, so closing afterwards
	// needs no prompt.
	[Sybase.PowerBuilder.PBFieldInfoCollection(new object[] {"X", 2089, typeof(Sybase.PowerBuilder.PBInt), "Y", 1572, typeof(Sybase.PowerBuilder.PBInt), "Width", 402, typeof(Sybase.PowerBuilder.PBInt), "Height", 112, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 20, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "Text", "Save", typeof(Sybase.PowerBuilder.PBString)})]
	public class c__cb_save : Sybase.PowerBuilder.Win.PBCommandButton
	{
		[Sybase.PowerBuilder.PBEvent("clicked")]
		[Sybase.PowerBuilder.PBEventToken((Sybase.PowerBuilder.PBEventTokens)8)]
		public override Sybase.PowerBuilder.PBLong clicked()
		{
			// Save does nothing when there are no modified rows and no pending deletions, so no
			// transaction is opened in that case.
			if(((c__w_returnable_items)this.Parent).uf_ischangesoccured())
			{
				((c__w_returnable_items)this.Parent).uf_save();
			}

			return (Sybase.PowerBuilder.PBLong)0;
		}

		private void _init()
		{
			X = new Sybase.PowerBuilder.PBInt(2089);
			Y = new Sybase.PowerBuilder.PBInt(1572);
			Width = new Sybase.PowerBuilder.PBInt(402);
			Height = new Sybase.PowerBuilder.PBInt(112);
			TabOrder = new Sybase.PowerBuilder.PBInt(20);
			TextSize = new Sybase.PowerBuilder.PBInt(-10);
			Weight = new Sybase.PowerBuilder.PBInt(400);
			FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Russian);
			FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			Text = new Sybase.PowerBuilder.PBString("Save");
			ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cb_save()
		{
			_init();
		}
	}
	// Close button; it does not close the window itself but hands over to ue_close.
	[Sybase.PowerBuilder.PBFieldInfoCollection(new object[] {"X", 2560, typeof(Sybase.PowerBuilder.PBInt), "Y", 1572, typeof(Sybase.PowerBuilder.PBInt), "Width", 402, typeof(Sybase.PowerBuilder.PBInt), "Height", 112, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 20, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "Text", "Close", typeof(Sybase.PowerBuilder.PBString)})]
	public class c__cb_close : Sybase.PowerBuilder.Win.PBCommandButton
	{
		// The call is posted, so clicked returns first and ue_close runs afterwards, when it may
		// close the window that owns this button.
		[Sybase.PowerBuilder.PBEvent("clicked")]
		[Sybase.PowerBuilder.PBEventToken((Sybase.PowerBuilder.PBEventTokens)8)]
		public override Sybase.PowerBuilder.PBLong clicked()
		{
			((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).PostMethod((c__w_returnable_items)this.Parent, "ue_close", new Sybase.PowerBuilder.PBArgument[0]);

			return (Sybase.PowerBuilder.PBLong)0;
		}

		private void _init()
		{
			X = new Sybase.PowerBuilder.PBInt(2560);
			Y = new Sybase.PowerBuilder.PBInt(1572);
			Width = new Sybase.PowerBuilder.PBInt(402);
			Height = new Sybase.PowerBuilder.PBInt(112);
			TabOrder = new Sybase.PowerBuilder.PBInt(20);
			TextSize = new Sybase.PowerBuilder.PBInt(-10);
			Weight = new Sybase.PowerBuilder.PBInt(400);
			FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Russian);
			FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			Text = new Sybase.PowerBuilder.PBString("Close");
			ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cb_close()
		{
			_init();
		}
	}
	// Button that deletes every ticked row of the list, with no confirmation.
	[Sybase.PowerBuilder.PBFieldInfoCollection(new object[] {"X", 2331, typeof(Sybase.PowerBuilder.PBInt), "Y", 124, typeof(Sybase.PowerBuilder.PBInt), "Width", 617, typeof(Sybase.PowerBuilder.PBInt), "Height", 92, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 20, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "Text", "Delete selected items", typeof(Sybase.PowerBuilder.PBString)})]
	public class c__cb_delete : Sybase.PowerBuilder.Win.PBCommandButton
	{
		[Sybase.PowerBuilder.PBEvent("clicked")]
		[Sybase.PowerBuilder.PBEventToken((Sybase.PowerBuilder.PBEventTokens)8)]
		public override Sybase.PowerBuilder.PBLong clicked()
		{
			Sybase.PowerBuilder.PBLong pbl_rowcount;
			Sybase.PowerBuilder.PBInt pbl_del;

			pbl_rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
			pbl_del = Sybase.PowerBuilder.PBInt.DefaultValue;

			((c__w_returnable_items)this.Parent).dw_list.SetRedraw(Sybase.PowerBuilder.PBBoolean.False);

			// Example: four rows with rows 2 and 3 ticked: row 4 is kept, row 3 is deleted, row 2
			// is deleted, then row 1 is kept, leaving the first and last of the original rows.
			pbl_rowcount = ((c__w_returnable_items)this.Parent).dw_list.RowCount();

			for(; pbl_rowcount >= 1; pbl_rowcount -= 1)
			{
				// Rows are walked from the last to the first so that DeleteRow does not shift the
				// rows not yet visited. Counting upward would skip the row that follows each
				// deleted one.
				pbl_del = (Sybase.PowerBuilder.PBInt)((c__w_returnable_items)this.Parent).dw_list.GetItemNumber(pbl_rowcount, (Sybase.PowerBuilder.PBString)"checked");

				// Only a checked value of exactly 1 deletes. Each deleted row raises DeletedCount,
				// so uf_ischangesoccured reports changes and the next Save sends the deletion.
				if(pbl_del == 1)
				{
					((c__w_returnable_items)this.Parent).dw_list.DeleteRow(pbl_rowcount);
				}
			}

			((c__w_returnable_items)this.Parent).dw_list.SetRedraw(Sybase.PowerBuilder.PBBoolean.True);

			return (Sybase.PowerBuilder.PBLong)0;
		}

		private void _init()
		{
			X = new Sybase.PowerBuilder.PBInt(2331);
			Y = new Sybase.PowerBuilder.PBInt(124);
			Width = new Sybase.PowerBuilder.PBInt(617);
			Height = new Sybase.PowerBuilder.PBInt(92);
			TabOrder = new Sybase.PowerBuilder.PBInt(20);
			TextSize = new Sybase.PowerBuilder.PBInt(-10);
			Weight = new Sybase.PowerBuilder.PBInt(400);
			FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.Russian);
			FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.Variable);
			FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.Swiss);
			FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
			Text = new Sybase.PowerBuilder.PBString("Delete selected items");
			ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(clicked);
			OnInitialUpdate();
		}

		public c__cb_delete()
		{
			_init();
		}
	}
	// List of returnable items, built on c__uo_datawindow; this window reads and writes its
	// checked, returnableitem_inventoryitem and inventorydetails_ columns, and uf_save sends its
	// changes with Update.
	[Sybase.PowerBuilder.PBFieldInfoCollection(new object[] {"X", 46, typeof(Sybase.PowerBuilder.PBInt), "Y", 296, typeof(Sybase.PowerBuilder.PBInt), "Width", 2917, typeof(Sybase.PowerBuilder.PBInt), "Height", 1244, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 10, typeof(Sybase.PowerBuilder.PBInt), "Title", "none", typeof(Sybase.PowerBuilder.PBString), "DataObject", "d_returnable_item", typeof(Sybase.PowerBuilder.PBString), "LiveScroll", true, typeof(Sybase.PowerBuilder.PBBoolean)})]
	public class c__dw_list : c__uo_datawindow
	{

		private void _init()
		{
			X = new Sybase.PowerBuilder.PBInt(46);
			Y = new Sybase.PowerBuilder.PBInt(296);
			Width = new Sybase.PowerBuilder.PBInt(2917);
			Height = new Sybase.PowerBuilder.PBInt(1244);
			TabOrder = new Sybase.PowerBuilder.PBInt(10);
			Title = new Sybase.PowerBuilder.PBString("none");
			DataObject = new Sybase.PowerBuilder.PBString("d_returnable_item");
			LiveScroll = Sybase.PowerBuilder.PBBoolean.True;
			BorderStyle = new Sybase.PowerBuilder.PBBorderStyleValue(Sybase.PowerBuilder.PBBorderStyle.StyleLowered);
			OnInitialUpdate();
		}

		public c__dw_list()
		{
			_init();
		}
	}
}
