/*
 * Runs a dialog that picks a source site and a destination site for a stock transfer in "fill" or
 * "receive" mode. In fill mode it can also set how items are generated: from sales rates over a
 * date range, or from the desired QOH level. open reads the mode from the message parameter and
 * closes on any other mode; otherwise it posts ue_postopen, which lays out the window and loads
 * both site lists through ue_retrieve_locations. The two DataWindows' itemchanged handlers share
 * is_mode and the controls, and enable Next only for two different, non-empty sites. ue_next
 * validates, builds a c__st_param and hands it to w_generate_transfer; Cancel or a failed load
 * goes through ue_close instead.
 */
using System;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using global::System.IO;
using global::System.Windows.Forms;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup("w_transfer_location", (PBGroupType)1, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null), PBFieldInfoCollection(new object[] { "Y", 36, typeof(PBInt), "Width", 1641, typeof(PBInt), "Height", 1108, typeof(PBInt), "TitleBar", true, typeof(PBBoolean), "ControlMenu", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong), "Icon", "AppIcon!", typeof(PBString), "Center", true, typeof(PBBoolean) })]
public partial class c__w_transfer_location : PBWindow
{
    // Instance variables

    [PBVariable((VariableTypeKind)2, "is_mode", null, "w_transfer_location", null, null, (PBModifier)0, "")]
    public PBString is_mode = PBString.DefaultValue;

    // Holds the designed text color of st_sales_from. ue_postopen captures it before greying the
    // sales labels, and the generate checkbox restores it when the date section is re-enabled.
    [PBVariable((VariableTypeKind)2, "il_textcolor", null, "w_transfer_location", null, null, (PBModifier)0, "")]
    public PBLong il_textcolor = PBLong.DefaultValue;


    public c__rb_desired rb_desired;

    public c__st_sales_to st_sales_to;

    public c__st_sales_from st_sales_from;

    public c__rb_sales rb_sales;

    // Destination-site picker ("Site to Fill Transfer for"). Its one row's str_val becomes
    // location_id in ue_next.
    public c__dw_fill_transfer_for dw_fill_transfer_for;

    public c__st_site_to_fill_for st_site_to_fill_for;

    public c__cb_cancel cb_cancel;

    // Starts disabled. Only the two DataWindows' itemchanged handlers turn it on.
    public c__cb_next cb_next;

    public c__cbx_generate_items cbx_generate_items;

    public c__st_select_location st_select_location;

    // Source-site picker. Its one row's str_val becomes location_id_source in ue_next.
    public c__dw_locations dw_locations;

    public c__gb_add_itmes gb_add_itmes;

    public c__em_start_date em_start_date;

    public c__em_end_date em_end_date;

    public c__w_transfer_location()
    {
        // Each child control class runs its own _init the same way, setting the property values
        // listed in its attribute.
        this._init();
    }

    // Events

    [PBEvent("ue"), PBNoImplement]
    public virtual void ue()
    {
    }


    // Posted from open, so it runs only after open has accepted the mode and returned. It adjusts
    // the layout, greys the sales-rate labels, seeds the date range and loads both site lists. If
    // loading fails, it closes through ue_close.
    [PBEvent("ue_postopen")]
    public virtual void ue_postopen()
    {
        PBString lstr_title = PBString.DefaultValue;


        this.il_textcolor = this.st_sales_from.TextColor;
        lstr_title = new PBString("Please select source site");
        // The window grows by 150 units beyond its designed height of 1108.
        base.Height += new PBInt(150);
        // Stretches the str_val column to the control's width less 4. With dw_locations.Width at
        // 1367, the Modify string becomes "str_val.width=1363".
        this.dw_locations.Modify(new PBString("str_val.width=") + PBSystemFunctions.String((PBAny)(this.dw_locations.Width - new PBInt(4))));
        // Both DataWindows use dw_locations' width, which is also 1367 for dw_fill_transfer_for,
        // so the two dropdown columns line up.
        this.dw_fill_transfer_for.Modify(new PBString("str_val.width=") + PBSystemFunctions.String((PBAny)(this.dw_locations.Width - new PBInt(4))));
        // Uses the same grey as the checkbox's unchecked branch, matching the disabled state these
        // labels start in.
        this.st_sales_from.TextColor = PBSystemFunctions.RGB(new PBInt(109), new PBInt(109), new PBInt(109));
        this.st_sales_to.TextColor = PBSystemFunctions.RGB(new PBInt(109), new PBInt(109), new PBInt(109));
        // Both controls are made visible in either accepted mode.
        this.st_site_to_fill_for.Visible = new PBBoolean(true);
        this.dw_fill_transfer_for.Visible = new PBBoolean(true);
        PBString ls_mode = this.is_mode;
        // Only "fill" gets a window title. In "receive" mode the title stays as designed and the
        // label keeps the source-site prompt. Any other mode switches the label to
        // "Unknown Mode".
        if ((ls_mode == new PBString("fill")).Value)
        {
            base.Title = new PBString("Fill Transfer - Select sites");
        }
        else if ((ls_mode != new PBString("receive")).Value)
        {
            lstr_title = new PBString("Unknown Mode");
        }
        this.st_select_location.Text = lstr_title;
        // Defaults the range to one week: start is a week before today and end is today. Both are
        // written in "dd-MMM-yy", the same pattern as the edit masks, so ue_next's Date() calls
        // read them back.
        this.em_start_date.Text = PBSystemFunctions.String((PBAny)PBSystemFunctions.RelativeDate(PBSystemFunctions.Today(), new PBInt(-7)), new PBString("dd-MMM-yy"));
        this.em_end_date.Text = PBSystemFunctions.String((PBAny)PBSystemFunctions.RelativeDate(PBSystemFunctions.Today(), new PBInt(0)), new PBString("dd-MMM-yy"));
        // ue_retrieve_locations returns 0 when a list is empty and -1 when a row cannot be
        // inserted. Both cases close the window and hand back mode "close".
        if ((this.ue_retrieve_locations() <= new PBInt(0)).Value)
        {
            this.ue_close();
        }
    }


