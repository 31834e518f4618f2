using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml;
using DataEntities;
using Galbevex.QBInteraction;
using Interop.QBFC12;
using Xunit;

// The host's SDK as the service's QB engine (CQBInteraction) uses it on a company file of its own.
public class QBHostTests
{
    [Fact]
    public void RecordStoredInTheCompanyFileIsReadBackByAQuery()
    {
        string dir = Path.Combine(Path.GetTempPath(), "qbhost-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        CQBInteraction engine = new CQBInteraction(Path.Combine(dir, "company.xml"), ENConnectionType.ctLocalQBD);
        try
        {
            IMsgSetResponse added = engine.doRequestsFromXMLString("<?xml version=\"1.0\"?><?qbxml version=\"12.0\"?><QBXML>"
                + "<QBXMLMsgsRq onError=\"stopOnError\"><CustomerAddRq><CustomerAdd><Name>Stored customer</Name></CustomerAdd>"
                + "</CustomerAddRq></QBXMLMsgsRq></QBXML>");
            Assert.Equal(0, added.ResponseList.GetAt(0).StatusCode);
            XmlDocument rs = new XmlDocument();
            rs.LoadXml(added.ToXMLString());
            string id = rs.SelectSingleNode("//CustomerRet/ListID").InnerText;

            CCustomer found = engine.getEntities("Customer", new ArrayList { id }, null, "Add", true).OfType<CCustomer>().Single();
            Assert.Equal("Stored customer", found.fullName);
        }
        finally
        {
            engine.disconnect(true);
            Directory.Delete(dir, true);
        }
    }
}
