/*
 * A window that lets the user enter new quantities per row in dw_list and save them as an
 * inventory adjustment. Saving writes the adjustment and the quantity changes in one local
 * database transaction. It then asks another process of the same application, over IPC, to upload
 * the change. The totals that uf_ischanges_occured writes into st_totalnew and st_totaldiff feed
 * back into the save: is_needadjustment parses st_totalnew and compares it with id_totalqbqoh, so
 * the totals must be refreshed before saving. The QuickBooks and local quantity-on-hand lookups
 * and the TxnID response parser are separate helpers around that flow.
 */
using System;
using System.Data;
using System.Windows.Forms;

public partial class c__w_adjust_quantity : Sybase.PowerBuilder.Win.PBWindow
{
    /// <summary>
    /// Refreshes both total labels and returns true when at least one row has a newquantity set. In
    /// the new total, rows with no new quantity count at their current inventory_qoh: rows (qoh 10,
    /// new null) and (qoh 5, new 8) give 10 + 8 = 18. With an empty list, Find searches rows 1 to 0
    /// and returns 0, so the result is false.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("uf_ischanges_occured", new string[] {  }, Sybase.PowerBuilder.PBModifier.kPublic)]
    public virtual Sybase.PowerBuilder.PBBoolean uf_ischanges_occured()
    {
        // Accepting the cell being edited first makes its value count in the sums and in the Find
        // below; otherwise the last typed value would be left out.
        this.dw_list.AcceptText();
        // The sum is formatted with thousands separators and two decimals, e.g. 1234.5 becomes
        // "1,234.50". is_needadjustment parses this label back as a number, so changing the format
        // changes that comparison.
        this.st_totalnew.Text = Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Double(this.dw_list.Describe(new Sybase.PowerBuilder.PBString("Evaluate('sum( if(isnull(newquantity),inventory_qoh, newquantity)  for all )',0)"))), new Sybase.PowerBuilder.PBString("#,##0.00"));
        this.st_totaldiff.Text = Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Double(this.dw_list.Describe(new Sybase.PowerBuilder.PBString("Evaluate('sum( dif_qty for all )',0)"))), new Sybase.PowerBuilder.PBString("#,##0.00"));
        // Find returns the first matching row number, so any value above zero means some row was
        // edited.
        if (this.dw_list.Find(new Sybase.PowerBuilder.PBString("not isnull(newquantity)"), new Sybase.PowerBuilder.PBInt(1), this.dw_list.RowCount()) > new Sybase.PowerBuilder.PBInt(0))
        {
            return new Sybase.PowerBuilder.PBBoolean(true);
        }
        else
        {
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
    }
    /// <summary>
    /// Runs the whole save. It locks the UI, writes the adjustment if needed, updates quantities,
    /// commits, and then signals the upload. It returns false when saving is refused or either
    /// write fails; those write failures re-enable the UI and roll back. It returns true once the
    /// commit has happened, whatever the upload signal does.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("uf_save", new string[] {  }, Sybase.PowerBuilder.PBModifier.kPublic)]
    public virtual Sybase.PowerBuilder.PBBoolean uf_save()
    {
        TorteNiaRemotingInterface lnv_session = null;
        this.uo_progressctl.hpb_progress.SetRange(new Sybase.PowerBuilder.PBInt(0), new Sybase.PowerBuilder.PBInt(8));
        this.uo_progressctl.hpb_progress.OffsetPos(new Sybase.PowerBuilder.PBInt(0));
        this.uo_progressctl.st_status.Text = new Sybase.PowerBuilder.PBString("Creating Inventory Adjustment...");
        this.uf_prepare_save(new Sybase.PowerBuilder.PBBoolean(true));
        // Saving is refused only when sessions are not allowed and an adjustment is actually
        // needed. If no adjustment is needed, the save proceeds even when sessions are not
        // allowed.
        if (new Sybase.PowerBuilder.PBBoolean(!(bool)this.uf_ifsessionsallowed().Value & (bool)this.is_needadjustment().Value))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Warning"), new Sybase.PowerBuilder.PBString("Switch QuickBooks to single-user mode before saving counting session"));
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
        // One transaction covers both writes, so a failure in the quantity update also undoes an
        // adjustment already added.
        c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
        // Because of the short-circuit, uf_add_inventory_adjustment is called only when
        // is_needadjustment is true.
        if (this.is_needadjustment() && !this.uf_add_inventory_adjustment())
        {
            // The UI is re-enabled before the rollback, so the user can correct the list and
            // retry.
            this.uf_prepare_save(new Sybase.PowerBuilder.PBBoolean(false));
            c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
        this.uo_progressctl.hpb_progress.StepIt();
        this.uo_progressctl.st_status.Text = new Sybase.PowerBuilder.PBString("Updating QOH...");
        // The quantity update runs whether or not an adjustment record was written above.
        if (!this.uf_adjust_quantity())
        {
            this.uf_prepare_save(new Sybase.PowerBuilder.PBBoolean(false));
            c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
        this.uo_progressctl.hpb_progress.StepIt();
        this.uf_prepare_save(new Sybase.PowerBuilder.PBBoolean(false));
        // The commit happens before the upload request, so the saved adjustment stays in the
        // database even when the signal fails, and the save still counts as done.
        c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
        try
        {
            {
                this.uo_progressctl.hpb_progress.StepIt();
                lnv_session = new TorteNiaRemotingInterface();
                lnv_session = (TorteNiaRemotingInterface)Activator.GetObject(lnv_session.GetType(), (new Sybase.PowerBuilder.PBString("ipc://") + c__imdesktop.GetCurrentApplication().cappname + new Sybase.PowerBuilder.PBString("Main/") + c__imdesktop.GetCurrentApplication().cappname).Value);
                this.uo_progressctl.hpb_progress.StepIt();
                lnv_session.sendRequest("UploadAdjustQuantity");
            }
        }
        catch (System.Exception)
        {
            // The UI was already restored before the commit, so this call only repeats it. True is
            // still returned because the data is already committed.
            this.uf_prepare_save(new Sybase.PowerBuilder.PBBoolean(false));
            return new Sybase.PowerBuilder.PBBoolean(true);
        }
        return new Sybase.PowerBuilder.PBBoolean(true);
    }
    /// <summary>
    /// Pulls the TxnID text out of the InventoryAdjustmentRet element of a response and stores it
    /// as QBListID on the InventoryAdjustment rows listed in is_listids. It returns 0 on success
    /// and -1 on null, blank or unparsable input, or on a SQL error.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("uf_read_response", new string[] { "string" }, Sybase.PowerBuilder.PBModifier.kPublic)]
    public virtual Sybase.PowerBuilder.PBInt uf_read_response(Sybase.PowerBuilder.PBString as_xml_string)
    {
        Sybase.PowerBuilder.PBLong ll_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_start = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ls_part = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_to_find = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_tag_txnid = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_xml_string).Value)
        {
            return new Sybase.PowerBuilder.PBInt(-1);
        }
        as_xml_string = Sybase.PowerBuilder.PBSystemFunctions.Trim(as_xml_string);
        if (as_xml_string == new Sybase.PowerBuilder.PBString(""))
        {
            return new Sybase.PowerBuilder.PBInt(-1);
        }
        ls_to_find = new Sybase.PowerBuilder.PBString("InventoryAdjustmentRet");
        ls_tag_txnid = new Sybase.PowerBuilder.PBString("TxnID");
        ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(as_xml_string, ls_to_find);
        if (ll_pos <= new Sybase.PowerBuilder.PBInt(0))
        {
            return new Sybase.PowerBuilder.PBInt(-1);
        }
        // Pos is 1-based. For "<InventoryAdjustmentRet><TxnID>12-345</TxnID>…", the name is found
        // at 2 and start = 2 + 22 + 1 = 25. Right then keeps from char 26, so the text begins
        // "TxnID>12-345…".
        ll_start = ll_pos + Sybase.PowerBuilder.PBSystemFunctions.Len(ls_to_find) + new Sybase.PowerBuilder.PBInt(1);
        // The input must hold at least another tag name's length past the start; otherwise there
        // cannot be a closing tag.
        if (ll_start + Sybase.PowerBuilder.PBSystemFunctions.Len(ls_to_find) + new Sybase.PowerBuilder.PBInt(1) > Sybase.PowerBuilder.PBSystemFunctions.Len(as_xml_string))
        {
            return new Sybase.PowerBuilder.PBInt(-1);
        }
        ls_part = Sybase.PowerBuilder.PBSystemFunctions.Right(as_xml_string, Sybase.PowerBuilder.PBSystemFunctions.Len(as_xml_string) - ll_start);
        ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_part, ls_to_find);
        if (ll_pos - new Sybase.PowerBuilder.PBInt(3) <= new Sybase.PowerBuilder.PBInt(0))
        {
            return new Sybase.PowerBuilder.PBInt(-1);
        }
        // Taking pos minus 3 characters cuts the text just before the "</" of the closing
        // InventoryAdjustmentRet tag, leaving only the element body.
        ls_part = Sybase.PowerBuilder.PBSystemFunctions.Left(ls_part, ll_pos - new Sybase.PowerBuilder.PBInt(3));
        ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_part, ls_tag_txnid);
        if (ll_pos + new Sybase.PowerBuilder.PBInt(1) <= new Sybase.PowerBuilder.PBInt(0))
        {
            return new Sybase.PowerBuilder.PBInt(-1);
        }
        // The TxnID position plus the tag length skips to the '>' of its opening tag. For
        // "TxnID>12-345</TxnID>", start = 1 + 5 = 6, and Right keeps from char 7, i.e.
        // "12-345</TxnID>…".
        ll_start = ll_pos + Sybase.PowerBuilder.PBSystemFunctions.Len(ls_tag_txnid);
        if (ll_start + Sybase.PowerBuilder.PBSystemFunctions.Len(ls_tag_txnid) > Sybase.PowerBuilder.PBSystemFunctions.Len(ls_part))
        {
            return new Sybase.PowerBuilder.PBInt(-1);
        }
        ls_part = Sybase.PowerBuilder.PBSystemFunctions.Right(ls_part, Sybase.PowerBuilder.PBSystemFunctions.Len(ls_part) - ll_start);
        ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_part, ls_tag_txnid);
        if (ll_pos - new Sybase.PowerBuilder.PBInt(3) <= new Sybase.PowerBuilder.PBInt(0))
        {
            return new Sybase.PowerBuilder.PBInt(-1);
        }
        // Cutting before "</" of the closing TxnID tag leaves just the value. In the example the
        // closing name sits at 9, and Left(…, 6) gives "12-345".
        ls_part = Sybase.PowerBuilder.PBSystemFunctions.Left(ls_part, ll_pos - new Sybase.PowerBuilder.PBInt(3));
        // Doubling single quotes keeps the value valid inside the quoted SQL literal below.
        ls_part = new Sybase.PowerBuilder.PBString(ls_part.Value.Replace("'", "''"));
        // is_listids is appended unchanged after "in", so it has to hold a complete parenthesized
        // SQL list.
        ls_sql = new Sybase.PowerBuilder.PBString("update InventoryAdjustment set QBListID = '") + ls_part + new Sybase.PowerBuilder.PBString("' where ListID in ") + this.is_listids;
        Sybase.PowerBuilder.DB.PBSQL.ExecuteDynamically1(Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis, ls_sql.Value, c__imdesktop.GetCurrentApplication().sqlca);
        // Any nonzero SQLCode is shown to the user and reported as -1.
        if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("SQL error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
            return new Sybase.PowerBuilder.PBInt(-1);
        }
        return new Sybase.PowerBuilder.PBInt(0);
    }
    /// <summary>
    /// True shows the progress control and disables the list and both buttons so nothing changes
    /// during a save; false reverses all four.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("uf_prepare_save", new string[] { "boolean" }, Sybase.PowerBuilder.PBModifier.kPublic)]
    public virtual void uf_prepare_save(Sybase.PowerBuilder.PBBoolean ab_save)
    {
        this.uo_progressctl.Visible = ab_save;
        this.dw_list.Enabled = !ab_save;
        this.cb_cancel.Enabled = !ab_save;
        this.cb_save.Enabled = !ab_save;
    }
    /// <summary>
    /// Asks QuickBooks for the QuantityOnHand of the item in is_item_qblistid. Only InventoryPart
    /// and InventoryAssembly build a query; any other type returns 0 without connecting. On any
    /// failure a message is shown and the result stays 0, or "0.00" when only the answer lookup
    /// fails.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("uf_get_totalqohqb", new string[] { "string" }, Sybase.PowerBuilder.PBModifier.kPublic)]
    public virtual Sybase.PowerBuilder.PBDouble uf_get_totalqohqb(Sybase.PowerBuilder.PBString itemtype)
    {
        Sybase.PowerBuilder.PBString ls_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_result = new Sybase.PowerBuilder.PBString("");
        Sybase.PowerBuilder.PBString ls_ini = new Sybase.PowerBuilder.PBString("");
        Sybase.PowerBuilder.PBDouble ldb_return = new Sybase.PowerBuilder.PBDecimal(0.00);
        Sybase.PowerBuilder.PBString ls_msgset = new Sybase.PowerBuilder.PBString("<?xml version=\"1.0\" encoding=\"utf-8\"?>") +
            new Sybase.PowerBuilder.PBString("<?qbxml version=\"");
        Sybase.PowerBuilder.PBString ls_ticket = new Sybase.PowerBuilder.PBString("");
        QBXMLRP2Lib.RequestProcessor2Class lo_rp;
        Sybase.PowerBuilder.PBString ls_response = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_xpath = Sybase.PowerBuilder.PBString.DefaultValue;
        System.Xml.XmlDocument lo_xml;
        if ((itemtype == new Sybase.PowerBuilder.PBString("InventoryPart")))
        {
            ls_type = new Sybase.PowerBuilder.PBString("ItemInventoryQuery");
        }
        else if ((itemtype == new Sybase.PowerBuilder.PBString("InventoryAssembly")))
        {
            ls_type = new Sybase.PowerBuilder.PBString("ItemInventoryAssemblyQuery");
        }
        else
        {
            return new Sybase.PowerBuilder.PBDecimal(0.0);
        }
        // The qbXML version comes from configuration with a default of "7"; the header then reads
        // version="7.0", and e.g. "13" gives "13.0".
        ls_ini = Sybase.PowerBuilder.PBSystemFunctions.Trim(c__gf_getconfigvalue.gf_getconfigvalue(new Sybase.PowerBuilder.PBString("QBXMLVersion")));
        if (c__gf_empty.gf_empty(ls_ini))
        {
            ls_ini = new Sybase.PowerBuilder.PBString("7");
        }
        ls_msgset += ls_ini;
        ls_msgset += new Sybase.PowerBuilder.PBString(".0\"?>") +
            new Sybase.PowerBuilder.PBString("<QBXML>") +
                new Sybase.PowerBuilder.PBString("<QBXMLMsgsRq onError=\"stopOnError\">") +
                    new Sybase.PowerBuilder.PBString("<") + ls_type + new Sybase.PowerBuilder.PBString("Rq>") +
                        new Sybase.PowerBuilder.PBString("<ListID>") + this.is_item_qblistid + new Sybase.PowerBuilder.PBString("</ListID>") +
                        new Sybase.PowerBuilder.PBString("<IncludeRetElement >QuantityOnHand</IncludeRetElement>") +
                    new Sybase.PowerBuilder.PBString("</") + ls_type + new Sybase.PowerBuilder.PBString("Rq>") +
                new Sybase.PowerBuilder.PBString("</QBXMLMsgsRq>") +
            new Sybase.PowerBuilder.PBString("</QBXML>");
        ls_xpath = (new Sybase.PowerBuilder.PBString("/QBXML/QBXMLMsgsRs/") + ls_type) + new Sybase.PowerBuilder.PBString("Rs/*/QuantityOnHand");
        try
        {
            lo_rp = new QBXMLRP2Lib.RequestProcessor2Class();
            lo_rp.OpenConnection2(c__imdesktop.GetCurrentApplication().cappid.Value, c__imdesktop.GetCurrentApplication().cappname.Value, QBXMLRP2Lib.QBXMLRPConnectionType.localQBD);
            ls_ini = Sybase.PowerBuilder.Win.PBSystemFunctions.ProfileString(c__imdesktop.GetCurrentApplication().gs_ini_file, new Sybase.PowerBuilder.PBString("Application"), new Sybase.PowerBuilder.PBString("QBFile"), new Sybase.PowerBuilder.PBString(""));
            try
            {
                {
                    // The company file path comes from the ini file. If opening it raises a
                    // COMException, the session is retried with an empty file name.
                    ls_ticket = new Sybase.PowerBuilder.PBString(lo_rp.BeginSession(ls_ini.Value, QBXMLRP2Lib.QBFileMode.qbFileOpenDoNotCare));
                }
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                {
                    ls_ticket = new Sybase.PowerBuilder.PBString(lo_rp.BeginSession("", QBXMLRP2Lib.QBFileMode.qbFileOpenDoNotCare));
                }
            }
            ls_response = new Sybase.PowerBuilder.PBString(lo_rp.ProcessRequest(ls_ticket.Value, ls_msgset.Value));
            // The session and connection are closed before parsing, so an XML or path error below
            // leaves no open session behind.
            lo_rp.EndSession(ls_ticket.Value);
            lo_rp.CloseConnection();
            lo_xml = new System.Xml.XmlDocument();
            lo_xml.LoadXml(ls_response.Value);
            ls_result.SetNull();
            try
            {
                {
                    // When the path matches nothing, SelectSingleNode yields null and reading
                    // InnerText throws. The catch then reports the error and substitutes "0.00".
                    ls_result = new Sybase.PowerBuilder.PBString(lo_xml.SelectSingleNode(ls_xpath.Value).InnerText);
                }
            }
            catch (System.Exception ex)
            {
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), (new Sybase.PowerBuilder.PBString("Failed to retrieve information from the QuickBooks company file. Please re-open the QuickBooks company file ") + Sybase.PowerBuilder.Win.PBSystemFunctions.ProfileString(c__imdesktop.GetCurrentApplication().gs_ini_file, new Sybase.PowerBuilder.PBString("Application"), new Sybase.PowerBuilder.PBString("QBFile"), new Sybase.PowerBuilder.PBString(""))) + new Sybase.PowerBuilder.PBString("and check there are no opened QuickBooks dialog windows.") + new Sybase.PowerBuilder.PBString("\r\n ") + new Sybase.PowerBuilder.PBString(ex.Message) + new Sybase.PowerBuilder.PBString(" ") + new Sybase.PowerBuilder.PBString(ex.StackTrace) + new Sybase.PowerBuilder.PBString(" ") + new Sybase.PowerBuilder.PBString(ex.Source), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.kExclamation));
                    ls_result = new Sybase.PowerBuilder.PBString("0.00");
                }
            }
            if (!(bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_result).Value)
            {
                ldb_return = Sybase.PowerBuilder.PBSystemFunctions.Double(ls_result);
            }
        }
        catch (System.Exception ex)
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), (new Sybase.PowerBuilder.PBString("Failed to retrieve information from the QuickBooks company file. Please re-open the QuickBooks company file ") + Sybase.PowerBuilder.Win.PBSystemFunctions.ProfileString(c__imdesktop.GetCurrentApplication().gs_ini_file, new Sybase.PowerBuilder.PBString("Application"), new Sybase.PowerBuilder.PBString("QBFile"), new Sybase.PowerBuilder.PBString(""))) + new Sybase.PowerBuilder.PBString("and check there are no opened QuickBooks dialog windows.") + new Sybase.PowerBuilder.PBString("\r\n ") + new Sybase.PowerBuilder.PBString(ex.Message) + new Sybase.PowerBuilder.PBString(" ") + new Sybase.PowerBuilder.PBString(ex.StackTrace) + new Sybase.PowerBuilder.PBString(" ") + new Sybase.PowerBuilder.PBString(ex.Source), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.kExclamation));
        }
        return ldb_return;
    }
    /// <summary>
    /// Sums Inventory.QuantityOnHand from the local database for the rows key-joined to
    /// InventoryDetails with ListID equal to is_item_listid. Grouping by that single listid yields
    /// one row at most. The SQL text fragments surround the one bound input.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("uf_get_totalqohhf", new string[] {  }, Sybase.PowerBuilder.PBModifier.kPublic)]
    public virtual Sybase.PowerBuilder.PBDouble uf_get_totalqohhf()
    {
        Sybase.PowerBuilder.PBDouble ls_value = Sybase.PowerBuilder.PBDouble.DefaultValue;
        Sybase.PowerBuilder.IPBValue[] lv_output = new Sybase.PowerBuilder.IPBValue[]
        {
            ls_value
        };
        nint lnv_handle = Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis;
        var lo_statement = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select sum (DBA.Inventory.QuantityOnHand)    from inventorydetails key join Inventory    where InventoryDetails.listid = ", "    group by InventoryDetails.listid    " }, new Sybase.PowerBuilder.IPBValue[] { this.is_item_listid });
        var lo_select = new Sybase.PowerBuilder.DB.DBStatement(lo_statement, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
        var lv_input = new Sybase.PowerBuilder.IPBValue[] { this.is_item_listid };
        var lv_types = new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.kDouble };
        Sybase.PowerBuilder.DB.PBSQL.Select(lnv_handle, lo_select, lv_input, lv_output, lv_types, c__imdesktop.GetCurrentApplication().sqlca);
        // Select fills lv_output in place, so the result is read back from the array rather than
        // from ls_value.
        ls_value = (Sybase.PowerBuilder.PBDouble)lv_output[0];
        return ls_value;
    }
    /// <summary>
    /// True when ib_isquickbooksmlenabled is set, or when the new total parsed from st_totalnew
    /// differs from id_totalqbqoh. For example, id_totalqbqoh 18 and a label of "18.00" give false
    /// unless the flag is set. The comparison is exact, so any fractional difference counts.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("is_needadjustment", new string[] {  }, Sybase.PowerBuilder.PBModifier.kPublic)]
    public virtual Sybase.PowerBuilder.PBBoolean is_needadjustment()
    {
        Sybase.PowerBuilder.PBDouble ldb_newqoh = Sybase.PowerBuilder.PBDouble.DefaultValue;
        ldb_newqoh = Sybase.PowerBuilder.PBSystemFunctions.Double(this.st_totalnew.Text);
        if (this.ib_isquickbooksmlenabled | (this.id_totalqbqoh != ldb_newqoh))
        {
            return new Sybase.PowerBuilder.PBBoolean(true);
        }
        else
        {
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
    }
}
