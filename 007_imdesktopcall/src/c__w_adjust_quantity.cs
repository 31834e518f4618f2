/*
 * Records a quantity-on-hand adjustment for one inventory item, one location row at a time, in a
 * PowerBuilder window. ue_postopen runs first: it takes the item id from the opener's message,
 * retrieves the per-location list, loads the item's header details and works out the gap between
 * the local total and the total held by the accounting package. ue_save and ue_close both confirm
 * with the user, call uf_save, then refresh w_qohviewer with the item id and close.
 * uf_add_inventory_adjustment writes one header row and one detail row per location with a new
 * quantity, and the first detail line absorbs the stored gap.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[Sybase.PowerBuilder.PBFieldInfoCollection(new object[] {
        "Width", 2190, typeof(Sybase.PowerBuilder.PBInt),
        "Height", 1728, typeof(Sybase.PowerBuilder.PBInt),
        "TitleBar", true, typeof(Sybase.PowerBuilder.PBBoolean),
        "Title", "Adjust Quantity", typeof(Sybase.PowerBuilder.PBString),
        "ControlMenu", true, typeof(Sybase.PowerBuilder.PBBoolean),
        "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong),
        "Icon", "AppIcon!", typeof(Sybase.PowerBuilder.PBString),
        "Center", true, typeof(Sybase.PowerBuilder.PBBoolean) })]
[Sybase.PowerBuilder.PBGroup("w_adjust_quantity", Sybase.PowerBuilder.PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
public partial class c__w_adjust_quantity : Sybase.PowerBuilder.Win.PBWindow {
    public c__uo_progressctl uo_progressctl;
    public c__cb_cancel cb_cancel;
    public c__cb_save cb_save;
    public c__mle_memo mle_memo;
    public c__st_6 st_6;
    public c__sle_refnumber sle_refnumber;
    public c__st_5 st_5;
    public c__st_totaldiff st_totaldiff;
    public c__st_totalnew st_totalnew;
    public c__st_4 st_4;
    public c__st_totalonhand st_totalonhand;
    public c__st_um st_um;
    public c__st_3 st_3;
    public c__st_1 st_1;
    public c__st_2 st_2;
    public c__st_name st_name;
    public c__st_description st_description;
    // Per-location grid; the code reads its newquantity, inventory_qoh and location_locationid
    // columns, and a null newquantity means that location is left out of the adjustment.
    public c__dw_list dw_list;

    // Event name: "ue_postopen"
    // Event scope: "public"
    [PBEvent("ue_postopen")]
    public virtual void ue_postopen() {
        // These three locals receive the name, description and unit-of-measure columns of the
        // embedded select and are used only to fill the labels.
        Sybase.PowerBuilder.PBString ls_name = Sybase.PowerBuilder.PBString.DefaultValue;
        ;
        Sybase.PowerBuilder.PBString ls_description = Sybase.PowerBuilder.PBString.DefaultValue;
        ;
        Sybase.PowerBuilder.PBString ls_um = Sybase.PowerBuilder.PBString.DefaultValue;
        ;
        // The item id comes from the message object's StringParm, so the opener must pass the
        // item's ListID as a string parameter when it opens this window.
        this.is_item_listid = c__imdesktop.GetCurrentApplication().message.StringParm;
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(this.is_item_listid)) {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Cannot find information about inventory item"), new Sybase.PowerBuilder.PBIconValue(PBIcon.StopSign));
            Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
            return;
        }
        // The transaction object must be bound before Retrieve, which takes the item id as its
        // only argument.
        this.dw_list.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
        // If the retrieve finds no rows or fails, the window is closed and the event stops there.
        if (this.dw_list.Retrieve(this.is_item_listid) < 1) {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Cannot find information about inventory item"), new Sybase.PowerBuilder.PBIconValue(PBIcon.StopSign));
            Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
            return;
        }
        ;
        // Runtime handle of the current session, which PBSQL.Select needs to run the embedded
        // statement.
        nint rtthis = ((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis;
        // The statement text is split around its single bound parameter, and is_item_listid is
        // placed between the two fragments. The description column is PurchaseDesc when the Config
        // row 'Description.On.Transactions' holds 'Purchase', and SalesDesc otherwise; a missing
        // Config row becomes '' through isnull, so it also gives SalesDesc. The unit is the ListId
        // of the set's base unit (BaseUnit = 1).
        string[] query = new string[] {
                "select \"InventoryDetails\".\"FullName\",   (if isnull (\"Config\".\"Value\",\'\')=\'Purchase\' then " +
                "\"InventoryDetails\".\"PurchaseDesc\" else \"InventoryDetails\".\"SalesDesc\" endif),   \"UnitOfMeasu" +
                "re\".\"ListId\" as UM,   \"InventoryDetails\".\"TotalQuantityOnHand\",   \"InventoryDetails\".\"ItemTy" +
                "pe\",   \"InventoryDetails\".\"QBlistid\"     from \"InventoryDetails\"    left join \"UnitOfMeasureSet" +
                "\" on \"InventoryDetails\".\"UnitOfMeasureSet\" = \"UnitOfMeasureSet\".\"ListID\"    left join \"UnitO" +
                "fMeasureSetItem\" on (\"InventoryDetails\".\"UnitOfMeasureSet\" = \"UnitOfMeasureSetItem\".\"UnitO" +
                "fMeasureSet\"    and \"UnitOfMeasureSetItem\".\"BaseUnit\" = 1)   left join \"UnitofMeasure\" on " +
                "\"UnitOfMeasureSetItem\".\"UnitofMeasure\" = \"UnitOfMeasure\".\"ListId\"    left join \"Config" +
                "\" on \"Config\".\"Name\" =\'Description.On.Transactions\'    WHERE \"InventoryDetails\".\"ListID\" = " +
                " ",
                " ",
            };
        // The statement is built from the fragments and the bound id, then rebuilt with six output
        // descriptors, one for each selected column in order.
        Sybase.PowerBuilder.DB.DBStatement stmt = new Sybase.PowerBuilder.DB.DBStatement(query, new Sybase.PowerBuilder.IPBValue[] { this.is_item_listid });
        Sybase.PowerBuilder.DB.DBOutputVarInfo[] outputVars = new DBOutputVarInfo[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
            };
        stmt = new Sybase.PowerBuilder.DB.DBStatement(stmt, outputVars);
        Sybase.PowerBuilder.IPBValue[] inputVars = new Sybase.PowerBuilder.IPBValue[] {
                this.is_item_listid,
            };
        // The order here must match the select list and dataTypes: name, description, unit, total
        // on hand, item type, accounting-side list id.
        Sybase.PowerBuilder.IPBValue[] outputValues = new Sybase.PowerBuilder.IPBValue[] {
                ls_name,
                ls_description,
                ls_um,
                this.id_totalonhand,
                this.is_type,
                this.is_item_qblistid,
            };
        PBDataType[] dataTypes = new PBDataType[] {
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.Decimal,
                PBDataType.String,
                PBDataType.String,
            };
        // Select writes its results into outputValues, so each field is copied back from the array
        // below rather than read from the variables passed in.
        Sybase.PowerBuilder.DB.PBSQL.Select(rtthis, stmt, inputVars, outputValues, dataTypes, c__imdesktop.GetCurrentApplication().sqlca);
        ls_name = ((Sybase.PowerBuilder.PBString)(outputValues[0]));
        ls_description = ((Sybase.PowerBuilder.PBString)(outputValues[1]));
        ls_um = ((Sybase.PowerBuilder.PBString)(outputValues[2]));
        // The total is declared Decimal in dataTypes but cast to PBDouble here, matching the type
        // id_totalonhand is used with later.
        this.id_totalonhand = ((Sybase.PowerBuilder.PBDouble)(outputValues[3]));
        this.is_type = ((Sybase.PowerBuilder.PBString)(outputValues[4]));
        this.is_item_qblistid = ((Sybase.PowerBuilder.PBString)(outputValues[5]));
        // A SQL error is shown but does not stop the event, so the labels below are still filled
        // from whatever the outputs hold.
        if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("SQL error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
        }
        this.st_name.Text = ls_name;
        this.st_description.Text = ls_description;
        this.st_um.Text = ls_um;
        // The label is formatted with thousands separators and two decimals, so 1234.5 shows as
        // "1,234.50". It keeps the selected total even if id_totalonhand is replaced further down.
        this.st_totalonhand.Text = Sybase.PowerBuilder.PBSystemFunctions.String(this.id_totalonhand, new Sybase.PowerBuilder.PBString("#,##0.00"));
        // The mode flag decides whether the accounting-side total is fetched here and whether a
        // gap is computed at all.
        this.ib_isquickbooksmlenabled = c__gf_getqbmultilocationmode.gf_getqbmultilocationmode();
        if (!this.ib_isquickbooksmlenabled) {
            // Only in single-location mode is id_totalqbqoh assigned here, from uf_get_totalqohqb
            // called with the item type read above.
            this.id_totalqbqoh = this.uf_get_totalqohqb(this.is_type);
        }
        // This comparison runs in both modes and only warns; it does not block the adjustment.
        if ((this.id_totalqbqoh != this.id_totalonhand)) {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Warning"), new Sybase.PowerBuilder.PBString("Quantity on Hand in QuickBooks is different from the one in TorteNia!"));
        }
        if (!this.ib_isquickbooksmlenabled) {
            // get QOH from HF because this is the total QOH
            this.id_totalonhand = this.uf_get_totalqohhf();
            // The stored gap is the later-loaded local total minus the accounting total. Example:
            // local 120 and accounting 100 give 20, which uf_add_inventory_adjustment then
            // subtracts from the first detail line's old quantity.
            this.totalinitialdifference = (this.id_totalonhand - this.id_totalqbqoh);
        }
    }

    // Event name: "ue_close"
    // Event scope: "public"
    [PBEvent("ue_close")]
    public virtual void ue_close() {
        // li_rc holds the pressed button of a Yes/No/Cancel box: 1 for Yes, 2 for No, 3 for
        // Cancel.
        Sybase.PowerBuilder.PBInt li_rc = Sybase.PowerBuilder.PBInt.DefaultValue;
        ;
        Sybase.PowerBuilder.PBBoolean lb_closewithreturn = new Sybase.PowerBuilder.PBBoolean(false);
        Sybase.PowerBuilder.PBString ls_itemid = Sybase.PowerBuilder.PBString.DefaultValue;
        ;
        // With nothing changed, the window closes at once and returns an empty string to the
        // opener.
        if (this.uf_ischanges_occured()) {
            li_rc = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Confirmation"), new Sybase.PowerBuilder.PBString("Do you want to save changes?"), new Sybase.PowerBuilder.PBIconValue(PBIcon.Question), new Sybase.PowerBuilder.PBButtonValue(PBButton.YesNoCancel));
            if (li_rc == 1) {
                // After Yes, a failed uf_save leaves lb_closewithreturn false, so the window stays
                // open and the user can try again.
                lb_closewithreturn = this.uf_save();
                ls_itemid = this.is_item_listid;
                if (lb_closewithreturn) {
                    // The viewer is refreshed only if it is still open, and it is given the
                    // adjusted item's id so it can reload that item.
                    if (Sybase.PowerBuilder.PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().w_qohviewer)) {
                        c__w_qohviewer_ue_refresh_after_adjust__refSybase_PowerBuilder_PBString(c__imdesktop.GetCurrentApplication().w_qohviewer, ref ls_itemid);
                    }
                    Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
                }
            } else {
                if ((li_rc == 2)) {
                    // No discards the edits and closes with an empty return string, so the opener
                    // sees that nothing was saved.
                    lb_closewithreturn = true;
                    ls_itemid = new Sybase.PowerBuilder.PBString("");
                } else {
                    if ((li_rc == 3)) {
                        // Cancel returns before any close, so the window stays open with its edits
                        // intact.
                        return;
                    }
                }
            }
        } else {
            Sybase.PowerBuilder.Win.PBSystemFunctions.CloseWithReturn(this, new Sybase.PowerBuilder.PBString(""));
        }
        // trigger refresh if window was opened from QOH
        if (lb_closewithreturn) {
            Sybase.PowerBuilder.Win.PBSystemFunctions.CloseWithReturn(this, ls_itemid);
        }
    }

    // Event name: "ue_save"
    // Event scope: "public"
    [PBEvent("ue_save")]
    public virtual void ue_save() {
        // The flag starts false, so the window stays open on every path except a successful save.
        Sybase.PowerBuilder.PBBoolean lb_closewithreturn = new Sybase.PowerBuilder.PBBoolean(false);
        Sybase.PowerBuilder.PBString ls_itemid = Sybase.PowerBuilder.PBString.DefaultValue;
        ;
        if (this.uf_ischanges_occured()) {
            // Only the Yes button (return value 1) leads to a save; No leaves the window open with
            // its edits.
            if ((Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Confirm quantity adjustment"), new Sybase.PowerBuilder.PBString("Would you like to adjust the Quantity on Hand?"), new Sybase.PowerBuilder.PBIconValue(PBIcon.Question), new Sybase.PowerBuilder.PBButtonValue(PBButton.YesNo)) == 1)) {
                lb_closewithreturn = this.uf_save();
                ls_itemid = this.is_item_listid;
            } else {
                lb_closewithreturn = false;
                ls_itemid = new Sybase.PowerBuilder.PBString("");
            }
        } else {
            // With nothing to adjust, the user is told so and the window stays open.
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Adjust QOH"), new Sybase.PowerBuilder.PBString("There is no quantity to be adjusted."), new Sybase.PowerBuilder.PBIconValue(PBIcon.Exclamation));
            lb_closewithreturn = false;
        }
        // trigger refresh if window was opened from QOH
        if (lb_closewithreturn) {
            // As in ue_close, the viewer refresh is skipped when that window is no longer open.
            if (Sybase.PowerBuilder.PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().w_qohviewer)) {
                c__w_qohviewer_ue_refresh_after_adjust__refSybase_PowerBuilder_PBString(c__imdesktop.GetCurrentApplication().w_qohviewer, ref ls_itemid);
            }
            Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
        }
    }

    // Function: "uf_add_inventory_adjustment"
    // Scope: "public"
    // Return Type: "boolean"
    [PBFunction("uf_add_inventory_adjustment", new string[] {
            }, (PBModifier)0, PBFunctionType.Function)]
    public virtual Sybase.PowerBuilder.PBBoolean uf_add_inventory_adjustment() {
        // Builds an inventory adjustment from the grid and stores it in two datastores, a header
        // set and a detail set. It returns false on a missing adjustment account, an SQL error, an
        // empty grid, a failed row insert or a failed Update, and true once both Updates succeed.
        Sybase.PowerBuilder.PBDate ld_adjustmentdate = Sybase.PowerBuilder.PBDate.DefaultValue;
        ;
        Sybase.PowerBuilder.PBString ls_memo = Sybase.PowerBuilder.PBString.DefaultValue;
        ;
        Sybase.PowerBuilder.PBString ls_refnumber = Sybase.PowerBuilder.PBString.DefaultValue;
        ;
        Sybase.PowerBuilder.PBString ls_orderautoid = Sybase.PowerBuilder.PBString.DefaultValue;
        ;
        Sybase.PowerBuilder.PBString ls_um = Sybase.PowerBuilder.PBString.DefaultValue;
        ;
        Sybase.PowerBuilder.PBDecimal ldc_currentqty = new Sybase.PowerBuilder.PBDecimal(0);
        Sybase.PowerBuilder.PBDecimal ldc_requestqty = new Sybase.PowerBuilder.PBDecimal(0);
        Sybase.PowerBuilder.PBBoolean lb_gapapplied = new Sybase.PowerBuilder.PBBoolean(false);
        Sybase.PowerBuilder.PBLong ll_adjustmentrow = Sybase.PowerBuilder.PBLong.DefaultValue;
        ;
        Sybase.PowerBuilder.PBLong ll_totalitems = Sybase.PowerBuilder.PBLong.DefaultValue;
        ;
        Sybase.PowerBuilder.PBLong ll_itemrow = Sybase.PowerBuilder.PBLong.DefaultValue;
        ;
        Sybase.PowerBuilder.PBLong ll_rc = Sybase.PowerBuilder.PBLong.DefaultValue;
        ;
        Sybase.PowerBuilder.PBInt li_locationid = Sybase.PowerBuilder.PBInt.DefaultValue;
        ;
        c__uo_datastore lds_inventoryadjustmentitem = null;
        c__uo_datastore lds_inventoryadjustment = null;
        // is_inventoryadjustment is the shared prefix for every header ListID in this adjustment;
        // each location's id is appended to it, so one location gives one unique header key.
        this.is_inventoryadjustment = Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Today(), new Sybase.PowerBuilder.PBString("mmddyyyyhhmmssffffff"));
        ld_adjustmentdate = Sybase.PowerBuilder.PBSystemFunctions.Today();
        ls_memo = Sybase.PowerBuilder.PBSystemFunctions.Trim(this.mle_memo.Text);
        ls_refnumber = Sybase.PowerBuilder.PBSystemFunctions.Trim(this.sle_refnumber.Text);
        ls_um = this.st_um.Text;
        // The adjustment account comes from the 'Adjustment.Account' config entry; if it is null
        // the function returns false without showing a message.
        this.is_defaultadjustmentaccountid = c__gf_getconfigvalue.gf_getconfigvalue(new Sybase.PowerBuilder.PBString("Adjustment.Account"));
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(this.is_defaultadjustmentaccountid)) {
            return false;
        }
        Sybase.PowerBuilder.IPBValue[] outputValues = new Sybase.PowerBuilder.IPBValue[] {
                this.is_defaultadjustmentaccountname,
            };
        nint rtthis = ((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis;
        // The account name is looked up by ListID with the same split-text and bound-parameter
        // pattern as the item query in ue_postopen.
        string[] query = new string[] {
                "select \"name\"     from Account    where ListID = ",
                " ",
            };
        Sybase.PowerBuilder.DB.DBStatement stmt = new Sybase.PowerBuilder.DB.DBStatement(query, new Sybase.PowerBuilder.IPBValue[] { this.is_defaultadjustmentaccountid });
        Sybase.PowerBuilder.DB.DBOutputVarInfo[] outputVars = new DBOutputVarInfo[] {
                new DBOutputVarInfo(false),
            };
        stmt = new Sybase.PowerBuilder.DB.DBStatement(stmt, outputVars);
        Sybase.PowerBuilder.IPBValue[] inputVars = new Sybase.PowerBuilder.IPBValue[] {
                this.is_defaultadjustmentaccountid,
            };
        PBDataType[] dataTypes = new PBDataType[] {
                PBDataType.String,
            };
        Sybase.PowerBuilder.DB.PBSQL.Select(rtthis, stmt, inputVars, outputValues, dataTypes, c__imdesktop.GetCurrentApplication().sqlca);
        // The name is copied back from the output array, since Select fills the array rather than
        // the field.
        this.is_defaultadjustmentaccountname = ((Sybase.PowerBuilder.PBString)(outputValues[0]));
        if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0) {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("SQL error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
            return false;
        }
        // Two datastores are needed because header rows and detail rows go to different DataWindow
        // objects; both use the application transaction object.
        lds_inventoryadjustmentitem = ((c__uo_datastore)(base.CreateInstance(typeof(c__uo_datastore))));
        lds_inventoryadjustment = ((c__uo_datastore)(base.CreateInstance(typeof(c__uo_datastore))));
        lds_inventoryadjustmentitem.DataObject = new Sybase.PowerBuilder.PBString("d_inventory_adjustment_details");
        lds_inventoryadjustment.DataObject = new Sybase.PowerBuilder.PBString("d_inventory_adjustment_header");
        lds_inventoryadjustmentitem.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
        lds_inventoryadjustment.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
        // An empty grid is rejected before anything is inserted.
        ll_totalitems = this.dw_list.RowCount();
        if (ll_totalitems < 1) {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Cannot record a blank transaction"));
            return false;
        }
        // is_listids collects the quoted header ListIDs as a parenthesized list. Example:
        // locations 3 and 7 with prefix P give "(  'P3', 'P7'," before the trim below.
        this.is_listids = (new Sybase.PowerBuilder.PBString("( "));
        for (ll_itemrow = 1; (ll_itemrow <= ll_totalitems); ll_itemrow += 1) {
            ldc_requestqty.AssignFrom(this.dw_list.GetItemDecimal(ll_itemrow, new Sybase.PowerBuilder.PBString("newquantity")));
            // A location whose new quantity is null gets neither a header row nor a detail row.
            if (!Sybase.PowerBuilder.PBSystemFunctions.IsNull(ldc_requestqty)) {
                // InsertRow(0) appends a row at the end; a result below 1 means no row was added.
                ll_adjustmentrow = lds_inventoryadjustment.InsertRow(0);
                if (ll_adjustmentrow < 1) {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("SQL error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
                    return false;
                }
                li_locationid = ((Sybase.PowerBuilder.PBInt)(this.dw_list.GetItemNumber(ll_itemrow, new Sybase.PowerBuilder.PBString("location_locationid"))));
                // The header key is the prefix plus the location id, and the detail row below
                // stores the same value so the two rows are linked.
                lds_inventoryadjustment.SetItem(ll_adjustmentrow, new Sybase.PowerBuilder.PBString("ListID"), (this.is_inventoryadjustment + Sybase.PowerBuilder.PBSystemFunctions.String(li_locationid)));
                lds_inventoryadjustment.SetItem(ll_adjustmentrow, new Sybase.PowerBuilder.PBString("AdjustmentDate"), ld_adjustmentdate);
                lds_inventoryadjustment.SetItem(ll_adjustmentrow, new Sybase.PowerBuilder.PBString("Account"), this.is_defaultadjustmentaccountid);
                // Each header row is written with QBLoaded set to "P".
                lds_inventoryadjustment.SetItem(ll_adjustmentrow, new Sybase.PowerBuilder.PBString("QBLoaded"), new Sybase.PowerBuilder.PBString("P"));
                lds_inventoryadjustment.SetItem(ll_adjustmentrow, new Sybase.PowerBuilder.PBString("LocationID"), li_locationid);
                lds_inventoryadjustment.SetItem(ll_adjustmentrow, new Sybase.PowerBuilder.PBString("inventoryadjustment_memo"), ls_memo);
                lds_inventoryadjustment.SetItem(ll_adjustmentrow, new Sybase.PowerBuilder.PBString("RefNumber"), ls_refnumber);
                // The detail line id is a fresh date-based stamp with the location id appended.
                ls_orderautoid = (Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Today(), new Sybase.PowerBuilder.PBString("mmddyyyyhhmmssffffff")) + Sybase.PowerBuilder.PBSystemFunctions.String(li_locationid));
                ldc_currentqty.AssignFrom(this.dw_list.GetItemDecimal(ll_itemrow, new Sybase.PowerBuilder.PBString("inventory_qoh")));
                ll_adjustmentrow = lds_inventoryadjustmentitem.InsertRow(0);
                if (ll_adjustmentrow < 1) {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("SQL error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
                    return false;
                }
                // This column links the detail row to its header row through the same
                // prefix-plus-location key.
                lds_inventoryadjustmentitem.SetItem(ll_adjustmentrow, new Sybase.PowerBuilder.PBString("InventoryAdjustmentItem_InventoryAdjustment"), (this.is_inventoryadjustment + Sybase.PowerBuilder.PBSystemFunctions.String(li_locationid)));
                lds_inventoryadjustmentitem.SetItem(ll_adjustmentrow, new Sybase.PowerBuilder.PBString("InventoryAdjustmentItem_LineID"), ls_orderautoid);
                lds_inventoryadjustmentitem.SetItem(ll_adjustmentrow, new Sybase.PowerBuilder.PBString("InventoryAdjustmentItem_InventoryItem"), this.is_item_listid);
                lds_inventoryadjustmentitem.SetItem(ll_adjustmentrow, new Sybase.PowerBuilder.PBString("InventoryAdjustmentItem_UnitOfMeasure"), ls_um);
                // Only the first line written absorbs the gap between this database's total and the
                // accounting package's total, so that gap is counted once and not once per
                // location. Example: the local total is 120 and the package reports 100, giving
                // totalinitialdifference = 20. The first line's old quantity of 50 is then recorded
                // as 30, and every other line keeps its own figure. When multi-location mode is on,
                // the gap was never computed and nothing is subtracted.
                if ((!lb_gapapplied && !this.ib_isquickbooksmlenabled)) {
                    ldc_currentqty.AssignFrom(((Sybase.PowerBuilder.PBDecimal)(((Sybase.PowerBuilder.PBDouble)(ldc_currentqty)) - this.totalinitialdifference)));
                    lb_gapapplied = true;
                }
                // The old quantity is the grid's inventory_qoh, minus the gap on the first line
                // only.
                lds_inventoryadjustmentitem.SetItem(ll_adjustmentrow, new Sybase.PowerBuilder.PBString("InventoryAdjustmentItem_OldQuantityInBaseUnit"), ldc_currentqty);
                lds_inventoryadjustmentitem.SetItem(ll_adjustmentrow, new Sybase.PowerBuilder.PBString("InventoryAdjustmentItem_NewQuantityInCurrentUnit"), ldc_requestqty);
                // The ratio is fixed at 1, so the new quantity is taken as already in the base
                // unit shown in st_um.
                lds_inventoryadjustmentitem.SetItem(ll_adjustmentrow, new Sybase.PowerBuilder.PBString("InventoryAdjustmentItem_ConversionRatio"), 1);
                this.is_listids = ((((this.is_listids + " \'") 
                            + (this.is_inventoryadjustment + Sybase.PowerBuilder.PBSystemFunctions.String(li_locationid))) 
                            + "\',"));
            }
        }
        // The last character is dropped and ")" is added. With two rows this gives "(  'P3',
        // 'P7')". With no saved rows, "( " becomes "()".
        this.is_listids = (Sybase.PowerBuilder.PBSystemFunctions.Left(this.is_listids, Sybase.PowerBuilder.PBSystemFunctions.Len(this.is_listids) - 1) + ")");
        // Header rows are written before detail rows. The second argument false leaves the update
        // flags unreset after the write.
        ll_rc = lds_inventoryadjustment.Update(true, false);
        if (ll_rc < 0) {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Could not save changes!"), new Sybase.PowerBuilder.PBIconValue(PBIcon.StopSign));
            return false;
        }
        // Detail rows are written only after the header Update has succeeded; if this one fails,
        // the function still returns false.
        ll_rc = lds_inventoryadjustmentitem.Update(true, false);
        if (ll_rc < 0) {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Could not save changes!"), new Sybase.PowerBuilder.PBIconValue(PBIcon.StopSign));
            return false;
        }
        ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_inventoryadjustment);
        ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(lds_inventoryadjustmentitem);
        // True is returned only after both datastores have been written and destroyed.
        return true;
    }

}
