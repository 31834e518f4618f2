/*
 * Uploads local Customer rows that QuickBooks does not yet have, sending one qbXML CustomerAdd
 * request per row, and writes the returned QuickBooks identifiers back to the local database.
 * addCustomers first builds a skip list of customers whose sales rep cannot be referenced. It then
 * reads each pending customer joined with its bill address, ship address and price level, writes
 * the request with an XmlWriter and sends it through qbEngine. On success the response XML is
 * parsed into address objects and an UPDATE statement, which go to populateItemsToDb as one list.
 * A null or error response is logged, and the loop continues with the next row.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Xml;
using DataEntities;

public partial class CQBHandler : IDisposable
{ 
    /// <summary>
    /// Runs the whole customer upload in one pass over the pending rows. Each row is built, sent
    /// and recorded before the next row starts, so a later row can see database changes queued for
    /// an earlier one. The only return statement yields true. Exceptions from the database or XML
    /// calls are not caught here, except NullReferenceException inside the address parsing blocks.
    /// </summary>
    private bool addCustomers() {
        // Scratch holder for each column value in turn; it is overwritten before every use.
        string value = null;
        string customerstoDBSucceeded = "";
        // Holds the current row's local ListID once the loop starts; it keys the parent lookup's
        // siblings, the ship-to query, the generated address IDs and every WHERE clause.
        string packedRequests = null;
        // Reused per row to collect ship-to address objects parsed from the response; it is
        // cleared at the top of each iteration.
        ArrayList customers = null;
        //flag to check for sales person or rep data being missing
        ArrayList customersSkippedForSalesPersonDataMissing = new ArrayList();
        // Per-row flag, reset before the sales rep check, that only changes which log message is
        // written after a successful upload.
        Boolean salesPersonDataMissing = false;

        System.Globalization.NumberFormatInfo n = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
        n.NumberDecimalSeparator = ".";

        DataRow dr = null;
        DataRow dr2 = null;
        
        customers = new ArrayList();

        // Only unloaded top-level customers (Parent is null) feed the sales-rep check, so a
        // sub-customer can only match the skip list through a name added by this pre-pass or after
        // an earlier upload.
        System.Data.DataSet employees = dbWrapper.getDataSet("SELECT \"Name\" as \"Name\" FROM \"Customer\" WHERE \"QBLoaded\" = 'N' and \"Parent\" is null");

        // A null dataset or zero rows skips the check entirely; the skip list then starts empty
        // and every non-empty SalesRep is sent as a reference.
        if(null != employees && employees.Tables[0].Rows.Count>0)
        {
            ArrayList customerList = new ArrayList();

            for (int indice = 0; indice < employees.Tables[0].Rows.Count; indice++)
            {
                dr = employees.Tables[0].Rows[indice];
                customerList.Add(dr["Name"].ToString());
            }
        
            // The customer names pass through getEmployeeByCustomer and then
            // getSalesRepByCustomer, which return one SalesRepDetails entry per result; only
            // entries whose entityType is "Customer" are examined below.
            SalesRepDetails[] salesRep = getSalesRepByCustomer(getEmployeeByCustomer(customerList));
        
            for (int i = 0; i < salesRep.Length; i++)
            {
                // A customer name is added to the skip list in three cases: status "Inactive",
                // status "NoData", or an entityId that is null or the literal text "null". Any
                // other status with a real entityId leaves the customer off the list.
                if ("Customer" == salesRep[i].entityType)
                {
                    if (salesRep[i].ativeStatus == "Inactive")
                    {
                        // For example, an entry with ativeStatus "Inactive" logs this message and
                        // adds its customerFullName, so that customer is later uploaded without
                        // SalesRepRef.
                        logMessage("Sales rep has not been uploaded yet as the status is inactive for customer " + salesRep[i].customerFullName, EventLogger.SeverityStatus.information);
                        customersSkippedForSalesPersonDataMissing.Add(salesRep[i].customerFullName);
                    }
                    else if (salesRep[i].ativeStatus == "NoData")
                    {
                        // The NoData and missing-id branches log the errorMsg carried by the
                        // lookup result rather than a fixed text.
                        logMessage(salesRep[i].errorMsg, EventLogger.SeverityStatus.information);
                        customersSkippedForSalesPersonDataMissing.Add(salesRep[i].customerFullName);
                    } else if (salesRep[i].entityId == "null" || salesRep[i].entityId == null)
                    {
                        logMessage(salesRep[i].errorMsg, EventLogger.SeverityStatus.information);
                        customersSkippedForSalesPersonDataMissing.Add(salesRep[i].customerFullName);
                    }
                }
            }
        }
            
        // Left outer joins keep customers without a bill address, ship address or price level; the
        // missing columns come back as DBNull, and their ToString() is an empty string, which the
        // checks below treat as absent. Ordering by full name puts a name before any longer name
        // it prefixes, so a parent whose full name begins its children's full names is uploaded,
        // with its QBListID update queued, before a child looks that value up for ParentRef.
        System.Data.DataSet ds = dbWrapper.getDataSet(
            "SELECT Customer.\"ListID\" as \"ListID\", " +
            "Customer.\"Name\" as \"Name\","+
            "Customer.\"FullName\" as \"FullName\"," +
            "Customer.IsActive as IsActive, " +
            "Customer.Parent as Parent, " +
            "Customer.CompanyName as CompanyName, " +
            "Customer.Salutation as Salutation, " +
            "Customer.FirstName as FirstName, " +
            "Customer.MiddleName as MiddleName, " +
            "Customer.LastName as LastName, " +
            "Customer.Phone as Phone, " +
            "Customer.AltPhone as AltPhone, " +
            "Customer.Fax as Fax, " +
            "Customer.Email as Email, " +
            "Customer.Contact as Contact, " +
            "Customer.AltContact as AltContact, " +
            "Customer.CustomerType as CustomerType, " +
            "Customer.Term as Term, " +
            "Customer.SalesTaxCode as SalesTaxCode, " +
            "Customer.ItemSalesTax as ItemSalesTax, " +
            "Customer.ResaleNumber as ResaleNumber, " +
            "Customer.AccountNumber as AccountNumber, " +
            "Customer.Notes as Notes, " +
            "Customer.PriceLevel as PriceLevel, " +
            "Customer.SalesTaxCountry as SalesTaxCountry, " +
            "prLvl.IsDeleted as PriceLevelIsDeleted, " +
            "Customer.SalesRep as SalesRep, " +
            "Customer.BillAddress as BillAddress, " +
            "addr1.Addr1 as BillAddressAddr1, " +
            "addr1.Addr2 as BillAddressAddr2, " +
            "addr1.Addr3 as BillAddressAddr3, " +
            "addr1.Addr4 as BillAddressAddr4, " +
            "addr1.Addr5 as BillAddressAddr5, " +
            "addr1.City as BillAddressCity, " +
            "addr1.\"State\" as BillAddressState, " +
            "addr1.Country as BillAddressCountry, " +
            "addr1.PostalCode as BillAddressPostalCode, " +
            "addr1.\"Note\" as \"BillAddressNote\", " +
            "Customer.ShipAddress as ShipAddress, " +
            "addr2.Addr1 as ShipAddressAddr1, " +
            "addr2.Addr2 as ShipAddressAddr2, " +
            "addr2.Addr3 as ShipAddressAddr3, " +
            "addr2.Addr4 as ShipAddressAddr4, " +
            "addr2.Addr5 as ShipAddressAddr5, " +
            "addr2.City as ShipAddressCity, " +
            "addr2.\"State\" as ShipAddressState, " +
            "addr2.Country as ShipAddressCountry, " +
            "addr2.PostalCode as ShipAddressPostalCode, " +
            "addr2.\"Note\" as \"ShipAddressNote\" " +
            "FROM \"Customer\" left outer join \"Address\" as addr1 on addr1.ListId = Customer.BillAddress left outer join \"Address\" as addr2 on addr2.ListId = Customer.ShipAddress left outer join \"PriceLevel\" as prLvl on prLvl.ListId = Customer.PriceLevel WHERE Customer.QBLoaded = 'N' and Customer.QBListID is null Order by fullname;"); //limiting rows, so that duplicates will not be fetched for further processing and be uploaded to QB.

        // One builder is shared by all rows and emptied at the start of each iteration.
        StringBuilder xmlOut = new StringBuilder();
        
        // With no pending rows, nothing is sent and the method still returns true.
        if (null != ds && ds.Tables[0].Rows.Count > 0)
        {
            for (int indice = 0; indice < ds.Tables[0].Rows.Count; indice++)
            {
                // Clearing both the XML text and the ship-to list keeps a previous row's request
                // or addresses from carrying into this row.
                xmlOut.Remove(0, xmlOut.Length);
                customers.Clear();
                dr = ds.Tables[0].Rows[indice];
                // The local ListID, captured before any writing so that every later query and ID
                // for this row uses it.
                packedRequests = dr["ListID"].ToString();

                // Indentation only changes the text layout of the request.
                XmlWriterSettings oSettings = new XmlWriterSettings();
                oSettings.NewLineOnAttributes = false;
                oSettings.Indent = true;
                oSettings.Encoding = System.Text.Encoding.UTF8;
                XmlWriter xmlWriter = XmlWriter.Create(xmlOut, oSettings);

                xmlWriter.WriteStartDocument();
                // QBXMLVersion is numeric, so a value of 12 produces version="12.0" in the qbxml
                // processing instruction.
                xmlWriter.WriteProcessingInstruction("qbxml", "version=\"" + QBXMLVersion + ".0\"");
                xmlWriter.WriteStartElement("QBXML");
                xmlWriter.WriteStartElement("QBXMLMsgsRq", null);
                // With stopOnError, QuickBooks stops processing later requests in the set after an
                // error; each set built here holds a single CustomerAddRq.
                xmlWriter.WriteAttributeString("onError", "stopOnError");
                xmlWriter.WriteStartElement("CustomerAddRq", null);
                xmlWriter.WriteStartElement("CustomerAdd", null);
                // Name is always written: cleaned text when the column has text, an empty element
                // otherwise.
                value = dr["Name"].ToString();
                if (value.Length > 0)
                {
                    xmlWriter.WriteElementString("Name", cleanString(value));
                } else {
                    xmlWriter.WriteElementString("Name", "");
                }
                // IsActive is always sent as true; the selected IsActive column is not read when
                // building the request.
                xmlWriter.WriteElementString("IsActive", "true");

                // The Parent column holds the parent's local ListID, which must be translated into
                // the parent's QuickBooks ListID before it can be sent.
                value = dr["Parent"].ToString();
                if (value.Length > 0)
                {
                    // The as-string cast turns DBNull or a missing row into null. Doubling single
                    // quotes keeps the value inside the SQL string literal.
                    value = dbWrapper.execScalar("Select QBListID from Customer where ListID = '" + value.Replace("'", "''") + "';") as string;

                    // When the parent has no QBListID yet, ParentRef is left out and the customer
                    // is added without a parent.
                    if(!String.IsNullOrEmpty(value))
                    {
                        xmlWriter.WriteStartElement("ParentRef", null);
                        xmlWriter.WriteElementString("ListID", value);
                        xmlWriter.WriteEndElement();
                    }
                }

                // CompanyName, Salutation, FirstName, MiddleName and LastName follow the same rule
                // as Name: cleaned text, or an empty element when the column is blank.
                value = dr["CompanyName"].ToString();
                if (value.Length > 0)
                {
                    xmlWriter.WriteElementString("CompanyName", cleanString(value));
                } else {
                    xmlWriter.WriteElementString("CompanyName", "");
                }
                value = dr["Salutation"].ToString();
                if (value.Length > 0)
                {
                    xmlWriter.WriteElementString("Salutation", cleanString(value));
                } else {
                    xmlWriter.WriteElementString("Salutation", "");
                }
                value = dr["FirstName"].ToString();
                if (value.Length > 0) {
                    xmlWriter.WriteElementString("FirstName", cleanString(value));
                } else {
                    xmlWriter.WriteElementString("FirstName", "");
                }
                value = dr["MiddleName"].ToString();
                if (value.Length > 0)
                {
                    xmlWriter.WriteElementString("MiddleName", cleanString(value));
                } else {
                    xmlWriter.WriteElementString("MiddleName", "");
                }
                value = dr["LastName"].ToString();
                if (value.Length > 0)
                {
                    xmlWriter.WriteElementString("LastName", cleanString(value));
                } else {
                    xmlWriter.WriteElementString("LastName", "");
                }

                // The BillAddress element is always written; when the customer has no BillAddress
                // key, it stays empty.
                xmlWriter.WriteStartElement("BillAddress", null);
                if (!String.IsNullOrEmpty(dr["BillAddress"].ToString()))
                {
                    // Addr1 through Addr4 are written only when they have text, so blank address
                    // lines are omitted rather than sent empty.
                    value = dr["BillAddressAddr1"].ToString();
                    if (value.Length > 0)
                    {
                        xmlWriter.WriteElementString("Addr1", cleanString(value));
                    }
                    value = dr["BillAddressAddr2"].ToString();
                    if (value.Length > 0)
                    {
                        xmlWriter.WriteElementString("Addr2", cleanString(value));
                    }
                    value = dr["BillAddressAddr3"].ToString();
                    if (value.Length > 0)
                    {
                        xmlWriter.WriteElementString("Addr3", cleanString(value));
                    }
                    value = dr["BillAddressAddr4"].ToString();
                    if (value.Length > 0)
                    {
                        xmlWriter.WriteElementString("Addr4", cleanString(value));
                    }
                    value = dr["BillAddressAddr5"].ToString();
                    if (!string.IsNullOrEmpty(value) && string.IsNullOrEmpty(dr["BillAddressNote"].ToString()))
                    {
                        xmlWriter.WriteElementString("Note", cleanString(value));
                    } else {
                        // In this branch City, State, PostalCode, Country and Note are each
                        // written even when blank, unlike Addr1 to Addr4.
                        value = dr["BillAddressCity"].ToString();
                        if (value.Length > 0)
                        {
                            xmlWriter.WriteElementString("City", cleanString(value));
                        } else {
                            xmlWriter.WriteElementString("City", "");
                        }
                        value = dr["BillAddressState"].ToString();
                        if (value.Length > 0)
                        {
                            xmlWriter.WriteElementString("State", cleanString(value));
                        } else {
                            xmlWriter.WriteElementString("State", "");
                        }
                        value = dr["BillAddressPostalCode"].ToString();
                        if (value.Length > 0)
                        {
                            xmlWriter.WriteElementString("PostalCode", cleanString(value));
                        } else {
                            xmlWriter.WriteElementString("PostalCode", "");
                        }
                        value = dr["BillAddressCountry"].ToString();
                        if (value.Length > 0)
                        {
                            xmlWriter.WriteElementString("Country", cleanString(value));
                        } else {
                            xmlWriter.WriteElementString("Country", "");
                        }
                        value = dr["BillAddressNote"].ToString();
                        if (value.Length > 0)
                        {
                            xmlWriter.WriteElementString("Note", cleanString(value));
                        } else {
                            xmlWriter.WriteElementString("Note", "");
                        }
                    }
                }
                // Closes BillAddress whether or not any child elements were written.
                xmlWriter.WriteEndElement();

                // The ship address uses the same joined columns and the same rules as the bill
                // address above.
                xmlWriter.WriteStartElement("ShipAddress", null);
                if (!String.IsNullOrEmpty(dr["ShipAddress"].ToString()))
                {
                    value = dr["ShipAddressAddr1"].ToString();
                    if (value.Length > 0)
                    {
                        xmlWriter.WriteElementString("Addr1", cleanString(value));
                    }
                    value = dr["ShipAddressAddr2"].ToString();
                    if (value.Length > 0)
                    {
                        xmlWriter.WriteElementString("Addr2", cleanString(value));
                    }
                    value = dr["ShipAddressAddr3"].ToString();
                    if (value.Length > 0)
                    {
                        xmlWriter.WriteElementString("Addr3", cleanString(value));
                    }
                    value = dr["ShipAddressAddr4"].ToString();
                    if (value.Length > 0)
                    {
                        xmlWriter.WriteElementString("Addr4", cleanString(value));
                    }
                    value = dr["ShipAddressAddr5"].ToString();
                    if (!string.IsNullOrEmpty(value) && string.IsNullOrEmpty(dr["ShipAddressNote"].ToString()))
                    {
                        xmlWriter.WriteElementString("Note", cleanString(value));
                    } else {
                        value = dr["ShipAddressCity"].ToString();
                        if (value.Length > 0)
                        {
                            xmlWriter.WriteElementString("City", cleanString(value));
                        } else {
                            xmlWriter.WriteElementString("City", "");
                        }
                        value = dr["ShipAddressState"].ToString();
                        if (value.Length > 0)
                        {
                            xmlWriter.WriteElementString("State", cleanString(value));
                        } else {
                            xmlWriter.WriteElementString("State", "");
                        }
                        value = dr["ShipAddressPostalCode"].ToString();
                        if (value.Length > 0)
                        {
                            xmlWriter.WriteElementString("PostalCode", cleanString(value));
                        } else {
                            xmlWriter.WriteElementString("PostalCode", "");
                        }
                        value = dr["ShipAddressCountry"].ToString();
                        if (value.Length > 0)
                        {
                            xmlWriter.WriteElementString("Country", cleanString(value));
                        } else {
                            xmlWriter.WriteElementString("Country", "");
                        }
                        value = dr["ShipAddressNote"].ToString();
                        if (value.Length > 0)
                        {
                            xmlWriter.WriteElementString("Note", cleanString(value));
                        } else {
                            xmlWriter.WriteElementString("Note", "");
                        }
                    }
                }
                xmlWriter.WriteEndElement();

                // Ship-to addresses are only sent when QBXMLVersion is above 11; for example, 11
                // skips this block and 13 includes it.
                if (QBXMLVersion > 11)
                {
                    // Selects the Address rows linked to this customer through CustomerShipTo, the
                    // same link that the post-upload step writes for returned ship-to addresses.
                    System.Data.DataSet ds2 = dbWrapper.getDataSet("SELECT Addr1,Addr2,Addr3,Addr4,Addr5,City,State,PostalCode,Country,Note,IsDefault,Name from Address where CustomerShipTo = '" + packedRequests.Replace("'", "''") + "';");
                    if (null != ds2 && ds2.Tables[0].Rows.Count > 0)
                    {
                        for (int ikey = 0; ikey < ds2.Tables[0].Rows.Count; ikey++)
                        {
                            dr2 = ds2.Tables[0].Rows[ikey];
                            // A row with an empty Name is skipped entirely, so it produces no
                            // ShipToAddress element.
                            if (!string.IsNullOrEmpty(dr2["Name"].ToString()))
                            {
                                xmlWriter.WriteStartElement("ShipToAddress", null);
                                value = dr2["Name"].ToString();
                                if (value.Length > 0)
                                {
                                    xmlWriter.WriteElementString("Name", cleanString(value));
                                }
                                value = dr2["Addr1"].ToString();
                                if (value.Length > 0)
                                {
                                    xmlWriter.WriteElementString("Addr1", cleanString(value));
                                }
                                value = dr2["Addr2"].ToString();
                                if (value.Length > 0)
                                {
                                    xmlWriter.WriteElementString("Addr2", cleanString(value));
                                }
                                value = dr2["Addr3"].ToString();
                                if (value.Length > 0)
                                {
                                    xmlWriter.WriteElementString("Addr3", cleanString(value));
                                }
                                value = dr2["Addr4"].ToString();
                                if (value.Length > 0)
                                {
                                    xmlWriter.WriteElementString("Addr4", cleanString(value));
                                }
                                value = dr2["Addr5"].ToString();
                                if (value.Length > 0)
                                {
                                    xmlWriter.WriteElementString("Addr5", cleanString(value));
                                }
                                value = dr2["City"].ToString();
                                if (value.Length > 0)
                                {
                                    xmlWriter.WriteElementString("City", cleanString(value));
                                }
                                value = dr2["State"].ToString();
                                if (value.Length > 0)
                                {
                                    xmlWriter.WriteElementString("State", cleanString(value));
                                }
                                value = dr2["PostalCode"].ToString();
                                if (value.Length > 0)
                                {
                                    xmlWriter.WriteElementString("PostalCode", cleanString(value));
                                }
                                value = dr2["Country"].ToString();
                                if (value.Length > 0)
                                {
                                    xmlWriter.WriteElementString("Country", cleanString(value));
                                }
                                value = dr2["Note"].ToString();
                                if (value.Length > 0)
                                {
                                    xmlWriter.WriteElementString("Note", cleanString(value));
                                }
                                // IsDefault is lowercased before it is sent; a DataRow boolean
                                // prints as True or False, which becomes true or false here.
                                value = dr2["IsDefault"].ToString();
                                if (value.Length > 0)
                                {
                                    xmlWriter.WriteElementString("DefaultShipTo", cleanString(value.ToLower()));
                                }
                                
                                // Closes one ShipToAddress per named row, so several can be sent
                                // for one customer.
                                xmlWriter.WriteEndElement();
                            }
                        }
                        dr = ds.Tables[0].Rows[indice];
                    }
                }

                // Phone, AltPhone and Fax are cut to their first 20 characters before cleaning; a
                // 25-character number keeps characters 1 to 20. A blank column writes no element
                // at all.
                value = dr["Phone"].ToString();
                if (value.Length > 0)
                {
                    if (value.Length > 20)
                    {
                        value = value.Substring(0, 20);
                    }
                    xmlWriter.WriteElementString("Phone", cleanString(value));
                    value = "";
                }
                value = dr["AltPhone"].ToString();
                if (value.Length > 0)
                {
                    if (value.Length > 20)
                    {
                        value = value.Substring(0, 20);
                    }
                    xmlWriter.WriteElementString("AltPhone", cleanString(value));
                    value = "";
                }
                value = dr["Fax"].ToString();
                if (value.Length > 0)
                {
                    if (value.Length > 20)
                    {
                        value = value.Substring(0, 20);
                    }
                    xmlWriter.WriteElementString("Fax", cleanString(value));
                    value = "";
                }
                // Email, Contact and AltContact are always written, empty when blank.
                value = dr["Email"].ToString();
                if (value.Length > 0)
                {
                    xmlWriter.WriteElementString("Email", cleanString(value));
                } else {
                    xmlWriter.WriteElementString("Email", "");
                }
                value = dr["Contact"].ToString();
                if (value.Length > 0)
                {
                    xmlWriter.WriteElementString("Contact", cleanString(value));
                } else {
                    xmlWriter.WriteElementString("Contact", "");
                }
                value = dr["AltContact"].ToString();
                if (value.Length > 0)
                {
                    xmlWriter.WriteElementString("AltContact", cleanString(value));
                } else {
                    xmlWriter.WriteElementString("AltContact", "");
                }

                // CustomerType and Term column text is sent as the ListID exactly as stored,
                // without the QBListID lookup used for Parent.
                value = dr["CustomerType"].ToString();
                if (value.Length > 0)
                {
                    xmlWriter.WriteStartElement("CustomerTypeRef", null);
                    xmlWriter.WriteElementString("ListID", value);
                    xmlWriter.WriteEndElement();
                }
                value = dr["Term"].ToString();
                if (value.Length > 0)
                {
                    xmlWriter.WriteStartElement("TermsRef", null);
                    xmlWriter.WriteElementString("ListID", value);
                    xmlWriter.WriteEndElement();
                }

                //to handle sales rep that give us error and not sales rep NA
                int fg = 0;
                // Reset for every row so that one customer's missing sales rep does not mark the
                // next customer.
                salesPersonDataMissing = false;
                value = dr["SalesRep"].ToString();
                
                if (value.Length > 0)
                {
                    // Counts how many skip-list entries equal this row's FullName; for example, if
                    // "Smith" was added in the pre-pass and this row's FullName is "Smith", fg
                    // becomes 1.
                    if (customersSkippedForSalesPersonDataMissing.Count != 0)
                    {
                        for (int i = 0; i < customersSkippedForSalesPersonDataMissing.Count; i++)
                        {
                            if (customersSkippedForSalesPersonDataMissing[i].ToString() == dr["FullName"].ToString()){
                                fg++;
                            }
                        }
                    }

                    // Any match suppresses SalesRepRef, and the flag makes the success log say
                    // that the sales rep was skipped.
                    if (fg == 0)
                    {
                        xmlWriter.WriteStartElement("SalesRepRef", null);
                        xmlWriter.WriteElementString("ListID", value);
                        xmlWriter.WriteEndElement();
                    }
                    else
                    {
                        salesPersonDataMissing = true;
                    }

                }

                // SalesTaxCodeRef, ItemSalesTaxRef and SalesTaxCountry are only sent when sales
                // tax is enabled.
                if (isSalesTaxEnabled) {
                    value = dr["SalesTaxCode"].ToString();
                    if (value.Length > 0)
                    {
                        xmlWriter.WriteStartElement("SalesTaxCodeRef", null);
                        xmlWriter.WriteElementString("ListID", value);
                        xmlWriter.WriteEndElement();
                    }

                    // When Config.QBCountry is "CA", ItemSalesTaxRef is never sent.
                    if (!Config.QBCountry.Equals("CA"))
                    {
                        value = dr["ItemSalesTax"].ToString();
                        if (value.Length > 0)
                        {
                            xmlWriter.WriteStartElement("ItemSalesTaxRef", null);
                            xmlWriter.WriteElementString("ListID", value);
                            xmlWriter.WriteEndElement();
                        }
                    }

                    // SalesTaxCountry is sent only when it is non-empty and checkSalesTaxCountry
                    // accepts it.
                    if (dr["SalesTaxCountry"].ToString().Length > 0 && checkSalesTaxCountry(dr["SalesTaxCountry"].ToString()))
                    {
                        value = dr["SalesTaxCountry"].ToString();
                        if (value.Length > 0)
                        {
                            xmlWriter.WriteElementString("SalesTaxCountry", cleanString(value));
                        }
                        else {
                            xmlWriter.WriteElementString("SalesTaxCountry", "");
                        }
                    }
                }

                // ResaleNumber and AccountNumber are always written, empty when blank; Notes is
                // written only when it has text.
                value = dr["ResaleNumber"].ToString();
                if (value.Length > 0)
                {
                    xmlWriter.WriteElementString("ResaleNumber", cleanString(value));
                } else {
                    xmlWriter.WriteElementString("ResaleNumber", "");
                }
                value = dr["AccountNumber"].ToString();
                if (value.Length > 0)
                {
                    xmlWriter.WriteElementString("AccountNumber", cleanString(value));
                } else {
                    xmlWriter.WriteElementString("AccountNumber", "");
                }
                value = dr["Notes"].ToString();
                if (value.Length > 0)
                {
                    xmlWriter.WriteElementString("Notes", cleanString(value));
                }

                // The joined IsDeleted prints as "False" only for an existing, non-deleted price
                // level. "True" takes this branch and logs a warning when the customer has a
                // PriceLevel. A customer with no price level also lands here, because DBNull
                // prints as an empty string, but PriceLevel is empty so nothing is logged. In both
                // cases no PriceLevelRef is sent.
                if (dr["PriceLevelIsDeleted"].ToString() != "False")
                {
                    if (dr["PriceLevel"].ToString().Length > 0)
                    {
                        logMessage("Price level for customer " + dr["FullName"].ToString() + " has been deleted. Customer will be uploaded to QuickBooks with no price level assigned.", EventLogger.SeverityStatus.warning);
                    }
                } else {
                    value = dr["PriceLevel"].ToString();
                    if (value.Length > 0)
                    {
                        xmlWriter.WriteStartElement("PriceLevelRef", null);
                        xmlWriter.WriteElementString("ListID", value);
                        xmlWriter.WriteEndElement();
                    }
                }

                // Closes CustomerAdd; the IncludeRetElement entries that follow belong to
                // CustomerAddRq itself.
                xmlWriter.WriteEndElement();
                // IncludeRetElement asks QuickBooks to return only the listed elements; ListID,
                // EditSequence and the address elements read after the upload are among them.
                xmlWriter.WriteElementString("IncludeRetElement", "ListID");
                xmlWriter.WriteElementString("IncludeRetElement", "EditSequence");
                xmlWriter.WriteElementString("IncludeRetElement", "Sublevel");
                xmlWriter.WriteElementString("IncludeRetElement", "BillAddress");
                xmlWriter.WriteElementString("IncludeRetElement", "BillAddressBlock");
                xmlWriter.WriteElementString("IncludeRetElement", "ShipAddress");
                xmlWriter.WriteElementString("IncludeRetElement", "ShipAddressBlock");
                xmlWriter.WriteElementString("IncludeRetElement", "PriceLevelRef");
                // These three closes end CustomerAddRq, QBXMLMsgsRq and QBXML, in that order.
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
                xmlWriter.Flush();
                // After Close, xmlOut holds the complete request text for this row.
                xmlWriter.Close();

                logMessage("Uploading customer " + dr["FullName"].ToString(), EventLogger.SeverityStatus.verbose);
                // The request text passes through cleanXMLString before it is sent; the response
                // covers this single request.
                Interop.QBFC12.IMsgSetResponse responsemsg = qbEngine.doRequestsFromXMLString(cleanXMLString(xmlOut.ToString()), false);
                Interop.QBFC12.ICustomerRet customerRet = null;

                // A null response is logged with a connection and permission hint, and the row
                // stays unloaded for a later run.
                if (null == (object)responsemsg)
                {
                    logMessage("Failed to upload customer " + dr["FullName"].ToString() + " to QuickBooks. Make sure TorteNia has permission to connect to company file.", EventLogger.SeverityStatus.warning);
                }
                else if (responsemsg.ResponseList.GetAt(0).StatusSeverity == "Error")
                {
                    // Only the first response is inspected; any severity other than "Error" falls
                    // through to the success handling.
                    logMessage("Failed to upload customer " + dr["FullName"].ToString() + " to QuickBooks. " + responsemsg.ResponseList.GetAt(0).StatusMessage, EventLogger.SeverityStatus.warning);
                }
                else 
                {
                    // Detail is cast to ICustomerRet; if the cast gives null, the failure message
                    // at the end of this branch is logged instead.
                    customerRet = responsemsg.ResponseList.GetAt(0).Detail as Interop.QBFC12.ICustomerRet;
                    if (null != (object)customerRet)
                    {
                        XmlDocument oxmlDoc = new XmlDocument();
                        ArrayList packedSqlNonQueries = new ArrayList();
                        CAddress customerAddress = null;
                        

                        // The response is parsed again as XML so the returned elements can be read
                        // by name. The wildcard step in the path matches whichever response
                        // element wraps CustomerRet.
                        oxmlDoc.LoadXml(responsemsg.ToXMLString());

                        XmlNode xmlNode = oxmlDoc.SelectSingleNode("/QBXML/QBXMLMsgsRs/*/CustomerRet");
                        // The base UPDATE stores QuickBooks' ListID and EditSequence and marks the
                        // row loaded, which removes it from the pending query on later runs.
                        string sqlUpdateComm = "UPDATE Customer " +
                            "SET QBListID = '" + xmlNode.SelectSingleNode("ListID").InnerText.Replace("'", "''") + "', " +
                            "QBLoaded = 'Y', " +
                            "EditSequence = '" + xmlNode.SelectSingleNode("EditSequence").InnerText.Replace("'", "''") + "'";

                        XmlNode xmlAddressList = null;

                        // Uses the same test as the request builder, so PriceLevel is cleared
                        // whenever no PriceLevelRef was sent, including when the customer had no
                        // price level at all.
                        if (dr["PriceLevelIsDeleted"].ToString() != "False")
                        {
                            sqlUpdateComm += ", PriceLevel = null";
                        }
                        

                        // The block form of the bill address is preferred; the structured
                        // BillAddress is used only when the block is absent or has no children,
                        // and when both are empty the local BillAddress key is cleared.
                        xmlAddressList = xmlNode.SelectSingleNode("BillAddressBlock");
                        if (xmlAddressList == null || xmlAddressList.ChildNodes.Count == 0)
                        {
                            xmlAddressList = xmlNode.SelectSingleNode("BillAddress");
                        }
                        if (xmlAddressList == null || xmlAddressList.ChildNodes.Count == 0)
                        {
                            sqlUpdateComm += ", BillAddress = null";
                        }
                        else
                        {
                            int keyIndex = 0;
                            // The address key is "bill_" plus the local ListID, for example
                            // "bill_ABC" for ListID ABC. The same text is given to the CAddress
                            // object, so the Customer row points at the Address record being
                            // modified.
                            sqlUpdateComm += ", BillAddress = 'bill_" + packedRequests.Replace("'", "''") + "'";
                            customerAddress = new CAddress("bill_" + packedRequests, "Modify");
                            // Children are matched in a fixed order, and keyIndex only advances on
                            // a match. For children Addr1, City, State: Addr1 is read (index 1),
                            // the Addr2 to Addr5 checks see City and skip, City and State are read
                            // (index 3), then the PostalCode check reads a missing child; the null
                            // it returns makes .Name throw, which the empty catch absorbs.
                            try
                            {
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "Addr1") 
                                { 	
                                	customerAddress.addr1 = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                                }
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "Addr2") 
                                { 	
                             		customerAddress.addr2 = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "Addr3") 
                                { 	
                             		customerAddress.addr3 = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "Addr4") 
                                { 	
                             		customerAddress.addr4 = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "Addr5") 
                                { 	
                             		customerAddress.addr5 = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "City") 
                                { 	
                             		customerAddress.city = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "State") 
                                { 	
                             		customerAddress.state = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "PostalCode") 
                                { 	
                             		customerAddress.postalCode = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "Country") 
                                { 	
                             		customerAddress.country = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "Note") 
                                { 	
                             		customerAddress.note = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                            }
                            catch (NullReferenceException)
                            {
                            }
                            // The address is queued even when parsing stopped early; fields that
                            // were never reached keep whatever CAddress sets by default.
                            packedSqlNonQueries.Add(customerAddress);
                        }

                        // The ship address follows the same rules with the key "ship_" plus the
                        // local ListID.
                        xmlAddressList = xmlNode.SelectSingleNode("ShipAddressBlock");
                        if (xmlAddressList == null || xmlAddressList.ChildNodes.Count == 0)
                        {
                            xmlAddressList = xmlNode.SelectSingleNode("ShipAddress");
                        }
                        if (xmlAddressList == null || xmlAddressList.ChildNodes.Count == 0)
                        {
                            sqlUpdateComm += ", ShipAddress = null";
                        } else {
                            int keyIndex = 0;
                            sqlUpdateComm += ", ShipAddress = 'ship_" + packedRequests.Replace("'", "''") + "'";
                            customerAddress = new CAddress("ship_" + packedRequests, "Modify");
                            try
                            {
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "Addr1") 
                                { 	
                                	customerAddress.addr1 = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                                }
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "Addr2") 
                                { 	
                             		customerAddress.addr2 = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "Addr3") 
                                { 	
                             		customerAddress.addr3 = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "Addr4") 
                                { 	
                             		customerAddress.addr4 = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "Addr5") 
                                { 	
                             		customerAddress.addr5 = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "City") 
                                { 	
                             		customerAddress.city = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "State") 
                                { 	
                             		customerAddress.state = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "PostalCode") 
                                { 	
                             		customerAddress.postalCode = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "Country") 
                                { 	
                             		customerAddress.country = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                                if (xmlAddressList.ChildNodes[keyIndex].Name == "Note") 
                                { 	
                             		customerAddress.note = xmlAddressList.ChildNodes[keyIndex++].InnerText; 
                             	}
                            }
                            catch (System.NullReferenceException)
                            {
                            }
                            packedSqlNonQueries.Add(customerAddress);
                        }

                        // The WHERE clause uses the local ListID, and the UPDATE is queued after
                        // both address objects.
                        sqlUpdateComm += " WHERE ListID = '" + packedRequests.Replace("'", "''") + "';";
                        packedSqlNonQueries.Add(new CDirectSql(sqlUpdateComm));

                        // Customers without a sales rep, or whose rep was suppressed, are added to
                        // the skip list by Name, and the success log notes the skipped rep.
                        if(dr["SalesRep"].ToString() =="" || dr["SalesRep"].ToString() ==null || salesPersonDataMissing == true)
                        {
                            customersSkippedForSalesPersonDataMissing.Add(dr["Name"].ToString());
                            logMessage("Finished uploading customer " + dr["FullName"].ToString() + ". Skipped sales person/rep as it is not managed by us", EventLogger.SeverityStatus.information);
                        } else
                        {
                            logMessage("Finished uploading customer " + dr["FullName"].ToString(), EventLogger.SeverityStatus.verbose);
                        }

                        // Only when CustomerRet has at least one ShipToAddress child are the
                        // returned ship-to addresses rebuilt locally.
                        xmlAddressList = xmlNode.SelectSingleNode("ShipToAddress");
                        if (xmlAddressList != null)
                        {
                            customers = new ArrayList();
                            XmlNodeList ck = oxmlDoc.GetElementsByTagName("CustomerRet");
                            // Walks every direct child of CustomerRet and keeps only those named
                            // ShipToAddress.
                            foreach (XmlNode xmln in (XmlNode)xmlNode)
                            {
                                if (xmln.Name == "ShipToAddress")
                                {
                                    // Keys are "ship_" plus the local ListID plus a running count,
                                    // so for ListID ABC the first ship-to is "ship_ABC0" and the
                                    // second "ship_ABC1". CustomerShipTo links each one back to
                                    // the customer, as the pre-upload query expects.
                                    customerAddress = new CAddress("ship_" + packedRequests + customers.Count, "Add");
                                    customerAddress.customershipto = packedRequests;
                                    // Unlike the fixed-order parsing above, each child here is
                                    // matched by name in any order, and names not listed are
                                    // ignored.
                                    for (var ik = 0; ik < xmln.ChildNodes.Count; ik++)
                                    {
                                        try
                                        {
                                            if (xmln.ChildNodes[ik].Name == "Addr1")
                                            {
                                                customerAddress.addr1 = xmln.ChildNodes[ik].InnerText;
                                            }
                                            else if (xmln.ChildNodes[ik].Name == "Addr2")
                                            {
                                                customerAddress.addr2 = xmln.ChildNodes[ik].InnerText;
                                            }
                                            else if (xmln.ChildNodes[ik].Name == "Addr3")
                                            {
                                                customerAddress.addr3 = xmln.ChildNodes[ik].InnerText;
                                            }
                                            else if (xmln.ChildNodes[ik].Name == "Addr4")
                                            {
                                                customerAddress.addr4 = xmln.ChildNodes[ik].InnerText;
                                            }
                                            else if (xmln.ChildNodes[ik].Name == "Addr5")
                                            {
                                                customerAddress.addr5 = xmln.ChildNodes[ik].InnerText;
                                            }
                                            else if (xmln.ChildNodes[ik].Name == "Name")
                                            {
                                                customerAddress.name = xmln.ChildNodes[ik].InnerText;
                                            }
                                            else if (xmln.ChildNodes[ik].Name == "DefaultShipTo")
                                            {
                                                // DefaultShipTo text of true or false parses; text
                                                // that bool.Parse rejects throws FormatException,
                                                // which the NullReferenceException catch does not
                                                // handle.
                                                customerAddress.isDefault = bool.Parse(xmln.ChildNodes[ik].InnerText);
                                            }
                                            else if (xmln.ChildNodes[ik].Name == "City")
                                            {
                                                customerAddress.city = xmln.ChildNodes[ik].InnerText;
                                            }
                                            else if (xmln.ChildNodes[ik].Name == "State")
                                            {
                                                customerAddress.state = xmln.ChildNodes[ik].InnerText;
                                            }
                                            else if (xmln.ChildNodes[ik].Name == "PostalCode")
                                            {
                                                customerAddress.postalCode = xmln.ChildNodes[ik].InnerText;
                                            }
                                            else if (xmln.ChildNodes[ik].Name == "Country")
                                            {
                                                customerAddress.country = xmln.ChildNodes[ik].InnerText;
                                            }
                                            else if (xmln.ChildNodes[ik].Name == "Note")
                                            {
                                                customerAddress.note = xmln.ChildNodes[ik].InnerText;
                                            }
                                        }
                                        catch (System.NullReferenceException)
                                        {
                                        }
                                    }
                                    customers.Add(customerAddress);
                                }
                            }
                        }
                        // The queue order is: delete the customer's old ship-to rows, add the
                        // rebuilt ones, then repoint ShipAddress. The new rows are keyed with the
                        // same CustomerShipTo value the delete uses.
                        if (customers.Count > 0)
                        {
                            packedSqlNonQueries.Add(new CDirectSql("Delete from Address where CustomerShipTo = '" + packedRequests.Replace("'", "''") + "';"));
                            packedSqlNonQueries.AddRange(customers);
                            // ShipAddress is repointed to the first default ship-to only when one
                            // exists; otherwise it keeps the "ship_" value from the UPDATE queued
                            // earlier, provided the list is applied in order.
                            packedSqlNonQueries.Add(new CDirectSql("Update Customer set ShipAddress = (select first ListID from Address where IsDefault = 1 and CustomerShipTo = '"
                                                                + packedRequests.Replace("'", "''") + "') where exists(select 1 from Address where IsDefault = 1 and CustomerShipTo = '"
                                                                + packedRequests.Replace("'", "''") + "') and Customer.ListId = '" + packedRequests.Replace("'", "''") + "';"));
                        }

                        // Everything queued for this customer is passed to populateItemsToDb in a
                        // single list.
                        populateItemsToDb(packedSqlNonQueries);
                    }
                    else
                    {
                        // Reached when the first response is not an error but carries no customer
                        // detail; the row stays unloaded.
                        logMessage("Failed to upload customer " + dr["FullName"].ToString() + " to QuickBooks. Make sure TorteNia has permission to connect to company file.", EventLogger.SeverityStatus.warning);
                    }
                }
            }
        }
        // Returned whether or not any customer uploaded; per-customer failures appear only in the
        // log.
        return true;
    }
}
