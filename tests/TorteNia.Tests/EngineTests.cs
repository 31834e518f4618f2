/*
 * Checks that the sync engine copies changes made in the company file into the database. Host acts
 * as another application: it opens its own SDK session, adds a record, returns its id, and stores
 * the company file name in companyFile. Event then builds a host event around that name, so Host
 * must run before Event. Each service test first waits for the service's first recovery. It then
 * sends an event through TorteNiaServices.SendUntil, with a predicate that polls the database
 * through TestDb.Sql, and finally asserts on the rows that arrived. EngineMergeTests instead
 * drives a CQBInteraction directly on a company file in a temporary folder and inspects the SQL it
 * produces.
 */
using System;
using System.Data.Odbc;
using System.Xml;
using Interop.QBFC12;
using Xunit;
using static TestDb;

// The sync service's engine (CQBHandler with CQBInteraction in the running service) between the company file
// TorteNia.ini names and the database of db/start.sh: the host's events reach it as the COM handler passes
// them on (ipc://TorteNiaMain/TorteNia).
[Collection("TorteNia services")]
public class EngineTests
{
    /// <summary>
    /// The shared fixture; WaitForRecovery reads the service log through it.
    /// </summary>
    private readonly TorteNiaServices services;
    /// <summary>
    /// This field is static and set by every Host call, so it holds the file of the most recent
    /// session, and Event reads it.
    /// </summary>
    private static string companyFile;

    public EngineTests(TorteNiaServices services)
    {
        this.services = services;
    }


    // Another application changes the company file through the SDK; returns the id of the record in the answer.
    private static string Host(string request)
    {
        // Each request gets its own connection and session, both closed in the finally block even
        // when the request throws.
        QBSessionManager session = new QBSessionManagerClass();
        session.OpenConnection2("", "EngineTests", ENConnectionType.ctLocalQBD);
        session.BeginSession("", ENOpenMode.omDontCare);
        try
        {
            companyFile = session.GetCurrentCompanyFileName();
            XmlDocument rs = new XmlDocument();
            // The request is wrapped in a qbXML 12.0 message set with stopOnError, so the response
            // holds the answer to this one request.
            rs.LoadXml(session.DoRequestsFromXMLString("<?xml version=\"1.0\"?><?qbxml version=\"12.0\"?><QBXML>"
                + "<QBXMLMsgsRq onError=\"stopOnError\">" + request + "</QBXMLMsgsRq></QBXML>").ToXMLString());
            // The path selects the ListID or TxnID of the first returned record, i.e.
            // QBXML/QBXMLMsgsRs/…Rs/…Ret. If the answer has no such element, SelectSingleNode
            // returns null and reading InnerText throws, which fails the test.
            return rs.SelectSingleNode("/QBXML/*/*/*/ListID|/QBXML/*/*/*/TxnID").InnerText;
        }
        finally
        {
            session.EndSession();
            session.CloseConnection();
        }
    }

    private static string AddCustomer(string name)
    {
        // The bill address line "1 Main St" is what DataChangeEventDownloadsTheChangedRecord later
        // expects in the Address table.
        return Host("<CustomerAddRq><CustomerAdd><Name>" + name + "</Name><BillAddress><Addr1>1 Main St</Addr1>"
            + "<City>Springfield</City></BillAddress></CustomerAdd></CustomerAddRq>");
    }

    // The service downloads events only after its first recovery, which runs once barcodes are configured.
    private void WaitForRecovery()
    {
        // The insert happens only when Generate.Barcode is missing, so a value already set is
        // kept.
        Sql("insert into Config (Name, Value) select 'Generate.Barcode', 'true' from dual " +
            "where not exists (select 1 from Config where Name = 'Generate.Barcode')");
        TorteNiaServices.MainService().sendRequest("IsAlive");
        // The test fails if the completion line does not appear in the service log within the
        // wait.
        Assert.NotNull(services.Log.WaitFor("Data loading is completed.", 120));
    }

    private static string Event(string body)
    {
        // The company file name is XML-escaped before it replaces {file}, because a path may
        // contain characters such as & or <.
        return "<?xml version=\"1.0\"?><QBXML><QBXMLEvents>"
            + body.Replace("{file}", System.Security.SecurityElement.Escape(companyFile)) + "</QBXMLEvents></QBXML>";
    }

