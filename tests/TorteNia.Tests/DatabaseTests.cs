/*
 * Runs the statements the programs send, written in SQL Anywhere form, against the database behind
 * the TorteNia DSN and checks what each one reads or writes. Open gives each test a connection of
 * its own. Command binds values in the order the markers appear. Each test first upserts rows
 * under fixed keys such as 'DatabaseTests', 'DT-user' or 'DT-item', so a rerun finds the same rows
 * instead of failing on a duplicate key. TestDb.Sql does the same work as a single call on a fresh
 * connection; the engine and manager tests use it to seed and check rows.
 */
using System;
using System.Data.Odbc;
using DataEntities;
using Xunit;

// The database as the programs reach it: ODBC DSN TorteNia (TorteNia.ini [Database] DSN) through the dialect
// layer (stubs/odbc) to the MariaDB that db/start.sh brings up. The statements are the given SQL, in their
// SQL Anywhere form.
public class DatabaseTests
{
    /// <summary>
    /// Each call opens a new connection, and the caller owns it and must dispose it, as every test
    /// does with using.
    /// </summary>
    private static OdbcConnection Open()
    {
        OdbcConnection c = new OdbcConnection("DSN=TorteNia");
        c.Open();
        return c;
    }

    /// <summary>
    /// Every parameter is named "p" because ODBC binds by position and ignores the name, so the
    /// order of values must match the order of the markers. The theory passes a single value even
    /// to queries that name :n three times and still gets 1, so a repeated named marker takes that
    /// one bound value.
    /// </summary>
    private static OdbcCommand Command(OdbcConnection c, string sql, params object[] values)
    {
        OdbcCommand cmd = c.CreateCommand();
        cmd.CommandText = sql;
        foreach (object v in values)
            cmd.Parameters.AddWithValue("p", v);
        return cmd;
    }

    // One query per rewritten construct (the given statements of CDBInteraction, CDataEntity and IMDesktop,
    // on a Config row of this test's own).
    [Theory]
    [InlineData("select \"Value\" from \"DBA\".\"Config\" where \"Name\" = :configName", "Purchase")]
    [InlineData("SELECT count() FROM \"DBA\".\"Config\" WHERE \"Name\" = :Name_pk;", "1")]
    [InlineData("select isnull (\"SectionName\",'none') from \"Config\" where \"Name\" = ?", "none")]
    [InlineData("select isnull ((select first \"Name\" from \"Config\" where \"Name\" = ? order by \"Name\"),'')", "DatabaseTests")]
    [InlineData("select (if isnull (\"Config\".\"Value\",'')='Purchase' then 'PurchaseDesc' else 'SalesDesc' endif) from \"Config\" where \"Name\" = ?", "PurchaseDesc")]
    [InlineData("select count (*) from \"Config\" where \"TimeCreated\" <= current timestamp and current date > '2000-01-01' and \"Name\" = ?", "1")]
    [InlineData("select 'if :a then count() endif' from \"Config\" where \"Name\" = ?", "if :a then count() endif")]
    [InlineData("select count(*) from \"Config\" where \"Name\" = :n and convert(int, '12') + convert( int,\"Value\") = 12", "1")]
    [InlineData("select \"Value\" as \"Name\", isnull(\"SectionName\",'') as \"section\" from \"Config\" where \"Name\" = ? and section = ''", "Purchase")]
    [InlineData("select count(*) from \"Config\" where \"Name\" = :n and (\"Value\" <> :n or \"Name\" = :n)", "1")]
    public void QueriesInSqlAnywhereFormRun(string sql, string expected)
    {
        // The connection is disposed at the end of each case, so the rows written stay and nothing
        // else carries over between cases.
        using (OdbcConnection c = Open())
        {
            // Before each case, the test's own Config row is upserted to Name 'DatabaseTests' and
            // Value 'Purchase', with SectionName left unset. That is why the isnull cases read
            // 'none' and '', the if-expression reads 'PurchaseDesc', and convert(int, '12') +
            // convert(int, Value) = 12 holds when Value converts to zero.
            Command(c, "insert into Config (Name, Value) on existing update values ('DatabaseTests', 'Purchase')").ExecuteNonQuery();
            // Converting the scalar to a string lets one expected column cover both text and
            // counts; for example, a count of 1 comes back as a long and compares as "1".
            Assert.Equal(expected, Convert.ToString(Command(c, sql, "DatabaseTests").ExecuteScalar()));
        }
    }

