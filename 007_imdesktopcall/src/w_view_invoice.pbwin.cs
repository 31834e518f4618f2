/*
 * Shows one transaction (sales receipt, invoice, transfer, sales order, item receipt or credit
 * memo) in a DataWindow, lets the user print it, and removes temporary image files on close. The
 * open event reads a list ID and a mode string from the parameter object passed in the
 * application's message, sets the title, and posts ue_postopen. ue_postopen then picks the
 * DataWindow layout from the mode, retrieves rows for the list ID and, for receipts and invoices,
 * writes the stored signature image to a file the layout can show. The Print and Close buttons and
 * the close event rely on the mode field and the image files that this path leaves behind.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using System.IO;
using System.Windows.Forms;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

[PBGroup("w_view_invoice", PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
[PBFieldInfoCollection(new object[] { "Width", 3689, typeof(PBInt), "Height", 2752, typeof(PBInt), "TitleBar", true, typeof(PBBoolean), "Title", "View Invoice", typeof(PBString), "ControlMenu", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong), "Icon", "AppIcon!", typeof(PBString), "Center", true, typeof(PBBoolean) })]
public partial class c__w_view_invoice : PBWindow
{
    // The DataWindow that fills most of the window; ue_postopen swaps its DataObject per mode
    // before any data is retrieved.
    [PBFieldInfoCollection(new object[] { "X", 59, typeof(PBInt), "Y", 64, typeof(PBInt), "Width", 3575, typeof(PBInt), "Height", 2408, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "Title", "none", typeof(PBString), "VScrollBar", true, typeof(PBBoolean) })]
    public class c__dw_list : c__uo_datawindow
    {
        // Sets the same geometry and flags as the attribute above, and calls OnInitialUpdate only
        // after every property is assigned.
        private void _init()
        {
            X = 59;
            Y = 64;
            Width = 3575;
            Height = 2408;
            TabOrder = 10;
            Title = "none";
            VScrollBar = PBBoolean.True;
            BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
            OnInitialUpdate();
        }

        public c__dw_list()
        {
            _init();
        }
    }

    // Filled in open from the parameter's list_id; it is the only retrieval argument for dw_list
    // and the key for the signature lookup.
    [PBVariable(VariableTypeKind.InstanceVariable, "is_transaction_listid", null, "w_view_invoice", null, null, PBModifier.Public, "")]
    public PBString is_transaction_listid = PBString.DefaultValue;
    // Filled in open from the parameter's mode; seven literal values are recognised
    // ("SalesReceipt", "Invoice", "Transfer;Receive", "Transfer;Fill", "SalesOrder",
    // "ItemReceipt", "CreditMemo"), and each switch in this window branches on the same strings.
    [PBVariable(VariableTypeKind.InstanceVariable, "is_mode", null, "w_view_invoice", null, null, PBModifier.Public, "")]
    public PBString is_mode = PBString.DefaultValue;

    public c__w_view_invoice()
    {
        _init();
    }

    // Hidden picture control whose only use here is as an argument to gf_preview when a report
    // preview is shown.
    [PBFieldInfoCollection(new object[] { "Visible", false, typeof(PBBoolean), "OriginalSize", true, typeof(PBBoolean), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__p_1 : PBPicture
    {
        private void _init()
        {
            Visible = PBBoolean.False;
            OriginalSize = PBBoolean.True;
            FocusRectangle = PBBoolean.False;
            OnInitialUpdate();
        }

        public c__p_1()
        {
            _init();
        }
    }

    // Close button; its clicked handler is attached in _init below.
    [PBFieldInfoCollection(new object[] { "X", 2034, typeof(PBInt), "Y", 2516, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Close", typeof(PBString) })]
    public class c__cb_close : PBCommandButton
    {
        private void _init()
        {
            X = 2034;
            Y = 2516;
            Width = 402;
            Height = 112;
            TabOrder = 30;
            TextSize = -10;
            Weight = 400;
            FontCharSet = new PBFontCharSetValue(PBFontCharSet.FontCharSetRussian);
            FontPitch = new PBFontPitchValue(PBFontPitch.FontPitchVariable);
            FontFamily = new PBFontFamilyValue(PBFontFamily.FontFamilySwiss);
            FaceName = "Tahoma";
            Text = "Close";
            ClickedEvent += clicked;
            OnInitialUpdate();
        }

        public c__cb_close()
        {
            _init();
        }

        [PBEvent("clicked")]
        [PBEventToken(PBEventTokens.EVENT_CLICKED)]
        public override PBLong clicked()
        {
            PBLong li_rtn = PBLong.DefaultValue;
            // Deletes sign.bmp before closing; the window's close event removes it again along
            // with sign.png and the logo files, so a missing file is simply skipped.
            if (PBSystemFunctions.FileExists("sign.bmp"))
            {
                PBSystemFunctions.FileDelete("sign.bmp");
            }
            // Parent is the window, so closing it also runs the window's close event.
            PBSystemFunctions.Close(((c__w_view_invoice)Parent));
            return new PBLong(0);
        }
    }

    [PBFieldInfoCollection(new object[] { "X", 1243, typeof(PBInt), "Y", 2516, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Print", typeof(PBString) })]
    public class c__cb_print : PBCommandButton
    {
        private void _init()
        {
            X = 1243;
            Y = 2516;
            Width = 402;
            Height = 112;
            TabOrder = 20;
            TextSize = -10;
            Weight = 400;
            FontCharSet = new PBFontCharSetValue(PBFontCharSet.FontCharSetRussian);
            FontPitch = new PBFontPitchValue(PBFontPitch.FontPitchVariable);
            FontFamily = new PBFontFamilyValue(PBFontFamily.FontFamilySwiss);
            FaceName = "Tahoma";
            Text = "Print";
            ClickedEvent += clicked;
            OnInitialUpdate();
        }

        public c__cb_print()
        {
            _init();
        }

        [PBEvent("clicked")]
        [PBEventToken(PBEventTokens.EVENT_CLICKED)]
        public override PBLong clicked()
        {
            PBLong ll_found = PBLong.DefaultValue;
            PBLong printjob = PBLong.DefaultValue;
            PBLong ll_rtn = PBLong.DefaultValue;
            // An empty DataWindow (zero rows) stops here with a warning, before any print job is
            // opened.
            ll_found = ((c__w_view_invoice)Parent).dw_list.RowCount();
            if (ll_found < 1)
            {
                PBSystemFunctions.MessageBox("Warning", "There is no data to print");
                return new PBLong(0);
            }
            // The mode only chooses the print job's name; both transfer modes share "Transfer". A
            // mode outside the seven cases leaves printjob at its default value.
            switch (((c__w_view_invoice)Parent).is_mode.ToString())
            {
                case "SalesReceipt":
                    printjob = Sybase.PowerBuilder.PBSystemFunctions.PrintOpen("Sales Receipt", PBBoolean.True);
                    break;
                case "Invoice":
                    printjob = Sybase.PowerBuilder.PBSystemFunctions.PrintOpen("Invoice", PBBoolean.True);
                    break;
                case "Transfer;Receive":
                    printjob = Sybase.PowerBuilder.PBSystemFunctions.PrintOpen("Transfer", PBBoolean.True);
                    break;
                case "Transfer;Fill":
                    printjob = Sybase.PowerBuilder.PBSystemFunctions.PrintOpen("Transfer", PBBoolean.True);
                    break;
                case "SalesOrder":
                    printjob = Sybase.PowerBuilder.PBSystemFunctions.PrintOpen("Sales Order", PBBoolean.True);
                    break;
                case "ItemReceipt":
                    printjob = Sybase.PowerBuilder.PBSystemFunctions.PrintOpen("Item Receipt", PBBoolean.True);
                    break;
                case "CreditMemo":
                    printjob = Sybase.PowerBuilder.PBSystemFunctions.PrintOpen("Credit Memo", PBBoolean.True);
                    break;
            }
            // A negative job number means no job was opened, so the method returns without
            // printing or calling PrintClose.
            if (printjob < 0)
            {
                return new PBLong(0);
            }
            // The print result is stored in ll_found but not checked; the job is closed either
            // way.
            ll_found = PBSystemFunctions.PrintDataWindow(printjob, ((c__w_view_invoice)Parent).dw_list);
            Sybase.PowerBuilder.PBSystemFunctions.PrintClose(printjob);
            return new PBLong(0);
        }
    }

    // Runs after open has returned, because open posts it; it does the slower work of choosing a
    // layout, retrieving data and loading the signature image.
    [PBEvent("ue_postopen")]
    public virtual void ue_postopen()
    {
        PBBlob img_file = PBBlob.DefaultValue;
        PBInt fileno = PBInt.DefaultValue;
        // Starts at 1, and only gf_getreportpreviewparameters can change it, through its ref
        // argument; modes that never call it (transfers, item receipts, credit memos, and invoices
        // in the CV or Maximus format) are never previewed.
        PBInt Preview = new PBInt(1);
        PBString Report = PBString.DefaultValue;
        PBString ReportDesc = PBString.DefaultValue;
        PBString imgext = PBString.DefaultValue;
        PBString ls_invoice_format = PBString.DefaultValue;
        // Redraw stays off while DataObject is swapped and rows are retrieved, and is turned back
        // on at the end of the layout steps.
        dw_list.SetRedraw(PBBoolean.False);
        switch (is_mode.ToString())
        {
            case "SalesReceipt":
                dw_list.DataObject = "d_view_sales_receipt";
                // Asks for the "Sales Receipt" settings with "Letter"; if Preview comes back 0,
                // ReportDesc replaces the default layout and Report is passed to gf_preview later.
                c__gf_getreportpreviewparameters.gf_getreportpreviewparameters(new PBString("Sales Receipt"), new PBString("Letter"), ref Preview, ref Report, ref ReportDesc);
                if (Preview == 0)
                {
                    dw_list.DataObject = ReportDesc;
                }
                break;
            case "Invoice":
                // The application's version string "SL" picks d_view_invoice, any other value
                // picks d_view_invoice_ml; the invoice format read next can still replace this
                // choice.
                if (c__imdesktop.GetCurrentApplication().gs_torteniaversion.ToString() == "SL")
                {
                    dw_list.DataObject = "d_view_invoice";
                }
                else
                {
                    dw_list.DataObject = "d_view_invoice_ml";
                }
                // Reads the Value of the Config row named Invoice.Format into ls_invoice_format;
                // isnull turns a null value into an empty string, and the result is copied back
                // from the parameter array after the select.
                IPBValue[] _params_ll_rtn = { ls_invoice_format };
                var _sqlExec_ll_rtn =
                    new DBStatement(
                        new string[] { "select isnull (\"Value\",\'\')    from \"Config\"    WHERE \"Name\" =\'Invoice.Format\' " },
                        (IPBValue[]) null);
                DBStatement _Statement_ll_rtn = (new DBStatement(_sqlExec_ll_rtn,
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }));
                PBSQL.Select(((PBSessionBase) PBSession.CurrentSession).rtthis, _Statement_ll_rtn, null, _params_ll_rtn,
                    new PBDataType[] { PBDataType.String },
                    (PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
                ls_invoice_format = (PBString) _params_ll_rtn[0];
                // "CV" and "Maximus" pick fixed layouts; any other value, including an empty one,
                // falls through to the invoice preview settings.
                switch (ls_invoice_format.ToString())
                {
                    case "CV":
                        dw_list.DataObject = "d_invoice_cv";
                        break;
                    case "Maximus":
                        dw_list.DataObject = "d_invoice_maximus";
                        break;
                    default:
                        c__gf_getreportpreviewparameters.gf_getreportpreviewparameters(new PBString("Invoice"), new PBString("Letter"), ref Preview, ref Report, ref ReportDesc);
                        if (Preview == 0)
                        {
                            dw_list.DataObject = ReportDesc;
                        }
                        break;
                }
                break;
            case "Transfer;Receive":
                // When bin locations are tracked, the bins variant of the receive report is used.
                if (c__gf_getqbtrackbinlocation.gf_getqbtrackbinlocation())
                {
                    dw_list.DataObject = "d_transfer_bins_receive_report";
                }
                else
                {
                    dw_list.DataObject = "d_transfer_receive_report";
                }
                break;
            case "Transfer;Fill":
                // Same bin-location choice as above, for the fill report.
                if (c__gf_getqbtrackbinlocation.gf_getqbtrackbinlocation())
                {
                    dw_list.DataObject = "d_transfer_bins_fill_report";
                }
                else
                {
                    dw_list.DataObject = "d_transfer_fill_report";
                }
                break;
            case "SalesOrder":
                // Sales orders start from the order letter layout, which the preview settings may
                // replace.
                dw_list.DataObject = "d_customize_order_letter";
                c__gf_getreportpreviewparameters.gf_getreportpreviewparameters(new PBString("Sales Order"), new PBString("Letter"), ref Preview, ref Report, ref ReportDesc);
                if (Preview == 0)
                {
                    dw_list.DataObject = ReportDesc;
                }
                break;
            case "ItemReceipt":
                // Item receipts and credit memos use one fixed layout each, with no preview step.
                dw_list.DataObject = "d_inventory_receipt_report";
                break;
            case "CreditMemo":
                dw_list.DataObject = "d_creditmemo_report";
                break;
        }
        // Bound only after the final DataObject is chosen, because the transaction is tied to the
        // DataObject that is current when it is set.
        dw_list.SetTransObject((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
        // Retrieves rows for the single list ID argument, using the layout picked above.
        dw_list.Retrieve(is_transaction_listid);
        // Runs after the retrieve so the barcode update sees the retrieved rows.
        c__gf_updatereportbarcode.gf_updatereportbarcode(dw_list);
        // For a previewed report, redraw is switched off again and gf_preview gets dw_list by
        // reference, the Report value and the hidden picture p_1.
        if (Preview == 0)
        {
            dw_list.SetRedraw(PBBoolean.False);
            c__gf_preview.gf_preview<c__dw_list>(ref dw_list, Report, p_1);
        }
        dw_list.SetRedraw(PBBoolean.True);
        // Only sales receipts and invoices have a stored signature; other modes skip the image
        // steps.
        if (is_mode == "SalesReceipt" || is_mode == "Invoice")
        {
            switch (is_mode.ToString())
            {
                case "SalesReceipt":
                    // Sales receipt signatures are found in the Signature table by ListID and by
                    // TransactionName, which is matched against the mode string itself; the SQL
                    // pieces are joined with the two values between them.
                    IPBValue[] _params_choose_case___1 = { img_file };
                    var _sqlExec_choose_case___1 = new DBStatement(
                        new string[]
                        {
                            "selectblob \"Signature\".\"Signature\"     from \"Signature\"    WHERE \"Signature\".\"ListID\" = ",
                            " AND \"Signature\".\"TransactionName\" = ", " "
                        },
                        new IPBValue[] { is_transaction_listid, is_mode });
                    DBStatement _Statement_choose_case___1 = (new DBStatement(_sqlExec_choose_case___1,
                        new DBOutputVarInfo[] { new DBOutputVarInfo(false) }));
                    PBSQL.SelectBlob(((PBSessionBase) PBSession.CurrentSession).rtthis, _Statement_choose_case___1, new IPBValue[2]
                    {is_transaction_listid, is_mode}, _params_choose_case___1,
                        (PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
                    img_file = (PBBlob) _params_choose_case___1[0];
                    break;
                case "Invoice":
                    // Invoice signatures are found in the InvoiceSignature table by the Invoice
                    // column alone.
                    IPBValue[] _params_choose_case___2 = { img_file };
                    var _sqlExec_choose_case___2 = new DBStatement(
                        new string[]
                        {
                            "selectblob \"InvoiceSignature\".\"Signature\"     from \"InvoiceSignature\"    WHERE \"InvoiceSignature\".\"Invoice\" = ",
                            " "
                        },
                        new IPBValue[] { is_transaction_listid });
                    DBStatement _Statement_choose_case___2 = (new DBStatement(_sqlExec_choose_case___2,
                        new DBOutputVarInfo[] { new DBOutputVarInfo(false) }));
                    PBSQL.SelectBlob(((PBSessionBase) PBSession.CurrentSession).rtthis, _Statement_choose_case___2,
                        new IPBValue[] {is_transaction_listid}, _params_choose_case___2,
                        (PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
                    img_file = (PBBlob) _params_choose_case___2[0];
                    break;
            }
            // A SQL error is shown but does not stop the method; the row-count check that follows
            // decides whether an image is written.
            if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == -1)
            {
                PBSystemFunctions.MessageBox("SQL error", c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
            }
            // The image file is written only when exactly one row came back; zero rows leave the
            // layout's signature as it is.
            if (c__imdesktop.GetCurrentApplication().sqlca.SQLNRows == 1)
            {
                // The extension is derived from the blob's first four bytes and appended straight
                // to "sign"; the close event removes sign.bmp and sign.png, so those match only if
                // the extension comes back as ".bmp" or ".png".
                imgext = c__gf_getimageextension.gf_getimageextension(Sybase.PowerBuilder.PBSystemFunctions.BlobMid(img_file, 1, 4));
                // Relative name, so the file lands in the current directory; Replace mode
                // overwrites any signature left by an earlier view.
                fileno = PBSystemFunctions.FileOpen("sign" + imgext, new PBFileModeValue(PBFileMode.StreamMode),
                    new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.LockWrite),
                    new PBWriteModeValue(PBWriteMode.Replace));
                PBSystemFunctions.FileWriteEx(fileno, img_file);
                // The file is closed before the layout's signature object is pointed at "sign"
                // plus the extension, so the picture reads a complete file.
                PBSystemFunctions.FileClose(fileno);
                ((PBExtObject)((PBExtObject)dw_list.Object)["signature", PBBoolean.False].Value)["filename"] = (PBAny)(new PBString("sign") + imgext);
            }
        }
    }

    // Reads the parameter, closes at once when it is unusable, and otherwise defers loading to
    // ue_postopen.
    [PBEvent("open")]
    [PBEventToken(PBEventTokens.EVENT_OPEN)]
    public override PBLong open()
    {
        PBString iconFilename = new PBString("main.ico");
        c__st_param lu_param = (c__st_param) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
        PBLong li_rtn = PBLong.DefaultValue;
        // The icon is taken from main.ico next to the executable, replacing the bare relative name
        // set above.
        iconFilename = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + @"\main.ico";
        this.Icon = iconFilename;
        // The object passed through the application's message is cloned and cast to c__st_param;
        // its list_id and mode feed the two instance fields.
        lu_param = (c__st_param) (object) Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
        is_transaction_listid = lu_param.list_id;
        is_mode = lu_param.mode;
        // A null or empty list ID or mode closes the window without posting ue_postopen, so
        // nothing is retrieved.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(is_transaction_listid) || is_transaction_listid == "" ||
            Sybase.PowerBuilder.PBSystemFunctions.IsNull(is_mode) || is_mode == "")
        {
            PBSystemFunctions.Close(this);
        }
        else
        {
            // Sets a title per mode (an unlisted mode keeps the current title), then ue_postopen
            // is posted so loading runs after open returns.
            switch (is_mode.ToString())
            {
                case "SalesReceipt":
                    Title = "View Sales Receipt";
                    break;
                case "Invoice":
                    Title = "View Invoice";
                    break;
                case "Transfer;Receive":
                    Title = "View Transfer";
                    break;
                case "Transfer;Fill":
                    Title = "View Transfer";
                    break;
                case "SalesOrder":
                    Title = "Sales Order";
                    break;
                case "ItemReceipt":
                    Title = "Item Receipt";
                    break;
                case "CreditMemo":
                    Title = "Credit Memo";
                    break;
            }
            ((PBSessionBase) PBSession.CurrentSession).PostMethod(this, "ue_postopen", new PBArgument[0]);
        }
        return new PBLong(0);
    }

    // The four controls are created in create and destroyed in destroy.
    public c__p_1 p_1;
    public c__cb_close cb_close;
    public c__cb_print cb_print;
    public c__dw_list dw_list;

    // Instantiates each control and registers all four in the window's Control array, with indexes
    // 1 to 4 in the order shown.
    [PBEvent("create")]
    public override void create()
    {
        p_1 = (c__p_1) CreateInstance(this, "c__p_1");
        cb_close = (c__cb_close) CreateInstance(this, "c__cb_close");
        cb_print = (c__cb_print) CreateInstance(this, "c__cb_print");
        dw_list = (c__dw_list) CreateInstance(this, "c__dw_list");
        Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] { 1, 4 }),
            new PBDragObject[] { p_1, cb_close, cb_print, dw_list }));

        return;
    }

    // Destroys the four controls that create made.
    [PBEvent("destroy")]
    public override void destroy()
    {
        ((IPBSession)(PBSession.CurrentSession)).DestroyObject(p_1);
        ((IPBSession)(PBSession.CurrentSession)).DestroyObject(cb_close);
        ((IPBSession)(PBSession.CurrentSession)).DestroyObject(cb_print);
        ((IPBSession)(PBSession.CurrentSession)).DestroyObject(dw_list);

        return;
    }

    [PBEvent("close")]
    [PBEventToken(PBEventTokens.EVENT_CLOSE)]
    public override PBLong close()
    {
        PBLong li_rtn = PBLong.DefaultValue;
        // Cleans up temporary image files in the current directory: sign.bmp or sign.png may have
        // been written by ue_postopen; the logo files are deleted as well if present. Each file is
        // removed only if it exists.
        if (PBSystemFunctions.FileExists("sign.bmp"))
        {
            PBSystemFunctions.FileDelete("sign.bmp");
        }
        if (PBSystemFunctions.FileExists("sign.png"))
        {
            PBSystemFunctions.FileDelete("sign.png");
        }
        if (PBSystemFunctions.FileExists("logo.bmp"))
        {
            PBSystemFunctions.FileDelete("logo.bmp");
        }
        if (PBSystemFunctions.FileExists("logo.jpg"))
        {
            PBSystemFunctions.FileDelete("logo.jpg");
        }
        if (PBSystemFunctions.FileExists("logo.gif"))
        {
            PBSystemFunctions.FileDelete("logo.gif");
        }
        return new PBLong(0);
    }
}
