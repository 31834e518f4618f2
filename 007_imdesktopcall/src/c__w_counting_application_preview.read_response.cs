/*
 * Records the transaction ID from a QBXML inventory-adjustment response on the local
 * InventoryAdjustment rows, and sets up and tears down the window's controls. Two readers do the
 * work: uf_read_response finds the TxnID by searching plain text, and uf_read_response_xml loads
 * the response as XML and also stores each returned line ID. Both readers take the reference
 * number from row 1 of dw_header and the adjustment ID list from st_parameters.adjustment_ids.
 * Both run the same two-statement update through the application's sqlca. Every text value that
 * goes into that SQL passes through SqlQuote first.
 */
using System;
using System.Xml;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__w_counting_application_preview : PBWindow {
    /// <summary>
    /// Finds the TxnID by text search alone, with no XML parser, and returns 0 after the update
    /// succeeds or -1 on any failure. For the input
    /// "&lt;InventoryAdjustmentRet&gt;&lt;TxnID&gt;12-AB&lt;/TxnID&gt;&lt;/InventoryAdjustmentRet&gt;",
    /// the steps below reduce the text to "12-AB".
    /// </summary>
    [PBFunction("uf_read_response", new string[] { "string" }, PBModifier.NONE, PBFunctionType.OBJECT_FUNCTION)]
    public virtual PBInt uf_read_response(PBString as_xml_string)
    {
        PBLong ll_pos = PBLong.DefaultValue;
        PBLong ll_start = PBLong.DefaultValue;
        PBString ls_refnumber = PBString.DefaultValue;
        PBString ls_text = PBString.DefaultValue;
        PBString ls_txn_tag = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBString ls_ret_tag = PBString.DefaultValue;
        if (PBSystemFunctions.IsNull(as_xml_string) == true)
        {
            return (PBInt) (-1);
        }
        // Trimming happens before the empty check, so input made only of whitespace is rejected
        // like an empty string.
        as_xml_string = PBSystemFunctions.Trim(as_xml_string);
        if (as_xml_string == ((PBString) ""))
        {
            return (PBInt) (-1);
        }
        ls_ret_tag = ((PBString) "InventoryAdjustmentRet");
        ls_txn_tag = ((PBString) "TxnID");
        // Pos is 1-based and returns 0 when the tag is absent. In the example it finds the opening
        // tag name at 2.
        ll_pos = PBSystemFunctions.Pos(as_xml_string, ls_ret_tag);
        if (ll_pos <= (PBInt) (0))
        {
            return (PBInt) (-1);
        }
        // Moves past the 22-character tag name and its '>': 2 + 22 + 1 = 25.
        ll_start = ll_pos + PBSystemFunctions.Len(ls_ret_tag) + (PBInt) (1);
        // Gives up if fewer characters remain than a closing tag would need.
        if (ll_start + PBSystemFunctions.Len(ls_ret_tag) + (PBInt) (1) > PBSystemFunctions.Len(as_xml_string))
        {
            return (PBInt) (-1);
        }
        // Keeps everything after position 25, so the example text becomes
        // "TxnID>12-AB</TxnID></InventoryAdjustmentRet>".
        ls_text = PBSystemFunctions.Right(as_xml_string, PBSystemFunctions.Len(as_xml_string) - ll_start);
        ll_pos = PBSystemFunctions.Pos(ls_text, ls_ret_tag);
        // The second match is the closing tag. Subtracting 3 steps back over "</" and converts the
        // 1-based position into a length, so the Left call keeps only what comes before "</".
        if (ll_pos - (PBInt) (3) <= (PBInt) (0))
        {
            return (PBInt) (-1);
        }
        ls_text = PBSystemFunctions.Left(ls_text, ll_pos - (PBInt) (3));
        ll_pos = PBSystemFunctions.Pos(ls_text, ls_txn_tag);
        if (ll_pos + (PBInt) (1) <= (PBInt) (0))
        {
            return (PBInt) (-1);
        }
        // The example finds TxnID at 1, so ll_start is 6. The Right call then drops "TxnID>" and
        // leaves "12-AB</TxnID>...".
        ll_start = ll_pos + PBSystemFunctions.Len(ls_txn_tag);
        if (ll_start + PBSystemFunctions.Len(ls_txn_tag) > PBSystemFunctions.Len(ls_text))
        {
            return (PBInt) (-1);
        }
        ls_text = PBSystemFunctions.Right(ls_text, PBSystemFunctions.Len(ls_text) - ll_start);
        // The closing "TxnID" sits at 8, and Left(text, 8 - 3) keeps "12-AB", the transaction ID.
        ll_pos = PBSystemFunctions.Pos(ls_text, ls_txn_tag);
        if (ll_pos - (PBInt) (3) <= (PBInt) (0))
        {
            return (PBInt) (-1);
        }
        ls_text = PBSystemFunctions.Left(ls_text, ll_pos - (PBInt) (3));
        // Takes the reference number from the first header row. A null value becomes an empty
        // string so that the concatenation below does not produce a null string.
        ls_refnumber = this.dw_header.GetItemString((PBInt) (1), (PBString) "refnumber", PBDWBufferValue.PRIMARY, false);
        if (PBSystemFunctions.IsNull(ls_refnumber) == true)
        {
            ls_refnumber = ((PBString) "");
        }
        ls_refnumber = PBSystemFunctions.Trim(ls_refnumber);
        // Runs two statements in one batch. The first stores the TxnID and reference number on the
        // listed adjustments with QBLoaded 'Y'. The second moves those with QBLoaded 'M' to 'S'.
        // adjustment_ids is added directly after "in", so it must already be a parenthesized SQL
        // list.
        ls_sql = ((PBString) "update InventoryAdjustment set QBListID = '") + SqlQuote(ls_text) + ((PBString) "',  RefNumber = '") + SqlQuote(ls_refnumber) + ((PBString) "', ") + ((PBString) "TimeCreated = current timestamp, TimeModified = current timestamp ") + ((PBString) "where ListID in ") + this.st_parameters.adjustment_ids + ((PBString) "and QBLoaded = 'Y';") + ((PBString) "update InventoryAdjustment set QBLoaded = 'S'") + ((PBString) "where ListID in ") + this.st_parameters.adjustment_ids + ((PBString) "and QBLoaded = 'M';");
        PBSQL.ExecuteDynamically1(PBSession.CurrentSession.rtthis, ls_sql.Value, c__imdesktop.GetCurrentApplication().sqlca);
        // A nonzero SQLCode shows the database error text to the user and returns -1.
        if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != (PBInt) (0))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((PBString) "SQL error", c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
            return (PBInt) (-1);
        }
        return (PBInt) (0);
    }

    /// <summary>
    /// Reads the response as an XML document. It applies the same header update as
    /// uf_read_response, then writes each returned TxnLineID to the matching
    /// InventoryAdjustmentItem rows. It returns 0 on success and -1 on an SQL error or a PB
    /// null-object error.
    /// </summary>
    [PBFunction("uf_read_response_xml", new string[] { "string" }, PBModifier.NONE, PBFunctionType.OBJECT_FUNCTION)]
    public virtual PBInt uf_read_response_xml(PBString as_xml_string)
    {
        PBString ls_txn_id = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBString ls_item_id = PBString.DefaultValue;
        PBLong ll_index = PBLong.DefaultValue;
        PBString ls_line_id = PBString.DefaultValue;
        PBString ls_refnumber = PBString.DefaultValue;
        XmlDocument lx_document = null;
        XmlNode lx_ret_node = null;
        XmlNodeList lx_lines = null;
        XmlNode lx_line = null;
        PBString ls_location_id = PBString.DefaultValue;
        try
        {
            try
            {
                lx_document = new XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities that the
                // response refers to. Malformed XML raises XmlException, which no handler here
                // catches.
                lx_document.XmlResolver = null;
                lx_document.LoadXml((string) as_xml_string);
                // If the Ret node or its TxnID child is missing, SelectSingleNode returns null.
                // The dereference then raises NullReferenceException, which the inner handler
                // maps.
                lx_ret_node = lx_document.SelectSingleNode("/QBXML/QBXMLMsgsRs/InventoryAdjustmentAddRs/InventoryAdjustmentRet");
                ls_txn_id = ((PBString) lx_ret_node.SelectSingleNode("TxnID").InnerText);
                ls_refnumber = this.dw_header.GetItemString((PBInt) (1), (PBString) "refnumber", PBDWBufferValue.PRIMARY, false);
                if (PBSystemFunctions.IsNull(ls_refnumber) == true)
                {
                    ls_refnumber = ((PBString) "");
                }
                ls_refnumber = PBSystemFunctions.Trim(ls_refnumber);
                // Same statement pair as in uf_read_response, but with spaces before each "and",
                // so adjustment_ids need not end in a separator.
                ls_sql = ((PBString) "update InventoryAdjustment set QBListID = '") + SqlQuote(ls_txn_id) + ((PBString) "',  RefNumber = '") + SqlQuote(ls_refnumber) + ((PBString) "', ") + ((PBString) "TimeCreated = current timestamp, TimeModified = current timestamp ") + ((PBString) "where ListID in ") + this.st_parameters.adjustment_ids + ((PBString) " and QBLoaded = 'Y';");
                ls_sql = ls_sql + ((PBString) " update InventoryAdjustment set QBLoaded = 'S'") + ((PBString) " where ListID in ") + this.st_parameters.adjustment_ids + ((PBString) " and QBLoaded = 'M';");
                PBSQL.ExecuteDynamically1(PBSession.CurrentSession.rtthis, ls_sql.Value, c__imdesktop.GetCurrentApplication().sqlca);
                if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != (PBInt) (0))
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((PBString) "SQL error", c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
                    return (PBInt) (-1);
                }
                // When there are no line elements, Count is 0, the loop never runs, and the method
                // returns 0 after the header update alone.
                lx_lines = lx_document.SelectNodes("/QBXML/QBXMLMsgsRs/InventoryAdjustmentAddRs/InventoryAdjustmentRet/InventoryAdjustmentLineRet");
                for (ll_index = (PBLong) 0; ll_index <= (PBLong) lx_lines.Count - (PBLong) 1; ll_index = ll_index + (PBLong) 1)
                {
                    lx_line = lx_lines.Item((int) (ll_index));
                    // The item ID is the inner text of the first child node under ItemRef, so the
                    // order of children in the response matters.
                    ls_item_id = ((PBString) lx_line.SelectSingleNode("ItemRef").ChildNodes[0].InnerText);
                    ls_line_id = ((PBString) lx_line.SelectSingleNode("TxnLineID").InnerText);
                    // With bin tracking on, an item line is matched by both item and locatorId.
                    // Without it, the line ID goes to every row of that item within the listed
                    // adjustments that have QBLoaded 'Y'.
                    if (this.ib_qbtrackbinlocations == true)
                    {
                        ls_location_id = ((PBString) lx_line.SelectSingleNode("InventorySiteLocationRef").ChildNodes[0].InnerText);
                        // is_list_id is inserted raw inside the subselect's parentheses and must
                        // itself be a parenthesized list.
                        ls_sql = ((PBString) "update InventoryAdjustmentItem set QBLineID = '") + SqlQuote(ls_line_id) + ((PBString) "' ") + ((PBString) "where InventoryAdjustment in (select ListID from InventoryAdjustment where InventoryAdjustment.QBLoaded = 'Y' and InventoryAdjustment.ListID in ") + this.is_list_id + ((PBString) ") and InventoryItem = '") + SqlQuote(ls_item_id) + ((PBString) "' and locatorId = '") + SqlQuote(ls_location_id) + ((PBString) "';");
                    }
                    else
                    {
                        ls_sql = ((PBString) "update InventoryAdjustmentItem set QBLineID = '") + SqlQuote(ls_line_id) + ((PBString) "' ") + ((PBString) "where InventoryAdjustment in (select ListID from InventoryAdjustment where InventoryAdjustment.QBLoaded = 'Y' and InventoryAdjustment.ListID in ") + this.is_list_id + ((PBString) ") and InventoryItem = '") + SqlQuote(ls_item_id) + ((PBString) "';");
                    }
                    PBSQL.ExecuteDynamically1(PBSession.CurrentSession.rtthis, ls_sql.Value, c__imdesktop.GetCurrentApplication().sqlca);
                    // A failing line stops the loop and returns -1. The header update and the
                    // earlier line updates have already run by this point.
                    if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != (PBInt) (0))
                    {
                        Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((PBString) "SQL error", c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
                        return (PBInt) (-1);
                    }
                }
            }
            catch (System.DivideByZeroException) 
            {
                PBRuntimeError.Throw(RuntimeErrorCode.DIVIDE_BY_ZERO);
                throw new System.Exception();
            }
            catch (System.NullReferenceException) 
            {
                PBRuntimeError.Throw(RuntimeErrorCode.NULL_OBJECT_REFERENCE);
                throw new System.Exception();
            }
            catch (System.IndexOutOfRangeException) 
            {
                PBRuntimeError.Throw(RuntimeErrorCode.ARRAY_BOUNDS_EXCEEDED);
                throw new System.Exception();
            }
        }
        catch (PBNullObjectErrorE ex)
        {
            System.Exception ex_local = ex.E;
            return (PBInt) (-1);
        }
        return (PBInt) (0);
    }

    /// <summary>
    /// Escapes text for use inside single-quoted SQL literals by doubling each quote, so "A'B"
    /// becomes "A''B". A PBString whose Value is null is returned unchanged.
    /// </summary>
    private static PBString SqlQuote(PBString value)
    {
        string text = value.Value;
        if (text == null)
        {
            return value;
        }
        return (PBString) text.Replace("'", "''");
    }

    /// <summary>
    /// Creates the seven child controls and registers them in the window's 1-based Control array.
    /// Their order in the array matches their creation order.
    /// </summary>
    [PBEvent("create")]
    public override void create()
    {
        this.dw_bins = (c__w_counting_application_preview.c__dw_bins) this.CreateInstance(this, "c__dw_bins");
        this.cbx_selectall = (c__w_counting_application_preview.c__cbx_selectall) this.CreateInstance(this, "c__cbx_selectall");
        this.uo_progressctl = (c__w_counting_application_preview.c__uo_progressctl) this.CreateInstance(this, "c__uo_progressctl");
        this.dw_details = (c__w_counting_application_preview.c__dw_details) this.CreateInstance(this, "c__dw_details");
        this.cb_cancel = (c__w_counting_application_preview.c__cb_cancel) this.CreateInstance(this, "c__cb_cancel");
        this.cb_save = (c__w_counting_application_preview.c__cb_save) this.CreateInstance(this, "c__cb_save");
        this.dw_header = (c__w_counting_application_preview.c__dw_header) this.CreateInstance(this, "c__dw_header");
        this.Control.AssignFrom((PBArray) new PBBoundedArray(typeof (PBDragObject), new PBArray.ArrayBounds(new int[] { 1, 7 }), new PBDragObject[] { this.dw_bins, this.cbx_selectall, this.uo_progressctl, this.dw_details, this.cb_cancel, this.cb_save, this.dw_header }));
    }

    /// <summary>
    /// Releases each child control created in create through the current session.
    /// </summary>
    [PBEvent("destroy")]
    public override void destroy()
    {
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.dw_bins);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.cbx_selectall);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.uo_progressctl);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.dw_details);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.cb_cancel);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.cb_save);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(this.dw_header);
    }

    /// <summary>
    /// Sets the window icon to main.ico in the executable's directory and hides the window. The
    /// remaining setup is posted to ue_postopen, so it runs after open has returned. Returns 0.
    /// </summary>
    [PBEventToken(PBEventTokens.EXTENDED)]
    [PBEvent("open")]
    public override PBLong open()
    {
        PBString ls_icon = new PBString("main.ico");
        // The path built here replaces the initial "main.ico" value before it is used.
        ls_icon = ((PBString) System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath)) + ((PBString) "\\main.ico");
        this.Icon = (PBString) ls_icon;
        this.Visible = (PBBoolean) false;
        PBSession.CurrentSession.PostMethod(this, "ue_postopen", new PBArgument[0]);
        return (PBLong) 0;
    }

    [PBVariable(VariableTypeKind.INSTANCE, "is_adjustment_account_id", null, "w_counting_application_preview", null, null, PBModifier.NONE, "")]
    public PBString is_adjustment_account_id = PBString.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "is_adjustment_account_name", null, "w_counting_application_preview", null, null, PBModifier.NONE, "")]
    public PBString is_adjustment_account_name = PBString.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "is_location_name", null, "w_counting_application_preview", null, null, PBModifier.NONE, "")]
    public PBString is_location_name = PBString.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "il_location_id", null, "w_counting_application_preview", null, null, PBModifier.NONE, "")]
    public PBLong il_location_id = PBLong.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "ib_ismain", null, "w_counting_application_preview", false, typeof (PBBoolean), PBModifier.NONE, "ib_ismain = false")]
    public PBBoolean ib_ismain = (PBBoolean) false;
    [PBVariable(VariableTypeKind.INSTANCE, "qb_location_id", null, "w_counting_application_preview", null, null, PBModifier.NONE, "")]
    public PBString qb_location_id = PBString.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "is_user_name", null, "w_counting_application_preview", null, null, PBModifier.NONE, "")]
    public PBString is_user_name = PBString.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "is_refnumber", null, "w_counting_application_preview", null, null, PBModifier.NONE, "")]
    public PBString is_refnumber = PBString.DefaultValue;
    /// <summary>
    /// Created when the window instance is created. Its adjustment_ids string selects which
    /// InventoryAdjustment rows both response readers update.
    /// </summary>
    [PBVariable(VariableTypeKind.INSTANCE, "st_parameters", null, "w_counting_application_preview", null, null, PBModifier.NONE, "")]
    public c__st_param st_parameters = (c__st_param) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__st_param));
    [PBVariable(VariableTypeKind.INSTANCE, "ib_isquickbooksmlenabled", null, "w_counting_application_preview", false, typeof (PBBoolean), PBModifier.NONE, "ib_isquickbooksmlenabled = false")]
    public PBBoolean ib_isquickbooksmlenabled = (PBBoolean) false;
    /// <summary>
    /// A parenthesized ListID list used only by the line-level update in uf_read_response_xml.
    /// </summary>
    [PBVariable(VariableTypeKind.INSTANCE, "is_list_id", null, "w_counting_application_preview", null, null, PBModifier.NONE, "")]
    public PBString is_list_id = PBString.DefaultValue;
    /// <summary>
    /// Decides whether line updates also match on the bin location taken from
    /// InventorySiteLocationRef.
    /// </summary>
    [PBVariable(VariableTypeKind.INSTANCE, "ib_qbtrackbinlocations", null, "w_counting_application_preview", null, null, PBModifier.NONE, "")]
    public PBBoolean ib_qbtrackbinlocations = PBBoolean.DefaultValue;

    public c__w_counting_application_preview()
    {
        _init();
    }
}
