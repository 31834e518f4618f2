/*
 * Runs DataWindow definitions through PBDataStore over an ODBC connection: a theory loads every
 * .dwd found beside the test binaries, checks its drop-down children and retrieves its SELECT, and
 * facts cover retrieve, filter, sort, find, update, SELECT rewriting, computed columns, group
 * breaks and Object property paths. Sqlca opens a connection and fails at once unless SQLCode is
 * 0. Read-only tests reuse the one lazily opened shared connection. The two tests that write open
 * their own and roll back and disconnect in finally, so their rows never stay. Exec and Scalar
 * bind values to the '?' gaps of their SQL in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Xunit;

// IMDesktop's DataWindow objects (007_imdesktopcall/datawindows, copied to bin/datawindows) through the PowerBuilder
// runtime stand-in, connected as c__uo_trans_database.uf_connect connects sqlca (DSN TorteNia, AutoCommit off).
public class DataWindowTests
{
    /// <summary>
    /// Each call opens a new connection, and the message carries SQLErrText when connect sets a
    /// nonzero SQLCode.
    /// </summary>
    private static PBTransaction Sqlca()
    {
        PBTransaction t = new PBTransaction { DBMS = "ODBC", DBParm = "ConnectString='DSN=TorteNia'", Lock = "RC" };
        PBSQL.Start(IntPtr.Zero, t);
        Assert.True(0L == (long)t.SQLCode, "connect: " + t.SQLErrText);
        return t;
    }

    /// <summary>
    /// Connects on first use only; every later test in the class gets the same transaction, which
    /// is never stopped here.
    /// </summary>
    private static readonly Lazy<PBTransaction> shared = new Lazy<PBTransaction>(Sqlca);

    /// <summary>
    /// One case per file, named without .dwd and ordered by name so the cases keep the same order
    /// between runs.
    /// </summary>
    public static IEnumerable<object[]> DataWindowObjects()
        => Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "datawindows"), "*.dwd")
            .Select(f => new object[] { Path.GetFileNameWithoutExtension(f) }).OrderBy(o => (string)o[0]);

    // Every definition loads, names the drop-down objects it links to, and its SELECT runs (retrieval arguments
    // null) with one result column a definition column. d_exclude_inventory reads the temporary tables
    // w_generate_po makes before it retrieves.
    [Theory]
    [MemberData(nameof(DataWindowObjects))]
    public void DefinitionLoadsAndItsSelectRuns(string name)
    {
        PBTransaction sqlca = shared.Value;
        Sybase.PowerBuilder.Win.PBDataStore lds = new Sybase.PowerBuilder.Win.PBDataStore();
        lds.DataObject = name;
        // Describe answers with a string, so it is converted. A definition reporting no columns
        // fails here, before any transaction is set.
        int columns = (int)PBSystemFunctions.Integer(lds.Describe("DataWindow.Column.Count"));
        Assert.True(columns > 0, name + " defines no columns");
        lds.SetTransObject(sqlca);
        // Columns are addressed by number from 1, as "#1.name".
        for (int i = 1; i <= columns; i++)
        {
            string column = lds.Describe("#" + i + ".name");
            // Only columns with the dddw edit style have a child to check.
            if ((string)lds.Describe(column + ".edit.style") != "dddw") continue;
            PBDataWindowChild child = null;
            // GetChild returns 1 when the column has a child, which it hands back through the ref
            // argument.
            Assert.Equal(1, (int)lds.GetChild(column, ref child));
            Assert.True((int)PBSystemFunctions.Integer(child.Describe("DataWindow.Column.Count")) > 0, name + "." + column + ": no drop-down definition");
        }
        // A definition with no SELECT has nothing to retrieve, so its case ends after the
        // drop-down checks.
        if (((string)lds.GetSQLSelect()).Length == 0) return;
        // These temporary tables belong to the connection. They are created just before the
        // retrieve and dropped after it, so the shared connection does not keep them.
        if (name == "d_exclude_inventory")
            foreach (string sql in new[] { "CREATE LOCAL TEMPORARY TABLE TMP_INVENTORYITEM (inventoryitem varchar(100)) NOT TRANSACTIONAL",
                                           "CREATE LOCAL TEMPORARY TABLE TMP_DATE (tr_date date) NOT TRANSACTIONAL" })
                PBSQL.ExecuteDynamically1(IntPtr.Zero, sql, sqlca);
        // Retrieve without arguments leaves any retrieval arguments null. A negative count means
        // the SELECT failed, and SQLErrText tells why.
        long rows = (long)lds.Retrieve();
        Assert.True(rows >= 0, name + ": " + sqlca.SQLErrText);
        if (name == "d_exclude_inventory")
            foreach (string table in new[] { "TMP_INVENTORYITEM", "TMP_DATE" })
                PBSQL.ExecuteDynamically1(IntPtr.Zero, "DROP TABLE " + table, sqlca);
    }

    /// <summary>
    /// Splitting on '?' gives the literal pieces between placeholders, e.g. "values (?, 1, ?,
    /// null)" gives three pieces for two values. Every caller passes an insert.
    /// </summary>
    private static void Exec(PBTransaction t, string sql, params IPBValue[] values)
    {
        PBSQL.Insert(IntPtr.Zero, new DBStatement(sql.Split('?'), values), values, t);
        Assert.True(0L == (long)t.SQLCode, sql + ": " + t.SQLErrText);
    }

    /// <summary>
    /// Returns the first column of the first row as a string, or null when SQLCode is 100 (no row).
    /// Callers cast numbers to char so the single String output fits.
    /// </summary>
    private static object Scalar(PBTransaction t, string sql, params IPBValue[] values)
    {
        IPBValue[] into = new IPBValue[1];
        PBSQL.Select(IntPtr.Zero, new DBStatement(new DBStatement(sql.Split('?'), values), new[] { new DBOutputVarInfo(false) }), values, into, new[] { PBDataType.String }, t);
        return (long)t.SQLCode == 100 ? null : (object)(string)(PBString)into[0];
    }

    // retrieve, filter, sort, find and update through d_qoh_reservation_desiredqoh (w_reservation's
    // quantities per item and site), on rows of its own that are rolled back at the end.
    [Fact]
    public void RetrieveFilterSortFindAndUpdateThroughAnImDesktopObject()
    {
        // A connection of its own, so the rollback in finally undoes only this test's rows.
        PBTransaction sqlca = Sqlca();
        // "DWT" plus 8 hex digits makes an 11-character prefix, which the filter below compares
        // with left(inventoryitem, 11).
        string s = "DWT" + Guid.NewGuid().ToString("N").Substring(0, 8);
        try
        {
            foreach (var item in new[] { Tuple.Create("A", 5.0), Tuple.Create("B", 12.0), Tuple.Create("C", 7.0) })
                Exec(sqlca, "insert into \"Inventory\" (\"InventoryItem\", \"LocationID\", \"QuantityOnHand\", \"DesiredQOH\") values (?, 1, ?, null)",
                     new PBString(s + item.Item1), new PBDouble(item.Item2));
            Sybase.PowerBuilder.Win.PBDataStore lds = new Sybase.PowerBuilder.Win.PBDataStore();
            lds.DataObject = "d_qoh_reservation_desiredqoh";
            lds.SetTransObject(sqlca);
            // At least three because the table may already hold other rows.
            Assert.True((long)lds.Retrieve() >= 3, sqlca.SQLErrText);
            // Only this test's rows stay; the others go to the filter buffer.
            lds.SetFilter("left(inventoryitem, " + s.Length + ") = '" + s + "'");
            lds.Filter();
            Assert.Equal(3, (int)lds.RowCount());
            // Descending by quantity: B (12) is row 1, C (7) row 2, A (5) row 3.
            lds.SetSort("quantityonhand D");
            lds.Sort();
            Assert.Equal(s + "B", (string)lds.GetItemString(1, "inventoryitem"));
            Assert.Equal("Main", (string)lds.GetItemString(1, "location_name"));
            // Both conditions hold only for C at 7, so Find returns 2.
            long row = (long)lds.Find("inventoryitem = '" + s + "C' and quantityonhand between 6 and 8", 1, lds.RowCount());
            Assert.Equal(2, row);
            // A changed row is updated by its key, a deleted one deleted, a new one inserted.
            lds.SetItem(row, "desiredqoh", 20);
            // Find returns 3 for A, and DeleteRow moves that row to the delete buffer.
            Assert.Equal(1, (int)lds.DeleteRow(lds.Find("inventoryitem = '" + s + "A'", 1, lds.RowCount())));
            // Row 0 appends the new row after the last one.
            long added = (long)lds.InsertRow(0);
            lds.SetItem(added, "inventoryitem", s + "D");
            lds.SetItem(added, "locationid", 1);
            lds.SetItem(added, "quantityonhand", 3);
            // Update returns 1 on success and then clears the row flags, which the counts of 0
            // below check.
            Assert.Equal(1, (int)lds.Update());
            Assert.Equal("20", Scalar(sqlca, "select cast(\"DesiredQOH\" as char) from \"Inventory\" where \"InventoryItem\" = ? and \"LocationID\" = 1", new PBString(s + "C")));
            Assert.Null(Scalar(sqlca, "select \"InventoryItem\" from \"Inventory\" where \"InventoryItem\" = ?", new PBString(s + "A")));
            Assert.Equal("3", Scalar(sqlca, "select cast(\"QuantityOnHand\" as char) from \"Inventory\" where \"InventoryItem\" = ?", new PBString(s + "D")));
            Assert.Equal(0, (int)lds.ModifiedCount());
            Assert.Equal(0, (int)lds.DeletedCount());
        }
        finally
        {
            // Runs even when an assertion fails, undoing the inserts and the update before
            // disconnecting.
            PBSQL.Rollback(IntPtr.Zero, sqlca);
            PBSQL.Stop(IntPtr.Zero, sqlca);
        }
    }

    // uo_counting_sessions.ue_retrieve_by_location: one site by the argument; all sites (0) by the SELECT read back
    // through Describe, its ".locationid = convert(int, :as_locationid)" replaced, set through Modify, then restored.
    [Fact]
    public void CountingSessionsAreRetrievedForOneSiteAndForAllSites()
    {
        PBTransaction sqlca = Sqlca();
        string s = "DWC" + Guid.NewGuid().ToString("N").Substring(0, 8);
        try
        {
            // One adjustment at site 1 and one at site 2, each under this test's prefix.
            foreach (int site in new[] { 1, 2 })
                Exec(sqlca, "insert into \"InventoryAdjustment\" (\"ListID\", \"QBLoaded\", \"LocationID\") values (?, 'S', ?)", new PBString(s + site), new PBLong(site));
            Sybase.PowerBuilder.Win.PBDataStore lds = new Sybase.PowerBuilder.Win.PBDataStore();
            lds.DataObject = "d_counting_sessions_list";
            lds.SetTransObject(sqlca);
            // Retrieves with the site argument and counts only this test's rows.
            Func<string, int> ours = arg => { lds.Retrieve(arg); lds.SetFilter("left(listid, " + s.Length + ") = '" + s + "'"); lds.Filter(); return (int)lds.RowCount(); };
            Assert.Equal(1, ours("2"));
            // The SELECT is searched and rewritten in lower case. pos > 0 also shows the criterion
            // is not at the very start.
            string select = lds.Describe("DataWindow.Table.Select"), low = select.Trim().ToLowerInvariant(), criterion = ".locationid = convert(int, :as_locationid)";
            int pos = low.IndexOf(criterion);
            Assert.True(pos > 0, select);
            // "like '%'" in place of the criterion matches every site, so the argument no longer
            // narrows the rows. Modify returns "" on success.
            Assert.Equal("", (string)lds.Modify("DataWindow.Table.Select = \"" + low.Substring(0, pos) + ".locationid like '%'" + low.Substring(pos + criterion.Length) + "\""));
            // With the rewritten SELECT the argument "0" still yields both rows.
            Assert.Equal(2, ours("0"));
            // Putting the original text back makes the argument filter again: "1" yields one row.
            Assert.Equal("", (string)lds.Modify("DataWindow.Table.Select = \"" + select + "\""));
            Assert.Equal(1, ours("1"));
        }
        finally
        {
            PBSQL.Rollback(IntPtr.Zero, sqlca);
            PBSQL.Stop(IntPtr.Zero, sqlca);
        }
    }

    // What windows rely on besides the SELECT: the object name in the code's own case (w_reservation), SyntaxFromSQL's
    // column names (w_qohviewer), a drop-down
    // filled with its parent (w_transfer_discrepancy_qbml's site pickers), the computed difference of
    // w_adjust_quantity with its sum and its header sort, and a transfer's lines as one group (FindGroupChange).
    [Fact]
    public void DefinitionsServeTheWindowsThatUseThem()
    {
        Sybase.PowerBuilder.Win.PBDataStore lds = new Sybase.PowerBuilder.Win.PBDataStore();
        lds.DataObject = "d_TransPrefix_reservation";
        // Describe works without a transaction because it reads only the definition.
        Assert.Equal("5", (string)lds.Describe("DataWindow.Column.Count"));
        PBString err = new PBString("");
        // The alias "Site Name" must come back as the column name site_name.
        Assert.Contains("column: site_name ", (string)shared.Value.SyntaxFromSQL("select \"Name\" as \"Site Name\" from \"Location\"", "style(type=Grid)", ref err));

        lds.DataObject = "d_locations_dddw";
        lds.SetTransObject(shared.Value);
        lds.InsertRow(0);
        PBDataWindowChild child = null;
        lds.GetChild("location", ref child);
        // After SetTransObject and one inserted parent row, the drop-down child must already hold
        // rows.
        Assert.True((long)child.RowCount() > 0);

        lds.DataObject = "d_adjust_quantity";
        // The expected sum and order below fit dif_qty being newquantity minus inventory_qoh: A
        // 8-5=3, B null, C 2-10=-8.
        foreach (var q in new[] { Tuple.Create("A", 5, (int?)8), Tuple.Create("B", 4, (int?)null), Tuple.Create("C", 10, (int?)2) })
        {
            long row = (long)lds.InsertRow(0);
            lds.SetItem(row, "location_location", q.Item1);
            lds.SetItem(row, "inventory_qoh", q.Item2);
            if (q.Item3 != null) lds.SetItem(row, "newquantity", q.Item3.Value);
        }
        // The null difference of B is left out of the sum: 3 + (-8) = -5.
        Assert.Equal(-5.0, (double)PBSystemFunctions.Double(lds.Describe("Evaluate('sum( dif_qty for all )',0)")));
        // Nulls sort as -999999.99, so B comes last: A (3), C (-8), B.
        lds.SetSort("if(isnull(dif_qty), -999999.99, dif_qty) desc, location_location asc");
        lds.Sort();
        Assert.Equal(new[] { "A", "C", "B" }, Enumerable.Range(1, 3).Select(r => (string)lds.GetItemString(r, "location_location")));
        Assert.Equal(3.0, (double)lds.GetItemNumber(1, "dif_qty"));

        lds.DataObject = "d_transfer_discrepancy_qbml";
        // Rows 1 and 2 are T1 and row 3 is T2.
        foreach (string transfer in new[] { "T1", "T1", "T2" }) lds.SetItem(lds.InsertRow(0), "transfer_listid", transfer);
        // From row 2 the next level-1 break is row 3, where T2 starts. Searching from row 4, past
        // the last row, finds none and returns 0.
        Assert.Equal(new long[] { 3, 0 }, new[] { (long)lds.FindGroupChange(2, 1), (long)lds.FindGroupChange(4, 1) });
    }

    // dw.Object as the generated code reaches it: column data by the generator's buffer number 1 (primary) and
    // current-value mark, late-bound (w_desired_qoh_level's site list) and through PBExtObject (w_generate_po), and
    // the property path DataWindow.Print.Preview.Zoom set after Print.Preview (w_customize_reports.uf_set_zoom).
    [Fact]
    public void ObjectAccessReadsColumnsAndWalksPropertyPaths()
    {
        Sybase.PowerBuilder.Win.PBDataStore lds = new Sybase.PowerBuilder.Win.PBDataStore();
        lds.DataObject = "d_locations";
        lds.SetTransObject(shared.Value);
        Assert.True((long)lds.Retrieve() > 0, shared.Value.SQLErrText);
        // Object is indexed by column, buffer 1 (primary) and row, and must agree with
        // GetItemString.
        Assert.Equal((string)lds.GetItemString(1, "name"), (string)(PBString)lds.Object[(PBString)"name", (PBUInt)1, (PBInt)1]);
        // A row list in place of a single row sets row 1 through the same indexer.
        lds.Object["name", (PBUInt)1, new PBUnboundedLongArray(new PBLong[] { 1 })] = (PBString)"Renamed";
        PBExtObject dwo = (PBExtObject)lds.Object;
        // The extra True asks for the current value, which must be the one just set.
        Assert.Equal("Renamed", (string)(PBString)dwo[new PBString("name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { 1 }), PBBoolean.True]);

        // Preview is switched on first. The zoom is then set by walking datawindow, print and
        // preview one object at a time.
        lds.Modify("DataWindow.Print.Preview=Yes");
        PBAny print = ((PBExtObject)dwo[new PBString("datawindow"), PBBoolean.False].Value)[new PBString("print"), PBBoolean.False];
        ((PBExtObject)((PBExtObject)print.Value)[new PBString("preview"), PBBoolean.False].Value)[new PBString("zoom")] = (PBAny)new PBInt(80);
        Assert.Equal("80", (string)lds.Describe("DataWindow.Print.Preview.Zoom"));
    }
}