    // Loads the dropdown lists of both pickers in turn and gives each picker one blank row to
    // edit. It returns 0 if either list retrieves no rows, and -1 if a row insert fails. Otherwise
    // it returns the row count of dw_fill_transfer_for's list. The first picker is fully set up
    // before the second is touched, so a failure on the second leaves the first already loaded.
    [PBEvent("ue_retrieve_locations")]
    public virtual PBLong ue_retrieve_locations()
    {
        PBLong ll_row = PBLong.DefaultValue;

        PBLong ll_count = PBLong.DefaultValue;

        PBLong ll_location_id = PBLong.DefaultValue;

        PBDataWindowChild ldwc_child = (PBDataWindowChild)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(PBDataWindowChild));


        // Binds ldwc_child to the child DataWindow behind dw_locations' str_val dropdown column.
        this.dw_locations.GetChild<PBDataWindowChild>(new PBString("str_val"), ref ldwc_child);
        ldwc_child.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        // The list must be bound to the application's sqlca transaction before Retrieve, or it
        // cannot fetch rows.
        ll_count = ldwc_child.Retrieve();
        if ((ll_count <= new PBInt(0)).Value)
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot find information about sites"), new PBIconValue((PBIcon)1));
            // A missing source list is reported to the user and then signalled as 0, not -1.
            return new PBLong(0);
        }
        ll_location_id = (PBLong)ldwc_child.GetItemNumber(new PBLong(1), new PBString("LocationID"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false));
        if (PBSystemFunctions.IsNull((PBAny)ll_location_id).Value)
        {
            ll_location_id = new PBLong(-1);
        }
        // InsertRow(0) appends a row. Row 1 is the row that ue_next and both itemchanged handlers
        // read.
        ll_row = this.dw_locations.InsertRow(new PBLong(0));
        if ((ll_row <= new PBInt(0)).Value)
        {
            // A failed insert returns -1 without showing a message.
            return new PBLong(-1);
        }
        // The same ldwc_child reference is rebound here to the destination picker's dropdown list.
        this.dw_fill_transfer_for.GetChild<PBDataWindowChild>(new PBString("str_val"), ref ldwc_child);
        ldwc_child.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        ll_count = ldwc_child.Retrieve();
        if ((ll_count <= new PBInt(0)).Value)
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot find information about locations"), new PBIconValue((PBIcon)1));
            return new PBLong(0);
        }
        ll_location_id = (PBLong)ldwc_child.GetItemNumber(new PBLong(1), new PBString("LocationID"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false));
        if (PBSystemFunctions.IsNull((PBAny)ll_location_id).Value)
        {
            ll_location_id = new PBLong(-1);
        }
        ll_row = this.dw_fill_transfer_for.InsertRow(new PBLong(0));
        if ((ll_row <= new PBInt(0)).Value)
        {
            return new PBLong(-1);
        }
        // This count refers only to the destination list, since ldwc_child now points at it. For
        // example, 5 destination rows return 5 whatever the size of the source list.
        return ldwc_child.RowCount();
    }


    // Used by the Cancel button and by ue_postopen's failure path.
    [PBEvent("ue_close")]
    public virtual void ue_close()
    {
        c__st_param lstr_param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));


        // "close" is the only field set, so callers can tell a cancelled or failed dialog from a
        // completed one.
        lstr_param.mode = new PBString("close");
        // A clone of the structure is returned to the opener through CloseWithReturn.
        Sybase.PowerBuilder.Win.PBSystemFunctions.CloseWithReturn((PBWindow)this, (PBPowerObject)(c__st_param)PBSystemFunctions.PBClone((PBPowerObject)lstr_param));
    }


    // Runs when Next is clicked. It validates the two site choices and, in fill mode with
    // generation on, the title and date range. It then packs everything into a c__st_param, posts
    // it to w_generate_transfer, and closes.
    [PBEvent("ue_next")]
    public virtual void ue_next()
    {
        PBDate ld_begin = PBDate.DefaultValue;

        PBDate ld_end = PBDate.DefaultValue;

        c__st_param lstr_param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));


        // Returns quietly, with no message, if either picker's row 1 str_val is null. `|`
        // evaluates both sides.
        if ((PBSystemFunctions.IsNull((PBAny)this.dw_fill_transfer_for.GetItemNumber(new PBLong(1), new PBString("str_val"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false))) | PBSystemFunctions.IsNull((PBAny)this.dw_locations.GetItemNumber(new PBLong(1), new PBString("str_val"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false)))).Value)
        {
            return;
        }
        // A title and dates from the edit masks apply only when the mode is "fill" and "Generate
        // transfer" is ticked.
        if ((this.is_mode == new PBString("fill") & this.cbx_generate_items.Checked == new PBBoolean(true)).Value)
        {
            // The title tells the receiving window which basis was chosen: sales rates or desired
            // QOH level.
            if (this.rb_sales.Checked.Value)
            {
                lstr_param.title = new PBString("replenish_sales_rates");
            }
            else
            {
                lstr_param.title = new PBString("replenish_desired");
            }
            // Both dates are parsed whichever radio button is checked, but only the sales-rate
            // choice validates them below.
            ld_begin = PBSystemFunctions.Date(this.em_start_date.Text);
            ld_end = PBSystemFunctions.Date(this.em_end_date.Text);
            // The radio button must also be enabled, that is, the generate section must be
            // switched on.
            if ((this.rb_sales.Checked & this.rb_sales.Enabled).Value)
            {
                // Say today is day 20. A start on day 13 and an end on day 20 pass. A start on day
                // 21 fails here, and an end on day 21 fails at the next check.
                if ((PBSystemFunctions.Today() < ld_begin).Value)
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Start date cannot be in future."), new PBIconValue((PBIcon)1));
                    return;
                }
                if ((PBSystemFunctions.Today() < ld_end).Value)
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("End date cannot be in future."), new PBIconValue((PBIcon)1));
                    return;
                }
                // Equal start and end dates are allowed. Only an end strictly before the start is
                // rejected.
                if ((ld_end < ld_begin).Value)
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("End date cannot be earlier than Start date."), new PBIconValue((PBIcon)1));
                    return;
                }
            }
        }
        else
        {
            // Without generation, begin_date is set to today and ld_end keeps its default value.
            ld_begin = PBSystemFunctions.Today();
        }
        // The source picker must hold exactly one row. Anything else makes Next do nothing.
        if ((this.dw_locations.RowCount() != new PBInt(1)).Value)
        {
            return;
        }
        // is_mode is always "fill" or "receive" at this point, because open closes the window for
        // any other value.
        lstr_param.mode = this.is_mode;
        lstr_param.begin_date = ld_begin;
        lstr_param.end_date = ld_end;
        // The destination site goes into location_id and the source site into location_id_source.
        // Both are read as numbers from str_val.
        lstr_param.location_id = (PBLong)this.dw_fill_transfer_for.GetItemNumber(new PBLong(1), new PBString("str_val"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false));
        lstr_param.location_id_source = (PBLong)this.dw_locations.GetItemNumber(new PBLong(1), new PBString("str_val"), new PBDWBufferValue((PBDWBuffer)0), new PBBoolean(false));
        // ue_create_transfer is posted only if w_generate_transfer is still open. It receives both
        // the parameter structure and the mode.
        if (PBSystemFunctions.IsValid((PBPowerObject)c__imdesktop.GetCurrentApplication().w_generate_transfer).Value)
        {
            ((PBSessionBase)PBSession.CurrentSession).DynamicPostMethod((object)c__imdesktop.GetCurrentApplication().w_generate_transfer, "ue_create_transfer", new PBArgument[] { new PBArgument((IPBValue)lstr_param, (ParameterStyle)0, typeof(c__st_param)), new PBArgument((IPBValue)this.is_mode, (ParameterStyle)0, typeof(PBString)) });
        }
        // A plain Close, not CloseWithReturn, so the opener receives no parameter from this path.
        Sybase.PowerBuilder.Win.PBSystemFunctions.Close((PBWindow)this);
    }

    // Keeps the date fields in step with the radio buttons: Desired QOH disables them and Sales
    // rates enables them. It is posted from both radio buttons' clicked events, so it runs after
    // the click handler has returned.
    [PBFunction("uf_set_rb", new string[] { }, (PBModifier)0, (PBFunctionType)4)]
    public virtual void uf_set_rb()
    {
        // The enabled test matters because both radio buttons stay disabled until "Generate
        // transfer" is ticked.
        if ((this.rb_desired.Checked & this.rb_desired.Enabled).Value)
        {
            this.em_start_date.Enabled = new PBBoolean(false);
            this.em_end_date.Enabled = new PBBoolean(false);
        }
        else
        {
            // If neither radio button is both checked and enabled, the date fields are left as
            // they are.
            if ((this.rb_sales.Checked & this.rb_sales.Enabled).Value)
            {
                this.em_start_date.Enabled = new PBBoolean(true);
                this.em_end_date.Enabled = new PBBoolean(true);
            }
        }
    }

    // Creates the fourteen child controls and registers them in the window's Control array, bounds
    // 1 to 14. Adding or removing a control means changing this list, the array bounds and destroy
    // together.
    [PBEvent("create")]
    public override void create()
    {
        this.rb_desired = (c__w_transfer_location.c__rb_desired)(object)base.CreateInstance((PBPowerObject)this, "c__rb_desired");
        this.st_sales_to = (c__w_transfer_location.c__st_sales_to)(object)base.CreateInstance((PBPowerObject)this, "c__st_sales_to");
        this.st_sales_from = (c__w_transfer_location.c__st_sales_from)(object)base.CreateInstance((PBPowerObject)this, "c__st_sales_from");
        this.rb_sales = (c__w_transfer_location.c__rb_sales)(object)base.CreateInstance((PBPowerObject)this, "c__rb_sales");
        this.dw_fill_transfer_for = (c__w_transfer_location.c__dw_fill_transfer_for)(object)base.CreateInstance((PBPowerObject)this, "c__dw_fill_transfer_for");
        this.st_site_to_fill_for = (c__w_transfer_location.c__st_site_to_fill_for)(object)base.CreateInstance((PBPowerObject)this, "c__st_site_to_fill_for");
        this.cb_cancel = (c__w_transfer_location.c__cb_cancel)(object)base.CreateInstance((PBPowerObject)this, "c__cb_cancel");
        this.cb_next = (c__w_transfer_location.c__cb_next)(object)base.CreateInstance((PBPowerObject)this, "c__cb_next");
        this.cbx_generate_items = (c__w_transfer_location.c__cbx_generate_items)(object)base.CreateInstance((PBPowerObject)this, "c__cbx_generate_items");
        this.st_select_location = (c__w_transfer_location.c__st_select_location)(object)base.CreateInstance((PBPowerObject)this, "c__st_select_location");
        this.dw_locations = (c__w_transfer_location.c__dw_locations)(object)base.CreateInstance((PBPowerObject)this, "c__dw_locations");
        this.gb_add_itmes = (c__w_transfer_location.c__gb_add_itmes)(object)base.CreateInstance((PBPowerObject)this, "c__gb_add_itmes");
        this.em_start_date = (c__w_transfer_location.c__em_start_date)(object)base.CreateInstance((PBPowerObject)this, "c__em_start_date");
        this.em_end_date = (c__w_transfer_location.c__em_end_date)(object)base.CreateInstance((PBPowerObject)this, "c__em_end_date");
        ((PBArray)this.Control).AssignFrom((PBArray)new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] { 1, 14 }), new global::System.Collections.Generic.List<PBDragObject>
        {
            // The array order follows creation order, so Control[1] is rb_desired and Control[14]
            // is em_end_date.
            this.rb_desired,
            this.st_sales_to,
            this.st_sales_from,
            this.rb_sales,
            this.dw_fill_transfer_for,
            this.st_site_to_fill_for,
            this.cb_cancel,
            this.cb_next,
            this.cbx_generate_items,
            this.st_select_location,
            this.dw_locations,
            this.gb_add_itmes,
            this.em_start_date,
            this.em_end_date
        }.ToArray()));
    }

    // Releases the same fourteen controls that create makes, one by one.
    [PBEvent("destroy")]
    public override void destroy()
    {
        ((IPBSession)PBSessionBase.GetCurrentSession()).DestroyObject(this.rb_desired);
        ((IPBSession)PBSessionBase.GetCurrentSession()).DestroyObject(this.st_sales_to);
        ((IPBSession)PBSessionBase.GetCurrentSession()).DestroyObject(this.st_sales_from);
        ((IPBSession)PBSessionBase.GetCurrentSession()).DestroyObject(this.rb_sales);
        ((IPBSession)PBSessionBase.GetCurrentSession()).DestroyObject(this.dw_fill_transfer_for);
        ((IPBSession)PBSessionBase.GetCurrentSession()).DestroyObject(this.st_site_to_fill_for);
        ((IPBSession)PBSessionBase.GetCurrentSession()).DestroyObject(this.cb_cancel);
        ((IPBSession)PBSessionBase.GetCurrentSession()).DestroyObject(this.cb_next);
        ((IPBSession)PBSessionBase.GetCurrentSession()).DestroyObject(this.cbx_generate_items);
        ((IPBSession)PBSessionBase.GetCurrentSession()).DestroyObject(this.st_select_location);
        ((IPBSession)PBSessionBase.GetCurrentSession()).DestroyObject(this.dw_locations);
        ((IPBSession)PBSessionBase.GetCurrentSession()).DestroyObject(this.gb_add_itmes);
        ((IPBSession)PBSessionBase.GetCurrentSession()).DestroyObject(this.em_start_date);
        ((IPBSession)PBSessionBase.GetCurrentSession()).DestroyObject(this.em_end_date);
    }

    // Accepts only "fill" or "receive", taken from the c__st_param in Message.PowerObjectParm. Any
    // other value closes the window at once. Otherwise it posts ue_postopen, so the rest of setup
    // runs after open completes.
    [PBEventToken((PBEventTokens)453)]
    [PBEvent("open")]
    public override PBLong open()
    {
        PBString ls_icon = new PBString("main.ico");
        c__st_param lstr_param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));


        // Sets the icon to main.ico in the executable's own folder, replacing the "AppIcon!" value
        // from the window attributes.
        ls_icon = (PBString)Path.GetDirectoryName(Application.ExecutablePath) + new PBString("\\main.ico");
        base.Icon = ls_icon;
        // The incoming structure is cloned, and only its mode field is used.
        lstr_param = (c__st_param)PBSystemFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
        this.is_mode = lstr_param.mode;
        // A null mode becomes "" so Trim and Lower do not receive null. "" then fails the check
        // below and closes the window.
        if (PBSystemFunctions.IsNull((PBAny)this.is_mode).Value)
        {
            this.is_mode = new PBString("");
        }
        // Case and surrounding spaces are ignored. For example, " Fill " becomes "fill" and is
        // accepted.
        this.is_mode = PBSystemFunctions.Trim(PBSystemFunctions.Lower(this.is_mode));
        // Closing here skips the post of ue_postopen, so no list is loaded for a rejected mode.
        if ((this.is_mode != new PBString("fill") & this.is_mode != new PBString("receive")).Value)
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.Close((PBWindow)this);
            return new PBLong(0);
        }
        ((PBSessionBase)PBSession.CurrentSession).PostMethod((object)this, "ue_postopen", new PBArgument[0]);
        return new PBLong(0);
    }

    // Child controls
    [PBFieldInfoCollection(new object[] { "X", 192, typeof(PBInt), "Y", 744, typeof(PBInt), "Width", 631, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Text", "Desired QOH Level", typeof(PBString) })]
    public class c__rb_desired : PBRadioButton
    {
        // Posting uf_set_rb lets the date fields follow the radio choice once this click has been
        // handled.
        [PBEvent("clicked"), PBEventToken((PBEventTokens)8)]
        public override PBLong clicked()
        {
            ((PBSessionBase)PBSession.CurrentSession).PostMethod((object)(c__w_transfer_location)this.Parent, "uf_set_rb", new PBArgument[0]);
            return new PBLong(0);
        }

        private void _init()
        {
            this.X = new PBInt(192);
            this.Y = new PBInt(744);
            this.Width = new PBInt(631);
            this.Height = new PBInt(80);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue((PBFontCharSet)204);
            base.FontPitch = new PBFontPitchValue((PBFontPitch)2);
            base.FontFamily = new PBFontFamilyValue((PBFontFamily)2);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            base.BackColor = new PBLong(67108864);
            // Disabled at first. Only ticking "Generate transfer" enables it.
            base.Enabled = new PBBoolean(false);
            base.Text = new PBString("Desired QOH Level");
            // Without this subscription the clicked override would never run.
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }

        public c__rb_desired()
        {
            this._init();
        }
    }

    // The "to" label between the two date fields. It is greyed and enabled together with the
    // sales-rate controls.
    [PBFieldInfoCollection(new object[] { "X", 946, typeof(PBInt), "Y", 648, typeof(PBInt), "Width", 78, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Text", "to", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_sales_to : PBStaticText
    {
        private void _init()
        {
            this.X = new PBInt(946);
            this.Y = new PBInt(648);
            this.Width = new PBInt(78);
            this.Height = new PBInt(64);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue((PBFontCharSet)204);
            base.FontPitch = new PBFontPitchValue((PBFontPitch)2);
            base.FontFamily = new PBFontFamilyValue((PBFontFamily)2);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            base.BackColor = new PBLong(67108864);
            // Starts disabled, matching the grey color that ue_postopen applies.
            this.Enabled = new PBBoolean(false);
            base.Text = new PBString("to");
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }

        public c__st_sales_to()
        {
            this._init();
        }
    }

    // The "From" label for the sales-rate date range. Its designed color is what il_textcolor
    // captures.
    [PBFieldInfoCollection(new object[] { "X", 293, typeof(PBInt), "Y", 648, typeof(PBInt), "Width", 155, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Text", "From", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_sales_from : PBStaticText
    {
        private void _init()
        {
            this.X = new PBInt(293);
            this.Y = new PBInt(648);
            this.Width = new PBInt(155);
            this.Height = new PBInt(64);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue((PBFontCharSet)204);
            base.FontPitch = new PBFontPitchValue((PBFontPitch)2);
            base.FontFamily = new PBFontFamilyValue((PBFontFamily)2);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            base.BackColor = new PBLong(67108864);
            // Disabled at first. The checkbox handler toggles it along with its text color.
            this.Enabled = new PBBoolean(false);
            base.Text = new PBString("From");
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }

        public c__st_sales_from()
        {
            this._init();
        }
    }

    // Chooses sales-rate generation. It is checked by default, so ue_next uses
    // "replenish_sales_rates" unless Desired QOH Level is picked.
    [PBFieldInfoCollection(new object[] { "X", 192, typeof(PBInt), "Y", 564, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Text", "Sales rates", typeof(PBString), "Checked", true, typeof(PBBoolean) })]
    public class c__rb_sales : PBRadioButton
    {
        [PBEvent("clicked"), PBEventToken((PBEventTokens)8)]
        public override PBLong clicked()
        {
            ((PBSessionBase)PBSession.CurrentSession).PostMethod((object)(c__w_transfer_location)this.Parent, "uf_set_rb", new PBArgument[0]);
            return new PBLong(0);
        }

        private void _init()
        {
            this.X = new PBInt(192);
            this.Y = new PBInt(564);
            this.Width = new PBInt(402);
            this.Height = new PBInt(80);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue((PBFontCharSet)204);
            base.FontPitch = new PBFontPitchValue((PBFontPitch)2);
            base.FontFamily = new PBFontFamilyValue((PBFontFamily)2);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            base.BackColor = new PBLong(67108864);
            base.Enabled = new PBBoolean(false);
            base.Text = new PBString("Sales rates");
            // Because this starts checked and the radio buttons start disabled, uf_set_rb changes
            // nothing until the section is enabled.
            base.Checked = new PBBoolean(true);
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }

        public c__rb_sales()
        {
            this._init();
        }
    }

    // Destination-site DataWindow. Its str_val dropdown is loaded by ue_retrieve_locations.
    [PBFieldInfoCollection(new object[] { "X", 137, typeof(PBInt), "Y", 292, typeof(PBInt), "Width", 1367, typeof(PBInt), "Height", 88, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_generate_transfer_location_qbml", typeof(PBString), "Border", false, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean) })]
    public class c__dw_fill_transfer_for : PBDataWindow
    {
        // Re-evaluates whether Next may be used whenever the destination choice changes.
        [PBEvent("itemchanged"), PBEventToken((PBEventTokens)192)]
        public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
        {
            PBString ls_other = PBString.DefaultValue;


            // data is the newly chosen value, which is not yet in the buffer, so it is compared
            // with the source picker's row 1. If both hold "12", Next stays disabled.
            ls_other = ((c__w_transfer_location)this.Parent).dw_locations.GetItemString(new PBLong(1), new PBString("str_val"));
            ((c__w_transfer_location)this.Parent).cb_next.Enabled = !c__gf_empty.gf_empty(ls_other) & data != ls_other;
            return new PBLong(0);
        }

        private void _init()
        {
            this.X = new PBInt(137);
            this.Y = new PBInt(292);
            this.Width = new PBInt(1367);
            this.Height = new PBInt(88);
            this.TabOrder = new PBInt(20);
            base.Title = new PBString("none");
            // The str_val dropdown list comes from this DataObject's child, which
            // ue_retrieve_locations retrieves.
            base.DataObject = new PBString("d_generate_transfer_location_qbml");
            base.Border = new PBBoolean(false);
            base.LiveScroll = new PBBoolean(true);
            this.ItemChangedEvent += new PBM_EventHandler_dwn_ldws(this.itemchanged);
            this.OnInitialUpdate();
        }

        public c__dw_fill_transfer_for()
        {
            this._init();
        }
    }

    // Prompt label for the destination picker. ue_postopen makes it visible.
    [PBFieldInfoCollection(new object[] { "X", 142, typeof(PBInt), "Y", 212, typeof(PBInt), "Width", 965, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Please select Site to Fill Transfer for", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_site_to_fill_for : PBStaticText
    {
        private void _init()
        {
            this.X = new PBInt(142);
            this.Y = new PBInt(212);
            this.Width = new PBInt(965);
            this.Height = new PBInt(64);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue((PBFontCharSet)0);
            base.FontPitch = new PBFontPitchValue((PBFontPitch)2);
            base.FontFamily = new PBFontFamilyValue((PBFontFamily)2);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            base.BackColor = new PBLong(67108864);
            base.Text = new PBString("Please select Site to Fill Transfer for");
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }

        public c__st_site_to_fill_for()
        {
            this._init();
        }
    }

    // Closes the dialog through ue_close, so the opener receives mode "close".
    [PBFieldInfoCollection(new object[] { "X", 910, typeof(PBInt), "Y", 892, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 40, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Cancel", typeof(PBString), "Cancel", true, typeof(PBBoolean) })]
    public class c__cb_cancel : PBCommandButton
    {
        [PBEventToken((PBEventTokens)8), PBEvent("clicked")]
        public override PBLong clicked()
        {
            ((c__w_transfer_location)this.Parent).ue_close();
            return new PBLong(0);
        }

        private void _init()
        {
            this.X = new PBInt(910);
            this.Y = new PBInt(892);
            this.Width = new PBInt(402);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(40);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue((PBFontCharSet)204);
            base.FontPitch = new PBFontPitchValue((PBFontPitch)2);
            base.FontFamily = new PBFontFamilyValue((PBFontFamily)2);
            base.FaceName = new PBString("Tahoma");
            base.Text = new PBString("Cancel");
            // Cancel set to true makes the Esc key trigger this button.
            this.Cancel = new PBBoolean(true);
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }

        public c__cb_cancel()
        {
            this._init();
        }
    }

    // Advances to transfer creation through ue_next.
    [PBFieldInfoCollection(new object[] { "X", 347, typeof(PBInt), "Y", 892, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 40, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Enabled", false, typeof(PBBoolean), "Text", "Next", typeof(PBString), "Default", true, typeof(PBBoolean) })]
    public class c__cb_next : PBCommandButton
    {
        [PBEvent("clicked"), PBEventToken((PBEventTokens)8)]
        public override PBLong clicked()
        {
            ((c__w_transfer_location)this.Parent).ue_next();
            return new PBLong(0);
        }

        private void _init()
        {
            this.X = new PBInt(347);
            this.Y = new PBInt(892);
            this.Width = new PBInt(402);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(40);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue((PBFontCharSet)204);
            base.FontPitch = new PBFontPitchValue((PBFontPitch)2);
            base.FontFamily = new PBFontFamilyValue((PBFontFamily)2);
            base.FaceName = new PBString("Tahoma");
            // Stays disabled until an itemchanged handler sees two different, non-empty sites.
            this.Enabled = new PBBoolean(false);
            base.Text = new PBString("Next");
            // Default set to true makes Enter trigger this button once it is enabled.
            base.Default = new PBBoolean(true);
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }

        public c__cb_next()
        {
            this._init();
        }
    }

    // Switches the "Add items based on" section on or off. It is unchecked by default, and ue_next
    // reads it in fill mode.
    [PBFieldInfoCollection(new object[] { "X", 142, typeof(PBInt), "Y", 384, typeof(PBInt), "Width", 590, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Generate transfer", typeof(PBString) })]
    public class c__cbx_generate_items : PBCheckBox
    {
        // Turns all seven controls of the generate section on or off together and switches the two
        // labels' colors. It does not call uf_set_rb.
        [PBEvent("clicked"), PBEventToken((PBEventTokens)8)]
        public override PBLong clicked()
        {
            // Both date fields are enabled here whichever radio button is checked. Their state
            // changes again only when a radio button is clicked.
            if (this.Checked.Value)
            {
                ((c__w_transfer_location)this.Parent).gb_add_itmes.Enabled = new PBBoolean(true);
                ((c__w_transfer_location)this.Parent).rb_sales.Enabled = new PBBoolean(true);
                ((c__w_transfer_location)this.Parent).st_sales_from.Enabled = new PBBoolean(true);
                ((c__w_transfer_location)this.Parent).st_sales_to.Enabled = new PBBoolean(true);
                ((c__w_transfer_location)this.Parent).em_start_date.Enabled = new PBBoolean(true);
                ((c__w_transfer_location)this.Parent).em_end_date.Enabled = new PBBoolean(true);
                ((c__w_transfer_location)this.Parent).rb_desired.Enabled = new PBBoolean(true);
                ((c__w_transfer_location)this.Parent).st_sales_from.TextColor = ((c__w_transfer_location)this.Parent).il_textcolor;
                ((c__w_transfer_location)this.Parent).st_sales_to.TextColor = ((c__w_transfer_location)this.Parent).il_textcolor;
            }
            else
            {
                ((c__w_transfer_location)this.Parent).gb_add_itmes.Enabled = new PBBoolean(false);
                ((c__w_transfer_location)this.Parent).rb_sales.Enabled = new PBBoolean(false);
                ((c__w_transfer_location)this.Parent).st_sales_from.Enabled = new PBBoolean(false);
                ((c__w_transfer_location)this.Parent).st_sales_to.Enabled = new PBBoolean(false);
                ((c__w_transfer_location)this.Parent).em_start_date.Enabled = new PBBoolean(false);
                ((c__w_transfer_location)this.Parent).em_end_date.Enabled = new PBBoolean(false);
                ((c__w_transfer_location)this.Parent).rb_desired.Enabled = new PBBoolean(false);
                ((c__w_transfer_location)this.Parent).st_sales_from.TextColor = PBSystemFunctions.RGB(new PBInt(109), new PBInt(109), new PBInt(109));
                ((c__w_transfer_location)this.Parent).st_sales_to.TextColor = PBSystemFunctions.RGB(new PBInt(109), new PBInt(109), new PBInt(109));
            }
            // Returning 0 lets the checkbox's own state change stand.
            return new PBLong(0);
        }

        private void _init()
        {
            this.X = new PBInt(142);
            this.Y = new PBInt(384);
            this.Width = new PBInt(590);
            this.Height = new PBInt(80);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue((PBFontCharSet)204);
            base.FontPitch = new PBFontPitchValue((PBFontPitch)2);
            base.FontFamily = new PBFontFamilyValue((PBFontFamily)2);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            base.BackColor = new PBLong(67108864);
            base.Text = new PBString("Generate transfer");
            this.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }

        public c__cbx_generate_items()
        {
            this._init();
        }
    }

    // Top prompt label. ue_postopen replaces its designed text with "Please select source site".
    [PBFieldInfoCollection(new object[] { "X", 142, typeof(PBInt), "Y", 36, typeof(PBInt), "Width", 1234, typeof(PBInt), "Height", 60, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Please select site to receive transfer from", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_select_location : PBStaticText
    {
        private void _init()
        {
            this.X = new PBInt(142);
            this.Y = new PBInt(36);
            this.Width = new PBInt(1234);
            this.Height = new PBInt(60);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue((PBFontCharSet)204);
            base.FontPitch = new PBFontPitchValue((PBFontPitch)2);
            base.FontFamily = new PBFontFamilyValue((PBFontFamily)2);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            base.BackColor = new PBLong(67108864);
            // This designed text is overwritten by ue_postopen in both accepted modes.
            base.Text = new PBString("Please select site to receive transfer from");
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }

        public c__st_select_location()
        {
            this._init();
        }
    }

    // Source-site DataWindow. It is first in tab order, and ue_next requires it to hold exactly
    // one row.
    [PBFieldInfoCollection(new object[] { "X", 142, typeof(PBInt), "Y", 116, typeof(PBInt), "Width", 1367, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_generate_transfer_location", typeof(PBString), "Border", false, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean) })]
    public class c__dw_locations : PBDataWindow
    {
        // Mirrors the destination picker's handler, so Next is re-checked whichever site changes.
        [PBEvent("itemchanged"), PBEventToken((PBEventTokens)192)]
        public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
        {
            PBString ls_other = PBString.DefaultValue;


            // The new source value is compared with the destination's row 1. Next is enabled only
            // when the destination is non-empty by gf_empty and the two values differ.
            ls_other = ((c__w_transfer_location)this.Parent).dw_fill_transfer_for.GetItemString(new PBLong(1), new PBString("str_val"));
            ((c__w_transfer_location)this.Parent).cb_next.Enabled = !c__gf_empty.gf_empty(ls_other) & data != ls_other;
            return new PBLong(0);
        }

        private void _init()
        {
            this.X = new PBInt(142);
            this.Y = new PBInt(116);
            this.Width = new PBInt(1367);
            this.Height = new PBInt(80);
            // Tab order 10 puts the source picker before the destination picker, which has 20.
            this.TabOrder = new PBInt(10);
            base.Title = new PBString("none");
            base.DataObject = new PBString("d_generate_transfer_location");
            base.Border = new PBBoolean(false);
            base.LiveScroll = new PBBoolean(true);
            this.ItemChangedEvent += new PBM_EventHandler_dwn_ldws(this.itemchanged);
            this.OnInitialUpdate();
        }

        public c__dw_locations()
        {
            this._init();
        }
    }

    // Group box around the generation options. Its enabled state follows the "Generate transfer"
    // checkbox.
    [PBFieldInfoCollection(new object[] { "X", 142, typeof(PBInt), "Y", 476, typeof(PBInt), "Width", 1367, typeof(PBInt), "Height", 380, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Text", "Add items based on", typeof(PBString) })]
    public class c__gb_add_itmes : PBGroupBox
    {
        private void _init()
        {
            this.X = new PBInt(142);
            this.Y = new PBInt(476);
            this.Width = new PBInt(1367);
            this.Height = new PBInt(380);
            this.TabOrder = new PBInt(30);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue((PBFontCharSet)204);
            base.FontPitch = new PBFontPitchValue((PBFontPitch)2);
            base.FontFamily = new PBFontFamilyValue((PBFontFamily)2);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            base.BackColor = new PBLong(67108864);
            // Starts disabled together with the controls inside it.
            base.Enabled = new PBBoolean(false);
            base.Text = new PBString("Add items based on");
            this.OnInitialUpdate();
        }

        public c__gb_add_itmes()
        {
            this._init();
        }
    }

    // Start of the sales-rate date range. ue_postopen seeds it with the date a week before today.
    [PBFieldInfoCollection(new object[] { "X", 466, typeof(PBInt), "Y", 640, typeof(PBInt), "Width", 462, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "BringToTop", true, typeof(PBBoolean), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Mask", "dd-MMM-yy", typeof(PBString), "DropDownCalendar", true, typeof(PBBoolean) })]
    public class c__em_start_date : PBEditMask
    {
        private void _init()
        {
            this.X = new PBInt(466);
            this.Y = new PBInt(640);
            this.Width = new PBInt(462);
            this.Height = new PBInt(80);
            this.TabOrder = new PBInt(30);
            base.BringToTop = new PBBoolean(true);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue((PBFontCharSet)204);
            base.FontPitch = new PBFontPitchValue((PBFontPitch)2);
            base.FontFamily = new PBFontFamilyValue((PBFontFamily)2);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            this.Enabled = new PBBoolean(false);
            this.BorderStyle = new PBBorderStyleValue((PBBorderStyle)5);
            base.MaskDataType = new PBMaskDataTypeValue((PBMaskDataType)3);
            // ue_postopen writes its text in this same pattern, and ue_next parses it with Date().
            base.Mask = new PBString("dd-MMM-yy");
            base.DropDownCalendar = new PBBoolean(true);
            this.OnInitialUpdate();
        }

        public c__em_start_date()
        {
            this._init();
        }
    }

    // End of the sales-rate date range. ue_postopen seeds it with today's date.
    [PBFieldInfoCollection(new object[] { "X", 1010, typeof(PBInt), "Y", 644, typeof(PBInt), "Width", 462, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 40, typeof(PBInt), "BringToTop", true, typeof(PBBoolean), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Mask", "dd-MMM-yy", typeof(PBString), "DropDownCalendar", true, typeof(PBBoolean) })]
    public class c__em_end_date : PBEditMask
    {
        private void _init()
        {
            this.X = new PBInt(1010);
            this.Y = new PBInt(644);
            this.Width = new PBInt(462);
            this.Height = new PBInt(80);
            // Shares tab order 40 with the Next and Cancel buttons.
            this.TabOrder = new PBInt(40);
            base.BringToTop = new PBBoolean(true);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue((PBFontCharSet)204);
            base.FontPitch = new PBFontPitchValue((PBFontPitch)2);
            base.FontFamily = new PBFontFamilyValue((PBFontFamily)2);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            this.Enabled = new PBBoolean(false);
            this.BorderStyle = new PBBorderStyleValue((PBBorderStyle)5);
            base.MaskDataType = new PBMaskDataTypeValue((PBMaskDataType)3);
            base.Mask = new PBString("dd-MMM-yy");
            base.DropDownCalendar = new PBBoolean(true);
            this.OnInitialUpdate();
        }

        public c__em_end_date()
        {
            this._init();
        }
    }
}