    [Fact]
    public void DataChangeEventDownloadsTheChangedRecord()
    {
        WaitForRecovery();
        // Six hex characters from a new Guid make the name unique per run, so the assertions
        // cannot match a row from an earlier run.
        string name = "Event customer " + Guid.NewGuid().ToString("N").Substring(0, 6);
        string id = AddCustomer(name);

        // The predicate is true once a Customer row with this QBListID has a FullName.
        TorteNiaServices.SendUntil(Event("<DataEvent><CompanyFilePath>{file}</CompanyFilePath><HostInfo/><ListEvent><ListEventType>Customer</ListEventType>"
            + "<ListEventOperation>Add</ListEventOperation><ListID>" + id + "</ListID></ListEvent></DataEvent>"),
            () => Sql("select FullName from Customer where QBListID = ?", id) != null);

        Assert.Equal(name, Sql("select FullName from Customer where QBListID = ?", id));
        // The address is found through the customer's BillAddress, which must match an Address
        // row's ListID.
        Assert.Equal("1 Main St", Sql("select a.Addr1 from Customer c join Address a on a.ListID = c.BillAddress where c.QBListID = ?", id));
    }

    [Fact]
    public void RecoveryDownloadsEverythingModifiedSinceTheStoredTimestamp()
    {
        WaitForRecovery();
        string s = Guid.NewGuid().ToString("N").Substring(0, 6);
        string customer = AddCustomer("Recovery customer " + s);
        // The set has base unit Each and related unit Box at 12 to one. units holds the set's
        // ListID; the check below keys UnitOfMeasureSetItem by the part of that id before its
        // first '-'.
        string units = Host("<UnitOfMeasureSetAddRq><UnitOfMeasureSetAdd><Name>Pack " + s + "</Name><UnitOfMeasureType>Count</UnitOfMeasureType>"
            + "<BaseUnit><Name>Each " + s + "</Name><Abbreviation>ea</Abbreviation></BaseUnit><RelatedUnit><Name>Box " + s + "</Name>"
            + "<Abbreviation>bx</Abbreviation><ConversionRatio>12</ConversionRatio></RelatedUnit></UnitOfMeasureSetAdd></UnitOfMeasureSetAddRq>");
        string item = Host("<ItemInventoryAddRq><ItemInventoryAdd><Name>Widget " + s + "</Name><SalesPrice>2.50</SalesPrice>"
            + "</ItemInventoryAdd></ItemInventoryAddRq>");
        // The invoice line has quantity 4 at rate 2.50 for the item just added.
        string invoice = Host("<InvoiceAddRq><InvoiceAdd><CustomerRef><ListID>" + customer + "</ListID></CustomerRef><TxnDate>2026-01-05</TxnDate>"
            + "<RefNumber>R" + s + "</RefNumber><InvoiceLineAdd><ItemRef><ListID>" + item + "</ListID></ItemRef><Quantity>4</Quantity>"
            + "<Rate>2.50</Rate></InvoiceLineAdd></InvoiceAdd></InvoiceAddRq>");

        // Opening the company file starts a recovery from the stored timestamp.
        TorteNiaServices.SendUntil(Event("<UIEvent><CompanyFilePath>{file}</CompanyFilePath><HostInfo/><CompanyFileEvent>"
            + "<CompanyFileEventOperation>Open</CompanyFileEventOperation></CompanyFileEvent></UIEvent>"),
            () => Sql("select RefNumber from Invoice where QBListID = ?", invoice) != null);

        // The invoice's reference number, customer, line and item type are all checked after the
        // recovery, showing that records added before the Open event were downloaded along with
        // it.
        Assert.Equal("R" + s, Sql("select RefNumber from Invoice where QBListID = ?", invoice));
        Assert.Equal(customer, Sql("select Customer from Invoice where QBListID = ?", invoice));
        Assert.Equal(4.0, Convert.ToDouble(Sql("select Quantity from InvoiceItem where Invoice = ? and InventoryItem = ?", invoice, item)));
        Assert.Equal("InventoryPart", Sql("select ItemType from InventoryDetails where QBListID = ?", item));
        // The desktop screens take a set's base unit as its row with BaseUnit = 1.
        Assert.Equal("Each " + s + "(ea)", Sql("select UnitOfMeasure from UnitOfMeasureSetItem where BaseUnit = 1 and UnitOfMeasureSet = ?",
            units.Substring(0, units.IndexOf('-'))));
    }

