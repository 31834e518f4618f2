using System;
using System.Data;
using System.Data.Odbc;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Xunit;
using static TestDb;

// The database procedures and functions (db/20_procedures.sql, db/21_reports.sql) called as their callers call
// them: the sync service through CDBInteraction on DSN TorteNia, IMDesktop through the PowerBuilder runtime's RPC
// with c__uo_trans_database's declarations (a function with a return type, a procedure with "ref" arguments).
public class ProceduresTests
{
    private static readonly string s = Guid.NewGuid().ToString("N").Substring(0, 6);


    // IMDesktop's sqlca: connected as uf_connect does, AutoCommit off (each test rolls its work back).
    private static PBTransaction Sqlca()
    {
        PBTransaction t = new PBTransaction { DBMS = "ODBC", DBParm = "ConnectString='DSN=TorteNia'", Lock = "RC" };
        PBSQL.Start(IntPtr.Zero, t);
        Assert.Equal(0L, (long)t.SQLCode);
        return t;
    }

    // One RPC as c__uo_trans_database makes it; the arguments of ref parameters come back in args.
    private static IPBValue Rpc(PBTransaction t, string name, PBDataType returns, IPBValue[] args, int refFrom = int.MaxValue)
    {
        PBObProtoArg[] proto = new PBObProtoArg[args.Length];
        for (int i = 0; i < args.Length; i++)
            proto[i] = new PBObProtoArg("a" + i, "", PBDataType.String, true, i >= refFrom ? PBArgCallingConvention.ByReference : PBArgCallingConvention.Changeable);
        PBObReturnArg ret = new PBObReturnArg(returns);
        PBSQL.RpcFuncCall(IntPtr.Zero, new DBStatement(name), args, proto, ret, t);
        Assert.True(0L == (long)t.SQLCode, name + ": " + t.SQLErrText);
        return ret.returnValue;
    }

    private static void Exec(PBTransaction t, string sql, params IPBValue[] values)
    {
        PBSQL.Insert(IntPtr.Zero, new DBStatement(sql.Split('?'), values), values, t);
        Assert.True(0L == (long)t.SQLCode, sql + ": " + t.SQLErrText);
    }

    // SELECT ... INTO one variable on the same transaction.
    private static IPBValue Select(PBTransaction t, PBDataType type, string sql, params IPBValue[] values)
    {
        IPBValue[] into = new IPBValue[1];
        PBSQL.Select(IntPtr.Zero, new DBStatement(new DBStatement(sql.Split('?'), values), new[] { new DBOutputVarInfo(false) }), values, into, new[] { type }, t);
        Assert.True(0L == (long)t.SQLCode, sql + ": " + t.SQLErrText);
        return into[0];
    }

    // The service on start, in its recovery pass and its request loop: sessions needing no approval go to the upload,
    // waiting sessions and yesterday's transfer discrepancy are reported, and the day's backup is made once.
    [Fact]
    public void ServiceProceduresDoWhatTheServiceAsks()
    {
        string[] keys = { "TorteNiaVersion", "Manager.Approval.Adjustment", "Manager.Approval.Adjustment.Main", "Manager.Approval.Adjustment.Mobile", "Backup.Path" };
        object[] saved = Array.ConvertAll(keys, k => Sql("select Value from Config where Name = ?", k));
        bool[] existed = Array.ConvertAll(keys, k => Convert.ToInt32(Sql("select count(*) from Config where Name = ?", k)) > 0);
        int mobile = Convert.ToInt32(Sql("select max(LocationID) + 1 from Location"));
        // The service's connection when it runs in this process, else one opened as the service opens it.
        bool opened = CDBInteraction.getInstance() == null;
        CDBInteraction db = opened ? CDBInteraction.openConnection("DSN=TorteNia", IsolationLevel.ReadUncommitted) : CDBInteraction.getInstance();
        try
        {
            string[] values = { "ML", "true", "false", "", "/backups" };
            for (int i = 0; i < keys.Length; i++)
                Sql("insert into Config (Name, Value) values (?, ?) on duplicate key update Value = values(Value)", keys[i], values[i]);
            Sql("insert into Location (LocationID, Name, IsActive) values (?, ?, 1)", mobile, "PT-" + s);
            Sql("insert into InventoryAdjustment (ListID, LocationID, QBLoaded) values (?, 1, 'S'), (?, ?, 'S')", "PT-main-" + s, "PT-mobile-" + s, mobile);
            Sql("insert into Transfer (ListID, Type, Status, TransferDate) values (?, 'Receive', 'Applied', current_date - interval 1 day)", "PT-" + s);
            Sql("insert into TransferItem (TransferID, LineID, InventoryItem, FillQuantity, ReceiveQuantity) values (?, '1', 'PT-item', 5, 4)", "PT-" + s);

            Assert.True(db.execSqlCommand("call AdjustmentItemWithoutApproval();"));
            Assert.Equal("P", Sql("select QBLoaded from InventoryAdjustment where ListID = ?", "PT-main-" + s));
            Assert.Equal("S", Sql("select QBLoaded from InventoryAdjustment where ListID = ?", "PT-mobile-" + s));
            Assert.Equal("1", db.execScalar("select unapprovedCountingSession();") as string);
            Assert.Equal("1", db.execScalar("select transfer_discrepancy();") as string);

            Sql("delete from Config where Name = 'Backup.LastDate'");
            Assert.True(db.execSqlCommand("call checkBackup();"));
            Assert.Equal(Sql("select count(*) from Location"), Sql("select count(*) from DBA_backup.Location"));
            Sql("delete from Location where LocationID = ?", mobile);
            Assert.True(db.execSqlCommand("call checkBackup();"));
            Assert.NotEqual(Sql("select count(*) from Location"), Sql("select count(*) from DBA_backup.Location"));
        }
        finally
        {
            if (opened)
                CDBInteraction.closeConnection();
            for (int i = 0; i < keys.Length; i++)
                if (existed[i]) Sql("update Config set Value = ? where Name = ?", saved[i] ?? (object)DBNull.Value, keys[i]);
                else Sql("delete from Config where Name = ?", keys[i]);
            Sql("delete from InventoryAdjustment where ListID like ?", "PT-%-" + s);
            Sql("delete from TransferItem where TransferID = ?", "PT-" + s);
            Sql("delete from Transfer where ListID = ?", "PT-" + s);
            Sql("delete from Location where LocationID = ?", mobile);
        }
    }

