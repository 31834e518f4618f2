/*
 * Manages a list of inventory sites: it loads the rows into a list grid, opens a separate edit
 * window for new or existing sites, and retires a site by clearing its active flag. Opening the
 * window posts a deferred load, and the Edit and Delete buttons start disabled until that load
 * returns rows. Deletion is refused while the selected site has open or partly received purchase
 * orders or a positive total stock. After the flag change is saved, device prefixes tied to the
 * site are cleared with direct SQL. All database work goes through the application's shared
 * transaction object, bound to the grid when the grid is constructed.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using PBWinFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

[PBGroupAttribute("w_locations_manager", PBGroupType.Window, @"d:\Galbevex\Tortenia\ML\LORVIRA\Desktop\6.9.0\imdesktop.pbl", null)]
[PBFieldInfoCollectionAttribute(new object[] {"Width", 2094, typeof(PBInt), "Height", 1000, typeof(PBInt), "Title", "Inventory Site Manager", typeof(PBString)})]
public partial class c__w_locations_manager : c__uo_window
{
    // The five child controls are built and appended to the window's Control array in create() and
    // released in destroy(); code elsewhere in the window reaches them only through these fields.
    public c__w_locations_manager.c__cb_close cb_close;
    public c__w_locations_manager.c__cb_delete cb_delete;
    public c__w_locations_manager.c__cb_edit cb_edit;
    public c__w_locations_manager.c__cb_new cb_new;
    // Grid holding the site rows; the window's functions read the current row's
    // location_locationid and location_name columns from it.
    public c__w_locations_manager.c__dw_locations_list dw_locations_list;

    // Runs after open() has finished, because open() posts it rather than calling it, so the first
    // load happens once the window is shown.
    [PBEventAttribute("ue_postopen")]
    public virtual void ue_postopen()
    {
        PBLong ll_rows = new PBLong();
        ll_rows = this.dw_locations_list.Retrieve();
        // Retrieve returns the row count, or a negative value on failure, so Edit and Delete stay
        // disabled both for an empty list and for a failed load.
        if (ll_rows > 0)
        {
            this.cb_edit.Enabled = true;
            this.cb_delete.Enabled = true;
        }
    }

    // Refreshes the list and moves focus back to the site whose id is passed in; a null, zero or
    // negative id stops here and returns true with nothing reloaded.
    [PBEventAttribute("ue_after_edit")]
    public virtual PBBoolean ue_after_edit(PBLong al_location_id)
    {
        PBLong ll_row = new PBLong();
        PBLong ll_rows = new PBLong();
        PBLong ll_rows_1 = new PBLong();
        if (PBSystemFunctions.IsNull(al_location_id))
        {
            al_location_id = 0;
        }
        if (al_location_id < 0)
        {
            al_location_id = 0;
        }
        // Null and negative ids have already been folded into zero, so this single test covers all
        // three cases.
        if (al_location_id == 0)
        {
            return true;
        }
        // The list is re-read in full. Buttons are only enabled here, never disabled, so an empty
        // reload leaves them in whatever state they were in.
        ll_rows_1 = this.dw_locations_list.Retrieve();
        if (ll_rows_1 > 0)
        {
            this.cb_edit.Enabled = true;
            this.cb_delete.Enabled = true;
        }
        // RowCount after the reload decides the outcome: negative gives false and zero gives true,
        // before any search runs.
        ll_rows = this.dw_locations_list.RowCount();
        if (ll_rows < 0)
        {
            return false;
        }
        else
        {
            if (ll_rows == 0)
            {
                return true;
            }
        }
        // Find returns the 1-based row whose id matches, 0 when none matches and a negative value
        // on error. For id 42 the expression is "location_locationid = 42", searched over rows 1
        // to ll_rows.
        ll_row = this.dw_locations_list.Find(@"location_locationid = "+PBSystemFunctions.String(al_location_id), 1, ll_rows);
        if (ll_row < 0)
        {
            return false;
        }
        // Calls the grid's handler directly to scroll to, set and highlight the row; a Find result
        // of 0 is ignored by that handler's range check.
        this.dw_locations_list.rowfocuschanged(ll_row);
        return false;
    }

    // Opens the site edit window with a c__st_param carrying the mode and the location id, and
    // returns false when the mode is unknown or no valid row is selected.
    [PBFunctionAttribute("uf_open_edit_window", new string[] {"string"}, PBModifier.Private, PBFunctionType.Function)]
    public virtual PBBoolean uf_open_edit_window(PBString as_mode)
    {
        PBLong ll_row = new PBLong();
        PBLong ll_location_id = new PBLong();
        c__st_param lstr_param = (c__st_param)this.CreateInstance(typeof(c__st_param));
        PBWindow lw_edit = null;
        PBLong ll_parent = new PBLong();
        if (PBSystemFunctions.IsNull(as_mode))
        {
            return false;
        }
        // Lower-casing and trimming the mode makes the buttons' "New" and "Edit" match here; any
        // other text falls through to return false.
        as_mode = PBSystemFunctions.Trim(PBSystemFunctions.Lower(as_mode));
        if (as_mode == "new")
        {
            lstr_param.mode = @"new";
            lstr_param.location_id = 0;
        }
        else
        {
            if (as_mode == "edit")
            {
                // Edit needs a current row holding a positive, non-null location id. A new site is
                // sent with id 0 instead.
                if (this.dw_locations_list.RowCount() <= 0)
                {
                    return false;
                }
                ll_row = this.dw_locations_list.GetRow();
                if (ll_row <= 0)
                {
                    return false;
                }
                ll_location_id = (PBLong)this.dw_locations_list.GetItemNumber(ll_row, @"location_locationid", 0, false);
                if (PBSystemFunctions.IsNull(ll_location_id))
                {
                    return false;
                }
                if (ll_location_id <= 0)
                {
                    return false;
                }
                lstr_param.location_id = ll_location_id;
                lstr_param.mode = @"edit";
            }
            else
            {
                return false;
            }
        }
        // gf_findwindow is asked for a window titled "New site" and then one titled "Edit site". A
        // second edit window is opened only when both lookups return 0.
        ll_parent = c__gf_findwindow.gf_findwindow("New site");
        if (ll_parent == 0)
        {
            ll_parent = c__gf_findwindow.gf_findwindow(@"Edit site");
        }
        if (ll_parent == 0)
        {
            PBWinFunctions.OpenWithParm(ref lw_edit, lstr_param, @"w_edit_locations");
        }
        // Returns true even when an edit window already exists and nothing new is opened.
        return true;
    }

    // Retires the selected site after three checks in order: purchase orders, stock on hand, then
    // the user's confirmation. Any failed check returns false and changes nothing.
    [PBFunctionAttribute("uf_delete_location", new string[] {}, PBModifier.Private, PBFunctionType.Function)]
    public virtual PBBoolean uf_delete_location()
    {
        PBLong ll_row = new PBLong();
        PBLong ll_location_id = new PBLong();
        PBInt li_res = new PBInt();
        PBInt li_res_1 = new PBInt();
        PBString ls_name = new PBString();
        PBLong ll_rows = new PBLong();
        // The current row must exist and hold a positive, non-null id before anything is queried;
        // the name is only used in messages, so a null name becomes an empty string.
        if (this.dw_locations_list.RowCount() <= 0)
        {
            return false;
        }
        ll_row = this.dw_locations_list.GetRow();
        if (ll_row <= 0)
        {
            return false;
        }
        ll_location_id = (PBLong)this.dw_locations_list.GetItemNumber(ll_row, @"location_locationid", 0, false);
        if (PBSystemFunctions.IsNull(ll_location_id))
        {
            return false;
        }
        if (ll_location_id <= 0)
        {
            return false;
        }
        ls_name = (PBString)this.dw_locations_list.GetItemString(ll_row, @"location_name", 0, false);
        if (PBSystemFunctions.IsNull(ls_name))
        {
            ls_name = @"";
        }
        ls_name = PBSystemFunctions.Trim(ls_name);
        // Returns -1 on SQL error, which aborts quietly because the query helper has already shown
        // the error text. A positive count blocks the delete with a message.
        li_res_1 = this.uf_ispurchaseorderexists(ll_location_id);
        if (li_res_1 < 0)
        {
            return false;
        }
        if (li_res_1 > 0)
        {
            PBWinFunctions.MessageBox("Cannot delete site", @"There are Purchase Orders assigned to the site "+ls_name+@". Please reassign POs to other sites.", PBIcon.Information);
            return false;
        }
        // This check reads the grid's current row again rather than receiving the id. The result
        // is -1 on error, 1 when the summed stock is above zero, and 0 otherwise.
        li_res_1 = this.uf_isquantity_on_hand();
        if (li_res_1 < 0)
        {
            return false;
        }
        if (li_res_1 > 0)
        {
            PBWinFunctions.MessageBox("Cannot delete site", @"There are items on stock at the site "+ls_name+@". Please transfer these items to other sites.", PBIcon.Information);
            return false;
        }
        // With a Yes/No box, MessageBox returns 1 for Yes and 2 for No, so only a No answer stops
        // here.
        li_res = PBWinFunctions.MessageBox("Delete site", @"Would you like to delete the site "+ls_name+@"?. If you agree then handheld device assigned to the site "+ls_name+@" would not be able to synchronize and all unsynchronized data would be lost.", PBIcon.Question, PBButton.YesNo);
        if (li_res == 2)
        {
            return false;
        }
        // The row is not removed from the grid; location_isactive is set to 0 and saved with
        // Update, which returns 1 on success.
        if (this.dw_locations_list.SetItem(ll_row, @"location_isactive", 0) != 1)
        {
            return false;
        }
        // A failed save shows a message and returns, so the list is not re-read and the
        // device-clearing update below does not run.
        if (this.dw_locations_list.Update() != 1)
        {
            PBWinFunctions.MessageBox("Error", "Deletion is failed.", PBIcon.Information);
            return false;
        }
        // The list is reloaded after the save. When it comes back empty, both row-dependent
        // buttons are disabled; otherwise row 1 gets focus.
        ll_rows = this.dw_locations_list.Retrieve();
        if (ll_rows == 0)
        {
            this.cb_edit.Enabled = false;
            this.cb_delete.Enabled = false;
        }
        if (this.dw_locations_list.RowCount() > 0)
        {
            this.dw_locations_list.rowfocuschanged(1);
        }
        // Clears WorkPointID on every TransPrefix row for this location. This runs only after the
        // flag change has been saved, so a failure here leaves the site already marked inactive.
        PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {@"update ""TransPrefix""    SET ""WorkPointID"" = NULL    WHERE ""LocationID"" = ", @" "}, new IPBValue[] {ll_location_id}), new IPBValue[] {ll_location_id}, c__imdesktop.GetCurrentApplication().sqlca);
        // Any non-zero SQLCode, including 100 for no matching rows, is handled as a failure: the
        // transaction helper rolls back and an error box is shown.
        if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)
        {
            c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
            PBWinFunctions.MessageBox("Error", "An internal error has occurred.\r\n Failed to clear site.", PBIcon.Error);
            return false;
        }
        return true;
    }

    // Reports whether the selected site has stock: -1 when there is no valid row or the query
    // fails, 1 when the summed QuantityOnHand is above zero, otherwise 0.
    [PBFunctionAttribute("uf_isquantity_on_hand", new string[] {}, PBModifier.Private, PBFunctionType.Function)]
    public virtual PBInt uf_isquantity_on_hand()
    {
        PBDecimal ld_quantity = new PBDecimal(0);
        PBLong ll_row = new PBLong();
        PBLong ll_location_id = new PBLong();
        ld_quantity.AssignFrom(0);
        if (this.dw_locations_list.RowCount() <= 0)
        {
            return -1;
        }
        ll_row = this.dw_locations_list.GetRow();
        if (ll_row <= 0)
        {
            return -1;
        }
        ll_location_id = (PBLong)this.dw_locations_list.GetItemNumber(ll_row, @"location_locationid", 0, false);
        if (PBSystemFunctions.IsNull(ll_location_id))
        {
            ll_location_id = 0;
        }
        if (ll_location_id <= 0)
        {
            return -1;
        }
        IPBValue[] lv_into = new IPBValue[] {ld_quantity};
        // SUM is read into ld_quantity through lv_into. With no Inventory rows for the location it
        // yields NULL, which is turned into 0 below.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select SUM (QuantityOnHand)    from Inventory    WHERE LocationID = ", @" "}, new IPBValue[] {ll_location_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ll_location_id}, lv_into, new PBDataType[] {PBDataType.Decimal}, c__imdesktop.GetCurrentApplication().sqlca);
        ld_quantity = (PBDecimal)lv_into[0];
        // SQLCode 100 means no row was found and is accepted like success; only other non-zero
        // codes show the error text and return -1.
        if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0 & c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 100)
        {
            PBWinFunctions.MessageBox("SQL Error", c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, PBIcon.Information);
            return -1;
        }
        if (PBSystemFunctions.IsNull(ld_quantity))
        {
            ld_quantity.AssignFrom(0);
        }
        // A negative total is clamped to 0 and treated as no stock. Quantities of 5 and -8 sum to
        // -3, which gives 0 and allows the delete.
        if (ld_quantity < 0)
        {
            ld_quantity.AssignFrom(0);
        }
        if (ld_quantity > 0)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    // Counts purchase orders for the given location whose status is Open or PartRecv. It returns
    // that count, so any positive value means orders exist, and -1 after a database error.
    [PBFunctionAttribute("uf_ispurchaseorderexists", new string[] {"long"}, PBModifier.Private, PBFunctionType.Function)]
    public virtual PBInt uf_ispurchaseorderexists(PBLong al_location_id)
    {
        PBInt li_stock_count = new PBInt();
        IPBValue[] lv_into = new IPBValue[] {li_stock_count};
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select count (*)    from ""PurchaseOrder""    WHERE ""PurchaseOrderStatus"" IN ('Open','PartRecv')   AND ""LocationID"" = ", @" "}, new IPBValue[] {al_location_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {al_location_id}, lv_into, new PBDataType[] {PBDataType.Int}, c__imdesktop.GetCurrentApplication().sqlca);
        li_stock_count = (PBInt)lv_into[0];
        if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0 & c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 100)
        {
            PBWinFunctions.MessageBox("SQL Error", c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, PBIcon.Information);
            return -1;
        }
        // The count comes back from the lv_into array, because the select writes into that array
        // rather than into li_stock_count.
        return li_stock_count;
    }

    // The ancestor's create runs first so its controls are already in Control. This window's five
    // controls then take the next five slots: with an upper bound of 3 they land at indexes 4 to
    // 8.
    [PBEventAttribute("create")]
    public override void create()
    {
        PBInt li_upperbound = new PBInt();
        base.create();
        this.cb_close = (c__w_locations_manager.c__cb_close)this.CreateInstance(this, "c__cb_close");
        this.cb_delete = (c__w_locations_manager.c__cb_delete)this.CreateInstance(this, "c__cb_delete");
        this.cb_edit = (c__w_locations_manager.c__cb_edit)this.CreateInstance(this, "c__cb_edit");
        this.cb_new = (c__w_locations_manager.c__cb_new)this.CreateInstance(this, "c__cb_new");
        this.dw_locations_list = (c__w_locations_manager.c__dw_locations_list)this.CreateInstance(this, "c__dw_locations_list");
        li_upperbound = (PBInt)PBSystemFunctions.UpperBound(this.Control);
        this.Control[this.Control.Extend((int)(li_upperbound + 1))] = this.cb_close;
        this.Control[this.Control.Extend((int)(li_upperbound + 2))] = this.cb_delete;
        this.Control[this.Control.Extend((int)(li_upperbound + 3))] = this.cb_edit;
        this.Control[this.Control.Extend((int)(li_upperbound + 4))] = this.cb_new;
        this.Control[this.Control.Extend((int)(li_upperbound + 5))] = this.dw_locations_list;
    }

    // Destroys the same five controls that create() built, after the ancestor's own cleanup.
    [PBEventAttribute("destroy")]
    public override void destroy()
    {
        base.destroy();
        PBSession.CurrentSession.DestroyObject(this.cb_close);
        PBSession.CurrentSession.DestroyObject(this.cb_delete);
        PBSession.CurrentSession.DestroyObject(this.cb_edit);
        PBSession.CurrentSession.DestroyObject(this.cb_new);
        PBSession.CurrentSession.DestroyObject(this.dw_locations_list);
    }

    // Sets the icon, the title and the bring-to-top flag, then posts ue_postopen so the data load
    // follows the open event instead of running inside it.
    [PBEventAttribute("open")]
    [PBEventTokenAttribute(PBEventTokens.OpenEvent)]
    public override PBLong open()
    {
        PBString ls_icon = new PBString(@"main.ico");
        PBLong ll_parent = new PBLong();
        // The icon is loaded from main.ico next to the running executable, which replaces the bare
        // file name set at declaration.
        ls_icon = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\main.ico";
        this.Icon = ls_icon;
        // The title is taken from the application object's gs_mlmanagerwindowname, overriding the
        // design-time title.
        this.Title = c__imdesktop.GetCurrentApplication().gs_mlmanagerwindowname;
        this.BringToTop = true;
        PBSession.CurrentSession.PostMethod(this, "ue_postopen");
        return 0;
    }
    public c__w_locations_manager()
    {
        this._init();
    }

    // Close button, marked as the window's Cancel button, so Esc triggers it as well.
    [PBFieldInfoCollectionAttribute(new object[] {"X", 1554, typeof(PBInt), "Y", 760, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 40, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Close", typeof(PBString), "Cancel", true, typeof(PBBoolean)})]
    public class c__cb_close : PBCommandButton
    {
        // Sets the parent window's ib_current_close flag before closing, so code that runs while
        // the window closes can see the close came from this button.
        [PBEventAttribute("clicked")]
        [PBEventTokenAttribute(PBEventTokens.Clicked)]
        public override PBLong clicked()
        {
            PBLong ll_parent = new PBLong();
            ((c__w_locations_manager)this.Parent).ib_current_close = true;
            PBWinFunctions.Close((c__w_locations_manager)this.Parent);
            return 0;
        }

        // Applies the design-time layout and font, wires the clicked handler and then calls
        // OnInitialUpdate. The other buttons' _init methods follow the same pattern.
        private void _init()
        {
            this.X = 1554;
            this.Y = 760;
            this.Width = 402;
            this.Height = 112;
            this.TabOrder = 40;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.Russian;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = @"Tahoma";
            this.Text = @"Close";
            this.Cancel = true;
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }
        public c__cb_close()
        {
            this._init();
        }
    }

    // Delete button, disabled until a load returns at least one row.
    [PBFieldInfoCollectionAttribute(new object[] {"X", 1070, typeof(PBInt), "Y", 760, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Enabled", false, typeof(PBBoolean), "Text", "Delete", typeof(PBString)})]
    public class c__cb_delete : PBCommandButton
    {
        // Hands the whole delete flow, including its checks and prompts, to the parent window; the
        // result is not used here.
        [PBEventTokenAttribute(PBEventTokens.Clicked)]
        [PBEventAttribute("clicked")]
        public override PBLong clicked()
        {
            PBLong ll_parent = new PBLong();
            ((c__w_locations_manager)this.Parent).uf_delete_location();
            return 0;
        }

        private void _init()
        {
            this.X = 1070;
            this.Y = 760;
            this.Width = 402;
            this.Height = 112;
            this.TabOrder = 20;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.Russian;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = @"Tahoma";
            this.Enabled = false;
            this.Text = @"Delete";
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }
        public c__cb_delete()
        {
            this._init();
        }
    }

    // Edit button, disabled until a load returns rows, and enabled again by ue_after_edit after a
    // reload.
    [PBFieldInfoCollectionAttribute(new object[] {"X", 585, typeof(PBInt), "Y", 760, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Enabled", false, typeof(PBBoolean), "Text", "Edit", typeof(PBString)})]
    public class c__cb_edit : PBCommandButton
    {
        // Passes "Edit", which the parent lower-cases to select edit mode for the current row.
        [PBEventTokenAttribute(PBEventTokens.Clicked)]
        [PBEventAttribute("clicked")]
        public override PBLong clicked()
        {
            PBLong ll_parent = new PBLong();
            ((c__w_locations_manager)this.Parent).uf_open_edit_window(@"Edit");
            return 0;
        }

        private void _init()
        {
            this.X = 585;
            this.Y = 760;
            this.Width = 402;
            this.Height = 112;
            this.TabOrder = 30;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.Russian;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = @"Tahoma";
            this.Enabled = false;
            this.Text = @"Edit";
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }
        public c__cb_edit()
        {
            this._init();
        }
    }

    // New button, enabled from the start because creating a site does not need a selected row.
    [PBFieldInfoCollectionAttribute(new object[] {"X", 101, typeof(PBInt), "Y", 760, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "New", typeof(PBString)})]
    public class c__cb_new : PBCommandButton
    {
        // Passes "New", which the parent lower-cases to open the edit window with location id 0.
        [PBEventAttribute("clicked")]
        [PBEventTokenAttribute(PBEventTokens.Clicked)]
        public override PBLong clicked()
        {
            PBLong ll_parent = new PBLong();
            ((c__w_locations_manager)this.Parent).uf_open_edit_window(@"New");
            return 0;
        }

        private void _init()
        {
            this.X = 101;
            this.Y = 760;
            this.Width = 402;
            this.Height = 112;
            this.TabOrder = 20;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.Russian;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = @"Tahoma";
            this.Text = @"New";
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }
        public c__cb_new()
        {
            this._init();
        }
    }

    // Grid bound to the d_locations_manager_list data object; its events keep exactly one row
    // highlighted and sort the list when a header is clicked.
    [PBFieldInfoCollectionAttribute(new object[] {"X", 37, typeof(PBInt), "Y", 36, typeof(PBInt), "Width", 2007, typeof(PBInt), "Height", 644, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_locations_manager_list", typeof(PBString), "VScrollBar", true, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean)})]
    public class c__dw_locations_list : PBDataWindow
    {
        // Sorts on a header click and keeps the same site selected. It returns false for an
        // invalid or unnamed object, an empty list or a current row without a positive id.
        [PBEventAttribute("ue_sort_by_click")]
        public virtual PBBoolean ue_sort_by_click(PBDWObject dwo)
        {
            PBLong ll_row = new PBLong();
            PBLong ll_rows = new PBLong();
            PBLong ll_locationid = new PBLong();
            PBString tag_sortingcolumnname = new PBString();
            if (PBSystemFunctions.IsValid(dwo) == false)
            {
                return false;
            }
            if (PBSystemFunctions.IsNull(dwo))
            {
                return false;
            }
            if (PBSystemFunctions.IsNull(dwo["name", true]))
            {
                return false;
            }
            ll_rows = this.RowCount();
            if (ll_rows <= 0)
            {
                return false;
            }
            ll_row = this.GetRow();
            if (ll_row <= 0)
            {
                return false;
            }
            // The current row's location id is saved before sorting, because sorting changes row
            // positions; the id is used to find the row again afterwards.
            ll_locationid = (PBLong)((c__w_locations_manager)this.Parent).dw_locations_list.GetItemNumber(ll_row, @"location_locationid", 0, false);
            if (PBSystemFunctions.IsNull(ll_locationid))
            {
                return false;
            }
            if (ll_locationid <= 0)
            {
                return false;
            }
            // Only objects whose names end in "_t" trigger a sort; the column name is the object
            // name without that suffix.
            if (PBSystemFunctions.Right((PBString)dwo["name", true], 2) == "_t")
            {
                // Clicking "location_name_t" gives "location_name A", meaning ascending order on
                // location_name.
                tag_sortingcolumnname = PBSystemFunctions.Left((PBString)dwo["name", true], PBSystemFunctions.Len(PBSystemFunctions.String(dwo["name", true])) - 2) + @" A";
                // When the current sort string already equals the ascending form, its last
                // character becomes D. So clicking the same header again gives "location_name D",
                // and any later click returns to ascending.
                if (tag_sortingcolumnname == (PBString)((PBExtObject)((PBExtObject)((PBExtObject)this.Object)["datawindow", false].Value)["table", false].Value)["sort", true])
                {
                    tag_sortingcolumnname = PBSystemFunctions.Replace(tag_sortingcolumnname, PBSystemFunctions.Len(tag_sortingcolumnname), 1, @"D");
                }
                {
                    // The new sort string is written to the grid's datawindow.table.sort property,
                    // and Sort() then reorders the rows by it.
                    PBAny la_datawindow = ((PBExtObject)this.Object)["datawindow", false];
                    ((PBExtObject)((PBExtObject)la_datawindow.Value)["table", false].Value)["sort"] = tag_sortingcolumnname;
                    this.Sort();
                }
            }
            // Find looks for the saved id in the sorted rows; a negative error result falls back
            // to row 1, and 0 is left to the range check in rowfocuschanged.
            ll_row = this.Find("location_locationid = " + PBSystemFunctions.String(ll_locationid), 1, ll_rows);
            if (ll_row < 0)
            {
                ll_row = 1;
            }
            this.rowfocuschanged(ll_row);
            return true;
        }

        // Scrolls to, sets and highlights a row; values outside 1 to RowCount, including 0, do
        // nothing. Other methods also call it directly to move the selection.
        [PBEventAttribute("rowfocuschanged")]
        [PBEventTokenAttribute(PBEventTokens.Rowfocuschanged)]
        public override PBLong rowfocuschanged(PBLong currentrow)
        {
            if (currentrow <= this.RowCount() & currentrow > 0)
            {
                this.ScrollToRow(currentrow);
                // SetRow is called only when the row differs from the current one, so a row that
                // is already current is not set again.
                if (currentrow != this.GetRow())
                {
                    this.SetRow(currentrow);
                }
                // SelectRow(0, false) clears every highlight before the single target row is
                // selected, so at most one row is highlighted.
                this.SelectRow(0, false);
                this.SelectRow(currentrow, true);
            }
            return 0;
        }

        // On focus the current row is highlighted again, falling back to row 1 when the current
        // row is out of range.
        [PBEventTokenAttribute(PBEventTokens.Getfocus)]
        [PBEventAttribute("getfocus")]
        public override PBLong getfocus()
        {
            PBLong ll_row = new PBLong();
            ll_row = this.GetRow();
            // For an empty grid row 1 is also past RowCount, so the call below makes no change.
            if (ll_row < 1 | ll_row > this.RowCount())
            {
                ll_row = 1;
            }
            this.rowfocuschanged(ll_row);
            return 0;
        }

        // A row number above 0 is a data row and gets the focus highlight; 0, as in a header
        // click, goes to the sort handler.
        [PBEventTokenAttribute(PBEventTokens.Clicked)]
        [PBEventAttribute("clicked")]
        public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
        {
            if (row > 0)
            {
                this.rowfocuschanged(row);
            }
            else
            {
                this.ue_sort_by_click(dwo);
            }
            return 0;
        }

        // Binds the grid to the application's shared transaction so Retrieve and Update have a
        // connection. This must happen before ue_postopen's first load.
        [PBEventAttribute("constructor")]
        [PBEventTokenAttribute(PBEventTokens.Dwnconstructor)]
        public override PBLong constructor()
        {
            this.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
            return 0;
        }

        // Double-clicking a data row opens it for editing, just like the Edit button.
        [PBEventAttribute("doubleclicked")]
        [PBEventTokenAttribute(PBEventTokens.Dwnlbuttondblclk)]
        public override PBLong doubleclicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
        {
            // The range check skips header and empty-area double clicks, which report row 0,
            // before edit mode is requested.
            if (row > 0 & row <= ((c__w_locations_manager)this.Parent).dw_locations_list.RowCount())
            {
                ((c__w_locations_manager)this.Parent).uf_open_edit_window(@"Edit");
            }
            return 0;
        }

        private void _init()
        {
            this.X = 37;
            this.Y = 36;
            this.Width = 2007;
            this.Height = 644;
            this.TabOrder = 10;
            this.Title = @"none";
            this.DataObject = @"d_locations_manager_list";
            this.VScrollBar = true;
            this.LiveScroll = true;
            this.BorderStyle = PBBorderStyle.Lowered;
            // Wires the five handlers above to their grid events, so user actions and direct calls
            // both use the same methods.
            this.RowFocusChangedEvent += new PBM_EventHandler_l(this.rowfocuschanged);
            this.GetFocusEvent += new PBM_EventHandler(this.getfocus);
            this.ClickedEvent += new PBM_EventHandler_dwn_iildw(this.clicked);
            this.ConstructorEvent += new PBM_EventHandler(this.constructor);
            this.DoubleClickedEvent += new PBM_EventHandler_dwn_iildw(this.doubleclicked);
            this.OnInitialUpdate();
        }
        public c__dw_locations_list()
        {
            this._init();
        }
    }
}
