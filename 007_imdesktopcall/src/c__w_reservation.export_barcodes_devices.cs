/*
 * Exports reservation data from the database to XML files in the folder held in is_path_to_export,
 * and rewrites device XML text. Each export method creates a PBDataStore, binds it to a DataWindow
 * object and to the application's sqlca transaction, retrieves, and writes the rows with SaveAs in
 * XML format to a file named by an application or instance string. Several methods pass the work
 * to uf_export_transaction and only chain its boolean results. All the export methods drive the
 * shared uo_progressctrl bar and status text, so they are meant to run one at a time.
 * uf_prepare_old_devices is separate: it takes a device XML string, strips certain child elements
 * from each device_row and makes sure OS and OSVersion exist.
 */
#pragma warning disable 1591

using System;
using Sybase.PowerBuilder;

public partial class c__w_reservation : c__uo_window
{
    /// <summary>
    /// Returns the rewritten XML as a string, or an empty string when anything fails, including
    /// input that LoadXml rejects. With no device_row elements, the document is written back with
    /// no changes.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("uf_prepare_old_devices", new string[] {"string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.UserFunction)]
    public virtual Sybase.PowerBuilder.PBString uf_prepare_old_devices(Sybase.PowerBuilder.PBString as_str)
    {
        // ll_index walks the device_row list from 0 to Count - 1. It is a PBLong, so the
        // comparison and increment use PowerBuilder arithmetic.
        Sybase.PowerBuilder.PBLong ll_index = Sybase.PowerBuilder.PBLong.DefaultValue;
        System.Xml.XmlDocument lxdoc_xmlout = null;
        System.Xml.XmlNodeList lxnl_nodelist = null;
        System.Xml.XmlNode lxn_node = null;
        System.Xml.XmlNode lxn_subnode = null;
        System.IO.StringWriter lsw_stringwriter = null;
        System.Xml.XmlTextWriter ltw_output = null;
        try
        {
            try
            {
                lxdoc_xmlout = new System.Xml.XmlDocument();
                // With no resolver, LoadXml does not fetch external resources such as DTDs or
                // external entities named in the input.
                lxdoc_xmlout.XmlResolver = null;
                // Malformed input throws an XmlException. None of the inner catches handles it, so
                // it goes straight to the outer catch and the method returns an empty string.
                lxdoc_xmlout.LoadXml((System.String)(as_str));
                // Matches device_row elements at any depth, in document order. The loop only
                // removes and appends children of these rows and never adds or removes a
                // device_row, so Count stays fixed while the index walks it.
                lxnl_nodelist = lxdoc_xmlout.GetElementsByTagName(new Sybase.PowerBuilder.PBString("device_row"));
                ll_index = new Sybase.PowerBuilder.PBInt(0);
                // Reads as index <= Count - 1. For three rows the index takes 0, 1 and 2. For zero
                // rows the body never runs.
                for (; ((bool)(ll_index <= lxnl_nodelist.Count - new Sybase.PowerBuilder.PBInt(1))); ll_index += new Sybase.PowerBuilder.PBInt(1))
                {
                    lxn_node = lxnl_nodelist.Item((System.Int32)(ll_index));
                    // A bare name in SelectSingleNode is a relative XPath step, so only the first
                    // direct child called reportfooter is found. If a row has two of them, the
                    // second one stays. Deeper descendants are never touched.
                    lxn_subnode = lxn_node.SelectSingleNode(new Sybase.PowerBuilder.PBString("reportfooter"));
                    // IsValid is false when nothing was found (null), so RemoveChild is only
                    // called on a node that exists and is a child of lxn_node.
                    if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsValid((System.Object)(lxn_subnode))))
                    {
                        lxn_node.RemoveChild(lxn_subnode);
                    }
                    // The four logo path elements and systemversion below follow the same
                    // find-first-child-then-remove pattern. Each removal is independent, so a row
                    // missing any of them simply skips that step.
                    lxn_subnode = lxn_node.SelectSingleNode(new Sybase.PowerBuilder.PBString("pathtologoondesktop"));
                    if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsValid((System.Object)(lxn_subnode))))
                    {
                        lxn_node.RemoveChild(lxn_subnode);
                    }
                    lxn_subnode = lxn_node.SelectSingleNode(new Sybase.PowerBuilder.PBString("pathtologoonhandheld"));
                    if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsValid((System.Object)(lxn_subnode))))
                    {
                        lxn_node.RemoveChild(lxn_subnode);
                    }
                    lxn_subnode = lxn_node.SelectSingleNode(new Sybase.PowerBuilder.PBString("pathtosmalllogoondesktop"));
                    if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsValid((System.Object)(lxn_subnode))))
                    {
                        lxn_node.RemoveChild(lxn_subnode);
                    }
                    lxn_subnode = lxn_node.SelectSingleNode(new Sybase.PowerBuilder.PBString("pathtosmalllogoonhandheld"));
                    if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsValid((System.Object)(lxn_subnode))))
                    {
                        lxn_node.RemoveChild(lxn_subnode);
                    }
                    lxn_subnode = lxn_node.SelectSingleNode(new Sybase.PowerBuilder.PBString("systemversion"));
                    if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsValid((System.Object)(lxn_subnode))))
                    {
                        lxn_node.RemoveChild(lxn_subnode);
                    }
                    // Unlike the removals, this step adds an element. A row with no OS child gets
                    // an empty <OS/> appended as its last child. An existing OS keeps its value
                    // and position.
                    lxn_subnode = lxn_node.SelectSingleNode(new Sybase.PowerBuilder.PBString("OS"));
                    if ((bool)(!Sybase.PowerBuilder.PBSystemFunctions.IsValid((System.Object)(lxn_subnode))))
                    {
                        lxn_node.AppendChild(lxdoc_xmlout.CreateElement(new Sybase.PowerBuilder.PBString("OS")));
                    }
                    // Same rule for OSVersion. When both are missing, the order is OS then
                    // OSVersion, because the OS step runs first. Example:
                    // <device_row><name>x</name></device_row> becomes
                    // <device_row><name>x</name><OS /><OSVersion /></device_row>.
                    lxn_subnode = lxn_node.SelectSingleNode(new Sybase.PowerBuilder.PBString("OSVersion"));
                    if ((bool)(!Sybase.PowerBuilder.PBSystemFunctions.IsValid((System.Object)(lxn_subnode))))
                    {
                        lxn_node.AppendChild(lxdoc_xmlout.CreateElement(new Sybase.PowerBuilder.PBString("OSVersion")));
                    }
                }
                // The modified document is serialized through an XmlTextWriter into an in-memory
                // StringWriter, and the StringWriter's text becomes the return value. Nothing is
                // written to disk here.
                lsw_stringwriter = new System.IO.StringWriter();
                ltw_output = new System.Xml.XmlTextWriter(lsw_stringwriter);
                lxdoc_xmlout.WriteTo(ltw_output);
                return new Sybase.PowerBuilder.PBString(lsw_stringwriter.ToString());
            }
            catch (System.DivideByZeroException exception_divzero)
            {
                // PBRuntimeError.Throw turns the .NET exception into a PowerBuilder runtime error.
                // The throw below it only runs if that call returns. Both end up in the outer
                // catch of this method.
                Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.DivideByZero);
                throw new System.Exception();
            }
            catch (System.NullReferenceException exception_nullobject)
            {
                Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NullObjectReference);
                throw new System.Exception();
            }
            catch (System.IndexOutOfRangeException exception_outofrange)
            {
                Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.OutOfRange);
                throw new System.Exception();
            }
        }
        catch (System.Exception rte_1)
        {
            // Every failure in the inner block, including the ones rethrown by the three catches
            // above, ends here. Callers therefore see an empty string instead of an exception and
            // must check for it.
            return new Sybase.PowerBuilder.PBString("");
        }
    }

    /// <summary>
    /// Writes all rows of d_barcode_reservation to the file named by gs_barcodexml. It returns true
    /// only when SaveAs reports 1. Any other SaveAs result shows a message box and returns false.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("uf_export_barcodes", new string[] {}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.UserFunction)]
    public virtual Sybase.PowerBuilder.PBBoolean uf_export_barcodes()
    {
        Sybase.PowerBuilder.PBString ls_path = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.Win.PBDataStore lds_data = null;
        // Builds the target path from the export folder, a backslash and the global file name. If
        // is_path_to_export already ends in a backslash, the path gets a doubled separator.
        ls_path = is_path_to_export + new Sybase.PowerBuilder.PBString(@"\") + c__imdesktop.GetCurrentApplication().gs_barcodexml;
        lds_data = CreateInstance<Sybase.PowerBuilder.Win.PBDataStore>();
        lds_data.DataObject = new Sybase.PowerBuilder.PBString(@"d_barcode_reservation");
        // Sets the bar's range to 0–2 and shows "Exporting " plus is_barcodes as the status,
        // before any database work starts.
        uo_progressctrl.hpb_progress.SetRange(new Sybase.PowerBuilder.PBInt(0), new Sybase.PowerBuilder.PBInt(2));
        uo_progressctrl.hpb_progress.OffsetPos(new Sybase.PowerBuilder.PBInt(0));
        uo_progressctrl.st_status.Text = new Sybase.PowerBuilder.PBString(@"Exporting ") + is_barcodes;
        // SetTransObject must come after DataObject is set, because it binds the transaction to
        // the DataWindow object that is current at that moment. Retrieve then reads through sqlca.
        lds_data.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
        // The value Retrieve returns is not used. A retrieve that yields zero rows still goes on
        // to SaveAs, which writes a file with no data rows.
        lds_data.Retrieve();
        uo_progressctrl.hpb_progress.StepIt();
        try
        {
            // The third argument to SaveAs is passed as true. The return value is compared with 1,
            // so only an exact 1 counts as success.
            if ((bool)(lds_data.SaveAs(ls_path, new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.XML), new Sybase.PowerBuilder.PBBoolean(true)) == new Sybase.PowerBuilder.PBInt(1)))
            {
                return new Sybase.PowerBuilder.PBBoolean(true);
            }
            else
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(@"Could not export"), new Sybase.PowerBuilder.PBString(@"Failed to export barcodes data, an internal error occured."), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
                return new Sybase.PowerBuilder.PBBoolean(false);
            }
        }
        catch (System.DivideByZeroException exception_divzero)
        {
            // These catches map divide-by-zero, null-reference and index errors to PowerBuilder
            // runtime errors. Unlike uf_prepare_old_devices, nothing here converts them into a
            // return value, so they reach the caller.
            Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.DivideByZero);
            throw new System.Exception();
        }
        catch (System.NullReferenceException exception_nullobject)
        {
            Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NullObjectReference);
            throw new System.Exception();
        }
        catch (System.IndexOutOfRangeException exception_outofrange)
        {
            Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.OutOfRange);
            throw new System.Exception();
        }
        finally
        {
            // Runs on every exit from the try, including both returns and the rethrows, so the
            // DataStore created above is destroyed once the save has been attempted.
            Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(lds_data);
        }
    }

    /// <summary>
    /// Same flow as uf_export_barcodes, but for d_bin_barcode_reservation and the file named by
    /// gs_binbarcodexml. The status text uses is_bin_barcodes, and the failure message names bin
    /// barcodes.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("uf_export_bin_barcodes", new string[] {}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.UserFunction)]
    public virtual Sybase.PowerBuilder.PBBoolean uf_export_bin_barcodes()
    {
        Sybase.PowerBuilder.Win.PBDataStore lds_data = null;
        lds_data = CreateInstance<Sybase.PowerBuilder.Win.PBDataStore>();
        lds_data.DataObject = new Sybase.PowerBuilder.PBString(@"d_bin_barcode_reservation");
        uo_progressctrl.hpb_progress.SetRange(new Sybase.PowerBuilder.PBInt(0), new Sybase.PowerBuilder.PBInt(2));
        uo_progressctrl.hpb_progress.OffsetPos(new Sybase.PowerBuilder.PBInt(0));
        uo_progressctrl.st_status.Text = new Sybase.PowerBuilder.PBString(@"Exporting ") + is_bin_barcodes;
        lds_data.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
        lds_data.Retrieve();
        uo_progressctrl.hpb_progress.StepIt();
        try
        {
            // The path is built inline here rather than kept in a local. Success again means
            // SaveAs returning exactly 1.
            if ((bool)(lds_data.SaveAs(is_path_to_export + new Sybase.PowerBuilder.PBString(@"\") + c__imdesktop.GetCurrentApplication().gs_binbarcodexml, new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.XML), new Sybase.PowerBuilder.PBBoolean(true)) == new Sybase.PowerBuilder.PBInt(1)))
            {
                return new Sybase.PowerBuilder.PBBoolean(true);
            }
            else
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(@"Could not export"), new Sybase.PowerBuilder.PBString(@"Failed to export bin barcodes data, an internal error occured."), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
                return new Sybase.PowerBuilder.PBBoolean(false);
            }
        }
        catch (System.DivideByZeroException exception_divzero)
        {
            Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.DivideByZero);
            throw new System.Exception();
        }
        catch (System.NullReferenceException exception_nullobject)
        {
            Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NullObjectReference);
            throw new System.Exception();
        }
        catch (System.IndexOutOfRangeException exception_outofrange)
        {
            Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.OutOfRange);
            throw new System.Exception();
        }
        finally
        {
            // Destroys the DataStore on every exit from the try, just as in uf_export_barcodes.
            Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(lds_data);
        }
    }

    /// <summary>
    /// Exports counting sessions and their items into two files, is_inventory_countingxml and
    /// is_inventory_counting_itemxml, through uf_export_transaction. The return value only reflects
    /// the first export. Once the header export succeeds, the method returns true even if the item
    /// export fails; that result only decides whether the bar steps a second time.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("uf_export_counting_sessions", new string[] {}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.UserFunction)]
    public virtual Sybase.PowerBuilder.PBBoolean uf_export_counting_sessions()
    {
        Sybase.PowerBuilder.PBString ls_path_counting = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_path_counting_item = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.Win.PBDataStore lds_data = null;
        Sybase.PowerBuilder.PBString ls_reason = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_filter = Sybase.PowerBuilder.PBString.DefaultValue;
        // Both target paths are built before any export runs, using instance strings rather than
        // the application globals used elsewhere.
        ls_path_counting = is_path_to_export + new Sybase.PowerBuilder.PBString(@"\") + is_inventory_countingxml;
        ls_path_counting_item = is_path_to_export + new Sybase.PowerBuilder.PBString(@"\") + is_inventory_counting_itemxml;
        // Sets the bar's range to 0–1 even though up to two StepIt calls can follow.
        uo_progressctrl.hpb_progress.SetRange(new Sybase.PowerBuilder.PBInt(0), new Sybase.PowerBuilder.PBInt(1));
        uo_progressctrl.hpb_progress.OffsetPos(new Sybase.PowerBuilder.PBInt(0));
        uo_progressctrl.st_status.Text = new Sybase.PowerBuilder.PBString(@"Exporting ") + is_counting_sessions;
        // lds_data is created here and passed by reference to both helper calls, so the helper may
        // replace it. The second call receives whatever object the first one left there.
        lds_data = CreateInstance<Sybase.PowerBuilder.Win.PBDataStore>();
        // The same ls_reason text and the same ls_filter expression go to both exports. The filter
        // string is handed to the helper as is.
        ls_reason = new Sybase.PowerBuilder.PBString("Not applied Counting Sessions");
        ls_filter = new Sybase.PowerBuilder.PBString("QBLoaded in ('N', 'S', 'M')");
        // The item export runs only after the header export succeeds, so a header failure leaves
        // no item file from this call.
        if ((bool)(this.uf_export_transaction_Sybase_PowerBuilder_Win_PBDataStore<Sybase.PowerBuilder.Win.PBDataStore>(ls_reason, new Sybase.PowerBuilder.PBString(@"d_inventory_counting_reservation"), ref lds_data, ls_path_counting, ls_filter)))
        {
            uo_progressctrl.hpb_progress.StepIt();
            if ((bool)(this.uf_export_transaction_Sybase_PowerBuilder_Win_PBDataStore<Sybase.PowerBuilder.Win.PBDataStore>(ls_reason, new Sybase.PowerBuilder.PBString(@"d_inventory_counting_item_reservation"), ref lds_data, ls_path_counting_item, ls_filter)))
            {
                uo_progressctrl.hpb_progress.StepIt();
            }
        }
        else
        {
            // Reached only when the first export fails.
            return new Sybase.PowerBuilder.PBBoolean(false);
        }
        return new Sybase.PowerBuilder.PBBoolean(true);
    }

    /// <summary>
    /// Exports d_qoh_reservation_desiredqoh to the file named by gs_qoh_desiredqoh_xml, using the
    /// same create, retrieve, SaveAs, destroy pattern as uf_export_barcodes.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("uf_export_desired_qoh", new string[] {}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.UserFunction)]
    public virtual Sybase.PowerBuilder.PBBoolean uf_export_desired_qoh()
    {
        Sybase.PowerBuilder.Win.PBDataStore lds_data = null;
        uo_progressctrl.hpb_progress.SetRange(new Sybase.PowerBuilder.PBInt(0), new Sybase.PowerBuilder.PBInt(2));
        uo_progressctrl.hpb_progress.OffsetPos(new Sybase.PowerBuilder.PBInt(0));
        uo_progressctrl.st_status.Text = new Sybase.PowerBuilder.PBString(@"Exporting ") + is_desired_qoh;
        lds_data = CreateInstance<Sybase.PowerBuilder.Win.PBDataStore>();
        lds_data.DataObject = new Sybase.PowerBuilder.PBString(@"d_qoh_reservation_desiredqoh");
        lds_data.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
        // As in the other single-file exports, the retrieve result is ignored, and StepIt runs
        // before the save is attempted.
        lds_data.Retrieve();
        uo_progressctrl.hpb_progress.StepIt();
        try
        {
            // Only a SaveAs result of exactly 1 returns true. Anything else shows the Desired QOH
            // message box and returns false.
            if ((bool)(lds_data.SaveAs(is_path_to_export + new Sybase.PowerBuilder.PBString(@"\") + c__imdesktop.GetCurrentApplication().gs_qoh_desiredqoh_xml, new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.XML), new Sybase.PowerBuilder.PBBoolean(true)) == new Sybase.PowerBuilder.PBInt(1)))
            {
                return new Sybase.PowerBuilder.PBBoolean(true);
            }
            else
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(@"Could not export"), new Sybase.PowerBuilder.PBString(@"Failed to export Desired QOH data, an internal error occured."), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
                return new Sybase.PowerBuilder.PBBoolean(false);
            }
        }
        catch (System.DivideByZeroException exception_divzero)
        {
            Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.DivideByZero);
            throw new System.Exception();
        }
        catch (System.NullReferenceException exception_nullobject)
        {
            Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NullObjectReference);
            throw new System.Exception();
        }
        catch (System.IndexOutOfRangeException exception_outofrange)
        {
            Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.OutOfRange);
            throw new System.Exception();
        }
        finally
        {
            // Destroys the DataStore whether the save succeeded, failed or threw.
            Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(lds_data);
        }
    }

    /// <summary>
    /// Runs up to seven uf_export_transaction calls in a fixed order, sharing one DataStore by
    /// reference. The chain stops at the first call that returns false. The method returns the
    /// result of the last call attempted.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("uf_export_device_user", new string[] {}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.UserFunction)]
    public virtual Sybase.PowerBuilder.PBBoolean uf_export_device_user()
    {
        Sybase.PowerBuilder.Win.PBDataStore lds_data = null;
        // Starts as true so that the chain below still runs when the ML-only export is skipped.
        Sybase.PowerBuilder.PBBoolean lb_xmlcreated = new Sybase.PowerBuilder.PBBoolean(true);
        // The range 0–7 matches one slot per possible export. The ML export does not step the bar,
        // so at most six steps are taken.
        uo_progressctrl.hpb_progress.SetRange(new Sybase.PowerBuilder.PBInt(0), new Sybase.PowerBuilder.PBInt(7));
        uo_progressctrl.hpb_progress.OffsetPos(new Sybase.PowerBuilder.PBInt(0));
        uo_progressctrl.st_status.Text = new Sybase.PowerBuilder.PBString(@"Exporting ") + is_device_user;
        lds_data = CreateInstance<Sybase.PowerBuilder.Win.PBDataStore>();
        // The inventory quantity export runs only when gs_torteniaversion is exactly "ML". Its
        // result seeds lb_xmlcreated for the rest of the chain.
        if ((bool)(c__imdesktop.GetCurrentApplication().gs_torteniaversion == new Sybase.PowerBuilder.PBString(@"ML")))
        {
            lb_xmlcreated = this.uf_export_transaction_Sybase_PowerBuilder_Win_PBDataStore<Sybase.PowerBuilder.Win.PBDataStore>(new Sybase.PowerBuilder.PBString(@"Quantity on Order, Quantity on Sales Order by location"), new Sybase.PowerBuilder.PBString(@"d_inventory_qty_reservation"), ref lds_data, is_path_to_export + new Sybase.PowerBuilder.PBString(@"\") + is_inventory_qtyxml, new Sybase.PowerBuilder.PBString(""));
        }
        if ((bool)(lb_xmlcreated))
        {
            // These calls pass an empty filter string, unlike uf_export_counting_sessions. StepIt
            // runs right after each call, whether or not that call succeeded. Example: with a
            // non-ML version, if the credit memo export fails, the bar steps once, the remaining
            // five exports are skipped, and the method returns false.
            lb_xmlcreated = this.uf_export_transaction_Sybase_PowerBuilder_Win_PBDataStore<Sybase.PowerBuilder.Win.PBDataStore>(new Sybase.PowerBuilder.PBString(@"Credit Memos"), new Sybase.PowerBuilder.PBString(@"d_creditmemo_reservation"), ref lds_data, is_path_to_export + new Sybase.PowerBuilder.PBString(@"\") + is_creditmemoxml, new Sybase.PowerBuilder.PBString(""));
            uo_progressctrl.hpb_progress.StepIt();
        }
        if ((bool)(lb_xmlcreated))
        {
            // Each later export checks lb_xmlcreated, so a failure anywhere skips all exports
            // after it. Files written before the failure stay on disk.
            lb_xmlcreated = this.uf_export_transaction_Sybase_PowerBuilder_Win_PBDataStore<Sybase.PowerBuilder.Win.PBDataStore>(new Sybase.PowerBuilder.PBString(@"Open Invoices"), new Sybase.PowerBuilder.PBString(@"d_invoice_reservation"), ref lds_data, is_path_to_export + new Sybase.PowerBuilder.PBString(@"\") + is_invoicexml, new Sybase.PowerBuilder.PBString(""));
            uo_progressctrl.hpb_progress.StepIt();
        }
        if ((bool)(lb_xmlcreated))
        {
            lb_xmlcreated = this.uf_export_transaction_Sybase_PowerBuilder_Win_PBDataStore<Sybase.PowerBuilder.Win.PBDataStore>(new Sybase.PowerBuilder.PBString(@"Item Receipts"), new Sybase.PowerBuilder.PBString(@"d_inventoryreceipt_reservation"), ref lds_data, is_path_to_export + new Sybase.PowerBuilder.PBString(@"\") + is_inventoryreceiptxml, new Sybase.PowerBuilder.PBString(""));
            uo_progressctrl.hpb_progress.StepIt();
        }
        if ((bool)(lb_xmlcreated))
        {
            lb_xmlcreated = this.uf_export_transaction_Sybase_PowerBuilder_Win_PBDataStore<Sybase.PowerBuilder.Win.PBDataStore>(new Sybase.PowerBuilder.PBString(@"Purchase Orders"), new Sybase.PowerBuilder.PBString(@"d_po_reservation"), ref lds_data, is_path_to_export + new Sybase.PowerBuilder.PBString(@"\") + is_poxml, new Sybase.PowerBuilder.PBString(""));
            uo_progressctrl.hpb_progress.StepIt();
        }
        if ((bool)(lb_xmlcreated))
        {
            lb_xmlcreated = this.uf_export_transaction_Sybase_PowerBuilder_Win_PBDataStore<Sybase.PowerBuilder.Win.PBDataStore>(new Sybase.PowerBuilder.PBString(@"Sales Receipt"), new Sybase.PowerBuilder.PBString(@"d_receipt_reservation"), ref lds_data, is_path_to_export + new Sybase.PowerBuilder.PBString(@"\") + is_receiptxml, new Sybase.PowerBuilder.PBString(""));
            uo_progressctrl.hpb_progress.StepIt();
        }
        if ((bool)(lb_xmlcreated))
        {
            lb_xmlcreated = this.uf_export_transaction_Sybase_PowerBuilder_Win_PBDataStore<Sybase.PowerBuilder.Win.PBDataStore>(new Sybase.PowerBuilder.PBString(@"Sales Order"), new Sybase.PowerBuilder.PBString(@"d_so_reservation"), ref lds_data, is_path_to_export + new Sybase.PowerBuilder.PBString(@"\") + is_soxml, new Sybase.PowerBuilder.PBString(""));
            uo_progressctrl.hpb_progress.StepIt();
        }
        // True only when every attempted export returned true.
        return lb_xmlcreated;
    }

    /// <summary>
    /// Exports devices, transaction prefixes and transaction numbering, and also locations when
    /// gf_getqbmultilocationmode returns false, all through one reused DataStore. The first failed
    /// SaveAs shows a message and returns false. Files written before it remain.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("uf_export_devices", new string[] {}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.UserFunction)]
    public virtual Sybase.PowerBuilder.PBBoolean uf_export_devices()
    {
        Sybase.PowerBuilder.Win.PBDataStore lds_data = null;
        // The range of 4 covers the three fixed exports plus the conditional location export. When
        // multi-location mode is on, only three steps are taken.
        uo_progressctrl.hpb_progress.SetRange(new Sybase.PowerBuilder.PBInt(0), new Sybase.PowerBuilder.PBInt(4));
        uo_progressctrl.hpb_progress.OffsetPos(new Sybase.PowerBuilder.PBInt(0));
        uo_progressctrl.st_status.Text = new Sybase.PowerBuilder.PBString(@"Exporting ") + is_devices;
        lds_data = CreateInstance<Sybase.PowerBuilder.Win.PBDataStore>();
        try
        {
            // The DataStore is reused by switching DataObject. SetTransObject is called again
            // after every switch because the binding belongs to the DataWindow object that is
            // current at the time.
            lds_data.DataObject = new Sybase.PowerBuilder.PBString(@"d_device_reservation");
            lds_data.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
            lds_data.Retrieve();
            // This check is the reverse of the one in the other methods: any result other than 1
            // is a failure, and a success falls through to the next export.
            if ((bool)(lds_data.SaveAs(is_path_to_export + new Sybase.PowerBuilder.PBString(@"\") + c__imdesktop.GetCurrentApplication().gs_devicexml, new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.XML), new Sybase.PowerBuilder.PBBoolean(true)) != new Sybase.PowerBuilder.PBInt(1)))
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(@"Could not export"), new Sybase.PowerBuilder.PBString(@"Failed to export devices data, an internal error occured."), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
                return new Sybase.PowerBuilder.PBBoolean(false);
            }
            // The bar steps only after a successful save, unlike the single-file exports, which
            // step before saving.
            uo_progressctrl.hpb_progress.StepIt();
            lds_data.DataObject = new Sybase.PowerBuilder.PBString(@"d_transprefix_reservation");
            lds_data.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
            lds_data.Retrieve();
            if ((bool)(lds_data.SaveAs(is_path_to_export + new Sybase.PowerBuilder.PBString(@"\") + c__imdesktop.GetCurrentApplication().gs_transprefixxml, new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.XML), new Sybase.PowerBuilder.PBBoolean(true)) != new Sybase.PowerBuilder.PBInt(1)))
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(@"Could not export"), new Sybase.PowerBuilder.PBString(@"Failed to export transprefix data, an internal error occured."), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
                return new Sybase.PowerBuilder.PBBoolean(false);
            }
            uo_progressctrl.hpb_progress.StepIt();
            lds_data.DataObject = new Sybase.PowerBuilder.PBString(@"d_tran_num_reservation");
            lds_data.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
            lds_data.Retrieve();
            if ((bool)(lds_data.SaveAs(is_path_to_export + new Sybase.PowerBuilder.PBString(@"\") + c__imdesktop.GetCurrentApplication().gs_tran_numbering_xml, new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.XML), new Sybase.PowerBuilder.PBBoolean(true)) != new Sybase.PowerBuilder.PBInt(1)))
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(@"Could not export"), new Sybase.PowerBuilder.PBString(@"Failed to export transaction numbering data, an internal error occured."), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
                return new Sybase.PowerBuilder.PBBoolean(false);
            }
            uo_progressctrl.hpb_progress.StepIt();
            // The location export runs only when gf_getqbmultilocationmode returns false.
            // Otherwise the method goes straight to the final true.
            if ((bool)(!c__gf_getqbmultilocationmode.gf_getqbmultilocationmode()))
            {
                lds_data.DataObject = new Sybase.PowerBuilder.PBString(@"d_location_reservation");
                lds_data.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
                lds_data.Retrieve();
                // Uses gs_locationxml as the file name. A failure here returns false after the
                // device, prefix and numbering files have already been written.
                if ((bool)(lds_data.SaveAs(is_path_to_export + new Sybase.PowerBuilder.PBString(@"\") + c__imdesktop.GetCurrentApplication().gs_locationxml, new Sybase.PowerBuilder.PBSaveAsTypeValue(Sybase.PowerBuilder.PBSaveAsType.XML), new Sybase.PowerBuilder.PBBoolean(true)) != new Sybase.PowerBuilder.PBInt(1)))
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(@"Could not export"), new Sybase.PowerBuilder.PBString(@"Failed to export devices data, an internal error occured."), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
                    return new Sybase.PowerBuilder.PBBoolean(false);
                }
                uo_progressctrl.hpb_progress.StepIt();
            }
        }
        catch (System.DivideByZeroException exception_divzero)
        {
            Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.DivideByZero);
            throw new System.Exception();
        }
        catch (System.NullReferenceException exception_nullobject)
        {
            Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NullObjectReference);
            throw new System.Exception();
        }
        catch (System.IndexOutOfRangeException exception_outofrange)
        {
            Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.OutOfRange);
            throw new System.Exception();
        }
        finally
        {
            // Destroys the shared DataStore on every exit, including each early false return,
            // before control leaves the method.
            Sybase.PowerBuilder.Win.PBSession.CurrentSession.DestroyObject(lds_data);
        }
        // Reached only after every save that ran has returned 1 and the finally block has
        // destroyed the DataStore.
        return new Sybase.PowerBuilder.PBBoolean(true);
    }
}
#pragma warning restore 1591
