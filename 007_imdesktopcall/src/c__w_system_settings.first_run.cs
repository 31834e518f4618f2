public partial class c__w_system_settings : c__uo_window {
    /// <summary>
    /// Connects to the QuickBooks company file named in sle_qbfile and runs two qbXML queries in
    /// one session: one for company name, legal name and web site, one for the chart of accounts.
    /// It then replaces the single Company row in the database and fills the account drop-down on
    /// the General tab. Returns true only when every step succeeds, and copies that result into
    /// ib_saved. On failure it shows a message box and returns false.
    /// </summary>
    public virtual Sybase.PowerBuilder.PBBoolean uf_firstrun() {
        Sybase.PowerBuilder.PBBoolean result = new Sybase.PowerBuilder.PBBoolean(false);
        // The qbXML version goes into the processing instruction of both requests, so it is read
        // once and reused for each.
        Sybase.PowerBuilder.PBString qbxmlVersion = new Sybase.PowerBuilder.PBString("");
        Sybase.PowerBuilder.PBString request = new Sybase.PowerBuilder.PBString("<?xml version=\"1.0\" encoding=\"utf-8\"?>") + new Sybase.PowerBuilder.PBString("<?qbxml version=\"");
        // index and row drive the account loop below; sublevel sets how deep an account name is
        // indented.
        Sybase.PowerBuilder.PBLong index = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong row = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString companyName = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString legalCompanyName = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString companyWebSite = Sybase.PowerBuilder.PBString.DefaultValue;
        // Starts as an empty string so the COM error handler can tell whether BeginSession ever
        // returned a ticket before it calls EndSession.
        Sybase.PowerBuilder.PBString ticket = new Sybase.PowerBuilder.PBString("");
        QBXMLRP2Lib.RequestProcessor2Class processor = null;
        Sybase.PowerBuilder.PBString companyResponse = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString accountResponse = Sybase.PowerBuilder.PBString.DefaultValue;
        System.Xml.XmlDocument document = null;
        System.Xml.XmlNodeList accountNodes = null;
        // Created empty here and filled by GetChild later. The rows added to it are what the
        // dw_account drop-down shows.
        Sybase.PowerBuilder.PBDataWindowChild accountChild = (Sybase.PowerBuilder.PBDataWindowChild)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(Sybase.PowerBuilder.PBDataWindowChild));
        System.Xml.XmlNode accountNode = null;
        Sybase.PowerBuilder.PBInt sublevel = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBString message = Sybase.PowerBuilder.PBString.DefaultValue;
        // The configured version is trimmed and then used as the major number. For example, "7"
        // produces <?qbxml version="7.0"?>.
        qbxmlVersion = Sybase.PowerBuilder.PBSystemFunctions.Trim(c__gf_getconfigvalue.gf_getconfigvalue(new Sybase.PowerBuilder.PBString("QBXMLVersion")));
        // A missing or blank setting falls back to version 7, so the header is never built with an
        // empty version.
        if ((bool)c__gf_empty.gf_empty(qbxmlVersion)) {
            qbxmlVersion = new Sybase.PowerBuilder.PBString("7");
        }
        request += qbxmlVersion;
        // Asks only for the three company fields read back below, so the response holds only those
        // elements.
        request += new Sybase.PowerBuilder.PBString(".0\"?>") + new Sybase.PowerBuilder.PBString("<QBXML>") + new Sybase.PowerBuilder.PBString("<QBXMLMsgsRq onError=\"stopOnError\">") + new Sybase.PowerBuilder.PBString("<CompanyQueryRq>") + new Sybase.PowerBuilder.PBString("<IncludeRetElement>CompanyName</IncludeRetElement>") + new Sybase.PowerBuilder.PBString("<IncludeRetElement>LegalCompanyName</IncludeRetElement>") + new Sybase.PowerBuilder.PBString("<IncludeRetElement>CompanyWebSite</IncludeRetElement>") + new Sybase.PowerBuilder.PBString("</CompanyQueryRq>") + new Sybase.PowerBuilder.PBString("</QBXMLMsgsRq>") + new Sybase.PowerBuilder.PBString("</QBXML>");
        // The range of 5 matches the five StepIt calls made before the account phase resets the
        // bar.
        uo_progressctl.hpb_progress.SetRange(new Sybase.PowerBuilder.PBInt(0), new Sybase.PowerBuilder.PBInt(5));
        uo_progressctl.hpb_progress.OffsetPos(new Sybase.PowerBuilder.PBInt(0));
        uo_progressctl.st_status.Text = new Sybase.PowerBuilder.PBString("Loading company data...");
        ((Sybase.PowerBuilder.Win.PBGraphicObject)uo_progressctl).Visible = new Sybase.PowerBuilder.PBBoolean(true);
        // These controls stay disabled, and the account label keeps its dimmed colour, unless the
        // success path below enables them again. Any failure leaves them locked.
        tab_settings.tabpage_general.cbx_managerapprovaladjmain.Enabled = new Sybase.PowerBuilder.PBBoolean(false);
        tab_settings.tabpage_general.cbx_managerapprovaladjmobile.Enabled = new Sybase.PowerBuilder.PBBoolean(false);
        // The combined checkbox is enabled only when both of the adjustment checkboxes are
        // enabled.
        tab_settings.tabpage_general.cbx_managerapproval.Enabled = tab_settings.tabpage_general.cbx_managerapprovaladjmain.Enabled & tab_settings.tabpage_general.cbx_managerapprovaladjmobile.Enabled;
        tab_settings.tabpage_general.cbx_generatebarcode.Enabled = new Sybase.PowerBuilder.PBBoolean(false);
        tab_settings.tabpage_general.dw_account.Enabled = new Sybase.PowerBuilder.PBBoolean(false);
        tab_settings.tabpage_general.st_adj_account.TextColor = new Sybase.PowerBuilder.PBLong(134217744);
        Sybase.PowerBuilder.PBLong errorCode;
        try {
            uo_progressctl.hpb_progress.StepIt();
            processor = new QBXMLRP2Lib.RequestProcessor2Class();
            // Opens a local desktop connection under the application's id and name. A COMException
            // here goes straight to the error-code handler below.
            processor.OpenConnection2((string)c__imdesktop.GetCurrentApplication().cappid, (string)c__imdesktop.GetCurrentApplication().cappname, QBXMLRP2Lib.QBXMLRPConnectionType.localQBD);
            try {
                // First tries the file path the user entered.
                ticket = (Sybase.PowerBuilder.PBString)processor.BeginSession((string)tab_settings.tabpage_general.sle_qbfile.Text, QBXMLRP2Lib.QBFileMode.qbFileOpenDoNotCare);
            } catch (System.Runtime.InteropServices.COMException) {
                // If that throws a COMException, it retries once with an empty path. A second
                // failure propagates to the outer COMException handler.
                ticket = (Sybase.PowerBuilder.PBString)processor.BeginSession("", QBXMLRP2Lib.QBFileMode.qbFileOpenDoNotCare);
            }
            uo_progressctl.hpb_progress.StepIt();
            // Both queries reuse the same ticket, so they run inside one session.
            companyResponse = (Sybase.PowerBuilder.PBString)processor.ProcessRequest((string)ticket, (string)request);
            // Builds the account request from scratch, with the same version header as the company
            // request.
            request = new Sybase.PowerBuilder.PBString("<?xml version=\"1.0\" encoding=\"utf-8\"?>") + new Sybase.PowerBuilder.PBString("<?qbxml version=\"");
            request += qbxmlVersion;
            // Lists twelve account types. The five IncludeRetElement entries limit each AccountRet
            // to the fields that the loop below reads by position.
            request += new Sybase.PowerBuilder.PBString(".0\"?>") + new Sybase.PowerBuilder.PBString("<QBXML>") + new Sybase.PowerBuilder.PBString("<QBXMLMsgsRq onError=\"stopOnError\">") + new Sybase.PowerBuilder.PBString("<AccountQueryRq metaData=\"NoMetaData\">") + new Sybase.PowerBuilder.PBString("<AccountType>Bank</AccountType>") + new Sybase.PowerBuilder.PBString("<AccountType>CostOfGoodsSold</AccountType>") + new Sybase.PowerBuilder.PBString("<AccountType>CreditCard</AccountType>") + new Sybase.PowerBuilder.PBString("<AccountType>Equity</AccountType>") + new Sybase.PowerBuilder.PBString("<AccountType>Income</AccountType>") + new Sybase.PowerBuilder.PBString("<AccountType>Expense</AccountType>") + new Sybase.PowerBuilder.PBString("<AccountType>FixedAsset</AccountType>") + new Sybase.PowerBuilder.PBString("<AccountType>LongTermLiability</AccountType>") + new Sybase.PowerBuilder.PBString("<AccountType>OtherCurrentLiability</AccountType>") + new Sybase.PowerBuilder.PBString("<AccountType>OtherCurrentAsset</AccountType>") + new Sybase.PowerBuilder.PBString("<AccountType>OtherExpense</AccountType>") + new Sybase.PowerBuilder.PBString("<AccountType>OtherIncome</AccountType>") + new Sybase.PowerBuilder.PBString("<IncludeRetElement>ListID</IncludeRetElement>") + new Sybase.PowerBuilder.PBString("<IncludeRetElement>Name</IncludeRetElement>") + new Sybase.PowerBuilder.PBString("<IncludeRetElement>FullName</IncludeRetElement>") + new Sybase.PowerBuilder.PBString("<IncludeRetElement>Sublevel</IncludeRetElement>") + new Sybase.PowerBuilder.PBString("<IncludeRetElement>AccountType</IncludeRetElement>") + new Sybase.PowerBuilder.PBString("</AccountQueryRq>") + new Sybase.PowerBuilder.PBString("</QBXMLMsgsRq>") + new Sybase.PowerBuilder.PBString("</QBXML>");
            accountResponse = (Sybase.PowerBuilder.PBString)processor.ProcessRequest((string)ticket, (string)request);
            uo_progressctl.hpb_progress.StepIt();
            // The session and connection are closed before any XML is parsed, so a parse failure
            // afterwards does not leave QuickBooks open.
            processor.EndSession((string)ticket);
            processor.CloseConnection();
            document = new System.Xml.XmlDocument();
            document.LoadXml((string)companyResponse);
            try {
                // SelectSingleNode returns null when the element is absent. Reading InnerText then
                // throws NullReferenceException, and the catch stores a null instead.
                companyName = (Sybase.PowerBuilder.PBString)document.SelectSingleNode("/QBXML/QBXMLMsgsRs/CompanyQueryRs/CompanyRet/CompanyName").InnerText;
            } catch (System.NullReferenceException) {
                companyName.SetNull();
            }
            try {
                legalCompanyName = (Sybase.PowerBuilder.PBString)document.SelectSingleNode("/QBXML/QBXMLMsgsRs/CompanyQueryRs/CompanyRet/LegalCompanyName").InnerText;
            } catch (System.NullReferenceException) {
                legalCompanyName.SetNull();
            }
            try {
                companyWebSite = (Sybase.PowerBuilder.PBString)document.SelectSingleNode("/QBXML/QBXMLMsgsRs/CompanyQueryRs/CompanyRet/CompanyWebSite").InnerText;
            } catch (System.NullReferenceException) {
                companyWebSite.SetNull();
            }
            uo_progressctl.hpb_progress.StepIt();
            // The delete and the insert run on the application transaction sqlca and are committed
            // together further down.
            nint deleteSession = ((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis;
            string[] deleteParts = new string[1];
            // Clears every Company row, so after the insert the table holds just one row, with
            // ListID '1'.
            deleteParts[0] = "delete from DBA.\"Company\" ";
            Sybase.PowerBuilder.DB.PBSQL.Delete(deleteSession, new Sybase.PowerBuilder.DB.DBStatement(deleteParts, (Sybase.PowerBuilder.IPBValue[])null), (Sybase.PowerBuilder.IPBValue[])null, c__imdesktop.GetCurrentApplication().sqlca);
            nint insertSession = ((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis;
            string[] insertParts = new string[4];
            // The text parts alternate with the three values. The statement becomes Values ('1',
            // companyName, legalCompanyName, companyWebSite), and any field that was missing is
            // written as null.
            insertParts[0] = "insert into \"DBA\".\"Company\" (ListID,CompanyName,LegalCompanyName,WebSite)   Values ('1',";
            insertParts[1] = ",";
            insertParts[2] = ",";
            insertParts[3] = ")   ";
            Sybase.PowerBuilder.IPBValue[] statementValues = new Sybase.PowerBuilder.IPBValue[3];
            statementValues[0] = companyName;
            statementValues[1] = legalCompanyName;
            statementValues[2] = companyWebSite;
            Sybase.PowerBuilder.DB.DBStatement insertStatement = new Sybase.PowerBuilder.DB.DBStatement(insertParts, statementValues);
            Sybase.PowerBuilder.IPBValue[] bindValues = new Sybase.PowerBuilder.IPBValue[3];
            bindValues[0] = companyName;
            bindValues[1] = legalCompanyName;
            bindValues[2] = companyWebSite;
            Sybase.PowerBuilder.DB.PBSQL.Insert(insertSession, insertStatement, bindValues, c__imdesktop.GetCurrentApplication().sqlca);
            // A nonzero SQLCode after the insert rolls back the pending delete as well. The early
            // return also skips the ib_saved assignment at the end, so ib_saved keeps its previous
            // value.
            if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBLong(0))) {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Failed to save company information"));
                c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
                return new Sybase.PowerBuilder.PBBoolean(false);
            }
            uo_progressctl.hpb_progress.StepIt();
            // The company row is committed before the accounts are loaded. The accounts only fill
            // the drop-down and are not written by this method.
            c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
            // Reuses the same XmlDocument. LoadXml replaces the company response that was loaded
            // before.
            document.LoadXml((string)accountResponse);
            // Yields an empty list when there are no AccountRet elements. In that case the loop
            // below does not run and the drop-down ends up empty.
            accountNodes = document.SelectNodes("/QBXML/QBXMLMsgsRs/AccountQueryRs/AccountRet");
            try {
                // The progress bar is rescaled so that each account gets one StepIt.
                uo_progressctl.hpb_progress.SetRange(new Sybase.PowerBuilder.PBInt(0), new Sybase.PowerBuilder.PBInt((short)accountNodes.Count));
                uo_progressctl.hpb_progress.OffsetPos(new Sybase.PowerBuilder.PBInt(0));
                uo_progressctl.st_status.Text = new Sybase.PowerBuilder.PBString("Loading accounts...");
                ((Sybase.PowerBuilder.Win.PBGraphicObject)uo_progressctl).Visible = new Sybase.PowerBuilder.PBBoolean(true);
                // Fetches the drop-down child attached to the listid column of dw_account.
                tab_settings.tabpage_general.dw_account.GetChild<Sybase.PowerBuilder.PBDataWindowChild>(new Sybase.PowerBuilder.PBString("listid"), ref accountChild);
                accountChild.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
                // Reset removes rows left from an earlier run before the new accounts are
                // appended.
                accountChild.Reset();
                index = new Sybase.PowerBuilder.PBLong(0);
                // Runs from 0 to Count - 1 inclusive. With three accounts the indexes are 0, 1 and
                // 2.
                for (; (bool)(index <= new Sybase.PowerBuilder.PBLong(accountNodes.Count) - new Sybase.PowerBuilder.PBLong(1)); index += new Sybase.PowerBuilder.PBLong(1)) {
                    accountNode = accountNodes.Item((int)index);
                    // InsertRow(0) appends the new row at the end.
                    row = accountChild.InsertRow(new Sybase.PowerBuilder.PBLong(0));
                    // Child nodes are read by position: 0 is ListID, 1 is Name, 2 is FullName, 3
                    // is Sublevel and 4 is AccountType, the same order as the IncludeRetElement
                    // list. If a node has fewer children, a NullReferenceException ends the loop,
                    // and the accounts loaded so far are kept.
                    accountChild.SetItem(row, new Sybase.PowerBuilder.PBString("listid"), (Sybase.PowerBuilder.PBString)accountNode.ChildNodes[0].InnerText);
                    sublevel = Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)accountNode.ChildNodes[3].InnerText);
                    // The name is indented by two spaces per sublevel to show the hierarchy. For
                    // example, sublevel 2 with name "Rent" is stored as "    Rent", with four
                    // leading spaces.
                    accountChild.SetItem(row, new Sybase.PowerBuilder.PBString("name"), Sybase.PowerBuilder.PBSystemFunctions.Space((Sybase.PowerBuilder.PBLong)sublevel * new Sybase.PowerBuilder.PBLong(2)) + (Sybase.PowerBuilder.PBString)accountNode.ChildNodes[1].InnerText);
                    // fullName is stored without indentation, so the sort below groups accounts
                    // alphabetically by full name.
                    accountChild.SetItem(row, new Sybase.PowerBuilder.PBString("fullName"), (Sybase.PowerBuilder.PBString)accountNode.ChildNodes[2].InnerText);
                    accountChild.SetItem(row, new Sybase.PowerBuilder.PBString("accountType"), (Sybase.PowerBuilder.PBString)accountNode.ChildNodes[4].InnerText);
                    uo_progressctl.hpb_progress.StepIt();
                }
            } catch (System.NullReferenceException) {
            }
            // Sorts by account type and then by full name, so the indented child accounts end up
            // under their parents within each type.
            accountChild.SetSort(new Sybase.PowerBuilder.PBString("accountType asc, Fullname asc"));
            accountChild.Sort();
            // This is reached only after the company data is saved and the accounts are loaded.
            // The controls locked at the start are released here.
            tab_settings.tabpage_general.cbx_managerapprovaladjmain.Enabled = new Sybase.PowerBuilder.PBBoolean(true);
            tab_settings.tabpage_general.cbx_managerapprovaladjmobile.Enabled = new Sybase.PowerBuilder.PBBoolean(true);
            tab_settings.tabpage_general.cbx_managerapproval.Enabled = tab_settings.tabpage_general.cbx_managerapprovaladjmain.Enabled & tab_settings.tabpage_general.cbx_managerapprovaladjmobile.Enabled;
            tab_settings.tabpage_general.dw_account.Enabled = new Sybase.PowerBuilder.PBBoolean(true);
            tab_settings.tabpage_general.st_adj_account.TextColor = new Sybase.PowerBuilder.PBLong(33554432);
            tab_settings.tabpage_general.cbx_generatebarcode.Enabled = new Sybase.PowerBuilder.PBBoolean(true);
            // Unless the functionality is INV, the signature options default to checked and pack
            // order to unchecked.
            if ((bool)(c__imdesktop.GetCurrentApplication().gs_functionality != new Sybase.PowerBuilder.PBString("INV"))) {
                tab_settings.tabpage_general.cbx_take_cust_sign.Checked = new Sybase.PowerBuilder.PBBoolean(true);
                tab_settings.tabpage_general.cbx_cust_sign_mandatory.Checked = new Sybase.PowerBuilder.PBBoolean(true);
                tab_settings.tabpage_general.cbx_packorder.Checked = new Sybase.PowerBuilder.PBBoolean(false);
            }
            ((Sybase.PowerBuilder.Win.PBGraphicObject)uo_progressctl).Visible = new Sybase.PowerBuilder.PBBoolean(false);
            // The only place result becomes true. Every exception path leaves it false.
            result = new Sybase.PowerBuilder.PBBoolean(true);
        } catch (System.Runtime.InteropServices.COMException comError) {
            // A rejected request leaves the session and connection open; they are closed here.
            try {
                // EndSession is called only if BeginSession returned a ticket. Any error while
                // closing is ignored so that the user message is still shown.
                if ((bool)(ticket != new Sybase.PowerBuilder.PBString(""))) {
                    processor.EndSession((string)ticket);
                }
                processor.CloseConnection();
            } catch (System.Exception) {
            }
            // ErrorCode holds the HRESULT of the COM failure. Each known code below chooses its
            // own text, and the application name is placed in most of them.
            errorCode = new Sybase.PowerBuilder.PBLong(comError.ErrorCode);
            // This code gets the message about being unable to connect, which tells the user to
            // restart QuickBooks, close its dialog boxes and update QuickBooks.
            if ((bool)(errorCode == new Sybase.PowerBuilder.PBLong(unchecked((int)0x80040408)))) {
                message = new Sybase.PowerBuilder.PBString("Cannot connect to QuickBooks. Please restart QuickBooks, close all dialog boxes showing in the QuickBooks user interface  and open ") + c__imdesktop.GetCurrentApplication().cappname + new Sybase.PowerBuilder.PBString(" Settings again. If the problem appears again, please update QuickBooks.");
            } else if ((bool)(errorCode == new Sybase.PowerBuilder.PBLong(unchecked((int)0x80040401)))) {
                message = new Sybase.PowerBuilder.PBString("Cannot access to QuickBooks. Please restart QuickBooks, close all dialog boxes showing in the QuickBooks user interface and open ") + c__imdesktop.GetCurrentApplication().cappname + new Sybase.PowerBuilder.PBString(" Settings again.");
            } else if ((bool)(errorCode == new Sybase.PowerBuilder.PBLong(unchecked((int)0x80040418)))) {
                message = new Sybase.PowerBuilder.PBString("The ") + c__imdesktop.GetCurrentApplication().cappname + new Sybase.PowerBuilder.PBString(" system has not been granted to access QuickBooks company file. Only the QuickBooks administrator can grant the system permission to access a QuickBooks company data file.");
            } else if ((bool)(errorCode == new Sybase.PowerBuilder.PBLong(unchecked((int)0x8004041A)))) {
                message = new Sybase.PowerBuilder.PBString("The ") + c__imdesktop.GetCurrentApplication().cappname + new Sybase.PowerBuilder.PBString(" system has not been granted to access QuickBooks company file. Only the QuickBooks administrator can grant the system permission to access a QuickBooks company data file.");
            } else if ((bool)(errorCode == new Sybase.PowerBuilder.PBLong(unchecked((int)0x80040420)))) {
                message = new Sybase.PowerBuilder.PBString("The ") + c__imdesktop.GetCurrentApplication().cappname + new Sybase.PowerBuilder.PBString(" system has not been granted to access QuickBooks company file. Only the QuickBooks administrator can grant the system permission to access a QuickBooks company data file.");
            } else if ((bool)(errorCode == new Sybase.PowerBuilder.PBLong(unchecked((int)0x8004041D)))) {
                message = new Sybase.PowerBuilder.PBString("The ") + c__imdesktop.GetCurrentApplication().cappname + new Sybase.PowerBuilder.PBString(" system is not allowed to log into this QuickBooks company data file automatically. The QuickBooks administrator can grant permission for automatic login through the Integrated Application preferences.");
            } else if ((bool)(errorCode == new Sybase.PowerBuilder.PBLong(unchecked((int)0x8004040A)))) {
                message = new Sybase.PowerBuilder.PBString("Opened company file is not configured to be used with the ") + c__imdesktop.GetCurrentApplication().cappname + new Sybase.PowerBuilder.PBString(" system.");
            } else if ((bool)(errorCode == new Sybase.PowerBuilder.PBLong(unchecked((int)0x80040414)))) {
                message = new Sybase.PowerBuilder.PBString("A modal dialog box is showing in the QuickBooks user interface. ") + c__imdesktop.GetCurrentApplication().cappname + new Sybase.PowerBuilder.PBString(" system cannot access QuickBooks until the dialog box is closed.");
            } else if ((bool)(errorCode == new Sybase.PowerBuilder.PBLong(-2147220445))) {
                message = new Sybase.PowerBuilder.PBString("The version of QBXML that was requested is not supported or is unknown.");
            } else {
                // Any other code is shown in decimal form, as formatted by String, so the user can
                // report it.
                message = new Sybase.PowerBuilder.PBString("Cannot connect to QuickBooks. ErrorCode = ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)comError.ErrorCode) + new Sybase.PowerBuilder.PBString(". Please restart QuickBooks.");
            }
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Warning"), message, new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
        } catch (System.Exception) {
            // Handles everything that is not a COMException, such as malformed XML. The rollback
            // undoes database work that was not yet committed.
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Error"), new Sybase.PowerBuilder.PBString("Failed to retrieve information from the QuickBooks company file. Please re-open the QuickBooks company file and check there are no opened QuickBooks dialog windows."), new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation));
            c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
        }
        // ib_saved records whether the last first-run attempt completed, and matches the value
        // returned.
        ib_saved = result;
        return result;
    }
}
