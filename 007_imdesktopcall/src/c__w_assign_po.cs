[global::Sybase.PowerBuilder.PBFieldInfoCollection(new object[] { "Title", "Assign P.O.", typeof(global::Sybase.PowerBuilder.PBString) })]
public partial class c__w_assign_po : c__uo_window {
    public c__dw_look_for dw_look_for;
    public c__cb_close cb_close;
    public c__cb_assign cb_assign;
    public c__cb_refresh cb_refresh;
    public c__ddlb_location ddlb_location;
    public c__st_location st_location;
    public c__st_look_for st_look_for;
    public c__dw_list dw_list;
    // Holds every site row after the active-only filter is applied in open(); ue_refresh searches
    // it by the site name chosen in ddlb_location to get the locationid that dw_list is retrieved
    // with.
    public global::Sybase.PowerBuilder.Win.PBDataStore ids_locations;
    // Index of the current ddlb_location item. It starts at 1, the design-time "All" entry. open()
    // resets it from SelectItem, and the drop-down's selectionchanged handler overwrites it.
    // ue_refresh reads the item text at this index.
    public global::Sybase.PowerBuilder.PBInt ii_selected = new global::Sybase.PowerBuilder.PBInt(1);
    // Search text typed into dw_look_for, trimmed. It starts empty, so uf_searchrow builds the
    // pattern like '%', which matches any row with a non-null reference number. The edit handler
    // only overwrites it when the typed text is not blank.
    public global::Sybase.PowerBuilder.PBString is_search = new global::Sybase.PowerBuilder.PBString("");

    // The constructor runs _init, which is inherited from the base window class. The child
    // controls are created in create(), not here.
    public c__w_assign_po() {
        _init();
    }

