/*
 * These tests share one TorteNiaRemotingServer, created lazily once CQBHandler has started and the
 * database records that a qb_download has finished. Each test creates records in the host through
 * its own SDK session (Host). It writes matching rows into the database with QBLoaded flags
 * through Sql, then sends a command string to the server. Finally it compares what the database
 * and the host hold afterwards. The run suffix s is added to names, ref numbers and local keys, so
 * rows and records from earlier runs against the same database and company file do not collide.
 */
using System;
using System.Data.Odbc;
using System.Globalization;
using System.Threading;
using System.Xml;
using Interop.QBFC12;
using TorteNiaLib;
using Xunit;
using static TestDb;

// Upload of the changes made on handhelds and on the desktop to the host (CQBHandler as the service joins it,
// reached through TorteNiaRemotingServer), against the database of db/start.sh and the company file
// TorteNia.ini names.
public class UploadTests
{
    /// <summary>
    /// Lazy runs the startup and the wait only once, on the first test that reads service.Value.
    /// The default thread culture is set before the handler starts, so threads that do not set
    /// their own culture use en-US number and date formats.
    /// </summary>
    private static readonly Lazy<TorteNiaRemotingServer> service = new Lazy<TorteNiaRemotingServer>(() =>
    {
        // As the service runs: English regional settings.
        CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("en-US");
        CQBHandler.getInstance();
        // This polls every 500 ms, up to 240 times (about 120 s), for the timestamp row marking
        // the end of the download. If the row never appears, the loop simply ends and the server
        // is created anyway.
        for (int i = 0; i < 240 && Sql("select stmp_value from svs_timestamp where action = 'qb_download' and stmp_type = 'finish'") == null; i++)
            Thread.Sleep(500);
        return new TorteNiaRemotingServer();
    });

    /// <summary>
    /// The first six hex digits of a GUID, shared by every test in one run.
    /// </summary>
    private static readonly string s = Guid.NewGuid().ToString("N").Substring(0, 6);


    // Another application's request to the host through the SDK; returns the answer's record.
    private static XmlNode Host(string request)
    {
        // A new connection and session are opened for each request and closed in the finally
        // block, so the company file is not held between calls or after a failed request.
        QBSessionManager session = new QBSessionManagerClass();
        session.OpenConnection2("", "UploadTests", ENConnectionType.ctLocalQBD);
        session.BeginSession("", ENOpenMode.omDontCare);
        try
        {
            XmlDocument rs = new XmlDocument();
            rs.LoadXml(session.DoRequestsFromXMLString("<?xml version=\"1.0\"?><?qbxml version=\"12.0\"?><QBXML>"
                + "<QBXMLMsgsRq onError=\"stopOnError\">" + request + "</QBXMLMsgsRq></QBXML>").ToXMLString());
            // The first child of the first response is the returned record. It is null when the
            // response carries no record, and Id then throws.
            return rs.SelectSingleNode("/QBXML/QBXMLMsgsRs/*/*");
        }
        finally
        {
            session.EndSession();
            session.CloseConnection();
        }
    }

    /// <summary>
    /// The union path reads a ListID for list records or a TxnID for transactions, whichever the
    /// record has.
    /// </summary>
    private static string Id(XmlNode ret) { return ret.SelectSingleNode("ListID|TxnID").InnerText; }

