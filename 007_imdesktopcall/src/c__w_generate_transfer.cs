/*
 * Window that lists inventory transfers between sites for a date range and lets the user create,
 * receive, view or edit, void or delete them; void and delete change the Transfer, TransferItem,
 * Inventory and InventoryBin tables through the shared sqlca transaction. Opening first loads the
 * site picker dw_locations and closes the window if that fails; otherwise it posts ue_postopen,
 * which picks the default type and status, fills the date masks with the last seven days and
 * retrieves dw_transfer. The database query is bounded only by the two dates, and
 * dw_transfer.ue_set_filter then applies site, type, status and dates as a client-side filter;
 * each filter control calls it when its value changes. Focusing a row runs rowfocuschanged and
 * ue_change_accessibility, which enable, disable, show and hide the action buttons from that row's
 * status and type. Void and delete run their statements between uf_begin_trans and uf_commit or
 * uf_rollback, then re-retrieve the list and refocus its first row.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Interop;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using PBWinFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

// w_generate_transfer
[PBGroup("w_generate_transfer", PBGroupType.Window, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
[PBFieldInfoCollectionAttribute(new Object[] { "Width", 3177, typeof(PBInt), "Height", 2216, typeof(PBInt), "Title", "Transfer Center", typeof(PBString) })]
public partial class c__w_generate_transfer : c__uo_window
{
    // Status filter dropdown holding All, Open and Closed. ue_set_filter reads its Text and
    // rejects anything else, so these item texts must keep matching the three values that method
    // accepts.
    public c__ddlb_status ddlb_status;

    // instance variables of w_generate_transfer
    public c__st_status st_status;
    // One-row site picker. Its str_val column holds the chosen LocationID, where 0 is the All
    // entry that ue_retrieve inserts, and ue_set_filter adds a site clause only for a value above
    // 0.
    public c__dw_locations dw_locations;
    // Label for the type dropdown; layout only.
    public c__st_type st_type;
    public c__st_location st_location;
    public c__st_dates_to st_dates_to;
    public c__st_dates_from st_dates_from;
    public c__st_look_transfer st_look_transfer;
    // Main transfer list. Its filtered primary buffer is the source for every row lookup, button
    // state and action in this window, so rows hidden by the filter cannot be voided, deleted or
    // edited.
    public c__dw_transfer dw_transfer;
    // Close button; sets the inherited ib_current_close flag before closing the window.
    public c__cb_close cb_close;
    // Starts disabled and is enabled only by dw_transfer.rowfocuschanged when a row inside the
    // list gets focus; a click runs ue_edit.
    public c__cb_view_edit cb_view_edit;
    // Always available; a click runs ue_create("fill"), which opens the location selection window.
    public c__cb_create_fill cb_create_fill;
    // Starts disabled. ue_change_accessibility enables it only when the focused row has status
    // Applied and type Fill; a click runs ue_create("receive").
    public c__cb_receive cb_receive;
    // Re-runs ue_refresh, which re-queries the database for the current date range and then
    // re-filters.
    public c__cb_refresh cb_refresh;
    // End date mask in dd-MMM-yy form. ue_refresh, dw_transfer.ue_retrieve and ue_set_filter each
    // parse its Text with Date(), so the mask and the format written by ue_set_dates must agree.
    public c__em_end_date em_end_date;
    // Begin date mask, parsed the same way as em_end_date and required to be on or before it by
    // ue_refresh and ue_set_filter.
    public c__em_begin_date em_begin_date;
    // Type filter dropdown with All, Fill, Receive and Completed. ue_set_filter takes its Text
    // verbatim as the filter_type value.
    public c__ddlb_type ddlb_type;
    // Incremental search box; each keystroke event moves focus to the first transfer whose
    // reference number contains the typed text.
    public c__sle_look_transfer sle_look_transfer;
    // Shares its exact position with cb_void. ue_change_accessibility shows this button and hides
    // cb_void for any row whose status is not Applied.
    public c__cb_delete cb_delete;
    // Shown in place of cb_delete for Applied rows. It is enabled only when the row's systemuser
    // column is empty according to gf_empty.
    public c__cb_void cb_void;

    // Extern - ue_close [ Event, ue_close ]
    [PBEventAttribute("ue_close")]
    [PBNoImplementAttribute()]
    [PBEventTokenAttribute(PBEventTokens.Destructor)]
    public virtual PBLong ue_close()
    {
        // Returns a null Long and does nothing else. The attributes mark it as the
        // destructor-token event with no script of its own.
        return PBLong.NullValue;
    }

    // public event - ue_postopen [ Event, ue_postopen ]
    [PBEventAttribute("ue_postopen")]
    public virtual void ue_postopen()
    {
        // Dropdown defaults come first because dw_transfer.ue_retrieve calls ue_set_filter, which
        // returns -1 without filtering while the type or status text is not one of its accepted
        // values.
        this.ue_retrieve_types();
        // ue_retrieve_status selects item 3, Closed, so the list opens showing closed transfers
        // only.
        this.ue_retrieve_status();
        // Dates must be set before the retrieve, because both the database query and the filter
        // read them from the masks.
        this.ue_set_dates();
        
        // Retrieves and filters the last seven days of transfers. The returned row count is not
        // used; the RowCount check below decides whether to focus a row.
        this.dw_transfer.ue_retrieve();

        // If dw_transfer.RowCount() > 0 Then
        if ((bool) (dw_transfer.RowCount() > 0)) {
            // Post dw_transfer.Event rowfocuschanged(1)
            PBSession.CurrentSession.PostMethod(this.dw_transfer, "rowfocuschanged", new PBArgument[] { new PBArgument(new PBInt(1), ParameterStyle.ByValue, typeof(PBInt)) });
        }
    }

    // public event - ue_retrieve_types [ Event, ue_retrieve_types ]
    [PBEventAttribute("ue_retrieve_types")]
    public virtual PBLong ue_retrieve_types()
    {
        // ddlb_type.SelectItem(1)
        this.ddlb_type.SelectItem(1);

        // Return ddlb_type.TotalItems()
        return (PBLong) ddlb_type.TotalItems();
    }

    // public event - ue_set_dates [ Event, ue_set_dates ]
    [PBEventAttribute("ue_set_dates")]
    public virtual PBBoolean ue_set_dates()
    {
        // em_end_date.Text = String(Today(), "dd-MMM-yy")
        // em_begin_date.Text = String(RelativeDate(Today(), -7), "dd-MMM-yy")
        ((PBMultiLineEdit) em_end_date).Text = PBSystemFunctions.String((PBAny) PBSystemFunctions.Today(), "dd-MMM-yy");
        ((PBMultiLineEdit) em_begin_date).Text = PBSystemFunctions.String((PBAny) PBSystemFunctions.RelativeDate(PBSystemFunctions.Today(), -7), "dd-MMM-yy");

        // Return True
        return new PBBoolean(true);
    }

    // public event - ue_refresh [ Event, ue_refresh ]
    [PBEventAttribute("ue_refresh")]
    public virtual PBLong ue_refresh()
    {
        // DateTime ldt_begin_date
        // DateTime ldt_end_date
        // Long ll_rtn_val
        PBDateTime ldt_begin_date = new PBDateTime();
        // Both DateTime values exist only to compare the range. dw_transfer.ue_retrieve parses the
        // masks again on its own.
        PBDateTime ldt_end_date = new PBDateTime();
        PBLong ll_rtn_val = new PBLong();
        
        // ldt_begin_date = DateTime( Date(em_begin_date.Text))
        // ldt_end_date = DateTime( Date(em_end_date.Text))
        ldt_begin_date = PBSystemFunctions.DateTime((PBAny) PBSystemFunctions.Date(((PBMultiLineEdit) em_begin_date).Text));
        // DateTime of a Date carries a zero time, so the comparison is by day. Equal begin and end
        // dates pass, and only an end date earlier than the begin date is rejected.
        ldt_end_date = PBSystemFunctions.DateTime((PBAny) PBSystemFunctions.Date(((PBMultiLineEdit) em_end_date).Text));
        
        // If ldt_end_date < ldt_begin_date Then 
        if ((bool) (ldt_end_date < ldt_begin_date)) {
            // MessageBox("Error", "End date cannot be before start date.", Exclamation!)
            PBWinFunctions.MessageBox("Error", "End date cannot be before start date.", new PBIconValue(PBIcon.Exclamation));

            // Return -1
            return -1;
            
        // End If
        }
        
        // ll_rtn_val = dw_transfer.ue_retrieve()
        ll_rtn_val = dw_transfer.ue_retrieve();

        // If 0 < dw_transfer.RowCount() then
        if ((bool) (0 < dw_transfer.RowCount())) {
            // dw_transfer.event rowfocuschanged(1)
            this.dw_transfer.rowfocuschanged(1);
            
        // End If
        }
        
        // Return ll_rtn_val
        return ll_rtn_val;
    }

    // public event - ue_void [ Event, ue_void ]
    [PBEventAttribute("ue_void")]
    public virtual void ue_void()
    {
        // Long ll_row
        // String ls_refnumber, ls_list_id, ls_transfer_status, ls_location_id
        // Integer li_rtn_val
        PBLong ll_row = new PBLong();
        // ls_refnumber only feeds dialog and error texts. ls_list_id keys every UPDATE.
        // ls_location_id is read from either the fill or the receive location column, depending on
        // the transfer type.
        PBString ls_refnumber = new PBString(), ls_list_id = new PBString(), ls_transfer_status = new PBString(), ls_location_id = new PBString();
        // Receives the MessageBox answer, which is 1 for Yes and 2 for No with a YesNo! button
        // set.
        PBDecimal li_rtn_val = new PBDecimal(0);
        
        // ll_row = dw_transfer.RowCount()
        ll_row = dw_transfer.RowCount();
        
        // If ll_row <= 0 Then Return
        if ((bool) (ll_row <= 0)) {
            // The filtered list is empty, so there is nothing to void.
            return;
        }
        // ll_row = dw_transfer.GetRow()
        ll_row = dw_transfer.GetRow();
        
        // If ll_row <= 0 Then Return
        if ((bool) (ll_row <= 0)) {
            // GetRow returns 0 when no row is current, for example right after a filter has left
            // no focused row.
            return;
        }
        // ls_transfer_status = dw_transfer.GetItemString(ll_row, "transfer_status", Primary!, False)
        ls_transfer_status = dw_transfer.GetItemString(ll_row, "transfer_status", new PBDWBufferValue(PBDWBuffer.Primary), false);
        
        // If IsNull(ls_transfer_status) Then ls_transfer_status = ""
        if ((bool) PBSystemFunctions.IsNull(ls_transfer_status)) {
            // A null status is treated as empty, so the next checks end the event quietly instead
            // of comparing against null.
            ls_transfer_status = "";
        }
        // ls_transfer_status = Trim(ls_transfer_status)
        ls_transfer_status = PBSystemFunctions.Trim(ls_transfer_status);
        
        // If ls_transfer_status = "" Then Return
        if ((bool) (ls_transfer_status == "")) {
            // An empty or blank status cannot be voided.
            return;
        }
        // If ls_transfer_status <> "Applied" Then Return
        if ((bool) (ls_transfer_status != "Applied")) {
            // Only a trimmed status exactly equal to "Applied" continues, and the comparison is
            // case-sensitive. This matches ue_change_accessibility, which shows cb_void only for
            // that status.
            return;
        }
        // ls_refnumber = dw_transfer.GetItemString(ll_row, "transfer_refnumber", Primary!, False)
        ls_refnumber = dw_transfer.GetItemString(ll_row, "transfer_refnumber", new PBDWBufferValue(PBDWBuffer.Primary), false);
        
        // If IsNull(ls_refnumber) Then ls_refnumber = ""
        if ((bool) PBSystemFunctions.IsNull(ls_refnumber)) {
            // A missing reference number is allowed; it only leaves a blank in the confirmation
            // and error texts.
            ls_refnumber = "";
        }
        // ls_refnumber = Trim(ls_refnumber)
        ls_refnumber = PBSystemFunctions.Trim(ls_refnumber);
        
        // ls_list_id = dw_transfer.GetItemString(ll_row, "transfer_listid", Primary!, False)
        ls_list_id = dw_transfer.GetItemString(ll_row, "transfer_listid", new PBDWBufferValue(PBDWBuffer.Primary), false);
        
        // If IsNull(ls_list_id) Then ls_list_id = ""
        if ((bool) PBSystemFunctions.IsNull(ls_list_id)) {
            // A null list id becomes empty and is rejected below.
            ls_list_id = "";
        }
        // ls_list_id = Trim(ls_list_id)
        ls_list_id = PBSystemFunctions.Trim(ls_list_id);
        
        // If ls_list_id = "" Then Return
        if ((bool) (ls_list_id == "")) {
            // Every statement in the transaction is keyed on ListID or TransferID equal to this
            // value, so an empty id stops before anything is written.
            return;
        }
        
        // li_rtn_val = MessageBox("Confirmation", "Would you like to void the transfer " + ls_refnumber + " ?", Question!, YesNo!, 2)
        li_rtn_val.AssignFrom((PBDecimal) PBWinFunctions.MessageBox("Confirmation", "Would you like to void the transfer " + ls_refnumber + " ?", new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNo), 2));
        
        // If li_rtn_val = 2 Then Return
        if ((bool) (li_rtn_val == 2)) {
            // Answer 2 is No, which is also the dialog's default button. After a Yes,
            // transfer_type chooses the branch with a case-sensitive compare. Fill marks the
            // transfer Void and adds FillQuantity back to stock. Receive subtracts ReceiveQuantity
            // from stock, then turns the transfer back into an Applied Fill with QBLoaded 'N' and
            // clears the items' receive fields. Any other type commits with no statement run. Each
            // failed statement shows SQLErrText, rolls back and returns without refreshing the
            // list.
            return;
        }
        
        // sqlca.uf_begin_trans()
        c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
        
        // If dw_transfer.GetItemString(ll_row, "transfer_type") = "Fill" Then
        if ((bool) (dw_transfer.GetItemString(ll_row, "transfer_type") == "Fill")) {
            // Update "Transfer"
            // SET "Status" ='Void'
            // WHERE "ListID" = :ls_list_id
            // ;
            PBSQL.Update(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "update \"Transfer\"" + "    SET \"Status\" ='Void'" + "    WHERE \"ListID\" = ", " " }, new IPBValue[] { ls_list_id }), new IPBValue[] { ls_list_id }, c__imdesktop.GetCurrentApplication().sqlca);

            // If Not gf_checksql("", 1) Then
            if ((bool) !c__gf_checksql.gf_checksql("", 1)) {
                // MessageBox("Error", "Cannot void the transfer " & + ls_refnumber & + "~r~n" & + sqlca.SQLErrText, Exclamation!)
                PBWinFunctions.MessageBox("Error", "Cannot void the transfer " + ls_refnumber + "\r\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.Exclamation));
                // sqlca.uf_rollback()
                c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
                // Return
                return;
                
            // End If
            }
            // ls_location_id = dw_transfer.GetItemString(ll_row, "transfer_filllocationid")
            // Update "Inventory"
            // Set "QuantityOnHand" = "QuantityOnHand" + "TransferItem"."FillQuantity"
            // From "TransferItem"
            // Where "TransferItem"."TransferId" = :ls_list_id 
            // and "Inventory"."InventoryItem" = "TransferItem"."InventoryItem"
            // and "Inventory"."LocationID" = :ls_location_id
            // ;
            ls_location_id = dw_transfer.GetItemString(ll_row, "transfer_filllocationid");
            
            // Adds each item's FillQuantity back to QuantityOnHand at the transfer's fill
            // location, joining Inventory to TransferItem on InventoryItem. For example, an item
            // filled with 3 from a location now holding 10 ends at 13. When
            // gf_getqbmultilocationmode is on, the same amount is added to the InventoryBin row
            // named by FillLocatorID.
            PBSQL.Update(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "update \"Inventory\"" + "    Set \"QuantityOnHand\" = \"QuantityOnHand\" + \"TransferItem\".\"FillQuantity\"" + "    From \"TransferItem\"" + "    Where \"TransferItem\".\"TransferId\" = ", "    and \"Inventory\".\"InventoryItem\" = \"TransferItem\".\"InventoryItem\"" + "    and \"Inventory\".\"LocationID\" = ", " " }, new IPBValue[] { ls_list_id, ls_location_id }), new IPBValue[] { ls_list_id, ls_location_id }, c__imdesktop.GetCurrentApplication().sqlca);

            // If Not gf_checksql("", 1) Then
            if ((bool) !c__gf_checksql.gf_checksql("", 1)) {
                // MessageBox("Error", "Cannot void the transfer " & + ls_refnumber & + "~r~n" & + sqlca.SQLErrText, Exclamation!)
                PBWinFunctions.MessageBox("Error", "Cannot void the transfer " + ls_refnumber + "\r\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.Exclamation));
                // sqlca.uf_rollback()
                c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
                // Return
                return;
                
            // End If
            }
            // If gf_getqbmultilocationmode() Then
            if ((bool) c__gf_getqbmultilocationmode.gf_getqbmultilocationmode()) {
                // Update "InventoryBin"
                // set "InventoryBin"."QuantityOnHand" = "InventoryBin"."QuantityOnHand" + "TransferItem"."FillQuantity"
                // from "TransferItem"
                // where 
                // "InventoryBin"."InventoryItem" = "TransferItem"."InventoryItem"
                // and "InventoryBin"."Bin" = "TransferItem"."FillLocatorID"
                // and "TransferItem"."TransferID" = :ls_list_id 
                // ;
                PBSQL.Update(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "update \"InventoryBin\"" + "    set \"InventoryBin\".\"QuantityOnHand\" = \"InventoryBin\".\"QuantityOnHand\" + \"TransferItem\".\"FillQuantity\"" + "    from \"TransferItem\"" + "    where" + "    \"InventoryBin\".\"InventoryItem\" = \"TransferItem\".\"InventoryItem\"" + "    and \"InventoryBin\".\"Bin\" = \"TransferItem\".\"FillLocatorID\"" + "    and \"TransferItem\".\"TransferID\" = ", " " }, new IPBValue[] { ls_list_id }), new IPBValue[] { ls_list_id }, c__imdesktop.GetCurrentApplication().sqlca);

                // If Not gf_checksql("", 1) Then
                if ((bool) !c__gf_checksql.gf_checksql("", 1)) {
                    // MessageBox("Error", "Cannot void the transfer " & + ls_refnumber & + "~r~n" & + sqlca.SQLErrText, Exclamation!)
                    PBWinFunctions.MessageBox("Error", "Cannot void the transfer " + ls_refnumber + "\r\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.Exclamation));
                    // sqlca.uf_rollback()
                    c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
                    // Return
                    return;
                    
                // End If
                }
            }
            
        // Elseif dw_transfer.GetItemString(ll_row, "transfer_type") = "Receive" Then
        } else if ((bool) (dw_transfer.GetItemString(ll_row, "transfer_type") == "Receive")) {
            // ls_location_id = dw_transfer.GetItemString(ll_row, "transfer_recvlocationid")
            ls_location_id = dw_transfer.GetItemString(ll_row, "transfer_recvlocationid");

            // Update "Inventory" Set
            // "QuantityOnHand" = "QuantityOnHand" - "TransferItem"."ReceiveQuantity"
            // From "TransferItem"
            // Where "TransferItem"."TransferId" = :ls_list_id 
            // and "Inventory"."InventoryItem" = "TransferItem"."InventoryItem"
            // and "Inventory"."LocationID" = :ls_location_id
            // ;
            PBSQL.Update(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "update \"Inventory\" Set" + "    \"QuantityOnHand\" = \"QuantityOnHand\" - \"TransferItem\".\"ReceiveQuantity\"" + "    From \"TransferItem\"" + "    Where \"TransferItem\".\"TransferId\" = ", "    and \"Inventory\".\"InventoryItem\" = \"TransferItem\".\"InventoryItem\"" + "    and \"Inventory\".\"LocationID\" = ", " " }, new IPBValue[] { ls_list_id, ls_location_id }), new IPBValue[] { ls_list_id, ls_location_id }, c__imdesktop.GetCurrentApplication().sqlca);

            // If Not gf_checksql("", 1) Then
            if ((bool) !c__gf_checksql.gf_checksql("", 1)) {
                // MessageBox("Error", "Cannot void the transfer " & + ls_refnumber & + "~r~n" & + sqlca.SQLErrText, Exclamation!)
                PBWinFunctions.MessageBox("Error", "Cannot void the transfer " + ls_refnumber + "\r\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.Exclamation));
                // sqlca.uf_rollback()
                c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
                // Return
                return;
                
            // End If
            }
            // If gf_getqbmultilocationmode() Then
            if ((bool) c__gf_getqbmultilocationmode.gf_getqbmultilocationmode()) {
                // Update "InventoryBin"
                // set "InventoryBin"."QuantityOnHand" = "InventoryBin"."QuantityOnHand" - "TransferItem"."ReceiveQuantity"
                // from "TransferItem"
                // where "InventoryBin"."InventoryItem" = "TransferItem"."InventoryItem"
                // and "InventoryBin"."Bin" = "TransferItem"."ReceiveLocatorID"
                // and "TransferItem"."TransferID" = :ls_list_id 
                // ;
                PBSQL.Update(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "update \"InventoryBin\"" + "    set \"InventoryBin\".\"QuantityOnHand\" = \"InventoryBin\".\"QuantityOnHand\" - \"TransferItem\".\"ReceiveQuantity\"" + "    from \"TransferItem\"" + "    where \"InventoryBin\".\"InventoryItem\" = \"TransferItem\".\"InventoryItem\"" + "    and \"InventoryBin\".\"Bin\" = \"TransferItem\".\"ReceiveLocatorID\"" + "    and \"TransferItem\".\"TransferID\" = ", " " }, new IPBValue[] { ls_list_id }), new IPBValue[] { ls_list_id }, c__imdesktop.GetCurrentApplication().sqlca);

                // If Not gf_checksql("", 1) Then
                if ((bool) !c__gf_checksql.gf_checksql("", 1)) {
                    // MessageBox("Error", "Cannot void the transfer " & + ls_refnumber & + "~r~n" & + sqlca.SQLErrText, Exclamation!)
                    PBWinFunctions.MessageBox("Error", "Cannot void the transfer " + ls_refnumber + "\r\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.Exclamation));
                    // sqlca.uf_rollback()
                    c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
                    // Return
                    return;
                    
                // End If
                }
            }
            
            // Update "Transfer" set
            // "Type" ='Fill',
            // "Status" ='Applied',
            // "QBLoaded" ='N'
            // where "ListID" = :ls_list_id 
            // ;
            PBSQL.Update(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "update \"Transfer\" set" + "    \"Type\" ='Fill'," + "   \"Status\" ='Applied'," + "   \"QBLoaded\" ='N'" + "    where \"ListID\" = ", " " }, new IPBValue[] { ls_list_id }), new IPBValue[] { ls_list_id }, c__imdesktop.GetCurrentApplication().sqlca);

            // If Not gf_checksql("", 1) Then
            if ((bool) !c__gf_checksql.gf_checksql("", 1)) {
                // MessageBox("Error", "Cannot void the transfer " & + ls_refnumber & + "~r~n" & + sqlca.SQLErrText, Exclamation!)
                PBWinFunctions.MessageBox("Error", "Cannot void the transfer " + ls_refnumber + "\r\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.Exclamation));
                // sqlca.uf_rollback()
                c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
                // Return
                return;
                
            // End If
            }
            // Update "TransferItem" set
            // "ReceiveLocatorID" = null ,
            // "OrderQuantity" = "FillQuantity" ,
            // "ReceiveQuantity" = 0.00
            // where "TransferID" = :ls_list_id 
            // ;
            PBSQL.Update(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "update \"TransferItem\" set" + "    \"ReceiveLocatorID\" = null," + "   \"OrderQuantity\" = \"FillQuantity\"," + "   \"ReceiveQuantity\" = 0.00" + "    where \"TransferID\" = ", " " }, new IPBValue[] { ls_list_id }), new IPBValue[] { ls_list_id }, c__imdesktop.GetCurrentApplication().sqlca);

            // If Not gf_checksql("", 1) Then
            if ((bool) !c__gf_checksql.gf_checksql("", 1)) {
                // MessageBox("Error", "Cannot void the transfer " & + ls_refnumber & + "~r~n" & + sqlca.SQLErrText, Exclamation!)
                PBWinFunctions.MessageBox("Error", "Cannot void the transfer " + ls_refnumber + "\r\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.Exclamation));
                // sqlca.uf_rollback()
                c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
                // Return
                return;
                
            // End If
            }
            
        // End If
        }
        
        // sqlca.uf_commit()
        c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
        
        // dw_transfer.ue_retrieve()
        dw_transfer.ue_retrieve();
        
        // uf_set_buttons()
        this.uf_set_buttons();
        
        // If 0 < dw_transfer.RowCount() then
        if ((bool) (0 < dw_transfer.RowCount())) {
            // dw_transfer.event rowfocuschanged(1)
            this.dw_transfer.rowfocuschanged(1);
            
        // End If
        }
    }

    // public event - ue_edit [ Event, ue_edit ]
    [PBEventAttribute("ue_edit")]
    public virtual PBInt ue_edit()
    {
        // Long ll_row
        // String ls_list_id, ls_transfer_listid
        // st_param lst_param
        PBLong ll_row = new PBLong();
        // ls_transfer_listid keeps the id that the edit window hands back, so the same transfer
        // can be refocused after the list is refreshed.
        PBString ls_list_id = new PBString(), ls_transfer_listid = new PBString();
        // A fresh parameter structure carries the mode and id into the edit window. It is later
        // replaced by a clone of message.PowerObjectParm when the window returns one.
        c__st_param lst_param = (c__st_param) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_param));
        
        // ll_row = dw_transfer.RowCount()
        ll_row = dw_transfer.RowCount();
        
        // If ll_row <= 0 Then Return -1
        if ((bool) (ll_row <= 0)) {
            // No rows in the filtered list means there is nothing to edit, so the event returns
            // -1.
            return -1;
        }
        // ll_row = dw_transfer.GetRow()
        ll_row = dw_transfer.GetRow();
        
        // If ll_row <= 0 Then Return -1
        if ((bool) (ll_row <= 0)) {
            // No current row also returns -1, the same as an empty list.
            return -1;
        }
        // ls_list_id = dw_transfer.GetItemString(ll_row, "transfer_listid", Primary!, False)
        ls_list_id = dw_transfer.GetItemString(ll_row, "transfer_listid", new PBDWBufferValue(PBDWBuffer.Primary), false);
        
        // If IsNull(ls_list_id) Then ls_list_id = ""
        if ((bool) PBSystemFunctions.IsNull(ls_list_id)) {
            // A null id becomes empty and is rejected below.
            ls_list_id = "";
        }
        // ls_list_id = Trim(Lower(ls_list_id))
        ls_list_id = PBSystemFunctions.Trim(PBSystemFunctions.Lower(ls_list_id));
        
        // If ls_list_id = "" Then Return -1
        if ((bool) (ls_list_id == "")) {
            // Unlike ue_void and ue_delete, the id is lowercased as well as trimmed before it is
            // placed in lst_param.list_id. The edit window is then chosen by the multilocation and
            // bin-tracking flags; with &, both flag functions are evaluated. Within each choice, a
            // case-insensitive "fill" type opens the fill editor and every other type opens the
            // receive editor.
            return -1;
        }
        
        // lst_param.mode = "edit"
        lst_param.mode = "edit";
        // lst_param.list_id = ls_list_id
        lst_param.list_id = ls_list_id;
        // If gf_getqbmultilocationmode() And gf_getqbtrackbinlocation() Then
        if ((bool) (c__gf_getqbmultilocationmode.gf_getqbmultilocationmode() & c__gf_getqbtrackbinlocation.gf_getqbtrackbinlocation())) {
            // If Lower(dw_transfer.GetItemString(ll_row, "transfer_type")) = "fill" Then
            if ((bool) (PBSystemFunctions.Lower(dw_transfer.GetItemString(ll_row, "transfer_type")) == "fill")) {
                // OpenWithParm(w_edit_fill_transfer_qbml, lst_param)
                PBWinFunctions.OpenWithParm(ref c__imdesktop.GetCurrentApplication().w_edit_fill_transfer_qbml, lst_param);
            } else {
                // OpenWithParm(w_edit_receive_transfer_qbml, lst_param)
                PBWinFunctions.OpenWithParm(ref c__imdesktop.GetCurrentApplication().w_edit_receive_transfer_qbml, lst_param);
            }
            
        // Else
        } else {
            // If Lower(dw_transfer.GetItemString(ll_row, "transfer_type")) = "fill" Then
            if ((bool) (PBSystemFunctions.Lower(dw_transfer.GetItemString(ll_row, "transfer_type")) == "fill")) {
                // OpenWithParm(w_edit_fill_transfer_ml, lst_param)
                PBWinFunctions.OpenWithParm(ref c__imdesktop.GetCurrentApplication().w_edit_fill_transfer_ml, lst_param);
            } else {
                // OpenWithParm(w_edit_receive_transfer_ml, lst_param)
                PBWinFunctions.OpenWithParm(ref c__imdesktop.GetCurrentApplication().w_edit_receive_transfer_ml, lst_param);
            }
        }
        
        // If IsValid( message.PowerObjectParm ) = False then
        if ((bool) (PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().message.PowerObjectParm) == false)) {
            // Return 1
            return 1;
        }
        // lst_param = message.PowerObjectParm
        lst_param = (c__st_param) (PBPowerObject) PBSystemFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
        
        // If lst_param.list_id = "" Then
        if ((bool) (lst_param.list_id == "")) {
            // Return 1
            return 1;
        }
        // ls_transfer_listid =	 lst_param.list_id
        ls_transfer_listid = lst_param.list_id;
        
        // If ue_refresh() <= 0 Then 
        if ((bool) (ue_refresh() <= 0)) {
            // Return 1
            return 1;
        }
        // ll_row = dw_transfer.ue_set_current_row(ls_transfer_listid)
        ll_row = dw_transfer.ue_set_current_row(ls_transfer_listid);
        
        // If ll_row <= 0 Then Return -1
        if ((bool) (ll_row <= 0)) {
            // Returns -1 only when ue_set_current_row fails, which happens on an empty id, an
            // empty list or a Find error. A transfer that is simply not found still focuses row 1
            // and counts as success. Earlier exits return 1 when no parameter comes back, the
            // returned id is empty, or the refresh yields no rows.
            return -1;
        }
        
        // Return 1
        return 1;
    }

    // public event - ue_create [ Event, ue_create ]
    [PBEventAttribute("ue_create")]
    public virtual PBBoolean ue_create(PBString as_mode)
    {
        // st_param lst_param
        // Date ld_transferdate
        // Long li_sel_row, li_rtn_val, li_source_location
        c__st_param lst_param = (c__st_param) PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_param));
        // ld_transferdate becomes the begin_date of a new receive and is set to today.
        PBDate ld_transferdate = new PBDate();
        // In the receive path, li_rtn_val holds the receive location id rather than a return
        // value, and li_source_location holds the fill location id.
        PBLong li_sel_row = new PBLong(), li_rtn_val = new PBLong(), li_source_location = new PBLong();
        
        // If IsNull(as_mode) Then as_mode = ""
        if ((bool) PBSystemFunctions.IsNull(as_mode)) {
            // A null mode is treated as empty and rejected below.
            as_mode = "";
        }
        // as_mode = Trim(Lower(as_mode))
        as_mode = PBSystemFunctions.Trim(PBSystemFunctions.Lower(as_mode));
        
        // If as_mode = "" Then Return False
        if ((bool) (as_mode == "")) {
            // After trimming and lowercasing, "  Fill " becomes "fill" and is accepted, while an
            // empty mode returns False.
            return new PBBoolean(false);
        }
        // If as_mode <> "fill" And as_mode <> "receive" Then Return False 
        if ((bool) (as_mode != "fill" & as_mode != "receive")) {
            // Any mode other than fill or receive, such as "void", returns False before any window
            // opens.
            return new PBBoolean(false);
        }
        
        // If as_mode = "receive" Then
        if ((bool) (as_mode == "receive")) {
            // ld_transferdate = today()
            ld_transferdate = PBSystemFunctions.Today();
            
            // li_sel_row = dw_transfer.GetRow()
            li_sel_row = dw_transfer.GetRow();
            
            // li_rtn_val = dw_transfer.GetItemDecimal(li_sel_row, "transfer_recvlocationid", Primary!, False)
            li_rtn_val = (PBLong) dw_transfer.GetItemDecimal(li_sel_row, "transfer_recvlocationid", new PBDWBufferValue(PBDWBuffer.Primary), false);
            
            // li_source_location = dw_transfer.GetItemDecimal(li_sel_row, "transfer_filllocationid", Primary!, False)
            li_source_location = (PBLong) dw_transfer.GetItemDecimal(li_sel_row, "transfer_filllocationid", new PBDWBufferValue(PBDWBuffer.Primary), false);
            
            // lst_param.mode = as_mode
            // lst_param.begin_date = ld_transferdate
            // lst_param.location_id = li_rtn_val
            // lst_param.location_id_source = li_source_location
            lst_param.mode = as_mode;
            // A receive is always dated today, whatever the date of the fill transfer it comes
            // from.
            lst_param.begin_date = ld_transferdate;
            // The receiving site is the focused row's transfer_recvlocationid, read as a decimal
            // and cast to Long.
            lst_param.location_id = li_rtn_val;
            // The sending site is the row's transfer_filllocationid. The list id is copied next,
            // and ue_create_transfer is posted, so the edit window opens only after cb_receive's
            // clicked event has returned.
            lst_param.location_id_source = li_source_location;
            
            // lst_param.list_id = dw_transfer.GetItemString(li_sel_row, "transfer_listid", Primary!, False)
            lst_param.list_id = dw_transfer.GetItemString(li_sel_row, "transfer_listid", new PBDWBufferValue(PBDWBuffer.Primary), false);
            
            // Post Event ue_create_transfer(lst_param, as_mode)
            PBSession.CurrentSession.DynamicPostMethod(this, "ue_create_transfer", new PBArgument[] { new PBArgument(lst_param, ParameterStyle.ByValue, typeof(c__st_param)), new PBArgument(as_mode, ParameterStyle.ByValue, typeof(PBString)) });
        } else {
            // lst_param.mode = as_mode
            lst_param.mode = as_mode;
            
            // OpenWithParm(w_transfer_location, lst_param)
            PBWinFunctions.OpenWithParm(ref c__imdesktop.GetCurrentApplication().w_transfer_location, lst_param);
        }
        
        // Return True
        return new PBBoolean(true);
    }

    // public event - ue_retrieve_transfer [ Event, ue_retrieve_transfer ]
    [PBEventAttribute("ue_retrieve_transfer")]
    public virtual PBBoolean ue_retrieve_transfer(PBString as_listid)
    {
        // Long ll_row_count
        PBLong ll_row_count = new PBLong();
        
        // If ue_refresh() <= 0 Then Return False
        if ((bool) (ue_refresh() <= 0)) {
            // A failed or empty refresh returns False before any row lookup.
            return new PBBoolean(false);
        }
        // ll_row_count = dw_transfer.ue_set_current_row(as_listid)
        ll_row_count = dw_transfer.ue_set_current_row(as_listid);
        
        // If ll_row_count <= 0 Then Return False
        if ((bool) (ll_row_count <= 0)) {
            // This is False only on ue_set_current_row failures. An id missing from the refreshed
            // list still focuses row 1 and returns True.
            return new PBBoolean(false);
        }
        
        // Return True
        return new PBBoolean(true);
    }

    // public event - ue_create_transfer [ Event, ue_create_transfer ]
    [PBEventAttribute("ue_create_transfer")]
    public virtual PBBoolean ue_create_transfer(PBStructure st_parameters, PBString as_type)
    {
        // If gf_getqbmultilocationmode() And (gf_getconfigvalue("QB.Track.Bin.Locations") = "true") Then
        if ((bool) (c__gf_getqbmultilocationmode.gf_getqbmultilocationmode() & c__gf_getconfigvalue.gf_getconfigvalue("QB.Track.Bin.Locations") == "true")) {
            // If Lower(as_type) = "fill" Then
            if ((bool) (PBSystemFunctions.Lower(as_type) == "fill")) {
                // OpenWithParm(w_edit_fill_transfer_qbml, st_parameters)
                PBWinFunctions.OpenWithParm(ref c__imdesktop.GetCurrentApplication().w_edit_fill_transfer_qbml, (PBPowerObject) st_parameters);
            } else {
                // OpenWithParm(w_edit_receive_transfer_qbml, st_parameters)
                PBWinFunctions.OpenWithParm(ref c__imdesktop.GetCurrentApplication().w_edit_receive_transfer_qbml, (PBPowerObject) st_parameters);
            }
            
        // Else
        } else {
            // If Lower(as_type) = "fill" Then
            if ((bool) (PBSystemFunctions.Lower(as_type) == "fill")) {
                // OpenWithParm(w_edit_fill_transfer_ml, st_parameters)
                PBWinFunctions.OpenWithParm(ref c__imdesktop.GetCurrentApplication().w_edit_fill_transfer_ml, (PBPowerObject) st_parameters);
            } else {
                // OpenWithParm(w_edit_receive_transfer_ml, st_parameters)
                PBWinFunctions.OpenWithParm(ref c__imdesktop.GetCurrentApplication().w_edit_receive_transfer_ml, (PBPowerObject) st_parameters);
            }
        }
        
        // Return True
        return new PBBoolean(true);
    }

    // public event - ue_delete [ Event, ue_delete ]
    [PBEventAttribute("ue_delete")]
    public virtual void ue_delete()
    {
        // Long ll_row, ll_row_count
        // String ls_refnumber, ls_list_id, ls_status
        // Integer li_rtn_val
        PBLong ll_row = new PBLong(), ll_row_count = new PBLong();
        // ls_status decides whether deletion is allowed at all. ls_refnumber only appears in
        // dialog texts, and ls_list_id keys every statement.
        PBString ls_refnumber = new PBString(), ls_list_id = new PBString(), ls_status = new PBString();
        // Receives the MessageBox answer, which is 1 for Yes and 2 for No.
        PBInt li_rtn_val = new PBInt();
        
        // ll_row_count = dw_transfer.RowCount()
        ll_row_count = dw_transfer.RowCount();
        
        // If ll_row_count <= 0 Then Return
        if ((bool) (ll_row_count <= 0)) {
            // The filtered list is empty, so there is nothing to delete.
            return;
        }
        // ll_row = dw_transfer.GetRow()
        ll_row = dw_transfer.GetRow();
        
        // If ll_row <= 0 Then Return
        if ((bool) (ll_row <= 0)) {
            // No current row, so the event stops here.
            return;
        }
        // ls_refnumber = dw_transfer.GetItemString(ll_row, "transfer_refnumber", Primary!, False)
        ls_refnumber = dw_transfer.GetItemString(ll_row, "transfer_refnumber", new PBDWBufferValue(PBDWBuffer.Primary), false);
        
        // If IsNull(ls_refnumber) Then ls_refnumber = ""
        if ((bool) PBSystemFunctions.IsNull(ls_refnumber)) {
            // A null reference number only leaves a blank in the dialog texts.
            ls_refnumber = "";
        }
        // ls_refnumber = Trim(ls_refnumber)
        ls_refnumber = PBSystemFunctions.Trim(ls_refnumber);
        
        // ls_list_id = dw_transfer.GetItemString(ll_row, "transfer_listid", Primary!, False)
        ls_list_id = dw_transfer.GetItemString(ll_row, "transfer_listid", new PBDWBufferValue(PBDWBuffer.Primary), false);
        
        // If IsNull(ls_list_id) Then ls_list_id = ""
        if ((bool) PBSystemFunctions.IsNull(ls_list_id)) {
            // A null list id becomes empty and is rejected below.
            ls_list_id = "";
        }
        // ls_list_id = Trim(ls_list_id)
        ls_list_id = PBSystemFunctions.Trim(ls_list_id);
        
        // If ls_list_id = "" Then Return 
        if ((bool) (ls_list_id == "")) {
            // Without an id the DELETE and UPDATE statements would have no key, so the event stops
            // before asking the user.
            return;
        }
        
        // ls_status = dw_transfer.GetItemString(ll_row, "transfer_status", Primary!, False)
        ls_status = dw_transfer.GetItemString(ll_row, "transfer_status", new PBDWBufferValue(PBDWBuffer.Primary), false);
        
        // If IsNull(ls_status) Then ls_status = ""
        if ((bool) PBSystemFunctions.IsNull(ls_status)) {
            // A null status is treated as empty, which counts as deletable because only "Applied"
            // is refused.
            ls_status = "";
        }
        // ls_status = Trim(ls_status)
        ls_status = PBSystemFunctions.Trim(ls_status);
        
        // cb_receive.Enabled = False
        cb_receive.Enabled = false;
        
        // If ls_status = "Applied" Then Return
        if ((bool) (ls_status == "Applied")) {
            // Applied transfers are not deleted; ue_change_accessibility hides this button and
            // shows cb_void for them. cb_receive is disabled just before this check, so it stays
            // off even on this early return until the next focus change re-evaluates it.
            return;
        }
        
        // li_rtn_val = MessageBox("Confirmation", "Would you like to delete the transfer " + ls_refnumber + " ?", Question!, YesNo!, 2)
        li_rtn_val = PBWinFunctions.MessageBox("Confirmation", "Would you like to delete the transfer " + ls_refnumber + " ?", new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNo), 2);
        
        // If li_rtn_val = 2 Then Return
        if ((bool) (li_rtn_val == 2)) {
            // Answer 2 is No, the default button. On Yes, a Receive transfer is not removed: its
            // items get OrderQuantity reset to FillQuantity and cleared receive fields, and the
            // transfer becomes an Applied Fill again. Any other type has its TransferItem rows
            // deleted before its Transfer row. Success commits, re-retrieves and refocuses row 1,
            // and failure shows SQLErrText and rolls back.
            return;
        }
        
        // sqlca.uf_begin_trans()
        c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
        
        // If dw_transfer.GetItemString(ll_row, "transfer_type") = "Receive" Then
        if ((bool) (dw_transfer.GetItemString(ll_row, "transfer_type") == "Receive")) {
            // Update "TransferItem" set
            // "ReceiveLocatorID" = null ,
            // "OrderQuantity" = "FillQuantity" ,
            // "ReceiveQuantity" = 0.00
            // where "TransferID" = :ls_list_id 
            // ;
            PBSQL.Update(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "update \"TransferItem\" set" + "    \"ReceiveLocatorID\" = null," + "   \"OrderQuantity\" = \"FillQuantity\"," + "   \"ReceiveQuantity\" = 0.00" + "    where \"TransferID\" = ", " " }, new IPBValue[] { ls_list_id }), new IPBValue[] { ls_list_id }, c__imdesktop.GetCurrentApplication().sqlca);

            // Update "Transfer" set
            // "Type" ='Fill',
            // "Status" ='Applied',
            // "QBLoaded" ='N'
            // where "ListID" = :ls_list_id 
            // ;
            PBSQL.Update(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "update \"Transfer\" set" + "    \"Type\" ='Fill'," + "   \"Status\" ='Applied'," + "   \"QBLoaded\" ='N'" + "    where \"ListID\" = ", " " }, new IPBValue[] { ls_list_id }), new IPBValue[] { ls_list_id }, c__imdesktop.GetCurrentApplication().sqlca);
            
        } else {
            // Delete from TransferItem
            // WHERE "transferID" = :ls_list_id ;
            PBSQL.Delete(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "delete from TransferItem WHERE \"transferID\" = ", " " }, new IPBValue[] { ls_list_id }), new IPBValue[] { ls_list_id }, c__imdesktop.GetCurrentApplication().sqlca);

            // Delete from Transfer
            // WHERE "ListID" = :ls_list_id ;
            PBSQL.Delete(((PBSessionBase) PBSession.CurrentSession).rtthis, new DBStatement(new string[] { "delete from Transfer WHERE \"ListID\" = ", " " }, new IPBValue[] { ls_list_id }), new IPBValue[] { ls_list_id }, c__imdesktop.GetCurrentApplication().sqlca);
        }
        
        // If sqlca.SQLCode <> 0 Then
        if ((bool) (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)) {
            // MessageBox("Error", "Cannot delete the transfer " & + ls_refnumber & + "~r~n" & + sqlca.SQLErrText, Exclamation!)
            PBWinFunctions.MessageBox("Error", "Cannot delete the transfer " + ls_refnumber + "\r\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.Exclamation));
            // sqlca.uf_rollback()
            c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
            // Return
            return;
            
        // Else
        } else {
            // sqlca.uf_commit()
            c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
            
            // dw_transfer.ue_retrieve()
            dw_transfer.ue_retrieve();
            
            // uf_set_buttons()
            this.uf_set_buttons();
            
            // If 0 < dw_transfer.RowCount() then
            if ((bool) (0 < dw_transfer.RowCount())) {
                // dw_transfer.event rowfocuschanged(1)
                this.dw_transfer.rowfocuschanged(1);
                
            // End If
            }
        }
    }

    // public event - ue_retrieve_status [ Event, ue_retrieve_status ]
    [PBEventAttribute("ue_retrieve_status")]
    public virtual PBLong ue_retrieve_status()
    {
        // ddlb_status.SelectItem(3)
        this.ddlb_status.SelectItem(3);
        
        // If gf_getqbmultilocationmode() And gf_getqbtrackbinlocation() Then ddlb_status.Enabled = False
        if ((bool) (c__gf_getqbmultilocationmode.gf_getqbmultilocationmode() & c__gf_getqbtrackbinlocation.gf_getqbtrackbinlocation())) {
            // When both multilocation mode and bin-location tracking are on, the status filter is
            // locked on the Closed item selected above; & evaluates both function calls.
            ddlb_status.Enabled = false;
        }
        
        // Return ddlb_status.TotalItems()
        return (PBLong) ddlb_status.TotalItems();
    }

    // public function - uf_set_buttons [ Function, uf_set_buttons ]
    [PBFunctionAttribute("uf_set_buttons", new string[] { })]
    public virtual void uf_set_buttons()
    {
        // If dw_transfer.RowCount() = 0 Then
        if ((bool) (dw_transfer.RowCount() == 0)) {
            // cb_view_edit.Enabled = False
            cb_view_edit.Enabled = false;
            // cb_void.Enabled = False
            cb_void.Enabled = false;
            // cb_delete.Enabled = False
            cb_delete.Enabled = false;
            // cb_receive.Enabled = False
            cb_receive.Enabled = false;
        }
    }

    // public function - create [ Function, create ]
    [PBEventAttribute("create")]
    public override void create()
    {
        // Integer li_count

        PBInt li_count = new PBInt();

        // call super::create
        base.create();

        // this.ddlb_status=create ddlb_status
        this.ddlb_status = (c__ddlb_status) this.CreateInstance(this, "c__ddlb_status");
        // this.st_status=create st_status
        this.st_status = (c__st_status) this.CreateInstance(this, "c__st_status");
        // this.dw_locations=create dw_locations
        this.dw_locations = (c__dw_locations) this.CreateInstance(this, "c__dw_locations");
        // this.st_type=create st_type
        this.st_type = (c__st_type) this.CreateInstance(this, "c__st_type");
        // this.st_location=create st_location
        this.st_location = (c__st_location) this.CreateInstance(this, "c__st_location");
        // this.st_dates_to=create st_dates_to
        this.st_dates_to = (c__st_dates_to) this.CreateInstance(this, "c__st_dates_to");
        // this.st_dates_from=create st_dates_from
        this.st_dates_from = (c__st_dates_from) this.CreateInstance(this, "c__st_dates_from");
        // this.st_look_transfer=create st_look_transfer
        this.st_look_transfer = (c__st_look_transfer) this.CreateInstance(this, "c__st_look_transfer");
        // this.dw_transfer=create dw_transfer
        this.dw_transfer = (c__dw_transfer) this.CreateInstance(this, "c__dw_transfer");
        // this.cb_close=create cb_close
        this.cb_close = (c__cb_close) this.CreateInstance(this, "c__cb_close");
        // this.cb_view_edit=create cb_view_edit
        this.cb_view_edit = (c__cb_view_edit) this.CreateInstance(this, "c__cb_view_edit");
        // this.cb_create_fill=create cb_create_fill
        this.cb_create_fill = (c__cb_create_fill) this.CreateInstance(this, "c__cb_create_fill");
        // this.cb_receive=create cb_receive
        this.cb_receive = (c__cb_receive) this.CreateInstance(this, "c__cb_receive");
        // this.cb_refresh=create cb_refresh
        this.cb_refresh = (c__cb_refresh) this.CreateInstance(this, "c__cb_refresh");
        // this.em_end_date=create em_end_date
        this.em_end_date = (c__em_end_date) this.CreateInstance(this, "c__em_end_date");
        // this.em_begin_date=create em_begin_date
        this.em_begin_date = (c__em_begin_date) this.CreateInstance(this, "c__em_begin_date");
        // this.ddlb_type=create ddlb_type
        this.ddlb_type = (c__ddlb_type) this.CreateInstance(this, "c__ddlb_type");
        // this.sle_look_transfer=create sle_look_transfer
        this.sle_look_transfer = (c__sle_look_transfer) this.CreateInstance(this, "c__sle_look_transfer");
        // this.cb_delete=create cb_delete
        this.cb_delete = (c__cb_delete) this.CreateInstance(this, "c__cb_delete");
        // this.cb_void=create cb_void
        this.cb_void = (c__cb_void) this.CreateInstance(this, "c__cb_void");

        // li_Count = UpperBound ( control )
        li_count = (PBInt) PBSystemFunctions.UpperBound(this.Control);
        // control [ li_count + 1] = this.ddlb_status
        this.Control[this.Control.Extend((int) (li_count + 1))] = this.ddlb_status;
        // control [ li_count + 2] = this.st_status
        this.Control[this.Control.Extend((int) (li_count + 2))] = this.st_status;
        // control [ li_count + 3] = this.dw_locations
        this.Control[this.Control.Extend((int) (li_count + 3))] = this.dw_locations;
        // control [ li_count + 4] = this.st_type
        this.Control[this.Control.Extend((int) (li_count + 4))] = this.st_type;
        // control [ li_count + 5] = this.st_location
        this.Control[this.Control.Extend((int) (li_count + 5))] = this.st_location;
        // control [ li_count + 6] = this.st_dates_to
        this.Control[this.Control.Extend((int) (li_count + 6))] = this.st_dates_to;
        // control [ li_count + 7] = this.st_dates_from
        this.Control[this.Control.Extend((int) (li_count + 7))] = this.st_dates_from;
        // control [ li_count + 8] = this.st_look_transfer
        this.Control[this.Control.Extend((int) (li_count + 8))] = this.st_look_transfer;
        // control [ li_count + 9] = this.dw_transfer
        this.Control[this.Control.Extend((int) (li_count + 9))] = this.dw_transfer;
        // control [ li_count + 10] = this.cb_close
        this.Control[this.Control.Extend((int) (li_count + 10))] = this.cb_close;
        // control [ li_count + 11] = this.cb_view_edit
        this.Control[this.Control.Extend((int) (li_count + 11))] = this.cb_view_edit;
        // control [ li_count + 12] = this.cb_create_fill
        this.Control[this.Control.Extend((int) (li_count + 12))] = this.cb_create_fill;
        // control [ li_count + 13] = this.cb_receive
        this.Control[this.Control.Extend((int) (li_count + 13))] = this.cb_receive;
        // control [ li_count + 14] = this.cb_refresh
        this.Control[this.Control.Extend((int) (li_count + 14))] = this.cb_refresh;
        // control [ li_count + 15] = this.em_end_date
        this.Control[this.Control.Extend((int) (li_count + 15))] = this.em_end_date;
        // control [ li_count + 16] = this.em_begin_date
        this.Control[this.Control.Extend((int) (li_count + 16))] = this.em_begin_date;
        // control [ li_count + 17] = this.ddlb_type
        this.Control[this.Control.Extend((int) (li_count + 17))] = this.ddlb_type;
        // control [ li_count + 18] = this.sle_look_transfer
        this.Control[this.Control.Extend((int) (li_count + 18))] = this.sle_look_transfer;
        // control [ li_count + 19] = this.cb_delete
        this.Control[this.Control.Extend((int) (li_count + 19))] = this.cb_delete;
        // control [ li_count + 20] = this.cb_void
        this.Control[this.Control.Extend((int) (li_count + 20))] = this.cb_void;
    }

    // public function - destroy [ Function, destroy ]
    [PBEventAttribute("destroy")]
    public override void destroy()
    {
        // call super::destroy
        base.destroy();

        // destroy ( this.ddlb_status )
        PBSessionBase.GetCurrentSession().DestroyObject(this.ddlb_status);
        // destroy ( this.st_status )
        PBSessionBase.GetCurrentSession().DestroyObject(this.st_status);
        // destroy ( this.dw_locations )
        PBSessionBase.GetCurrentSession().DestroyObject(this.dw_locations);
        // destroy ( this.st_type )
        PBSessionBase.GetCurrentSession().DestroyObject(this.st_type);
        // destroy ( this.st_location )
        PBSessionBase.GetCurrentSession().DestroyObject(this.st_location);
        // destroy ( this.st_dates_to )
        PBSessionBase.GetCurrentSession().DestroyObject(this.st_dates_to);
        // destroy ( this.st_dates_from )
        PBSessionBase.GetCurrentSession().DestroyObject(this.st_dates_from);
        // destroy ( this.st_look_transfer )
        PBSessionBase.GetCurrentSession().DestroyObject(this.st_look_transfer);
        // destroy ( this.dw_transfer )
        PBSessionBase.GetCurrentSession().DestroyObject(this.dw_transfer);
        // destroy ( this.cb_close )
        PBSessionBase.GetCurrentSession().DestroyObject(this.cb_close);
        // destroy ( this.cb_view_edit )
        PBSessionBase.GetCurrentSession().DestroyObject(this.cb_view_edit);
        // destroy ( this.cb_create_fill )
        PBSessionBase.GetCurrentSession().DestroyObject(this.cb_create_fill);
        // destroy ( this.cb_receive )
        PBSessionBase.GetCurrentSession().DestroyObject(this.cb_receive);
        // destroy ( this.cb_refresh )
        PBSessionBase.GetCurrentSession().DestroyObject(this.cb_refresh);
        // destroy ( this.em_end_date )
        PBSessionBase.GetCurrentSession().DestroyObject(this.em_end_date);
        // destroy ( this.em_begin_date )
        PBSessionBase.GetCurrentSession().DestroyObject(this.em_begin_date);
        // destroy ( this.ddlb_type )
        PBSessionBase.GetCurrentSession().DestroyObject(this.ddlb_type);
        // destroy ( this.sle_look_transfer )
        PBSessionBase.GetCurrentSession().DestroyObject(this.sle_look_transfer);
        // destroy ( this.cb_delete )
        PBSessionBase.GetCurrentSession().DestroyObject(this.cb_delete);
        // destroy ( this.cb_void )
        PBSessionBase.GetCurrentSession().DestroyObject(this.cb_void);
    }

    // on open;string ls_icon
    [PBEventAttribute("open")]
    [PBEventTokenAttribute(PBEventTokens.OpenFromSheet | PBEventTokens.Open)]
    public override PBLong open()
    {
        // string ls_icon
        PBString ls_icon = new PBString("main.ico");
        
        // ls_icon = <application folder> + "\main.ico" 
        ls_icon = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\main.ico";
        
        // This.icon = ls_icon
        base.Icon = ls_icon;

        // this.title = gs_transfercenterwindowname
        base.Title = c__imdesktop.GetCurrentApplication().gs_transfercenterwindowname;

        // this.BringToTop = True
        base.BringToTop = true;

        // if dw_locations.ue_retrieve() <= 0 Then
        if ((bool) (dw_locations.ue_retrieve() <= 0)) {
            // Close(this)
            PBWinFunctions.Close(this);
            
            // return 0
            return new PBLong(0);
            
        // else
        } else {
            // Post Event ue_postopen() 
            PBSession.CurrentSession.PostMethod(this, "ue_postopen", new PBArgument[0]);
        }

        // Return 0
        return new PBLong(0);
    }

    // public function - Constructor [ Function, Constructor ]
    public c__w_generate_transfer() : base()
    {
        // Runs _init once the base window constructor has finished.
        this._init();
    }

    // Status dropdown with three fixed items. Each selection change reapplies dw_transfer's
    // client-side filter without querying the database again.
    [PBFieldInfoCollection(new object[] { "X", 1595, typeof(PBInt), "Y", 272, typeof(PBInt), "Width", 965, typeof(PBInt), "Height", 624, typeof(PBInt), "TabOrder", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong) })]
    public class c__ddlb_status : PBDropDownListBox
    {
        public c__ddlb_status()
        {
            // Sets geometry, fonts and items, and wires the selectionchanged handler.
            this._init();
        }
        // Generated event - selectionchanged [ Event, selectionchanged ]
        [PBEventAttribute("selectionchanged")]
        [PBEventTokenAttribute(PBEventTokens.SelectionChanged)]
        public override PBLong selectionchanged(PBInt index)
        {
            // parent.dw_transfer.ue_set_filter()
            ((c__w_generate_transfer) Parent).dw_transfer.ue_set_filter();
            
            // Return 0
            return new PBLong(0);
        }

        // Property setup ends with OnInitialUpdate, after the event handler is attached.
        private void _init()
        {
            this.X = new PBInt(1595);
            this.Y = new PBInt(272);
            this.Width = new PBInt(965);
            this.Height = new PBInt(624);
            this.TabOrder = new PBInt(80);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            // Items are bounded 1 to 3, so ue_retrieve_status's SelectItem(3) selects Closed.
            // ue_set_filter maps Closed to filter_status = 1 and Open to filter_status = 0.
            this.Item.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 3 }), new PBString[] { new PBString("All"), new PBString("Open"), new PBString("Closed") }));
            this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
            // Without this hookup, changing the status would not refresh the filter.
            base.SelectionChangedEvent += new PBM_EventHandler_i(this.selectionchanged);
            this.OnInitialUpdate();
        }
    }

    // "Status:" label placed to the left of ddlb_status.
    [PBFieldInfoCollection(new object[] { "X", 1376, typeof(PBInt), "Y", 284, typeof(PBInt), "Width", 201, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Status:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_status : PBStaticText
    {
        public c__st_status()
        {
            this._init();
        }

        // Layout and font settings only, with no events.
        private void _init()
        {
            this.X = new PBInt(1376);
            this.Y = new PBInt(284);
            this.Width = new PBInt(201);
            this.Height = new PBInt(64);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            base.BackColor = new PBLong(67108864);
            base.Text = new PBString("Status:");
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
    }

    // One-row DataWindow on d_generate_transfer_location whose str_val dropdown lists the sites.
    // Its itemchanged event posts a re-filter of dw_transfer.
    [PBFieldInfoCollection(new object[] { "X", 1595, typeof(PBInt), "Y", 28, typeof(PBInt), "Width", 965, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 80, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_generate_transfer_location", typeof(PBString), "Border", false, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean) })]
    public class c__dw_locations : PBDataWindow
    {
        public c__dw_locations()
        {
            // The constructor event bound in _init gives it the sqlca transaction.
            this._init();
        }
        // Extern - ue_retrieve [ Event, ue_retrieve ]
        [PBEventAttribute("ue_retrieve")]
        public virtual PBLong ue_retrieve()
        {
            // Long ll_sel_row
            // Long ll_row_count
            // String ls_modify, ls_original_select
            // DataWindowChild dwChild
            PBLong ll_sel_row = new PBLong();
            // ll_row_count holds the child's retrieved site count, checked before the All row is
            // added.
            PBLong ll_row_count = new PBLong();
            // ls_original_select keeps the child's SQL so it can be restored after the one
            // retrieve.
            PBString ls_modify = new PBString(), ls_original_select = new PBString();
            // dwChild receives a reference to the dropdown DataWindow behind the str_val column.
            PBDataWindowChild dwChild = (PBDataWindowChild) PBSessionBase.GetCurrentSession().CreateInstance(typeof(PBDataWindowChild));
            
            // If GetChild( "str_val", dwChild ) <> 1 Then Return -1
            if ((bool) (this.GetChild("str_val", ref dwChild) != 1)) {
                // str_val must be a DropDownDataWindow column. If GetChild fails, -1 reaches open,
                // which then closes the window.
                return -1;
            }
            // ls_original_select = dwChild.Describe("DataWindow.Table.Select")
            ls_original_select = dwChild.Describe("DataWindow.Table.Select");
            
            // If IsNull(ls_original_select) Then Return -1
            if ((bool) PBSystemFunctions.IsNull(ls_original_select)) {
                // Describe gives back the child's SELECT text. A null result stops the load.
                return -1;
            }
            // If ls_original_select = "!" Or ls_original_select = "?" Then Return -1
            if ((bool) (ls_original_select == "!" | ls_original_select == "?")) {
                // Describe returns "!" for an invalid request and "?" for an unset value; either
                // one stops the load.
                return -1;
            }
            // ls_modify = Lower(Trim(ls_original_select))
            ls_modify = PBSystemFunctions.Lower(PBSystemFunctions.Trim(ls_original_select));
            
            // ls_modify = dwChild.Modify ('DataWindow.Table.Select = "' + ls_modify + '"')
            ls_modify = dwChild.Modify("DataWindow.Table.Select = \"" + ls_modify + "\"");
            
            // If ls_modify <> "" Then Return -1
            if ((bool) (ls_modify != "")) {
                // The child's SELECT is swapped for its trimmed, lowercased text for this one
                // Retrieve. Modify returns an empty string on success and an error text otherwise.
                return -1;
            }
            // dwChild.SetTransObject(sqlca)
            dwChild.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
            
            // ll_row_count = dwChild.Retrieve()
            ll_row_count = dwChild.Retrieve();
            
            // ls_modify = dwChild.Modify ('DataWindow.Table.Select = "' + ls_original_select + '"')
            ls_modify = dwChild.Modify("DataWindow.Table.Select = \"" + ls_original_select + "\"");
            
            // If ls_modify <> "" Then Return -1
            if ((bool) (ls_modify != "")) {
                // The original SELECT is put back after retrieving. A failure here returns -1 even
                // though rows were fetched, and open then closes the window.
                return -1;
            }
            // If ll_row_count <= 0 Then
            if ((bool) (ll_row_count <= 0)) {
                // MessageBox("Error", "Cannot find information about sites", Exclamation!)
                PBWinFunctions.MessageBox("Error", "Cannot find information about sites", new PBIconValue(PBIcon.Exclamation));
                
                // Return 0
                return new PBLong(0);
            }
            
            // ll_sel_row = dwChild.InsertRow(1)
            ll_sel_row = dwChild.InsertRow(1);
            
            // If ll_sel_row <= 0 Then Return -1
            if ((bool) (ll_sel_row <= 0)) {
                // InsertRow(1) places the All entry above every site, with LocationID 0 so the
                // filter can treat 0 as no site restriction.
                return -1;
            }
            // dwChild.SetItem(ll_sel_row, "LocationID", 0)
            dwChild.SetItem(ll_sel_row, "LocationID", (PBAny) new PBInt(0));
            // dwChild.SetItem(ll_sel_row, "Name", "All")
            dwChild.SetItem(ll_sel_row, "Name", new PBString("All"));
            
            // ll_sel_row = InsertRow(0)
            ll_sel_row = this.InsertRow(0);
            
            // If ll_sel_row <= 0 Then Return -1
            if ((bool) (ll_sel_row <= 0)) {
                // InsertRow(0) appends the picker's only row, and setting str_val to 0 shows All.
                // The return counts the All row too, so four sites give 5, while zero sites
                // already returned 0 after a message.
                return -1;
            }
            // SetItem(ll_sel_row, "str_val", 0)
            this.SetItem(ll_sel_row, "str_val", (PBAny) new PBInt(0));
            
            // Return dwChild.RowCount()
            return dwChild.RowCount();
        }

        // Generated event - constructor [ Event, constructor ]
        [PBEventAttribute("constructor")]
        [PBEventTokenAttribute(PBEventTokens.Constructor)]
        public override PBLong constructor()
        {
            // SetTransObject(sqlca)
            this.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
            
            // Return 0
            return new PBLong(0);
        }

        // Generated event - itemchanged [ Event, itemchanged ]
        [PBEventAttribute("itemchanged")]
        [PBEventTokenAttribute(PBEventTokens.ItemChanged)]
        public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
        {
            // If dwo.name = "str_val" And row > 0 Then 
            if ((bool) ((PBString) ((PBExtObject) dwo)[new PBString("name"), PBBoolean.True] == "str_val" & row > 0)) {
                // parent.dw_transfer.Post ue_set_filter()
                PBSession.CurrentSession.PostMethod(((c__w_generate_transfer) Parent).dw_transfer, "ue_set_filter", new PBArgument[0]);
                
            // End If
            }
            
            // Return 0
            return new PBLong(0);
        }

        // Binds constructor and itemchanged. itemchanged posts ue_set_filter because the new value
        // is not yet in the buffer while ItemChanged runs, and ue_set_filter calls AcceptText
        // before reading it.
        private void _init()
        {
            this.X = new PBInt(1595);
            this.Y = new PBInt(28);
            this.Width = new PBInt(965);
            this.Height = new PBInt(80);
            this.TabOrder = new PBInt(80);
            this.Title = new PBString("none");
            this.DataObject = new PBString("d_generate_transfer_location");
            this.Border = new PBBoolean(false);
            this.LiveScroll = new PBBoolean(true);
            // The constructor handler calls SetTransObject(sqlca), which must happen before
            // ue_retrieve uses the child.
            base.ConstructorEvent += new PBM_EventHandler(this.constructor);
            // Only changes to str_val on a positive row trigger the posted re-filter.
            base.ItemChangedEvent += new PBM_EventHandler_dwn_ldws(this.itemchanged);
            this.OnInitialUpdate();
        }
    }

    // "Type:" label to the left of ddlb_type.
    [PBFieldInfoCollection(new object[] { "X", 1376, typeof(PBInt), "Y", 156, typeof(PBInt), "Width", 201, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Type:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_type : PBStaticText
    {
        public c__st_type()
        {
            this._init();
        }

        private void _init()
        {
            this.X = new PBInt(1376);
            this.Y = new PBInt(156);
            this.Width = new PBInt(201);
            this.Height = new PBInt(64);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            base.BackColor = new PBLong(67108864);
            base.Text = new PBString("Type:");
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
    }

    // "Site:" label to the left of dw_locations.
    [PBFieldInfoCollection(new object[] { "X", 1376, typeof(PBInt), "Y", 32, typeof(PBInt), "Width", 201, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Site:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_location : PBStaticText
    {
        public c__st_location()
        {
            this._init();
        }

        private void _init()
        {
            this.X = new PBInt(1376);
            this.Y = new PBInt(32);
            this.Width = new PBInt(201);
            this.Height = new PBInt(64);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            base.BackColor = new PBLong(67108864);
            base.Text = new PBString("Site:");
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
    }

    // "to" label between the begin and end date masks.
    [PBFieldInfoCollection(new object[] { "X", 818, typeof(PBInt), "Y", 168, typeof(PBInt), "Width", 64, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "to", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_dates_to : PBStaticText
    {
        public c__st_dates_to()
        {
            this._init();
        }

        private void _init()
        {
            this.X = new PBInt(818);
            this.Y = new PBInt(168);
            this.Width = new PBInt(64);
            this.Height = new PBInt(64);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            base.BackColor = new PBLong(67108864);
            base.Text = new PBString("to");
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
    }

    // "Dates from" label before em_begin_date.
    [PBFieldInfoCollection(new object[] { "X", 37, typeof(PBInt), "Y", 168, typeof(PBInt), "Width", 315, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Dates from", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_dates_from : PBStaticText
    {
        public c__st_dates_from()
        {
            this._init();
        }

        private void _init()
        {
            this.X = new PBInt(37);
            this.Y = new PBInt(168);
            this.Width = new PBInt(315);
            this.Height = new PBInt(64);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            base.BackColor = new PBLong(67108864);
            base.Text = new PBString("Dates from");
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
    }

    // "Look for Transfer:" label before sle_look_transfer.
    [PBFieldInfoCollection(new object[] { "X", 37, typeof(PBInt), "Y", 32, typeof(PBInt), "Width", 489, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Look for Transfer:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_look_transfer : PBStaticText
    {
        public c__st_look_transfer()
        {
            this._init();
        }

        private void _init()
        {
            this.X = new PBInt(37);
            this.Y = new PBInt(32);
            this.Width = new PBInt(489);
            this.Height = new PBInt(64);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            base.BackColor = new PBLong(67108864);
            base.Text = new PBString("Look for Transfer:");
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
    }

    // Transfer list bound to d_generate_transfer_inventory. It retrieves by date range, filters on
    // the parent's controls, sorts on header clicks and sets the parent's button states from the
    // focused row.
    [PBFieldInfoCollection(new object[] { "X", 37, typeof(PBInt), "Y", 396, typeof(PBInt), "Width", 3086, typeof(PBInt), "Height", 1572, typeof(PBInt), "TabOrder", 130, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_generate_transfer_inventory", typeof(PBString), "VScrollBar", true, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean) })]
    public class c__dw_transfer : PBDataWindow
    {
        public c__dw_transfer()
        {
            // Event handlers are wired in _init, and the constructor handler attaches sqlca.
            this._init();
        }
        // Extern - ue_sort_by_click [ Event, ue_sort_by_click ]
        [PBEventAttribute("ue_sort_by_click")]
        public virtual PBBoolean ue_sort_by_click(PBDWObject dwo)
        {
            // Long ll_sel_row, ll_count
            // String ls_listid, ls_sort
            PBLong ll_sel_row = new PBLong(), ll_count = new PBLong();
            // ls_listid remembers the focused transfer so the same row can be found again after
            // re-sorting.
            PBString ls_listid = new PBString(), ls_sort = new PBString();
            
            // If Not IsValid( dwo ) Then Return False
            if ((bool) (PBSystemFunctions.IsValid(dwo) == false)) {
                // Header clicks pass a dwo. An invalid one ends the sort with False.
                return new PBBoolean(false);
            }
            // If IsNull( PBCast(PBPowerObject!, dwo ) ) Then Return False
            if ((bool) PBSystemFunctions.IsNull(PBSystemFunctions.PBCheckNull(dwo))) {
                // A dwo that casts to a null object is also rejected.
                return new PBBoolean(false);
            }
            // If IsNull( dwo.name ) Then Return False
            if ((bool) PBSystemFunctions.IsNull(((PBExtObject) dwo)[new PBString("name"), PBBoolean.True])) {
                // A null name means no column or header to sort by.
                return new PBBoolean(false);
            }
            
            // ll_count = RowCount()
            ll_count = this.RowCount();
            // If ll_count <= 0 Then Return False
            if ((bool) (ll_count <= 0)) {
                // An empty list has nothing to sort.
                return new PBBoolean(false);
            }
            
            // ll_sel_row = GetRow()
            ll_sel_row = this.GetRow();
            // If ll_sel_row <= 0 Then Return False
            if ((bool) (ll_sel_row <= 0)) {
                // Sorting needs a current row to restore afterwards.
                return new PBBoolean(false);
            }
            
            // ls_listid = GetItemString(ll_sel_row, "transfer_listid", Primary!, False)
            ls_listid = this.GetItemString(ll_sel_row, "transfer_listid", new PBDWBufferValue(PBDWBuffer.Primary), false);

            // If IsNull(ls_listid) Then ls_listid = ""
            if ((bool) PBSystemFunctions.IsNull(ls_listid)) {
                // A null list id is treated as empty and rejected below.
                ls_listid = "";
            }
            // ls_listid = Trim(ls_listid)
            ls_listid = PBSystemFunctions.Trim(ls_listid);
            // If ls_listid = "" Then Return False
            if ((bool) (ls_listid == "")) {
                // The focused row must have a list id, because the row is found again by that id
                // after the sort.
                return new PBBoolean(false);
            }
            
            // If Right( dwo.name , 2 ) = "_t" Then 
            if ((bool) (PBSystemFunctions.Right((PBString) ((PBExtObject) dwo)[new PBString("name"), PBBoolean.True], 2) == "_t")) {
                // ls_sort =	Left( dwo.name, Len( String( dwo.name ) ) - 2 ) + " A"
                ls_sort = PBSystemFunctions.Left((PBString) ((PBExtObject) dwo)[new PBString("name"), PBBoolean.True], PBSystemFunctions.Len(PBSystemFunctions.String(((PBExtObject) dwo)[new PBString("name"), PBBoolean.True])) - 2) + " A";

                // If ls_sort = this.Object.datawindow.table.sort Then
                if ((bool) (ls_sort == (PBString) ((PBExtObject) ((PBExtObject) ((PBExtObject) this.Object)[new PBString("datawindow"), PBBoolean.False].Value)[new PBString("table"), PBBoolean.False].Value)[new PBString("sort"), PBBoolean.True])) {
                    // ls_sort =	Replace( ls_sort, Len( ls_sort ), 1, "D" )
                    ls_sort = PBSystemFunctions.Replace(ls_sort, PBSystemFunctions.Len(ls_sort), 1, "D");
                }
                // this.Object.datawindow.table.sort =	ls_sort
                ((PBExtObject) ((PBExtObject) ((PBExtObject) this.Object)[new PBString("datawindow"), PBBoolean.False].Value)[new PBString("table"), PBBoolean.False].Value)[new PBString("sort")] = (PBAny) ls_sort;
                
                // Sort()
                this.Sort();
            }
            
            // ll_sel_row =	Find("transfer_listid = '" + ls_listid + "'", 1, ll_count)
            ll_sel_row = this.Find("transfer_listid = '" + ls_listid + "'", 1, ll_count);
            // If ll_sel_row < 0 Then ll_sel_row = 1
            if ((bool) (ll_sel_row < 0)) {
                // A click on a header object named with an "_t" suffix sorts by its column. For
                // example, "transfer_refnumber_t" gives "transfer_refnumber A", and a second click
                // on the same header turns it into "transfer_refnumber D". Find returns 0 when not
                // found and a negative value on error. Only an error falls back to row 1, while 0
                // reaches rowfocuschanged, whose out-of-range branch disables the action buttons.
                ll_sel_row = 1;
            }
            
            // rowfocuschanged(ll_sel_row)
            this.rowfocuschanged(ll_sel_row);
            
            // Return True
            return new PBBoolean(true);
        }

        // Generated event - ue_retrieve [ Event, ue_retrieve ]
        [PBEventAttribute("ue_retrieve")]
        public virtual PBLong ue_retrieve()
        {
            // DateTime ldt_begin_date
            // DateTime ldt_end_date
            // Long ll_row_count
            PBDateTime ldt_begin_date = new PBDateTime();
            // The end bound, like the begin bound, comes from the parent's mask text converted to
            // Date and then to a DateTime with zero time.
            PBDateTime ldt_end_date = new PBDateTime();
            // Holds the count after filtering, which is the value ue_refresh returns.
            PBLong ll_row_count = new PBLong();
            
            // ldt_begin_date = DateTime( Date(parent.em_begin_date.Text))
            // ldt_end_date = DateTime( Date(parent.em_end_date.Text))
            ldt_begin_date = PBSystemFunctions.DateTime((PBAny) PBSystemFunctions.Date(((PBMultiLineEdit) ((c__w_generate_transfer) Parent).em_begin_date).Text));
            // The two DateTimes are passed as the DataWindow's retrieval arguments. Redraw stays
            // off through Retrieve and ue_set_filter, so the unfiltered rows are not painted
            // before the filter hides them.
            ldt_end_date = PBSystemFunctions.DateTime((PBAny) PBSystemFunctions.Date(((PBMultiLineEdit) ((c__w_generate_transfer) Parent).em_end_date).Text));
            
            // This.SetRedraw( False )
            this.SetRedraw(false);
            
            // This.Retrieve( ldt_begin_date, ldt_end_date )
            this.Retrieve((PBAny) ldt_begin_date, new PBAny[] { (PBAny) ldt_end_date });
            
            // This.ue_set_filter()
            this.ue_set_filter();
            
            // ll_row_count = This.RowCount()
            ll_row_count = this.RowCount();
            
            // This.SetRedraw( True )
            this.SetRedraw(true);
            
            // Return ll_row_count
            return ll_row_count;
        }

        // Generated event - ue_set_current_row [ Event, ue_set_current_row ]
        [PBEventAttribute("ue_set_current_row")]
        public virtual PBLong ue_set_current_row(PBString as_transfer_listid)
        {
            // Long ll_sel_row
            // Long ll_row_count
            PBLong ll_sel_row = new PBLong();
            // ll_sel_row is the row Find locates for the given list id.
            PBLong ll_row_count = new PBLong();
            
            // If IsNull(as_transfer_listid ) Then as_transfer_listid = ""
            if ((bool) PBSystemFunctions.IsNull(as_transfer_listid)) {
                // A null id is treated as empty and rejected next.
                as_transfer_listid = "";
            }
            // as_transfer_listid = Trim(as_transfer_listid)
            as_transfer_listid = PBSystemFunctions.Trim(as_transfer_listid);
            // If as_transfer_listid = "" Then Return -1
            if ((bool) (as_transfer_listid == "")) {
                // An empty or blank id returns -1 without touching focus.
                return new PBLong(-1);
            }
            
            // ll_row_count = RowCount()
            ll_row_count = this.RowCount();
            // If ll_row_count <= 0 Then Return -1
            if ((bool) (ll_row_count <= 0)) {
                // An empty filtered list returns -1.
                return new PBLong(-1);
            }
            
            // ll_sel_row = Find("transfer_listid = '" + as_transfer_listid + "'", 1, ll_row_count)
            ll_sel_row = this.Find("transfer_listid = '" + as_transfer_listid + "'", 1, ll_row_count);
            // If ll_sel_row < 0 Then Return -1
            if ((bool) (ll_sel_row < 0)) {
                // A negative Find result means the search expression failed, so the event returns
                // -1.
                return new PBLong(-1);
            }
            
            // If ll_sel_row = 0 Then ll_sel_row = 1
            if ((bool) (ll_sel_row == 0)) {
                // Find returns 0 when no row matches. That is turned into row 1, so a missing
                // transfer focuses the first row and is reported to callers as success.
                ll_sel_row = 1;
            }
            
            // rowfocuschanged(ll_sel_row)
            this.rowfocuschanged(ll_sel_row);
            
            // Return ll_sel_row
            return ll_sel_row;
        }

        // Generated event - ue_set_filter [ Event, ue_set_filter ]
        [PBEventAttribute("ue_set_filter")]
        public virtual PBInt ue_set_filter()
        {
            // Long ll_location_id
            // String ls_filter_type, ls_filter_status, ls_filter
            // Date ld_begin, ld_end
            PBLong ll_location_id = new PBLong();
            // ll_location_id is set only when the site picker holds exactly one row. The site
            // clause is added only for a positive id.
            PBString ls_filter_type = new PBString(), ls_filter_status = new PBString(), ls_filter = new PBString();
            // Dates come straight from the parent's masks, independent of the values used in the
            // last Retrieve.
            PBDate ld_begin = new PBDate(), ld_end = new PBDate();
            
            // If parent.dw_locations.RowCount() = 1 Then
            if ((bool) (((c__w_generate_transfer) this.Parent).dw_locations.RowCount() == 1)) {
                // If parent.dw_locations.AcceptText() <> 1 Then Return -1
                if ((bool) (((c__w_generate_transfer) this.Parent).dw_locations.AcceptText() != 1)) {
                    // AcceptText pushes an unaccepted site choice into the buffer, which is why
                    // dw_locations posts this event from itemchanged. A rejected value ends with
                    // -1.
                    return new PBInt(-1);
                }
                // ll_location_id = parent.dw_locations.GetItemNumber( 1, "str_val", Primary!, False)
                ll_location_id = (PBLong) ((c__w_generate_transfer) this.Parent).dw_locations.GetItemNumber(1, "str_val", new PBDWBufferValue(PBDWBuffer.Primary), false);

                // If IsNull(ll_location_id) Then Return -1
                if ((bool) PBSystemFunctions.IsNull(ll_location_id)) {
                    // A null site id ends without changing the current filter.
                    return new PBInt(-1);
                }
            }
            
            // ls_filter_type = parent.ddlb_type.Text
            ls_filter_type = ((c__w_generate_transfer) this.Parent).ddlb_type.Text;

            // If IsNull(ls_filter_type) Then ls_filter_type = ""
            if ((bool) PBSystemFunctions.IsNull(ls_filter_type)) {
                // A null type is treated as empty and fails the check below.
                ls_filter_type = "";
            }
            // ls_filter_type = Trim(ls_filter_type)
            ls_filter_type = PBSystemFunctions.Trim(ls_filter_type);

            // If ls_filter_type <> "All" And ls_filter_type <> "Fill" And ls_filter_type <> "Receive" And ls_filter_type <> "Completed" Then Return -1			
            if ((bool) (ls_filter_type != "All" & ls_filter_type != "Fill" & ls_filter_type != "Receive" & ls_filter_type != "Completed")) {
                // The type text must exactly match one of the four ddlb_type items, case included,
                // or no filter is applied.
                return new PBInt(-1);
            }
            
            // ls_filter_status = parent.ddlb_status.Text
            ls_filter_status = ((c__w_generate_transfer) this.Parent).ddlb_status.Text;

            // If IsNull(ls_filter_status) Then ls_filter_status = ""
            if ((bool) PBSystemFunctions.IsNull(ls_filter_status)) {
                // A null status is treated as empty and fails the check below.
                ls_filter_status = "";
            }
            // ls_filter_status = Trim(ls_filter_status)
            ls_filter_status = PBSystemFunctions.Trim(ls_filter_status);

            // If ls_filter_status <> "All" And ls_filter_status <> "Open" And ls_filter_status <> "Closed" Then Return -1
            if ((bool) (ls_filter_status != "All" & ls_filter_status != "Open" & ls_filter_status != "Closed")) {
                // The status text must exactly match one of the three ddlb_status items, or no
                // filter is applied.
                return new PBInt(-1);
            }
            
            // ld_begin = Date( parent.em_begin_date.Text )
            ld_begin = PBSystemFunctions.Date(((PBMultiLineEdit) ((c__w_generate_transfer) this.Parent).em_begin_date).Text);
            // ld_end = Date( parent.em_end_date.Text )
            ld_end = PBSystemFunctions.Date(((PBMultiLineEdit) ((c__w_generate_transfer) this.Parent).em_end_date).Text);
            
            // If ld_end < ld_begin Then
            if ((bool) (ld_end < ld_begin)) {
                // MessageBox("Error", "End date cannot be before start date.", Exclamation!)
                PBWinFunctions.MessageBox("Error", "End date cannot be before start date.", new PBIconValue(PBIcon.Exclamation));
                // Return -1
                return new PBInt(-1);
            }
            
            // ls_filter = ""
            ls_filter = "";
            
            // If ll_location_id > 0 Then
            if ((bool) (ll_location_id > 0)) {
                // ls_filter = ls_filter + "( transfer_filllocationid = " + String( ll_location_id ) + " or transfer_recvlocationid = " + String( ll_location_id ) + " ) "
                ls_filter = ls_filter + "( transfer_filllocationid = " + PBSystemFunctions.String((PBAny) ll_location_id) + " or transfer_recvlocationid = " + PBSystemFunctions.String((PBAny) ll_location_id) + " ) ";
            }
            
            // If ls_filter_type <> "All" Then
            if ((bool) (ls_filter_type != "All")) {
                // If Trim(ls_filter) <> "" Then ls_filter += " and "
                if ((bool) (PBSystemFunctions.Trim(ls_filter) != "")) {
                    // " and " joins clauses only after a non-blank one, so the first clause never
                    // starts with a connector.
                    ls_filter += " and ";
                }
                // ls_filter = ls_filter + " ( filter_type = '" + ls_filter_type + "' ) "
                ls_filter = ls_filter + " ( filter_type = '" + ls_filter_type + "' ) ";
            }
            
            // If ls_filter_status <> "All" Then
            if ((bool) (ls_filter_status != "All")) {
                // If Trim(ls_filter) <> "" Then ls_filter += " and "
                if ((bool) (PBSystemFunctions.Trim(ls_filter) != "")) {
                    // Closed maps to filter_status = 1 and Open to filter_status = 0, while All
                    // adds no status clause.
                    ls_filter += " and ";
                }
                // If ls_filter_status = "Closed" Then
                if ((bool) (ls_filter_status == "Closed")) {
                    // ls_filter = ls_filter + " ( filter_status = 1) "
                    ls_filter = ls_filter + " ( filter_status = 1) ";
                    
                // else
                } else {
                    // ls_filter = ls_filter + " ( filter_status = 0) "
                    ls_filter = ls_filter + " ( filter_status = 0) ";
                }
            }
            
            // If Trim(ls_filter) <> "" Then ls_filter += " and "
            if ((bool) (PBSystemFunctions.Trim(ls_filter) != "")) {
                // The date clause is added every time, so the filter is never empty. With site 5,
                // type Fill and status Open, the result is "( transfer_filllocationid = 5 or
                // transfer_recvlocationid = 5 )  and  ( filter_type = 'Fill' )  and  (
                // filter_status = 0)  and  ( Date(...) <= transfer_transferdate and
                // transfer_transferdate <= Date(...) )". Each Date(...) holds String() of a mask
                // date.
                ls_filter += " and ";
            }
            // ls_filter = ls_filter + " ( Date('" + String( ld_begin ) + "') <= transfer_transferdate and transfer_transferdate <= Date('" + String( ld_end ) + "') ) "
            ls_filter = ls_filter + " ( Date('" + PBSystemFunctions.String((PBAny) ld_begin) + "') <= transfer_transferdate and transfer_transferdate <= Date('" + PBSystemFunctions.String((PBAny) ld_end) + "') ) ";
            
            // If This.SetFilter( ls_filter ) <> 1 Then Return -1
            if ((bool) (this.SetFilter(ls_filter) != 1)) {
                // SetFilter only stores the expression, and an invalid one returns -1 before
                // Filter runs.
                return new PBInt(-1);
            }
            // If This.Filter() <> 1 Then Return -1
            if ((bool) (this.Filter() != 1)) {
                // Filter applies the expression to all retrieved rows. Afterwards,
                // rowfocuschanged(0) disables every action button, and ue_change_accessibility
                // re-enables those that fit the row still current. cb_view_edit stays disabled
                // until a row gets focus again.
                return new PBInt(-1);
            }
            
            // parent.dw_transfer.event rowfocuschanged(0)
            ((c__w_generate_transfer) this.Parent).dw_transfer.rowfocuschanged(0);
            // parent.dw_transfer.ue_change_accessibility(parent.dw_transfer.GetRow())
            ((c__w_generate_transfer) this.Parent).dw_transfer.ue_change_accessibility(((c__w_generate_transfer) this.Parent).dw_transfer.GetRow());
            
            // Return 1
            return new PBInt(1);
        }

        // Generated event - ue_change_accessibility [ Event, ue_change_accessibility ]
        [PBEventAttribute("ue_change_accessibility")]
        public virtual PBInt ue_change_accessibility(PBLong al_row)
        {
            // String ls_status, ls_type
            PBString ls_status = new PBString(), ls_type = new PBString();
            
            // If IsNull(al_row) Then al_row = 0
            if ((bool) PBSystemFunctions.IsNull(al_row)) {
                // A null row becomes 0 and is rejected next.
                al_row = 0;
            }
            
            // If al_row <= 0 Or This.RowCount() < al_row Then Return -1
            if ((bool) (al_row <= 0 | this.RowCount() < al_row)) {
                // Row 0, or a row beyond the filtered count, leaves the button states unchanged
                // and returns -1.
                return new PBInt(-1);
            }
            
            // ls_status = parent.dw_transfer.GetItemString( al_row, "transfer_status", Primary!, False )
            ls_status = ((c__w_generate_transfer) this.Parent).dw_transfer.GetItemString(al_row, "transfer_status", new PBDWBufferValue(PBDWBuffer.Primary), false);
            
            // If IsNull(ls_status) Then ls_status = ""
            if ((bool) PBSystemFunctions.IsNull(ls_status)) {
                // A null status is treated as empty, which falls into the non-Applied branch:
                // delete visible and enabled, void hidden.
                ls_status = "";
            }
            // ls_status = Trim(ls_status)
            ls_status = PBSystemFunctions.Trim(ls_status);
            
            // parent.cb_receive.Enabled = False
            ((c__w_generate_transfer) this.Parent).cb_receive.Enabled = false;
            // If ls_status = "Applied" Then
            if ((bool) (ls_status == "Applied")) {
                // ls_type = parent.dw_transfer.GetItemString( al_row, "transfer_type", Primary!, False )
                ls_type = ((c__w_generate_transfer) this.Parent).dw_transfer.GetItemString(al_row, "transfer_type", new PBDWBufferValue(PBDWBuffer.Primary), false);
                // If ls_type = "Fill" Then
                if ((bool) (ls_type == "Fill")) {
                    // parent.cb_receive.Enabled = True
                    ((c__w_generate_transfer) this.Parent).cb_receive.Enabled = true;
                }
                // If gf_empty(this.GetItemString( al_row, "systemuser" ) ) Then
                if ((bool) c__gf_empty.gf_empty(this.GetItemString(al_row, "systemuser"))) {
                    // parent.cb_void.Enabled = True
                    ((c__w_generate_transfer) this.Parent).cb_void.Enabled = true;
                    
                // Else
                } else {
                    // parent.cb_void.Enabled = False
                    ((c__w_generate_transfer) this.Parent).cb_void.Enabled = false;
                }
                
                // parent.cb_void.Visible = True
                ((PBGraphicObject) ((c__w_generate_transfer) this.Parent).cb_void).Visible = true;
                // parent.cb_delete.Visible = False
                ((PBGraphicObject) ((c__w_generate_transfer) this.Parent).cb_delete).Visible = false;
                
            // Else
            } else {
                // parent.cb_void.Enabled = False
                ((c__w_generate_transfer) this.Parent).cb_void.Enabled = false;
                // parent.cb_void.Visible = False
                ((PBGraphicObject) ((c__w_generate_transfer) this.Parent).cb_void).Visible = false;
                // parent.cb_delete.Visible = True
                ((PBGraphicObject) ((c__w_generate_transfer) this.Parent).cb_delete).Visible = true;
                // parent.cb_delete.Enabled = True
                ((c__w_generate_transfer) this.Parent).cb_delete.Enabled = true;
            }
            
            // Return 1
            return new PBInt(1);
        }

        // Generated event - clicked [ Event, clicked ]
        [PBEventAttribute("clicked")]
        [PBEventTokenAttribute(PBEventTokens.Clicked)]
        public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
        {
            // If row > 0 Then
            if ((bool) (row > 0)) {
                // rowfocuschanged(row)
                this.rowfocuschanged(row);
                
            // Else
            } else {
                // ue_sort_by_click(dwo)
                this.ue_sort_by_click(dwo);
            }
            
            // Return 0
            return new PBLong(0);
        }

        // Generated event - getfocus [ Event, getfocus ]
        [PBEventAttribute("getfocus")]
        [PBEventTokenAttribute(PBEventTokens.GetFocus)]
        public override PBLong getfocus()
        {
            // Long ll_row
            PBLong ll_row = new PBLong();
            
            // ll_row = GetRow()
            ll_row = this.GetRow();

            // If ll_row < 1 Or ll_row > RowCount() Then ll_row = 1
            if ((bool) (ll_row < new PBLong(1) | ll_row > this.RowCount())) {
                // Entering the list with no row, or with a row past the end, falls back to row 1.
                // In an empty list, row 1 is still out of range, so rowfocuschanged disables the
                // buttons.
                ll_row = 1;
            }
            // rowfocuschanged(ll_row)
            this.rowfocuschanged(ll_row);

            // Return 0
            return new PBLong(0);
        }

        // Generated event - rowfocuschanged [ Event, rowfocuschanged ]
        [PBEventAttribute("rowfocuschanged")]
        [PBEventTokenAttribute(PBEventTokens.RowFocusChanged)]
        public override PBLong rowfocuschanged(PBLong currentrow)
        {
            // If currentrow <= RowCount() And currentrow > 0 Then 
            if ((bool) (currentrow <= this.RowCount() & currentrow > 0)) {
                // ScrollToRow( currentrow )
                this.ScrollToRow(currentrow);
                // If currentrow <> GetRow() Then  SetRow( currentrow )
                if ((bool) (currentrow != this.GetRow())) {
                    // SetRow is called only when the row differs from GetRow, so a nested call for
                    // the row already current skips it.
                    this.SetRow(currentrow);
                }
                // SelectRow(0, False)
                this.SelectRow(0, false);
                // SelectRow(currentrow, True)
                this.SelectRow(currentrow, true);
                // parent.cb_view_edit.Enabled = True
                ((c__w_generate_transfer) this.Parent).cb_view_edit.Enabled = true;
                // ue_change_accessibility( currentrow )
                this.ue_change_accessibility(currentrow);
                
            // Else
            } else {
                // parent.cb_view_edit.Enabled = False
                ((c__w_generate_transfer) this.Parent).cb_view_edit.Enabled = false;
                // parent.cb_void.Enabled = False
                ((c__w_generate_transfer) this.Parent).cb_void.Enabled = false;
                // parent.cb_delete.Enabled = False
                ((c__w_generate_transfer) this.Parent).cb_delete.Enabled = false;
                // parent.cb_receive.Enabled = False
                ((c__w_generate_transfer) this.Parent).cb_receive.Enabled = false;
            }
            
            // Return 0
            return new PBLong(0);
        }

        // Generated event - constructor [ Event, constructor ]
        [PBEventAttribute("constructor")]
        [PBEventTokenAttribute(PBEventTokens.Constructor)]
        public override PBLong constructor()
        {
            // SetTransObject(sqlca)
            this.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
            
            // Return 0
            return new PBLong(0);
        }

        // Places the list below the filter controls and binds clicked, getfocus, rowfocuschanged
        // and constructor. A click on a data row focuses it, and any other click goes to
        // ue_sort_by_click.
        private void _init()
        {
            this.X = new PBInt(37);
            this.Y = new PBInt(396);
            this.Width = new PBInt(3086);
            this.Height = new PBInt(1572);
            this.TabOrder = new PBInt(130);
            this.Title = new PBString("none");
            this.DataObject = new PBString("d_generate_transfer_inventory");
            this.VScrollBar = new PBBoolean(true);
            this.LiveScroll = new PBBoolean(true);
            this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
            //  event clicked(integer xpos, integer ypos, long row, dwobject dwo)
            base.ClickedEvent += new PBM_EventHandler_dwn_iildw(this.clicked);
            //  event getfocus()
            base.GetFocusEvent += new PBM_EventHandler(this.getfocus);
            //  event rowfocuschanged(long currentrow)
            base.RowFocusChangedEvent += new PBM_EventHandler_l(this.rowfocuschanged);
            //  event constructor()
            base.ConstructorEvent += new PBM_EventHandler(this.constructor);
            // OnInitialUpdate comes after all handler bindings.
            this.OnInitialUpdate();
        }
    }

    // Close button with Cancel set, so Escape triggers it as well as a click.
    [PBFieldInfoCollection(new object[] { "X", 2336, typeof(PBInt), "Y", 1996, typeof(PBInt), "Width", 448, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 120, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Close", typeof(PBString), "Cancel", true, typeof(PBBoolean) })]
    public class c__cb_close : PBCommandButton
    {
        public c__cb_close()
        {
            this._init();
        }
        // Generated event - clicked [ Event, clicked ]
        [PBEventAttribute("clicked")]
        [PBEventTokenAttribute(PBEventTokens.Clicked)]
        public override PBLong clicked()
        {
            // Parent.ib_current_close = True
            ((c__w_generate_transfer) this.Parent).ib_current_close = true;
            // Close(Parent)
            PBWinFunctions.Close((PBWindow) ((c__w_generate_transfer) this.Parent));

            // Return 0
            return new PBLong(0);
        }

        // Layout, font and the clicked binding; Cancel is set near the end.
        private void _init()
        {
            this.X = new PBInt(2336);
            this.Y = new PBInt(1996);
            this.Width = new PBInt(448);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(120);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            base.Text = new PBString("Close");
            this.Cancel = new PBBoolean(true);
            base.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }
    }

    // View/Edit button, disabled at start until a row in the list receives focus.
    [PBFieldInfoCollection(new object[] { "X", 1321, typeof(PBInt), "Y", 1996, typeof(PBInt), "Width", 448, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 100, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Enabled", false, typeof(PBBoolean), "Text", "View/Edit", typeof(PBString) })]
    public class c__cb_view_edit : PBCommandButton
    {
        public c__cb_view_edit()
        {
            this._init();
        }
        // Generated event - clicked [ Event, clicked ]
        [PBEventAttribute("clicked")]
        [PBEventTokenAttribute(PBEventTokens.Clicked)]
        public override PBLong clicked()
        {
            // Parent.ue_edit()
            ((c__w_generate_transfer) this.Parent).ue_edit();
            
            // Return 0
            return new PBLong(0);
        }

        private void _init()
        {
            this.X = new PBInt(1321);
            this.Y = new PBInt(1996);
            this.Width = new PBInt(448);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(100);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            // Disabled by default, so a list that opens empty never offers editing.
            this.Enabled = new PBBoolean(false);
            base.Text = new PBString("View/Edit");
            base.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }
    }

    // Create Fill button; has no enabled-state rules in this window.
    [PBFieldInfoCollection(new object[] { "X", 306, typeof(PBInt), "Y", 1996, typeof(PBInt), "Width", 448, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 90, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Create Fill", typeof(PBString) })]
    public class c__cb_create_fill : PBCommandButton
    {
        public c__cb_create_fill()
        {
            this._init();
        }
        // Generated event - clicked [ Event, clicked ]
        [PBEventAttribute("clicked")]
        [PBEventTokenAttribute(PBEventTokens.Clicked)]
        public override PBLong clicked()
        {
            // Parent.ue_create("fill")
            ((c__w_generate_transfer) this.Parent).ue_create("fill");
            
            // Return 0
            return new PBLong(0);
        }

        private void _init()
        {
            this.X = new PBInt(306);
            this.Y = new PBInt(1996);
            this.Width = new PBInt(448);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(90);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            base.Text = new PBString("Create Fill");
            base.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }
    }

    // Receive button, disabled at start and enabled only for an Applied Fill row.
    [PBFieldInfoCollection(new object[] { "X", 814, typeof(PBInt), "Y", 1996, typeof(PBInt), "Width", 448, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Enabled", false, typeof(PBBoolean), "Text", "Receive", typeof(PBString) })]
    public class c__cb_receive : PBCommandButton
    {
        public c__cb_receive()
        {
            this._init();
        }
        // Generated event - clicked [ Event, clicked ]
        [PBEventAttribute("clicked")]
        [PBEventTokenAttribute(PBEventTokens.Clicked)]
        public override PBLong clicked()
        {
            // Parent.ue_create("receive")
            ((c__w_generate_transfer) this.Parent).ue_create("receive");
            
            // Return 0
            return new PBLong(0);
        }

        private void _init()
        {
            this.X = new PBInt(814);
            this.Y = new PBInt(1996);
            this.Width = new PBInt(448);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(80);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            // Disabled by default. rowfocuschanged and ue_change_accessibility change it
            // afterwards.
            this.Enabled = new PBBoolean(false);
            base.Text = new PBString("Receive");
            base.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }
    }

    // Refresh button placed at the right end of the filter area.
    [PBFieldInfoCollection(new object[] { "X", 2702, typeof(PBInt), "Y", 136, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 60, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Refresh", typeof(PBString) })]
    public class c__cb_refresh : PBCommandButton
    {
        public c__cb_refresh()
        {
            this._init();
        }
        // Generated event - clicked [ Event, clicked ]
        [PBEventAttribute("clicked")]
        [PBEventTokenAttribute(PBEventTokens.Clicked)]
        public override PBLong clicked()
        {
            // Parent.ue_refresh()
            ((c__w_generate_transfer) this.Parent).ue_refresh();
            
            // Return 0
            return new PBLong(0);
        }

        private void _init()
        {
            this.X = new PBInt(2702);
            this.Y = new PBInt(136);
            this.Width = new PBInt(402);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(60);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            base.Text = new PBString("Refresh");
            base.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }
    }

    [PBFieldInfoCollection(new object[] { "X", 882, typeof(PBInt), "Y", 168, typeof(PBInt), "Width", 439, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 50, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Mask", @"dd-MMM-yy", typeof(PBString), "DropDownCalendar", true, typeof(PBBoolean) })]
    public partial class c__em_end_date : PBEditMask
    {
        public c__em_end_date()
        {
            // The mask and calendar settings come from the attribute on this class. The modified
            // handler below only re-filters the rows already retrieved, so moving the range beyond
            // the last query needs Refresh.
            this._init();
        }
        // Generated event - modified [ Event, modified ]
        [PBEventAttribute("modified")]
        [PBEventTokenAttribute(PBEventTokens.AnyEdit)]
        public override PBLong modified()
        {
            // parent.dw_transfer.ue_set_filter()
            ((c__w_generate_transfer) Parent).dw_transfer.ue_set_filter();

            // Return 0
            return new PBLong(0);
        }
    }

    [PBFieldInfoCollection(new object[] { "X", 357, typeof(PBInt), "Y", 168, typeof(PBInt), "Width", 439, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 40, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Mask", @"dd-MMM-yy", typeof(PBString), "DropDownCalendar", true, typeof(PBBoolean) })]
    public partial class c__em_begin_date : PBEditMask
    {
        public c__em_begin_date()
        {
            // Same behaviour as the end date mask: editing re-filters the loaded rows without
            // querying the database.
            this._init();
        }
        // Generated event - modified [ Event, modified ]
        [PBEventAttribute("modified")]
        [PBEventTokenAttribute(PBEventTokens.AnyEdit)]
        public override PBLong modified()
        {
            // parent.dw_transfer.ue_set_filter()
            ((c__w_generate_transfer) Parent).dw_transfer.ue_set_filter();

            // Return 0
            return new PBLong(0);
        }
    }

    // Type dropdown with four fixed items. Each selection change reapplies dw_transfer's filter.
    [PBFieldInfoCollection(new object[] { "X", 1595, typeof(PBInt), "Y", 144, typeof(PBInt), "Width", 965, typeof(PBInt), "Height", 620, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "VScrollBar", true, typeof(PBBoolean) })]
    public class c__ddlb_type : PBDropDownListBox
    {
        public c__ddlb_type()
        {
            this._init();
        }
        // Generated event - selectionchanged [ Event, selectionchanged ]
        [PBEventAttribute("selectionchanged")]
        [PBEventTokenAttribute(PBEventTokens.SelectionChanged)]
        public override PBLong selectionchanged(PBInt index)
        {
            // parent.dw_transfer.ue_set_filter()
            ((c__w_generate_transfer) Parent).dw_transfer.ue_set_filter();
            
            // Return 0
            return new PBLong(0);
        }

        private void _init()
        {
            this.X = new PBInt(1595);
            this.Y = new PBInt(144);
            this.Width = new PBInt(965);
            this.Height = new PBInt(620);
            this.TabOrder = new PBInt(30);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            this.VScrollBar = new PBBoolean(true);
            // Items are bounded 1 to 4, so ue_retrieve_types' SelectItem(1) selects All and its
            // TotalItems result is 4.
            this.Item.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 4 }), new PBString[] { new PBString("All"), new PBString("Fill"), new PBString("Receive"), new PBString("Completed") }));
            this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
            // Without this binding, a type change would not refresh the filter.
            base.SelectionChangedEvent += new PBM_EventHandler_i(this.selectionchanged);
            this.OnInitialUpdate();
        }
    }

    // Search box limited to 11 characters. Its ue_changing event, tied to the Char token, moves
    // focus to a match without filtering the list.
    [PBFieldInfoCollection(new object[] { "X", 535, typeof(PBInt), "Y", 28, typeof(PBInt), "Width", 782, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Limit", 11, typeof(PBInt) })]
    public class c__sle_look_transfer : PBSingleLineEdit
    {
        public c__sle_look_transfer()
        {
            this._init();
        }
        // Generated event - ue_changing [ Event, ue_changing ]
        [PBEventAttribute("ue_changing")]
        [PBEventTokenAttribute(PBEventTokens.Char)]
        public virtual PBLong ue_changing()
        {
            // Long ll_found_row, ll_row_cnt
            // String ls_refnumber
            PBLong ll_found_row = new PBLong(), ll_row_cnt = new PBLong();
            // ll_found_row is the first match from row 1. A later keystroke searches again from
            // the top, not from the current row.
            PBString ls_refnumber = new PBString();
            
            // ll_row_cnt = parent.dw_transfer.RowCount()
            ll_row_cnt = ((c__w_generate_transfer) this.Parent).dw_transfer.RowCount();

            // If ll_row_cnt <= 0 Then Return 0
            if ((bool) (ll_row_cnt <= 0)) {
                // An empty list has nothing to search.
                return new PBLong(0);
            }
            
            // If Trim(Me.Text) = "" Then Return 0
            if ((bool) (PBSystemFunctions.Trim(this.Text) == "")) {
                // Blank input leaves the current focus as it is.
                return new PBLong(0);
            }
            
            // ls_refnumber = gf_preparestringforsearching( Trim( Upper( Me.Text ) ) )
            ls_refnumber = c__gf_preparestringforsearching.gf_preparestringforsearching(PBSystemFunctions.Trim(PBSystemFunctions.Upper(this.Text)));
            
            // ll_found_row = parent.dw_transfer.Find("Trim(Upper(transfer_refnumber)) like '%" + ls_refnumber + "%'", 1, ll_row_cnt)
            ll_found_row = ((c__w_generate_transfer) this.Parent).dw_transfer.Find("Trim(Upper(transfer_refnumber)) like '%" + ls_refnumber + "%'", 1, ll_row_cnt);
            
            // If ll_found_row <= 0 Then Return 0
            if ((bool) (ll_found_row <= 0)) {
                // The typed text is trimmed, uppercased and passed through
                // gf_preparestringforsearching, then matched with like '%...%' against each
                // trimmed, uppercased reference number; typing "ab" searches for '%AB%'. When
                // nothing matches, focus stays where it was.
                return new PBLong(0);
            }
            
            // parent.dw_transfer.event rowfocuschanged(ll_found_row)
            ((c__w_generate_transfer) this.Parent).dw_transfer.rowfocuschanged(ll_found_row);
            
            // Return 0
            return new PBLong(0);
        }

        private void _init()
        {
            this.X = new PBInt(535);
            this.Y = new PBInt(28);
            this.Width = new PBInt(782);
            this.Height = new PBInt(80);
            this.TabOrder = new PBInt(10);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            base.TextColor = new PBLong(33554432);
            // Limit caps the typed text at 11 characters.
            base.Limit = new PBInt(11);
            this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
            this.OnInitialUpdate();
        }
    }

    // Delete button, hidden and disabled at start. It occupies the same spot as cb_void, and
    // ue_change_accessibility shows it for non-Applied rows.
    [PBFieldInfoCollection(new object[] { "Visible", false, typeof(PBBoolean), "X", 1829, typeof(PBInt), "Y", 1996, typeof(PBInt), "Width", 448, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 130, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Enabled", false, typeof(PBBoolean), "Text", "Delete", typeof(PBString) })]
    public class c__cb_delete : PBCommandButton
    {
        public c__cb_delete()
        {
            this._init();
        }
        // Generated event - clicked [ Event, clicked ]
        [PBEventAttribute("clicked")]
        [PBEventTokenAttribute(PBEventTokens.Clicked)]
        public override PBLong clicked()
        {
            // Parent.ue_delete()
            ((c__w_generate_transfer) this.Parent).ue_delete();
            
            // Return 0
            return new PBLong(0);
        }

        private void _init()
        {
            // Starts hidden, so before any row focus only cb_void's position is occupied.
            this.Visible = new PBBoolean(false);
            this.X = new PBInt(1829);
            this.Y = new PBInt(1996);
            this.Width = new PBInt(448);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(130);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            this.Enabled = new PBBoolean(false);
            base.Text = new PBString("Delete");
            base.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }
    }

    // Void button, visible at start but disabled. It is shown for Applied rows and enabled when
    // the row's systemuser is empty.
    [PBFieldInfoCollection(new object[] { "X", 1829, typeof(PBInt), "Y", 1996, typeof(PBInt), "Width", 448, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 110, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Enabled", false, typeof(PBBoolean), "Text", "Void", typeof(PBString) })]
    public class c__cb_void : PBCommandButton
    {
        public c__cb_void()
        {
            this._init();
        }
        // Generated event - clicked [ Event, clicked ]
        [PBEventAttribute("clicked")]
        [PBEventTokenAttribute(PBEventTokens.Clicked)]
        public override PBLong clicked()
        {
            // Parent.ue_void()
            ((c__w_generate_transfer) this.Parent).ue_void();
            
            // Return 0
            return new PBLong(0);
        }

        private void _init()
        {
            this.X = new PBInt(1829);
            this.Y = new PBInt(1996);
            this.Width = new PBInt(448);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(110);
            base.TextSize = new PBInt(-10);
            base.Weight = new PBInt(400);
            base.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            base.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            base.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            base.FaceName = new PBString("Tahoma");
            // Disabled by default. ue_change_accessibility and rowfocuschanged set it per focused
            // row.
            this.Enabled = new PBBoolean(false);
            base.Text = new PBString("Void");
            base.ClickedEvent += new PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }
    }
}