    // The writes: upserts report one row as SQL Anywhere did, on existing skip keeps the row, update ... from
    // joins, local temporary tables.
    [Fact]
    public void WritesInSqlAnywhereFormRun()
    {
        using (OdbcConnection c = Open())
        {
            // Each upsert must report exactly one affected row, even when the second one replaces
            // the value the first one wrote.
            foreach (string size in new[] { "2x1", "3x1" })
                Assert.Equal(1, Command(c, "insert into Config (\"Name\",\"Value\")on existing update values ('Bin.Label.Size', ? )", size).ExecuteNonQuery());
            // Reading "3x1" shows that the second statement updated the existing row rather than
            // adding another.
            Assert.Equal("3x1", Command(c, "select value from Config where \"Name\" ='Bin.Label.Size'").ExecuteScalar());

            Command(c, "insert into SystemUser (\"ListID\",\"TimeCreated\",\"TimeModified\",\"Name\",\"Login\",\"Password\",\"IsActive\")on existing update Values ( ? ,current timestamp,current timestamp, ? , ? , ? ,1)",
                "DT-user", "Tester", "tester", "pw").ExecuteNonQuery();
            // The statement runs twice, and the second "on existing skip" run must neither fail
            // nor add a row. The select gives an Admin row to every SystemUser, not only to
            // DT-user.
            for (int i = 0; i < 2; i++)
                Command(c, "insert INTO \"SystemUserSetting\" (\"SystemUser\",\"Setting\",\"BoolValue\")on existing skip (select \"ListID\",'Admin',1 from SystemUser)").ExecuteNonQuery();
            // count() comes back as a 64-bit integer, hence 1L.
            Assert.Equal(1L, Command(c, "select count() from SystemUserSetting where SystemUser = ? and Setting = 'Admin'", "DT-user").ExecuteScalar());

            // The upsert resets the quantity on hand to 5 on every run, so the join below always
            // yields a known sum.
            Command(c, "insert into Inventory (InventoryItem, LocationID, QuantityOnHand) on existing update values ('DT-item', 1, 5)").ExecuteNonQuery();
            Command(c, "insert into TransferItem (TransferID, LineID, InventoryItem, FillQuantity) values ('DT-transfer', '1', 'DT-item', 2)").ExecuteNonQuery();
            // The update joins TransferItem by transfer id and item, with location 1, and adds
            // FillQuantity: 5 + 2 = 7.
            Command(c, "update \"Inventory\" Set \"QuantityOnHand\" = \"QuantityOnHand\" + \"TransferItem\".\"FillQuantity\" From \"TransferItem\" Where \"TransferItem\".\"TransferId\" = ? and \"Inventory\".\"InventoryItem\" = \"TransferItem\".\"InventoryItem\" and \"Inventory\".\"LocationID\" = ?",
                "DT-transfer", 1).ExecuteNonQuery();
            Assert.Equal(7.0, Command(c, "select QuantityOnHand from Inventory where InventoryItem = 'DT-item' and LocationID = 1").ExecuteScalar());

            // The updated table joined in its own from list (CQBHandler.checkVendorBeforeItemReceipt) is the same table.
            Command(c, "insert into PurchaseOrder (ListID, Vendor) on existing update values ('DT-po', 'DT-v2')").ExecuteNonQuery();
            // The receipt starts with vendor DT-v1 and is linked to a purchase order whose vendor
            // is DT-v2.
            Command(c, "insert into InventoryReceipt (ListID, Vendor) on existing update values ('DT-rcpt', 'DT-v1')").ExecuteNonQuery();
            Command(c, "insert into InventoryReceiptLinkedPurchaseOrder (InventoryReceipt, PurchaseOrder) on existing skip values ('DT-rcpt', 'DT-po')").ExecuteNonQuery();
            // InventoryReceipt is named both as the target and in the from list. The assertion
            // below needs the update to reach the stored receipt, so its vendor becomes DT-v2.
            Command(c, "Update InventoryReceipt Set InventoryReceipt.Vendor = PurchaseOrder.Vendor From InventoryReceiptLinkedPurchaseOrder left join PurchaseOrder on PurchaseOrder.ListID = InventoryReceiptLinkedPurchaseOrder.PurchaseOrder left join InventoryReceipt on InventoryReceipt.ListID = InventoryReceiptLinkedPurchaseOrder.InventoryReceipt Where InventoryReceipt.Vendor <> PurchaseOrder.Vendor").ExecuteNonQuery();
            Assert.Equal("DT-v2", Command(c, "select Vendor from InventoryReceipt where ListID = 'DT-rcpt'").ExecuteScalar());

            // A local temporary table is visible only to the connection that created it, so
            // creating, filling, counting and dropping all go through c.
            Command(c, "CREATE LOCAL TEMPORARY TABLE TMP_INVENTORYITEM (inventoryitem varchar(100)) NOT TRANSACTIONAL").ExecuteNonQuery();
            Command(c, "insert into TMP_INVENTORYITEM(inventoryitem) select 'DT-item'").ExecuteNonQuery();
            Assert.Equal(1L, Command(c, "select count() from TMP_INVENTORYITEM").ExecuteScalar());
            Command(c, "DROP TABLE TMP_INVENTORYITEM").ExecuteNonQuery();
        }
    }