    // Site manager, device manager and reservation import: a new site's identity, and prefixes numbered per kind,
    // passing over those already held.
    [Fact]
    public void IdentityAndPrefixesFollowTheirSequences()
    {
        PBTransaction t = Sqlca();
        try
        {
            Exec(t, "insert into Location (Name, IsActive) values (?, 1)", new PBString("PT-" + s));
            Assert.Equal((long)(PBLong)Select(t, PBDataType.Long, "select LocationID from Location where Name = ?", new PBString("PT-" + s)),
                (long)(PBLong)Rpc(t, "hf_identity", PBDataType.Long, new IPBValue[0]));

            string first = (PBString)Rpc(t, "hf_get_next_transactions_prefix", PBDataType.String, new IPBValue[] { new PBString("Main") });
            int n = int.Parse(first.Substring(1, first.Length - 2));
            Assert.Equal("H" + n + "-", first);
            Exec(t, "insert into TransPrefix (TransPrefix, LocationID) values (?, 1)", new PBString(" h" + (n + 1) + "- "));
            Assert.Equal("H" + (n + 2) + "-", (string)(PBString)Rpc(t, "hf_get_next_transactions_prefix", PBDataType.String, new IPBValue[] { new PBString("Main") }));
            Assert.StartsWith("S", (string)(PBString)Rpc(t, "hf_get_next_transactions_prefix", PBDataType.String, new IPBValue[] { new PBString("Mobile") }));
        }
        finally
        {
            PBSQL.Rollback(IntPtr.Zero, t);
            PBSQL.Stop(IntPtr.Zero, t);
        }
    }

