/*
 * Edits a stock transfer between a fill location and a receiving location, using a header
 * DataWindow and a details DataWindow. The open event takes the mode ("fill", "receive" or
 * "edit"), the locations and the transfer id from the message parameter, then posts ue_postopen.
 * uf_save validates both DataWindows and writes the header and the lines inside one transaction.
 * It then calls the transferfinishpart procedure with a "Saved" or "Applied" status, bumps a
 * counter and commits. ue_change_accessibility locks every editing control once an edited transfer
 * is already "Applied". closequery sends every close request that lacks ib_close_it through the
 * cancel button.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.Win.Events;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__w_edit_transfer : PBWindow
{
    [PBEvent("ue_change_accessibility")]
    public virtual PBInt ue_change_accessibility()
    {
        PBString ls_status = PBString.DefaultValue;
        if ((bool)(is_mode != new PBString("edit")))
        {
            return new PBInt(-1);
        }
        if ((bool)(dw_header.RowCount() != (PBLong)new PBInt(1)))
        {
            return new PBInt(-1);
        }
        // Reads the current value from the primary buffer, not the original one. A null status is
        // turned into "" below, so that null and blank take the same -1 path.
        ls_status = dw_header.GetItemString((PBLong)new PBInt(1), new PBString("status"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_status))
        {
            ls_status = new PBString("");
        }
        ls_status = PBSystemFunctions.Trim(ls_status);
        if ((bool)(ls_status == new PBString("")))
        {
            return new PBInt(-1);
        }
        if ((bool)(ls_status != new PBString("Applied")))
        {
            return new PBInt(0);
        }
        cb_save.Enabled = new PBBoolean(false);
        cb_apply.Enabled = new PBBoolean(false);
        cb_add_line.Enabled = new PBBoolean(false);
        cb_insert_line.Enabled = new PBBoolean(false);
        cb_delete_line.Enabled = new PBBoolean(false);
        dw_header.Modify(new PBString("DataWindow.ReadOnly=Yes"));
        dw_details.Modify(new PBString("DataWindow.ReadOnly=Yes"));
        ib_read_only = new PBBoolean(true);
        return new PBInt(1);
    }
    [PBEvent("ue_ischanged")]
    public virtual PBBoolean ue_ischanged()
    {
        PBBoolean lb_changed = PBBoolean.DefaultValue;
        lb_changed = new PBBoolean(false);
        if ((bool)dw_header.ue_ischanged())
        {
            lb_changed = new PBBoolean(true);
        }
        if ((bool)(lb_changed == new PBBoolean(false)) && (bool)dw_details.ue_ischanged())
        {
            lb_changed = new PBBoolean(true);
        }
        return lb_changed;
    }
    [PBFunction("uf_save", new string[] {
        "string"}, PBModifier.Public, PBFunctionType.Integer)]
    public virtual PBInt uf_save(PBString as_mode)
    {
        PBString ls_line_id = PBString.DefaultValue;
        PBString ls_status = PBString.DefaultValue;
        PBString ls_location = PBString.DefaultValue;
        PBLong ll_row = PBLong.DefaultValue;
        PBLong ll_rows = PBLong.DefaultValue;
        PBLong ll_fill_location = PBLong.DefaultValue;
        PBLong ll_recv_location = PBLong.DefaultValue;
        PBInt li_answer = PBInt.DefaultValue;
        PBDecimal ldc_quantity = new PBDecimal(new decimal(0), 4);
        PBDecimal ldc_null = new PBDecimal(new decimal(0), 4);
        PBLong ll_found = PBLong.DefaultValue;
        ldc_null.SetNull();
        if ((bool)PBSystemFunctions.IsNull((PBAny)as_mode))
        {
            as_mode = new PBString("");
        }
        as_mode = PBSystemFunctions.Trim(PBSystemFunctions.Lower(as_mode));
        if ((bool)(as_mode != new PBString("save") & as_mode != new PBString("apply")))
        {
            return new PBInt(-1);
        }
        // Only the details DataWindow has AcceptText called here, so a value still being typed in
        // a line reaches the buffer before ue_validate reads it.
        dw_details.AcceptText();
        if ((bool)(dw_header.ue_validate() == new PBBoolean(false)))
        {
            return new PBInt(-1);
        }
        if ((bool)(dw_details.ue_validate() == new PBBoolean(false)))
        {
            return new PBInt(-1);
        }
        // A transfer with no detail lines is refused before any prompt or database work.
        ll_rows = dw_details.RowCount();
        if ((bool)(ll_rows <= (PBLong)new PBInt(0)))
        {
            return new PBInt(-1);
        }
        ll_fill_location = (PBLong)dw_header.GetItemNumber((PBLong)new PBInt(1), new PBString("filllocationid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
        if ((bool)PBSystemFunctions.IsNull((PBAny)ll_fill_location))
        {
            return new PBInt(-1);
        }
        if ((bool)(as_mode == new PBString("apply")))
        {
            // Default button 2 is "No", and MessageBox returns 2 for it. A decline returns 0
            // rather than -1, so callers can tell a refusal apart from an error.
            li_answer = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("Would you like to apply the transfer (you will not be able to edit the transfer if you agree)?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNo), new PBInt(2));
            if ((bool)(li_answer == new PBInt(2)))
            {
                return new PBInt(0);
            }
            if ((bool)(is_type == new PBString("receive")))
            {
                // Searches rows 1 through RowCount for any line whose order quantity differs from
                // the filled quantity. Any result greater than 0 is a matching row and triggers
                // the second confirmation.
                ll_found = dw_details.Find(new PBString("transferitem_orderquantity <> filledqty"), (PBLong)new PBInt(1), dw_details.RowCount());
                if ((bool)(ll_found > (PBLong)new PBInt(0)))
                {
                    li_answer = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("You are receiving different amount than was filled by the ") + ls_location + new PBString(" location. Would you like to apply the transfer?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNo), new PBInt(2));
                    if ((bool)(li_answer == new PBInt(2)))
                    {
                        return new PBInt(0);
                    }
                }
            }
        }
        ll_recv_location = (PBLong)dw_header.GetItemNumber((PBLong)new PBInt(1), new PBString("recvlocationid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
        if ((bool)PBSystemFunctions.IsNull((PBAny)ll_recv_location))
        {
            return new PBInt(-1);
        }
        // These checks and both prompts all run before uf_begin_trans, so an early return never
        // leaves a transaction open.
        if ((bool)(is_type != new PBString("fill") & is_type != new PBString("receive")))
        {
            return new PBInt(-1);
        }
        PBString ls_save_mode = as_mode;
        if ((bool)(ls_save_mode == new PBString("save")))
        {
            ls_status = new PBString("Saved");
        }
        else if ((bool)(ls_save_mode == new PBString("apply")))
        {
            ls_status = new PBString("Applied");
        }
        else
        {
            return new PBInt(-1);
        }
        // Everything from here until uf_commit is one unit. The header update, the line updates,
        // transferfinishpart and the counter increment are all rolled back together if any of them
        // fails.
        c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
        is_transfer_id = dw_header.GetItemString((PBLong)new PBInt(1), new PBString("listid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
        if ((bool)PBSystemFunctions.IsNull((PBAny)is_transfer_id))
        {
            is_transfer_id = new PBString("");
        }
        is_transfer_id = PBSystemFunctions.Trim(is_transfer_id);
        if ((bool)(is_transfer_id == new PBString("")))
        {
            // A new transfer gets an id built from Today() with a month-day-year, time and
            // fraction-of-second format. The id is written back to the header so the header row is
            // saved with it.
            is_transfer_id = PBSystemFunctions.String((PBAny)PBSystemFunctions.Today(), new PBString("mmddyyyyhhmmssffffff"));
            dw_header.SetItem((PBLong)new PBInt(1), new PBString("listid"), is_transfer_id);
        }
        // Update(true, false) accepts pending text but does not reset the update flags. After a
        // rollback, the DataWindows still hold their changes, and a later save can send them
        // again.
        if ((bool)(dw_header.Update(new PBBoolean(true), new PBBoolean(false)) != new PBInt(1)))
        {
            c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot save the transfer header."), new PBIconValue(PBIcon.StopSign));
            return new PBInt(-1);
        }
        ll_row = (PBLong)new PBInt(1);
        // Each line is stamped with the transfer id, given a line id if it lacks one, and has its
        // order quantity copied into one quantity column. The other column is zeroed. For example,
        // orderquantity 5 with is_type "fill" gives fillquantity 5 and receivequantity 0.
        for (; (bool)(ll_row <= ll_rows); ll_row += (PBLong)1)
        {
            dw_details.SetItem(ll_row, new PBString("transferid"), is_transfer_id);
            ls_line_id = dw_details.GetItemString(ll_row, new PBString("lineid"), new PBDWBufferValue(PBDWBuffer.Primary), new PBBoolean(false));
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_line_id))
            {
                ls_line_id = new PBString("");
            }
            ls_line_id = PBSystemFunctions.Trim(ls_line_id);
            if ((bool)(ls_line_id == new PBString("")))
            {
                // The row number is appended to the time-based id, so lines that get ids at the
                // same moment still differ. For example, row 3 gets the formatted time followed by
                // "3".
                ls_line_id = PBSystemFunctions.String((PBAny)PBSystemFunctions.Today(), new PBString("mmddyyyyhhmmssffffff")) + PBSystemFunctions.String((PBAny)ll_row);
                dw_details.SetItem(ll_row, new PBString("lineid"), ls_line_id);
            }
            ldc_quantity.AssignFrom(dw_details.GetItemDecimal(ll_row, new PBString("orderquantity")));
            PBString ls_type = is_type;
            if ((bool)(ls_type == new PBString("fill")))
            {
                dw_details.SetItem(ll_row, new PBString("fillquantity"), (PBAny)ldc_quantity);
                dw_details.SetItem(ll_row, new PBString("receivequantity"), (PBAny)new PBInt(0));
            }
            else if ((bool)(ls_type == new PBString("receive")))
            {
                dw_details.SetItem(ll_row, new PBString("receivequantity"), (PBAny)ldc_quantity);
                dw_details.SetItem(ll_row, new PBString("fillquantity"), (PBAny)new PBInt(0));
            }
        }
        if ((bool)(dw_details.Update(new PBBoolean(true), new PBBoolean(false)) != new PBInt(1)))
        {
            c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot save the transfer details."), new PBIconValue(PBIcon.StopSign));
            return new PBInt(-1);
        }
        // The transfer id and the chosen status ("Saved" or "Applied") go to the
        // transferfinishpart procedure. Any non-zero SQLCode, including 100, counts as failure and
        // rolls everything back.
        c__imdesktop.GetCurrentApplication().sqlca.transferfinishpart(is_transfer_id, ls_status);
        if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))
        {
            c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot save the transfer. SQL Error:\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
            return new PBInt(-1);
        }
        PBString ls_mode = is_mode;
        // Builds "is_mode is fill or receive". Edit mode skips the counter increment.
        PBBoolean lb_fill_or_receive = ls_mode == new PBString("fill");
        if (!(bool)lb_fill_or_receive)
        {
            lb_fill_or_receive = lb_fill_or_receive | ls_mode == new PBString("receive");
        }
        if ((bool)lb_fill_or_receive)
        {
            // Adds 1 to the IncrementValue of the TransactionIncrements row named
            // TransferOnDesktop, in the same transaction as the transfer. Only SQLCode -1 is
            // treated as an error here, so a statement that matches no row still continues to the
            // commit.
            PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new string[] {
                "update \"TransactionIncrements\"    set \"IncrementValue\" = \"IncrementValue\" + 1    where \"TransactionName\" ='TransferOnDesktop' "}, null), null, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
            if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(-1)))
            {
                c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("SQL error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
                return new PBInt(-1);
            }
        }
        // The transfer is committed at this point. The linkid update below runs after the commit,
        // so its failure only shows a warning and does not undo the save.
        c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
        if ((bool)(is_type == new PBString("receive")))
        {
            // For a receive, sets linkid to this transfer's id on the Transfer row whose listid
            // equals is_filltransfer.
            PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new string[] {
                    "update \"Transfer\" set \"linkid\" = ",
                    "    where \"Transfer\".\"listid\" = ",
                    " "}, new IPBValue[] {
                    is_transfer_id,
                    is_filltransfer}), new IPBValue[] {
                    is_transfer_id,
                    is_filltransfer}, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
            if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("Can not Update field Linkid in table Transfer"));
            }
        }
        // If the generate-transfer window is open, ue_retrieve_transfer is posted rather than
        // called, so that window reloads with this transfer id after uf_save has returned.
        if ((bool)PBSystemFunctions.IsValid((PBPowerObject)c__imdesktop.GetCurrentApplication().w_generate_transfer))
        {
            ((PBSessionBase)PBSession.CurrentSession).DynamicPostMethod(c__imdesktop.GetCurrentApplication().w_generate_transfer, "ue_retrieve_transfer", new PBArgument[] {
                new PBArgument(is_transfer_id, ParameterStyle.In, typeof(PBString))});
        }
        return new PBInt(1);
    }
    [PBEvent("create")]
    public override void create()
    {
        // Creates each child control. The Control array below lists all ten, and destroy releases
        // the same ten.
        cbx_receiveall = (c__w_edit_transfer.c__cbx_receiveall)base.CreateInstance(this, "c__cbx_receiveall");
        cb_cancel = (c__w_edit_transfer.c__cb_cancel)base.CreateInstance(this, "c__cb_cancel");
        cb_print = (c__w_edit_transfer.c__cb_print)base.CreateInstance(this, "c__cb_print");
        cb_apply = (c__w_edit_transfer.c__cb_apply)base.CreateInstance(this, "c__cb_apply");
        cb_save = (c__w_edit_transfer.c__cb_save)base.CreateInstance(this, "c__cb_save");
        cb_insert_line = (c__w_edit_transfer.c__cb_insert_line)base.CreateInstance(this, "c__cb_insert_line");
        cb_delete_line = (c__w_edit_transfer.c__cb_delete_line)base.CreateInstance(this, "c__cb_delete_line");
        cb_add_line = (c__w_edit_transfer.c__cb_add_line)base.CreateInstance(this, "c__cb_add_line");
        dw_details = (c__w_edit_transfer.c__dw_details)base.CreateInstance(this, "c__dw_details");
        dw_header = (c__w_edit_transfer.c__dw_header)base.CreateInstance(this, "c__dw_header");
        Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] {
            1,
            10}), new PBDragObject[10] {
            cbx_receiveall, cb_cancel, cb_print, cb_apply, cb_save, cb_insert_line, cb_delete_line, cb_add_line, dw_details, dw_header}));
    }
    /// <summary>
    /// Releases each control that create instantiated, one by one.
    /// </summary>
    [PBEvent("destroy")]
    public override void destroy()
    {
        ((IPBSession)PBSession.CurrentSession).DestroyObject(cbx_receiveall);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(cb_cancel);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(cb_print);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(cb_apply);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(cb_save);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(cb_insert_line);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(cb_delete_line);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(cb_add_line);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(dw_details);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(dw_header);
    }
    [PBEvent("open")]
    [PBEventToken((PBEventTokens)453)]
    public override PBLong open()
    {
        PBString ls_icon = new PBString("main.ico");
        c__st_param lst_param = (c__st_param)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_param));
        // The window icon is loaded from main.ico in the executable's own folder. This replaces
        // the bare "main.ico" default set just above.
        ls_icon = (PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + new PBString("\\main.ico");
        this.Icon = ls_icon;
        // The parameter structure is cloned from message.PowerObjectParm, so the values come from
        // the structure that opened this window.
        lst_param = (c__st_param)(PBPowerObject)PBSystemFunctions.PBClone(((c__imdesktop)c__imdesktop.GetCurrentApplication()).message.PowerObjectParm);
        is_mode = lst_param.mode;
        if ((bool)PBSystemFunctions.IsNull((PBAny)is_mode))
        {
            is_mode = new PBString("");
        }
        is_mode = PBSystemFunctions.Trim(PBSystemFunctions.Lower(is_mode));
        // ib_replenish is true only when the title passed in is exactly "replenish".
        ib_replenish = lst_param.title == new PBString("replenish");
        // Any mode other than fill, receive or edit closes the window at once, and ue_postopen is
        // never posted.
        if ((bool)(is_mode != new PBString("fill") & is_mode != new PBString("receive") & is_mode != new PBString("edit")))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
        }
        else
        {
            PBString ls_mode = is_mode;
            PBBoolean lb_fill_or_receive = ls_mode == new PBString("fill");
            if (!(bool)lb_fill_or_receive)
            {
                lb_fill_or_receive = lb_fill_or_receive | ls_mode == new PBString("receive");
            }
            // Fill and receive modes take both location ids and the transfer id. Only fill mode
            // also takes the begin date. Edit mode needs just the transfer id.
            if ((bool)lb_fill_or_receive)
            {
                il_location_id = lst_param.location_id;
                il_location_id_source = lst_param.location_id_source;
                if ((bool)(is_mode == new PBString("fill")))
                {
                    id_begin_date = lst_param.begin_date;
                }
                is_transfer_id = lst_param.list_id;
            }
            else if ((bool)(ls_mode == new PBString("edit")))
            {
                is_transfer_id = lst_param.list_id;
            }
            // Posted rather than triggered, so ue_postopen runs after open has finished and the
            // window exists.
            PBSession.CurrentSession.PostMethod(this, "ue_postopen", new PBArgument[0]);
        }
        return new PBLong(0);
    }
    [PBEventToken((PBEventTokens)71)]
    [PBEvent("closequery")]
    public override PBLong closequery()
    {
        // Returning 0 allows the close. This only happens once ib_close_it has been set.
        if ((bool)ib_close_it)
        {
            return (PBLong)new PBInt(0);
        }
        // Any other close attempt is refused with 1. A Clicked event is posted to cb_cancel
        // instead, so the cancel button's handling decides whether and how the window closes.
        cb_cancel.PostEvent(new PBTrigEventValue(PBTrigEvent.Clicked));
        return (PBLong)new PBInt(1);
    }
}
