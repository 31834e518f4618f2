[Sybase.PowerBuilder.PBGroupAttribute("w_change_location", (Sybase.PowerBuilder.PBGroupType)1, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "Width", 1865, typeof(Sybase.PowerBuilder.PBInt), "Height", 596, typeof(Sybase.PowerBuilder.PBInt), "TitleBar", true, typeof(Sybase.PowerBuilder.PBBoolean), "Title", "Change site", typeof(Sybase.PowerBuilder.PBString), "ControlMenu", true, typeof(Sybase.PowerBuilder.PBBoolean), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Icon", "AppIcon!", typeof(Sybase.PowerBuilder.PBString), "Center", true, typeof(Sybase.PowerBuilder.PBBoolean) })]
public partial class c__w_change_location : Sybase.PowerBuilder.Win.PBWindow
{
    // Runs once, posted from open, with the work point id. It counts the work point's TransPrefix
    // rows into ii_count, shrinks the layout when there are none, and puts the device name into
    // the prompt. It then loads the device's current site into is_locnamecurrent and
    // il_location_id, and fills the dropdown. Both database failure paths return before the
    // dropdown is filled, so the window stays open with an empty list.
    [Sybase.PowerBuilder.PBEventAttribute("ue_postopen")]
    public virtual void ue_postopen(Sybase.PowerBuilder.PBString as_workpointid)
    {
        // Holds half of st_reinstall's height. Several controls are shifted by this amount when
        // the reinstall warning is hidden.
        Sybase.PowerBuilder.PBInt li_height;
        li_height = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.IPBValue[] lv_count;
        // PBSQL.Select writes its results into this array, not into the variable itself, so
        // ii_count is read back out of slot 0 after the call.
        lv_count = new Sybase.PowerBuilder.IPBValue[] { ii_count };
        // as_workpointid fills the one placeholder between the two SQL fragments. count(*) always
        // yields a row, so the count is 0 when nothing is bound to the work point.
        Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select count (*)    from \"TransPrefix\"    where \"TransPrefix\".\"WorkPointID\" = ", " " }, new Sybase.PowerBuilder.IPBValue[] { as_workpointid }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { as_workpointid }, lv_count, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.PBINT }, c__imdesktop.GetCurrentApplication().sqlca);
        ii_count = (Sybase.PowerBuilder.PBInt)lv_count[0];
        // Only a negative SQLCode is treated as an error here. In PowerBuilder 0 is success and
        // 100 is "no row", so a not-found result passes this check.
        if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode < new Sybase.PowerBuilder.PBInt(0))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("An internal error has occurred.\r\n Failed to select data"), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.kStop));
            return;
        }
        // Zero prefix rows means the reinstall warning does not apply, so it is hidden and the
        // remaining controls are pulled together.
        if (ii_count == new Sybase.PowerBuilder.PBInt(0))
        {
            st_reinstall.Visible = new Sybase.PowerBuilder.PBBoolean(false);
            // The division is done in double and cast back to an integer. With the design height
            // of 64 this gives 32.
            li_height = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBDouble)st_reinstall.Height / (Sybase.PowerBuilder.PBDouble)new Sybase.PowerBuilder.PBInt(2));
            // With the design values, st_reassign moves down from 24 to 56 into the space freed by
            // the hidden warning. The controls below it move up by the same 32.
            st_reassign.Y = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)st_reassign.Y + (Sybase.PowerBuilder.PBLong)li_height);
            // The dropdown moves up from 204 to 172.
            ddlb_location.Y = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)ddlb_location.Y - (Sybase.PowerBuilder.PBLong)li_height);
            // The OK button moves up from 348 to 316.
            cb_ok.Y = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)cb_ok.Y - (Sybase.PowerBuilder.PBLong)li_height);
            // Cancel copies OK's new Y instead of subtracting on its own. This keeps both buttons
            // on one row, since they start at the same Y of 348.
            cb_cancel.Y = cb_ok.Y;
            // The window shrinks by 32 as well (596 to 564 with the design height). Only half the
            // warning's height is removed because st_reassign was moved into the other half.
            Height = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBLong)Height - (Sybase.PowerBuilder.PBLong)li_height);
        }
        Sybase.PowerBuilder.PBString ls_old;
        ls_old = new Sybase.PowerBuilder.PBString("");
        Sybase.PowerBuilder.IPBValue[] lv_old;
        lv_old = new Sybase.PowerBuilder.IPBValue[] { ls_old };
        // Reads the name of the active WorkPoint whose ListID equals the work point id. max()
        // collapses several matches into one value, so the single-row Select cannot receive more
        // than one row.
        Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select max (Name) from WorkPoint where IsActive = 1 and ListID = ", " " }, new Sybase.PowerBuilder.IPBValue[] { as_workpointid }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { as_workpointid }, lv_old, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.PBSTRING }, c__imdesktop.GetCurrentApplication().sqlca);
        ls_old = (Sybase.PowerBuilder.PBString)lv_old[0];
        // The name is trimmed before the emptiness test, so a name made only of spaces counts as
        // empty.
        ls_old = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_old);
        // Only when gf_empty reports the trimmed name as non-empty is the designed prompt text
        // replaced. Otherwise st_reassign keeps its generic wording.
        if (!c__gf_empty.gf_empty(Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_old)))
        {
            // For example, a device named X1 gives: Please select a site to reassign the device
            // "X1" to.
            st_reassign.Text = new Sybase.PowerBuilder.PBString("Please select a site to reassign the device \"") + (Sybase.PowerBuilder.PBString)ls_old + new Sybase.PowerBuilder.PBString("\" to");
        }
        Sybase.PowerBuilder.IPBValue[] lv_current;
        // Two outputs, a name and an id, come back in this order. They are copied into
        // is_locnamecurrent and il_location_id below.
        lv_current = new Sybase.PowerBuilder.IPBValue[] { is_locnamecurrent, il_location_id };
        // Finds the site the device is currently tied to by joining the work point's TransPrefix
        // row to Location on LocationID.
        Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select \"Location\".\"Name\",\"Location\".\"LocationID\"     from \"TransPrefix\"    join \"Location\" on \"TransPrefix\".\"LocationID\" = \"Location\".\"LocationID\"    WHERE \"TransPrefix\".\"WorkPointID\" = ", " " }, new Sybase.PowerBuilder.IPBValue[] { as_workpointid }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { as_workpointid }, lv_current, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.PBSTRING, Sybase.PowerBuilder.PBDataType.PBLONG }, c__imdesktop.GetCurrentApplication().sqlca);
        is_locnamecurrent = (Sybase.PowerBuilder.PBString)lv_current[0];
        il_location_id = (Sybase.PowerBuilder.PBLong)lv_current[1];
        // On a negative SQLCode the shared transaction is rolled back before returning, so the
        // dropdown is never filled.
        if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode < new Sybase.PowerBuilder.PBInt(0))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("An internal error has occurred.\r\n Failed to select data"), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.kStop));
            c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
            return;
        }
        // The dropdown is only filled after every lookup above has passed. Both the current site
        // name and id are handed over.
        ue_retrieve_locations(is_locnamecurrent, il_location_id);
    }

    // Rebuilds the dropdown. It clears the list, retrieves d_location_list into a fresh
    // ids_locations datastore, adds the default site's name first, then adds each non-blank
    // location_name in row order. It returns false only when the retrieve fails, after showing a
    // message. A missing default site or an empty list still returns true.
    [Sybase.PowerBuilder.PBEventAttribute("ue_retrieve_locations")]
    public virtual Sybase.PowerBuilder.PBBoolean ue_retrieve_locations(Sybase.PowerBuilder.PBString as_location_name, Sybase.PowerBuilder.PBLong al_locationid)
    {
        Sybase.PowerBuilder.PBLong ll_i;
        ll_i = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_count;
        ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_temp;
        ll_temp = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ls_temp;
        ls_temp = Sybase.PowerBuilder.PBString.DefaultValue;
        // Clearing first makes each call replace the list instead of appending to the items from
        // an earlier call.
        ddlb_location.Clear();
        // A null name is turned into an empty string so that Trim below always gets a value.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_location_name))
        {
            as_location_name = new Sybase.PowerBuilder.PBString("");
        }
        as_location_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(as_location_name);
        // A new datastore is created on each call. close() destroys the one held in ids_locations
        // when the window closes.
        ids_locations = (Sybase.PowerBuilder.Win.PBDataStore)CreateInstance(typeof(Sybase.PowerBuilder.Win.PBDataStore));
        ids_locations.DataObject = new Sybase.PowerBuilder.PBString("d_location_list");
        // SetTransObject must come before Retrieve so the datastore uses the application's shared
        // SQLCA connection.
        ids_locations.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
        // Retrieve returns the number of rows read, 0 when there are none, and a negative value on
        // error.
        ll_count = ids_locations.Retrieve();
        // Only a negative count is an error. Zero rows is accepted and leaves the list holding
        // only the default site, if it has a name.
        if (ll_count < new Sybase.PowerBuilder.PBInt(0))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Fail to retrieve sites"), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.kStop));
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
        Sybase.PowerBuilder.IPBValue[] lv_default;
        lv_default = new Sybase.PowerBuilder.IPBValue[] { ls_temp, ll_temp };
        // The default site is the active, top-level Location flagged isDefaultSite = 1. isnull
        // turns a null Name into '' so the later blank test catches it.
        Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select isnull (Name,''),locationid  from Location where isDefaultSite = 1 and IsActive = 1 and ParentSite is NULL " }, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, lv_default, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.PBSTRING, Sybase.PowerBuilder.PBDataType.PBLONG }, c__imdesktop.GetCurrentApplication().sqlca);
        ls_temp = (Sybase.PowerBuilder.PBString)lv_default[0];
        ll_temp = (Sybase.PowerBuilder.PBLong)lv_default[1];
        // gf_checksql is called with an empty string and 0. Its return value does not change the
        // flow, and filling continues whatever it reports.
        c__gf_checksql.gf_checksql(new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBInt(0));
        // The null guard covers the case where Select leaves the host variable null. Trim then
        // works on an empty string instead.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_temp))
        {
            ls_temp = new Sybase.PowerBuilder.PBString("");
        }
        // The default site is added only when its trimmed name is non-blank. Because Sorted is
        // false it stays first in the list.
        if (Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_temp) != new Sybase.PowerBuilder.PBString(""))
        {
            ddlb_location.AddItem(ls_temp);
        }
        // Datastore rows are numbered from 1, so the loop runs from 1 to ll_count. With ll_count 0
        // the body never runs.
        for (ll_i = new Sybase.PowerBuilder.PBInt(1); ll_i <= ll_count; ll_i = ll_i + new Sybase.PowerBuilder.PBLong(1))
        {
            // Reads the current primary-buffer value of location_name. The false argument asks for
            // the current value, not the value as originally retrieved.
            ls_temp = ids_locations.GetItemString(ll_i, new Sybase.PowerBuilder.PBString("location_name"), new Sybase.PowerBuilder.PBDWBufferValue(Sybase.PowerBuilder.PBDWBuffer.kPrimary), new Sybase.PowerBuilder.PBBoolean(false));
            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_temp))
            {
                ls_temp = new Sybase.PowerBuilder.PBString("");
            }
            // Blank names are skipped, so every item in the list is a non-empty name. cb_ok relies
            // on this when it treats empty Text as "no site selected".
            if (!(Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_temp) == new Sybase.PowerBuilder.PBString("")))
            {
                ddlb_location.AddItem(ls_temp);
            }
        }
        return new Sybase.PowerBuilder.PBBoolean(true);
    }

    // For a non-default site name, finds its LocationID and then asks SQLCA for the next "Mobile"
    // transaction prefix. Both ref outputs are reset to 0 and "" first, so a false return before
    // the query leaves them at those values. A later false can leave al_location_id already set. A
    // true return means al_location_id holds the site id and as_trans_prefix the trimmed prefix.
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_get_mobile_location_prefix", new string[] { "string", "ref long", "ref string" }, (Sybase.PowerBuilder.PBModifier)0, (Sybase.PowerBuilder.PBFunctionType)(Sybase.PowerBuilder.PBFunctionType.Function))]
    public virtual Sybase.PowerBuilder.PBBoolean uf_get_mobile_location_prefix(Sybase.PowerBuilder.PBString as_location_name, ref Sybase.PowerBuilder.PBLong al_location_id, ref Sybase.PowerBuilder.PBString as_trans_prefix)
    {
        al_location_id = new Sybase.PowerBuilder.PBInt(0);
        as_trans_prefix = new Sybase.PowerBuilder.PBString("");
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_location_name))
        {
            as_location_name = new Sybase.PowerBuilder.PBString("");
        }
        as_location_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(as_location_name);
        // A blank name returns false without a message. Callers that pass dropdown text have
        // already rejected blanks.
        if (as_location_name == new Sybase.PowerBuilder.PBString(""))
        {
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
        Sybase.PowerBuilder.IPBValue[] lv_location;
        lv_location = new Sybase.PowerBuilder.IPBValue[] { al_location_id };
        // Matches the exact Name among active, top-level sites that are not the default site.
        // isnull maps a null LocationID to 0.
        Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select isnull (LocationID,0) from Location where isActive = 1 and ParentSite is NULL and isDefaultSite <> 1 and Name = ", " " }, new Sybase.PowerBuilder.IPBValue[] { as_location_name }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { as_location_name }, lv_location, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.PBLONG }, c__imdesktop.GetCurrentApplication().sqlca);
        al_location_id = (Sybase.PowerBuilder.PBLong)lv_location[0];
        // Any nonzero SQLCode fails here, including the "no row" code 100. So a name that matches
        // only the default site, or no site, shows this message and returns false.
        if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Can not receive transaction prefix. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.kInformation));
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
        // The null check catches a null value left in the host variable. It resets the id to 0 and
        // stops before any prefix is requested.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(al_location_id))
        {
            al_location_id = new Sybase.PowerBuilder.PBInt(0);
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
        // The next prefix comes from SQLCA's hf_get_next_transactions_prefix with the "Mobile"
        // kind. Success is then judged from SQLCode, not from the returned value.
        as_trans_prefix = c__imdesktop.GetCurrentApplication().sqlca.hf_get_next_transactions_prefix(new Sybase.PowerBuilder.PBString("Mobile"));
        if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Can not receive transaction prefix. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.kInformation));
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
        // A null prefix becomes an empty string. An empty prefix still leads to a true return.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_trans_prefix))
        {
            as_trans_prefix = new Sybase.PowerBuilder.PBString("");
        }
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_trans_prefix))
        {
            al_location_id = new Sybase.PowerBuilder.PBInt(0);
        }
        // Trimming here means callers get the prefix without surrounding spaces. For example, " A1
        // " becomes "A1".
        as_trans_prefix = Sybase.PowerBuilder.PBSystemFunctions.Trim(as_trans_prefix);
        return new Sybase.PowerBuilder.PBBoolean(true);
    }

    // Does the same work as uf_get_mobile_location_prefix, but for the default site and with the
    // "Main" prefix kind. No site name is needed. The parameter order is reversed: prefix first,
    // then location id.
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_get_main_prefix", new string[] { "ref string", "ref long" }, (Sybase.PowerBuilder.PBModifier)0, (Sybase.PowerBuilder.PBFunctionType)(Sybase.PowerBuilder.PBFunctionType.Function))]
    public virtual Sybase.PowerBuilder.PBBoolean uf_get_main_prefix(ref Sybase.PowerBuilder.PBString as_trans_prefix, ref Sybase.PowerBuilder.PBLong al_location_id)
    {
        // Only the prefix is cleared up front. al_location_id is overwritten by the query result
        // below, so its incoming value is never used.
        as_trans_prefix = new Sybase.PowerBuilder.PBString("");
        Sybase.PowerBuilder.IPBValue[] lv_location;
        lv_location = new Sybase.PowerBuilder.IPBValue[] { al_location_id };
        // Takes the LocationID of the active, top-level site flagged isDefaultSite = 1. This is
        // the same filter ue_retrieve_locations and cb_ok use for the default site's name.
        Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select isnull (LocationID,0) from Location where isActive = 1 and ParentSite is NULL and isDefaultSite = 1 " }, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, lv_location, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.PBLONG }, c__imdesktop.GetCurrentApplication().sqlca);
        al_location_id = (Sybase.PowerBuilder.PBLong)lv_location[0];
        // As in the mobile variant, any nonzero SQLCode, including "no row", shows the error and
        // returns false.
        if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Can not receive transaction prefix. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.kInformation));
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(al_location_id))
        {
            al_location_id = new Sybase.PowerBuilder.PBInt(0);
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
        // Only the prefix kind differs from the mobile variant. Success is again judged from
        // SQLCode after the call.
        as_trans_prefix = c__imdesktop.GetCurrentApplication().sqlca.hf_get_next_transactions_prefix(new Sybase.PowerBuilder.PBString("Main"));
        if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Can not receive transaction prefix. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.kInformation));
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_trans_prefix))
        {
            as_trans_prefix = new Sybase.PowerBuilder.PBString("");
        }
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_trans_prefix))
        {
            al_location_id = new Sybase.PowerBuilder.PBInt(0);
        }
        // The trimmed prefix and the location id are returned through the ref parameters, and true
        // signals both are set.
        as_trans_prefix = Sybase.PowerBuilder.PBSystemFunctions.Trim(as_trans_prefix);
        return new Sybase.PowerBuilder.PBBoolean(true);
    }

    // Points the window icon at main.ico in the executable's folder. It copies the work point id
    // from the application's Message.StringParm into is_workpointid, then posts ue_postopen with
    // that id. PostMethod queues the call, so open returns 0 at once and the database work runs
    // after the open event has finished.
    [Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.WINDOW_OPEN)]
    [Sybase.PowerBuilder.PBEventAttribute("open")]
    public override Sybase.PowerBuilder.PBLong open()
    {
        Sybase.PowerBuilder.PBString exefile;
        // The icon path is the executable's directory with \main.ico appended.
        exefile = new Sybase.PowerBuilder.PBString(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath)) + new Sybase.PowerBuilder.PBString("\\main.ico");
        Icon = exefile;
        // Message.StringParm carries the string passed by whoever opened this window. It is kept
        // in is_workpointid because cb_ok later needs it for assign_device and the WorkPoint
        // update.
        is_workpointid = c__imdesktop.GetCurrentApplication().message.StringParm;
        // The id is passed by value as an In argument. ue_postopen therefore works on the string
        // captured here.
        Sybase.PowerBuilder.Win.PBSession.CurrentSession.PostMethod(this, "ue_postopen", new Sybase.PowerBuilder.PBArgument[] { new Sybase.PowerBuilder.PBArgument(is_workpointid, Sybase.PowerBuilder.ParameterStyle.In, typeof(Sybase.PowerBuilder.PBString)) });
        return new Sybase.PowerBuilder.PBLong(0);
    }

    // Holds the number of TransPrefix rows bound to this work point, set by ue_postopen. A value
    // above 0 makes cb_ok ask for confirmation first, and a value of 0 makes it show the
    // "synchronize now" message afterwards.
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.VARIABLE, "ii_count", null, "w_change_location", null, null, (Sybase.PowerBuilder.PBModifier)0, "")]
    public Sybase.PowerBuilder.PBInt ii_count = Sybase.PowerBuilder.PBInt.DefaultValue;
    // Holds the index most recently chosen in the dropdown, written by its selectionchanged
    // handler.
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.VARIABLE, "ii_index", null, "w_change_location", null, null, (Sybase.PowerBuilder.PBModifier)0, "")]
    public Sybase.PowerBuilder.PBInt ii_index = Sybase.PowerBuilder.PBInt.DefaultValue;

    // The dropdown of site names. Sorted is false, so items keep the order ue_retrieve_locations
    // adds them: the default site first, then datastore rows.
    [Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 291, typeof(Sybase.PowerBuilder.PBInt), "Y", 204, typeof(Sybase.PowerBuilder.PBInt), "Width", 1280, typeof(Sybase.PowerBuilder.PBInt), "Height", 400, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 10, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "Sorted", false, typeof(Sybase.PowerBuilder.PBBoolean) })]
    public class c__ddlb_location : Sybase.PowerBuilder.Win.PBDropDownListBox
    {
        // Stores the chosen index in the parent window's ii_index and returns 0.
        [Sybase.PowerBuilder.PBEventAttribute("selectionchanged")]
        [Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.DDLB_SELECTIONCHANGED)]
        public override Sybase.PowerBuilder.PBLong selectionchanged(Sybase.PowerBuilder.PBInt index)
        {
            ((c__w_change_location)Parent).ii_index = index;
            return new Sybase.PowerBuilder.PBLong(0);
        }

        private void _init()
        {
            X = new Sybase.PowerBuilder.PBInt(291);
            Y = new Sybase.PowerBuilder.PBInt(204);
            Width = new Sybase.PowerBuilder.PBInt(1280);
            Height = new Sybase.PowerBuilder.PBInt(400);
            TabOrder = new Sybase.PowerBuilder.PBInt(10);
            TextSize = new Sybase.PowerBuilder.PBInt(-10);
            Weight = new Sybase.PowerBuilder.PBInt(400);
            FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.kRUSSIAN);
            FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.kVARIABLE);
            FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.kSWISS);
            FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
            TextColor = new Sybase.PowerBuilder.PBLong(33554432);
            Sorted = new Sybase.PowerBuilder.PBBoolean(false);
            BorderStyle = new Sybase.PowerBuilder.PBBorderStyleValue(Sybase.PowerBuilder.PBBorderStyle.kStyleLowered);
            // Without this subscription, selectionchanged would never run and ii_index would stay
            // at its default.
            SelectionChangedEvent += new Sybase.PowerBuilder.PBM_EventHandler_i(this.selectionchanged);
            OnInitialUpdate();
        }

        public c__ddlb_location()
        {
            _init();
        }
    }

    // The Cancel button closes the window without touching the database.
    [Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 954, typeof(Sybase.PowerBuilder.PBInt), "Y", 348, typeof(Sybase.PowerBuilder.PBInt), "Width", 402, typeof(Sybase.PowerBuilder.PBInt), "Height", 112, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 30, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "Text", "Cancel", typeof(Sybase.PowerBuilder.PBString) })]
    public class c__cb_cancel : Sybase.PowerBuilder.Win.PBCommandButton
    {
        [Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.CLICKED)]
        [Sybase.PowerBuilder.PBEventAttribute("clicked")]
        public override Sybase.PowerBuilder.PBLong clicked()
        {
            // Closing the parent raises its close event, which destroys ids_locations.
            Sybase.PowerBuilder.Win.PBSystemFunctions.Close(((c__w_change_location)Parent));
            return new Sybase.PowerBuilder.PBLong(0);
        }

        private void _init()
        {
            X = new Sybase.PowerBuilder.PBInt(954);
            Y = new Sybase.PowerBuilder.PBInt(348);
            Width = new Sybase.PowerBuilder.PBInt(402);
            Height = new Sybase.PowerBuilder.PBInt(112);
            TabOrder = new Sybase.PowerBuilder.PBInt(30);
            TextSize = new Sybase.PowerBuilder.PBInt(-10);
            Weight = new Sybase.PowerBuilder.PBInt(400);
            FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.kRUSSIAN);
            FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.kVARIABLE);
            FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.kSWISS);
            FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
            Text = new Sybase.PowerBuilder.PBString("Cancel");
            ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
            OnInitialUpdate();
        }

        public c__cb_cancel()
        {
            _init();
        }
    }

    [Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 483, typeof(Sybase.PowerBuilder.PBInt), "Y", 348, typeof(Sybase.PowerBuilder.PBInt), "Width", 402, typeof(Sybase.PowerBuilder.PBInt), "Height", 112, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 20, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "Text", "OK", typeof(Sybase.PowerBuilder.PBString) })]
    public class c__cb_ok : Sybase.PowerBuilder.Win.PBCommandButton
    {
        // Validates the chosen site name and decides whether it is the default site by a
        // case-insensitive match. It then gets the location id and a prefix from
        // uf_get_main_prefix or uf_get_mobile_location_prefix, and asks for confirmation when the
        // device already has prefixes. Inside one transaction it calls assign_device and stores
        // the rounded database size on the WorkPoint, then commits. Finally it refreshes the
        // device manager if open and closes. Every failure returns 0 and leaves the window open
        // for another attempt.
        [Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.CLICKED)]
        [Sybase.PowerBuilder.PBEventAttribute("clicked")]
        public override Sybase.PowerBuilder.PBLong clicked()
        {
            Sybase.PowerBuilder.PBLong ll_prefix;
            ll_prefix = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBString ls_transprefix;
            ls_transprefix = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString ls_source;
            ls_source = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBULong ll_db_size;
            ll_db_size = (Sybase.PowerBuilder.PBULong)new Sybase.PowerBuilder.PBInt(0);
            // The dropdown's current Text is used rather than ii_index, so the name shown is what
            // gets assigned.
            ls_source = ((c__w_change_location)Parent).ddlb_location.Text;
            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_source))
            {
                ls_source = new Sybase.PowerBuilder.PBString("");
            }
            ls_source = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_source);
            // A blank selection shows a message and stops before any query runs.
            if (ls_source == new Sybase.PowerBuilder.PBString(""))
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Information"), new Sybase.PowerBuilder.PBString("There is no selected site."));
                return new Sybase.PowerBuilder.PBLong(0);
            }
            ll_prefix = new Sybase.PowerBuilder.PBInt(0);
            ls_transprefix = new Sybase.PowerBuilder.PBString("");
            Sybase.PowerBuilder.PBString ls_main_location;
            ls_main_location = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.IPBValue[] lv_main_location;
            lv_main_location = new Sybase.PowerBuilder.IPBValue[] { ls_main_location };
            // Fetches the default site's name with the same filter used when filling the list, so
            // the selection can be compared with it.
            Sybase.PowerBuilder.DB.PBSQL.Select(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select isnull (Name,'') from Location where isDefaultSite = 1 and IsActive = 1 and ParentSite is NULL " }, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, lv_main_location, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.PBSTRING }, c__imdesktop.GetCurrentApplication().sqlca);
            ls_main_location = (Sybase.PowerBuilder.PBString)lv_main_location[0];
            // When there is no default site name, every selection goes through the mobile path.
            if (!c__gf_empty.gf_empty(ls_main_location))
            {
                // Both sides are lowered, so "Main Site" and "main site" are treated as the
                // default site and routed to uf_get_main_prefix.
                if (Sybase.PowerBuilder.PBSystemFunctions.Lower(ls_source) != Sybase.PowerBuilder.PBSystemFunctions.Lower(ls_main_location))
                {
                    // The helpers show their own error messages, so a false result here just
                    // returns without another message.
                    if (((c__w_change_location)Parent).uf_get_mobile_location_prefix(ls_source, ref ll_prefix, ref ls_transprefix) == new Sybase.PowerBuilder.PBBoolean(false))
                    {
                        return new Sybase.PowerBuilder.PBLong(0);
                    }
                }
                else if (((c__w_change_location)Parent).uf_get_main_prefix(ref ls_transprefix, ref ll_prefix) == new Sybase.PowerBuilder.PBBoolean(false))
                {
                    return new Sybase.PowerBuilder.PBLong(0);
                }
            }
            else if (((c__w_change_location)Parent).uf_get_mobile_location_prefix(ls_source, ref ll_prefix, ref ls_transprefix) == new Sybase.PowerBuilder.PBBoolean(false))
            {
                return new Sybase.PowerBuilder.PBLong(0);
            }
            // Confirmation is asked only when ii_count is above 0. The && short-circuits, so no
            // box appears otherwise. With Yes/No buttons, MessageBox returns 2 for No, which
            // abandons the change before any transaction starts.
            if (((c__w_change_location)Parent).ii_count > new Sybase.PowerBuilder.PBInt(0) && Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Confirmation"), new Sybase.PowerBuilder.PBString("The handheld device will not be able to synchronize anymore, \r\nunsynchronized data will be lost and TorteNia application will have to be reinstalled on the device.\r\nWould you like to proceed?"), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.kQuestion), new Sybase.PowerBuilder.PBButtonValue(Sybase.PowerBuilder.PBButton.kYesNo)) == new Sybase.PowerBuilder.PBInt(2))
            {
                return new Sybase.PowerBuilder.PBLong(0);
            }
            // The transaction opens only after every lookup and the confirmation have passed. The
            // rollbacks below therefore undo only assign_device and the DBSize update.
            c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
            // The location id is narrowed to PBInt, PowerBuilder's 16-bit integer, for
            // assign_device. A negative return means the assignment failed.
            if (c__imdesktop.GetCurrentApplication().sqlca.assign_device(((c__w_change_location)Parent).is_workpointid, (Sybase.PowerBuilder.PBInt)ll_prefix, ls_transprefix) < new Sybase.PowerBuilder.PBInt(0))
            {
                // The SQL error text is shown before the rollback runs.
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Failed to save changes. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.kStop));
                c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
                return new Sybase.PowerBuilder.PBLong(0);
            }
            // gf_getdbsize is divided by 1,000,000 and rounded to 0 decimals. For example,
            // 12,600,000 gives 12.6, which rounds to 13.
            ll_db_size = (Sybase.PowerBuilder.PBULong)Sybase.PowerBuilder.PBSystemFunctions.Round((Sybase.PowerBuilder.PBDecimal)((Sybase.PowerBuilder.PBDouble)c__gf_getdbsize.gf_getdbsize() / (Sybase.PowerBuilder.PBDouble)new Sybase.PowerBuilder.PBLong(1000000)), new Sybase.PowerBuilder.PBInt(0));
            // Stores the rounded size on the WorkPoint whose ListID is this work point id. It runs
            // in the same transaction as assign_device.
            Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update WorkPoint set    DBSize = cast (", " as integer)   where    ListID = ", " " }, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)ll_db_size, ((c__w_change_location)Parent).is_workpointid }), new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)ll_db_size, ((c__w_change_location)Parent).is_workpointid }, c__imdesktop.GetCurrentApplication().sqlca);
            // When gf_checksql reports a failure, the rollback also undoes assign_device, so the
            // device keeps its old assignment.
            if (!c__gf_checksql.gf_checksql(new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBInt(0)))
            {
                c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
                return new Sybase.PowerBuilder.PBLong(0);
            }
            // The commit happens only after both the assignment and the size update have
            // succeeded.
            c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
            // A device that had no prefixes before needs no reinstall, so the user is told it can
            // synchronize now.
            if (!(((c__w_change_location)Parent).ii_count > new Sybase.PowerBuilder.PBInt(0)))
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Information"), new Sybase.PowerBuilder.PBString("Now you can synchronize the handheld device to download data."));
            }
            // IsValid skips the refresh when the device manager window is not open. InvokeDynamic
            // calls its uf_refresh by name with no arguments.
            if (Sybase.PowerBuilder.PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().w_device_manager))
            {
                Sybase.PowerBuilder.PBMethod.InvokeDynamic((Sybase.PowerBuilder.PBSessionBase)c__imdesktop.GetCurrentApplication().w_device_manager.Session, c__imdesktop.GetCurrentApplication().w_device_manager, "uf_refresh", new Sybase.PowerBuilder.PBArgument[] { }, 0);
            }
            // Closing happens only on the success path. Every earlier return leaves the window
            // open.
            Sybase.PowerBuilder.Win.PBSystemFunctions.Close(((c__w_change_location)Parent));
            return new Sybase.PowerBuilder.PBLong(0);
        }

        private void _init()
        {
            X = new Sybase.PowerBuilder.PBInt(483);
            Y = new Sybase.PowerBuilder.PBInt(348);
            Width = new Sybase.PowerBuilder.PBInt(402);
            Height = new Sybase.PowerBuilder.PBInt(112);
            TabOrder = new Sybase.PowerBuilder.PBInt(20);
            TextSize = new Sybase.PowerBuilder.PBInt(-10);
            Weight = new Sybase.PowerBuilder.PBInt(400);
            FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.kRUSSIAN);
            FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.kVARIABLE);
            FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.kSWISS);
            FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
            Text = new Sybase.PowerBuilder.PBString("OK");
            ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
            OnInitialUpdate();
        }

        public c__cb_ok()
        {
            _init();
        }
    }

    // The reinstall warning. ue_postopen hides it when the work point has no TransPrefix rows.
    [Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 112, typeof(Sybase.PowerBuilder.PBInt), "Y", 108, typeof(Sybase.PowerBuilder.PBInt), "Width", 1641, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -8, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 255, typeof(Sybase.PowerBuilder.PBInt), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "You will have to reinstall the TorteNia handheld application on the device", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean) })]
    public class c__st_reinstall : Sybase.PowerBuilder.Win.PBStaticText
    {
        private void _init()
        {
            X = new Sybase.PowerBuilder.PBInt(112);
            Y = new Sybase.PowerBuilder.PBInt(108);
            Width = new Sybase.PowerBuilder.PBInt(1641);
            Height = new Sybase.PowerBuilder.PBInt(64);
            TextSize = new Sybase.PowerBuilder.PBInt(-8);
            Weight = new Sybase.PowerBuilder.PBInt(400);
            FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.kRUSSIAN);
            FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.kVARIABLE);
            FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.kSWISS);
            FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
            TextColor = new Sybase.PowerBuilder.PBLong(255);
            BackColor = new Sybase.PowerBuilder.PBLong(67108864);
            Text = new Sybase.PowerBuilder.PBString("You will have to reinstall the TorteNia handheld application on the device");
            FocusRectangle = new Sybase.PowerBuilder.PBBoolean(false);
            OnInitialUpdate();
        }

        public c__st_reinstall()
        {
            _init();
        }
    }

    // The centered prompt above the dropdown. ue_postopen may move it down and replace its text
    // with the device's name.
    [Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 9, typeof(Sybase.PowerBuilder.PBInt), "Y", 24, typeof(Sybase.PowerBuilder.PBInt), "Width", 1857, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Please select a site to assign the device to", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean) })]
    public class c__st_reassign : Sybase.PowerBuilder.Win.PBStaticText
    {
        private void _init()
        {
            X = new Sybase.PowerBuilder.PBInt(9);
            Y = new Sybase.PowerBuilder.PBInt(24);
            Width = new Sybase.PowerBuilder.PBInt(1857);
            Height = new Sybase.PowerBuilder.PBInt(64);
            TextSize = new Sybase.PowerBuilder.PBInt(-10);
            Weight = new Sybase.PowerBuilder.PBInt(400);
            FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue(Sybase.PowerBuilder.PBFontCharSet.kRUSSIAN);
            FontPitch = new Sybase.PowerBuilder.PBFontPitchValue(Sybase.PowerBuilder.PBFontPitch.kVARIABLE);
            FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue(Sybase.PowerBuilder.PBFontFamily.kSWISS);
            FaceName = new Sybase.PowerBuilder.PBString("Tahoma");
            TextColor = new Sybase.PowerBuilder.PBLong(33554432);
            BackColor = new Sybase.PowerBuilder.PBLong(67108864);
            Text = new Sybase.PowerBuilder.PBString("Please select a site to assign the device to");
            Alignment = new Sybase.PowerBuilder.PBAlignmentValue(Sybase.PowerBuilder.PBAlignment.kCenter);
            FocusRectangle = new Sybase.PowerBuilder.PBBoolean(false);
            OnInitialUpdate();
        }

        public c__st_reassign()
        {
            _init();
        }
    }

    // The child controls, each created in create and released in destroy.
    public c__ddlb_location ddlb_location;
    public c__cb_cancel cb_cancel;
    public c__cb_ok cb_ok;
    public c__st_reinstall st_reinstall;
    public c__st_reassign st_reassign;
    // Holds the LocationID of the device's current site, read in ue_postopen from the join of
    // TransPrefix and Location.
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.VARIABLE, "il_location_id", null, "w_change_location", null, null, (Sybase.PowerBuilder.PBModifier)0, "")]
    public Sybase.PowerBuilder.PBLong il_location_id = Sybase.PowerBuilder.PBLong.DefaultValue;

    // Creates the five child controls with this window as parent. It then registers them in the
    // window's Control array with bounds 1 to 5, and destroy releases the same five.
    [Sybase.PowerBuilder.PBEventAttribute("create")]
    public override void create()
    {
        ddlb_location = (c__ddlb_location)CreateInstance(this, "c__ddlb_location");
        cb_cancel = (c__cb_cancel)CreateInstance(this, "c__cb_cancel");
        cb_ok = (c__cb_ok)CreateInstance(this, "c__cb_ok");
        st_reinstall = (c__st_reinstall)CreateInstance(this, "c__st_reinstall");
        st_reassign = (c__st_reassign)CreateInstance(this, "c__st_reassign");
        Control.AssignFrom(new Sybase.PowerBuilder.PBBoundedArray(typeof(Sybase.PowerBuilder.Win.PBDragObject), new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[] { 1, 5 }), new Sybase.PowerBuilder.Win.PBDragObject[] { ddlb_location, cb_cancel, cb_ok, st_reinstall, st_reassign }));
    }

    // Releases each child control created in create.
    [Sybase.PowerBuilder.PBEventAttribute("destroy")]
    public override void destroy()
    {
        Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(ddlb_location);
        Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(cb_cancel);
        Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(cb_ok);
        Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(st_reinstall);
        Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(st_reassign);
    }


    // Destroys the datastore created by ue_retrieve_locations when the window closes.
    [Sybase.PowerBuilder.PBEventAttribute("close")]
    [Sybase.PowerBuilder.PBEventTokenAttribute(Sybase.PowerBuilder.PBEventTokens.WINDOW_CLOSE)]
    public override Sybase.PowerBuilder.PBLong close()
    {
        Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(ids_locations);
        return new Sybase.PowerBuilder.PBLong(0);
    }

    // Holds the work point id copied from Message.StringParm in open. It is used by cb_ok for
    // assign_device and the DBSize update.
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.VARIABLE, "is_workpointid", null, "w_change_location", null, null, (Sybase.PowerBuilder.PBModifier)0, "")]
    public Sybase.PowerBuilder.PBString is_workpointid = Sybase.PowerBuilder.PBString.DefaultValue;
    // Holds the name of the device's current site, read in ue_postopen and passed on to
    // ue_retrieve_locations.
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.VARIABLE, "is_locnamecurrent", null, "w_change_location", null, null, (Sybase.PowerBuilder.PBModifier)0, "")]
    public Sybase.PowerBuilder.PBString is_locnamecurrent = Sybase.PowerBuilder.PBString.DefaultValue;

    // Holds the datastore of site names. It is created in ue_retrieve_locations and destroyed in
    // close.
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.VARIABLE, "ids_locations", null, "w_change_location", null, null, (Sybase.PowerBuilder.PBModifier)0, "")]
    public Sybase.PowerBuilder.Win.PBDataStore ids_locations;

    public c__w_change_location()
    {
        _init();
    }
}