    // Runs after open() finishes, because open() posts this event instead of calling it. It binds
    // both DataWindows to the application's transaction object and then loads the list.
    public virtual void ue_postopen() {
        // Redraw is turned off so that the retrieve and the row selection inside ue_refresh are
        // painted once, when redraw is turned back on at the end.
        SetRedraw(new global::Sybase.PowerBuilder.PBBoolean(false));
        // SetTransObject has to come before any Retrieve on these DataWindows. dw_list is first
        // retrieved inside ue_refresh, which is called two lines below.
        dw_list.SetTransObject((global::Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        dw_look_for.SetTransObject((global::Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        dw_look_for.Retrieve();
        // The first ue_refresh runs with no current row in dw_list, so there is no list id to
        // restore. Positioning then depends only on uf_searchrow.
        ue_refresh();
        SetRedraw(new global::Sybase.PowerBuilder.PBBoolean(true));
    }

    // Reloads dw_list for the chosen site and then tries to keep the user's place. First it
    // remembers the current row's purchaseorder_listid. Next it re-retrieves, using "%" for "All"
    // or the matching site's locationid. Then it applies the incremental search, and if that
    // search does not report a match, it looks up the remembered id again.
    public virtual void ue_refresh() {
        global::Sybase.PowerBuilder.PBLong ll_find = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBString ls_search = global::Sybase.PowerBuilder.PBString.DefaultValue;
        // The search key starts as null so the restore step below is skipped when the list had no
        // current row.
        ls_search.SetNull();
        ll_find = dw_list.GetRow();
        if ((bool)(ll_find > (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0))) {
            ls_search = dw_list.GetItemString(ll_find, new global::Sybase.PowerBuilder.PBString("purchaseorder_listid"));
        }
        // The "All" item retrieves with "%" as the argument. Any other item text is looked up in
        // ids_locations by name.
        if ((bool)(ddlb_location.text(ii_selected) == new global::Sybase.PowerBuilder.PBString("All"))) {
            dw_list.Retrieve((global::Sybase.PowerBuilder.PBAny)new global::Sybase.PowerBuilder.PBString("%"));
        } else {
            // The filter expression is built from the item text, e.g. a site named North gives
            // "name = 'North'". It is searched across all rows of the filtered datastore.
            ll_find = ((global::Sybase.PowerBuilder.PBDataStore)ids_locations).Find(new global::Sybase.PowerBuilder.PBString("name = '") + ddlb_location.text(ii_selected) + new global::Sybase.PowerBuilder.PBString("'"), (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0), ((global::Sybase.PowerBuilder.PBDataStore)ids_locations).RowCount());
            // If no site row matches the name, dw_list is not re-retrieved and keeps the rows it
            // already had.
            if ((bool)(ll_find > (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0))) {
                dw_list.Retrieve((global::Sybase.PowerBuilder.PBAny)((global::Sybase.PowerBuilder.PBDataStore)ids_locations).GetItemString(ll_find, new global::Sybase.PowerBuilder.PBString("locationid")));
            }
        }
        // uf_searchrow runs first and always moves focus in a non-empty list. The remembered
        // purchase order is looked up again only when uf_searchrow returns false and an id was
        // captured before the retrieve.
        if ((bool)!uf_searchrow() && (bool)!global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)ls_search)) {
            ll_find = dw_list.Find(new global::Sybase.PowerBuilder.PBString("purchaseorder_listid ='") + ls_search + new global::Sybase.PowerBuilder.PBString("'"), (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1), dw_list.RowCount());
            if ((bool)(ll_find > (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1))) {
                dw_list.rowfocuschanged(ll_find);
            }
        }
    }

    // Opens w_assign_po_select_location for the purchase order on dw_list's current row. The
    // Assign button and a double-click on a list column both call this.
    public virtual void ue_assign() {
        global::Sybase.PowerBuilder.PBLong ll_find = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.Win.PBWindow w_assign_po_select_location_sheet = null;
        ll_find = dw_list.GetRow();
        // The current row must lie between 1 and RowCount. GetRow can return 0 when the list is
        // empty, and in that case nothing opens.
        if ((bool)(ll_find > (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0) & ll_find <= dw_list.RowCount())) {
            // The purchaseorder_listid string is passed as the window's open parameter. The window
            // reference is local, so this method keeps no handle to the opened window.
            global::Sybase.PowerBuilder.Win.PBSystemFunctions.OpenWithParm<global::Sybase.PowerBuilder.Win.PBWindow>(ref w_assign_po_select_location_sheet, dw_list.GetItemString(ll_find, new global::Sybase.PowerBuilder.PBString("purchaseorder_listid")), new global::Sybase.PowerBuilder.PBString("w_assign_po_select_location"));
        }
    }

    // Looks in dw_list for the first row whose reference number starts with is_search, ignoring
    // case, and moves focus there through dw_list.rowfocuschanged. When that match lies past the
    // first row it returns true. Otherwise it puts focus on row 1, if there are any rows, and
    // returns false.
    public virtual global::Sybase.PowerBuilder.PBBoolean uf_searchrow() {
        global::Sybase.PowerBuilder.PBLong i = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        i = (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0);
        // Both sides are upper-cased and a trailing % is added, so it is a case-insensitive prefix
        // match. For example, is_search "ab12" becomes "Upper(purchaseorder_refnumber) like
        // 'AB12%'".
        i = dw_list.Find(new global::Sybase.PowerBuilder.PBString("Upper(purchaseorder_refnumber) like '") + global::Sybase.PowerBuilder.PBSystemFunctions.Upper(is_search) + new global::Sybase.PowerBuilder.PBString("%'"), (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1), dw_list.RowCount());
        if ((bool)(i > (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1))) {
            dw_list.rowfocuschanged(i);
            return new global::Sybase.PowerBuilder.PBBoolean(true);
        }
        // This is the fallback when there is no qualifying match. Focus and highlight go to row 1
        // so that some row is always selected in a non-empty list.
        if ((bool)(dw_list.RowCount() > (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0))) {
            dw_list.rowfocuschanged((global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1));
        }
        return new global::Sybase.PowerBuilder.PBBoolean(false);
    }

    // Creates the eight child controls and appends them to the window's Control array after
    // whatever entries the base window class already put there.
    public override void create() {
        global::Sybase.PowerBuilder.PBInt ai_point = global::Sybase.PowerBuilder.PBInt.DefaultValue;
        // base.create() runs first so that the inherited controls are already in Control before
        // UpperBound is read.
        base.create();
        this.dw_look_for = (c__dw_look_for)base.CreateInstance(this, "c__dw_look_for");
        this.cb_close = (c__cb_close)base.CreateInstance(this, "c__cb_close");
        this.cb_assign = (c__cb_assign)base.CreateInstance(this, "c__cb_assign");
        this.cb_refresh = (c__cb_refresh)base.CreateInstance(this, "c__cb_refresh");
        this.ddlb_location = (c__ddlb_location)base.CreateInstance(this, "c__ddlb_location");
        this.st_location = (c__st_location)base.CreateInstance(this, "c__st_location");
        this.st_look_for = (c__st_look_for)base.CreateInstance(this, "c__st_look_for");
        this.dw_list = (c__dw_list)base.CreateInstance(this, "c__dw_list");
        // ai_point is the current last index of Control. The new controls take indexes ai_point+1
        // through ai_point+8, in the order they were created.
        ai_point = (global::Sybase.PowerBuilder.PBInt)global::Sybase.PowerBuilder.PBSystemFunctions.UpperBound((global::Sybase.PowerBuilder.PBAny)this.Control);
        this.Control[this.Control.Extend((int)((global::Sybase.PowerBuilder.PBLong)ai_point + (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1)))] = this.dw_look_for;
        this.Control[this.Control.Extend((int)((global::Sybase.PowerBuilder.PBLong)ai_point + (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(2)))] = this.cb_close;
        this.Control[this.Control.Extend((int)((global::Sybase.PowerBuilder.PBLong)ai_point + (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(3)))] = this.cb_assign;
        this.Control[this.Control.Extend((int)((global::Sybase.PowerBuilder.PBLong)ai_point + (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(4)))] = this.cb_refresh;
        this.Control[this.Control.Extend((int)((global::Sybase.PowerBuilder.PBLong)ai_point + (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(5)))] = this.ddlb_location;
        this.Control[this.Control.Extend((int)((global::Sybase.PowerBuilder.PBLong)ai_point + (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(6)))] = this.st_location;
        this.Control[this.Control.Extend((int)((global::Sybase.PowerBuilder.PBLong)ai_point + (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(7)))] = this.st_look_for;
        this.Control[this.Control.Extend((int)((global::Sybase.PowerBuilder.PBLong)ai_point + (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(8)))] = this.dw_list;
    }

    // Destroys the eight child controls created in create(). This happens after the base class's
    // own destroy.
    public override void destroy() {
        base.destroy();
        global::Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.dw_look_for);
        global::Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cb_close);
        global::Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cb_assign);
        global::Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.cb_refresh);
        global::Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.ddlb_location);
        global::Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.st_location);
        global::Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.st_look_for);
        global::Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(this.dw_list);
    }

    // Lays the controls out again for the new client size, but only while it is at least 3131 wide
    // and 1772 high. At exactly that size the formulas give the design-time layout. For example,
    // dw_list becomes 3131-182=2949 wide and 1772-452=1320 high, and ddlb_location goes to X
    // (3131-1522+1609)/2=1609.
    public override global::Sybase.PowerBuilder.PBLong resize(global::Sybase.PowerBuilder.PBULong sizetype, global::Sybase.PowerBuilder.PBInt newwidth, global::Sybase.PowerBuilder.PBInt newheight) {
        global::Sybase.PowerBuilder.PBLong returnresize = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        // Both minimums must hold together. If either dimension is too small, nothing is moved,
        // and the else branch enlarges only the dimension that fell short.
        if ((bool)((global::Sybase.PowerBuilder.PBLong)newwidth >= (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(3131) & (global::Sybase.PowerBuilder.PBLong)newheight >= (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1772))) {
            // Each extra unit of width adds half a unit to the look-for field. For example, a
            // width of 4131 gives (4131-2509+622)/2=1122, up from 622. ddlb_location's width grows
            // by the same half, and its X and st_location's X shift right by half as well.
            this.dw_look_for.Width = (global::Sybase.PowerBuilder.PBInt)(((global::Sybase.PowerBuilder.PBDouble)newwidth - (global::Sybase.PowerBuilder.PBDouble)new global::Sybase.PowerBuilder.PBInt(2509) + (global::Sybase.PowerBuilder.PBDouble)new global::Sybase.PowerBuilder.PBInt(622)) / (global::Sybase.PowerBuilder.PBDouble)new global::Sybase.PowerBuilder.PBInt(2));
            this.st_location.X = (global::Sybase.PowerBuilder.PBInt)(((global::Sybase.PowerBuilder.PBDouble)newwidth - (global::Sybase.PowerBuilder.PBDouble)new global::Sybase.PowerBuilder.PBInt(1787) + (global::Sybase.PowerBuilder.PBDouble)new global::Sybase.PowerBuilder.PBInt(1344)) / (global::Sybase.PowerBuilder.PBDouble)new global::Sybase.PowerBuilder.PBInt(2));
            this.ddlb_location.X = (global::Sybase.PowerBuilder.PBInt)(((global::Sybase.PowerBuilder.PBDouble)newwidth - (global::Sybase.PowerBuilder.PBDouble)new global::Sybase.PowerBuilder.PBInt(1522) + (global::Sybase.PowerBuilder.PBDouble)new global::Sybase.PowerBuilder.PBInt(1609)) / (global::Sybase.PowerBuilder.PBDouble)new global::Sybase.PowerBuilder.PBInt(2));
            this.ddlb_location.Width = (global::Sybase.PowerBuilder.PBInt)(((global::Sybase.PowerBuilder.PBDouble)newwidth - (global::Sybase.PowerBuilder.PBDouble)new global::Sybase.PowerBuilder.PBInt(2262) + (global::Sybase.PowerBuilder.PBDouble)new global::Sybase.PowerBuilder.PBInt(869)) / (global::Sybase.PowerBuilder.PBDouble)new global::Sybase.PowerBuilder.PBInt(2));
            // The Refresh button stays 525 units in from the right edge. At the minimum width this
            // is 3131-525=2606, its design-time X.
            this.cb_refresh.X = (global::Sybase.PowerBuilder.PBInt)((global::Sybase.PowerBuilder.PBLong)newwidth - (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(525));
            // The list takes the rest of the height and width, keeping fixed margins of 452
            // vertically and 182 horizontally. Its own resize event then recomputes the column
            // widths.
            this.dw_list.Height = (global::Sybase.PowerBuilder.PBInt)((global::Sybase.PowerBuilder.PBLong)newheight - (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(452));
            this.dw_list.Width = (global::Sybase.PowerBuilder.PBInt)((global::Sybase.PowerBuilder.PBLong)newwidth - (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(182));
            // Assign and Close sit either side of the horizontal centre, 602 to the left and 200
            // to the right of it, and share a row 180 above the bottom edge.
            this.cb_assign.X = (global::Sybase.PowerBuilder.PBInt)((global::Sybase.PowerBuilder.PBDouble)newwidth / (global::Sybase.PowerBuilder.PBDouble)new global::Sybase.PowerBuilder.PBInt(2) - (global::Sybase.PowerBuilder.PBDouble)new global::Sybase.PowerBuilder.PBInt(602));
            this.cb_assign.Y = (global::Sybase.PowerBuilder.PBInt)((global::Sybase.PowerBuilder.PBLong)newheight - (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(180));
            this.cb_close.X = (global::Sybase.PowerBuilder.PBInt)((global::Sybase.PowerBuilder.PBDouble)newwidth / (global::Sybase.PowerBuilder.PBDouble)new global::Sybase.PowerBuilder.PBInt(2) + (global::Sybase.PowerBuilder.PBDouble)new global::Sybase.PowerBuilder.PBInt(200));
            this.cb_close.Y = this.cb_assign.Y;
        } else {
            // Below the minimum, the window's own Width is set to 3205 or its Height to 1924.
            // These are outer window sizes, not the client sizes that were compared above.
            if ((bool)((global::Sybase.PowerBuilder.PBLong)newwidth < (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(3131))) {
                this.Width = new global::Sybase.PowerBuilder.PBInt(3205);
            }
            if ((bool)((global::Sybase.PowerBuilder.PBLong)newheight < (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1772))) {
                this.Height = new global::Sybase.PowerBuilder.PBInt(1924);
            }
        }
        return new global::Sybase.PowerBuilder.PBLong(0);
    }

    // Prepares the window before it is shown. It sets the icon, loads the site datastore, fills
    // the drop-down with the names of active sites, selects "All" and limits the search field's
    // input. It then posts ue_postopen so the data retrieval runs after opening completes.
    public override global::Sybase.PowerBuilder.PBLong open() {
        global::Sybase.PowerBuilder.PBLong li_count = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        global::Sybase.PowerBuilder.PBLong li_index = global::Sybase.PowerBuilder.PBLong.DefaultValue;
        // The icon is loaded from main.ico in the folder that holds the running executable, not
        // from the current directory.
        this.Icon = (global::Sybase.PowerBuilder.PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + new global::Sybase.PowerBuilder.PBString("\\main.ico");
        ((global::Sybase.PowerBuilder.PBDataStore)(this.ids_locations = (global::Sybase.PowerBuilder.Win.PBDataStore)base.CreateInstance(typeof(global::Sybase.PowerBuilder.Win.PBDataStore)))).DataObject = new global::Sybase.PowerBuilder.PBString("d_location_reservation");
        ((global::Sybase.PowerBuilder.PBDataStore)this.ids_locations).SetTransObject((global::Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        // Retrieve returns a negative value on a database error. In that case an error box is
        // shown and open returns early: the drop-down keeps only "All", and ue_postopen is never
        // posted, so dw_list is never retrieved.
        if ((bool)(((global::Sybase.PowerBuilder.PBDataStore)this.ids_locations).Retrieve() < (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0))) {
            global::Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new global::Sybase.PowerBuilder.PBString("Error"), new global::Sybase.PowerBuilder.PBString("Failed to retrieve sites"), new global::Sybase.PowerBuilder.PBIconValue((global::Sybase.PowerBuilder.PBIcon)2));
            return new global::Sybase.PowerBuilder.PBLong(0);
        }
        ((global::Sybase.PowerBuilder.PBDataStore)this.ids_locations).SetFilter(new global::Sybase.PowerBuilder.PBString("IsActive = 1"));
        ((global::Sybase.PowerBuilder.PBDataStore)this.ids_locations).Filter();
        // Site names are appended after the design-time "All" item. Because the list is not
        // sorted, "All" stays first and the sites follow in the filtered datastore's row order.
        for (li_count = (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1); (bool)(li_count <= ((global::Sybase.PowerBuilder.PBDataStore)this.ids_locations).RowCount()); li_count += (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1)) {
            this.ddlb_location.AddItem(((global::Sybase.PowerBuilder.PBDataStore)this.ids_locations).GetItemString(li_count, new global::Sybase.PowerBuilder.PBString("name")));
        }
        // SelectItem with a start of 0 searches the whole list for "All" and returns its index,
        // normally 1. The next call selects that index, and ii_selected keeps it for ue_refresh.
        this.ii_selected = this.ddlb_location.SelectItem(new global::Sybase.PowerBuilder.PBString("All"), new global::Sybase.PowerBuilder.PBInt(0));
        this.ddlb_location.SelectItem(this.ii_selected);
        // Goes through dw_look_for's Object property to reach the scroll_field column and replaces
        // its edit mask with a string of eleven X characters. This limits how much can be typed
        // into the search box.
        global::Sybase.PowerBuilder.PBAny po_scroll_field = ((global::Sybase.PowerBuilder.PBExtObject)dw_look_for.Object)[new global::Sybase.PowerBuilder.PBString("scroll_field"), global::Sybase.PowerBuilder.PBBoolean.False];
        ((global::Sybase.PowerBuilder.PBExtObject)((global::Sybase.PowerBuilder.PBExtObject)po_scroll_field.Value)[new global::Sybase.PowerBuilder.PBString("editmask"), global::Sybase.PowerBuilder.PBBoolean.False].Value)[new global::Sybase.PowerBuilder.PBString("mask")] = (global::Sybase.PowerBuilder.PBAny)new global::Sybase.PowerBuilder.PBString("XXXXXXXXXXX");
        // PostMethod queues ue_postopen instead of running it now, so the retrieves happen after
        // open() returns and the window has been opened.
        global::Sybase.PowerBuilder.Win.PBSession.CurrentSession.PostMethod(this, "ue_postopen", new global::Sybase.PowerBuilder.PBArgument[0]);
        return new global::Sybase.PowerBuilder.PBLong(0);
    }

    // A one-field search box. Every edit updates the parent's search text and immediately moves
    // the list's focus to the matching purchase order.
    public class c__dw_look_for : c__uo_datawindow {
        /// <summary>
        /// Fires on every keystroke, before the edit is accepted. data holds the text currently in
        /// the edit control.
        /// </summary>
        public override global::Sybase.PowerBuilder.PBLong editchanged(global::Sybase.PowerBuilder.PBLong row, global::Sybase.PowerBuilder.PBDWObject dwo, global::Sybase.PowerBuilder.PBString data) {
            global::Sybase.PowerBuilder.PBLong i = global::Sybase.PowerBuilder.PBLong.DefaultValue;
            // Text that is blank after LeftTrim does not overwrite is_search. Clearing the box
            // therefore keeps the last non-blank text, and uf_searchrow still runs with that text.
            if ((bool)(global::Sybase.PowerBuilder.PBSystemFunctions.LeftTrim(data) != new global::Sybase.PowerBuilder.PBString(""))) {
                ((c__w_assign_po)this.Parent).is_search = global::Sybase.PowerBuilder.PBSystemFunctions.Trim(data);
            }
            ((c__w_assign_po)this.Parent).uf_searchrow();
            return new global::Sybase.PowerBuilder.PBLong(0);
        }

        /// <summary>
        /// Design-time geometry and setup. EditChanged is wired to the handler above so that typing
        /// triggers the search.
        /// </summary>
        void _init() {
            this.X = new global::Sybase.PowerBuilder.PBInt(608);
            this.Y = new global::Sybase.PowerBuilder.PBInt(68);
            this.Width = new global::Sybase.PowerBuilder.PBInt(622);
            this.Height = new global::Sybase.PowerBuilder.PBInt(92);
            this.TabOrder = new global::Sybase.PowerBuilder.PBInt(10);
            this.Title = new global::Sybase.PowerBuilder.PBString("none");
            this.DataObject = new global::Sybase.PowerBuilder.PBString("d_scroll");
            this.LiveScroll = new global::Sybase.PowerBuilder.PBBoolean(true);
            this.BorderStyle = new global::Sybase.PowerBuilder.PBBorderStyleValue((global::Sybase.PowerBuilder.PBBorderStyle)5);
            this.EditChangedEvent += new global::Sybase.PowerBuilder.PBM_EventHandler_dwn_ldws(this.editchanged);
            this.OnInitialUpdate();
        }

        public c__dw_look_for() {
            _init();
        }
    }

    // Closes the window after setting ib_current_close, a flag defined on the base window class.
    public class c__cb_close : global::Sybase.PowerBuilder.Win.PBCommandButton {
        public override global::Sybase.PowerBuilder.PBLong clicked() {
            global::Sybase.PowerBuilder.PBLong returnclicked = global::Sybase.PowerBuilder.PBLong.DefaultValue;
            ((c__w_assign_po)this.Parent).ib_current_close = new global::Sybase.PowerBuilder.PBBoolean(true);
            // The flag is set before Close so that it is already true while the window's close
            // processing runs.
            global::Sybase.PowerBuilder.Win.PBSystemFunctions.Close((global::Sybase.PowerBuilder.Win.PBWindow)(c__w_assign_po)this.Parent);
            return new global::Sybase.PowerBuilder.PBLong(0);
        }

        void _init() {
            this.X = new global::Sybase.PowerBuilder.PBInt(1701);
            this.Y = new global::Sybase.PowerBuilder.PBInt(1592);
            this.Width = new global::Sybase.PowerBuilder.PBInt(402);
            this.Height = new global::Sybase.PowerBuilder.PBInt(132);
            this.TabOrder = new global::Sybase.PowerBuilder.PBInt(60);
            this.TextSize = new global::Sybase.PowerBuilder.PBInt(-10);
            this.Weight = new global::Sybase.PowerBuilder.PBInt(400);
            this.FontCharSet = new global::Sybase.PowerBuilder.PBFontCharSetValue((global::Sybase.PowerBuilder.PBFontCharSet)204);
            this.FontPitch = new global::Sybase.PowerBuilder.PBFontPitchValue((global::Sybase.PowerBuilder.PBFontPitch)2);
            this.FontFamily = new global::Sybase.PowerBuilder.PBFontFamilyValue((global::Sybase.PowerBuilder.PBFontFamily)2);
            this.FaceName = new global::Sybase.PowerBuilder.PBString("Tahoma");
            this.Text = new global::Sybase.PowerBuilder.PBString("Close");
            this.ClickedEvent += new global::Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }

        public c__cb_close() {
            _init();
        }
    }

    // Runs the parent's ue_assign, which works on dw_list's current row.
    public class c__cb_assign : global::Sybase.PowerBuilder.Win.PBCommandButton {
        public override global::Sybase.PowerBuilder.PBLong clicked() {
            global::Sybase.PowerBuilder.PBLong returnclicked = global::Sybase.PowerBuilder.PBLong.DefaultValue;
            ((c__w_assign_po)this.Parent).ue_assign();
            return new global::Sybase.PowerBuilder.PBLong(0);
        }

        void _init() {
            this.X = new global::Sybase.PowerBuilder.PBInt(1061);
            this.Y = new global::Sybase.PowerBuilder.PBInt(1592);
            this.Width = new global::Sybase.PowerBuilder.PBInt(402);
            this.Height = new global::Sybase.PowerBuilder.PBInt(132);
            this.TabOrder = new global::Sybase.PowerBuilder.PBInt(50);
            this.TextSize = new global::Sybase.PowerBuilder.PBInt(-10);
            this.Weight = new global::Sybase.PowerBuilder.PBInt(400);
            this.FontCharSet = new global::Sybase.PowerBuilder.PBFontCharSetValue((global::Sybase.PowerBuilder.PBFontCharSet)204);
            this.FontPitch = new global::Sybase.PowerBuilder.PBFontPitchValue((global::Sybase.PowerBuilder.PBFontPitch)2);
            this.FontFamily = new global::Sybase.PowerBuilder.PBFontFamilyValue((global::Sybase.PowerBuilder.PBFontFamily)2);
            this.FaceName = new global::Sybase.PowerBuilder.PBString("Tahoma");
            this.Text = new global::Sybase.PowerBuilder.PBString("Assign");
            this.ClickedEvent += new global::Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }

        public c__cb_assign() {
            _init();
        }
    }

    // Re-runs ue_refresh. Changing the site in the drop-down only records the index, so this
    // button is what actually reloads the list for a new site.
    public class c__cb_refresh : global::Sybase.PowerBuilder.Win.PBCommandButton {
        public override global::Sybase.PowerBuilder.PBLong clicked() {
            global::Sybase.PowerBuilder.PBLong returnclicked = global::Sybase.PowerBuilder.PBLong.DefaultValue;
            ((c__w_assign_po)this.Parent).ue_refresh();
            return new global::Sybase.PowerBuilder.PBLong(0);
        }

        void _init() {
            this.X = new global::Sybase.PowerBuilder.PBInt(2606);
            this.Y = new global::Sybase.PowerBuilder.PBInt(56);
            this.Width = new global::Sybase.PowerBuilder.PBInt(402);
            this.Height = new global::Sybase.PowerBuilder.PBInt(112);
            this.TabOrder = new global::Sybase.PowerBuilder.PBInt(30);
            this.TextSize = new global::Sybase.PowerBuilder.PBInt(-10);
            this.Weight = new global::Sybase.PowerBuilder.PBInt(400);
            this.FontCharSet = new global::Sybase.PowerBuilder.PBFontCharSetValue((global::Sybase.PowerBuilder.PBFontCharSet)204);
            this.FontPitch = new global::Sybase.PowerBuilder.PBFontPitchValue((global::Sybase.PowerBuilder.PBFontPitch)2);
            this.FontFamily = new global::Sybase.PowerBuilder.PBFontFamilyValue((global::Sybase.PowerBuilder.PBFontFamily)2);
            this.FaceName = new global::Sybase.PowerBuilder.PBString("Tahoma");
            this.Text = new global::Sybase.PowerBuilder.PBString("Refresh");
            this.ClickedEvent += new global::Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }

        public c__cb_refresh() {
            _init();
        }
    }

    // Site selector. Its items are "All" plus the names of active sites added in open(). A
    // selection change only stores the new index in the parent.
    public class c__ddlb_location : global::Sybase.PowerBuilder.Win.PBDropDownListBox {
        /// <summary>
        /// Stores the index into the parent's ii_selected. It does not retrieve anything; dw_list
        /// stays as it is until ue_refresh runs.
        /// </summary>
        public override global::Sybase.PowerBuilder.PBLong selectionchanged(global::Sybase.PowerBuilder.PBInt index) {
            global::Sybase.PowerBuilder.PBLong i = global::Sybase.PowerBuilder.PBLong.DefaultValue;
            ((c__w_assign_po)this.Parent).ii_selected = index;
            return new global::Sybase.PowerBuilder.PBLong(0);
        }

        void _init() {
            this.X = new global::Sybase.PowerBuilder.PBInt(1609);
            this.Y = new global::Sybase.PowerBuilder.PBInt(68);
            this.Width = new global::Sybase.PowerBuilder.PBInt(869);
            this.Height = new global::Sybase.PowerBuilder.PBInt(400);
            this.TabOrder = new global::Sybase.PowerBuilder.PBInt(20);
            this.TextSize = new global::Sybase.PowerBuilder.PBInt(-10);
            this.Weight = new global::Sybase.PowerBuilder.PBInt(400);
            this.FontCharSet = new global::Sybase.PowerBuilder.PBFontCharSetValue((global::Sybase.PowerBuilder.PBFontCharSet)204);
            this.FontPitch = new global::Sybase.PowerBuilder.PBFontPitchValue((global::Sybase.PowerBuilder.PBFontPitch)2);
            this.FontFamily = new global::Sybase.PowerBuilder.PBFontFamilyValue((global::Sybase.PowerBuilder.PBFontFamily)2);
            this.FaceName = new global::Sybase.PowerBuilder.PBString("Tahoma");
            this.TextColor = new global::Sybase.PowerBuilder.PBLong(33554432);
            // Sorting is off, so the "All" item seeded on the next line stays at index 1 even
            // after open() appends the site names.
            this.Sorted = new global::Sybase.PowerBuilder.PBBoolean(false);
            ((global::Sybase.PowerBuilder.PBArray)this.Item).AssignFrom(new global::Sybase.PowerBuilder.PBBoundedStringArray(new global::Sybase.PowerBuilder.PBArray.ArrayBounds(new int[] { 1, 1 }), new global::Sybase.PowerBuilder.PBString[] { new global::Sybase.PowerBuilder.PBString("All") }));
            this.BorderStyle = new global::Sybase.PowerBuilder.PBBorderStyleValue((global::Sybase.PowerBuilder.PBBorderStyle)5);
            this.SelectionChangedEvent += new global::Sybase.PowerBuilder.PBM_EventHandler_i(this.selectionchanged);
            this.OnInitialUpdate();
        }

        public c__ddlb_location() {
            _init();
        }
    }

    public class c__st_location : global::Sybase.PowerBuilder.Win.PBStaticText {
        void _init() {
            this.X = new global::Sybase.PowerBuilder.PBInt(1339);
            this.Y = new global::Sybase.PowerBuilder.PBInt(84);
            this.Width = new global::Sybase.PowerBuilder.PBInt(251);
            this.Height = new global::Sybase.PowerBuilder.PBInt(64);
            this.TextSize = new global::Sybase.PowerBuilder.PBInt(-10);
            this.Weight = new global::Sybase.PowerBuilder.PBInt(400);
            this.FontCharSet = new global::Sybase.PowerBuilder.PBFontCharSetValue((global::Sybase.PowerBuilder.PBFontCharSet)204);
            this.FontPitch = new global::Sybase.PowerBuilder.PBFontPitchValue((global::Sybase.PowerBuilder.PBFontPitch)2);
            this.FontFamily = new global::Sybase.PowerBuilder.PBFontFamilyValue((global::Sybase.PowerBuilder.PBFontFamily)2);
            this.FaceName = new global::Sybase.PowerBuilder.PBString("Tahoma");
            this.TextColor = new global::Sybase.PowerBuilder.PBLong(33554432);
            this.BackColor = new global::Sybase.PowerBuilder.PBLong(67108864);
            this.Text = new global::Sybase.PowerBuilder.PBString("Site:");
            this.Alignment = new global::Sybase.PowerBuilder.PBAlignmentValue((global::Sybase.PowerBuilder.PBAlignment)2);
            this.FocusRectangle = new global::Sybase.PowerBuilder.PBBoolean(false);
            this.OnInitialUpdate();
        }

        public c__st_location() {
            _init();
        }
    }

    public class c__st_look_for : global::Sybase.PowerBuilder.Win.PBStaticText {
        void _init() {
            this.X = new global::Sybase.PowerBuilder.PBInt(110);
            this.Y = new global::Sybase.PowerBuilder.PBInt(84);
            this.Width = new global::Sybase.PowerBuilder.PBInt(480);
            this.Height = new global::Sybase.PowerBuilder.PBInt(64);
            this.TextSize = new global::Sybase.PowerBuilder.PBInt(-10);
            this.Weight = new global::Sybase.PowerBuilder.PBInt(400);
            this.FontCharSet = new global::Sybase.PowerBuilder.PBFontCharSetValue((global::Sybase.PowerBuilder.PBFontCharSet)204);
            this.FontPitch = new global::Sybase.PowerBuilder.PBFontPitchValue((global::Sybase.PowerBuilder.PBFontPitch)2);
            this.FontFamily = new global::Sybase.PowerBuilder.PBFontFamilyValue((global::Sybase.PowerBuilder.PBFontFamily)2);
            this.FaceName = new global::Sybase.PowerBuilder.PBString("Tahoma");
            this.TextColor = new global::Sybase.PowerBuilder.PBLong(33554432);
            this.BackColor = new global::Sybase.PowerBuilder.PBLong(67108864);
            this.Text = new global::Sybase.PowerBuilder.PBString("Look for P.O. No.:");
            this.FocusRectangle = new global::Sybase.PowerBuilder.PBBoolean(false);
            this.OnInitialUpdate();
        }

        public c__st_look_for() {
            _init();
        }
    }

    // The purchase-order list. It keeps the current row highlighted, sorts by a column when its
    // header is clicked, scales its column widths to its own width, and starts assignment on a
    // double-click.
    public class c__dw_list : c__uo_datawindow {
        /// <summary>
        /// Highlights exactly one row. It clears every selection, selects currentrow, scrolls to it
        /// and makes it current. The other methods in this window call it directly to move focus.
        /// </summary>
        public override global::Sybase.PowerBuilder.PBLong rowfocuschanged(global::Sybase.PowerBuilder.PBLong currentrow) {
            global::Sybase.PowerBuilder.PBLong returnrowfocuschanged = global::Sybase.PowerBuilder.PBLong.DefaultValue;
            // Row 0 with false deselects all rows, so that only one highlighted row remains after
            // the next call.
            this.SelectRow((global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0), new global::Sybase.PowerBuilder.PBBoolean(false));
            this.SelectRow(currentrow, new global::Sybase.PowerBuilder.PBBoolean(true));
            this.ScrollToRow(currentrow);
            this.SetRow(currentrow);
            return new global::Sybase.PowerBuilder.PBLong(0);
        }

        /// <summary>
        /// When a header object is clicked, sorts by that column and toggles the direction on
        /// repeated clicks. The header's Border attribute records the direction. The purchase order
        /// that was current before the sort is found again afterwards.
        /// </summary>
        public override global::Sybase.PowerBuilder.PBLong clicked(global::Sybase.PowerBuilder.PBInt xpos, global::Sybase.PowerBuilder.PBInt ypos, global::Sybase.PowerBuilder.PBLong row, global::Sybase.PowerBuilder.PBDWObject dwo) {
            global::Sybase.PowerBuilder.PBString ls_column = global::Sybase.PowerBuilder.PBString.DefaultValue;
            global::Sybase.PowerBuilder.PBString ls_asc_desc = new global::Sybase.PowerBuilder.PBString("5");
            global::Sybase.PowerBuilder.PBString ls_raised = new global::Sybase.PowerBuilder.PBString("6");
            global::Sybase.PowerBuilder.PBLong ll_find = global::Sybase.PowerBuilder.PBLong.DefaultValue;
            global::Sybase.PowerBuilder.PBString ls_texts = global::Sybase.PowerBuilder.PBString.DefaultValue;
            global::Sybase.PowerBuilder.PBInt li_count = global::Sybase.PowerBuilder.PBInt.DefaultValue;
            global::Sybase.PowerBuilder.PBLong li_loop = global::Sybase.PowerBuilder.PBLong.DefaultValue;
            // Only clicks in a header band do anything. Clicks on detail rows fall through and
            // return 0.
            if ((bool)global::Sybase.PowerBuilder.PBSystemFunctions.Match(this.GetBandAtPointer(), new global::Sybase.PowerBuilder.PBString("^header"))) {
                ls_column = (global::Sybase.PowerBuilder.PBString)((global::Sybase.PowerBuilder.PBExtObject)dwo)[new global::Sybase.PowerBuilder.PBString("name"), global::Sybase.PowerBuilder.PBBoolean.True];
                // The last two characters of the header object's name are dropped to get the
                // column name. For example, a header named x_t gives x, the convention that the
                // Describe and Modify calls below rely on.
                ls_column = global::Sybase.PowerBuilder.PBSystemFunctions.Left(ls_column, global::Sybase.PowerBuilder.PBSystemFunctions.Len(ls_column) - (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(2));
                ls_texts.SetNull();
                // The current row's list id is captured before sorting, because sorting changes
                // the row numbers.
                ll_find = this.GetRow();
                if ((bool)(ll_find > (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(0))) {
                    ls_texts = this.GetItemString(ll_find, new global::Sybase.PowerBuilder.PBString("purchaseorder_listid"));
                }
                // Redraw stays off while the border changes and the sort happen, so that only the
                // final state is painted when redraw is turned back on below.
                this.SetRedraw(new global::Sybase.PowerBuilder.PBBoolean(false));
                li_count = new global::Sybase.PowerBuilder.PBInt(1);
                // Walks every column by number and compares its name with the clicked one. The
                // matching column is sorted; every other column's header gets the ls_raised
                // border, so at most one header shows a direction.
                for (; (bool)(li_count <= global::Sybase.PowerBuilder.PBSystemFunctions.Integer((global::Sybase.PowerBuilder.PBAny)this.Describe(new global::Sybase.PowerBuilder.PBString("DataWindow.Column.Count")))); li_count += (global::Sybase.PowerBuilder.PBInt)(short)1) {
                    if ((bool)(this.Describe(new global::Sybase.PowerBuilder.PBString("#") + global::Sybase.PowerBuilder.PBSystemFunctions.String((global::Sybase.PowerBuilder.PBAny)li_count) + new global::Sybase.PowerBuilder.PBString(".Name")) == ls_column)) {
                        // If the header already has the ls_asc_desc border, its last sort was
                        // ascending, so this click sorts descending and resets the border to
                        // ls_raised. Otherwise it sorts ascending and sets ls_asc_desc, so a third
                        // click goes back to descending.
                        if ((bool)(this.Describe(ls_column + new global::Sybase.PowerBuilder.PBString("_t.Border")) == ls_asc_desc)) {
                            // purchaseorder_listid is the secondary ascending key, so rows with
                            // equal values in the clicked column keep a stable order.
                            this.SetSort(ls_column + new global::Sybase.PowerBuilder.PBString(" D purchaseorder_listid A"));
                            this.Modify(ls_column + new global::Sybase.PowerBuilder.PBString("_t.Border=") + ls_raised);
                        } else {
                            this.SetSort(ls_column + new global::Sybase.PowerBuilder.PBString(" A purchaseorder_listid a"));
                            this.Modify(ls_column + new global::Sybase.PowerBuilder.PBString("_t.Border=") + ls_asc_desc);
                        }
                        this.Sort();
                    } else {
                        // Resets the border of a header that was not clicked. The header's name
                        // comes from that column's name plus the _t suffix.
                        this.Modify(this.Describe(new global::Sybase.PowerBuilder.PBString("#") + global::Sybase.PowerBuilder.PBSystemFunctions.String((global::Sybase.PowerBuilder.PBAny)li_count) + new global::Sybase.PowerBuilder.PBString(".Name")) + new global::Sybase.PowerBuilder.PBString("_t.Border=") + ls_raised);
                    }
                }
                // Looks up the purchase order captured before the sort at its new position, if
                // there was one, and moves the highlight to it.
                if ((bool)!global::Sybase.PowerBuilder.PBSystemFunctions.IsNull((global::Sybase.PowerBuilder.PBAny)ls_texts)) {
                    ll_find = this.Find(new global::Sybase.PowerBuilder.PBString("purchaseorder_listid ='") + ls_texts + new global::Sybase.PowerBuilder.PBString("'"), (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1), this.RowCount());
                    if ((bool)(ll_find > (global::Sybase.PowerBuilder.PBLong)new global::Sybase.PowerBuilder.PBInt(1))) {
                        this.rowfocuschanged(ll_find);
                    }
                }
                this.SetRedraw(new global::Sybase.PowerBuilder.PBBoolean(true));
            }
            return new global::Sybase.PowerBuilder.PBLong(0);
        }

        /// <summary>
        /// Sets the width of each column to a share of the DataWindow's width. The share is the
        /// control's width divided by 4.57, minus 130, times the column's ratio. The ratios 0,
        /// 0.193, 0.214 and 0.593 add up to 1, and the first column gets zero width.
        /// </summary>
        public override global::Sybase.PowerBuilder.PBLong resize(global::Sybase.PowerBuilder.PBULong sizetype, global::Sybase.PowerBuilder.PBInt newwidth, global::Sybase.PowerBuilder.PBInt newheight) {
            global::Sybase.PowerBuilder.PBInt li_count = global::Sybase.PowerBuilder.PBInt.DefaultValue;
            global::Sybase.PowerBuilder.PBUnboundedDecimalArray pb_ld_ratio;
            // The decimals are built with scale 3, so 193 means 0.193. The array is converted to
            // an unbounded array so it can be indexed by the loop counter.
            pb_ld_ratio = (global::Sybase.PowerBuilder.PBUnboundedDecimalArray)(object)((global::Sybase.PowerBuilder.PBArray)new global::Sybase.PowerBuilder.PBBoundedDecimalArray(new global::Sybase.PowerBuilder.PBArray.ArrayBounds(new int[] { 1, 4 }), new global::Sybase.PowerBuilder.PBDecimal[] { new global::Sybase.PowerBuilder.PBDecimal(new decimal(0)), new global::Sybase.PowerBuilder.PBDecimal(new decimal(193, 0, 0, false, 3)), new global::Sybase.PowerBuilder.PBDecimal(new decimal(214, 0, 0, false, 3)), new global::Sybase.PowerBuilder.PBDecimal(new decimal(593, 0, 0, false, 3)) })).ToUnbounded(typeof(global::Sybase.PowerBuilder.PBDecimal));
            global::Sybase.PowerBuilder.PBLong returnresize = global::Sybase.PowerBuilder.PBLong.DefaultValue;
            // Worked example: at the design width of 2949, 2949/4.57 is about 645.3, and minus 130
            // leaves about 515.3. Column 4 then gets about 515.3*0.593, roughly 305.
            for (li_count = (global::Sybase.PowerBuilder.PBInt)new global::Sybase.PowerBuilder.PBInt(1); (bool)(li_count <= global::Sybase.PowerBuilder.PBSystemFunctions.Integer((global::Sybase.PowerBuilder.PBAny)this.Describe(new global::Sybase.PowerBuilder.PBString("DataWindow.Column.Count")))); li_count += (global::Sybase.PowerBuilder.PBInt)(short)1) {
                this.Modify(new global::Sybase.PowerBuilder.PBString("#") + global::Sybase.PowerBuilder.PBSystemFunctions.String((global::Sybase.PowerBuilder.PBAny)li_count) + new global::Sybase.PowerBuilder.PBString(".Width=") + global::Sybase.PowerBuilder.PBSystemFunctions.String((global::Sybase.PowerBuilder.PBAny)global::Sybase.PowerBuilder.PBSystemFunctions.Integer((global::Sybase.PowerBuilder.PBAny)(((global::Sybase.PowerBuilder.PBDecimal)newwidth / new global::Sybase.PowerBuilder.PBDecimal(new decimal(457, 0, 0, false, 2)) - new global::Sybase.PowerBuilder.PBDecimal(new decimal(130))) * (global::Sybase.PowerBuilder.PBDecimal)(object)((global::Sybase.PowerBuilder.PBArray)pb_ld_ratio)[(global::Sybase.PowerBuilder.PBLong)li_count]))));
            }
            return new global::Sybase.PowerBuilder.PBLong(0);
        }

        /// <summary>
        /// A double-click on any column object assigns the purchase order. ue_assign uses the
        /// current row, not the row argument passed to this event.
        /// </summary>
        public override global::Sybase.PowerBuilder.PBLong doubleclicked(global::Sybase.PowerBuilder.PBInt xpos, global::Sybase.PowerBuilder.PBInt ypos, global::Sybase.PowerBuilder.PBLong row, global::Sybase.PowerBuilder.PBDWObject dwo) {
            global::Sybase.PowerBuilder.PBLong ll_find = global::Sybase.PowerBuilder.PBLong.DefaultValue;
            // The clicked object's type must be "column". Double-clicks on headers, text objects
            // or empty space are ignored.
            if ((bool)((global::Sybase.PowerBuilder.PBString)((global::Sybase.PowerBuilder.PBExtObject)dwo)[new global::Sybase.PowerBuilder.PBString("type"), global::Sybase.PowerBuilder.PBBoolean.True] == new global::Sybase.PowerBuilder.PBString("column"))) {
                ((c__w_assign_po)this.Parent).ue_assign();
            }
            return new global::Sybase.PowerBuilder.PBLong(0);
        }

        /// <summary>
        /// Design-time geometry, the d_assign_po data object, and the wiring of the four event
        /// handlers above.
        /// </summary>
        void _init() {
            this.X = new global::Sybase.PowerBuilder.PBInt(91);
            this.Y = new global::Sybase.PowerBuilder.PBInt(220);
            this.Width = new global::Sybase.PowerBuilder.PBInt(2949);
            this.Height = new global::Sybase.PowerBuilder.PBInt(1320);
            this.TabOrder = new global::Sybase.PowerBuilder.PBInt(40);
            this.Title = new global::Sybase.PowerBuilder.PBString("none");
            this.DataObject = new global::Sybase.PowerBuilder.PBString("d_assign_po");
            this.VScrollBar = new global::Sybase.PowerBuilder.PBBoolean(true);
            this.LiveScroll = new global::Sybase.PowerBuilder.PBBoolean(true);
            this.BorderStyle = new global::Sybase.PowerBuilder.PBBorderStyleValue((global::Sybase.PowerBuilder.PBBorderStyle)5);
            // Without these subscriptions the overrides above would not run when the DataWindow
            // raises its events.
            this.RowFocusChangedEvent += new global::Sybase.PowerBuilder.PBM_EventHandler_l(this.rowfocuschanged);
            this.ClickedEvent += new global::Sybase.PowerBuilder.PBM_EventHandler_dwn_iildw(this.clicked);
            this.ResizeEvent += new global::Sybase.PowerBuilder.PBM_EventHandler_ulii(this.resize);
            this.DoubleClickedEvent += new global::Sybase.PowerBuilder.PBM_EventHandler_dwn_iildw(this.doubleclicked);
            this.OnInitialUpdate();
        }

        public c__dw_list() {
            _init();
        }
    }

}