    [Fact]
    public void BeginDownloadUploadsTheHandheldChangesOfEachKind()
    {
        TorteNiaRemotingServer server = service.Value;
        string item = Id(Host("<ItemInventoryAddRq><ItemInventoryAdd><Name>Upload item " + s + "</Name></ItemInventoryAdd></ItemInventoryAddRq>"));
        string assembly = Id(Host("<ItemInventoryAssemblyAddRq><ItemInventoryAssemblyAdd><Name>Upload kit " + s + "</Name>"
            + "</ItemInventoryAssemblyAdd></ItemInventoryAssemblyAddRq>"));
        string vendor = Id(Host("<VendorAddRq><VendorAdd><Name>Upload vendor " + s + "</Name></VendorAdd></VendorAddRq>"));
        // The vendor and the item are mirrored into the database with their host ids, so the
        // seeded transactions can refer to them.
        Sql("insert into Vendor (ListID, QBListID, Name, IsDeleted) values (?, ?, ?, 0)", vendor, vendor, "Upload vendor " + s);
        Sql("insert into InventoryDetails (ListID, QBListID, Name, FullName, ItemType, UnitOfMeasureSet) values (?, ?, 'w', 'w', 'InventoryPart', 'NONE')", item, item);
        // The not-exists guard inserts the 'NONE' unit set only once across runs.
        Sql("insert into UnitOfMeasureSet (ListID, Name) select 'NONE', 'NONE' from dual where not exists (select 1 from UnitOfMeasureSet where ListID = 'NONE')");
        // A customer made on the handheld, and what the handheld did for it.
        Sql("insert into Customer (ListID, Name, FullName, IsActive, QBLoaded) values (?, ?, ?, 1, 'N')", "C" + s, "Walk-in " + s, "Walk-in " + s);
        // These four tables share a naming pattern (table, tableItem, tableDate). Each gets one
        // header for the customer and one line of quantity 2 at rate 3.5.
        foreach (string t in new[] { "SalesOrder", "Invoice", "CreditMemo", "Receipt" })
        {
            Sql("insert into " + t + " (ListID, Customer, RefNumber, " + t + "Date, TimeCreated, QBLoaded) values (?, ?, ?, now(), now(), 'N')", t + s, "C" + s, "R" + s);
            Sql("insert into " + t + "Item (" + t + ", LineID, InventoryItem, Quantity, Rate, QBLoaded) values (?, '1', ?, 2, 3.5, 'N')", t + s, item);
        }
        Sql("insert into Payment (ListID, Customer, RefNumber, PaymentDate, TotalAmount, QBLoaded) values (?, ?, ?, now(), 7, 'N')", "Payment" + s, "C" + s, "R" + s);
        Sql("insert into PurchaseOrder (ListID, Vendor, RefNumber, PurchaseOrderDate, TimeCreated, QBLoaded, IsDeleted) values (?, ?, ?, now(), now(), 'N', 0)", "PurchaseOrder" + s, vendor, "R" + s);
        Sql("insert into PurchaseOrderItem (PurchaseOrder, LineID, InventoryItem, Quantity, Rate, QBLoaded, ItemOrder) values (?, '1', ?, 5, 2, 'N', 0)", "PurchaseOrder" + s, item);
        Sql("insert into InventoryReceipt (ListID, Vendor, RefNumber, InventoryReceiptDate, TimeCreated, QBLoaded) values (?, ?, ?, now(), now(), 'N')", "InventoryReceipt" + s, vendor, "R" + s);
        Sql("insert into InventoryReceiptItem (InventoryReceipt, LineID, InventoryItem, Quantity, Amount, UnitOfMeasureSet, UnitOfMeasure) values (?, '1', ?, 4, 8, 'NONE', 'NONE')", "InventoryReceipt" + s, item);
        // This row is seeded with QBLoaded 'P', and the check below still expects 'Y' after the
        // upload.
        Sql("insert into InventoryAdjustment (ListID, Account, RefNumber, AdjustmentDate, LocationID, TimeCreated, QBLoaded) values (?, 'Shrinkage', ?, now(), 1, now(), 'P')", "InventoryAdjustment" + s, "R" + s);
        // Old quantity 10 and new quantity 7 with ratio 1 give a difference of 7 − 10 = −3,
        // checked later as "-3.00".
        Sql("insert into InventoryAdjustmentItem (InventoryAdjustment, LineID, InventoryItem, OldQuantityInBaseUnit, NewQuantityInCurrentUnit, ConversionRatio) values (?, '1', ?, 10, 7, 1)", "InventoryAdjustment" + s, item);
        Sql("insert into BuildAssembly (ListID, InventoryAssembly, RefNumber, QuantityToBuild, BuildAssemblyDate, QBLoaded) values (?, ?, ?, 1, now(), 'N')", "BuildAssembly" + s, assembly, "R" + s);

        // The command is pipe-separated: the verb, "WP" plus the run suffix, and a timestamp one
        // day back in yyyy-MM-dd HH:mm:ss.fff format.
        server.sendRequest("BeginDownload|WP" + s + "|" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss.fff"));

        string customer = (string)Sql("select QBListID from Customer where ListID = ?", "C" + s);
        Assert.NotNull(customer);
        // Every seeded header must end with QBLoaded 'Y' and a host id; the assertion message
        // names the kind that failed.
        foreach (string t in new[] { "SalesOrder", "Invoice", "CreditMemo", "Receipt", "Payment", "PurchaseOrder", "InventoryReceipt", "InventoryAdjustment", "BuildAssembly" })
            Assert.True("Y" == (string)Sql("select QBLoaded from " + t + " where ListID = ? and QBListID is not null", t + s), t + " is not uploaded");
        // The host holds what the handheld did; the database holds the host's line ids.
        XmlNode order = Host("<SalesOrderQueryRq><TxnID>" + Sql("select QBListID from SalesOrder where ListID = ?", "SalesOrder" + s)
            + "</TxnID><IncludeLineItems>true</IncludeLineItems></SalesOrderQueryRq>");
        Assert.Equal(customer, order.SelectSingleNode("CustomerRef/ListID").InnerText);
        // The line id the host gave the order line must be stored as QBLineID on the database
        // line.
        Assert.Equal(order.SelectSingleNode("SalesOrderLineRet/TxnLineID").InnerText, Sql("select QBLineID from SalesOrderItem where SalesOrder = ?", "SalesOrder" + s));
        // The host returns the rate 3.5 with two decimals.
        Assert.Equal("3.50", order.SelectSingleNode("SalesOrderLineRet/Rate").InnerText);
        XmlNode adjustment = Host("<InventoryAdjustmentQueryRq><TxnID>" + Sql("select QBListID from InventoryAdjustment where ListID = ?", "InventoryAdjustment" + s)
            + "</TxnID><IncludeLineItems>true</IncludeLineItems></InventoryAdjustmentQueryRq>");
        Assert.Equal("-3.00", adjustment.SelectSingleNode("InventoryAdjustmentLineRet/QuantityAdjustment/QuantityDifference").InnerText);
    }

    [Fact]
    public void ClosedSalesOrdersFromTheDesktopAreClosedUnlessQuickBooksChangedThem()
    {
        TorteNiaRemotingServer server = service.Value;
        // The customer is created directly in the host, so both orders can refer to its ListID.
        string customer = Id(Host("<CustomerAddRq><CustomerAdd><Name>Closing " + s + "</Name></CustomerAdd></CustomerAddRq>"));
        XmlNode[] orders = new XmlNode[2];
        for (int i = 0; i < 2; i++)
        {
            orders[i] = Host("<SalesOrderAddRq><SalesOrderAdd><CustomerRef><ListID>" + customer + "</ListID></CustomerRef><RefNumber>K" + i + s
                + "</RefNumber></SalesOrderAdd></SalesOrderAddRq>");
            // EditSequence is the host's version of the order at the time it was added.
            string id = Id(orders[i]), seq = orders[i].SelectSingleNode("EditSequence").InnerText;
            // The desktop closed both; the second was changed in QuickBooks after the desktop read it.
            Sql("delete from SalesOrder where QBListID = ?", id);
            // Both rows are marked manually closed. Order 0 carries the host's EditSequence as
            // EditSequenceOnHandheld, while order 1 carries "0", standing for an order changed in
            // QuickBooks after the desktop read it.
            Sql("insert into SalesOrder (ListID, QBListID, Customer, RefNumber, TimeCreated, EditSequence, EditSequenceOnHandheld, IsManuallyClosed, QBLoaded) "
                + "values (?, ?, ?, ?, now(), ?, ?, 1, 'N')", id, id, customer, "K" + i + s, seq, i == 0 ? seq : "0");
        }

        // The handler skips the upload while another unit holds the company file, so the request is sent again
        // until the first order is closed.
        XmlNode closed = null;
        // The condition queries the host first and stops once IsManuallyClosed appears; closed
        // keeps the last answer. After 60 tries (about 30 s) without it, the assertion below
        // fails.
        for (int i = 0; i < 60 && (closed = Host("<SalesOrderQueryRq><TxnID>" + Id(orders[0]) + "</TxnID></SalesOrderQueryRq>"))
            .SelectSingleNode("IsManuallyClosed") == null; i++)
        {
            server.sendRequest("UploadClosedSalesOrders");
            Thread.Sleep(500);
        }
        Assert.Equal("true", closed.SelectSingleNode("IsManuallyClosed").InnerText);
        // After closing, the database row must hold the host's new EditSequence and QBLoaded 'Y'.
        Assert.Equal(closed.SelectSingleNode("EditSequence").InnerText, Sql("select EditSequence from SalesOrder where QBListID = ? and QBLoaded = 'Y'", Id(orders[0])));
        XmlNode kept = Host("<SalesOrderQueryRq><TxnID>" + Id(orders[1]) + "</TxnID></SalesOrderQueryRq>");
        // The changed order stays open in the host, yet its row is still marked 'Y'.
        Assert.Null(kept.SelectSingleNode("IsManuallyClosed"));
        Assert.Equal("Y", Sql("select QBLoaded from SalesOrder where QBListID = ?", Id(orders[1])));
    }

    [Fact]
    public void InventoryAdjustmentRequestIsAnsweredWithTheHostsResponse()
    {
        TorteNiaRemotingServer server = service.Value;
        string item = Id(Host("<ItemInventoryAddRq><ItemInventoryAdd><Name>Counted " + s + "</Name></ItemInventoryAdd></ItemInventoryAddRq>"));

        // The command name is prefixed directly to the qbXML with no separator, and the returned
        // string is parsed as the host's response XML.
        string response = server.sendRequestWithResponse("UploadInventoryAdjustment<?xml version=\"1.0\"?><?qbxml version=\"12.0\"?><QBXML>"
            + "<QBXMLMsgsRq onError=\"stopOnError\"><InventoryAdjustmentAddRq><InventoryAdjustmentAdd><AccountRef><FullName>Shrinkage</FullName>"
            + "</AccountRef><InventoryAdjustmentLineAdd><ItemRef><ListID>" + item + "</ListID></ItemRef><QuantityAdjustment>"
            + "<QuantityDifference>-2</QuantityDifference></QuantityAdjustment></InventoryAdjustmentLineAdd></InventoryAdjustmentAdd>"
            + "</InventoryAdjustmentAddRq></QBXMLMsgsRq></QBXML>");

        XmlDocument rs = new XmlDocument();
        rs.LoadXml(response);
        // The path only matches an add response with status code 0, so a failed add yields null
        // and the next line throws.
        XmlNode ret = rs.SelectSingleNode("//InventoryAdjustmentAddRs[@statusCode='0']/InventoryAdjustmentRet");
        Assert.Equal(item, ret.SelectSingleNode("InventoryAdjustmentLineRet/ItemRef/ListID").InnerText);
        // A query through a separate session must return the same TxnID, showing the adjustment is
        // stored in the host.
        Assert.Equal(Id(ret), Id(Host("<InventoryAdjustmentQueryRq><TxnID>" + Id(ret) + "</TxnID></InventoryAdjustmentQueryRq>")));
    }
}