    // Transfer editors and w_inventory_transactions: applying a fill takes the stock from the filling site, applying
    // the receipt gives it to the receiving one; the opening quantity is the quantity now less the movements since,
    // so the running total of the listed movements ends at the quantity on hand.
    [Fact]
    public void TransfersMoveStockAndOpeningQuantityRunsToOnHand()
    {
        PBTransaction t = Sqlca();
        PBString item = new PBString("PT-item-" + s), invoice = new PBString("PT-inv-" + s), transfer = new PBString("PT-tr-" + s);
        Func<int, decimal> qoh = site => (decimal)(PBDecimal)Select(t, PBDataType.Decimal,
            "select QuantityOnHand from Inventory where InventoryItem = ? and LocationID = ?", item, new PBLong(site));
        Func<DateTime, decimal> opening = from =>
        {
            IPBValue[] args = { item, new PBInt(1), new PBDate(from), new PBDecimal(0m) };
            Rpc(t, "getinventorytransactionsqoh", PBDataType.NotApplicable, args, 3);
            return (decimal)(PBDecimal)args[3];
        };
        try
        {
            int mobile = (int)(PBLong)Select(t, PBDataType.Long, "select max(LocationID) + 1 from Location");
            Exec(t, "insert into Inventory (InventoryItem, LocationID, QuantityOnHand) values (?, 1, 10)", item);
            Exec(t, "insert into Invoice (ListID, InvoiceDate, LocationID) values (?, current_date - interval 1 day, 1)", invoice);
            Exec(t, "insert into InvoiceItem (Invoice, QBLineID, InventoryItem, Quantity) values (?, '1', ?, 3)", invoice, item);
            Exec(t, "insert into Transfer (ListID, Type, Status, FillLocationID, RecvLocationID, TransferDate) values (?, 'Fill', 'Saved', 1, ?, current_date)",
                transfer, new PBLong(mobile));
            Exec(t, "insert into TransferItem (TransferID, QBLineID, InventoryItem, FillQuantity, ReceiveQuantity) values (?, '1', ?, 4, 0)", transfer, item);

            Rpc(t, "transferfinishpart", PBDataType.NotApplicable, new IPBValue[] { transfer, new PBString("Saved") });
            Assert.Equal(10m, qoh(1));
            Rpc(t, "transferfinishpart", PBDataType.NotApplicable, new IPBValue[] { transfer, new PBString("Applied") });
            Assert.Equal(6m, qoh(1));
            Exec(t, "update Transfer set Type = 'Receive' where ListID = ?", transfer);
            Exec(t, "update TransferItem set ReceiveQuantity = 4 where TransferID = ?", transfer);
            Rpc(t, "transferfinishpart", PBDataType.NotApplicable, new IPBValue[] { transfer, new PBString("Applied") });
            Assert.Equal(new[] { 6m, 4m }, new[] { qoh(1), qoh(mobile) });

            // Yesterday's invoice of 3 and today's fill of 4 left 6: 13 before yesterday, 10 before today.
            Assert.Equal(13m, opening(DateTime.Today.AddDays(-1)));
            Assert.Equal(10m, opening(DateTime.Today));
        }
        finally
        {
            PBSQL.Rollback(IntPtr.Zero, t);
            PBSQL.Stop(IntPtr.Zero, t);
        }
    }

    // Customize Reports: a copy gets a free name, its own settings and a user template's flags; one template per size
    // may be in use and saving needs both sizes in use; moving a column renumbers the others.
    [Fact]
    public void TemplateCopyUseAndColumnOrder()
    {
        PBTransaction t = Sqlca();
        PBString def = new PBString("PT-def-" + s), copy = new PBString("PT-copy-" + s), type = new PBString("PT-" + s);
        Func<string, IPBValue[], IPBValue> fn = (name, args) => Rpc(t, name, name.StartsWith("generate") || name.StartsWith("get") ? PBDataType.String : PBDataType.Int, args);
        Action<string, IPBValue[]> call = (name, args) => Rpc(t, name, PBDataType.NotApplicable, args);
        try
        {
            Exec(t, "insert into Report (ListID, Name, TxnType, Size, isRoot) values (?, 'Root', ?, 'Letter', 1)", new PBString("d_pt_" + s), type);
            Exec(t, "insert into Report (ListID, Name, TxnType, Size, isDefault, inUse) values (?, 'Default', ?, 'Letter', 1, 1)", def, type);
            Exec(t, "insert into ReportSetting (Report, Name, Value) values (?, 'qty.order', '1'), (?, 'rate.order', '2'), (?, 'amount.order', '3')", def, def, def);

            PBString name = (PBString)fn("generateNewReportName", new IPBValue[] { def });
            Assert.Equal("Copy of Default", (string)name);
            call("copyReport", new IPBValue[] { def, copy, name });
            call("copyReportSettings", new IPBValue[] { def, copy });
            call("setreportdefault", new IPBValue[] { copy });
            Assert.Equal("Copy (2) of Default", (string)(PBString)fn("generateNewReportName", new IPBValue[] { def }));
            Assert.Equal("d_pt_" + s, (string)(PBString)fn("getreportdatawindow", new IPBValue[] { copy }));
            Assert.Equal("0", (string)(PBString)fn("getreportparameter", new IPBValue[] { copy, new PBString("report.isdefault") }));

            Assert.Equal(1, (int)(PBInt)fn("checkReportInUse", new IPBValue[] { copy, new PBString("Letter") }));
            Assert.Equal(0, (int)(PBInt)fn("checkReportInUse", new IPBValue[] { copy, new PBString("2 inch") }));
            Exec(t, "update Report set inUse = 1, Size = '2 inch' where ListID = ?", copy);
            Assert.Equal(2, (int)(PBInt)fn("checkReports", new IPBValue[] { type }));

            call("setreportorder", new IPBValue[] { copy, new PBString("amount"), new PBLong(1) });
            Assert.Equal("amount,qty,rate", (string)(PBString)Select(t, PBDataType.String,
                "select group_concat(substring_index(Name, '.', 1) order by cast(Value as signed)) from ReportSetting where Report = ?", copy));
            Assert.Equal("1", (string)(PBString)fn("getreportparameter", new IPBValue[] { def, new PBString("qty.order") }));
        }
        finally
        {
            PBSQL.Rollback(IntPtr.Zero, t);
            PBSQL.Stop(IntPtr.Zero, t);
        }
    }
}
