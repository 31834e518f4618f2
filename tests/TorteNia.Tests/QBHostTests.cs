/*
 * Each test creates a CQBInteraction engine on a company file in a new temporary directory. It
 * sends qbXML add requests through doRequestsFromXMLString and reads the ids the host assigned
 * from the response XML. It then passes those ids to getEntities and checks the fields of the
 * entities that come back. The finally block disconnects the engine and then deletes the
 * directory, whether or not an assertion failed.
 */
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
        // The GUID in "N" format has 32 hex digits and no hyphens, so each run gets its own
        // directory and company file.
        string dir = Path.Combine(Path.GetTempPath(), "qbhost-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        CQBInteraction engine = new CQBInteraction(Path.Combine(dir, "company.xml"), ENConnectionType.ctLocalQBD);
        try
        {
            IMsgSetResponse added = engine.doRequestsFromXMLString("<?xml version=\"1.0\"?><?qbxml version=\"12.0\"?><QBXML>"
                + "<QBXMLMsgsRq onError=\"stopOnError\"><CustomerAddRq><CustomerAdd><Name>Stored customer</Name></CustomerAdd>"
                + "</CustomerAddRq></QBXMLMsgsRq></QBXML>");
            // A status code of 0 on the only response means the add succeeded, so the ListID
            // lookup below can find a CustomerRet.
            Assert.Equal(0, added.ResponseList.GetAt(0).StatusCode);
            XmlDocument rs = new XmlDocument();
            rs.LoadXml(added.ToXMLString());
            // The ListID the host assigned is the key that getEntities is asked for.
            string id = rs.SelectSingleNode("//CustomerRet/ListID").InnerText;

            // Single() fails if the query yields no CCustomer or more than one, so exactly one
            // customer must match the single id in the list.
            CCustomer found = engine.getEntities("Customer", new ArrayList { id }, null, "Add", true).OfType<CCustomer>().Single();
            Assert.Equal("Stored customer", found.fullName);
        }
        finally
        {
            // Both steps run even when an assertion throws. The engine is disconnected before its
            // directory is removed recursively.
            engine.disconnect(true);
            Directory.Delete(dir, true);
        }
    }

    // Price level items and the components of a build come back from the host as the line records the engine reads.
    [Fact]
    public void PriceLevelAndBuildLinesAreReadBackAsLineEntities()
    {
        string dir = Path.Combine(Path.GetTempPath(), "qbhost-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        CQBInteraction engine = new CQBInteraction(Path.Combine(dir, "company.xml"), ENConnectionType.ctLocalQBD);
        try
        {
            XmlDocument rs = new XmlDocument();
            // The four requests go in one message set and run in order. The assembly names "Part"
            // and the price level and build name "Part" or "Kit" by FullName, so they depend on
            // the earlier adds. With stopOnError, the requests after a failed one are not
            // processed.
            rs.LoadXml(engine.doRequestsFromXMLString("<?xml version=\"1.0\"?><QBXML><QBXMLMsgsRq onError=\"stopOnError\">"
                + "<ItemInventoryAddRq><ItemInventoryAdd><Name>Part</Name></ItemInventoryAdd></ItemInventoryAddRq>"
                + "<ItemInventoryAssemblyAddRq><ItemInventoryAssemblyAdd><Name>Kit</Name><ItemInventoryAssemblyLine><ItemInventoryRef>"
                + "<FullName>Part</FullName></ItemInventoryRef><Quantity>2</Quantity></ItemInventoryAssemblyLine></ItemInventoryAssemblyAdd></ItemInventoryAssemblyAddRq>"
                + "<PriceLevelAddRq><PriceLevelAdd><Name>Level</Name><PriceLevelPerItem><ItemRef><FullName>Part</FullName></ItemRef>"
                + "<CustomPrice>7.5</CustomPrice></PriceLevelPerItem></PriceLevelAdd></PriceLevelAddRq>"
                + "<BuildAssemblyAddRq><BuildAssemblyAdd><ItemInventoryAssemblyRef><FullName>Kit</FullName></ItemInventoryAssemblyRef>"
                + "<QuantityToBuild>3</QuantityToBuild></BuildAssemblyAdd></BuildAssemblyAddRq></QBXMLMsgsRq></QBXML>").ToXMLString());
            // The part's ListID is used to pick out the build's component line.
            string part = rs.SelectSingleNode("//ItemInventoryRet/ListID").InnerText;

            // The query may yield several CPriceLevelItem lines, so the one carrying a nonzero
            // custom price is chosen.
            CPriceLevelItem price = engine.getEntities("PriceLevel", new ArrayList { rs.SelectSingleNode("//PriceLevelRet/ListID").InnerText }, null, "Add", true)
                .OfType<CPriceLevelItem>().Single(l => l.customPrice != 0);
            Assert.Equal(7.5, price.customPrice);
            CBuildAssemblyItem component = engine.getEntities("BuildAssembly", new ArrayList { rs.SelectSingleNode("//BuildAssemblyRet/TxnID").InnerText }, null, "Add", true)
                .OfType<CBuildAssemblyItem>().Single(l => l.inventoryItem == part);
            // The assembly needs 2 of Part per Kit and 3 Kits are built, so 2 × 3 = 6 parts are
            // needed.
            Assert.Equal(6, component.quantityNeeded);
        }
        finally
        {
            engine.disconnect(true);
            Directory.Delete(dir, true);
        }
    }
}