    /// <summary>
    /// The test deletes the UI subscription held under that subscriber id, then expects
    /// TorteNiaServices.Host("close") to return nonzero until "Subscribe" has been sent to the
    /// service, and zero afterwards.
    /// </summary>
    [Fact]
    public void SubscribeRegistersTheCompanyFileEventsForTheComHandler()
    {
        // Without its subscription the host has nobody to tell of a company close.
        QBSessionManager session = new QBSessionManagerClass();
        session.OpenConnection2("", "EngineTests", ENConnectionType.ctLocalQBD);
        session.DoRequestsFromXMLString("<?xml version=\"1.0\"?><?qbxml version=\"12.0\"?><QBXML><QBXMLSubscriptionMsgsRq>"
            + "<SubscriptionDelRq><SubscriptionType>UI</SubscriptionType><SubscriberID>{92461C33-1208-4710-9660-D0EFE3C298ED}</SubscriberID>"
            + "</SubscriptionDelRq></QBXMLSubscriptionMsgsRq></QBXML>");
        session.CloseConnection();
        // A nonzero result is required here so the test can show that "Subscribe" is what brings
        // it back to zero.
        Assert.NotEqual(0, TorteNiaServices.Host("close"));

        TorteNiaServices.SendUntil("Subscribe", () => TorteNiaServices.Host("close") == 0);

        Assert.Equal(0, TorteNiaServices.Host("close"));
    }
}

// The engine's reading of a list merge, on a company file of its own.
public class EngineMergeTests
{
    [Fact]
    public void MergeReadsTheRecordKeptAndDeletesTheOneQuickBooksNoLongerHas()
    {
        // The temporary folder is unique, so the engine's company file, company.xml, belongs to
        // this test alone.
        string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(dir);
        Galbevex.QBInteraction.CQBInteraction engine = new Galbevex.QBInteraction.CQBInteraction(
            System.IO.Path.Combine(dir, "company.xml"), ENConnectionType.ctLocalQBD);
        try
        {
            // Requests go through the engine's own doRequestsFromXMLString, so the records exist
            // only in that company file.
            Func<string, XmlDocument> host = rq =>
            {
                XmlDocument rs = new XmlDocument();
                rs.LoadXml(engine.doRequestsFromXMLString("<?xml version=\"1.0\"?><?qbxml version=\"12.0\"?><QBXML>"
                    + "<QBXMLMsgsRq onError=\"stopOnError\">" + rq + "</QBXMLMsgsRq></QBXML>").ToXMLString());
                return rs;
            };
            string kept = host("<CustomerAddRq><CustomerAdd><Name>Kept</Name></CustomerAdd></CustomerAddRq>").SelectSingleNode("//ListID").InnerText;
            string gone = host("<CustomerAddRq><CustomerAdd><Name>Gone</Name></CustomerAdd></CustomerAddRq>").SelectSingleNode("//ListID").InnerText;
            // Gone is deleted in the host after being added, so the merge can no longer find it
            // there.
            host("<ListDelRq><ListDelType>Customer</ListDelType><ListID>" + gone + "</ListID></ListDelRq>");

            // gone and kept are passed as two separate lists to a Merge of Customer. The result
            // must hold an UPDATE for the record that still exists and a DELETE by QBListID for
            // the one that does not, in that order.
            DataEntities.CDataEntity[] entities = engine.getEntities("Customer", new System.Collections.ArrayList { gone },
                new System.Collections.ArrayList { kept }, "Merge", true);

            Assert.Equal(2, entities.Length);
            Assert.Equal("Kept", ((DataEntities.CCustomer)entities[0]).fullName);
            Assert.StartsWith("UPDATE ", entities[0].getSqlString());
            Assert.Equal("DELETE FROM \"DBA\".\"Customer\" WHERE \"QBListID\" = '" + gone + "';", entities[1].getSqlString());
        }
        finally
        {
            // The engine is disconnected before the folder is deleted, so the delete runs after
            // the engine is done with its company file.
            engine.disconnect(true);
            System.IO.Directory.Delete(dir, true);
        }
    }
}