    // A unit of measure stored twice through 002: the update names :name and :abbreviation twice, binding each once.
    [Fact]
    public void UnitOfMeasureUpdateBindsRepeatedMarkersOnce()
    {
        // The command comes from this connection, and prepareCommand fills in its text and
        // parameters.
        using (OdbcConnection c = Open())
        {
            OdbcCommand cmd = c.CreateCommand();
            foreach (string name in new[] { "Each", "Pair" })
                Assert.Equal(1, new CUnitOfMeasure("DT-uom", "Add") { name = name, abbreviation = name.Substring(0, 2) }.prepareCommand(cmd).ExecuteNonQuery());
            // Reading "Pair" shows that the second write updated the first one's row.
            Assert.Equal("Pair", Command(c, "select Name from UnitOfMeasure where ListID = 'DT-uom'").ExecuteScalar());
        }
    }

    // A downloaded list record through 002's own write path: insert, update of the same key, soft delete.
    [Fact]
    public void EntityIsInsertedUpdatedAndSoftDeleted()
    {
        using (OdbcConnection c = Open())
        {
            OdbcCommand cmd = c.CreateCommand();
            // The Add stores the type under QBListID DT-type as Retail.
            CCustomerType type = new CCustomerType("DT-type", "Add");
            type.name = type.fullName = "Retail";
            Assert.Equal(1, type.prepareCommand(cmd).ExecuteNonQuery());
            // The Modify uses the same key, so it must update that row to Wholesale and report one
            // row.
            type = new CCustomerType("DT-type", "Modify");
            type.name = type.fullName = "Wholesale";
            type.isActive = true;
            Assert.Equal(1, type.prepareCommand(cmd).ExecuteNonQuery());
            // The Delete must also report one row, because it updates the record instead of
            // removing it.
            Assert.Equal(1, new CCustomerType("DT-type", "Delete").prepareCommand(cmd).ExecuteNonQuery());

            // count(*) over () returns the number of matching rows next to the first row's values,
            // so the final column proves only one row exists for the key.
            using (OdbcDataReader r = Command(c, "select Name, IsActive, IsDeleted, count(*) over () from CustomerType where QBListID = 'DT-type'").ExecuteReader())
            {
                Assert.True(r.Read());
                // Convert.ToInt32 brings the flag columns to one type. After the Delete, IsActive
                // is 0 and IsDeleted is 1, while Name keeps the Modify's value.
                Assert.Equal(new object[] { "Wholesale", 0, 1, 1L }, new object[] { r[0], Convert.ToInt32(r[1]), Convert.ToInt32(r[2]), r[3] });
            }
        }
    }
}

// One value read or one statement run through the DSN, as the programs reach the database.
static class TestDb
{
    /// <summary>
    /// Each call opens and closes its own connection, binds values by position, and returns the
    /// first column of the first row. For statements with no result set it returns null.
    /// </summary>
    public static object Sql(string sql, params object[] values)
    {
        using (OdbcConnection c = new OdbcConnection("DSN=TorteNia"))
        {
            c.Open();
            OdbcCommand cmd = c.CreateCommand();
            cmd.CommandText = sql;
            foreach (object v in values)
                cmd.Parameters.AddWithValue("p", v);
            object found = cmd.ExecuteScalar();
            // DBNull becomes null, so callers can wait on a row with a test such as Sql(...) !=
            // null.
            return found == DBNull.Value ? null : found;
        }
    }
}
