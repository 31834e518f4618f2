/*
 * Sends each local customer row still flagged QBLoaded = 'N' to QuickBooks as a one-customer
 * CustomerModRq qbXML request, then writes the reply back into the local Customer and Address
 * tables. Before the loop, customer names are passed through getEmployeeByCustomer and
 * getSalesRepByCustomer, and the system user active at the given workpoint is looked up for
 * warning messages. Inside the loop, the request XML is built into a shared StringBuilder and sent
 * through qbEngine. The response then picks one of three paths: log the failure, accept the
 * QuickBooks copy on a 3200 conflict, or store the new QBListID, EditSequence and addresses. Class
 * state read here includes dbWrapper, qbEngine, QBXMLVersion, isSalesTaxEnabled and
 * Config.QBCountry; Module1.customersChanged is set on the conflict path.
 */
using System;
using System.Collections;
using System.Data;
using System.Xml;
using DataEntities;

using RmtComp;
using EventLogger;
using ExceptionLog;
using System.Text;
using System.Globalization;
using Interop.QBXMLRP2Lib;
using Interop.QBFC12;
using System.Linq;

public partial class CQBHandler : IDisposable
{
    /// <summary>
    /// Copies Customers from the handheld to QuickBooks.  Uses QBFC.
    /// </summary>
    /// <returns>True/False</returns>
    private bool updateCustomers(string workpoint)
    {
        // custds holds the customers to send; xds holds the ship-to Address rows of the current
        // customer and is re-queried for each one.
        DataSet custds, xds;
        DataRow r;
        string sql, qblistid;
        ArrayList queryActions, deleteActions, insertActions;
        CAddress addr_qbc;
        StringBuilder sb;
        XmlWriter writer;
        // Set to true only after the loop, so the method returns true even when single customers
        // fail; those failures are only logged.
        bool jobActionsDone = false;
        // Scratch string reused for nearly every column read and every looked-up value. Each step
        // assigns it before reading it.
        string e = "";
        NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;
        nfi.NumberDecimalSeparator = ".";
        // Shared by the pre-loop name scan and the ship-to scan inside the main loop. Neither
        // relies on the other's last value.
        DataRow r1 = null;

        int i;

        queryActions = null;

        // Replaced with a fresh list for each successful customer, so ship-to inserts from one
        // customer never carry over to the next.
        insertActions = new ArrayList();
        // Despite the variable name, this selects unloaded customers whose Parent is null, meaning
        // top-level customers. When there are none, or the dataset is null, the employee and sales
        // rep lookup is skipped entirely.
        DataSet childCustomersDs = dbWrapper.getDataSet("SELECT \"Name\" as \"Name\" FROM \"Customer\" WHERE \"QBLoaded\" = 'N' and \"Parent\" is null");
        if (null != childCustomersDs && childCustomersDs.Tables[0].Rows.Count > 0)
        {
            ArrayList customerList = new ArrayList();
            for (int j = 0; j < childCustomersDs.Tables[0].Rows.Count; j++)
            {
                r1 = childCustomersDs.Tables[0].Rows[j];
                customerList.Add(r1["Name"].ToString());
            }
            // getEmployeeByCustomer works on the collected names, and its result goes straight
            // into getSalesRepByCustomer. This runs before the main query below, so any changes
            // those calls make to the Customer rows are already in place when custds is read.
            getSalesRepByCustomer(getEmployeeByCustomer(customerList));
        }
        // Resolves the name of the system user active on this workpoint through TransPrefix,
        // WhoActive and SystemUser. A null workpoint becomes the empty string, and single quotes
        // are doubled so the value can sit inside the SQL literal.
        string whoitwas = dbWrapper.execScalar(
            "Select \"SystemUser\".\"Name\"  " +
            "from \"TransPrefix\"  " +
            "join \"WhoActive\" on \"WhoActive\".\"WorkPoint\" = \"TransPrefix\".\"WorkPointID\"  " +
            "join \"SystemUser\" on \"WhoActive\".\"SystemUser\" = \"SystemUser\".\"ListID\"  " +
            "where \"TransPrefix\".\"WorkPointID\" = '" + (workpoint ?? "").Replace("'", "''") + "';"
        ) as string;
        // Also covers a DBNull scalar, which the "as string" cast turns into null. The fallback
        // text only appears in the conflict warning.
        if (string.IsNullOrEmpty(whoitwas))
        {
            whoitwas = "unknown user";
        }
        // Loads every unloaded customer that already has a QuickBooks ListID, with its bill and
        // ship addresses and its price level's IsDeleted flag, through left joins. Rows are
        // ordered by ascending sublevel, so lower sublevels are sent first. A null LocationID or
        // LastModifiedLocationID is read as 1, which feeds the EditSequence rule below.
        custds = dbWrapper.getDataSet("SELECT Customer.\"ListID\" as \"ListID\", Customer.\"QBListID\" as \"QBListID\",Customer.\"EditSequence\" as \"EditSequence\",Customer.\"EditSequenceOnHandheld\" as \"EditSequenceOnHandheld\",Customer.\"Name\" as \"Name\",Customer.\"FullName\" as \"FullName\",Customer.IsDeleted as IsDeleted, Customer.IsActive as IsActive, Customer.Parent as Parent, Customer.CompanyName as CompanyName, Customer.Salutation as Salutation, Customer.FirstName as FirstName, Customer.MiddleName as MiddleName, Customer.LastName as LastName, Customer.Phone as Phone, Customer.AltPhone as AltPhone, Customer.Fax as Fax, Customer.Email as Email, Customer.Contact as Contact, Customer.AltContact as AltContact, Customer.CustomerType as CustomerType, Customer.Term as Term, Customer.SalesTaxCode as SalesTaxCode, Customer.ItemSalesTax as ItemSalesTax, Customer.SalesTaxCountry as SalesTaxCountry, Customer.ResaleNumber as ResaleNumber, Customer.AccountNumber as AccountNumber, Customer.Notes as Notes, Customer.PriceLevel as PriceLevel, isnull(Customer.LastModifiedLocationID, 1) as LastModifiedLocationID, isnull(Customer.LocationID, 1) as LocationID, prLvl.IsDeleted as PriceLevelIsDeleted, Customer.SalesRep as SalesRep, Customer.BillAddress as BillAddress, addr1.Addr1 as BillAddressAddr1, addr1.Addr2 as BillAddressAddr2, addr1.Addr3 as BillAddressAddr3, addr1.Addr4 as BillAddressAddr4, addr1.Addr5 as BillAddressAddr5, addr1.City as BillAddressCity, addr1.\"State\" as BillAddressState, addr1.Country as BillAddressCountry, addr1.PostalCode as BillAddressPostalCode, addr1.\"Note\" as \"BillAddressNote\", Customer.ShipAddress as ShipAddress, addr2.Addr1 as ShipAddressAddr1, addr2.Addr2 as ShipAddressAddr2, addr2.Addr3 as ShipAddressAddr3, addr2.Addr4 as ShipAddressAddr4, addr2.Addr5 as ShipAddressAddr5, addr2.City as ShipAddressCity, addr2.\"State\" as ShipAddressState, addr2.Country as ShipAddressCountry, addr2.PostalCode as ShipAddressPostalCode, addr2.\"Note\" as \"ShipAddressNote\" FROM \"Customer\" left outer join \"Address\" as addr1 on addr1.ListId = Customer.BillAddress left outer join \"Address\" as addr2 on addr2.ListId = Customer.ShipAddress left outer join \"PriceLevel\" as prLvl on prLvl.ListId = Customer.PriceLevel WHERE Customer.QBLoaded = 'N' and Customer.QBListID is not null ORDER by Customer.sublevel ;"

            );
        // One buffer serves all customers; it is emptied at the top of each pass because
        // XmlWriter.Create appends to it.
        sb = new StringBuilder();

        if (null != custds && custds.Tables[0].Rows.Count > 0)
        {
            for (i = 0; i < custds.Tables[0].Rows.Count; i++)
            {
                sb.Remove(0, sb.Length);
                r = custds.Tables[0].Rows[i];

                // qblistid is the local ListID, not the QuickBooks one. It keys every local
                // UPDATE, DELETE and address id built below.
                qblistid = r["ListID"].ToString();

                // Anything other than the text "False" counts as deleted, including DBNull, whose
                // ToString() is "". Such a row is marked loaded and inactive locally, and no
                // request is sent for it.
                if (r["IsDeleted"].ToString() != "False")
                {
                    logMessage("Customer " + r["FullName"].ToString() +
                        " has been deleted from QuickBooks user interface.", SeverityStatus.Warning);
                    // Doubling single quotes keeps the ListID inside its SQL literal. The same
                    // escaping is used for every value built into SQL here.
                    string querydel = "UPDATE Customer SET QBLoaded = 'Y', IsActive = 0 WHERE ListID = '" + qblistid.Replace("'", "''") + "';";
                    dbWrapper.execSqlCommand(querydel);
                    continue;
                }

                XmlWriterSettings setting = new XmlWriterSettings();
                setting.NewLineOnAttributes = false;
                setting.Indent = true;
                setting.Encoding = Encoding.UTF8;

                // A new writer is made for each customer over the emptied buffer and closed after
                // the closing elements are written.
                writer = XmlWriter.Create(sb, setting);
                writer.WriteStartDocument();
                // The qbXML version comes from QBXMLVersion; with a value of 13, for example, the
                // instruction reads version="13.0".
                writer.WriteProcessingInstruction("qbxml", "version=\"" + QBXMLVersion + ".0\"");
                writer.WriteStartElement("QBXML");
                writer.WriteStartElement("QBXMLMsgsRq", null);
                // stopOnError makes QuickBooks stop at the first failing request. The message set
                // holds only this one CustomerModRq.
                writer.WriteAttributeString("onError", "stopOnError");
                writer.WriteStartElement("CustomerModRq", null);
                writer.WriteStartElement("CustomerMod", null);

                // 1) ListID, mandatory
                e = r["QBListID"].ToString();
                // The QuickBooks ListID identifies which record to modify. The query already
                // excludes null QBListID, so the empty branch is reached only for a stored empty
                // string.
                if (e.Length > 0)
                    writer.WriteElementString("ListID", cleanString(e));
                else
                    writer.WriteElementString("ListID", "");

                // 2) EditSequence, mandatory

                if (r["LastModifiedLocationID"].ToString() == "1" && r["EditSequence"].ToString() != r["EditSequenceOnHandheld"].ToString())
                {
                    // When the row was last changed at location 1 (including a null location,
                    // defaulted in the query) and the stored EditSequence differs from the
                    // handheld's copy, the literal "1" is sent instead of the stored sequence.
                    // Otherwise the stored EditSequence is sent unchanged.
                    writer.WriteElementString("EditSequence", "1");
                }
                else
                {
                    e = r["EditSequence"].ToString();
                    if (e.Length > 0)
                        writer.WriteElementString("EditSequence", cleanString(e));
                    else
                        writer.WriteElementString("EditSequence", "");
                }
                // 3) Name, mandatory
                e = r["Name"].ToString();

                // Here and for most text fields below, an empty column still produces an empty
                // element rather than no element, so the field is sent to QuickBooks with no
                // value.
                if (e.Length > 0)
                    writer.WriteElementString("Name", cleanString(e));
                else
                    writer.WriteElementString("Name", "");

                // 4) ParentRef, optional 
                e = r["Parent"].ToString();
                // Parent holds a local ListID, so it is translated into the parent's QBListID.
                // When the parent has no QBListID yet, ParentRef is left out and the parent link
                // is not sent.
                if (e.Length > 0)
                {
                    // DBNull from execScalar becomes null through the "as string" cast, which the
                    // check below treats like an empty value.
                    e = dbWrapper.execScalar("Select QBListID from Customer where ListID = '" + e.Replace("'", "''") + "';") as string;
                    if (!string.IsNullOrEmpty(e))
                    {
                        writer.WriteStartElement("ParentRef", null);
                        writer.WriteElementString("ListID", e);
                        writer.WriteEndElement(); // el ParentRef
                    }
                }

                // 5) CompanyName, optional 
                e = r["CompanyName"].ToString();
                // Empty text becomes an empty element, written the same way as the other optional
                // text fields.
                if (e.Length > 0)
                    writer.WriteElementString("CompanyName", cleanString(e));
                else
                    writer.WriteElementString("CompanyName", "");

                // 6) Salutation, optional
                e = r["Salutation"].ToString();
                if (e.Length > 0)
                    writer.WriteElementString("Salutation", cleanString(e));
                else
                    writer.WriteElementString("Salutation", "");

                // 7) FirstName, optional
                e = r["FirstName"].ToString();
                if (e.Length > 0)
                    writer.WriteElementString("FirstName", cleanString(e));
                else
                    writer.WriteElementString("FirstName", "");

                // 8) MiddleName, optional
                e = r["MiddleName"].ToString();
                if (e.Length > 0)
                    writer.WriteElementString("MiddleName", cleanString(e));
                else
                    writer.WriteElementString("MiddleName", "");

                // 9) LastName, optional
                e = r["LastName"].ToString();
                if (e.Length > 0)
                    writer.WriteElementString("LastName", cleanString(e));
                else
                    writer.WriteElementString("LastName", "");

                // 10) BillAddress, optional
                writer.WriteStartElement("BillAddress", null);
                // The BillAddress element is always written. When the customer has no bill address
                // id, it goes out empty.
                if (!string.IsNullOrEmpty(r["BillAddress"].ToString()))
                {
                    // Addr1 through Addr4 are written only when non-empty, unlike City, State,
                    // PostalCode, Country and Note, which are written even when empty.
                    e = r["BillAddressAddr1"].ToString();
                    if (e.Length > 0)
                        writer.WriteElementString("Addr1", cleanString(e));

                    // 10.2) Addr2, optional
                    e = r["BillAddressAddr2"].ToString();
                    if (e.Length > 0)
                        writer.WriteElementString("Addr2", cleanString(e));

                    // 10.3) Addr3, optional
                    e = r["BillAddressAddr3"].ToString();
                    if (e.Length > 0)
                        writer.WriteElementString("Addr3", cleanString(e));

                    // 10.4) Addr4, optional
                    e = r["BillAddressAddr4"].ToString();
                    if (e.Length > 0)
                        writer.WriteElementString("Addr4", cleanString(e));
                    // Addr5 is never sent under its own name.
                    e = r["BillAddressAddr5"].ToString();

                    // When Addr5 has text and Note is empty, the Addr5 text is sent as Note, and
                    // City, State, PostalCode and Country are left out. For example, Addr5 "Suite
                    // 4" with no note sends <Note>Suite 4</Note> and no City. In every other case
                    // the four location fields and the real Note are sent.
                    if (!string.IsNullOrEmpty(e) && string.IsNullOrEmpty(r["BillAddressNote"].ToString()))
                        writer.WriteElementString("Note", cleanString(e));
                    else
                    {
                        // 10.5) City, optional
                        e = r["BillAddressCity"].ToString();
                        if (e.Length > 0)
                            writer.WriteElementString("City", cleanString(e));
                        else
                            writer.WriteElementString("City", "");

                        // 10.6) State, optional
                        e = r["BillAddressState"].ToString();
                        if (e.Length > 0)
                            writer.WriteElementString("State", cleanString(e));
                        else
                            writer.WriteElementString("State", "");

                        // 10.7) PostalCode, optional
                        e = r["BillAddressPostalCode"].ToString();
                        if (e.Length > 0)
                            writer.WriteElementString("PostalCode", cleanString(e));
                        else
                            writer.WriteElementString("PostalCode", "");

                        // 10.8) Country, optional
                        e = r["BillAddressCountry"].ToString();
                        if (e.Length > 0)
                            writer.WriteElementString("Country", cleanString(e));
                        else
                            writer.WriteElementString("Country", "");

                        // 10.10) Note, optional
                        e = r["BillAddressNote"].ToString();
                        if (e.Length > 0)
                            writer.WriteElementString("Note", cleanString(e));
                        else
                            writer.WriteElementString("Note", "");
                    }
                }
                // Closes BillAddress whether or not any children were written.
                writer.WriteEndElement();

                // 11) ShipAddress, optional
                writer.WriteStartElement("ShipAddress", null);
                // Same layout as the bill address: Addr1 to Addr4 only when non-empty, and Addr5
                // sent as Note only when the ship note is empty.
                if (!string.IsNullOrEmpty(r["ShipAddress"].ToString()))
                {
                    // 11.1) Addr1, optional
                    e = r["ShipAddressAddr1"].ToString();
                    if (e.Length > 0)
                        writer.WriteElementString("Addr1", cleanString(e));

                    // 11.2) Addr2, optional
                    e = r["ShipAddressAddr2"].ToString();
                    if (e.Length > 0)
                        writer.WriteElementString("Addr2", cleanString(e));

                    // 11.3) Addr3, optional
                    e = r["ShipAddressAddr3"].ToString();
                    if (e.Length > 0)
                        writer.WriteElementString("Addr3", cleanString(e));

                    // 11.4) Addr4, optional
                    e = r["ShipAddressAddr4"].ToString();
                    if (e.Length > 0)
                        writer.WriteElementString("Addr4", cleanString(e));
                    e = r["ShipAddressAddr5"].ToString();
                    // Same Addr5 rule as the bill address: Addr5 text with an empty ship note
                    // becomes the Note and replaces the City, State, PostalCode and Country block.
                    if (!string.IsNullOrEmpty(e) && string.IsNullOrEmpty(r["ShipAddressNote"].ToString()))
                        writer.WriteElementString("Note", cleanString(e));
                    else
                    {

                        // 11.5) City, optional
                        e = r["ShipAddressCity"].ToString();
                        if (e.Length > 0)
                            writer.WriteElementString("City", cleanString(e));
                        else
                            writer.WriteElementString("City", "");

                        // 11.6) State, optional
                        e = r["ShipAddressState"].ToString();
                        if (e.Length > 0)
                            writer.WriteElementString("State", cleanString(e));
                        else
                            writer.WriteElementString("State", "");

                        // 11.7) PostalCode, optional
                        e = r["ShipAddressPostalCode"].ToString();
                        if (e.Length > 0)
                            writer.WriteElementString("PostalCode", cleanString(e));
                        else
                            writer.WriteElementString("PostalCode", "");

                        // 11.8) Country, optional
                        e = r["ShipAddressCountry"].ToString();
                        if (e.Length > 0)
                            writer.WriteElementString("Country", cleanString(e));
                        else
                            writer.WriteElementString("Country", "");

                        // 11.10) Note, optional
                        e = r["ShipAddressNote"].ToString();
                        if (e.Length > 0)
                            writer.WriteElementString("Note", cleanString(e));
                        else
                            writer.WriteElementString("Note", "");
                    }
                }
                writer.WriteEndElement();

                // ShipToAddress blocks are built only for qbXML versions above 11, i.e. 12 and
                // later. Older versions send only ShipAddress.
                if (QBXMLVersion > 11)
                {
                    // 57) ShipToAddress, optional
                    xds = dbWrapper.getDataSet("SELECT Addr1,Addr2,Addr3,Addr4,Addr5,City,State,PostalCode,Country,Note,IsDefault,Name from Address where CustomerShipTo = '" + qblistid.Replace("'", "''") + "';");
                    if (null != xds && xds.Tables[0].Rows.Count > 0)
                    {
                        for (int j = 0; j < xds.Tables[0].Rows.Count; j++)
                        {
                            r1 = xds.Tables[0].Rows[j];
                            // A row without a Name is skipped completely, so it never reaches
                            // QuickBooks.
                            if (string.IsNullOrEmpty(r1["Name"].ToString()))
                                continue;
                            writer.WriteStartElement("ShipToAddress", null);
                            e = r1["Name"].ToString();
                            if (e.Length > 0)
                                writer.WriteElementString("Name", cleanString(e));
                            e = r1["Addr1"].ToString();
                            if (e.Length > 0)
                                writer.WriteElementString("Addr1", cleanString(e));
                            e = r1["Addr2"].ToString();
                            if (e.Length > 0)
                                writer.WriteElementString("Addr2", cleanString(e));
                            e = r1["Addr3"].ToString();
                            if (e.Length > 0)
                                writer.WriteElementString("Addr3", cleanString(e));
                            e = r1["Addr4"].ToString();
                            if (e.Length > 0)
                                writer.WriteElementString("Addr4", cleanString(e));
                            e = r1["Addr5"].ToString();
                            if (e.Length > 0)
                                writer.WriteElementString("Addr5", cleanString(e));
                            e = r1["City"].ToString();
                            if (e.Length > 0)
                                writer.WriteElementString("City", cleanString(e));
                            e = r1["State"].ToString();
                            if (e.Length > 0)
                                writer.WriteElementString("State", cleanString(e));
                            e = r1["PostalCode"].ToString();
                            if (e.Length > 0)
                                writer.WriteElementString("PostalCode", cleanString(e));
                            e = r1["Country"].ToString();
                            if (e.Length > 0)
                                writer.WriteElementString("Country", cleanString(e));
                            e = r1["Note"].ToString();
                            if (e.Length > 0)
                                writer.WriteElementString("Note", cleanString(e));
                            e = r1["IsDefault"].ToString();
                            // The stored IsDefault text is lowercased, so "True" becomes "true" in
                            // DefaultShipTo.
                            if (e.Length > 0)
                                writer.WriteElementString("DefaultShipTo", cleanString(e.ToLower()));
                            writer.WriteEndElement();
                        }
                        // Re-selects the current customer's row as r before the remaining fields
                        // are read.
                        r = custds.Tables[0].Rows[i];
                    }
                }

                // 12) Phone, optional
                e = r["Phone"].ToString();
                if (e.Length > 0)
                {
                    // Phone, AltPhone and Fax are cut to their first 20 characters. A 24-character
                    // number loses its last 4 characters, and the field is left out when empty.
                    if (e.Length > 20)
                        e = e.Substring(0, 20);
                    writer.WriteElementString("Phone", cleanString(e));
                    e = "";
                }

                // 13) AltPhone, optional
                e = r["AltPhone"].ToString();
                if (e.Length > 0)
                {
                    if (e.Length > 20)
                        e = e.Substring(0, 20);
                    writer.WriteElementString("AltPhone", cleanString(e));
                    // e is reset after each phone-type field. The next field assigns it again
                    // anyway.
                    e = "";
                }

                // 24) Fax, optional
                e = r["Fax"].ToString();
                if (e.Length > 0)
                {
                    if (e.Length > 20)
                        e = e.Substring(0, 20);
                    writer.WriteElementString("Fax", cleanString(e));
                    e = "";
                }

                // 25) Email, optional
                e = r["Email"].ToString();
                // Email, Contact and AltContact follow the empty-element rule, unlike the phone
                // fields, which are left out when empty.
                if (e.Length > 0)
                    writer.WriteElementString("Email", cleanString(e));
                else
                    writer.WriteElementString("Email", "");

                // 26) Contact, optional
                e = r["Contact"].ToString();
                if (e.Length > 0)
                    writer.WriteElementString("Contact", cleanString(e));
                else
                    writer.WriteElementString("Contact", "");

                // 27) AltContact, optional
                e = r["AltContact"].ToString();
                if (e.Length > 0)
                    writer.WriteElementString("AltContact", cleanString(e));
                else
                    writer.WriteElementString("AltContact", "");

                // 28) CustomerTypeRef, optional
                e = r["CustomerType"].ToString();
                // CustomerType, Term, SalesRep, SalesTaxCode, ItemSalesTax and PriceLevel are sent
                // as ListIDs exactly as stored, with no lookup, unlike Parent. An empty value
                // sends an empty reference element.
                if (e.Length > 0)
                {
                    writer.WriteStartElement("CustomerTypeRef", null);
                    writer.WriteElementString("ListID", e);
                    writer.WriteEndElement();
                }
                else
                {
                    writer.WriteElementString("CustomerTypeRef", "");
                }

                // 29) TermsRef, optional
                e = r["Term"].ToString();
                if (e.Length > 0)
                {
                    writer.WriteStartElement("TermsRef", null);
                    writer.WriteElementString("ListID", e);
                    writer.WriteEndElement();
                }
                else
                {
                    writer.WriteElementString("TermsRef", "");
                }

                // 29) SalesRepRef, optional
                e = r["SalesRep"].ToString();
                if (e.Length > 0)
                {
                    writer.WriteStartElement("SalesRepRef", null);
                    writer.WriteElementString("ListID", e);
                    writer.WriteEndElement();
                }
                else
                {
                    writer.WriteElementString("SalesRepRef", "");
                }


                // With sales tax turned off, none of SalesTaxCodeRef, ItemSalesTaxRef or
                // SalesTaxCountry is written.
                if (isSalesTaxEnabled)
                {
                    // 42) SalesTaxCodeRef, optional
                    e = r["SalesTaxCode"].ToString();
                    if (e.Length > 0)
                    {
                        writer.WriteStartElement("SalesTaxCodeRef", null);
                        writer.WriteElementString("ListID", e);
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteElementString("SalesTaxCodeRef", "");
                    }


                    // 44) ItemSalesTaxRef, optional
                    if (!Config.QBCountry.Equals("CA"))
                    {
                        e = r["ItemSalesTax"].ToString();
                        if (e.Length > 0)
                        {
                            writer.WriteStartElement("ItemSalesTaxRef", null);
                            writer.WriteElementString("ListID", e);
                            writer.WriteEndElement();
                        }
                        else
                        {
                            writer.WriteElementString("ItemSalesTaxRef", "");
                        }
                    }

                    // 45) SalesTaxCountry, optional
                    if (r["SalesTaxCountry"].ToString().Length > 0 && checkSalesTaxCountry(r["SalesTaxCountry"].ToString()))
                    {
                        e = r["SalesTaxCountry"].ToString();
                        if (e.Length > 0)
                            writer.WriteElementString("SalesTaxCountry", cleanString(e));
                        else
                            writer.WriteElementString("SalesTaxCountry", "");
                    }
                }

                // 46) ResaleNumber, optional 
                e = r["ResaleNumber"].ToString();
                if (e.Length > 0)
                    writer.WriteElementString("ResaleNumber", cleanString(e));
                else
                    writer.WriteElementString("ResaleNumber", "");
                // 47) AccountNumber, optional
                e = r["AccountNumber"].ToString();
                if (e.Length > 0)
                    writer.WriteElementString("AccountNumber", cleanString(e));
                else
                    writer.WriteElementString("AccountNumber", "");
                // 54) Notes, optional
                e = r["Notes"].ToString();
                if (e.Length > 0)
                    writer.WriteElementString("Notes", cleanString(e));
                else
                    writer.WriteElementString("Notes", "");
                // 55) PriceLevelRef, optional
                if (r["PriceLevelIsDeleted"].ToString() != "False")
                {
                    if (r["PriceLevel"].ToString().Length > 0)
                        logMessage("Price level for customer " + r["FullName"].ToString() + " has been deleted. Customer will be uploaded to QuickBooks with no price level assigned.", SeverityStatus.Warning);
                    writer.WriteElementString("PriceLevelRef", "");
                }
                else
                {
                    e = r["PriceLevel"].ToString();
                    if (e.Length > 0)
                    {
                        writer.WriteStartElement("PriceLevelRef", null);
                        writer.WriteElementString("ListID", e);
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteElementString("PriceLevelRef", "");
                    }
                }

                // The four closes match CustomerMod, CustomerModRq, QBXMLMsgsRq and QBXML in
                // reverse order of opening.
                writer.WriteEndElement(); // el CustomerMod
                writer.WriteEndElement(); // el CustomerModRq
                writer.WriteEndElement(); // el QBXMLMsgsRq
                writer.WriteEndElement(); // el QBXML
                writer.WriteEndDocument();
                // Flush and Close push all buffered output into sb before sb.ToString() is read
                // below.
                writer.Flush();
                writer.Close();

                logMessage("Uploading customer " + r["FullName"].ToString(), SeverityStatus.Info);
                // The request text goes through cleanXMLString before it is sent. resp is null
                // when nothing usable comes back, which leads to the final warning.
                IMsgSetResponse resp = qbEngine.doRequestsFromXMLString(cleanXMLString(sb.ToString()), false);

                ICustomerRet custRet = null;
                if (null != resp)
                {
                    // Only the first response is read, because the request holds one
                    // CustomerModRq. A non-3200 error only logs a warning and leaves QBLoaded =
                    // 'N', so the row is selected again on the next run.
                    if (resp.ResponseList.GetAt(0).StatusSeverity == "Error" && resp.ResponseList.GetAt(0).StatusCode != 3200) // 3200 error means that customer has been modified by someone other than the current handheld
                    {
                        logMessage("Failed to upload customer " + r["FullName"].ToString() + " to QuickBooks. " + resp.ResponseList.GetAt(0).StatusMessage, SeverityStatus.Warning);
                    }
                    else
                    {
                        // Reached for non-error statuses and for status 3200. Which branch follows
                        // depends on whether the detail holds a customer record.
                        custRet = resp.ResponseList.GetAt(0).Detail as ICustomerRet;

                        if (null != custRet)
                        {
                            // Conflict path: QuickBooks' current customer data replaces the
                            // handheld changes. The row is marked loaded, and
                            // EditSequenceOnHandheld is set equal to EditSequence so the stored
                            // sequences match again.
                            if (resp.ResponseList.GetAt(0).StatusCode == 3200)
                            {
                                logMessage("Customer " + r["FullName"].ToString() + " was modified on a handheld and in QuickBooks. Changes done by " + whoitwas + " on handheld are discarded.", SeverityStatus.Warning);
                                queryActions = new ArrayList();

                                // getCustomersFromQBResponse turns the returned customer into
                                // "Modify" actions. The direct SQL update is added after them, so
                                // it is applied last.
                                queryActions.AddRange(qbEngine.getCustomersFromQBResponse(resp, "Modify", false));

                                queryActions.Add(new CDirectSql("UPDATE Customer SET QBLoaded = 'Y', EditSequenceOnHandheld = EditSequence WHERE ListID = '" + qblistid.Replace("'", "''") + "';"));
                                populateItemsToDb(queryActions);
                                // Marks that customer data changed during this sync.
                                Module1.customersChanged = true;
                            }
                            else
                            {
                                queryActions = new ArrayList();
                                deleteActions = new ArrayList();
                                // The response is parsed as XML so the returned ListID,
                                // EditSequence and address blocks can be read by element name. The
                                // wildcard step matches whatever response element wraps
                                // CustomerRet.
                                XmlDocument xmldoc = new XmlDocument();
                                xmldoc.LoadXml(resp.ToXMLString());
                                XmlNode customer_ret_node = xmldoc.SelectSingleNode("/QBXML/QBXMLMsgsRs/*/CustomerRet");
                                XmlNode quick_bill_node;
                                // Stores the ListID and new EditSequence returned by QuickBooks,
                                // marks the row loaded, and copies LocationID into
                                // LastModifiedLocationID. More SET parts are appended below, and
                                // the WHERE clause is added last.
                                sql = "UPDATE Customer " +
                                    "SET LastModifiedLocationID = LocationID, " +
                                    "QBListID = '" + customer_ret_node.SelectSingleNode("ListID").InnerText.Replace("'", "''") + "', " +
                                    "QBLoaded = 'Y', " +
                                    "EditSequence = '" + customer_ret_node.SelectSingleNode("EditSequence").InnerText.Replace("'", "''") + "'";

                                // Drops the local price level link whenever the price level was
                                // flagged deleted or absent, matching the empty PriceLevelRef that
                                // was sent.
                                if (r["PriceLevelIsDeleted"].ToString() != "False")
                                {
                                    sql += ", PriceLevel = null";
                                }

                                // BillAddressBlock is read first. The plain BillAddress element is
                                // used only when the block is missing or empty, and with neither,
                                // the local bill address link is cleared.
                                quick_bill_node = customer_ret_node.SelectSingleNode("BillAddressBlock");
                                if (quick_bill_node == null || quick_bill_node.ChildNodes.Count == 0)
                                    quick_bill_node = customer_ret_node.SelectSingleNode("BillAddress");
                                if (quick_bill_node == null || quick_bill_node.ChildNodes.Count == 0)
                                {
                                    sql += ", BillAddress = null";
                                }
                                else
                                {
                                    int k = 0;

                                    // The local bill address id is "bill_" plus the local ListID,
                                    // so a customer always has one fixed bill address record.
                                    sql += ", BillAddress = '" + "bill_" + qblistid.Replace("'", "''") + "'";
                                    addr_qbc = new CAddress("bill_" + qblistid, "Modify");
                                    try
                                    {
                                        // Children are read in a fixed order through a moving
                                        // index k; each field is taken only if the next unread
                                        // child has that name. Past the last child, ChildNodes[k]
                                        // is null and .Name throws; the catch just ends the scan.
                                        // Example: children Addr1, City → Addr1 taken (k=1), Addr2
                                        // to Addr5 don't match City, City taken (k=2), the State
                                        // check hits null and stops.
                                        if (quick_bill_node.ChildNodes[k].Name == "Addr1")
                                            addr_qbc.addr1 = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "Addr2")
                                            addr_qbc.addr2 = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "Addr3")
                                            addr_qbc.addr3 = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "Addr4")
                                            addr_qbc.addr4 = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "Addr5")
                                            addr_qbc.addr5 = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "City")
                                            addr_qbc.city = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "State")
                                            addr_qbc.state = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "PostalCode")
                                            addr_qbc.postalCode = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "Country")
                                            addr_qbc.country = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "Note")
                                            addr_qbc.note = quick_bill_node.ChildNodes[k++].InnerText;
                                    }
                                    catch (NullReferenceException) { }
                                    // The address action is queued before the customer UPDATE, so
                                    // both are applied in one populateItemsToDb call.
                                    queryActions.Add(addr_qbc);
                                }

                                // The ship address follows the same rule as the bill address: the
                                // block first, the plain element second, and otherwise null.
                                quick_bill_node = customer_ret_node.SelectSingleNode("ShipAddressBlock");
                                if (quick_bill_node == null || quick_bill_node.ChildNodes.Count == 0)
                                    quick_bill_node = customer_ret_node.SelectSingleNode("ShipAddress");
                                if (quick_bill_node == null || quick_bill_node.ChildNodes.Count == 0)
                                {
                                    sql += ", ShipAddress = null";
                                }
                                else
                                {
                                    int k = 0;

                                    // The ship address id is "ship_" plus the local ListID. The
                                    // ship-to step below may change the customer's ShipAddress
                                    // again.
                                    sql += ", ShipAddress = '" + "ship_" + qblistid.Replace("'", "''") + "'";
                                    addr_qbc = new CAddress("ship_" + qblistid, "Modify");
                                    try
                                    {
                                        if (quick_bill_node.ChildNodes[k].Name == "Addr1")
                                            addr_qbc.addr1 = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "Addr2")
                                            addr_qbc.addr2 = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "Addr3")
                                            addr_qbc.addr3 = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "Addr4")
                                            addr_qbc.addr4 = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "Addr5")
                                            addr_qbc.addr5 = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "City")
                                            addr_qbc.city = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "State")
                                            addr_qbc.state = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "PostalCode")
                                            addr_qbc.postalCode = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "Country")
                                            addr_qbc.country = quick_bill_node.ChildNodes[k++].InnerText;
                                        if (quick_bill_node.ChildNodes[k].Name == "Note")
                                            addr_qbc.note = quick_bill_node.ChildNodes[k++].InnerText;
                                    }
                                    catch (NullReferenceException) { }
                                    queryActions.Add(addr_qbc);
                                }
                                // The WHERE clause is added only after every SET fragment,
                                // including the optional price level and address ones.
                                sql = sql + " WHERE ListID = '" + qblistid.Replace("'", "''") + "';";
                                queryActions.Add(new CDirectSql(sql));

                                quick_bill_node = customer_ret_node.SelectSingleNode("ShipToAddress");
                                // A fresh list ensures its count, which is used in the address
                                // ids, starts at zero for this customer.
                                insertActions = new ArrayList();
                                if (quick_bill_node != null)
                                {
                                    // Each returned ShipToAddress becomes a new "Add" Address row
                                    // tied to the customer through customershipto.
                                    System.Xml.XmlNodeList aux_node_list = customer_ret_node.SelectNodes("ShipToAddress");
                                    foreach (System.Xml.XmlNode aux_node in aux_node_list)
                                        if (aux_node.Name == "ShipToAddress")
                                        {
                                            quick_bill_node = aux_node;
                                            // Ids are numbered by position: for a local ListID X,
                                            // the first ship-to is "ship_X0" and the second
                                            // "ship_X1", separate from the "ship_X" ship address.
                                            addr_qbc = new CAddress("ship_" + qblistid + insertActions.Count, "Add");
                                            addr_qbc.customershipto = qblistid;

                                            // Unlike the bill and ship scans, every child is
                                            // checked by name, so order doesn't matter and unknown
                                            // elements are ignored.
                                            for (int j = 0; j < quick_bill_node.ChildNodes.Count; j++)
                                            {
                                                try
                                                {
                                                    if (quick_bill_node.ChildNodes[j].Name == "Addr1")
                                                        addr_qbc.addr1 = quick_bill_node.ChildNodes[j].InnerText;
                                                    else if (quick_bill_node.ChildNodes[j].Name == "Addr2")
                                                        addr_qbc.addr2 = quick_bill_node.ChildNodes[j].InnerText;
                                                    else if (quick_bill_node.ChildNodes[j].Name == "Addr3")
                                                        addr_qbc.addr3 = quick_bill_node.ChildNodes[j].InnerText;
                                                    else if (quick_bill_node.ChildNodes[j].Name == "Addr4")
                                                        addr_qbc.addr4 = quick_bill_node.ChildNodes[j].InnerText;
                                                    else if (quick_bill_node.ChildNodes[j].Name == "Addr5")
                                                        addr_qbc.addr5 = quick_bill_node.ChildNodes[j].InnerText;
                                                    else if (quick_bill_node.ChildNodes[j].Name == "Name")
                                                        addr_qbc.name = quick_bill_node.ChildNodes[j].InnerText;
                                                    else if (quick_bill_node.ChildNodes[j].Name == "DefaultShipTo")
                                                        addr_qbc.isDefault = Boolean.Parse(quick_bill_node.ChildNodes[j].InnerText);
                                                    else if (quick_bill_node.ChildNodes[j].Name == "City")
                                                        addr_qbc.city = quick_bill_node.ChildNodes[j].InnerText;
                                                    else if (quick_bill_node.ChildNodes[j].Name == "State")
                                                        addr_qbc.state = quick_bill_node.ChildNodes[j].InnerText;
                                                    else if (quick_bill_node.ChildNodes[j].Name == "PostalCode")
                                                        addr_qbc.postalCode = quick_bill_node.ChildNodes[j].InnerText;
                                                    else if (quick_bill_node.ChildNodes[j].Name == "Country")
                                                        addr_qbc.country = quick_bill_node.ChildNodes[j].InnerText;
                                                    else if (quick_bill_node.ChildNodes[j].Name == "Note")
                                                        addr_qbc.note = quick_bill_node.ChildNodes[j].InnerText;
                                                }
                                                catch (NullReferenceException) { }
                                            }
                                            // Each ship-to node adds exactly one insert, which
                                            // also advances the count used for the next id.
                                            insertActions.Add(addr_qbc);
                                        }
                                }

                                // Stored ship-to rows are replaced only when QuickBooks returned
                                // at least one; otherwise the existing Address rows linked by
                                // CustomerShipTo stay as they are.
                                if (insertActions.Count > 0)
                                {
                                    // The delete is queued before the inserts, so the old rows are
                                    // removed first and the new ids don't clash with them.
                                    deleteActions.Add(new CDirectSql("Delete from Address where CustomerShipTo = '" + qblistid.Replace("'", "''") + "';"));
                                    queryActions.AddRange(deleteActions);
                                    queryActions.AddRange(insertActions);
                                    // Queued last, after the inserts, so it sees the new rows. It
                                    // points ShipAddress at the first default ship-to, overriding
                                    // the "ship_" value set above, and changes nothing when no
                                    // default row exists.
                                    queryActions.Add(new CDirectSql(
                                        "Update Customer set ShipAddress = (select first ListID from Address where IsDefault = 1 and CustomerShipTo = '"
                                        + qblistid.Replace("'", "''")
                                        + "') where exists(select 1 from Address where IsDefault = 1 and CustomerShipTo = '"
                                        + qblistid.Replace("'", "''")
                                        + "') and Customer.ListId = '"
                                        + qblistid.Replace("'", "''") + "';"
                                    ));
                                }
                                // One ordered batch applies the address changes, the customer
                                // UPDATE and any ship-to replacement.
                                populateItemsToDb(queryActions);
                            }
                        }
                        else
                        {
                            // A response whose detail is not a customer record ends here. Nothing
                            // is written, so the customer stays unloaded.
                            logMessage("Failed to upload customer " + r["FullName"].ToString() + " to QuickBooks. Make sure TorteNia has permission to connect to company file.", SeverityStatus.Warning);
                        }
                    }
                }
                else
                {
                    // With no response at all, the customer keeps QBLoaded = 'N' and is selected
                    // again on the next call.
                    logMessage("Failed to upload customer " + r["FullName"].ToString() + " to QuickBooks. Make sure TorteNia has permission to connect to company file.", SeverityStatus.Warning);
                }
            } // for - update loop
        }
        // Set regardless of what happened to individual customers. Per-customer outcomes appear
        // only in the log.
        jobActionsDone = true;
        return jobActionsDone;
    }
}
